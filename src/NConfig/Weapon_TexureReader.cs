/*
 * Parses a Weapon_Texure protobuf message and rebuilds two int-keyed dictionaries, WeaponTexure
 * and BackpackModel, from its parallel key and value lists. Read assigns the static message field
 * before calling Trans, which reads from it, so both dictionaries match the last parsed message.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::NConfig;
namespace NConfig
{
    
    public static class Weapon_TexureReader
    {
        public static Weapon_Texure Weapon_Texure;
        
        public static Dictionary<int, NConfig.Weapon_Texure.Types.StWeaponTexure> WeaponTexure { get; private set; }
        public static Dictionary<int, NConfig.Weapon_Texure.Types.StBackpackModel> BackpackModel { get; private set; }
        
        private static void Trans()
        {
            // The dictionary is sized to the value count. Keys are paired with values by position,
            // and a repeated key keeps the last value.
            WeaponTexure = new Dictionary<int, NConfig.Weapon_Texure.Types.StWeaponTexure>(Weapon_Texure.WeaponTexureValue.Count);
            for (int i = 0; i < Weapon_Texure.WeaponTexureValue.Count; ++i)
            {
                WeaponTexure[Weapon_Texure.WeaponTexureKey[i]] = Weapon_Texure.WeaponTexureValue[i];
            }
            // This table is built independently of WeaponTexure, so the two tables can share keys
            // without conflict.
            BackpackModel = new Dictionary<int, NConfig.Weapon_Texure.Types.StBackpackModel>(Weapon_Texure.BackpackModelValue.Count);
            for (int i = 0; i < Weapon_Texure.BackpackModelValue.Count; ++i)
            {
                BackpackModel[Weapon_Texure.BackpackModelKey[i]] = Weapon_Texure.BackpackModelValue[i];
            }
        }
        public static void Read(System.IO.Stream stream)
        {
            Weapon_Texure = pb::Weapon_Texure.Parser.ParseFrom(stream);
            Trans();
        }
        public static void Read(byte[] stream)
        {
            Weapon_Texure = pb::Weapon_Texure.Parser.ParseFrom(stream);
            Trans();
        }
    }
} // namespace NConfig
