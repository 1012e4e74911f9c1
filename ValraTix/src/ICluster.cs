using System.Collections.Generic;

namespace ValraTix
{
    /// <summary>
    /// 聚合
    /// </summary>
    public interface ICluster
    {

        /// <summary>
        /// The map this cluster places its items on.
        /// </summary>
        IMap Map { get; set; }

        /// <summary>
        /// 获取短Url 
        /// </summary>
        /// <returns></returns>
        string GetShortenUrl();

        /// <summary>
        /// 获取显示地址集合
        /// </summary>
        List<IMapItem> VisibleItems
        {
            // Items the cluster shows as themselves on the map.
            get;
        }
        /// <summary>
        /// 获取隐藏地址集合
        /// </summary>
        List<IMapItem> InvisibleItems
        {
            // Items the cluster hides from separate display.
            get;
        }
    }
}
