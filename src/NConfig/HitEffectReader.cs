/*
 * Parses a HitEffect protobuf message and exposes its Hit records in a string-keyed dictionary,
 * rebuilt from the parsed key and value lists on every Read.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::NConfig;
namespace NConfig
{
    
    public static class HitEffectReader
    {
        public static HitEffect HitEffect;
        
        public static Dictionary<string, NConfig.HitEffect.Types.StHit> Hit { get; private set; }
        
        private static void Trans()
        {
            Hit = new Dictionary<string, NConfig.HitEffect.Types.StHit>(HitEffect.HitValue.Count);
            for (int i = 0; i < HitEffect.HitValue.Count; ++i)
            {
                // Keys and values are paired by position, and a repeated string key keeps the
                // record that appears last.
                Hit[HitEffect.HitKey[i]] = HitEffect.HitValue[i];
            }
        }
        public static void Read(System.IO.Stream stream)
        {
            HitEffect = pb::HitEffect.Parser.ParseFrom(stream);
            Trans();
        }
        public static void Read(byte[] stream)
        {
            HitEffect = pb::HitEffect.Parser.ParseFrom(stream);
            Trans();
        }
    }
} // namespace NConfig
