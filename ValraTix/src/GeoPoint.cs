namespace ValraTix
{
    /// <summary>
    /// 点
    /// </summary>
    public interface GeoPoint
    {
        /// <summary>
        /// 获取或设置地址
        /// </summary>
        string Address { get; set; }
        /// <summary>
        /// 获取或设置坐标的纬度
        /// </summary>
        double Lat { get; set; }
        /// <summary>
        /// 获取或设置坐标的经度
        /// </summary>
        double Lng { get; set; }
    }
}
