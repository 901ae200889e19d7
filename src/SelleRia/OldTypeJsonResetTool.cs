/*
 * Loads the saved tutorial records from TeachInfoJsonPath through FileTool.Read at its default
 * path. It parses them into a JsonUtilityEx<TeachInfo> wrapper, re-initializes each record, and
 * copies them into a new TeachInfoContainer.
 */
using System.Collections.Generic;

namespace SelleRia
{
    /// <summary>
    /// 第二版,修改 原先Json配置文件序列化问题的 类(从第一版 AnalysisJsonFileTool 那里继承,由于之前的json序列化结构不对 -> 需要以这个类向下兼容)
    /// </summary>
    public class OldTypeJsonResetTool : AnalysisJsonFileTool
    {
        /// <summary>
        /// 改变 TeachInfo 类 ,解析出关于 Teach 内容
        /// </summary>
        public static TeachInfoContainer DataReset_TeachInfo()
        {
            string F_jsonStr = FileTool.Read(TeachInfoJsonPath);
            var T_jsonStr = UnityEngine.JsonUtility.FromJson<JsonUtilityEx<TeachInfo>>(F_jsonStr);
            foreach (var v in T_jsonStr.T_List)
            {
                // Rebuilds the non-serialized step from f_TeachStepStr through Enum.Parse, keeps
                // the completion flag, and resets teachSteps to an empty list.
                v.InitTeachInfo(v.GetTeachStep(), v.IsAllComplete);
            }

            var T_jsonTeachInfo = new TeachInfoContainer();
            T_jsonTeachInfo.t_List = new List<TeachInfo>();
            foreach (var v in T_jsonStr.T_List)
            {
                T_jsonTeachInfo.t_List.Add(v);
            }

            return T_jsonTeachInfo;
        }
    }
}
