/*
 * Runs the scripted battle tutorial for a new player on top of the PVP HUD. Construction asks
 * TeachManager for the tutorial step. Only if one exists does it subscribe to UI events, prepare
 * the dummy target, guide arrow and player trigger component, and register an enter and a leave
 * callback for each child step from StartTeach to EndTeach. Enter callbacks show an instruction
 * and may spawn an item or the dummy, while leave callbacks hide the tip and the dummy. A step
 * finishes when TakeItem or OnEvent sees the matching action while that step is current; it then
 * shows a success tip whose continue button reports completion through RequestChildTeachResult.
 */
using FairyGUI;
using NBattle;
using NEventSystem;
using NFramework;
using WelvoLor;
using NUIExport.basic;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NewPlayerTeach
{

    public class UI_BattleNewPlayerTeach : EventDispatcher
    {
        /// <summary>
        /// Supplies the tips component through its mainComp.
        /// </summary>
        UIHudBattlePVP1 uiPvp1;

        /// <summary>
        /// The dummy target, created once by InitTeachDummy and reused for both shooting steps by
        /// switching its active state.
        /// </summary>
        TeachDuemmyTrigger tdt;
        internal GameObject T_guideArrow;//教学：箭头
        /// <summary>
        /// Null when TeachManager returns no tutorial step. In that case no listener is registered
        /// and TakeItem returns at once.
        /// </summary>
        internal TeachStepBase newT_Teach;
        internal UI_Teacher_tips ui_Teeacher_tips;
        /// <summary>
        /// Names whose success tip has already been shown. Only IsEventTriggered fills it, and
        /// entries stay for the life of this object.
        /// </summary>
        List<string> RunnedList = new List<string>();

        /// <summary>
        /// 初始化战斗新手教学系统
        /// </summary>
        /// <param name="uiPvp1">UI pvp1.</param>
        public UI_BattleNewPlayerTeach(UIHudBattlePVP1 uiPvp1)
        {
            this.uiPvp1 = uiPvp1;
            InitNewPlayerTeach();
        }

        /// <summary>
        /// 请求子新手教学结果
        /// </summary>
        /// <param name="childTeachName">Child teach name.</param>
        /// <param name="isComplete">If set to <c>true</c> is complete.</param>
        public void RequestChildTeachResult(string childTeachName, bool isComplete)
        {
            // Every success tip's continue callback ends here, passing the named child step and
            // its result to TeachManager.
            TeachManager.RequestChildTeachResult(childTeachName, isComplete);
        }

        /// <summary>
        /// 添加教学监听
        /// </summary>
        /// <param name="childTeachName">子教学项目.</param>
        /// <param name="teachEventType">教学事件类型.</param>
        /// <param name="teachStep">教学步骤.</param>
        /// <param name="teachEvent">触发事件.</param>
        /// <param name="delayStartDoTimer">延迟开始执行计时器时间.</param>
        /// <param name="delayFinishTimer">延迟完成教学计时器时间.</param>
        public void AddTeachListener(string childTeachName, TeachEventType teachEventType, TeachStepBase teachStep,
            TeachStepBase.TeachStepEvent teachEvent, float delayStartDoTimer = -1, float delayFinishTimer = -1)
        {
            // Both delays default to -1. The registrations below pass explicit values such as 1
            // and 0 for enter callbacks and leave the defaults for leave callbacks.
            TeachManager.AddTeachListener(childTeachName, teachEventType, teachStep, teachEvent, delayStartDoTimer, delayFinishTimer);
        }

        /// <summary>
        /// 删除教学监听
        /// </summary>
        /// <param name="childTeachName">子教学项目.</param>
        /// <param name="teachEventType">教学事件.</param>
        /// <param name="teachStep">教学步骤.</param>
        public void DelTeachListener(string childTeachName, TeachEventType teachEventType, TeachStepBase teachStep)
        {
            TeachManager.DelTeachListener(childTeachName, teachEventType, teachStep);
        }

        public void ReceiveEvent(ChildTeachStep childTeachStep, string EventName)
        {
            if (childTeachStep.T_ChildTeachName == EventName)
            {

            }
        }

        /// <summary>
        /// 初始化新手教学系统
        /// </summary>
        void InitNewPlayerTeach()
        {
            newT_Teach = TeachManager.GetTeachStep(TeachPlayerType.NewPlayerTeach, TeachStep.NewPlayerTeachStepOne);
            if (newT_Teach != null)
            {
                // Subscribed only when a tutorial exists, so OnEvent can rely on newT_Teach being
                // set.
                NEventSystem.UI.AddListener(OnEvent);

                // The as cast leaves the tips null if the HUD child is a different component type.
                ui_Teeacher_tips = uiPvp1.mainComp.m_map_teachO as UI_Teacher_tips;

                #region 新手教学流程
                //开启新手教学
                AddTeachListener("StartTeach", TeachEventType.EnterOnceTrigger, newT_Teach, () =>
                 {
                     // StartTeach and EndTeach are the only enter tips whose continue button
                     // reports completion directly; every other enter tip passes null and waits
                     // for the player's action.
                     UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "欢迎来到适者生存,点击继续开始新手教学" }, () =>
                     {
                         RequestChildTeachResult("StartTeach", true);
                     }, "StartTeach");
                 });
                // The dummy, arrow and trigger are created here, before any later step can start.
                // ReFreshDummy and RefreshItem depend on the tdt and T_guideArrow these calls set.
                InitTeachDummy();
                InitPartical();
                InitPlayerTeach();

                //拾取枪械
                AddTeachListener("TakeGun", TeachEventType.EnterOnceTrigger, newT_Teach, () =>
                {
                    // This enter tip has no continue callback, so the step completes only through
                    // TakeItem when the spawned item is picked up.
                    UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "拾取枪械教学 开始!" }, null, "TakeGun");
                    // Spawns the item this step expects; TakeItem checks for the same ID.
                    RefreshItem(10304);
                    LogManager.LogWarningFormat("TakeGun");
                }, 1f, 0f);
                AddTeachListener("TakeGun", TeachEventType.LeaveOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, "TakeGun");
                    LogManager.LogWarningFormat("TakeGun Over Leaver");
                });

                //拾取子弹
                AddTeachListener("TakeBullet", TeachEventType.EnterOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "拾取子弹教学 开始!" }, null, "TakeBullet");
                    RefreshItem(20401);
                    LogManager.LogWarningFormat("TakeBullet : ");
                }, 2f, 0f);
                AddTeachListener("TakeBullet", TeachEventType.LeaveOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, "TakeBullet");
                    LogManager.LogWarningFormat("TakeBullet Over : " + Time.time);
                });


                //右手射击
                AddTeachListener("RightHandShoot", TeachEventType.EnterOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "右手射击教学 开始!" }, null, "RightHandShoot");
                    // Activates the dummy with 15 as its hit count and this step's name.
                    // CloseDummy in the leave callback deactivates it again, ready for the
                    // left-hand step.
                    ReFreshDummy(15, "RightHandShoot");
                    LogManager.LogWarningFormat("RightHandShoot : " + Time.time);
                }, 2, 0);
                AddTeachListener("RightHandShoot", TeachEventType.LeaveOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, "RightHandShoot");
                    CloseDummy();
                    LogManager.LogWarningFormat("RightHandShoot over");
                });

                //枪械换弹
                AddTeachListener("Reloadinvoice", TeachEventType.EnterOnceTrigger, newT_Teach, () =>
                {
                    // No item or dummy is spawned for reloading; completion comes from a
                    // Reloadinvoice UI event in OnEvent.
                    UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "枪械换弹教学 开始!" }, null, "Reloadinvoice");
                    LogManager.LogWarningFormat("Reloadinvoice Start : " + Time.time);
                }, 2, 0);
                AddTeachListener("Reloadinvoice", TeachEventType.LeaveOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, "Reloadinvoice");
                    LogManager.LogWarningFormat("Reloadinvoice over");
                });

                //拾取准镜
                AddTeachListener("TakeTelescope", TeachEventType.EnterOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "准镜拾取教学 开始!" }, null, "TakeTelescope");
                    RefreshItem(30304);//准镜
                    LogManager.LogWarningFormat("TakeTelescope Start : " + Time.time);
                }, 1.5f, 0);
                AddTeachListener("TakeTelescope", TeachEventType.LeaveOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, "TakeTelescope");
                    LogManager.LogWarningFormat("TakeTelescope over");
                });

                //查看背包
                AddTeachListener("CheckBag", TeachEventType.EnterOnceTrigger, newT_Teach, () =>
                {
                    // CheckBag, CloseBag and TelescopeOpen also complete only through their UI
                    // events in OnEvent.
                    UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "查看背包教学 开始!" }, null, "CheckBag");
                    LogManager.LogWarningFormat("CheckBag Start : " + Time.time);
                }, 1.5f, 0);
                AddTeachListener("CheckBag", TeachEventType.LeaveOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, "CheckBag");
                    LogManager.LogWarningFormat("CheckBag over");
                });

                //关闭背包
                AddTeachListener("CloseBag", TeachEventType.EnterOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "关闭背包教学 开始!" }, null, "CloseBag");
                    LogManager.LogWarningFormat("CloseBag Start : " + Time.time);
                }, 1.5f, 0);
                AddTeachListener("CloseBag", TeachEventType.LeaveOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, "CloseBag");
                    LogManager.LogWarningFormat("CloseBag over");
                });

                //准镜开启
                AddTeachListener("TelescopeOpen", TeachEventType.EnterOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "准镜开启教学 开始!" }, null, "TelescopeOpen");
                    LogManager.LogWarningFormat("TelescopeOpen Start : " + Time.time);
                }, 1.5f, 0);
                AddTeachListener("TelescopeOpen", TeachEventType.LeaveOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, "TelescopeOpen");
                    LogManager.LogWarningFormat("TelescopeOpen over");
                });

                //左手射击
                AddTeachListener("LeftHandShoot", TeachEventType.EnterOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "左手射击教学 开始!" }, null, "LeftHandShoot");
                    ReFreshDummy(15, "LeftHandShoot");
                    LogManager.LogWarningFormat("LeftHandShoot Start : " + Time.time);
                }, 1.5f, 0);
                AddTeachListener("LeftHandShoot", TeachEventType.LeaveOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, "LeftHandShoot");
                    CloseDummy();
                    LogManager.LogWarningFormat("LeftHandShoot over");
                });

                //教学结束
                AddTeachListener("EndTeach", TeachEventType.EnterOnceTrigger, newT_Teach, () =>
                {
                    UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "教学结束,点击继续关闭教学" }, () =>
                     {
                         RequestChildTeachResult("EndTeach", true);
                     }, "EndTeach");
                }, 2, 0);
                #endregion

            }
        }

        public void StartNewPlayerTeach()
        {
            // Hands TeachManager the StartTeach state for the step fetched at construction, with
            // -1 as the last argument.
            TeachManager.TeachTrigger(E_TeachStepState.StartTeach, newT_Teach, -1f);
        }

        void InitPartical()
        {
            // Created once. The arrow starts hidden and is repositioned by ReFreshGuideArrow
            // whenever RefreshItem spawns an item.
            if (T_guideArrow == null)
            {
                GameObject Tguide = (GameObject)Resources.Load("Prefab/Effects/changjing_output/xinshou_guangzhu02");
                T_guideArrow = UnityEngine.Object.Instantiate(Tguide);
                UITeach_Sheld.HidGuideArrow(T_guideArrow);
            }
        }

        void InitPlayerTeach()
        {
            // Reuses an existing trigger component on the local player and adds one only if
            // absent, then hands it this instance.
            NewPeopleTeachTrigger npTrigger = SceneObjectManager.LocalPlayer.gameObject.GetComponent<NewPeopleTeachTrigger>();
            if (npTrigger == null)
            {
                npTrigger = SceneObjectManager.LocalPlayer.gameObject.AddComponent<NewPeopleTeachTrigger>();
            }
            npTrigger.Init(this);
        }

        void InitTeachDummy()
        {
            if (tdt == null)
            {
                GameObject TD = (GameObject)Resources.Load("Prefab/Teach/TeachPlayer");
                GameObject TI = UnityEngine.Object.Instantiate(TD);
                tdt = TI.GetComponent<TeachDuemmyTrigger>();
                // Kept inactive until a shooting step calls ReFreshDummy.
                TI.SetActive(false);
            }
        }

        /// <summary>
        /// 刷新假人
        /// </summary>
        /// <param name="beHit">被击次数.</param>
        /// <param name="childTeachName">子教学名称.</param>
        void ReFreshDummy(int beHit, string childTeachName)
        {
            if (tdt != null)
            {
                tdt.InitDuemmyTrigger(beHit, childTeachName);
                tdt.gameObject.SetActive(true);
            }
            else
            {
                // Logs rather than throws when the dummy was never created, so the shooting step
                // still runs without a target.
                Debug.LogError("tdt is null");
            }
        }

        /// <summary>
        /// 关闭假人
        /// </summary>
        void CloseDummy()
        {
            if (tdt != null)
            {
                tdt.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 创建物资
        /// </summary>
        /// <param name="ID">物资ID.</param>
        void RefreshItem(int ID)
        {
            // The spawn point is 0.1 above the player and 5 along world z. For example, a player
            // at (10, 0, 20) gives (10, 0.1, 25), and the guide arrow is placed at the same point.
            Vector3 posa = SceneObjectManager.LocalPlayer.transform.position;
            posa.y += 0.1f;
            posa.z += 5;

            // The request is the int 100 followed by the command string "cobj id count". The count
            // is 1 for 10304 and 30304 and 200 for 20401, so 20401 gives "cobj 20401 200".
            VarList args = VarList.Alloc();
            args.AddInt(100);
            if (ID == 10304)
            {
                args.AddString(string.Format("cobj {0} {1}", 10304, 1));
            }
            else if (ID == 20401)
            {
                args.AddString(string.Format("cobj {0} {1}", 20401, 200));
            }
            else if (ID == 30304)
            {
                args.AddString(string.Format("cobj {0} {1}", 30304, 1));
            }
            // Any other ID sends nothing and leaves the arrow where it is.
            if (ID == 10304 || ID == 20401 || ID == 30304)
            {
                UITeach_Sheld.ReFreshGuideArrow(T_guideArrow, posa);

                NetworkManager.SendCustom("CLIENT_CUSTOMMSG_GM", ref args);
            }
        }

        /// <summary>
        /// 获得道具物品接口
        /// </summary>
        /// <param name="ID">道具id</param>
        public void TakeItem(int ID)
        {
            // Ignores pickups when the tutorial is absent or fully complete.
            if (newT_Teach == null || newT_Teach.isAllComplete) return;
            if (ID == 10304)
            {
                // Reacts only while the matching step is current, so picking up the same item at
                // another time does nothing here.
                if (newT_Teach.CurChildTeach.T_ChildTeachName == "TakeGun")
                {
                    UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string> { "拾取枪械成功,点击继续 进行下一步教学" }, () =>
                    {
                        RequestChildTeachResult("TakeGun", true);
                    }, "TakeGun");
                    UITeach_Sheld.HidGuideArrow(T_guideArrow);
                }
            }
            else if (ID == 20401)
            {
                // IsEventTriggered records the name on its first call, so it must stay last in the
                // &&. That way the name is recorded only when the step matches. Without the check,
                // each later 20401 pickup during this step would show the tip again.
                if (newT_Teach.CurChildTeach.T_ChildTeachName == "TakeBullet" && !IsEventTriggered("TakeBullet"))
                {
                    UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string> { "拾取子弹成功,点击继续 进行下一步教学" }, () =>
                    {
                        RequestChildTeachResult("TakeBullet", true);
                    }, "TakeBullet");
                    UITeach_Sheld.HidGuideArrow(T_guideArrow);
                }
            }
            else if (ID == 30304)
            {
                // Gun and scope pickups are not recorded, so each matching pickup during their
                // step shows the tip again.
                if (newT_Teach.CurChildTeach.T_ChildTeachName == "TakeTelescope")
                {
                    UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string> { "拾取准镜成功,点击继续 进行下一步教学" }, () =>
                    {
                        RequestChildTeachResult("TakeTelescope", true);
                    }, "TakeTelescope");
                    UITeach_Sheld.HidGuideArrow(T_guideArrow);
                }
            }
        }

        void DestoryGameObject()
        {
            UnityEngine.Object.Destroy(tdt.gameObject);
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void OnDispose()
        {
            // Releases this tutorial's data held by TeachManager.
            TeachManager.Dispose(TeachPlayerType.NewPlayerTeach);
        }

        bool IsEventTriggered(string eventStr)
        {
            // Returns false and records the name on the first call for that name, and true on
            // every later call; for example, "CheckBag" gives false, then true.
            int runned = RunnedList.IndexOf(eventStr);

            if (runned == -1)
            {
                RunnedList.Add(eventStr);
                return false;
            }

            return true;

        }

        /// <summary>
        /// 监听UI发出的事件
        /// </summary>
        /// <param name="key">事件常量</param>
        /// <param name="event_data">传递参数</param>
        void OnEvent(EventKey key, params object[] event_data)
        {
            // Only TeachBtnEvent is handled. Its first argument names the action and is compared
            // with the current child step, so the event must carry at least one argument.
            if (key.Equal(EventKeyUI.TeachBtnEvent))
            {
                if (event_data[0].ToString() == "Reloadinvoice")
                {
                    // Reloadinvoice, CheckBag, CloseBag and TelescopeOpen show their success tip
                    // once through IsEventTriggered. The two shooting steps check only the current
                    // step, so their tip shows again on each matching event.
                    if (newT_Teach.CurChildTeach.T_ChildTeachName == "Reloadinvoice" && !IsEventTriggered("Reloadinvoice"))
                    {
                        UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string> { "换弹成功,点击继续 进行下一步教学" }, () =>
                        {
                            RequestChildTeachResult("Reloadinvoice", true);
                        }, "Reloadinvoice");
                    }
                }
                else if (event_data[0].ToString() == "RightHandShoot")
                {
                    if (newT_Teach.CurChildTeach.T_ChildTeachName == "RightHandShoot")
                    {
                        UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string> { "右手射击成功,点击继续 进行下一步教学" }, () =>
                        {
                            RequestChildTeachResult("RightHandShoot", true);
                        }, "RightHandShoot");
                    }
                }
                else if (event_data[0].ToString() == "CheckBag")
                {
                    if (newT_Teach.CurChildTeach.T_ChildTeachName == "CheckBag" && !IsEventTriggered("CheckBag"))
                    {
                        UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string> { "点击背包成功,点击继续 进行下一步教学" }, () =>
                        {
                            RequestChildTeachResult("CheckBag", true);
                        }, "CheckBag");
                    }
                }
                else if (event_data[0].ToString() == "CloseBag")
                {
                    if (newT_Teach.CurChildTeach.T_ChildTeachName == "CloseBag" && !IsEventTriggered("CloseBag"))
                    {
                        UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string> { "关闭背包成功,点击继续 进行下一步教学" }, () =>
                        {
                            RequestChildTeachResult("CloseBag", true);
                        }, "CloseBag");
                    }
                }
                else if (event_data[0].ToString() == "TelescopeOpen")
                {
                    if (newT_Teach.CurChildTeach.T_ChildTeachName == "TelescopeOpen" && !IsEventTriggered("TelescopeOpen"))
                    {
                        UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string> { "打开准镜成功,点击继续 进行下一步教学" }, () =>
                        {
                            RequestChildTeachResult("TelescopeOpen", true);
                        }, "TelescopeOpen");
                    }
                }
                else if (event_data[0].ToString() == "LeftHandShoot")
                {
                    if (newT_Teach.CurChildTeach.T_ChildTeachName == "LeftHandShoot")
                    {
                        UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string> { "左手射击成功,点击继续 进行下一步教学" }, () =>
                        {
                            RequestChildTeachResult("LeftHandShoot", true);
                        }, "LeftHandShoot");
                    }
                }
            }
        }
    }
}
