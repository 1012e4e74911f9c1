/*
 * Computes an axis-aligned latitude/longitude box around points gathered from markers, paths or a
 * plain point list. Each constructor copies point references into MapPoints and then calls
 * SetLimits. SW, NE, Center and Contains all call getFarPoint, which rescans MapPoints on every
 * access rather than caching the corners. GeoUtil.ZoomToFit relies on Contains to test whether a
 * candidate map view holds every item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValraTix.Impl
{
    public partial class GBounds
    {
        /// <summary>
        /// Markers contribute their Point and GPath items contribute all of their points; items of
        /// any other type add nothing, so the box can end up empty, and SW, NE and Center then
        /// return null.
        /// </summary>
        public GBounds(List<IMapItem> items)
        {
                if (items == null)
                {
                    throw new ArgumentNullException();
                }
                // An empty list is rejected, with the count "0" as the message.
                if (items.Count < 1)
                {
                    throw new ArgumentException(items.Count + "");
                }
                else if(items.Count==1)
                {
                    // A single marker is stored twice, so the box has two points and its corners
                    // and center all equal that Point.
                    if (items[0].GetType() == typeof(GMarker) || items[0].GetType().IsSubclassOf(typeof(GMarker)))
                    {
                        GMarker marker = items[0] as GMarker;
                        MapPoints.Add(marker.Point);
                        MapPoints.Add(marker.Point);
                    }
                    else if (items[0].GetType() == typeof(GPath))
                    {
                        // Only the exact GPath type reaches here and in the loop below; a subclass
                        // of GPath is skipped.
                        GPath gpath = (GPath)items[0];
                        foreach(GeoPoint point in gpath.GetPoints())
                            MapPoints.Add(point);
                    }
                }
                else
                {
                    foreach (IMapItem item in items)
                    {
                        if (item.GetType() == typeof(GMarker) || item.GetType().IsSubclassOf(typeof(GMarker)))
                        {
                            GMarker marker = item as GMarker;
                            MapPoints.Add(marker.Point);
                        }
                        else if (item.GetType() == typeof(GPath))
                        {
                            GPath gpath = (GPath)item;
                            foreach (GeoPoint point in gpath.GetPoints())
                                MapPoints.Add(point);
                        }
                    }
                }
                SetLimits(MapPoints);
        }

        /// <summary>
        /// Builds the box straight from the points; an empty list is accepted and leaves SW, NE and
        /// Center null.
        /// </summary>
        public GBounds(List<GeoPoint> points)
        {
            if (points == null)
            {
                throw new ArgumentNullException();
            }
            foreach (GeoPoint point in points)
                MapPoints.Add(point);
            SetLimits(MapPoints);
        }

        /// <summary>
        /// True when every point of the given bounds lies within this box, edges included.
        /// </summary>
        public bool Contains(GBounds bounds)
        {
            if (bounds == null)
            {
                throw new ArgumentNullException();
            }
            // Tests the other box's stored points, not its corners, so an empty other box counts
            // as contained whenever this box has points.
            List<GeoPoint> points = bounds.getMapPoints();
            GeoPoint[] farPoints = getFarPoint();
            // With no points of its own, this box contains nothing.
            if (farPoints != null && farPoints.Length == 2)
            {
                GeoPoint s = farPoints[0];
                GeoPoint n = farPoints[1];
                foreach (GeoPoint point in points)
                {
                    // s holds the minimum and n the maximum of each axis, so a point lying exactly
                    // on an edge passes.
                    if (point.Lat > n.Lat || point.Lat < s.Lat || point.Lng > n.Lng || point.Lng < s.Lng)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        public GeoPoint SW
        {
            get
            {
                GeoPoint[] farPoints = getFarPoint();
                if (farPoints != null && farPoints.Length == 2)
                {
                   return farPoints[0];
                }
                else
                {
                    return null;
                }
            }
        }
        public GeoPoint NE
        {
            get
            {
                GeoPoint[] farPoints = getFarPoint();
                if (farPoints != null && farPoints.Length == 2)
                {
                    return farPoints[1];
                }
                else
                {
                
                    return null;
                }
            }
        }
        public GeoPoint Center
        {
            get
            {
                GeoPoint[] farPoints = getFarPoint();
                if (farPoints != null && farPoints.Length == 2)
                {
                    // Midpoint of the two corners; e.g. points (10,20) and (30,-40) give SW
                    // (10,-40), NE (30,20) and Center (20,-10).
                    return new GeoPointImpl((farPoints[0].Lat + farPoints[1].Lat) / 2,
                        (farPoints[0].Lng + farPoints[1].Lng) / 2);
                }
                else
                {
                    return null;
                }
            }
        }
        
            
        private List<GeoPoint> getMapPoints()
        {
            return MapPoints;
        }
        /// <summary>
        /// Scans every point for the smallest and largest latitude and longitude and returns them
        /// as two new points, minimum corner first; returns null when there are no points.
        /// </summary>
        private GeoPoint[] getFarPoint()
        {
            if (MapPoints.Count == 0)
                return null;
            double latMin = MapPoints[0].Lat;
            double latMax = MapPoints[0].Lat;
            double lngMin = MapPoints[0].Lng;
            double lngMax = MapPoints[0].Lng;
            // Each point is written to the console as it is scanned.
            foreach (GeoPoint gp in getMapPoints())
            {
                ValraTix.Util.Common.DEBUG(gp.ToString());
                if (gp.Lat > latMax)
                {
                    latMax = gp.Lat;
                }
                if (gp.Lat < latMin)
                {
                    latMin = gp.Lat;
                }
                if (gp.Lng > lngMax)
                {
                    lngMax = gp.Lng;
                }
                if (gp.Lng < lngMin)
                    lngMin = gp.Lng;
            }
            return new GeoPoint[]{
                     new GeoPointImpl(latMin,lngMin),new GeoPointImpl(latMax,lngMax)};

        }
        private List<GeoPoint> MapPoints = new List<GeoPoint>();
    }
}
