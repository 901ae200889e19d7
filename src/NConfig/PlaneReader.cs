/*
 * Parses a Plane protobuf message and exposes its single Const record.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::NConfig;
namespace NConfig
{
    public static class PlaneReader
    {
        public static Plane Plane;
        
        /// <summary>
        /// Reads through to the current Plane message, so it changes with each Read.
        /// </summary>
        public static NConfig.Plane.Types.StConst Const { get { return Plane.Const; } }
        
        /// <summary>
        /// There are no tables to build here; Read still calls Trans as the other readers do.
        /// </summary>
        private static void Trans()
        {
        }
        public static void Read(System.IO.Stream stream)
        {
            Plane = pb::Plane.Parser.ParseFrom(stream);
            Trans();
        }
        public static void Read(byte[] stream)
        {
            Plane = pb::Plane.Parser.ParseFrom(stream);
            Trans();
        }
    }
} // namespace NConfig
