/*
 * Holds the base request address, the separator inside one markers or path value, and the URL
 * length cap checked by StaticGMap.Fetch and SimpleCluster.
 */
namespace ValraTix.Core.StaticMap
{
    public class Const
    {
        public const string GOOGLE_STATIC_MAPS_API_URL = "http://maps.google.com/maps/api/staticmap";
        public const string PIPE_SEPARATOR = "|";
        public const int MAX_REQUEST_CHARACTER_LENGTH = 1960;
    }
}
