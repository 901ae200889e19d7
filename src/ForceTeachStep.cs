/*
 * Runs a single-line tutorial whose child steps are held in a stack, with the top of the stack as
 * the step in progress. DoTeach looks up a child name in TeachEventDict and, by that entry's step
 * type, runs CheckTeach, StartTeach, EndTeach or NextTeach. When RequestChildTeachResult reports a
 * result for the current step, it starts the DelayDoTeach coroutine. That coroutine waits, fires
 * the step's leave event, removes its Update listener, pops the stack and, after the next step's
 * enter delay, calls DoTeach again. Per-step enter and leave delays are set through
 * AddTeachListener.
 */
using System.Collections;
using System.Collections.Generic;
using WelvoLor;
using SelleRia;

/// <summary>
/// 引导教学步骤类(单线流程,无法进行分支式教学步骤)
/// </summary>
public class ForceTeachStep : TeachStepBase
{
    /// <summary>
    /// All arguments go straight to the base; the stack passed in is the one later peeked and
    /// popped, with its top taken as the current child step.
    /// </summary>
    public ForceTeachStep(string teachName , TeachPlayerType teachPlayerType , Stack<ChildTeachStep> childTeachStepStack) : base(teachName, teachPlayerType,childTeachStepStack)
    {
        
    }

    /// <summary>
    /// Adds nothing of its own; per-frame work stays in the base class.
    /// </summary>
    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    /// <summary>
    /// 启动教学
    /// </summary>
    protected override void StartTeach(float autoCloseTime = -1)
    {
        // The base is always given -1, whatever autoCloseTime the caller passed.
        base.StartTeach(-1);
        // The top step becomes current and its enter event fires only when the top is named
        // "StartTeach"; any other top leaves curChildTeach unchanged here.
        if (childTeachStepStack.Peek().T_ChildTeachName == "StartTeach")
        {
            curChildTeach = childTeachStepStack.Peek();
            if (TeachEventDict["StartTeach"].enterTeachEvent != null)
            {
                TeachEventDict["StartTeach"].enterTeachEvent();
            }
        }
    }

    /// <summary>
    /// 完成教学
    /// </summary>
    protected override void EndTeach(bool isComplete)
    {
        // Stored before the EndTeach event runs, so a handler reading isAllComplete sees this
        // run's result; the base runs after the event.
        isAllComplete = isComplete;

        if (TeachEventDict["EndTeach"].enterTeachEvent != null)
        {
            TeachEventDict["EndTeach"].enterTeachEvent();
        }

        base.EndTeach(isComplete);
    }

    /// <summary>
    /// 启动子教学步骤
    /// </summary>
    public override void DoTeach(string childTeachName, params object[] args)
    {
        // Only the name is forwarded to the base; args are used below to pick an auto-close time.
        base.DoTeach(childTeachName);

        if (TeachEventDict.Count == 0)//因为是单线流程,所以如果走完当前教学步骤内所有流程,则清理教学步骤
        {
            LogManager.LogWarningFormat("this TeachStep is Over");
            return;
        }

        // A name with no entry in TeachEventDict does nothing.
        if (TeachEventDict.ContainsKey(childTeachName))
        {
            switch (TeachEventDict[childTeachName].teachStepType)
            {
                case E_TeachStepState.CheckTeach:
                    {
                        CheckTeach();
                    }
                    break;
                case E_TeachStepState.StartTeach:
                    {
                        // The first argument must be a boxed float, because unboxing a boxed int
                        // to float throws InvalidCastException; DoTeach("A", 3f) gives 3, and
                        // DoTeach("A") gives -1.
                        StartTeach(args != null && args.Length != 0 ? (float)args[0] : -1);
                    }
                    break;
                case E_TeachStepState.EndTeach:
                    {
                        EndTeach(true);
                    }
                    break;
                case E_TeachStepState.ExcuteTeach:
                    {
                        NextTeach(childTeachName, args != null && args.Length != 0 ? (float)args[0] : -1);
                    }
                    break;
            }
        }
    }

    private IEnumerator DelayDoTeach()
    {
        // An EndTeach step has no leave phase, so its leave event and listener removal are skipped
        // and the stack moves on straight away.
        if (curChildTeach != null && curChildTeach.T_ChildTeachName != "EndTeach")//如果当前节点 Teach进入名并不是 EndTeach的话  
        {
            yield return new UnityEngine.WaitForSeconds(curChildTeach.delayLeaveTime);
            if (TeachEventDict[curChildTeach.T_ChildTeachName].leaveTeachEvent != null)
            {//如果 前一节点子教学步骤没有结束,而进入下一个子教学步骤,则需要 结束上一个子教学步骤(虽然也可以选择不结束,但是会造成数据上的影响,所以需要结束)
                TeachEventDict[curChildTeach.T_ChildTeachName].leaveTeachEvent();
            }
            // Removing the Update listener stops the finished step's per-frame handler before the
            // next step begins.
            DelTeachListener(curChildTeach.T_ChildTeachName, TeachEventType.Update);
        }

        // The last element is never popped, so Peek below always has a value. With a stack of
        // StartTeach, A and EndTeach, two results pop down to EndTeach, and any later result runs
        // EndTeach again through DoTeach.
        if (childTeachStepStack.Count > 1)//除去根 pop 完整个 childTeachStepStack && 注意顺序
        {
            childTeachStepStack.Pop();
        }

        curChildTeach = childTeachStepStack.Peek();

        // Waits for the new step's enter delay, which AddTeachListener can set, before dispatching
        // it.
        yield return new UnityEngine.WaitForSeconds(curChildTeach.delayEnterTime);
        DoTeach(curChildTeach.T_ChildTeachName);
    }

    /// <summary>
    /// 消息响应 子教学步骤结果
    /// </summary>
    public override void RequestChildTeachResult(string childTeachName, bool isComplete)
    {
        // Results for any step other than the current one are ignored.
        if(curChildTeach.T_ChildTeachName == childTeachName)
        {
            // Cleared before the base handles the result; NextTeach sets it again when the next
            // step's enter event fires.
            IsRuning = false;
            base.RequestChildTeachResult(childTeachName, isComplete);
            
            // Advancing is asynchronous: the stack is popped only after the coroutine's leave
            // delay, so until then GetChildTeachName still returns the finished step.
            CoroutineManager.DoCoroutine(DelayDoTeach());
        }
    }

    /// <summary>
    /// 进行下一个教学流程(单线流程,所以从参数上直接传入 下一天教学步骤的名称 以及对应的事件类型 就好,因为头部逻辑可以从链表中丢弃)
    /// </summary>
    /// <param name="autoCloseTime">当触发该事件后,会立刻进行教学,而 结束教学的事件,则由 autoCloseTime 入口控制(-1 则 一直展示)</param>
    protected override void NextTeach(string childTeachName, float autoCloseTime = -1)//这里有一个bug 如果在子教学教学步骤的 enterTeachEvent 绑定了执行下一步教学的话,会触发2次DoTeach (出队列,进队列)
    {
        base.NextTeach(childTeachName, autoCloseTime);
        // IsRuning is set to true only when the step has an enter event, and only after that event
        // has run.
        if (TeachEventDict[childTeachName].enterTeachEvent != null)
        {
            TeachEventDict[childTeachName].enterTeachEvent();
            IsRuning = true;
        }
    }

    /// <summary>
    /// 获取当前教学步骤
    /// </summary>
    public override string GetChildTeachName()
    {
        // Returns null for a null or empty stack; otherwise it returns the top step's name without
        // removing it.
        if (childTeachStepStack != null && childTeachStepStack.Count != 0)
        {
            return childTeachStepStack.Peek().T_ChildTeachName;
        }
        else
        {
            return null;
        }
    }

    public override void AddTeachListener(string childTeachName, TeachEventType eventType, TeachStepBase.TeachStepEvent ChildTeachStep, float delayStartDoTimer = -1, float delayFinishTimer = -1)
    {
        base.AddTeachListener(childTeachName, eventType, ChildTeachStep, delayStartDoTimer, delayFinishTimer);
        //给   (由上一级  进行调用的添加操作,比如在 任务类EEnterMap  调用 teachInfo.teachManager.AddTeachListener("FightAnim", TeachEventType.EnterOnceTrigger,...) ),最后达成添加 
        if(TeachEventDict.ContainsKey(childTeachName))
        {
            // Negative values, including the default -1, keep the existing delay, and 0 means no
            // wait. For example, AddTeachListener("A", t, e, 2) sets A's delayEnterTime to 2,
            // which DelayDoTeach waits for before running A.
            if(delayStartDoTimer >= 0)
            {
                TeachEventDict[childTeachName].delayEnterTime = delayStartDoTimer;
            }
            if(delayFinishTimer >= 0)
            {
                TeachEventDict[childTeachName].delayLeaveTime = delayFinishTimer;
            }
        }


    }



}
