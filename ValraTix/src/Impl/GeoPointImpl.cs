/*
 * A mutable latitude/longitude point with an optional Address, cloneable and compared by exact
 * coordinates. UNDEFINED is the shared value that GBoundsWithGmarkers.Center returns when it has
 * no box.
 */
using System;

namespace ValraTix.Impl
{
    public class GeoPointImpl : GeoPoint,ICloneable
    {
        public GeoPointImpl(double lat,double lng)
        {
            Lat = lat;
            Lng = lng;
        }
        public string Address { get; set; }
        public double Lat { get; set; }
        public double Lng { get; set; }

        public object Clone()
        {
            GeoPointImpl point = new GeoPointImpl(this.Lat,this.Lng);
            point.Address = this.Address;
            return point;
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            // A subclass instance never equals a GeoPointImpl.
            if (obj.GetType() != typeof(GeoPointImpl))
                return false;
            if (((GeoPointImpl)obj).Lat == Lat && ((GeoPointImpl)obj).Lng == Lng)
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            int prime = 31;
            int result = 1;
            // Coordinates are truncated to int, so points with equal coordinates always hash
            // alike; e.g. (10.7, 20.2) gives (31+10)*31+20 = 1291.
            result = prime * result + (int)Lat;
            result = prime * result + (int)Lng;
            return result;
        }

        public static readonly GeoPoint UNDEFINED = new GeoPointImpl(-999999, -999999);
        
    }
}
