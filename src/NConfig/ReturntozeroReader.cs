/*
 * Parses a Returntozero protobuf message and rebuilds the int-keyed Zero dictionary from its
 * parallel ZeroKey and ZeroValue lists on every Read, replacing the previous dictionary.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::NConfig;
namespace NConfig
{
    
    public static class ReturntozeroReader
    {
        public static Returntozero Returntozero;
        
        public static Dictionary<int, NConfig.Returntozero.Types.StZero> Zero { get; private set; }
        
        private static void Trans()
        {
            Zero = new Dictionary<int, NConfig.Returntozero.Types.StZero>(Returntozero.ZeroValue.Count);
            for (int i = 0; i < Returntozero.ZeroValue.Count; ++i)
            {
                // The i-th key maps to the i-th value, and when a key appears twice the later
                // value replaces the earlier one.
                Zero[Returntozero.ZeroKey[i]] = Returntozero.ZeroValue[i];
            }
        }
        public static void Read(System.IO.Stream stream)
        {
            Returntozero = pb::Returntozero.Parser.ParseFrom(stream);
            Trans();
        }
        public static void Read(byte[] stream)
        {
            Returntozero = pb::Returntozero.Parser.ParseFrom(stream);
            Trans();
        }
    }
} // namespace NConfig
