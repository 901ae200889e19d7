using System;
using System.Collections.Generic;

namespace SelleRia
{
    /// <summary>
    /// 第一版 Json 配置文件解析工具: names the tutorial info file (read through FileTool).
    /// </summary>
    public class AnalysisJsonFileTool
    {
        protected static string TeachInfoJsonPath = "TeachInfoData.sav";
    }

    /// <summary>
    /// The first version's JSON wrapper of a list.
    /// </summary>
    [Serializable]
    public class JsonUtilityEx<T>
    {
        public List<T> T_List;
    }

    [Serializable]
    public class TeachInfoContainer
    {
        public List<TeachInfo> t_List;
    }
}
