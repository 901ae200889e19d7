/*
 * Implements the trigger-teach flow over a list of named child steps. DoTeach is the single entry
 * point: it fires the current child's leave delegate, then dispatches on the target child's
 * teachStepType to CheckTeach, StartTeach, NextTeach or EndTeach. Each of these makes its child
 * current and fires that child's enter delegate.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TriggerTeachStep : TeachStepBase {

    public TriggerTeachStep(string teachName, TeachPlayerType teachPlayerType, List<ChildTeachStep> childTeachStepList)
        : base(teachName, teachPlayerType, childTeachStepList) {
    }

    #region Protected Methods
    protected override void CheckTeach() {
        base.CheckTeach();
        // The child is looked up by this fixed name, so the list must contain a child named
        // CheckTeach. The same holds for StartTeach and EndTeach below; otherwise the indexer
        // throws KeyNotFoundException.
        curChildTeach = TeachEventDict["CheckTeach"];
        if (TeachEventDict["CheckTeach"].enterTeachEvent != null) {
            TeachEventDict["CheckTeach"].enterTeachEvent();
        }
    }

    protected override void StartTeach(float autoCloseTime = -1f) {
        base.StartTeach(autoCloseTime);
        curChildTeach = TeachEventDict["StartTeach"];
        if (TeachEventDict["StartTeach"].enterTeachEvent != null) {
            TeachEventDict["StartTeach"].enterTeachEvent();
        }
    }

    protected override void NextTeach(string childTeachName, float autoCloseTime = -1f) {
        base.NextTeach(childTeachName, autoCloseTime);
        curChildTeach = TeachEventDict[childTeachName];
        if (TeachEventDict[childTeachName].enterTeachEvent != null) {
            TeachEventDict[childTeachName].enterTeachEvent();
        }
    }

    public override void DoTeach(string childTeachName, params object[] args) {
        base.DoTeach(childTeachName, null);
        // Once EndTeach has emptied the dictionary, any further call only logs a warning.
        if (TeachEventDict.Count == 0) {
            WelvoLor.LogManager.LogWarningFormat("this TeachStep is Over");
            return;
        }

        if (TeachEventDict.ContainsKey(childTeachName)) {
            if (curChildTeach != null && curChildTeach.leaveTeachEvent != null) {
                curChildTeach.leaveTeachEvent();
            }

            switch (TeachEventDict[childTeachName].teachStepType) {
                case E_TeachStepState.CheckTeach:
                    CheckTeach();
                    break;
                case E_TeachStepState.StartTeach:
                    // args[0] is unboxed as float, so callers must pass a float (3f, not 3) as the
                    // first extra argument for StartTeach and ExcuteTeach children; otherwise the
                    // cast throws.
                    StartTeach((float) args[0]);
                    break;
                case E_TeachStepState.EndTeach:
                    // Any extra arguments are ignored here, and the result is always reported as
                    // complete.
                    EndTeach(true);
                    break;
                case E_TeachStepState.ExcuteTeach:
                    NextTeach(childTeachName,(float)args[0]);
                    break;
            }
        }
    }

    public override void OnUpdate() {
        base.OnUpdate();
    }

    protected override void EndTeach(bool isComplete) {
        // The EndTeach child's enter delegate must fire before base.EndTeach, because the base
        // clears all delegates and the dictionary.
        isAllComplete = isComplete;

        curChildTeach = TeachEventDict["EndTeach"];
        if (TeachEventDict["EndTeach"].enterTeachEvent != null) {
            TeachEventDict["EndTeach"].enterTeachEvent();
        }

        base.EndTeach(isComplete);
    }

    #endregion

    #region Public Methods
    public override void InitChildStepDict() {
        base.InitChildStepDict();
    }
    public override void DelTeachListener(string childTeachName, TeachEventType eventType) {
        base.DelTeachListener(childTeachName, eventType);
    }

    public override void AddTeachListener(string childTeachName, TeachEventType eventType, TeachStepEvent ChildTeachStep, float delayStartDoTimer = 0, float delayFinishTimer = 0) {
        base.AddTeachListener(childTeachName, eventType, ChildTeachStep);
    }

    public override void RequestChildTeachResult(string childTeachName, bool isComplete) {
        base.RequestChildTeachResult(childTeachName, isComplete);
    }

    public override void ClearTeachEvent() {
        base.ClearTeachEvent();
    }

    #endregion
}
