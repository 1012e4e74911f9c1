using System.Runtime.Serialization;

namespace CtpGglGeo.Core
{
    /// <summary>
    /// A position as the geocoding service writes it; two are equal when both values are.
    /// </summary>
    [DataContract]
    public class SpotLatLng
    {
        public SpotLatLng(double lng, double lat)
        {
            Lng = lng;
            Lat = lat;
        }

        [DataMember(Name = "lat")]
        public double Lat { get; set; }
        [DataMember(Name = "lng")]
        public double Lng { get; set; }

        public override bool Equals(object obj)
        {
            SpotLatLng other = obj as SpotLatLng;
            return other != null && other.Lat == Lat && other.Lng == Lng;
        }

        public override int GetHashCode()
        {
            return Lat.GetHashCode() * 31 + Lng.GetHashCode();
        }
    }
}
