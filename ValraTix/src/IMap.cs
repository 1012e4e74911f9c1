using System.Collections.Generic;

using ValraTix.Impl;
namespace ValraTix
{
    /// <summary>
    /// 地图界面
    /// </summary>
    public interface IMap
    {
        /// <summary>
        /// 获取中心
        /// </summary>
        GeoPoint Center { get; set; }

        /// <summary>
        /// 地图类型
        /// </summary>
        string MapType { get; set; }

        /// <summary>
        /// 地图的矩形东北角坐标
        /// </summary>
        GeoPoint NEBound { get; set; }

        /// <summary>
        /// 地图的矩形西南角坐标
        /// </summary>
        GeoPoint SWBound { get; set; }

        /// <summary>
        /// 地图的缩放级别
        /// </summary>
        int Zoom { get; set; }

        /// <summary>
        /// 是否显示传感器图形 
        /// </summary>
        bool Sensor { get; set; }

        /// <summary>
        /// 添加地图对象
        /// </summary>
        /// <param name="item"></param>
        void AddItem(IMapItem item);

        /// <summary>
        /// Returns the objects added to the map through AddItem.
        /// </summary>
        List<IMapItem> GetItems();
    }
}
