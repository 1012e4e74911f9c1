using System.Collections.Generic;
using System.Runtime.Serialization;
using CtpGglGeo.Const;

namespace CtpGglGeo.Core
{
    /// <summary>
    /// The geocoding service's answer: its status and its results.
    /// </summary>
    [DataContract]
    public class GeoResult
    {
        /// <summary>
        /// The answer for nothing to look up: no results, status ZERO_RESULTS.
        /// </summary>
        public static GeoResult BlankResult
        {
            get { return new GeoResult { Status = GeoResultStatus.ZERO_RESULTS, Results = new List<GeoObj>() }; }
        }

        public GeoResultStatus Status { get; set; }

        [DataMember(Name = "status")]
        private string StatusKey
        {
            get { return Status.Key; }
            set { Status = GeoResultStatus.Of(value); }
        }

        [DataMember(Name = "results")]
        public List<GeoObj> Results { get; set; }
    }
}
