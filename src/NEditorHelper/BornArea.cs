/*
 * Marks a scene area by shape, spawn purpose and an integer area id, and orders such markers by
 * that id.
 */
using System;
using UnityEngine;

using WelvoLor;

namespace NEditorHelper
{
    public class BornArea : MonoBehaviour, IComparable
    {
        /// <summary>
        /// 区域类型
        /// </summary>
        public enum EAreaType
        {
            None = 0,
            Box = 1,
            Sphere = 2,
        }

        public enum EBornType
        {
            RandItemBattle, // 战斗阶段随机生成
            RandItemPrepare, // 准备阶段随机生成
            RandRolePrepare, // 准备阶段随机角色
        }

        /// <summary>
        /// 区域类型
        /// </summary>
        public EAreaType AreaType;
        public EBornType bornType;
        /// <summary>
        /// 地域标识
        /// </summary>
        public int Area;

        private void Start()
        {
            // Removes only this component once play starts, leaving the GameObject and its other
            // components in place.
            Destroy(this);
        }

        public int CompareTo(object obj)
        {
            // obj must be a BornArea; otherwise the cast gives null and reading node.Area throws.
            // Areas 2 and 5 compare as -1, so sorting is ascending by Area.
            BornArea node = obj as BornArea;
            if (this.Area > node.Area)
            {
                return 1;
            }
            else if (this.Area < node.Area)
            {
                return -1;
            }
            return 0;
        }
    }
}
