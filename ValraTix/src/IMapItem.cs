namespace ValraTix
{
    /// <summary>
    /// 地图对象接口
    /// </summary>
    public interface IMapItem
    {
        /// <summary>
        /// Binds this item to the map that will display it; a type may ignore the call when it has
        /// nothing to draw.
        /// </summary>
        void SetMap(IMap map);
    }
}
