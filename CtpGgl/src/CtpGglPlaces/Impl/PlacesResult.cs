/*
 * Data contracts for the places service's JSON. A search answer holds several Place objects under
 * "results", a details answer holds one under "result", and both keep the status as the raw string
 * the service wrote, not as a GeoResultStatus.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CtpGglPlaces.Impl
{
    /// <summary>
    /// The places service's answer to a search.
    /// </summary>
    [DataContract]
    public class PlacesResult
    {
        [DataMember(Name = "status")]
        public string Status { get; set; }
        [DataMember(Name = "results")]
        public List<Place> Results { get; set; }
    }

    /// <summary>
    /// The places service's answer to a request for details.
    /// </summary>
    [DataContract]
    public class DetailResult
    {
        [DataMember(Name = "status")]
        public string Status { get; set; }
        /// <summary>
        /// Stays null when the service finds no place; the details test checks this for an unknown
        /// reference that comes back with status NOT_FOUND.
        /// </summary>
        [DataMember(Name = "result")]
        public Place Result { get; set; }
    }

    [DataContract]
    public class Place
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(Name = "reference")]
        public string Reference { get; set; }
        [DataMember(Name = "vicinity")]
        public string Vicinity { get; set; }
        [DataMember(Name = "formatted_phone_number")]
        public string FormattedPhoneNumber { get; set; }
        [DataMember(Name = "formatted_address")]
        public string FormattedAddress { get; set; }
    }
}
