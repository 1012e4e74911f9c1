/*
 * A map marker that renders itself as one markers= value and, once linked to a StaticGMap, can
 * report where it lands on the fetched image. SetMap both records the map and registers the marker
 * in the map's item list. PixelXY reads that map's current Center, Zoom and size at each access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using ValraTix.Util;
using ValraTix.Core;

namespace ValraTix.Impl
{
    public class GMarker :  IMapItem
    {        
        private IMap MapRef;
        public GeoPoint Point { get; set; }
        public string Label { get; set; }
        public string Size { get; set; }
        public string Color { get; set; }

        /// <summary>
        /// A null map is ignored and keeps any earlier link; calling this twice with the same map
        /// adds the marker to its items twice.
        /// </summary>
        public void SetMap(IMap map)
        {
            if (map != null)
            {
                MapRef = map;
                map.AddItem(this);
            }
        }

        public string GetUrl()
        {
            StringBuilder b = new StringBuilder();
            List<string> param = new List<string>();
            if (!string.IsNullOrEmpty(Label))
                param.Add("label:" + Label);
            if (!string.IsNullOrEmpty(Size))
                param.Add("size:" + Size);
            if (!string.IsNullOrEmpty(Color))
                param.Add("color:" + Color);
            // Style parts are written before the point; with no Point the whole value is null.
            if (Point == null)
                return null;
            // Invariant culture keeps a dot as the decimal separator; e.g. Label A, Color red and
            // Point (1.5,2) give label:A|color:red|1.5,2.
            param.Add(Point.Lat.ToString(CultureInfo.InvariantCulture) + "," + Point.Lng.ToString(CultureInfo.InvariantCulture));
            for (int i = 0; i < param.Count; i++)
            {
                b.Append(param[i]);
                if (i < param.Count - 1)
                    b.Append(Core.StaticMap.Const.PIPE_SEPARATOR);
            }
            return b.ToString();
        }

        /// <summary>
        /// Pixel from the image's top-left corner, based on the map's current Center and Zoom; null
        /// when the marker has no Point or is not linked to a StaticGMap.
        /// </summary>
        public PixelXY PixelXY
        {
            get
            {
                if(MapRef != null && Point != null){
                    if (MapRef.GetType() == typeof(StaticGMap) || MapRef.GetType().IsSubclassOf(typeof(StaticGMap)))
                    {
                        StaticGMap map = (StaticGMap)MapRef;
                        // Math.Round rounds halves to even, so a Width of 401 gives 200 and a
                        // Width of 403 gives 202.
                        int centerX = (int)System.Math.Round(map.Width / 2.0);
                        int centerY = (int)System.Math.Round(map.Height / 2.0);
                        int mapY = GeoUtil.LatToY(map.Center.Lat);
                        int mapX = GeoUtil.LongToX(map.Center.Lng);
                        int markY = GeoUtil.LatToY(this.Point.Lat);
                        int markX = GeoUtil.LongToX(this.Point.Lng);
                        // Projection coordinates are at zoom-21 scale, so the shift divides by
                        // 2^(21-Zoom): at Zoom 19 a difference of 400 becomes 100 pixels. The
                        // arithmetic shift rounds negative differences down, e.g. -3 >> 1 is -2.
                        int deltaX = (markX - mapX) >> (21 - map.Zoom);
                        int deltaY = (markY - mapY) >> (21 - map.Zoom);
                        int pixelX = centerX + deltaX;
                        int pixelY = centerY + deltaY;
                        return new PixelXY(pixelX,
                            pixelY);
                     }
                }
                return null;
            }
        }
    }
}
