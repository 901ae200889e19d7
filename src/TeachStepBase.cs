/*
 * Holds the shared state for one teach, built from either a stack of child steps (forced teach) or
 * a list (trigger teach). Both constructors index the children by name in TeachEventDict, and
 * subclasses move between them through an overridden DoTeach that sets curChildTeach and raises
 * its enter delegate. While the teach runs, OnUpdate invokes the current child's update delegate
 * and counts down an optional auto-close timer that ends the teach by itself. EndTeach reports the
 * result through the UI event system, drops every delegate and child, and saves teach progress, so
 * the object is used up afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TeachStepBase {

    public delegate void TeachStepEvent();

    /// <summary>
    /// Set by whichever constructor runs, and decides which collection InitChildStepDict reads.
    /// </summary>
    protected TeachType thisTeachType;

    

    protected TeachPlayerType teachPlayerType;

    public string teachName;

    /// <summary>
    /// String copies of the teach type and player type, parsed back by GetThisTeachType and
    /// GetTeachPlayerType.
    /// </summary>
    public string teachTypeStr;

    public string teachPlayerTypeStr;

    public bool isAllComplete;

    /// <summary>
    /// 计时器
    /// </summary>
    float passTimer = 0;
    /// <summary>
    /// 是否在运行
    /// </summary>
    protected bool IsRuning = false;
    /// <summary>
    /// 当前教学事件
    /// </summary>
    protected ChildTeachStep curChildTeach;

    /// <summary>
    /// 子教学列表
    /// </summary>
    protected List<ChildTeachStep> childTeachStepList;

    /// <summary>
    /// 子教学栈
    /// </summary>
    protected Stack<ChildTeachStep> childTeachStepStack;

    /// <summary>
    /// 字典（用于读取存在对象中的方法）
    /// </summary>
    protected Dictionary<string, ChildTeachStep> TeachEventDict = new Dictionary<string, ChildTeachStep>();

    /// <summary>
    /// Auto-close length in seconds. With -1, or any value not above zero, there is no auto close,
    /// because OnUpdate and ReSetpassTimer act only when it is positive.
    /// </summary>
    float autoCloseTime = -1f;

    /// <summary>
    /// InitChildStepDict runs last, after the collection field is set, because it reads that
    /// collection.
    /// </summary>
    public TeachStepBase(string teachName, TeachPlayerType teachPlayerType, Stack<ChildTeachStep> childTeachStepStack) {
        this.teachName = teachName;
        this.teachTypeStr = TeachType.ForceTeach.ToString();
        this.teachPlayerTypeStr = teachPlayerType.ToString();

        this.thisTeachType = TeachType.ForceTeach;
        this.teachPlayerType = teachPlayerType;
        this.childTeachStepStack = childTeachStepStack;
        autoCloseTime = -1f;
        InitChildStepDict();
    }

    public TeachStepBase(string teachName, TeachPlayerType teachPlayerType, List<ChildTeachStep> childTeachStepList) {
        this.teachName = teachName;
        this.teachTypeStr = TeachType.TriggerTeach.ToString();
        this.teachPlayerTypeStr = teachPlayerType.ToString();

        this.thisTeachType = TeachType.TriggerTeach;
        this.teachPlayerType = teachPlayerType;
        this.childTeachStepList = childTeachStepList;
        autoCloseTime = -1f;
        InitChildStepDict();
    }

    public ChildTeachStep CurChildTeach {
        get {
            return curChildTeach;
        }
    }

    /// <summary>
    /// 将当前教学放的字典当中
    /// </summary>
    public virtual void InitChildStepDict() {
        // Keys are T_ChildTeachName, so every child needs a unique, non-null name from
        // SetChildTeachStep before construction, or Dictionary.Add throws.
        switch (this.thisTeachType) {
            case TeachType.ForceTeach:
                foreach (var item in childTeachStepStack) {
                    TeachEventDict.Add(item.T_ChildTeachName, item);
                }
                break;
            case TeachType.TriggerTeach:
                foreach (var item in childTeachStepList) {
                    TeachEventDict.Add(item.T_ChildTeachName, item);
                }
                break;

        }
    }

    /// <summary>
    /// 获得当前步骤的教学类（强制or触发）
    /// </summary>
    /// <returns></returns>
    public TeachType GetThisTeachType() {
        if (string.IsNullOrEmpty(teachTypeStr)) {
            return TeachType.None;
        }
        // Enum.Parse throws ArgumentException if the string names no member; the constructors
        // store ToString results, so the values they write always parse.
        var err = (TeachType) Enum.Parse(typeof(TeachType), teachTypeStr);
        return err;
    }

    /// <summary>
    /// 这个步骤专门上阵给谁讲解的(玩家 or 队友)
    /// </summary>
    /// <returns></returns>
    public TeachPlayerType GetTeachPlayerType() {
        if (string.IsNullOrEmpty(teachPlayerTypeStr)) {
            return TeachPlayerType.None;
        }
        var tpt = (TeachPlayerType) Enum.Parse(typeof(TeachPlayerType), teachPlayerTypeStr);
        return tpt;
    }

    /// <summary>
    /// 获得教学步骤根据教学名称
    /// </summary>
    /// <returns></returns>
    public TeachStep GetTeachStepByName() {
        if (string.IsNullOrEmpty(teachName)) {
            return TeachStep.None;
        }
        // teachName must match a TeachStep member name exactly, or Enum.Parse throws.
        TeachStep teachStep = (TeachStep) Enum.Parse(typeof(TeachStep), teachName);
        return teachStep;
    }

    public float AutoClossTime {
        get {
            return autoCloseTime;
        }
    }

    #region Public Methods

    //教学步骤OnUpdate 可以被组教学重写该方法
    public virtual void OnUpdate() {
        // Nothing happens until StartTeach or CheckTeach sets IsRuning, and EndTeach clears it
        // again.
        if (IsRuning) {
            if (curChildTeach != null && curChildTeach.UpdateTeachEvent != null) {
                curChildTeach.UpdateTeachEvent();
            }
            // Countdown example: StartTeach(3f) sets both values to 3, and each frame subtracts
            // deltaTime. On the first frame after passTimer drops below zero, the teach is ended
            // through DoTeach("EndTeach", ...) and autoCloseTime is reset to -1, so this fires
            // only once.
            if (passTimer > 0 && autoCloseTime > 0) {
                passTimer -= Time.deltaTime;
            }
            else if (passTimer < 0  && autoCloseTime > 0) {
                DoTeach("EndTeach", true, true);
                autoCloseTime = -1f;
            }
        }
    }

    public virtual void EnterTeachBefore() {

    }

    /// <summary>
    /// Sets the run flag and arms the countdown; the default of -1 leaves auto close off.
    /// </summary>
    protected virtual void StartTeach(float autoCloseTime = -1f) {
        IsRuning = true;
        this.autoCloseTime = autoCloseTime;
        passTimer = autoCloseTime;
    }

    protected virtual void EndTeach(bool isComplete) {
        IsRuning = false;
       // Reports the end before ClearTeachEvent and ClearTeachDict run, then saves teach progress;
       // after this the dictionary is empty.
       NEventSystem.UI.Trigger(EventKeyUI.TeachEvent, teachName,"EndTeach", isComplete);
        ClearTeachEvent();
        ClearTeachDict();
        NFramework.TeachManager.SaveTeachJson();
    }
    protected virtual void CheckTeach() {
        IsRuning = true;
    }

    public virtual void PauseTeach() {

    }
    /// <summary>
    /// 重置定时器
    /// </summary>
    public virtual void ReSetpassTimer(float timer) {
        // Restarts the countdown with a new value; ignored once the teach is complete or when auto
        // close is off.
        if (!isAllComplete && autoCloseTime > 0) {
            passTimer = timer;
        }
    }
    public virtual void RequestChildTeachResult(string childTeachName, bool isComplete) {
        // Unknown child names are ignored without a warning. A known name records the flag and
        // raises a TeachEvent that carries the teach name, the child name and the flag.
        if (TeachEventDict.ContainsKey(childTeachName)) {
            TeachEventDict[childTeachName].isComplete = isComplete;
           NEventSystem.UI.Trigger(EventKeyUI.TeachEvent, teachName, childTeachName, isComplete);
        }
    }

    public virtual void DoTeach(string childTeachName, params object[] args) {
        // The base implementation only performs these early returns; the overrides do the actual
        // transition.
        if (isAllComplete) {
            return;
        }
        if (string.IsNullOrEmpty(childTeachName)) {
            return;
        }
    }

    protected virtual void NextTeach(string childTeachName, float autoCloseTime = -1f) {
        // Re-arms the countdown for the next child; the derived override selects the child and
        // raises its enter delegate.
        this.autoCloseTime = autoCloseTime;
        passTimer = autoCloseTime;
    }
    public virtual void LeaveTeachAfter() {

    }

    public virtual string GetChildTeachName() {
        return null;
    }

    /// <summary>
    /// Handlers are combined with +=, so adding the same handler twice makes it run twice.
    /// </summary>
    public virtual void AddTeachListener(string childTeachName, TeachEventType eventType, TeachStepEvent ChildTeachStep, float delayStartDoTimer = 0, float delayFinishTimer = 0) {
        if (TeachEventDict.ContainsKey(childTeachName)) {
            if (eventType == TeachEventType.EnterOnceTrigger) {
                TeachEventDict[childTeachName].enterTeachEvent += ChildTeachStep;
            }
            else if (eventType == TeachEventType.Update) {
                TeachEventDict[childTeachName].UpdateTeachEvent += ChildTeachStep;
            }
            else if (eventType == TeachEventType.LeaveOnceTrigger) {
                TeachEventDict[childTeachName].leaveTeachEvent += ChildTeachStep;
            }
        }
        else {
            WelvoLor.LogManager.LogWarningFormat("not found {0} teachStep ", childTeachName);
        }
    }

    public virtual void DelTeachListener(string childTeachName, TeachEventType eventType) {
        if (TeachEventDict.ContainsKey(childTeachName)) {
            if (eventType == TeachEventType.EnterOnceTrigger) {
                // Assigning null removes every handler of that kind for the child, not just one.
                TeachEventDict[childTeachName].enterTeachEvent = null;
            }
            else if (eventType == TeachEventType.Update) {
                TeachEventDict[childTeachName].UpdateTeachEvent = null;
            }
            else if (eventType == TeachEventType.LeaveOnceTrigger) {
                TeachEventDict[childTeachName].leaveTeachEvent = null;
            }
        }
    }

    /// <summary>
    /// 清除子教学的Event委托
    /// </summary>
    public virtual void ClearTeachEvent() {
        if (TeachEventDict == null || TeachEventDict.Count == 0) {
            return;
        }
        // Writes go through a copy of the keys rather than through the live key collection.
        List<string> tigEventKeys = new List<string>(TeachEventDict.Keys);
        foreach (var item in tigEventKeys) {
            TeachEventDict[item].enterTeachEvent = null;
            TeachEventDict[item].UpdateTeachEvent = null;
            TeachEventDict[item].leaveTeachEvent = null;
        }
    }

    /// <summary>
    /// 清除字典中的子教学
    /// </summary>
    public virtual void ClearTeachDict() {
        if (TeachEventDict == null || TeachEventDict.Count == 0) {
            return;
        }
        List<string> tigEventKeys = new List<string>(TeachEventDict.Keys);
        foreach (var item in tigEventKeys) {
            // After Clear the dictionary is empty, and TriggerTeachStep.DoTeach treats that as a
            // finished teach.
            TeachEventDict[item] = null;
        }
        TeachEventDict.Clear();
    }

    public bool isRun() {
        return IsRuning;
    }
    #endregion
}
