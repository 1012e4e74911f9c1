/*
 * Builds a request URL that stays under the length cap by leaving out items that do not fit, and
 * records which items were sent. GetShortenUrl writes the base parameters first, then appends
 * markers and paths in list order, adding each item to VisibleItems or InvisibleItems. The two
 * lists describe only the latest call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using ValraTix.Impl;
using ValraTix.Util;

namespace ValraTix.Plus
{
    public class SimpleCluster : ICluster
    {
        public SimpleCluster()
        {
            this.VisibleItems = new List<IMapItem>();
            this.InvisibleItems = new List<IMapItem>();
        }
        private IMap _map=null;
        public IMap Map
        {
            get
            {
                return _map;
            }
            set
            {
                _map = value;
            }
        }

        public string GetShortenUrl()
        {
            // A null map, or one that is not a StaticGMap, falls through to the
            // NotSupportedException at the end.
            if (_map != null)
            {
                if (_map.GetType().IsSubclassOf(typeof(ValraTix.Impl.StaticGMap))
                               || _map.GetType() == typeof(ValraTix.Impl.StaticGMap))
                {
                    StringBuilder b = new StringBuilder(Core.StaticMap.Const.GOOGLE_STATIC_MAPS_API_URL + "?");
                    ValraTix.Impl.StaticGMap map = (ValraTix.Impl.StaticGMap)_map;
                    List<string> paramList = new List<string>();

                    if (Map.Center != null)
                    {
                        // With AutoFit, center and zoom are left out so the service sizes the view
                        // to the items; only without AutoFit is a Center needed.
                        if (!map.AutoFit)
                            paramList.Add("center=" + string.Format(CultureInfo.InvariantCulture, "{0},{1}", Map.Center.Lat, Map.Center.Lng));
                    }
                    else if (!map.AutoFit)
                        return null;
                    if (!map.AutoFit)
                        paramList.Add("zoom=" + Map.Zoom);
                    paramList.Add("size=" + string.Format("{0}x{1}", map.Width, map.Height));

                    if (!string.IsNullOrEmpty(Map.MapType))
                        paramList.Add("maptype=" + Map.MapType);
                    paramList.Add("sensor=" + Map.Sensor.ToString().ToLower());

                    // The base parameters are joined first, so each item below can be appended
                    // with its own leading &.
                    for (int i = 0; i < paramList.Count; i++)
                    {
                        b.Append(paramList[i]);
                        if (i < paramList.Count - 1)
                            b.Append("&");
                    }

                    this.VisibleItems = new List<IMapItem>();
                    this.InvisibleItems = new List<IMapItem>();

                    foreach (IMapItem item in map.GetItems())
                    {
                        if (item != null)
                        {
                            // Item types other than markers and exact GPath yield an empty string
                            // here.
                            string p = string.Empty;
                            if (item.GetType() == typeof(ValraTix.Impl.GMarker) || item.GetType().IsSubclassOf(typeof(ValraTix.Impl.GMarker)))
                            {
                                ValraTix.Impl.GMarker marker = item as ValraTix.Impl.GMarker;
                                p = "&markers=" + marker.GetUrl();
                            }
                            else if (item.GetType() == typeof(ValraTix.Impl.GPath))
                            {
                                ValraTix.Impl.GPath gpath = item as ValraTix.Impl.GPath;
                                p = "&path=" + gpath.GetUrl();
                            }
                            // An item that does not fit is skipped rather than ending the loop, so
                            // a shorter item later can still be sent; e.g. with the URL at 1950
                            // characters, a 15-character entry is dropped and an 8-character one
                            // is kept.
                            if ((b.Length + p.Length) < Core.StaticMap.Const.MAX_REQUEST_CHARACTER_LENGTH)
                            {
                                b.Append(p);
                                this.VisibleItems.Add(item);
                            }
                            else
                            {
                                this.InvisibleItems.Add(item);
                            }
                        }
                    }
                    // Entries are never reordered, so the URL keeps list order among the sent
                    // items.
                    return b.ToString();
                }
            }
            throw new NotSupportedException("this cluster only supports ValraTix.Impl.StaticGMap & its subclass");
        }


        public List<IMapItem> VisibleItems
        {
            get;set;
        }

        public List<IMapItem> InvisibleItems 
        {
            get;set;
        }
    }
}
