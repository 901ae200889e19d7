/*
 * Parses an ExcelExportTest message into a static field and builds VIPmap from its parallel
 * VIPmapKey and VIPmapValue lists. VIPstruct and VIPlist are read from the parsed message on each
 * access, so they always reflect the latest Read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Google.Protobuf.Collections;

namespace NConfig
{
    public static class ExcelExportTestReader
    {
        public static ExcelExportTest ExcelExportTest;
        public static Dictionary<int, ExcelExportTest.Types.StVIPmap> VIPmap { get; private set; }
        public static ExcelExportTest.Types.StVIPstruct VIPstruct => ExcelExportTest.VIPstruct;
        public static RepeatedField<ExcelExportTest.Types.StVIPlist> VIPlist => ExcelExportTest.VIPlist;
        private static void Trans()
        {
            VIPmap = new Dictionary<int, ExcelExportTest.Types.StVIPmap>(ExcelExportTest.VIPmapValue.Count);
            for (int i = 0; i < ExcelExportTest.VIPmapValue.Count; i++)
            {
                // Duplicate keys keep the last value; e.g. keys [1,2,1] leave two entries, with
                // VIPmap[1] taken from index 2.
                VIPmap[ExcelExportTest.VIPmapKey[i]] = ExcelExportTest.VIPmapValue[i];
            }
        }

        public static void Read(Stream stream)
        {
            ExcelExportTest = NConfig.ExcelExportTest.Parser.ParseFrom(stream);
            Trans();
        }

        public static void Read(byte[] stream)
        {
            ExcelExportTest = NConfig.ExcelExportTest.Parser.ParseFrom(stream);
            Trans();
        }
    }
}
