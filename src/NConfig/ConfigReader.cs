/*
 * Parses a Config message into the static Config field; MoveSpeed and AssetID read straight
 * through it, so they throw NullReferenceException until a Read call has run.
 */
using System.IO;

namespace NConfig
{
    public static class ConfigReader
    {
        public static Config Config;
        public static Config.Types.StMoveSpeed MoveSpeed => Config.MoveSpeed;
        public static Config.Types.StAssetID AssetID => Config.AssetID;
        private static void Trans()
        {
        }

        public static void Read(Stream stream)
        {
            Config = NConfig.Config.Parser.ParseFrom(stream);
            Trans();
        }

        public static void Read(byte[] stream)
        {
            Config = NConfig.Config.Parser.ParseFrom(stream);
            Trans();
        }
    }
}
