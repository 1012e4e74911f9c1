/*
 * Marker size names as string constants; GMarker.GetUrl writes its Size after size: when set.
 */
namespace ValraTix.Core.StaticMap
{
    public class Size
    {
        public const string TINY = "tiny";
        public const string MID = "mid";
        public const string SMALL = "small";
        public const string NORMAL = "normal";
    }
}
