/*
 * Parses an EquipPos message into a static field, then Trans builds two lookup dictionaries from
 * parallel key and value lists: Pos by int key and ImageKey by string key. It then fills the
 * AttachmentImage, X and Y collections of each StPos entry from that entry's own parallel key and
 * value lists. Each Read replaces all of this state, so lookups are only meaningful once a Read
 * has finished.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace NConfig
{
    public static class EquipPosReader
    {
        public static EquipPos EquipPos;
        public static Dictionary<int, EquipPos.Types.StPos> Pos { get; private set; }
        public static Dictionary<string,EquipPos.Types.StImageKey> ImageKey { get; private set; }
        private static void Trans()
        {
            Pos = new Dictionary<int, EquipPos.Types.StPos>(EquipPos.PosValue.Count);
            // Index i pairs a key with a value, so each key list must be at least as long as its
            // value list, or indexing the key list fails.
            for (int i = 0; i < EquipPos.PosValue.Count; i++)
            {
                // A key that appears twice keeps the value from its later position, because the
                // indexer overwrites instead of throwing.
                Pos[EquipPos.PosKey[i]] = EquipPos.PosValue[i];
            }
            ImageKey = new Dictionary<string,EquipPos.Types.StImageKey>(EquipPos.ImageKeyValue.Count);
            for (int i = 0; i < EquipPos.ImageKeyValue.Count; i++)
            {
                ImageKey[EquipPos.ImageKeyKey[i]] = EquipPos.ImageKeyValue[i];
            }
            for (int i = 0; i < EquipPos.PosValue.Count; i++)
            {
                // The inner loop is bounded by the value count of entry i, so an entry with no
                // values adds nothing.
                for (int j = 0; j < EquipPos.PosValue[i].AttachmentImageValue.Count; j++)
                {
                    EquipPos.PosValue[i].AttachmentImage.Add(EquipPos.PosValue[i].AttachmentImageKey[j],EquipPos.PosValue[i].AttachmentImageValue[j]);
                }
            }
            for (int i = 0; i < EquipPos.PosValue.Count; i++)
            {
                for (int j = 0; j < EquipPos.PosValue[i].XValue.Count; j++)
                {
                    EquipPos.PosValue[i].X.Add(EquipPos.PosValue[i].XKey[j],EquipPos.PosValue[i].XValue[j]);
                }
            }
            for (int i = 0; i < EquipPos.PosValue.Count; i++)
            {
                for (int j = 0; j < EquipPos.PosValue[i].YValue.Count; j++)
                {
                    EquipPos.PosValue[i].Y.Add(EquipPos.PosValue[i].YKey[j],EquipPos.PosValue[i].YValue[j]);
                }
            }
        }

        public static void Read(Stream stream)
        {
            EquipPos = NConfig.EquipPos.Parser.ParseFrom(stream);
            Trans();
        }

        public static void Read(byte[] stream)
        {
            EquipPos = NConfig.EquipPos.Parser.ParseFrom(stream);
            Trans();
        }
    }
}
