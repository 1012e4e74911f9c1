/*
 * Image format names as string constants, assignable to string properties such as
 * StaticGMap.ImageFormat.
 */
namespace ValraTix.Core.StaticMap
{
    public class ImageFormats
    {
        public const string PNG = "png";
        public const string PNG8 = "png8";
        public const string PNG32 = "png32";
        public const string GIF = "gif";
        public const string JPG = "jpg";
        public const string JPG_BASELINE = "jpg-baseline";
    }
}
