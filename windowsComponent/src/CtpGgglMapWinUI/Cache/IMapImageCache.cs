using System.Drawing;

namespace CtpGgglMapWinUI.Cache
{
    /// <summary>
    /// Keeps the map images that were fetched, by key, so a map seen before is not fetched again.
    /// </summary>
    public interface IMapImageCache
    {
        void Clean();
        Image GetImage(string key);
        void SetImage(Image image, string key);
    }
}
