/*
 * Keeps one shared settings object: the first read of settingData loads it from SettingData.sav
 * through FileTool.ReadJSON, or builds it with the defaults below when that returns null. Edits to
 * the fields live only in memory until SaveData writes the whole object back to the same file.
 */
using System;
using SelleRia;

namespace NFramework
{
    /// <summary>
    /// The player's settings, kept as JSON in FileTool's data folder. Sensitivities run 0..100.
    /// </summary>
    [Serializable]
    public class SettingData
    {
        private const string FileName = "SettingData.sav";

        private static SettingData s_SettingData;
        public static SettingData settingData
        {
            get
            {
                if (s_SettingData == null)
                {
                    s_SettingData = FileTool.ReadJSON<SettingData>(FileName) ?? new SettingData();
                }
                return s_SettingData;
            }
        }

        public string languageID = string.Empty;
        public int Camera = 50;
        public int Alt = 50;
        public int X1 = 50;
        public int XR = 50;
        public int X4 = 50;
        public int X6 = 50;
        public int X8 = 50;
        public bool CircleGuide = true;

        public void SaveData()
        {
            FileTool.WriteJson(this, FileName);
        }
    }
}
