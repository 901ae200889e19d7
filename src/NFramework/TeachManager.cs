/*
 * Runs the tutorial flow from static state. OnStart loads saved progress from a JSON save file and
 * builds a dictionary of step objects for each player type: a forced step for new players and a
 * set of trigger steps for the other type. Callers then push check, start, execute and end events
 * through TeachTrigger or DelayTeachTrigger, which keep the single current forced step and the
 * checking and playing trigger queues in step, and Update ticks those each frame. Ending a step
 * removes it from the dictionary, rolls completion up into the saved TeachInfo records and
 * rewrites the file, moving the saved type from NewPlayerTeach to OldPlayerTeach to NotTeach.
 */
using Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using XC.Teach;
using SelleRia;

namespace NFramework
{

    /// <summary>
    /// The coroutine started by DelayTeachTrigger runs on the instance kept in Instance; every
    /// other member works on static state.
    /// </summary>
    public class TeachManager : Manager<TeachManager>
    {
        /// <summary>
        /// Set in OnStart; DelayTeachTrigger dereferences it, so delayed triggers need OnStart to
        /// have run first.
        /// </summary>
        private static TeachManager Instance = null;
        /// <summary>
        /// Save file name passed to FileTool for reading in ParseTeachJson and for writing in
        /// SaveTeachJson.
        /// </summary>
        private const string TeachTxtName = "TeachInfoData.sav";
        /// <summary>
        /// Trigger steps currently playing; StartTeach keeps their names unique, and Update ticks
        /// each one per frame.
        /// </summary>
        private static List<TeachStepBase> CurPlayTriggerTeach = new List<TeachStepBase>();
        /// <summary>
        /// 检测中的教学步骤对象
        /// </summary>
        private static List<TeachStepBase> CurCheckPlayTeach = new List<TeachStepBase>();
        /// <summary>
        /// Gate for TeachTrigger, the listener calls and RequestChildTeachResult; set true only by
        /// InitTeachDict for NewPlayerTeach or OldPlayerTeach, and set false when SelectTeachState
        /// finds NotTeach.
        /// </summary>
        private static bool isRuningTeach;

        /// <summary>
        /// Reads the type from the saved item, so it reflects the last SetTeachType call; None
        /// while no item is loaded.
        /// </summary>
        public static TeachPlayerType CurTeachPlayerType
        {
            get{
                if (teachInfoItem!=null)
                {
                    return teachInfoItem.GetTeachType();
                }
                return TeachPlayerType.None;
            }
        }

        /// <summary>
        /// Steps still to play, keyed by player type and then by step; EndTeach removes an ended
        /// step, and CheckOneTeachIsComplete treats a step missing from here as complete.
        /// </summary>
        static Dictionary<TeachPlayerType, Dictionary<TeachStep, TeachStepBase>> teachDict = new Dictionary<TeachPlayerType, Dictionary<TeachStep, TeachStepBase>>();
        /// <summary>
        /// Persisted progress; its teachInfo list and type string are what SaveTeachJson writes.
        /// </summary>
        private static TeachInfoItem teachInfoItem;
        /// <summary>
        /// 当前强制教学项
        /// </summary>
        static TeachStepBase CurForceTeachStep;

        /// <summary>
        /// When FileTool returns null, a fresh item of type None with a null info list is used
        /// instead, which SelectTeachState later fills in.
        /// </summary>
        private static void ParseTeachJson()
        {
            teachInfoItem = FileTool.ReadJSON<TeachInfoItem>(TeachTxtName);
            if (teachInfoItem == null)
            {
                teachInfoItem = new TeachInfoItem(TeachPlayerType.None);
            }
        }

        /// <summary>
        /// Creates the TeachInfo records only when none exist. A new player gets two records,
        /// NewPlayerTeach and OldPlayerTeach, so trigger teaching is still pending after the forced
        /// part ends; an old player gets only the OldPlayerTeach record.
        /// </summary>
        private static void InitTeachInfo(TeachPlayerType teachType)
        {
            if (teachInfoItem.teachInfo == null)
            {
                TeachInfo info1 = null;
                TeachInfo info2 = null;
                switch (teachType)
                {
                    case TeachPlayerType.NewPlayerTeach:
                        info1 = new TeachInfo();
                        info2 = new TeachInfo();

                        info1.InitTeachInfo(TeachPlayerType.NewPlayerTeach);
                        info2.InitTeachInfo(TeachPlayerType.OldPlayerTeach);
                        teachInfoItem.teachInfo = new List<TeachInfo>() {info1,info2 };
                        teachInfoItem.SetTeachType(TeachPlayerType.NewPlayerTeach);
                        break;
                    case TeachPlayerType.OldPlayerTeach:
                        info2 = new TeachInfo();
                        info2.InitTeachInfo(TeachPlayerType.OldPlayerTeach);
                        teachInfoItem.teachInfo = new List<TeachInfo>() { info2 };
                        teachInfoItem.SetTeachType(TeachPlayerType.OldPlayerTeach);
                        break;
                    // NotTeach records the type and returns before building steps or saving, so
                    // isRuningTeach stays false.
                    case TeachPlayerType.NotTeach:
                        teachInfoItem.SetTeachType(TeachPlayerType.NotTeach);
                        return;
                    // For None the list stays null; InitTeachDict then builds nothing and
                    // SaveTeachJson skips writing.
                    default:
                        break;
                }
            }
            // Builds the step dictionary from the records just created, then persists them.
            InitTeachDict();
            SaveTeachJson();
        }

        /// <summary>
        /// Only a type of None, meaning no saved choice yet, leads to setup; a saved NewPlayerTeach
        /// or OldPlayerTeach was already built by OnStart and is left alone.
        /// </summary>
        public static void SelectTeachState(TeachPlayerType teachType)
        {
            if (CurTeachPlayerType== TeachPlayerType.None)
            {
                InitTeachInfo(teachType);
            }
            else if (CurTeachPlayerType == TeachPlayerType.NotTeach)
            {
                //直接关闭，不发送消息
                isRuningTeach = false;
                return;
            }
            else
            {
                //这里不做其他事情
                //直接继续
            }

        }

        public static void SetCompleteStateToInfo(TeachPlayerType f_teachStep, bool isComplete = true)
        {

            // Sets the flag on every record of the given type, not only on the first one.
            foreach (TeachInfo info in teachInfoItem.teachInfo)
            {
                //存在一个info所有类的教学项面板未播放
                //那么就不会有强制教学当发生了
                //强制教学开始，那么所有info读会影响进度
                //如果一个info类内持有多个教学类
                //需要在每一个强制教学类完整播放完以后，在才执行
                //进度的更新。
                if (info.GetTeachStep() == f_teachStep)
                {
                    info.IsAllComplete = isComplete;
                }
            }
        }

        /// <summary>
        /// 获取教学信息是否播完
        /// </summary>
        /// <param name="f_teachStep"></param>
        public static bool GetTeachInfoIsComplete(TeachPlayerType f_teachStep)
        {
            // A null list and a missing record of that type both count as complete.
            if (teachInfoItem.teachInfo == null) return true;
            foreach (TeachInfo info in teachInfoItem.teachInfo)
            {
                if (info.GetTeachStep() == f_teachStep)
                {
                    return info.IsAllComplete;
                }
            }
            return true;
        }

        /// <summary>
        /// Skips the current forced step by sending it EndTeach, and only while the saved type is
        /// NewPlayerTeach.
        /// </summary>
        public static void JumpStep()
        {
            if (CurForceTeachStep != null)
            {
                if (CurTeachPlayerType==TeachPlayerType.NewPlayerTeach)
                {
                    CurForceTeachStep.DoTeach("EndTeach", true);
                }
            }        
        }

        /// <summary>
        /// Lookup order: a playing trigger step with the step's name, then the current forced step
        /// if its name matches, then the dictionary for the player type. The first two match on
        /// name only, so a playing step is returned even when f_teachStep names another player
        /// type.
        /// </summary>
        public static TeachStepBase GetTeachStep(TeachPlayerType f_teachStep, TeachStep teachStepType)
        {
            // An empty dictionary returns null before the playing queue or the forced step are
            // checked.
            if (teachDict == null || teachDict.Count == 0)
            {
                return null;
            }
            TeachStepBase TeachStep = null;
            Dictionary<TeachStep, TeachStepBase> StepDict = null;

            //输进来类型后，返回对应的步骤对象，看他属于哪一个判断类，然后去找类.
            TeachStep = GetPlayingTriggerTeach(teachStepType.ToString());

            //判断能否找到触发教学
            if (TeachStep != null)
            {
                return TeachStep;
            }

            //如果能直接找到对应的名字，就代表是强制教学在发生。那么可以直接返回
            if (CurForceTeachStep != null && CurForceTeachStep.teachName == teachStepType.ToString())
            {
                return CurForceTeachStep;
            }

            //找到新手和老手对应的字典，开始操作。
            if (teachDict.TryGetValue(f_teachStep, out StepDict))
            {
                if (StepDict.TryGetValue(teachStepType, out TeachStep))
                {
                    return TeachStep;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取一个正在播放的触发教学的教学步骤对象
        /// </summary>
        private static TeachStepBase GetPlayingTriggerTeach(TeachStepBase teachStep)
        {
            if (teachStep == null)
            {
                return null;
            }
            // Matches by teachName, so a different object with the same name counts as playing.
            TeachStepBase triggerTeach = CurPlayTriggerTeach.FirstOrDefault(s => s.teachName == teachStep.teachName);
            return triggerTeach;
        }

        /// <summary>
        /// 获取一个正在播放的触发教学的教学步骤对象
        /// </summary>
        private static TeachStepBase GetPlayingTriggerTeach(string teachName)
        {
            // Returns the first playing trigger step whose name matches, or null.
            TeachStepBase triggerTeach = CurPlayTriggerTeach.FirstOrDefault(s => s.teachName == teachName);
            return triggerTeach;
        }

        /// <summary>
        /// 获取检测中的触发教学对象
        /// </summary>
        private static TeachStepBase GetCheckTriggerTeach(TeachStepBase teachStep)
        {
            if (teachStep == null)
            {
                return null;
            }
            // Same name match, against the queue of steps being checked.
            TeachStepBase triggerTeach = CurCheckPlayTeach.FirstOrDefault(s => s.teachName == teachStep.teachName);
            return triggerTeach;
        }

        /// <summary>
        /// teachStep must be non-null; the result is true when a trigger step with its name is in
        /// the playing queue.
        /// </summary>
        public static bool ThisTeachingIsPlaying(TeachStepBase teachStep)
        {
            if (GetPlayingTriggerTeach(teachStep.teachName) == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断一个项是否正在教学中
        /// </summary>
        /// <param name="teachStep"></param>
        /// <returns></returns>
        public static bool CheckIsTeach(TeachStepBase teachStep)
        {
            // Gate used by TeachTrigger and the delayed coroutine: a step takes events only while
            // teaching runs and the step has not finished all its parts.
            if (teachStep == null || isRuningTeach == false)
            {
                return false;
            }

            return !teachStep.isAllComplete;
        }

        /// <summary>
        /// 重新设置passtimer，使得一个触发教学停留的作用失效。
        /// <para>当有强制教学的时候，避免自动关闭触发教学。</para>
        /// </summary>
        public static void ReSetPassTime(TeachStepBase teachStep, float passtime)
        {
            // A null step is ignored; otherwise the step's own timer is reset to passtime.
            if (teachStep == null)
            {
                return;
            }
            teachStep.ReSetpassTimer(passtime);
        }

        /// <summary>
        /// 重设所有准备
        /// </summary>
        /// <param name="teachStep"></param>
        public static void ReSetPassTimeAllTriggerTeach(TeachStepBase teachStep)
        {
            // An empty queue has nothing to reset.
            if (CurPlayTriggerTeach == null ||CurPlayTriggerTeach.Count == 0)
            {
                return;
            }
            foreach (TeachStepBase item in CurPlayTriggerTeach)
            {
                // If teachStep has already finished, every item is skipped and nothing is reset.
                // Otherwise each other playing step with an auto-close time has its timer
                // restarted from that time; for example, with A (AutoClossTime 5) and B (0)
                // playing and C passed in, A is reset to 5 and B is left as is.
                if (teachStep.isAllComplete || teachStep.teachName == item.teachName)
                {
                    continue;
                }
                if (item.AutoClossTime > 0)
                {
                    float timer = item.AutoClossTime;
                    ReSetPassTime(item, timer);
                }
            }
        }

        /// <summary>
        /// 检查教学是否已播放过。
        /// </summary>
        /// <param name="f_teachStep"></param>
        /// <param name="teachStepType"></param>
        /// <returns></returns>
        public static bool CheckOneTeachIsComplete(TeachPlayerType f_teachStep, TeachStep teachStepType)
        {
            // An empty dictionary, a missing player type or a missing step all return true, which
            // covers steps that EndTeach has already removed.
            if (teachDict == null || teachDict.Count == 0)
            {
                return true;
            }
            TeachStepBase TeachStep = null;
            Dictionary<TeachStep, TeachStepBase> StepDict = null;
            if (teachDict.TryGetValue(f_teachStep, out StepDict))
            {
                if (StepDict.TryGetValue(teachStepType, out TeachStep))
                {
                    return TeachStep.isAllComplete;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Forwards CheckTeach to the step, then queues a trigger step for ticking in Update unless
        /// one with the same name is already queued.
        /// </summary>
        static void CheckTeach(TeachStepBase teachStep)
        {
            teachStep.DoTeach("CheckTeach");
            if (teachStep.GetThisTeachType() == TeachType.TriggerTeach && GetCheckTriggerTeach(teachStep) == null)
            {
                CurCheckPlayTeach.Add(teachStep);
            }
        }

        /// <summary>
        /// A forced step starts only when no forced step is current. If the current forced step has
        /// finished, the new step replaces it as current but receives no StartTeach here. If the
        /// current one is still running, the call is ignored.
        /// </summary>
        static void StartTeach(TeachStepBase teachStep, float autoCloseTime = -1)
        {
            if (teachStep.GetThisTeachType() == TeachType.ForceTeach)
            {
                if (CurForceTeachStep != null && CurForceTeachStep.isAllComplete && CurForceTeachStep.GetThisTeachType() == TeachType.ForceTeach)
                {
                    CurForceTeachStep = teachStep;
                }
                else if (CurForceTeachStep == null)
                {
                    CurForceTeachStep = teachStep;//子步骤列表播完，能够操作后续步骤
                    teachStep.DoTeach("StartTeach", autoCloseTime);
                }
            }
            else if (teachStep.GetThisTeachType() == TeachType.TriggerTeach)
            {
                // A trigger step leaves the checking queue when it starts, so Update stops ticking
                // it as a checking step.
                if (GetCheckTriggerTeach(teachStep) != null)
                {
                    //从检查队列中移除
                    CurCheckPlayTeach.Remove(teachStep);
                }

                //从队列中找不到，才执行
                if (GetPlayingTriggerTeach(teachStep) == null)
                {
                    //加入播放队列
                    CurPlayTriggerTeach.Add(teachStep);
                    // Started once per name: a step whose name is already playing is neither added
                    // again nor restarted.
                    teachStep.DoTeach("StartTeach", autoCloseTime);
                }
            }
        }

        /// <summary>
        /// Forwards the named child step and its auto-close time to the step.
        /// </summary>
        static void NextTeach(TeachStepBase teachStep, string childTeachName, float autoCloseTeach = -1)
        {
            teachStep.DoTeach(childTeachName, autoCloseTeach);
        }

        /// <summary>
        /// Sends an empty child name to the step.
        /// </summary>
        static void NextTeach(TeachStepBase teachStep)
        {
            teachStep.DoTeach(string.Empty);
        }

        /// <summary>
        /// 结束一个教学
        /// </summary>
        /// <param name="teachStep"></param>
        static void EndTeach(TeachStepBase teachStep)
        {
            //设置结束状态
            CheckAllTeachStepIsComplete(teachStep);
            // Completion is rolled up before the step is removed from the dictionary, so
            // CheckAllTeachStepIsComplete still sees this step in its loop.
            if (teachStep.GetThisTeachType() == TeachType.ForceTeach)
            {
                CurForceTeachStep = null;
            }
            else if (teachStep.GetThisTeachType() == TeachType.TriggerTeach)
            {
                teachStep.DoTeach("EndTeach");
                if (GetPlayingTriggerTeach(teachStep) != null)
                {
                    CurPlayTriggerTeach.Remove(teachStep);
                }
            }
            // The step's player type must be a key in teachDict, or the indexer throws
            // KeyNotFoundException; after removal, CheckOneTeachIsComplete reports the step as
            // complete.
            teachDict[teachStep.GetTeachPlayerType()].Remove(teachStep.GetTeachStepByName());
        }

        /// <summary>
        /// 终止当前所有播放触发教学，测试用
        /// </summary>
        public static void FinishAllPlayingTriggerTeach(string teachName = "")
        {
            // Sends EndTeach to every playing step except the one named teachName and those
            // already finished, then empties the queue, which drops the named step as well.
            if (CurPlayTriggerTeach != null && CurPlayTriggerTeach.Count > 0)
            {
                for (int i = 0; i < CurPlayTriggerTeach.Count; i++)
                {
                    if (CurPlayTriggerTeach[i].teachName == teachName || CurPlayTriggerTeach[i].isAllComplete)
                    {
                        continue;
                    }
                    CurPlayTriggerTeach[i].DoTeach("EndTeach");
                };

                SaveTeachJson();
                CurPlayTriggerTeach.Clear();
                // The OldPlayerTeach key must exist, or the indexer throws. The record is marked
                // complete, then set back to incomplete and saved if any old-player step is still
                // unfinished; only when all are finished is the record removed and the type set to
                // NotTeach.
                if (teachDict[TeachPlayerType.OldPlayerTeach].Count != 0)
                {
                    SetCompleteStateToInfo(TeachPlayerType.OldPlayerTeach);

                    foreach (KeyValuePair<TeachStep, TeachStepBase> item in teachDict[TeachPlayerType.OldPlayerTeach])
                    {
                        if (item.Value.isAllComplete == false)
                        {
                            SetCompleteStateToInfo(TeachPlayerType.OldPlayerTeach,false);
                            SaveTeachJson();
                            return;
                        }
                    }

                    teachInfoItem.teachInfo.Remove(GetTeachInfo(TeachPlayerType.OldPlayerTeach));
                    teachInfoItem.SetTeachType(TeachPlayerType.NotTeach);
                    SaveTeachJson();
                }
            }
        }

        /// <summary>
        /// 触发教学流程
        /// </summary>
        /// <param name="stepType"></param>
        /// <param name="teachStep"></param>
        /// <param name="args"></param>
        public static void TeachTrigger(E_TeachStepState stepType, TeachStepBase teachStep, params object[] args)
        {
            // Events for a null, finished or non-running step are dropped silently.
            if (!CheckIsTeach(teachStep))
            {
                return;
            }
            switch (stepType)
            {
                case E_TeachStepState.CheckTeach:
                    {
                        CheckTeach(teachStep);
                    }
                    break;
                case E_TeachStepState.StartTeach:
                    {
                        // args[0] must be a boxed float; unboxing an int or a double here throws
                        // InvalidCastException.
                        StartTeach(teachStep, (float)args[0]);//开启教学
                    }
                    break;
                case E_TeachStepState.ExcuteTeach:// args[0] 字符串 name ,args[1] 浮点型AutoCloseTime
                    {
                        // ExcuteTeach expects args[0] as the child name and args[1] as a boxed
                        // float, and is refused with an error log unless the step reports that it
                        // is running.
                        if (teachStep.isRun() == false)
                        {
                            Debug.LogError("教学没有开始");
                            return;
                        }
                        NextTeach(teachStep, (string)args[0], (float)args[1]);//接受下一步的教学、
                    }
                    break;
                case E_TeachStepState.EndTeach:
                    {
                        EndTeach(teachStep);//结束教学
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same routing as TeachTrigger, applied after delayTimer seconds in a coroutine on
        /// Instance.
        /// </summary>
        public static void DelayTeachTrigger(E_TeachStepState stepType, TeachStepBase teachStep,float delayTimer, params object[] args)
        {
            Instance.StartCoroutine(DelayTeachTriggerCoutrin(stepType, teachStep, delayTimer, args));
        }

        static IEnumerator DelayTeachTriggerCoutrin(E_TeachStepState stepType, TeachStepBase teachStep, float delayTimer, params object[] args)
        {
            // The gate is checked once, before the wait, and not again afterwards.
            if (!CheckIsTeach(teachStep))
            {
                yield break;
            }
            yield return new WaitForSeconds(delayTimer);
            // There is no CheckTeach case here, so a delayed CheckTeach only waits and does
            // nothing.
            switch (stepType)
            {
                case E_TeachStepState.StartTeach:
                    {
                        StartTeach(teachStep, (float)args[0]);//开启教学
                    }
                    break;
                case E_TeachStepState.ExcuteTeach:
                    {
                        if (teachStep.isRun() == false)
                        {
                            Debug.LogError("教学没有开始");
                            yield break;
                        }
                        NextTeach(teachStep, (string)args[0], (float)args[1]);//接受下一步的教学、
                    }
                    break;
                case E_TeachStepState.EndTeach:
                    {
                        EndTeach(teachStep);//结束教学
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Listener registration is forwarded only for a non-null step while teaching runs;
        /// otherwise it is dropped silently.
        /// </summary>
        public static void AddTeachListener(string childTeachName, TeachEventType teachEventType, TeachStepBase teachStep, TeachStepBase.TeachStepEvent teachEvent, float delayStartDoTimer = -1, float delayFinishTimer = -1)
        {
            if (teachStep != null && isRuningTeach == true)
            {
                teachStep.AddTeachListener(childTeachName, teachEventType, teachEvent, delayStartDoTimer, delayFinishTimer);
            }
        }

        /// <summary>
        /// Removal follows the same condition as AddTeachListener.
        /// </summary>
        public static void DelTeachListener(string childTeachName, TeachEventType teachEventType, TeachStepBase teachStep)
        {
            if (teachStep != null && isRuningTeach == true)
            {
                teachStep.DelTeachListener(childTeachName, teachEventType);
            }
        }

        /// <summary>
        /// Reports a child step's result to the step, under the same null and running conditions.
        /// </summary>
        public static void RequestChildTeachResult(TeachStepBase teachStep, string childTeachName, bool isComplete)
        {
            if (teachStep != null && isRuningTeach == true)
            {
                teachStep.RequestChildTeachResult(childTeachName, isComplete);
            }
        }

        /// <summary>
        /// 客户端发消息给子步骤，现在是讨论为客户端发这个消息
        /// </summary>
        public static void RequestChildTeachResult(string childTeachName, bool isComplete)
        {
            // Acts only when a forced step is current and its current child has this name; other
            // names are ignored. An EndTeach result also ends the forced step, which clears it,
            // rolls completion into the records and removes it from the dictionary.
            if (CurForceTeachStep != null && CurForceTeachStep.CurChildTeach.T_ChildTeachName == childTeachName)
            {
                RequestChildTeachResult(CurForceTeachStep, childTeachName, isComplete);
                if (childTeachName == "EndTeach")
                {
                    EndTeach(CurForceTeachStep);
                }
            }
        }

        /// <summary>
        /// Called each frame by Unity: ticks the forced step, then the playing trigger steps, then
        /// the steps being checked.
        /// </summary>
        private void Update()
        {
            if (CurForceTeachStep != null)
            {
                CurForceTeachStep.OnUpdate();
            }
            for (int i = 0; i < CurPlayTriggerTeach.Count; i++)
            {
                CurPlayTriggerTeach[i].OnUpdate();
            }
            for (int i = 0; i < CurCheckPlayTeach.Count; i++)
            {
                CurCheckPlayTeach[i].OnUpdate();
            }
        }

        /// <summary>
        /// For forced steps, this returns early while any step of the same player type is
        /// unfinished. Once all are finished, a new player's saved type becomes OldPlayerTeach and
        /// the NewPlayerTeach record is dropped; then the record is marked complete and saved.
        /// </summary>
        static void CheckAllTeachStepIsComplete(TeachStepBase teachStep)
        {
            //子项全播完，通知Info类
            if (teachStep.GetThisTeachType() != TeachType.TriggerTeach)
            {
                foreach (KeyValuePair<TeachStep, TeachStepBase> item in teachDict[teachStep.GetTeachPlayerType()])
                {
                    if (item.Value.isAllComplete == false)
                    {
                        return;
                    }
                }

                if (teachStep.GetTeachPlayerType() == TeachPlayerType.NewPlayerTeach)
                {
                    teachInfoItem.SetTeachType(TeachPlayerType.OldPlayerTeach);
                    //移除新手teachInfo
                    teachInfoItem.teachInfo.Remove(GetTeachInfo(TeachPlayerType.NewPlayerTeach));
                }
                SetCompleteStateToInfo(teachStep.GetTeachPlayerType());
                SaveTeachJson();
            }
            else//triggerTeach 触发教学
            {
                // For trigger steps, the record is marked complete, then reverted and saved as
                // soon as one step of that type is unfinished; for example, with 13 old-player
                // steps and one unfinished, the record stays incomplete.
                SetCompleteStateToInfo(teachStep.GetTeachPlayerType());

                foreach (KeyValuePair<TeachStep, TeachStepBase> item in teachDict[teachStep.GetTeachPlayerType()])
                {
                    //触发教学目前是无限的，setCompleteState 在老手里知道的就是都播了，或没有触发完才需要做的事情
                    if (item.Value.isAllComplete == false)
                    {
                        SetCompleteStateToInfo(teachStep.GetTeachPlayerType(), false);
                        SaveTeachJson();
                        return;
                    }
                }
                //Info里没有需要做的强制教育
                teachInfoItem.teachInfo.Remove(GetTeachInfo(TeachPlayerType.OldPlayerTeach));
                // When every trigger step is finished, the OldPlayerTeach record is removed and no
                // teaching is left to run.
                teachInfoItem.SetTeachType(TeachPlayerType.NotTeach);
                SaveTeachJson();
            }
        }

        /// <summary>
        /// Writing is skipped only while the info list is null. An emptied list is still written,
        /// so the file records that no progress is left.
        /// </summary>
        public static void SaveTeachJson()
        {
            if (teachInfoItem.teachInfo == null)
            {
                WelvoLor.LogManager.LogWarningFormat("teachInfo is Null");
                return;
            }
            FileTool.WriteJson(teachInfoItem, TeachTxtName);
        }

        /// <summary>
        /// Set by ForceStartNewPlayerTeach when it builds the new-player UI.
        /// </summary>
        public static NewPlayerTeach.UI_BattleNewPlayerTeach UI_newPlayerTeach { get;private set; }

        /// <summary>
        /// 强制开启新手教学
        /// </summary>
        public static void ForceStartNewPlayerTeach()
        {
            // Only acts while the current window is the UIHudBattlePVP1 HUD.
            if (UIManager.GetWindowName(false) != nameof(UIHudBattlePVP1))
            {
                return;
            }
            // Runs only when no new-player entry exists, so repeated calls do not create a second
            // forced step or UI. It adds one forced step whose stack comes from TeachStencil. It
            // does not change isRuningTeach, so TeachTrigger acts on the step only if teaching is
            // already marked running.
            if (teachDict.ContainsKey(TeachPlayerType.NewPlayerTeach) == false)
            {
                teachDict.Add(TeachPlayerType.NewPlayerTeach, new Dictionary<TeachStep, TeachStepBase>());
                teachDict[TeachPlayerType.NewPlayerTeach].Add(TeachStep.NewPlayerTeachStepOne, new ForceTeachStep(TeachStep.NewPlayerTeachStepOne.ToString(), TeachPlayerType.NewPlayerTeach, TeachStencil.GetForceTeachStack(TeachStep.NewPlayerTeachStepOne)));
                UI_newPlayerTeach = new NewPlayerTeach.UI_BattleNewPlayerTeach(UIHudBattlePVP1.inst);
UI_newPlayerTeach.StartNewPlayerTeach();
            }
        }

        /// <summary>
        /// 像字典中添加教学
        /// </summary>
        /// <param name="teachType"></param>
        private static void AddTeachToDict(TeachPlayerType teachType)
        {
            // Fills teachDict from the saved records for one player type.
            switch (teachType)
            {
                case TeachPlayerType.NewPlayerTeach:
                    {
                        //直接创建新手教学对象
                        foreach (TeachInfo info in teachInfoItem.teachInfo)
                        {
                            // Adds one forced step per unfinished NewPlayerTeach record;
                            // Dictionary.Add throws on a second record with the same key, so at
                            // most one such record may be unfinished.
                            if (info.GetTeachStep() == TeachPlayerType.NewPlayerTeach && info.IsAllComplete == false)
                            {
                                if (teachDict.ContainsKey(TeachPlayerType.NewPlayerTeach) == false)
                                {
                                    teachDict.Add(TeachPlayerType.NewPlayerTeach, new Dictionary<TeachStep, TeachStepBase>());
                                }
                                teachDict[TeachPlayerType.NewPlayerTeach].Add(TeachStep.NewPlayerTeachStepOne, new ForceTeachStep(TeachStep.NewPlayerTeachStepOne.ToString(), TeachPlayerType.NewPlayerTeach, TeachStencil.GetForceTeachStack(TeachStep.NewPlayerTeachStepOne)));
                            }
                        }
                    }
                    break;
                case TeachPlayerType.OldPlayerTeach:
                    {
                        foreach (TeachInfo info in teachInfoItem.teachInfo)
                        {
                            if (info.GetTeachStep() == TeachPlayerType.OldPlayerTeach)
                            {
                                // A record with no steps is seeded with the thirteen trigger
                                // steps, each with its child list from TeachStencil.
                                if (info.teachSteps == null || info.teachSteps.Count == 0)
                                {
                                    //初始化触发教学
                                    info.teachSteps = new List<TeachStepBase>()
                                    {
                                        new TriggerTeachStep(TeachStep.HudHome.ToString(),TeachPlayerType.OldPlayerTeach,TeachStencil.GetTriggerTeachList(TeachStep.HudHome)),
                                        new TriggerTeachStep(TeachStep.Matching.ToString(),TeachPlayerType.OldPlayerTeach,TeachStencil.GetTriggerTeachList(TeachStep.Matching)),
                                        new TriggerTeachStep(TeachStep.OpenDoor.ToString(),TeachPlayerType.OldPlayerTeach,TeachStencil.GetTriggerTeachList(TeachStep.OpenDoor)),
                                        new TriggerTeachStep(TeachStep.OpenUmbrella.ToString(),TeachPlayerType.OldPlayerTeach,TeachStencil.GetTriggerTeachList(TeachStep.OpenUmbrella)),
                                        new TriggerTeachStep(TeachStep.SkyDiviing.ToString(),TeachPlayerType.OldPlayerTeach,TeachStencil.GetTriggerTeachList(TeachStep.SkyDiviing)),
                                        new TriggerTeachStep(TeachStep.SmallMap.ToString(),TeachPlayerType.OldPlayerTeach,TeachStencil.GetTriggerTeachList(TeachStep.SmallMap)),
                                        new TriggerTeachStep(TeachStep.PlayerBehaviour.ToString(),TeachPlayerType.OldPlayerTeach,TeachStencil.GetTriggerTeachList(TeachStep.PlayerBehaviour)),
                                        new TriggerTeachStep(TeachStep.UseBandage.ToString(),TeachPlayerType.OldPlayerTeach,TeachStencil.GetTriggerTeachList(TeachStep.UseBandage)),
                                        new TriggerTeachStep(TeachStep.UseAnodyne.ToString(),TeachPlayerType.OldPlayerTeach,TeachStencil.GetTriggerTeachList(TeachStep.UseAnodyne)),
                                        new TriggerTeachStep(TeachStep.ChangeWeapon.ToString(),TeachPlayerType.OldPlayerTeach,TeachStencil.GetTriggerTeachList(TeachStep.ChangeWeapon)),
                                        new TriggerTeachStep(TeachStep.CirCleRule.ToString(),TeachPlayerType.OldPlayerTeach,TeachStencil.GetTriggerTeachList(TeachStep.CirCleRule)),
                                        new TriggerTeachStep(TeachStep.UseAntitank.ToString(),TeachPlayerType.OldPlayerTeach,TeachStencil.GetTriggerTeachList(TeachStep.UseAntitank)),
                                        new TriggerTeachStep(TeachStep.AutoRun.ToString(),TeachPlayerType.OldPlayerTeach,TeachStencil.GetTriggerTeachList(TeachStep.AutoRun)),
                                    };
                                }
                                //跳过播完的教学
                                for (int j = 0; j < info.teachSteps.Count; j++)
                                {
                                    // Finished steps stay in the record as loaded and are not
                                    // added to the dictionary, so lookups treat them as complete.
                                    if (info.teachSteps[j].isAllComplete)
                                        continue;
                                    if (teachDict.ContainsKey(info.GetTeachStep()) == false)
                                    {
                                        teachDict.Add(info.GetTeachStep(), new Dictionary<TeachStep, TeachStepBase>());
                                    }
                                    // Each unfinished step is rebuilt with the same name and type
                                    // and a fresh child list from TeachStencil. The same object is
                                    // stored in both the record and the dictionary, so progress on
                                    // the live step is what SaveTeachJson writes.
                                    TriggerTeachStep triggerTeachStep = new TriggerTeachStep(info.teachSteps[j].teachName, info.teachSteps[j].GetTeachPlayerType(), TeachStencil.GetTriggerTeachList(info.teachSteps[j].GetTeachStepByName()));
                                    info.teachSteps[j] = triggerTeachStep;
                                    teachDict[info.GetTeachStep()].Add(info.teachSteps[j].GetTeachStepByName(), triggerTeachStep);

                                }
                            }

                        }
                    }
                    break;
                // NotTeach and None end up here, so InitTeachDict for NotTeach logs this warning
                // and leaves the dictionary empty.
                default:
                    WelvoLor.LogManager.LogWarningFormat("Teach is None");
                    break;
            }
        }

        /// <summary>
        ///初始化字典
        /// </summary>
        private static void InitTeachDict()
        {
            // A new player gets both the forced step and the trigger steps. Only the
            // NewPlayerTeach and OldPlayerTeach cases set isRuningTeach, and None builds nothing.
            switch (teachInfoItem.GetTeachType()) {                
                case TeachPlayerType.NewPlayerTeach:
                    AddTeachToDict(TeachPlayerType.NewPlayerTeach);
                    AddTeachToDict(TeachPlayerType.OldPlayerTeach);
                    isRuningTeach = true;
                break;
                case TeachPlayerType.OldPlayerTeach:
                    AddTeachToDict(TeachPlayerType.OldPlayerTeach);
                    isRuningTeach = true;
                break;
                case TeachPlayerType.NotTeach:
                    AddTeachToDict(TeachPlayerType.NotTeach);
                break;
                case TeachPlayerType.None:
                    break;
            }
        }

        /// <summary>
        /// Returns the first record of the given type, or null when the item, its list or a
        /// matching record is missing.
        /// </summary>
        private static TeachInfo GetTeachInfo(TeachPlayerType teachPlayerType)
        {
            if (teachInfoItem!=null)
            {
                if (teachInfoItem.teachInfo!=null)
                {
                    foreach (TeachInfo teachInfo in teachInfoItem.teachInfo)
                    {
                        if (teachInfo.GetTeachStep() == teachPlayerType)
                        {
                            return teachInfo;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Clears the event handlers of every step of the given type; the steps themselves stay in
        /// the dictionary.
        /// </summary>
        public static void Dispose(TeachPlayerType playerType)
        {
            if (teachDict.ContainsKey(playerType))
            {
                foreach (KeyValuePair<TeachStep, TeachStepBase> item in teachDict[playerType])
                {
                    item.Value.ClearTeachEvent();
                }
            }
        }

        /// <summary>
        /// Save data written by SaveTeachJson. The type is kept in teachTypeStr because the enum
        /// field is excluded from serialization.
        /// </summary>
        [Serializable]//转为json的时候需要在数据类序列化
        public class TeachInfoItem
        {
            /// <summary>
            /// Set only by the constructor; GetTeachType and SetTeachType work on teachTypeStr
            /// instead.
            /// </summary>
            [NonSerialized]
            private TeachPlayerType teachType;
            public string teachTypeStr;
            /// <summary>
            /// 可行性教学步骤
            /// </summary>
            public List<TeachInfo> teachInfo;

            public TeachInfoItem(TeachPlayerType teachType)
            {
                this.teachType = teachType;
                teachTypeStr = teachType.ToString();
            }

            public TeachPlayerType GetTeachType()
            {
                // Enum.Parse throws if teachTypeStr is not a TeachPlayerType name.
                TeachPlayerType type = (TeachPlayerType)Enum.Parse(typeof(TeachPlayerType),teachTypeStr);
                return type;
            }

            /// <summary>
            /// Updates only the string; the enum field keeps its constructor value.
            /// </summary>
            public void SetTeachType(TeachPlayerType teachType)
            {
                this.teachTypeStr = teachType.ToString();
            }
        }

        /// <summary>
        /// Instance is set before anything else so that DelayTeachTrigger can start coroutines. A
        /// saved NewPlayerTeach or OldPlayerTeach is rebuilt here, while a new save stays at None
        /// until SelectTeachState runs.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            Instance = this;
            ParseTeachJson();
            InitTeachDict();
        }

        /// <summary>
        /// The static queues, dictionary and saved item are not reset here, so they remain after
        /// this instance is destroyed.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

        }
    }
}
