using System;
using System.Collections.Generic;
using System.Reflection;
using NConfig;
using UnityEngine;

namespace NBattle.NEquipment
{
    /// <summary>
    /// 枪械改造部件: a pooled attachment model, fitted on a gun by its attachment type.
    /// </summary>
    public class WeaponGunPart : NFramework.AssetManager.AssetObject
    {
        /// <summary>
        /// The slots of a gun, the values of NConfig.EAttachmentType.
        /// </summary>
        public enum ePartType
        {
            Muzzle = EAttachmentType.MuzzleMod,
            LowerRail = EAttachmentType.LowerRail,
            UpperRail = EAttachmentType.UpperRail,
            Magazine = EAttachmentType.Magazine,
            Stock = EAttachmentType.Stock,
        }

        /// <summary>The attachment's item template id.</summary>
        public int ID { get; private set; }

        public ePartType PartType
        {
            get { return (ePartType)GetIComponent<Item.Types.StAttachment>().AttachmentType; }
        }

        public void Init(int id)
        {
            ID = id;
        }

        public T GetIComponent<T>() where T : class
        {
            return ConfigRow<T>(ID);
        }

        /// <summary>
        /// The row of type T with the id in the config tables (ItemReader, GunSightAimReader), or
        /// null.
        /// </summary>
        internal static T ConfigRow<T>(int id) where T : class
        {
            foreach (Type reader in new[] { typeof(ItemReader), typeof(GunSightAimReader) })
            {
                foreach (PropertyInfo table in reader.GetProperties(BindingFlags.Public | BindingFlags.Static))
                {
                    var rows = table.GetValue(null) as Dictionary<int, T>;
                    if (rows != null)
                    {
                        T row;
                        rows.TryGetValue(id, out row);
                        return row;
                    }
                }
            }
            return null;
        }
    }
}
