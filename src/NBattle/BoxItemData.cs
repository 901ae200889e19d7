using UnityEngine;
namespace NBattle
{
    /// <summary>
    /// 保存地图上物品信息(存放在物品管理器)
    /// </summary>
    public class BoxItemData
    {
        /// <summary>
        /// 地图物品ID索引, 不要经常修改 否则索引值有问题
        /// </summary>
        public int m_index;
        /// <summary>
        /// 物品不同ID
        /// </summary>
        public int m_templateID;
        /// <summary>
        /// 物品数量
        /// </summary>
        public int m_count;


    }
}
