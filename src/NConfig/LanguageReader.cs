/*
 * Parses a Language protobuf message and exposes its text tables. Common and Error are
 * string-keyed dictionaries that Trans rebuilds from the parsed key and value lists. Special,
 * NickNameA and NickNameB read straight through to the lists of the current Language message.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::NConfig;
namespace NConfig
{
    
    public static class LanguageReader
    {
        public static Language Language;
        
        public static Dictionary<string, NConfig.Language.Types.StCommon> Common { get; private set; }
        /// <summary>
        /// These getters read the static Language field on every access, so they reflect the latest
        /// Read. Calling them before any Read dereferences a null field and throws.
        /// </summary>
        public static RepeatedField<NConfig.Language.Types.StSpecial> Special { get { return Language.Special; } }
        public static Dictionary<string, NConfig.Language.Types.StError> Error { get; private set; }
        public static RepeatedField<NConfig.Language.Types.StNickNameA> NickNameA { get { return Language.NickNameA; } }
        public static RepeatedField<NConfig.Language.Types.StNickNameB> NickNameB { get { return Language.NickNameB; } }
        
        private static void Trans()
        {
            Common = new Dictionary<string, NConfig.Language.Types.StCommon>(Language.CommonValue.Count);
            for (int i = 0; i < Language.CommonValue.Count; ++i)
            {
                // A repeated key keeps the entry that comes last in the list.
                Common[Language.CommonKey[i]] = Language.CommonValue[i];
            }
            Error = new Dictionary<string, NConfig.Language.Types.StError>(Language.ErrorValue.Count);
            for (int i = 0; i < Language.ErrorValue.Count; ++i)
            {
                Error[Language.ErrorKey[i]] = Language.ErrorValue[i];
            }
        }
        public static void Read(System.IO.Stream stream)
        {
            Language = pb::Language.Parser.ParseFrom(stream);
            Trans();
        }
        public static void Read(byte[] stream)
        {
            Language = pb::Language.Parser.ParseFrom(stream);
            Trans();
        }
    }
} // namespace NConfig
