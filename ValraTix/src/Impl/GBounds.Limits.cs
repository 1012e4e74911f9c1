/*
 * GBounds holds a latitude and longitude box in four min/max fields, which SetLimits fills from a
 * point list. The box is read back as its two corner points or used to test whether a point lies
 * strictly inside it. SetMap has an empty body.
 */
using System;
using System.Collections.Generic;
using ValraTix;

namespace ValraTix.Impl
{
    /// <summary>
    /// 矩形边界
    /// </summary>
    public partial class GBounds : IMapItem
    {
        protected double min_lng;
        protected double min_lat;
        protected double max_lng;
        protected double max_lat;

        private void SetLimits(List<GeoPoint> points)
        {

            // An empty list returns early and leaves all four fields unchanged.
            if (points.Count < 1) { return; }
            // Seeding from the first point avoids needing sentinel extremes. For example, (lat 1,
            // lng 5) and (lat 3, lng 2) give latitude 1 to 3 and longitude 2 to 5.
            GeoPoint ps = points[0];
            min_lat = ps.Lat;
            min_lng = ps.Lng;
            max_lat = ps.Lat;
            max_lng = ps.Lng;
            foreach (GeoPoint point in points)
            {
                if (point.Lng < min_lng) { min_lng = point.Lng; }
                if (point.Lng > max_lng) { max_lng = point.Lng; }
                if (point.Lat < min_lat) { min_lat = point.Lat; }
                if (point.Lat > max_lat) { max_lat = point.Lat; }
            }
        }

        /// <summary>
        /// 矩形的东北角坐标
        /// </summary>
        public GeoPoint NEBound
        {
            get
            {
                return new GeoPointImpl(max_lat, max_lng);
            }
        }

        /// <summary>
        /// 矩形的西南角坐标
        /// </summary>
        public GeoPoint SWBound
        {
            get
            {
                return new GeoPointImpl(min_lat, min_lng);
            }
        }

        /// <summary>
        /// 判断地点是否在边界内
        /// </summary>
        /// <param name="point">地点</param>
        /// <returns></returns>
        public bool Contains(GeoPoint point)
        {
            // Strict comparisons put points on an edge outside, so a box built from one point
            // contains nothing. A null point returns false.
            return point != null && max_lat > point.Lat && min_lat < point.Lat && max_lng > point.Lng && min_lng < point.Lng;
        }

        public void SetMap(IMap map)
        {
        }
    }
}
