using ValraTix.Impl;

namespace CtpGgglMapWinUI.Cache
{
    /// <summary>
    /// The key is the map's request address, so two maps that request the same image share it.
    /// </summary>
    public class SimpleMapKeyGen : IMapKeyGen
    {
        public string GenerateKey(StaticGMap map)
        {
            return map.GoogleRequestUrl;
        }
    }
}
