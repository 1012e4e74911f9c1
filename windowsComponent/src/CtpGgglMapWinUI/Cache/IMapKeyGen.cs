using ValraTix.Impl;

namespace CtpGgglMapWinUI.Cache
{
    /// <summary>
    /// Gives the key under which a map's image is cached.
    /// </summary>
    public interface IMapKeyGen
    {
        string GenerateKey(StaticGMap map);
    }
}
