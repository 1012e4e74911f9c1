/*
 * Map type names as string constants; UrlGenerate writes StaticGMap.MapType after maptype= when it
 * is not empty.
 */
namespace ValraTix.Core.StaticMap
{
    public class MapType
    {
        public const string ROADMAP = "roadmap";
        public const string SATELITE = "satellite";
        public const string TERAIN = "terrain";
        public const string HYBRID = "hybrid";
    }
}
