/*
 * Parses an Item protobuf message into eight int-keyed dictionaries of item records, one per
 * category. It then fills the Attrs and Clip collections inside some records from their own
 * parallel key and value lists. Read stores the message in the static Item field before Trans
 * runs, because Trans reads everything through that field. The dictionaries hold the same record
 * objects as the parsed lists, so collections filled later in Trans are visible through GunWeapon,
 * Attachment, Armor and MelleeWeapon.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::NConfig;
namespace NConfig
{
    
    public static class ItemReader
    {
        public static Item Item;
        
        public static Dictionary<int, NConfig.Item.Types.StItemTemplate> ItemTemplate { get; private set; }
        public static Dictionary<int, NConfig.Item.Types.StGunWeapon> GunWeapon { get; private set; }
        public static Dictionary<int, NConfig.Item.Types.StAmmunition> Ammunition { get; private set; }
        public static Dictionary<int, NConfig.Item.Types.StAttachment> Attachment { get; private set; }
        public static Dictionary<int, NConfig.Item.Types.StMelleeWeapon> MelleeWeapon { get; private set; }
        public static Dictionary<int, NConfig.Item.Types.StArmor> Armor { get; private set; }
        public static Dictionary<int, NConfig.Item.Types.StConsumable> Consumable { get; private set; }
        public static Dictionary<int, NConfig.Item.Types.StThrowable> Throwable { get; private set; }
        
        /// <summary>
        /// The first eight loops pair key i with value i for each category and keep the last record
        /// when a key repeats. Each key list must be at least as long as its value list.
        /// </summary>
        private static void Trans()
        {
            ItemTemplate = new Dictionary<int, NConfig.Item.Types.StItemTemplate>(Item.ItemTemplateValue.Count);
            for (int i = 0; i < Item.ItemTemplateValue.Count; ++i)
            {
                ItemTemplate[Item.ItemTemplateKey[i]] = Item.ItemTemplateValue[i];
            }
            GunWeapon = new Dictionary<int, NConfig.Item.Types.StGunWeapon>(Item.GunWeaponValue.Count);
            for (int i = 0; i < Item.GunWeaponValue.Count; ++i)
            {
                GunWeapon[Item.GunWeaponKey[i]] = Item.GunWeaponValue[i];
            }
            Ammunition = new Dictionary<int, NConfig.Item.Types.StAmmunition>(Item.AmmunitionValue.Count);
            for (int i = 0; i < Item.AmmunitionValue.Count; ++i)
            {
                Ammunition[Item.AmmunitionKey[i]] = Item.AmmunitionValue[i];
            }
            Attachment = new Dictionary<int, NConfig.Item.Types.StAttachment>(Item.AttachmentValue.Count);
            for (int i = 0; i < Item.AttachmentValue.Count; ++i)
            {
                Attachment[Item.AttachmentKey[i]] = Item.AttachmentValue[i];
            }
            MelleeWeapon = new Dictionary<int, NConfig.Item.Types.StMelleeWeapon>(Item.MelleeWeaponValue.Count);
            for (int i = 0; i < Item.MelleeWeaponValue.Count; ++i)
            {
                MelleeWeapon[Item.MelleeWeaponKey[i]] = Item.MelleeWeaponValue[i];
            }
            Armor = new Dictionary<int, NConfig.Item.Types.StArmor>(Item.ArmorValue.Count);
            for (int i = 0; i < Item.ArmorValue.Count; ++i)
            {
                Armor[Item.ArmorKey[i]] = Item.ArmorValue[i];
            }
            Consumable = new Dictionary<int, NConfig.Item.Types.StConsumable>(Item.ConsumableValue.Count);
            for (int i = 0; i < Item.ConsumableValue.Count; ++i)
            {
                Consumable[Item.ConsumableKey[i]] = Item.ConsumableValue[i];
            }
            Throwable = new Dictionary<int, NConfig.Item.Types.StThrowable>(Item.ThrowableValue.Count);
            for (int i = 0; i < Item.ThrowableValue.Count; ++i)
            {
                Throwable[Item.ThrowableKey[i]] = Item.ThrowableValue[i];
            }
            // The remaining loops walk the parsed value lists, not the dictionaries, so a record
            // dropped from a dictionary by a repeated key still has its collections filled. Only
            // Armor, Attachment, GunWeapon and MelleeWeapon records get Attrs. ItemTemplate,
            // Ammunition, Consumable and Throwable records are left as parsed.
            for (int i = 0; i < Item.ArmorValue.Count; ++i)
            {
                for (int j = 0; j < Item.ArmorValue[i].AttrsValue.Count; ++j)
                {
                    // Example: an armor record with AttrsKey [1, 4] and AttrsValue [10, 25]
                    // receives Attrs entries mapping 1 to 10 and 4 to 25, added in list order.
                    Item.ArmorValue[i].Attrs.Add(Item.ArmorValue[i].AttrsKey[j],Item.ArmorValue[i].AttrsValue[j]);
                }
            }
            for (int i = 0; i < Item.AttachmentValue.Count; ++i)
            {
                for (int j = 0; j < Item.AttachmentValue[i].AttrsValue.Count; ++j)
                {
                    Item.AttachmentValue[i].Attrs.Add(Item.AttachmentValue[i].AttrsKey[j],Item.AttachmentValue[i].AttrsValue[j]);
                }
            }
            // Attachments are visited twice: once above for Attrs, and here for Clip, which is
            // filled from ClipKey and ClipValue in the same way.
            for (int i = 0; i < Item.AttachmentValue.Count; ++i)
            {
                for (int j = 0; j < Item.AttachmentValue[i].ClipValue.Count; ++j)
                {
                    Item.AttachmentValue[i].Clip.Add(Item.AttachmentValue[i].ClipKey[j],Item.AttachmentValue[i].ClipValue[j]);
                }
            }
            for (int i = 0; i < Item.GunWeaponValue.Count; ++i)
            {
                for (int j = 0; j < Item.GunWeaponValue[i].AttrsValue.Count; ++j)
                {
                    Item.GunWeaponValue[i].Attrs.Add(Item.GunWeaponValue[i].AttrsKey[j],Item.GunWeaponValue[i].AttrsValue[j]);
                }
            }
            for (int i = 0; i < Item.MelleeWeaponValue.Count; ++i)
            {
                for (int j = 0; j < Item.MelleeWeaponValue[i].AttrsValue.Count; ++j)
                {
                    Item.MelleeWeaponValue[i].Attrs.Add(Item.MelleeWeaponValue[i].AttrsKey[j],Item.MelleeWeaponValue[i].AttrsValue[j]);
                }
            }
        }
        /// <summary>
        /// Each call parses a fresh message, so the Attrs and Clip additions in Trans act on new
        /// record objects rather than on records from an earlier Read.
        /// </summary>
        public static void Read(System.IO.Stream stream)
        {
            Item = pb::Item.Parser.ParseFrom(stream);
            Trans();
        }
        public static void Read(byte[] stream)
        {
            Item = pb::Item.Parser.ParseFrom(stream);
            Trans();
        }
    }
} // namespace NConfig
