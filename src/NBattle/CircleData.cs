/*
 * Holds a circle's center and radius, each kept as a map value and a world value.
 */
using UnityEngine;
namespace NBattle
{
    /// <summary>  
    /// 圆圈区域数据  
    /// </summary>  
    public class CircleData
    {
        public Vector2 m_pos;
        public Vector2 world_pos;
        public float m_radius;
        public float world_radius;



    }
}
