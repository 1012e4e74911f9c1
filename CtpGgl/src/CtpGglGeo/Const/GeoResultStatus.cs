using System;

namespace CtpGglGeo.Const
{
    /// <summary>
    /// The statuses of the geocoding service; a result's status is one of these instances.
    /// </summary>
    public class GeoResultStatus
    {
        public static readonly GeoResultStatus OK = new GeoResultStatus("OK");
        public static readonly GeoResultStatus ZERO_RESULTS = new GeoResultStatus("ZERO_RESULTS");
        public static readonly GeoResultStatus OVER_QUERY_LIMIT = new GeoResultStatus("OVER_QUERY_LIMIT");
        public static readonly GeoResultStatus REQUEST_DENIED = new GeoResultStatus("REQUEST_DENIED");
        public static readonly GeoResultStatus INVALID_REQUEST = new GeoResultStatus("INVALID_REQUEST");

        private static readonly GeoResultStatus[] all = { OK, ZERO_RESULTS, OVER_QUERY_LIMIT, REQUEST_DENIED, INVALID_REQUEST };

        private GeoResultStatus(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }

        /// <summary>
        /// The instance for a status the service wrote; an unknown one gets its own instance.
        /// </summary>
        public static GeoResultStatus Of(string key)
        {
            return Array.Find(all, status => status.Key == key) ?? new GeoResultStatus(key);
        }
    }
}
