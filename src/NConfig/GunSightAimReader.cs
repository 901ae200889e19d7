/*
 * Parses a serialized GunSightAim protobuf message and turns its parallel key and value lists into
 * five int-keyed dictionaries. Both Read overloads store the parsed message in the static
 * GunSightAim field first and then call Trans, which reads that field. The dictionaries therefore
 * describe the message parsed most recently, and each Read replaces them wholesale.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::NConfig;
namespace NConfig
{
    
    public static class GunSightAimReader
    {
        public static GunSightAim GunSightAim;
        
        public static Dictionary<int, NConfig.GunSightAim.Types.StSightAim> SightAim { get; private set; }
        public static Dictionary<int, NConfig.GunSightAim.Types.StSightCoordinate> SightCoordinate { get; private set; }
        public static Dictionary<int, NConfig.GunSightAim.Types.StSightParameter> SightParameter { get; private set; }
        public static Dictionary<int, NConfig.GunSightAim.Types.StCameraShake> CameraShake { get; private set; }
        public static Dictionary<int, NConfig.GunSightAim.Types.StSightUI> SightUI { get; private set; }
        
        /// <summary>
        /// Every table is built the same way: the i-th key is paired with the i-th value, so each
        /// key list must be at least as long as its value list. Example: SightAimKey [3, 7] with
        /// SightAimValue [a, b] gives SightAim[3] = a and SightAim[7] = b.
        /// </summary>
        private static void Trans()
        {
            // The dictionary is sized to the value count so the fill does not regrow it. An empty
            // list yields an empty dictionary, not null.
            SightAim = new Dictionary<int, NConfig.GunSightAim.Types.StSightAim>(GunSightAim.SightAimValue.Count);
            for (int i = 0; i < GunSightAim.SightAimValue.Count; ++i)
            {
                // Indexer assignment keeps the later value when a key repeats instead of throwing,
                // so keys [3, 3] leave one entry holding b.
                SightAim[GunSightAim.SightAimKey[i]] = GunSightAim.SightAimValue[i];
            }
            SightCoordinate = new Dictionary<int, NConfig.GunSightAim.Types.StSightCoordinate>(GunSightAim.SightCoordinateValue.Count);
            for (int i = 0; i < GunSightAim.SightCoordinateValue.Count; ++i)
            {
                SightCoordinate[GunSightAim.SightCoordinateKey[i]] = GunSightAim.SightCoordinateValue[i];
            }
            SightParameter = new Dictionary<int, NConfig.GunSightAim.Types.StSightParameter>(GunSightAim.SightParameterValue.Count);
            for (int i = 0; i < GunSightAim.SightParameterValue.Count; ++i)
            {
                SightParameter[GunSightAim.SightParameterKey[i]] = GunSightAim.SightParameterValue[i];
            }
            CameraShake = new Dictionary<int, NConfig.GunSightAim.Types.StCameraShake>(GunSightAim.CameraShakeValue.Count);
            for (int i = 0; i < GunSightAim.CameraShakeValue.Count; ++i)
            {
                CameraShake[GunSightAim.CameraShakeKey[i]] = GunSightAim.CameraShakeValue[i];
            }
            SightUI = new Dictionary<int, NConfig.GunSightAim.Types.StSightUI>(GunSightAim.SightUIValue.Count);
            for (int i = 0; i < GunSightAim.SightUIValue.Count; ++i)
            {
                SightUI[GunSightAim.SightUIKey[i]] = GunSightAim.SightUIValue[i];
            }
        }
        public static void Read(System.IO.Stream stream)
        {
            GunSightAim = pb::GunSightAim.Parser.ParseFrom(stream);
            Trans();
        }
        public static void Read(byte[] stream)
        {
            // ParseFrom reads the whole buffer here; the stream
            // and buffer overloads must leave the same state behind.
            GunSightAim = pb::GunSightAim.Parser.ParseFrom(stream);
            Trans();
        }
    }
} // namespace NConfig
