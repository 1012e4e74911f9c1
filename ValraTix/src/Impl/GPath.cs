/*
 * A polyline that renders its style parts and points as one path= value. It keeps the list passed
 * to its constructor, so AddPoint and RemovePoint change the caller's list as well, and GetPoints
 * hands out that same live list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

namespace ValraTix.Impl
{
    public class GPath : IMapItem
    {
        public GPath(List<GeoPoint> points)
        {
            this.points = points;
        }

        /// <summary>
        /// Unlike GMarker, no link to the map is kept.
        /// </summary>
        public void SetMap(IMap map)
        {
            if (map != null)
            {
                map.AddItem(this);
            }
        }
        private List<GeoPoint> points = new List<GeoPoint>();
        public string Color { get; set; }
        public string Weight { get; set; }
        public string FillColor { get; set; }

        /// <summary>
        /// Null points and points already present by Equals are skipped, so this method adds a
        /// point at most once.
        /// </summary>
        public void AddPoint(GeoPoint point)
        {
            if (point != null)
            {
                if (!points.Exists(delegate(GeoPoint x)
                {
                    return point.Equals(x);
                }))
                    points.Add(point);
            }
        }

        public List<GeoPoint> GetPoints()
        {
            return points;
        }

        public void RemovePoint(GeoPoint point)
        {
            if (point != null) { 
                // Lists passed to the constructor may hold equal points; the first one is removed.
                GeoPoint p = points.FirstOrDefault(delegate(GeoPoint x) { return point.Equals(x); });
                if (p != null)
                    points.Remove(p);
            }
        }

        /// <summary>
        /// Style parts come first, in the order color, fillcolor, weight, then each point as
        /// lat,lng; with no style and no points the result is an empty string.
        /// </summary>
        public string GetUrl()
        {
            StringBuilder b = new StringBuilder();
            List<string> param = new List<string>();
            if (!string.IsNullOrEmpty(Color))
                param.Add("color:" + Color);
            if(!string.IsNullOrEmpty(FillColor))
                param.Add("fillcolor:" + FillColor);
            if (!string.IsNullOrEmpty(Weight))
                param.Add("weight:" + Weight);
            foreach (GeoPoint p in points)
            {
                param.Add(p.Lat.ToString(CultureInfo.InvariantCulture) + "," + p.Lng.ToString(CultureInfo.InvariantCulture));
            }
            for (int i = 0; i < param.Count; i++)
            {
                b.Append(param[i]);
                if (i < param.Count - 1)
                    b.Append(Core.StaticMap.Const.PIPE_SEPARATOR);
            }
            return b.ToString();
        }
    }
}
