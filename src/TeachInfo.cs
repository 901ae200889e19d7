using System.Collections.Generic;
using UnityEngine;
using System;


[Serializable]
public class TeachInfo
{
    /// <summary>
    /// The enum is not serialized; f_TeachStepStr carries it through JSON and GetTeachStep rebuilds
    /// it.
    /// </summary>
    [NonSerialized]
    ///所处业务流程
    TeachPlayerType f_TeachStep;
    /// <summary>
    /// 所处业务流程 字符串
    /// </summary>
    public string f_TeachStepStr;
    /// <summary>
    /// 是否全部教学完成
    /// </summary>
    public bool IsAllComplete;

    ///存储当前任务下的 引导教学情况(类似于 SelleRia 的Map类一样,传入一个key,获取 val 的步骤) 这个信息在 初始化 教学的时候 就会赋值,供EntityMgr类基础使用 
    public List<TeachStepBase> teachSteps;

    public void InitTeachInfo(TeachPlayerType f_TeachStep , bool isAllComplete = false)
    {
        this.f_TeachStep = f_TeachStep;
        IsAllComplete = isAllComplete;
        f_TeachStepStr = f_TeachStep.ToString();
        teachSteps = new List<TeachStepBase>();
    }

     public TeachPlayerType GetTeachStep()
    {
        // Enum.Parse throws if the stored string is null or no longer names a TeachPlayerType
        // value.
        TeachPlayerType re = (TeachPlayerType)Enum.Parse(typeof(TeachPlayerType), f_TeachStepStr);
        return re;
    }

}
