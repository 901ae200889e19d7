/*
 * Resolves localized text for the current UI language, and checks one item rule from config
 * tables. The language ID is resolved lazily from saved settings or the system language. Each text
 * lookup switches on that ID to pick the CN, EN or TH field of a table entry. String keys are
 * tried first as "id#N" indexes into LanguageReader.Special, then as keys in
 * LanguageReader.Common, and otherwise come back unchanged. Error codes follow the same pattern,
 * with an "ErrorCode:" fallback.
 */
using System;
using UnityEngine;

namespace NConfig {
    public class Helper {
        public const string FallbackLanguage = "en";

        private static string languageID;
        public static string LanguageID {
            get {
                // A null cache is read from saved settings; assigning null through the setter
                // forces a re-read on the next access.
                if (null == languageID) {
                    languageID = NFramework.SettingData.settingData.languageID;
                }
                // An empty saved value means no choice was stored, so the system default is
                // written back to settings and saved.
                if (string.IsNullOrEmpty(languageID)) {
                    NFramework.SettingData.settingData.languageID = languageID = GetDefaultUILanguage();
                    NFramework.SettingData.settingData.SaveData();
                }
                return languageID;
            }
            set {
                // Only the cached value changes here; the saved settings are left as they were.
                languageID = value;
            }
        }

        static string GetDefaultUILanguage() {
            // Only Chinese, ChineseSimplified, English and Thai map to their own IDs. Any other
            // system language, such as ChineseTraditional, logs a warning and yields "en".
            switch (Application.systemLanguage) {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    return "zh-cn";
                case SystemLanguage.English:
                    return FallbackLanguage;
                case SystemLanguage.Thai:
                    return "th";
                default:
                    Debug.LogWarningFormat("Language {0} not supported, fallback to: {1}", Application.systemLanguage, FallbackLanguage);
                    return FallbackLanguage;
            }
        }

        static string Language(Language.Types.StSpecial data) {
            switch (LanguageID) {
                case "zh-cn":
                    return data.CN;
                case FallbackLanguage:
                    return data.EN;
                case "th":
                    return data.TH;
                // An unrecognized language ID selects the CN text, not the "en" fallback; the two
                // overloads below do the same.
                default:
                    return data.CN;
            }
        }

        static string Language(Language.Types.StCommon data) {
            switch (LanguageID) {
                case "zh-cn":
                    return data.CN;
                case FallbackLanguage:
                    return data.EN;
                case "th":
                    return data.TH;
                default:
                    return data.CN;
            }
        }

        static string Language(Language.Types.StError data) {
            switch (LanguageID) {
                case "zh-cn":
                    return data.CN;
                case FallbackLanguage:
                    return data.EN;
                case "th":
                    return data.TH;
                default:
                    return data.CN;
            }
        }

        public static string Language(string key) {
            if (string.IsNullOrEmpty(key)) {
                return key;
            }
            if (key.StartsWith("id#", StringComparison.Ordinal)) {
                // int.Parse throws if the text after "id#" is not an integer. An out-of-range
                // number, such as "id#7" with 5 special entries, falls through to the Common
                // lookup using the full key.
                int id = int.Parse(key.Substring(3));
                var special = LanguageReader.Special;
                if (0 <= id && id < special.Count) {
                    return Language(special[id]);
                }
            }
            var common = LanguageReader.Common;
            if (null != common && common.ContainsKey(key)) {
                return Language(common[key]);
            }
            return key;
        }

        public static string Language(string key, params object[] args) {
            // A key that does not resolve is used as the format string itself.
            return string.Format(Language(key), args);
        }

        public static string Error(int ErrorCode) {
            if (0 <= ErrorCode && ErrorCode < LanguageReader.Language.ErrorValue.Count) {
                return Language(LanguageReader.Language.ErrorValue[ErrorCode]);
            }
            // A code outside the table range yields text such as "ErrorCode:-1".
            return "ErrorCode:" + ErrorCode;
        }

        public static string Error(string ErrorCode) {
            if (LanguageReader.Error.ContainsKey(ErrorCode)) {
                return Language(LanguageReader.Error[ErrorCode]);
            }
            return "ErrorCode:" + ErrorCode;
        }

        public static bool ItemCanSuperposition(Item.Types.StItemTemplate temp) {
            return Item.ItemType.Equipou == temp.ItemType ||
                Item.ItemType.Background == temp.ItemType ||
                Item.ItemType.Forestage == temp.ItemType;
        }

        public static bool ItemCanSuperposition(int itemID) {
            // The template is indexed directly by ID, with no existence check before the lookup.
            return ItemCanSuperposition(ItemReader.ItemTemplate[itemID]);
        }
    }
}
