/*
 * Builds the child-step sequences that tutorial steps run through, cloning one shared
 * ChildTeachStep template for every node. Trigger steps get a list ordered CheckTeach, StartTeach,
 * any per-step actions, then EndTeach. Forced steps get a stack filled in reverse, so that popping
 * yields StartTeach, the actions in listed order, then EndTeach. TeachManager calls both builders
 * when it creates ForceTeachStep and TriggerTeachStep objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class TeachStencil
{
    /// <summary>
    /// Template that every node is cloned from; it is not configured directly in this class.
    /// </summary>
    static ChildTeachStep ChildTeachStencil = null;

    static TeachStencil()
    {
        if (null== ChildTeachStencil)
        {
            ChildTeachStencil = new ChildTeachStep();
        }
    }
    /// <summary>
    /// 获取触发教学节点
    /// </summary> 
    public static List<ChildTeachStep> GetTriggerTeachList(TeachStep teachStepType)
    {
        // List order is CheckTeach, StartTeach, the step's action nodes, then EndTeach. For
        // example, UseBandage yields CheckTeach, StartTeach, OpenBar, Use, EndTeach (five nodes);
        // types with an empty case, or not listed at all, yield only the three fixed nodes.
        List<ChildTeachStep> re_computeFarm = new List<ChildTeachStep>();
        string[] ChildSteps = null;
        switch (teachStepType)
        {
            case TeachStep.HudHome://初始化后的，第一个触发教学
                break;
            case TeachStep.Matching:
                break;
            case TeachStep.OpenDoor:
                break;
            case TeachStep.OpenUmbrella:
                break;
            case TeachStep.PlayerBehaviour:
                break;
            case TeachStep.SkyDiviing:
                break;
            case TeachStep.SmallMap:
                break;
            case TeachStep.AutoRun:
                ChildSteps = new string[] { "ClickAutoRunBtn" };
                break;
            case TeachStep.ChangeWeapon:
                break;
            case TeachStep.CirCleRule:
                ChildSteps = new string[] { "ShowBigTeachMap" };
                break;
            case TeachStep.UseAnodyne:
                ChildSteps = new string[] { "OpenBar", "Use" };
                break;
            case TeachStep.UseAntitank:
                ChildSteps = new string[] { "OpenBar", "Use" };
                break;
            case TeachStep.UseBandage:
                ChildSteps = new string[] { "OpenBar", "Use" };
                break;
        }

        //子步骤
        ChildTeachStep childTeachStep = (ChildTeachStep)ChildTeachStencil.Clone();
        childTeachStep.SetChildTeachStep("CheckTeach", E_TeachStepState.CheckTeach);
        re_computeFarm.Add(childTeachStep);

        ChildTeachStep childTeachStep1 = (ChildTeachStep)ChildTeachStencil.Clone();
        childTeachStep1.SetChildTeachStep("StartTeach", E_TeachStepState.StartTeach);
        re_computeFarm.Add(childTeachStep1);

        // A null or empty action list adds nothing between StartTeach and EndTeach.
        if (ChildSteps != null && ChildSteps.Length != 0)
        {
            foreach (string step in ChildSteps)
            {
                ChildTeachStep childTeachStep2 = (ChildTeachStep)ChildTeachStencil.Clone();
                childTeachStep2.SetChildTeachStep(step, E_TeachStepState.ExcuteTeach);
                re_computeFarm.Add(childTeachStep2);
            }
        }

        ChildTeachStep childTeachStep3 = (ChildTeachStep)ChildTeachStencil.Clone();
        childTeachStep3.SetChildTeachStep("EndTeach", E_TeachStepState.EndTeach);
        re_computeFarm.Add(childTeachStep3);
        return re_computeFarm;
    }

    /// <summary>
    /// 获取强制教学节点的栈
    /// </summary>
    public static Stack<ChildTeachStep> GetForceTeachStack(TeachStep teachStepType)
    {
        //通过类型返回对应的栈
        Stack<ChildTeachStep> re_computeFarm = new Stack<ChildTeachStep>();
        // The stack is filled from the bottom: EndTeach first, then the action names reversed,
        // then StartTeach, so pops come out as StartTeach, the actions in listed order, then
        // EndTeach. For NewPlayerTeachStepTwo the pushes are EndTeach, e, w, q, StartTeach, and
        // the pops are StartTeach, q, w, e, EndTeach.
        string[] ChildSteps = null;
        switch (teachStepType)
        {
            // Eleven action nodes, so this stack holds thirteen nodes in all.
            case TeachStep.NewPlayerTeachStepOne:
                //需要的步骤节点
                ChildSteps = new string[] { "PlayerMove", "PlayerRotation", "TakeGun", "TakeBullet", "RightHandShoot", "Reloadinvoice", "TakeTelescope", "CheckBag", "CloseBag", "TelescopeOpen", "LeftHandShoot" };
                break;
            case TeachStep.NewPlayerTeachStepTwo:
                ChildSteps = new string[] { "q", "w", "e" };
                break;
            case TeachStep.NewPlayerTeachStepThree:
                ChildSteps = new string[] { "q", "w", "e" };
                break;
        }

        //子步骤
        ChildTeachStep childTeachStep3 = (ChildTeachStep)ChildTeachStencil.Clone();
        childTeachStep3.SetChildTeachStep("EndTeach", E_TeachStepState.EndTeach);
        re_computeFarm.Push(childTeachStep3);

        if (ChildSteps != null && ChildSteps.Length != 0)
        {
            // Reverses the local array in place; it is built fresh on each call, so no shared data
            // changes.
            Array.Reverse(ChildSteps);
            foreach (string step in ChildSteps)
            {
                ChildTeachStep childTeachStep2 = (ChildTeachStep)ChildTeachStencil.Clone();
                childTeachStep2.SetChildTeachStep(step, E_TeachStepState.ExcuteTeach);
                re_computeFarm.Push(childTeachStep2);
            }
        }

        ChildTeachStep childTeachStep1 = (ChildTeachStep)ChildTeachStencil.Clone();
        childTeachStep1.SetChildTeachStep("StartTeach", E_TeachStepState.StartTeach);
        re_computeFarm.Push(childTeachStep1);
        return re_computeFarm;
    }
}
