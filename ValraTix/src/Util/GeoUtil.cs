/*
 * Converts between latitude/longitude and Mercator world coordinates at zoom-21 scale, and builds
 * on that to find map bounds, fitting zoom levels, pixel positions on the image and pixel
 * distances. Other zooms are reached by shifting by 21 minus the zoom. StaticGMap, GMarker and
 * DistanceCluster use these conversions to relate geographic points to the rendered image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValraTix.Impl;
using ValraTix.Core;

namespace ValraTix.Util
{
    public class GeoUtil
    {
        /// <summary>
        /// Half the world width in these coordinates: since RADIUS is OFFSET divided by pi,
        /// longitude -180 maps to 0, 0 maps to OFFSET and 180 maps to twice OFFSET.
        /// </summary>
        public const double OFFSET = 268435456;
        public static double RADIUS
        {
            get
            {
                return OFFSET / System.Math.PI;
            }
        }

        public static int LatToY(double latitude)
        {
            // Y grows southward: latitude 0 gives OFFSET and northern latitudes give smaller
            // values; YToLat below is the inverse.
            return (int)System.Math.Round(OFFSET -
                RADIUS * System.Math.Log((1 + System.Math.Sin(latitude * System.Math.PI /180)) /
                (1 - System.Math.Sin(latitude * System.Math.PI /180))) / 2);
        }

        public static double YToLat(int Y)
        {
            return (System.Math.PI / 2 - 2 * System.Math.Atan(System.Math.Exp((Y - OFFSET) / RADIUS)))
                * 180 / System.Math.PI;
        }

        public static int LongToX(double longtitude)
        {
            // Linear in longitude, so this and XToLong are exact inverses apart from rounding to
            // int.
            return (int)System.Math.Round(OFFSET + RADIUS * longtitude * System.Math.PI  / 180);
        }

        public static double XToLong(int X)
        {
            return (X - OFFSET) / RADIUS * 180 / System.Math.PI;
        }

        public static PixelXY GeoPointToXY(GeoPoint point)
        {
            if (point == null)
            {
                throw new ArgumentNullException("point can not be null");
            }
            return new PixelXY(LongToX(point.Lng), LatToY(point.Lat));
        }

        public static GeoPoint XYToGeoPoint(PixelXY xy)
        {
            if (xy == null)
            {
                throw new ArgumentNullException("point could not be null");
            }
            return new GeoPointImpl(YToLat(xy.Y), XToLong(xy.X));
        }

        /// <summary>
        /// delta is in screen pixels at the given zoom and is scaled up to zoom-21 units by the
        /// shift; e.g. 10 pixels at zoom 19 move 40 units.
        /// </summary>
        public static double adjustLngByPixel(double lng, int delta, int zoom)
        {
            return XToLong(LongToX(lng) + (delta << (21 - zoom)));
        }

        public static double adjustLatByPixel(double lat, int delta, int zoom)
        {
            return YToLat(LatToY(lat) + (delta << (21 - zoom)));
        }

        /// <summary>
        /// Plain average of marker coordinates; paths and nulls are skipped. A list without
        /// markers gives NaN.
        /// </summary>
        public static GeoPoint CalculateCenterFromMapItem(List<IMapItem> items)
        {
            int count = 0;
            double lat = 0;
            double lng = 0;
            foreach(IMapItem item in items)
            {
                if (item != null)
                {
                    if (item.GetType() == typeof(GMarker) || item.GetType().IsSubclassOf(typeof(GMarker)))
                    {
                        GMarker marker = item as GMarker;
                        lat += marker.Point.Lat;
                        lng += marker.Point.Lng;
                        count++;
                    }
                }
            }
            return new GeoPointImpl(lat / count, lng / count);
        }

        public static GBounds CalculateMapBounds(StaticGMap map, int zoom)
        {
            // Halves use integer division: a width of 401 gives 200.
            int halfX = map.Width / 2;
            int halfY = map.Height / 2;
            double lat = map.Center.Lat;
            double lng = map.Center.Lng;

            // Negative Y pixels point north; GBounds sorts the two corners into its min and max.
            double northLat = adjustLatByPixel(lat, halfY * -1, zoom);
            double southLat = adjustLatByPixel(lat, halfY, zoom);

            double westLng = adjustLngByPixel(lng, halfX * -1, zoom);
            double eastLng = adjustLngByPixel(lng, halfX, zoom);

            GeoPoint pointNW = new GeoPointImpl(northLat, westLng);
            GeoPoint pointSE = new GeoPointImpl(southLat, eastLng);
            return new GBounds(new List<GeoPoint>() { pointNW, pointSE });
        }

        /// <summary>
        /// xy is measured from the image's top-left corner; the offset from the center is converted
        /// at the given zoom, not at map.Zoom.
        /// </summary>
        public static GeoPoint CalculateGeoPointFromXY(StaticGMap map, int zoom, PixelXY xy)
        {
            int halfX = map.Width / 2;
            int halfY = map.Height / 2;

            int deltaX = xy.X - halfX;
            int deltaY = xy.Y - halfY;
            return new GeoPointImpl(adjustLatByPixel(map.Center.Lat, deltaY,zoom),
                adjustLngByPixel(map.Center.Lng, deltaX, zoom));
        }

        /// <summary>
        /// Tries zooms from 21 downward until the view computed from the map's Center and size
        /// holds every item's box.
        /// </summary>
        public static int ZoomToFit(StaticGMap map, List<IMapItem> items)
        {
            int _zoomToTry = 21;
            bool bFound = false;
            // GBounds throws on an empty item list, so a map with no items cannot be fitted.
            GBounds markerBounds = new GBounds(items);
            while (!bFound)
            {
                GBounds mapBounds = CalculateMapBounds(map, _zoomToTry);
                bFound = mapBounds.Contains(markerBounds);
                // The decrement also runs after the check that succeeds, so the result is one
                // below the first fitting zoom; e.g. if 15 fits first, 14 is returned.
                _zoomToTry--;
            }
            return _zoomToTry;
        }

        public static int ZoomToFit(StaticGMap map, List<IMapItem> items,int delta)
        {
            // delta, which is StaticGMap.ZoomDelta when called from there, is added to the fitted
            // zoom; e.g. 14 with -1 gives 13.
            return ZoomToFit(map, items) + delta;
        }

        /// <summary>
        /// Same calculation as GMarker.PixelXY, for any point, using the map's own Zoom; other map
        /// types raise ArgumentException.
        /// </summary>
        public static PixelXY CalculateRelativePixelXY(GeoPoint point, IMap map)
        {
            if (map != null && map.GetType() == typeof(StaticGMap) ||
                            map.GetType().IsSubclassOf(typeof(StaticGMap)))
            {
                StaticGMap smap = (StaticGMap)map;
                int centerX = (int)System.Math.Round(smap.Width / 2.0);
                int centerY = (int)System.Math.Round(smap.Height / 2.0);
                int mapY = GeoUtil.LatToY(smap.Center.Lat);
                int mapX = GeoUtil.LongToX(smap.Center.Lng);
                
                int absY = GeoUtil.LatToY(point.Lat);
                int absX = GeoUtil.LongToX(point.Lng);
                
                // The zoom is printed to the console on each call.
                Console.WriteLine("zoom:"+map.Zoom);

                int deltaX = (absX - mapX) >> (21 - map.Zoom);
                int deltaY = (absY - mapY) >> (21 - map.Zoom);
                int pixelX = centerX +deltaX;
                int pixelY = centerY +deltaY;
                return new PixelXY(pixelX, pixelY);
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Straight-line pixel distance between two points on the current view; e.g. offsets of 3
        /// and 4 pixels give 5.
        /// </summary>
        public static int CalculateDistance(GeoPoint a, GeoPoint b, IMap map)
        {
            if (a != null && b != null && map != null)
            {
                PixelXY _a = CalculateRelativePixelXY(a, map);
                PixelXY _b = CalculateRelativePixelXY(b, map);

                double dx = System.Math.Pow((_a.X - _b.X), 2);
                double dy = System.Math.Pow((_a.Y - _b.Y), 2);
                double d = System.Math.Sqrt(dx + dy);

                // Convert.ToInt32 rounds to the nearest integer, with halves going to even, so 2.5
                // gives 2.
                int ret = System.Convert.ToInt32(d);
                Console.WriteLine("_a:" + _a + ", _b:" + _b+ ", distance: "+ ret);
                return ret;
            }
            else
            {
                throw new ArgumentNullException();
            }
        }

 
    }
}
