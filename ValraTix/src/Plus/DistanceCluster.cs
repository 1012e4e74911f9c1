/*
 * Merges markers that lie close together on the rendered image and builds a request URL that shows
 * one marker per group. GetShortenUrl first applies AutoFit to the map; clustering then regroups
 * all GMarker items from scratch, comparing each marker's pixel distance to the centers of the
 * groups made so far. Each group is a GBoundsWithGmarkers whose center is the middle of its
 * markers' box, so the center moves as markers join. GPath items are passed through unchanged and
 * written before the grouped markers.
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
    public class DistanceCluster: ICluster
    {
        /// <summary>
        /// distance is a threshold in image pixels, as returned by GeoUtil.CalculateDistance.
        /// </summary>
        public DistanceCluster(double distance)
        {
            this.bounds = new List<GBoundsWithGmarkers>();
            this.distance = distance;
        }

        private double distance = 20;
        
        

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

        private void clean()
        {
            bounds = new List<GBoundsWithGmarkers>();
        }

        private void clustering()
        {
            // Groups are rebuilt on every call, so repeated URL builds do not accumulate markers.
            clean();
            if (_map == null && _map.GetType() != typeof(ValraTix.Impl.StaticGMap))
            {
                return;
            }
            foreach (IMapItem item in _map.GetItems())
            {
                // GMarker items, subclasses included, are grouped.
                if (item.GetType() == typeof(ValraTix.Impl.GMarker) || item.GetType().IsSubclassOf(typeof(ValraTix.Impl.GMarker)))
                {
                    ValraTix.Impl.GMarker marker = (ValraTix.Impl.GMarker)item;                   
                
                    GBoundsWithGmarkers bound=null;
                    // The first group in creation order whose center lies within distance takes
                    // the marker, even if a later group is nearer; e.g. with distance 20 and
                    // centers 15 and 5 pixels away, the first group wins.
                    foreach (GBoundsWithGmarkers b in bounds)
                    {
                           // Distance is measured between positions on the current map view, using
                           // the map's Center and Zoom.
                           int dis = GeoUtil.CalculateDistance(b.Center, marker.Point, _map);
                           Console.WriteLine("distance from bound to marker:" + marker.Label + " is " + dis);
                           // The test is inclusive: a marker exactly distance pixels away joins
                           // the group.
                           if (dis <= distance)
                           {
                               bound = b;
		                       break;
	                       }
                    }

                    //have to create new bounds for this marker
                    if (bound == null)
                    {
                        bound = new GBoundsWithGmarkers();
                        bound.AddMarker(marker);
                        bounds.Add(bound);
                    }
                    else//reuse bounds
                    {
                        bound.AddMarker(marker);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the same kind of URL as StaticGMap.UrlGenerate, but from groups; when the map is
        /// null or not a StaticGMap, only the base address followed by ? is returned.
        /// </summary>
        public string GetShortenUrl()
        {
             StringBuilder b = new StringBuilder(Core.StaticMap.Const.GOOGLE_STATIC_MAPS_API_URL + "?");
             if(_map != null){
                 if (_map.GetType().IsSubclassOf(typeof(ValraTix.Impl.StaticGMap))
                               || _map.GetType() == typeof(ValraTix.Impl.StaticGMap))
                 {
                     StaticGMap map = (ValraTix.Impl.StaticGMap)_map;
                     // Pixel distances are shifted by 21 minus Zoom, so grouping depends on Zoom
                     // and must see the fitted value.
                     if (map.AutoFit)
                     {
                        map.Center = ValraTix.Util.GeoUtil.CalculateCenterFromMapItem(map.GetItems());
                        map.Zoom = ValraTix.Util.GeoUtil.ZoomToFit(map, map.GetItems(),map.ZoomDelta);
                     }
                     //have to clustering after center and zoom correctly
                     this.clustering();
                     
                     List<string> paramList = new List<string>();

                     if (map.Center != null)
                         paramList.Add("center=" + string.Format(CultureInfo.InvariantCulture, "{0},{1}", map.Center.Lat, map.Center.Lng));
                     else
                         return null;
                     paramList.Add("zoom=" + map.Zoom);
                     paramList.Add("size=" + string.Format("{0}x{1}", map.Width, map.Height));

                     if (!string.IsNullOrEmpty(map.MapType))
                         paramList.Add("maptype=" + map.MapType);
                     paramList.Add("sensor=" + map.Sensor.ToString().ToLower());

                     List<GeoPoint> pathPoints = new List<GeoPoint>();
                     // Only exact GPath items are written here; markers are emitted below from the
                     // groups.
                     foreach (IMapItem item in map.GetItems())
                     {
                         if (item != null)
                         {
                             if (!(item.GetType() == typeof(ValraTix.Impl.GMarker) || item.GetType().IsSubclassOf(typeof(ValraTix.Impl.GMarker))))
                             {
                                 if (item.GetType() == typeof(ValraTix.Impl.GPath))
                                 {
                                     ValraTix.Impl.GPath gpath = item as ValraTix.Impl.GPath;
                                     paramList.Add("path=" + gpath.GetUrl());
                                 }
                             }
                         }
                     }
                     // i is the 1-based group position and advances for every group, so
                     // merged-marker labels can skip numbers; e.g. groups [A] and [B,C] produce a
                     // single label, 2.
                     int i = 1;
                     foreach (GBoundsWithGmarkers bound in bounds)
                     {
                         if (bound !=null)
                         {
                              ValraTix.Impl.GMarker marker = null;
                              // A group of two or more markers is replaced by a new blue marker at
                              // its center, kept as CenterMarker; a single marker is sent as it
                              // is.
                              if (bound.GMarkers.Count > 1)
                              {
                                  marker = new ValraTix.Impl.GMarker();
                                  marker.Point = bound.Center;
                                  marker.Color = "blue";
                                  marker.Label = i+"";
                                  bound.CenterMarker = marker;
                              }
                              else
                              {
                                  marker = (ValraTix.Impl.GMarker)bound.GMarkers[0];
                              }
                              paramList.Add("markers=" + marker.GetUrl());
                              pathPoints.Add(marker.Point);
                         }
                         i++;
                     }
                     // The markers path joins the markers as sent, merged ones at their centers.
                     if (map.ShowMarkersPath)
                     {
                         ValraTix.Impl.GPath path = new ValraTix.Impl.GPath(pathPoints);
                         path.Weight = map.MarkersPathWeight;
                         path.Color = map.MarkersPathColor;
                         paramList.Add("path=" + path.GetUrl());
                     }

                     for (int j = 0; j < paramList.Count; j++)
                     {
                         b.Append(paramList[j]);
                         if (j < paramList.Count - 1)
                             b.Append("&");
                     }
                 }
             }
             string finalUrl=b.ToString();
             // The finished URL is also printed to the console.
             ValraTix.Util.Common.DEBUG(finalUrl);
             return finalUrl;
        }

        /// <summary>
        /// Reading either item list throws NotSupportedException in this cluster.
        /// </summary>
        public List<IMapItem> VisibleItems
        {
            get 
            {
                throw new NotSupportedException();
            }
        }

        public List<IMapItem> InvisibleItems 
        {
            get 
            {
                throw new NotSupportedException();
            }
        }
        private List<GBoundsWithGmarkers> bounds;
    }
}
