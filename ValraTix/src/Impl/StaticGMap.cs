/*
 * Describes one static map request and turns it into a URL and an image stream. Markers and paths
 * register through AddItem. UrlGenerate walks them in insertion order after the base parameters,
 * and Fetch sends the result over HTTP. When a Cluster is set, it builds the whole URL instead,
 * and AutoFit makes URL generation overwrite Center and Zoom from the items first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Web;
using System.IO;
using System.Globalization;
using ValraTix.Util;
using ValraTix.Impl;

namespace ValraTix.Impl
{
    public class StaticGMap : IMap
    {
        public GeoPoint Center { get; set; }
        public string MapType { get; set; }
        public GeoPoint NEBound { get; set; }
        public GeoPoint SWBound { get; set; }
        public int Zoom { get; set; }
        public bool Sensor { get; set; }

        private int _height;
        public int Height
        {
            get { return _height; }
            // Values above 640 become 640; smaller values, zero and negatives included, are stored
            // unchanged, as in Width below.
            set { _height = value > 640 ? 640 : value; }
        }

        private int _width;
        public int Width
        {
            get { return _width; }
            set { _width = value > 640 ? 640 : value; }
        }

        private bool showMarkersPath;
        public bool ShowMarkersPath
        {
            get { return showMarkersPath; }
            set { showMarkersPath = value; }
        }

        public string MarkersPathWeight { get; set; }
        public string MarkersPathColor { get; set; }

        public string ImageFormat { get; set; }

        private List<IMapItem> items = new List<IMapItem>();

        public int ZoomDelta { get; set; }

        public void AddItem(IMapItem item)
        {
            items.Add(item);
        }

        public List<IMapItem> GetItems()
        {
            return items;
        }

        private ICluster _cluster;
        public ICluster Cluster
        {
            get { return _cluster; }
            set {
                _cluster = value;
                // Setting a cluster links it back to this map; null clears it.
                if (_cluster != null)
                    _cluster.Map = this;
            }
        }

        private bool _autoFit;
        public bool AutoFit
        {
            get { return _autoFit; }
            set { _autoFit = value; }
        }

        /// <summary>
        /// Returns null when the URL is null or empty, as when Center is null; the caller owns the
        /// returned stream, which StaticGMapPlus disposes with using.
        /// </summary>
        public Stream Fetch()
        {
            string url = UrlGenerate();
            if (!string.IsNullOrEmpty(url))
            {
                // The length is checked before any request is made, and the exception carries the
                // rejected URL.
                if (url.Length > Core.StaticMap.Const.MAX_REQUEST_CHARACTER_LENGTH)
                {
                    throw new Exception.GoogleRequestException(null, "Static Map URLs are restricted to 2048 characters in size. Please remove some markers or paths. length:" + url.Length,url);
                }
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.AllowWriteStreamBuffering = true;
                WebResponse response = null;
                try
                {
                    response = request.GetResponse();
                }
                catch (WebException exp)
                {
                    // A failed request is wrapped with the WebException as the inner exception,
                    // together with the URL.
                    throw new Exception.GoogleRequestException(exp, "Static Map URLs are restricted to 2048 characters in size. Please remove some markers or paths",url);
                }
                if (response != null)
                {
                    return response.GetResponseStream();
                }
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Each read rebuilds the URL, so with AutoFit it also rewrites Center and Zoom, and with a
        /// cluster it runs that cluster's URL building.
        /// </summary>
        public string GoogleRequestUrl
        {
            get { return UrlGenerate(); }
        }

        private string UrlGenerate()
        {
            if (Cluster != null)
            {
                return Cluster.GetShortenUrl();
            }
            StringBuilder b = new StringBuilder(Core.StaticMap.Const.GOOGLE_STATIC_MAPS_API_URL + "?");

            // Center and Zoom must be set before they are written below; the new values stay on
            // the map after the call.
            if (AutoFit)
            {
                Center = GeoUtil.CalculateCenterFromMapItem(GetItems());
                Zoom = GeoUtil.ZoomToFit(this, GetItems(),ZoomDelta);
            }

            // Parameter order is center, zoom, size, optional maptype, sensor, then one entry per
            // item in list order, then the markers path; e.g.
            // center=1.5,2&zoom=10&size=400x300&sensor=false.
            List<string> paramList = new List<string>();

            if (Center != null)
                paramList.Add("center=" + string.Format(CultureInfo.InvariantCulture, "{0},{1}", Center.Lat, Center.Lng));
            else
                return null;
            paramList.Add("zoom=" + Zoom);
            paramList.Add("size=" + string.Format("{0}x{1}", Width, Height));

            if (!string.IsNullOrEmpty(MapType))
                paramList.Add("maptype=" + MapType);
            // bool.ToString gives True or False, which is lowered to true or false.
            paramList.Add("sensor=" + Sensor.ToString().ToLower());

            List<GeoPoint> pathPoints = new List<GeoPoint>();

            foreach (IMapItem item in items)
            {
                if (item != null)
                {
                    // Subclasses of GMarker count as markers, but only the exact GPath type counts
                    // as a path; other item types add nothing.
                    if (item.GetType() == typeof(GMarker) || item.GetType().IsSubclassOf(typeof(GMarker)))
                    {
                        GMarker marker = item as GMarker;
                        // Marker points are collected in list order so the optional connecting
                        // path follows the order the items were added; a marker without a Point
                        // is left out.
                        if (marker.Point != null)
                        {
                            pathPoints.Add(marker.Point);
                            paramList.Add("markers=" + marker.GetUrl());
                        }
                    }
                    else if (item.GetType() == typeof(GPath))
                    {
                        GPath gpath = item as GPath;
                        paramList.Add("path=" + gpath.GetUrl());
                    }
                }
            }
            // The markers path joins marker points in insertion order; with no markers, its value
            // holds only the style parts or is empty.
            if (ShowMarkersPath)
            {
                GPath path = new GPath(pathPoints);
                path.Weight = MarkersPathWeight;
                path.Color = MarkersPathColor;
                paramList.Add("path=" + path.GetUrl());
            }

            for (int i = 0; i < paramList.Count; i++)
            {
                b.Append(paramList[i]);
                if (i < paramList.Count - 1)
                    b.Append("&");
            }
            return b.ToString();
        }
    }
}
