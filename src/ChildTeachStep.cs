using System;
using UnityEngine;

/// <summary>
/// Holds one child stage of a tutorial and its enter, update and leave handlers.
/// </summary>
public class ChildTeachStep : ICloneable {
    /// <summary>
    /// 子教学是否完成
    /// </summary>
    public bool isComplete;
    /// <summary>
    /// 子教学名字
    /// </summary>
    string ChildTeachName;
    /// <summary>
    /// 子教学状态
    /// 检测状态 CheckTeach
    /// 开始状态 StartTeach 
    /// 结束状态 EndTeach
    /// 执行状态 ExcuteTeach
    /// </summary>
    public E_TeachStepState teachStepType;
    /// <summary>
    /// 进入子教学事件
    /// </summary>
    public TeachStepBase.TeachStepEvent enterTeachEvent;
    /// <summary>
    /// 一直触发事件
    /// </summary>
    public TeachStepBase.TeachStepEvent UpdateTeachEvent;
    /// <summary>
    /// 离开子教学事件
    /// </summary>
    public TeachStepBase.TeachStepEvent leaveTeachEvent;
    /// <summary>
    /// 延时开始时间
    /// </summary>
    public float delayEnterTime;
    /// <summary>
    /// 延时结束时间
    /// </summary>
    public float delayLeaveTime;

    public string T_ChildTeachName {
        get {
            return ChildTeachName;
        }
    }
    public ChildTeachStep() { }

    /// <summary>
    /// teachStepType picks which TeachStepBase method DoTeach routes this child to.
    /// </summary>
    public void SetChildTeachStep(string ChildTeachName, E_TeachStepState teachStepType) {
        this.ChildTeachName = ChildTeachName;
        this.teachStepType = teachStepType;
    }
    /// <summary>
    /// Shallow copy: the clone shares the same delegate invocation lists at the moment of copying.
    /// </summary>
    public object Clone() {
        return this.MemberwiseClone();
    }
}
