/*
 * Data contracts that DataContractJsonSerializer fills from one geocoding result, mapping the
 * service's snake_case JSON names onto the address text and the nested geometry location.
 */
using System.Runtime.Serialization;

namespace CtpGglGeo.Core
{
    /// <summary>
    /// One result of the geocoding service.
    /// </summary>
    [DataContract]
    public class GeoObj
    {
        [DataMember(Name = "formatted_address")]
        public string FormattedAddress { get; set; }
        [DataMember(Name = "geometry")]
        public Geometry Geometry { get; set; }
    }

    [DataContract]
    public class Geometry
    {
        [DataMember(Name = "location")]
        public SpotLatLng Location { get; set; }
    }
}
