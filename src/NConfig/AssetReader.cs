/*
 * Parses a serialized Asset message from a stream or byte array into the shared static Asset
 * field, then Trans rebuilds Assets by pairing AssetsKey[i] with AssetsValue[i].
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace NConfig
{
    public static class AssetReader
    {
        public static Asset Asset;
        public static Dictionary<int, Asset.Types.StAssets> Assets { get; private set; }
        private static void Trans()
        {
            Assets = new Dictionary<int, Asset.Types.StAssets>(Asset.AssetsValue.Count);
            for (int i = 0; i < Asset.AssetsValue.Count; i++)
            {
                // A repeated key overwrites the earlier entry: keys [5,5] with values [a,b] leave
                // Assets[5] = b.
                Assets[Asset.AssetsKey[i]] = Asset.AssetsValue[i];
            }
        }

        public static void Read(Stream stream)
        {
            Asset = NConfig.Asset.Parser.ParseFrom(stream);
            Trans();
        }

        public static void Read(byte[] stream)
        {
            Asset = NConfig.Asset.Parser.ParseFrom(stream);
            Trans();
        }
    }
}
