/*
 * Shows a static map's image as the control's background and turns mouse movement and clicks into
 * marker events. Setting Gmap looks the image up in MapImageCache under the key from MapKeyGen,
 * fetches it from the map only on a miss, stores it, disposes the previous background and sizes
 * the control to the image. The mouse handlers hit-test the cursor against the map's markers
 * through MarkerAt and track the marker under the mouse, so over and out events are raised only
 * when that marker changes. A double click turns the pixel into a geographic point at the map's
 * zoom.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CtpGgglMapWinUI.Cache;
using ValraTix.Core;
using ValraTix.Impl;
using ValraTix.Plus;
using ValraTix.Util;

namespace ValraTix.Windows.Control
{
    /// <summary>
    /// Shows a static map's image and raises events for the mouse over its markers.
    /// </summary>
    public class GStaticMap : UserControl
    {
        public delegate void OnGMarkerClickDelegate(GMarker marker, Point point);
        public delegate void OnGMapNotDefinedDelegate(StaticGMap map);
        public delegate void OnGMapMarkerMouseOverDelegate(GMarker marker, Point point);
        public delegate void OnGMapMarkerMouseOutDelegate();
        public delegate void OnGMapDoubleClickDelegate(GeoPoint point, Point pixel);

        public event OnGMarkerClickDelegate OnGMarkerClick;
        public event OnGMapNotDefinedDelegate OnGMapNotDefined;
        public event OnGMapMarkerMouseOverDelegate OnGMarkerMouseOver;
        public event OnGMapMarkerMouseOutDelegate OnGMarkerMouseOut;
        public event OnGMapDoubleClickDelegate OnMapDoubleClick;

        /// <summary>
        /// How many pixels from a marker's point the mouse still counts as over it.
        /// </summary>
        private const int MARKER_REACH = 8;

        private StaticGMapPlus gmap;
        /// <summary>
        /// The marker last reported through OnGMarkerMouseOver, or null when the mouse is over no
        /// marker.
        /// </summary>
        private GMarker markerUnderMouse;

        public IMapImageCache MapImageCache { get; set; }
        public IMapKeyGen MapKeyGen { get; set; }

        /// <summary>
        /// Setting the map shows its image, from MapImageCache when it holds the key that MapKeyGen
        /// gives, else fetched and cached; setting null raises OnGMapNotDefined.
        /// </summary>
        public StaticGMapPlus Gmap
        {
            get { return gmap; }
            set
            {
                gmap = value;
                // Cleared so a marker of the previous map is not compared with the new map's
                // markers; no mouse-out is raised for it.
                markerUnderMouse = null;
                if (gmap == null)
                {
                    if (OnGMapNotDefined != null)
                        OnGMapNotDefined(gmap);
                    return;
                }
                // Without a key generator or a cache, the image is fetched on each set and nothing
                // is stored.
                string key = MapKeyGen == null ? null : MapKeyGen.GenerateKey(gmap);
                Image image = key == null || MapImageCache == null ? null : MapImageCache.GetImage(key);
                if (image == null)
                {
                    image = gmap.FetchBitmap();
                    if (key != null && MapImageCache != null)
                        MapImageCache.SetImage(image, key);
                }
                if (BackgroundImage != null)
                    BackgroundImage.Dispose();
                BackgroundImage = image;
                Size = image.Size;
            }
        }

        /// <summary>
        /// Returns the first marker, in GetItems order, whose pixel point lies within MARKER_REACH
        /// on both axes, a square 17 pixels wide: a marker at (100, 50) is hit at (108, 42) but not
        /// at (109, 50). Items that are not markers, and markers without a PixelXY, are skipped.
        /// </summary>
        private GMarker MarkerAt(Point point)
        {
            if (gmap == null)
                return null;
            foreach (IMapItem item in gmap.GetItems())
            {
                GMarker marker = item as GMarker;
                PixelXY xy = marker == null ? null : marker.PixelXY;
                if (xy != null && Math.Abs(xy.X - point.X) <= MARKER_REACH && Math.Abs(xy.Y - point.Y) <= MARKER_REACH)
                    return marker;
            }
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            GMarker marker = MarkerAt(e.Location);
            // Moving within the same marker's square, or over empty map, raises nothing.
            if (marker == markerUnderMouse)
                return;
            // Out is raised before over, so a listener sees the old marker left before the new one
            // is entered.
            if (markerUnderMouse != null && OnGMarkerMouseOut != null)
                OnGMarkerMouseOut();
            markerUnderMouse = marker;
            if (marker != null && OnGMarkerMouseOver != null)
                OnGMarkerMouseOver(marker, e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (markerUnderMouse != null && OnGMarkerMouseOut != null)
                OnGMarkerMouseOut();
            markerUnderMouse = null;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            GMarker marker = MarkerAt(e.Location);
            if (marker != null && OnGMarkerClick != null)
                OnGMarkerClick(marker, e.Location);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // With no map a double click raises nothing; otherwise the pixel is converted at the
            // map's current zoom.
            if (gmap != null && OnMapDoubleClick != null)
                OnMapDoubleClick(GeoUtil.CalculateGeoPointFromXY(gmap, gmap.Zoom, new PixelXY(e.X, e.Y)), e.Location);
        }
    }
}
