/*
 * Runs the scripted beginner tutorial on the PVP battle HUD for the TeachPlayerType.OldPlayerTeach
 * track, mostly by forwarding calls to NFramework.TeachManager. The constructor hides the tutorial
 * hint widgets and reads whether the track is already complete; if it is not, it subscribes to UI
 * events, loads one TeachStepBase per step and registers "StartTeach", "EndTeach" and "CheckTeach"
 * handlers for them. Game events arriving in OnEvent (HP, items, equipment, circle data, plane
 * status, death) then start or end steps through TeachTrigger. Each step's start handler shows a
 * pooled highlight wrapper and the teacher tip, and its end handler hides them. Dispose releases
 * the track and removes the UI listener.
 */
using System.Collections.Generic;
using FairyGUI;
using NUIExport.basic;

namespace NUIInternal
{
    /// <summary>
    /// Not a Unity component: its lifetime follows the HUD that constructs it, and the owner has to
    /// call Dispose to detach OnEvent from NEventSystem.UI.
    /// </summary>
    public class UI_BattlePvpTeach : EventDispatcher
    {
        /// <summary>
        /// Read once in the constructor; when true, the step fields below stay null and no tutorial
        /// listeners are registered.
        /// </summary>
        bool IsComplete;
        /// <summary>
        /// The owning HUD; every widget highlighted or toggled here is reached through its
        /// mainComp.
        /// </summary>
        UIHudBattlePVP1 uiPvp1;    
        
        #region 内部步骤引用
        private TeachStepBase T_SkyDiviing;        //跳伞阶段伞教学
        private TeachStepBase T_OpenUmbrella;      //开伞教学
        private TeachStepBase T_UseAnodyne;        //使用止痛药教学
        private TeachStepBase T_UseBandage;        //使用绷带教学
        private TeachStepBase T_UseAntitank;       //使用喷火瓶教学
        private TeachStepBase T_AutoRun;           //自动奔跑教学
        private TeachStepBase T_OpenDoor;          //开门教学
        private TeachStepBase T_ChangeWeapon;      //切换武器教学
        private TeachStepBase T_SmallMap;          //打开小地图教学
        private TeachStepBase T_CirCleRule;        //安全区和电磁墙规则提示
        private TeachStepBase T_PlayerBehaviour;   //特殊动作行为 =》 趴、蹲
        /// <summary>
        /// Set with an "as" cast from m_map_teach, so it is null if that component is of a
        /// different type.
        /// </summary>
        private UI_tittles ui_titletips;           
        /// <summary>
        /// Receives every step's typed tip text; hidden and given sortingOrder 3 in InitPvp1Teach,
        /// and shown or hidden per step through UITeach_Sheld.
        /// </summary>
        private UI_Teacher_tips ui_Teeacher_tips;  //3级UI老师
        private UnityEngine.GameObject T_BtnEffect;//按钮Effect
        #endregion

        #region Teach步骤引用
        /// <summary>
        /// These read-only accessors are what TeachInit and OnEvent pass to TeachManager; they
        /// return null when IsComplete was true at construction.
        /// </summary>
        public TeachStepBase SkyDiviing{ get { return T_SkyDiviing; } }//跳伞阶段伞教学
        public TeachStepBase OpenUmbrella { get { return T_OpenUmbrella; } }//开伞教学
        public TeachStepBase UseAnodyne { get { return T_UseAnodyne; } }//使用止痛药教学
        public TeachStepBase UseBandage { get { return T_UseBandage; } }//使用绷带教学
        public TeachStepBase UseAntitank { get { return T_UseAntitank; } }//使用喷火瓶教学
        public TeachStepBase AutoRun { get { return T_AutoRun; } }//自动奔跑教学
        public TeachStepBase OpenDoor { get { return T_OpenDoor; } }//开门教学
        public TeachStepBase ChangeWeapon { get { return T_ChangeWeapon; } }//切换武器教学
        public TeachStepBase SmallMap { get { return T_SmallMap; } }//打开小地图教学
        public TeachStepBase CirCleRule { get { return T_CirCleRule; } }//安全区和电磁墙规则提示
        public TeachStepBase PlayerBehaviour { get { return T_PlayerBehaviour; } }//特殊动作行为 =》 趴、蹲
        #endregion

        #region Teach步骤管理  触发、添加监听
        /// <summary>
        /// 教学步骤触发
        /// </summary>
        /// <param name="stepType">触发类型</param>
        /// <param name="teachStep">类型索引</param>
        public void TeachTrigger(E_TeachStepState stepType, TeachStepBase teachStep, params object[] args)
        {
            // Because args is already an object[], C# forwards it as the same array instead of
            // wrapping it, so callers' extra values (such as 8.0f or -1f) reach TeachManager
            // unchanged.
            NFramework.TeachManager.TeachTrigger(stepType, teachStep, args);
        }
        /// <summary>
        /// 延迟的教学步骤触发
        /// </summary>
        /// <param name="stepType">触发类型</param>
        /// <param name="teachStep">类型索引</param>
        /// <param name="delayTimer">延迟触发秒数</param>
        public void DelayTeachTrigger(E_TeachStepState stepType, TeachStepBase teachStep, float delayTimer, params object[] args)
        {
            // Same forwarding as TeachTrigger, plus the delay in seconds; OpenPropsBarGuide uses
            // it with 0.3f.
            NFramework.TeachManager.DelayTeachTrigger(stepType, teachStep, delayTimer, args);
        }

        /// <summary>
        /// 教学步骤事件响应
        /// </summary>
        /// <param name="childTeachName">子级教学阶段 命名</param>
        /// <param name="teachEventType">添加触发监听类型</param>
        /// <param name="teachStep">绑定触发阶段类型,一线大教学名称类型</param>
        /// <param name="teachEvent">正确响应回调</param>
        public void AddTeachListener(string childTeachName, TeachEventType teachEventType, TeachStepBase teachStep, TeachStepBase.TeachStepEvent teachEvent)
        {
            // Always registers with the two trailing -1f arguments, so no listener added through
            // this wrapper sets its own values for them.
            NFramework.TeachManager.AddTeachListener(childTeachName, teachEventType, teachStep, teachEvent, -1f, -1f);
        }
        /// <summary>
        /// 删除指定的教学步骤监听绑定
        /// </summary>
        /// <param name="childTeachName"></param>
        /// <param name="teachEventType"></param>
        /// <param name="teachStep"></param>
        public void DelTeachListener(string childTeachName, TeachEventType teachEventType, TeachStepBase teachStep)
        {
            NFramework.TeachManager.DelTeachListener(childTeachName, teachEventType, teachStep);
        }

        /// <summary>
        /// 回馈
        /// </summary>
        /// <param name="teachStep">主阶段引用</param>
        /// <param name="childTeachName">子阶段</param>
        /// <param name="isComplete">子阶段结果</param>
        public void RequestChildTeachResult(TeachStepBase teachStep, string childTeachName, bool isComplete)
        {
            NFramework.TeachManager.RequestChildTeachResult(teachStep, childTeachName, isComplete);
        }
        /// <summary>
        /// 检查指定的一次教学是否结束
        /// </summary>
        /// <param name="teachStep">教学名称</param>
        /// <returns></returns>
        public bool CheckOneTeachIsComplete(TeachPlayerType playerType, TeachStep teachStep)
        {
            // Takes the TeachStep enum rather than a step object, so it still works when the step
            // fields are null.
            return NFramework.TeachManager.CheckOneTeachIsComplete(playerType, teachStep);
        }
        /// <summary>
        /// 结束所有显示教学
        /// </summary>
        /// <param name="teachName">被过滤的教学触发</param>
        public void FinishAllPlayingTriggerTeach(string teachName = "")
        {
            // An empty string is the default; the EndTeach handlers pass their own step name here,
            // while guide callbacks and OnEvent pass empty.
            NFramework.TeachManager.FinishAllPlayingTriggerTeach(teachName);
        }
        /// <summary>
        /// 释放教学
        /// </summary>
        public void DisposeTeach()
        {
            // Releases only the OldPlayerTeach track, the same track the constructor loads its
            // steps from.
            NFramework.TeachManager.Dispose(TeachPlayerType.OldPlayerTeach);
        }
        public bool IsPlayingThisTeach(TeachStepBase teachStep)
        {
            // The null guard lets the Close helpers run harmlessly when the tutorial was already
            // complete and the step fields were never assigned.
            if (teachStep == null) return false;
            return NFramework.TeachManager.ThisTeachingIsPlaying(teachStep);
        }
        public void ReSetPassTime(TeachStepBase mineteachStep)
        {
            // Called from every start handler right after its widgets are shown, before the tip
            // text starts.
            NFramework.TeachManager.ReSetPassTimeAllTriggerTeach(mineteachStep);
        }
        #endregion

        #region 需要收集到的方法
        /// <summary>
        /// 关闭消耗品教学提示
        /// </summary>
        public void CloseConsumableGuide()
        {
            // Bandage and painkiller steps are checked separately, so whichever of them is playing
            // is ended and a step that is not playing gets no EndTeach.
            if (IsPlayingThisTeach(UseBandage))
            {
                TeachTrigger(E_TeachStepState.EndTeach, UseBandage);
            }
            if (IsPlayingThisTeach(UseAnodyne))
            {
                TeachTrigger(E_TeachStepState.EndTeach, UseAnodyne);
            }
        }
        /// <summary>
        /// 关闭投掷物教学提示
        /// </summary>
        public void CloseThrowableGuide()
        {
            // Ends the throwable step only while it is playing; OnEvent calls this when a
            // TeachQuickItemEvent carries 6.
            if (IsPlayingThisTeach(UseAntitank))
            {
                TeachTrigger(E_TeachStepState.EndTeach, UseAntitank);
            }
        }
        /// <summary>
        /// 打开快捷道具栏教学
        /// </summary>
        public void OpenPropsBarGuide()
        {
            // Picks a step by HP: HP 85 queues the painkiller step, HP 40 the bandage step, and HP
            // 100 or above queues neither; both are delayed 0.3 s with "Use" and 6.0f.
            if (NBattle.BattleInfo.HP >= 70 && NBattle.BattleInfo.HP < 100)
            {
                DelayTeachTrigger(E_TeachStepState.ExcuteTeach, UseAnodyne, 0.3f, "Use", 6.0f);
            }
            else if (NBattle.BattleInfo.HP < 70)
            {
                DelayTeachTrigger(E_TeachStepState.ExcuteTeach, UseBandage, 0.3f, "Use", 6.0f);
            }
            // The throwable step is queued again only when it is already playing, so this never
            // starts it fresh.
            if (IsPlayingThisTeach(UseAntitank))
            {
                DelayTeachTrigger(E_TeachStepState.ExcuteTeach, UseAntitank, 0.3f, "Use", 6.0f);
            }
        }
        /// <summary>
        /// 关闭特殊奔跑行为教学提示
        /// </summary>
        public void ClosePlayerBehaviour()
        {
            // Same playing check as the other Close helpers, applied to the lying/crouching step.
            if (IsPlayingThisTeach(PlayerBehaviour))
            {
                TeachTrigger(E_TeachStepState.EndTeach, PlayerBehaviour);
            }
        }
        /// <summary>
        /// 关闭小地图的教学引导
        /// </summary>
        public void CloseSmallMapTeach()
        {
            // Unlike the other Close helpers this sends EndTeach without checking
            // IsPlayingThisTeach first.
            TeachTrigger(E_TeachStepState.EndTeach, SmallMap); 
        }
        /// <summary>
        /// 关闭安全区和电磁学教学提示
        /// </summary>
        public void CloseCircleRuleTeach()
        {
            if (IsPlayingThisTeach(CirCleRule))
            {
                TeachTrigger(E_TeachStepState.EndTeach, CirCleRule);
            }
        }
        #endregion

        #region 新手教学
        public UI_BattlePvpTeach(UIHudBattlePVP1 uiPvp1)
        {
            // Stored first because InitPvp1Teach and every handler in TeachInit read widgets
            // through uiPvp1.mainComp.
            this.uiPvp1 = uiPvp1;
            // Completion is read for the OldPlayerTeach track only; the same track is disposed in
            // DisposeTeach.
            IsComplete = NFramework.TeachManager.GetTeachInfoIsComplete(TeachPlayerType.OldPlayerTeach);
            // ui_titletips and ui_Teeacher_tips must be set before InitPvp1Teach, which hides
            // ui_Teeacher_tips.
            ui_titletips = uiPvp1.mainComp.m_map_teach as NUIExport.basic.UI_tittles;//脱离战场大地图顶部的标题提示
            ui_Teeacher_tips = uiPvp1.mainComp.m_map_teachO as NUIExport.basic.UI_Teacher_tips;
            // Runs before the IsComplete return, so the hint widgets are removed from the HUD even
            // for players who already finished the tutorial.
            InitPvp1Teach();//初始化UI
            // Early return: no UI listener, no step fields and no tutorial listeners when the
            // track is complete.
            if (IsComplete) { return; }
            // Subscribed only on the incomplete path; Dispose removes it.
            NEventSystem.UI.AddListener(OnEvent);
            #region 赋值引用
            // The step fields must be filled before TeachInit, because AddTeachListener receives
            // the step object at registration time and a null would be registered instead.
            T_SkyDiviing = NFramework.TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.SkyDiviing);
            T_OpenUmbrella = NFramework.TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.OpenUmbrella);          
            T_UseAnodyne = NFramework.TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.UseAnodyne);
            T_UseBandage = NFramework.TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.UseBandage);
            T_UseAntitank = NFramework.TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.UseAntitank);
            T_AutoRun = NFramework.TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.AutoRun);
            T_OpenDoor = NFramework.TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.OpenDoor);
            T_ChangeWeapon = NFramework.TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.ChangeWeapon);
            T_SmallMap = NFramework.TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.SmallMap);
            T_CirCleRule = NFramework.TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.CirCleRule);
            T_PlayerBehaviour = NFramework.TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.PlayerBehaviour);
            #endregion
            // Also starts the AutoRun update check right away (see the end of the AutoRun region).
            TeachInit();//添加教学步骤监听
        }

        private void InitPvp1Teach()
        {
            // Each hint widget is detached up front; the step handlers later switch them on and
            // off through UITeach_Sheld.SetActive.
            uiPvp1.mainComp.m_jump_warning.RemoveFromParent();
            uiPvp1.mainComp.m_openclimb_tishi.RemoveFromParent();
            uiPvp1.mainComp.m_medical_arrow.RemoveFromParent();
            uiPvp1.mainComp.m_run_warning.RemoveFromParent();
            uiPvp1.mainComp.m_shoulei_arrow.RemoveFromParent();
            uiPvp1.mainComp.m_square_huanqiang.RemoveFromParent();
            uiPvp1.mainComp.m_circle_guang.RemoveFromParent();
            uiPvp1.mainComp.m_map_tishi.RemoveFromParent();
            uiPvp1.mainComp.m_dun_warning.RemoveFromParent();
            uiPvp1.mainComp.m_pa_warning.RemoveFromParent();
            // The map teach panel is hidden, not detached, unlike the widgets above.
            uiPvp1.mainComp.m_map_teach.visible = false;
            ui_Teeacher_tips.visible = false;
            // Sorting order 3 is applied once here and kept for every step that shows the teacher
            // tip.
            ui_Teeacher_tips.sortingOrder = 3;
        }
        /// <summary>
        /// 初始化教学
        /// </summary>
        private void TeachInit()
        {

            #region 6 开伞教学
            // A local captured by both the start and end closures, so the wrapper taken from the
            // pool in StartTeach is the one EndTeach deactivates; it stays null until StartTeach
            // has run.
            TeachWrapper OpenUmbrellaWrapper = null;
            AddTeachListener("StartTeach", TeachEventType.EnterOnceTrigger, OpenUmbrella, delegate ()
            {
                // Each start takes a Button-type wrapper from TeachPoolManager and fits it over
                // the parachute button through SetScaleAndPosByOneBtn.
                OpenUmbrellaWrapper = TeachPoolManager.Instance.GetTeachWrapper(TeachWrapperType.Button);
                UITeach_Sheld.SetActive(OpenUmbrellaWrapper, true);
                UITeach_Sheld.SetScaleAndPosByOneBtn(OpenUmbrellaWrapper, uiPvp1.mainComp.m_ParachuteBtn);//开伞按钮
                // The third argument is a text key for the warning widget; the same pattern is
                // used for AutoRun and the lying/crouching buttons.
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_jump_warning, true, ("TeachBtn_OpenUmbrella"));
                ReSetPassTime(OpenUmbrella);
                // When the typed guide finishes, its callback ends every playing trigger teach
                // with an empty filter.
                UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "TeachTips_oldTeach_101" }, delegate () { FinishAllPlayingTriggerTeach(string.Empty); }, OpenUmbrella.teachName, true, ShowUITextType.TypingEffectShow);
            });
            AddTeachListener("EndTeach", TeachEventType.EnterOnceTrigger, OpenUmbrella, delegate ()
            {
                UITeach_Sheld.SetActive(OpenUmbrellaWrapper, false);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_jump_warning, false);
                UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, OpenUmbrella.teachName);
                // Passes its own teachName to FinishAllPlayingTriggerTeach, unlike the guide
                // callback, which passes empty.
                FinishAllPlayingTriggerTeach(OpenUmbrella.teachName);
            });
            #endregion
            #region 7 跳伞教学
            // Follows the same start/end pattern as OpenUmbrella and highlights the same
            // m_ParachuteBtn, but shows m_openclimb_tishi instead of m_jump_warning.
            TeachWrapper SkyDiviingWrapper = null;
            AddTeachListener("StartTeach", TeachEventType.EnterOnceTrigger, SkyDiviing, delegate ()
            {
                SkyDiviingWrapper = TeachPoolManager.Instance.GetTeachWrapper(TeachWrapperType.Button);
                UITeach_Sheld.SetActive(SkyDiviingWrapper, true);
                UITeach_Sheld.SetScaleAndPosByOneBtn(SkyDiviingWrapper, uiPvp1.mainComp.m_ParachuteBtn);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_openclimb_tishi, true, ("TeachBtn_SkyDiviing"));
                ReSetPassTime(SkyDiviing);
                UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "TeachTips_oldTeach_201" }, delegate () { FinishAllPlayingTriggerTeach(string.Empty); }, SkyDiviing.teachName, true, ShowUITextType.TypingEffectShow);
            });
            AddTeachListener("EndTeach", TeachEventType.EnterOnceTrigger, SkyDiviing, delegate ()
            {
                UITeach_Sheld.SetActive(SkyDiviingWrapper, false);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_openclimb_tishi, false);
                UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, SkyDiviing.teachName);
                FinishAllPlayingTriggerTeach(SkyDiviing.teachName);
            });
            #endregion
            #region 8 使用绷带教学
            TeachWrapper UseBandageWrapper = null;
            AddTeachListener("StartTeach", TeachEventType.EnterOnceTrigger, UseBandage, delegate ()
            {
                UseBandageWrapper = TeachPoolManager.Instance.GetTeachWrapper(TeachWrapperType.Button);
                UITeach_Sheld.SetActive(UseBandageWrapper, true);
                // Bandage and painkiller steps both highlight the first drugs shortcut slot m_1
                // and share m_medical_arrow; only the tip key differs.
                UITeach_Sheld.SetScaleAndPosByOneBtn(UseBandageWrapper, uiPvp1.mainComp.m_DrugsShortcutBar.m_1);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_medical_arrow, true);
                ReSetPassTime(UseBandage);
                UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "TeachTips_oldTeach_301" }, delegate () { FinishAllPlayingTriggerTeach(string.Empty); }, UseBandage.teachName, true, ShowUITextType.TypingEffectShow);
            });
            AddTeachListener("EndTeach", TeachEventType.EnterOnceTrigger, UseBandage, delegate ()
            {
                UITeach_Sheld.SetActive(UseBandageWrapper, false);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_medical_arrow, false);
                UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, UseBandage.teachName);
                FinishAllPlayingTriggerTeach(UseBandage.teachName);
            });
            #endregion
            #region 9 使用止痛药教学
            // Same layout as the bandage step; which of the two starts is decided in OnEvent by HP
            // and the slot's FirstTemplateID.
            TeachWrapper UseAnodyneWrapper = null;
            AddTeachListener("StartTeach", TeachEventType.EnterOnceTrigger, UseAnodyne, delegate ()
            {
                UseAnodyneWrapper = TeachPoolManager.Instance.GetTeachWrapper(TeachWrapperType.Button);
                UITeach_Sheld.SetActive(UseAnodyneWrapper, true);
                UITeach_Sheld.SetScaleAndPosByOneBtn(UseAnodyneWrapper, uiPvp1.mainComp.m_DrugsShortcutBar.m_1);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_medical_arrow, true);
                ReSetPassTime(UseAnodyne);
                UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "TeachTips_oldTeach_401" }, delegate () { FinishAllPlayingTriggerTeach(string.Empty); }, UseAnodyne.teachName, true, ShowUITextType.TypingEffectShow);
            });
            AddTeachListener("EndTeach", TeachEventType.EnterOnceTrigger, UseAnodyne, delegate ()
            {
                UITeach_Sheld.SetActive(UseAnodyneWrapper, false);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_medical_arrow, false);
                UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, UseAnodyne.teachName);
                FinishAllPlayingTriggerTeach(UseAnodyne.teachName);
            });
            #endregion
            #region  使用喷火瓶教学
            TeachWrapper UseAntitankWrapper = null;
            AddTeachListener("StartTeach", TeachEventType.EnterOnceTrigger, UseAntitank, delegate ()
            {
                UseAntitankWrapper = TeachPoolManager.Instance.GetTeachWrapper(TeachWrapperType.Button);
                UITeach_Sheld.SetActive(UseAntitankWrapper, true);
                // Highlights the first grenade shortcut slot and shows m_shoulei_arrow.
                UITeach_Sheld.SetScaleAndPosByOneBtn(UseAntitankWrapper, uiPvp1.mainComp.m_GrenadeShortcutBar.m_1);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_shoulei_arrow, true);
                ReSetPassTime(UseAntitank);
                UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "TeachTips_oldTeach_501" }, delegate () { FinishAllPlayingTriggerTeach(string.Empty); }, UseAntitank.teachName, true, ShowUITextType.TypingEffectShow);
            });
            AddTeachListener("EndTeach", TeachEventType.EnterOnceTrigger, UseAntitank, delegate ()
            {
                UITeach_Sheld.SetActive(UseAntitankWrapper, false);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_shoulei_arrow, false);
                UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, UseAntitank.teachName);
                FinishAllPlayingTriggerTeach(UseAntitank.teachName);
            });
            #endregion
            #region 10 自动奔跑教学
            // Captured by the Update closure, so the run time accumulates across frames for as
            // long as the listener lives.
            float RunTimer = 0f;
            AddTeachListener("CheckTeach", TeachEventType.Update, AutoRun, delegate ()
            {
                if (NBattle.SceneObjectManager.LocalPlayer != null)
                {
                    #region 自动移动到指定位置触发  后面会做相应图文提示和箭头提示
                    // Counts only while speedDocument equals 2; any other value resets the timer
                    // in the else branch.
                    if (NBattle.SceneObjectManager.LocalPlayer.m_CompInput.speedDocument == 2)//持续跑步2秒钟 触发教学
                    {
                        // At 60 fps each frame adds about 0.0167 s, so about 120 consecutive
                        // frames at value 2 reach the 2 s threshold.
                        RunTimer += UnityEngine.Time.deltaTime;//计算跑动时间
                        if (RunTimer >= 2f)//跑动时间大于等于2秒  触发教学
                        {
                            // Resetting to 0 afterwards means continued running fires StartTeach
                            // again every further 2 s; whether repeats have any effect is up to
                            // TeachManager.
                            TeachTrigger(E_TeachStepState.StartTeach, AutoRun, 6.0f);//持续2秒 持续6秒交互时间
                            RunTimer = 0;
                        }
                    }
                    else
                    {
                        // Any frame at another value restarts the 2 s count from zero, so the run
                        // must be unbroken.
                        RunTimer = 0;
                    }
                }
                #endregion
            });
            TeachWrapper AutoRunWrapper = null;
            AddTeachListener("StartTeach", TeachEventType.EnterOnceTrigger, AutoRun, delegate ()
            {
                AutoRunWrapper = TeachPoolManager.Instance.GetTeachWrapper(TeachWrapperType.Button);
                UITeach_Sheld.SetActive(AutoRunWrapper, true);
                UITeach_Sheld.SetScaleAndPosByOneBtn(AutoRunWrapper, uiPvp1.mainComp.m_autoRun);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_run_warning, true, ("TeachBtn_AutoRun"));
                ReSetPassTime(AutoRun);
                UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "TeachTips_oldTeach_601" }, delegate () { FinishAllPlayingTriggerTeach(string.Empty); }, AutoRun.teachName, true, ShowUITextType.TypingEffectShow);
            });

            AddTeachListener("EndTeach", TeachEventType.EnterOnceTrigger, AutoRun, delegate ()
            {
                UITeach_Sheld.SetActive(AutoRunWrapper, false);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_run_warning, false);
                UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, AutoRun.teachName);
                FinishAllPlayingTriggerTeach(AutoRun.teachName);
            });
            // Starts the AutoRun "CheckTeach" update listener immediately at init with -1f, unlike
            // CirCleRule, whose check starts only on CircleData.
            TeachTrigger(E_TeachStepState.CheckTeach, AutoRun, -1f);//开启检查监听
            #endregion
            #region 11 开门教学
            TeachWrapper OpenDoorWrapper = null;
            AddTeachListener("StartTeach", TeachEventType.EnterOnceTrigger, OpenDoor, delegate ()
            {
                OpenDoorWrapper = TeachPoolManager.Instance.GetTeachWrapper(TeachWrapperType.Button);
                UITeach_Sheld.SetActive(OpenDoorWrapper, true);
                // OpenDoor highlights m_opendoor only; it has no warning widget to show or hide.
                UITeach_Sheld.SetScaleAndPosByOneBtn(OpenDoorWrapper, uiPvp1.mainComp.m_opendoor);//开门按钮按钮
                ReSetPassTime(OpenDoor);
                UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "TeachTips_oldTeach_701" }, delegate () { FinishAllPlayingTriggerTeach(string.Empty); }, OpenDoor.teachName, true, ShowUITextType.TypingEffectShow);
            });
            AddTeachListener("EndTeach", TeachEventType.EnterOnceTrigger, OpenDoor, delegate ()
            {
                UITeach_Sheld.SetActive(OpenDoorWrapper, false);
                UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, OpenDoor.teachName);
                FinishAllPlayingTriggerTeach(OpenDoor.teachName);
            });
            #endregion
            #region 12 切换武器教学
            TeachWrapper ChangeWeaponWrapper = null;
            AddTeachListener("StartTeach", TeachEventType.EnterOnceTrigger, ChangeWeapon, delegate ()
            {
                ChangeWeaponWrapper = TeachPoolManager.Instance.GetTeachWrapper(TeachWrapperType.Button);
                UITeach_Sheld.SetActive(ChangeWeaponWrapper, true);
                // This overload passes an extra Vector2(52, 65) and -260f to
                // SetScaleAndPosByOneBtn to fit the wrapper around m_WeaponInfo.
                UITeach_Sheld.SetScaleAndPosByOneBtn(ChangeWeaponWrapper, uiPvp1.mainComp.m_WeaponInfo, new UnityEngine.Vector2(52f, 65f), -260f);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_square_huanqiang, true);
                ReSetPassTime(ChangeWeapon);
                UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "TeachTips_oldTeach_801" }, delegate () { FinishAllPlayingTriggerTeach(string.Empty); }, ChangeWeapon.teachName, true, ShowUITextType.TypingEffectShow);
            });
            AddTeachListener("EndTeach", TeachEventType.EnterOnceTrigger, ChangeWeapon, delegate ()
            {
                UITeach_Sheld.SetActive(ChangeWeaponWrapper, false);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_square_huanqiang, false);
                UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, ChangeWeapon.teachName);
                FinishAllPlayingTriggerTeach(ChangeWeapon.teachName);
            });
            #endregion
            #region 13 趴蹲教学
            // Two separate pooled wrappers, one over the lying button and one over the crouch
            // button, both captured so EndTeach can switch both off.
            TeachWrapper paWrapper = null;
            TeachWrapper dunWrapper = null;
            AddTeachListener("StartTeach", TeachEventType.EnterOnceTrigger, PlayerBehaviour, delegate ()
            {
                paWrapper = TeachPoolManager.Instance.GetTeachWrapper(TeachWrapperType.Button);
                UITeach_Sheld.SetActive(paWrapper, true);
                UITeach_Sheld.SetScaleAndPosByOneBtn(paWrapper, uiPvp1.mainComp.m_LyingBtn);//趴按钮
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_pa_warning, true, ("TeachBtn_pa"));
                dunWrapper = TeachPoolManager.Instance.GetTeachWrapper(TeachWrapperType.Button);
                UITeach_Sheld.SetActive(dunWrapper, true);
                UITeach_Sheld.SetScaleAndPosByOneBtn(dunWrapper, uiPvp1.mainComp.m_SquatBtn);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_dun_warning, true, ("TeachBtn_dun"));
                ReSetPassTime(PlayerBehaviour);
                UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "TeachTips_oldTeach_901" }, delegate () { FinishAllPlayingTriggerTeach(string.Empty); }, PlayerBehaviour.teachName, true, ShowUITextType.TypingEffectShow);
            });
            AddTeachListener("EndTeach", TeachEventType.EnterOnceTrigger, PlayerBehaviour, delegate ()
            {
                UITeach_Sheld.SetActive(dunWrapper, false);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_pa_warning, false);
                UITeach_Sheld.SetActive(paWrapper, false);
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_dun_warning, false);
                UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, PlayerBehaviour.teachName);
                FinishAllPlayingTriggerTeach(PlayerBehaviour.teachName);
            });
            #endregion
            #region 14 打开小地图教学
            // SmallMap uses no pooled wrapper; it only toggles m_map_tishi and the tip.
            AddTeachListener("StartTeach", TeachEventType.EnterOnceTrigger, SmallMap, delegate ()
            {
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_map_tishi, true);
                ReSetPassTime(SmallMap);
                UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "TeachTips_oldTeach_1001" }, delegate () { FinishAllPlayingTriggerTeach(string.Empty); }, SmallMap.teachName, true, ShowUITextType.TypingEffectShow);
            });
            AddTeachListener("EndTeach", TeachEventType.EnterOnceTrigger, SmallMap, delegate ()
            {
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_map_tishi, false);
                UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, SmallMap.teachName);
                FinishAllPlayingTriggerTeach(SmallMap.teachName);
            });
            #endregion
            #region 15 安全区和电磁区规则教学
            AddTeachListener("CheckTeach", TeachEventType.Update, CirCleRule, delegate ()
            {
                // Polled every Update once the check is started; when the max-map controller's
                // selected page is "打开大地图" the step is started.
                if (uiPvp1.mainComp.m_C_maxMap.selectedPage == "打开大地图")//监听打开地图完成任务
                {
                    // Fires on every frame the page stays selected, each time with 15.0f; repeats
                    // are left to TeachManager.
                    TeachTrigger(E_TeachStepState.StartTeach, CirCleRule, 15.0f);
                }
            });
            AddTeachListener("StartTeach", TeachEventType.EnterOnceTrigger, CirCleRule, delegate ()
            {
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_circle_guang, true);
                uiPvp1.mainComp.m_circle_guang.SetPivot(0.5f, 0.5f, true);
                // Side length is 1.8 times the safe-zone radius, so a radius of 100 gives a 180 by
                // 180 highlight; it is set once when the step starts.
                uiPvp1.mainComp.m_circle_guang.SetSize(NBattle.BattleInfo.SecurityCircle.m_radius * 1.8f, NBattle.BattleInfo.SecurityCircle.m_radius * 1.8f);
                ReSetPassTime(CirCleRule);
                // Uses a different overload from the other steps: two tip keys shown in sequence
                // and the value 7, with no typing-effect flag.
                UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "TeachTips_oldTeach_2001", "TeachTips_oldTeach_2002" }, delegate () { FinishAllPlayingTriggerTeach(); }, 7, CirCleRule.teachName);
            });
            // An Update listener registered under "StartTeach", which keeps the highlight aligned
            // with the map while it is panned or zoomed.
            AddTeachListener("StartTeach", TeachEventType.Update, CirCleRule, delegate ()
            {
                // The transform of the innermost map display object; its scale and position map
                // safe-zone coordinates onto the map.
                UnityEngine.Transform x = uiPvp1.mainComp.m_map.m_map.m_map.displayObject.gameObject.transform;
                // Example: m_pos.x 200, scale 0.5 and localPosition.x 30 give l = 200 * 0.5 + 30 =
                // 130.
                float l = NBattle.BattleInfo.SecurityCircle.m_pos.x * x.localScale.x + x.localPosition.x;//计算世界坐标X
                // Y subtracts localPosition.y instead of adding it: m_pos.y 100, scale 0.5 and
                // localPosition.y 20 give t = 50 - 20 = 30.
                float t = NBattle.BattleInfo.SecurityCircle.m_pos.y * x.localScale.y - x.localPosition.y;//计算世界坐标Y
                // Re-parents the highlight under the map every frame, so l and t are applied in
                // that parent's coordinate space.
                uiPvp1.mainComp.m_map.m_map.AddChild(uiPvp1.mainComp.m_circle_guang);
                UnityEngine.Vector3 newPos = new UnityEngine.Vector3(l, t, 0);
                uiPvp1.mainComp.m_circle_guang.position = newPos;
                // Divides by the fixed 0.703125, so a map scale of 0.703125 gives a highlight
                // scale of 1 and 1.40625 gives 2.
                uiPvp1.mainComp.m_circle_guang.SetScale(x.localScale.x / 0.703125f, x.localScale.y / 0.703125f);
            });
            AddTeachListener("EndTeach", TeachEventType.EnterOnceTrigger, CirCleRule, delegate ()
            {
                UITeach_Sheld.SetActive(uiPvp1.mainComp.m_circle_guang, false);
                UITeach_Sheld.HidUI_TeachTips(ui_Teeacher_tips, CirCleRule.teachName);
                FinishAllPlayingTriggerTeach(CirCleRule.teachName);
            });
            #endregion
        }
        # endregion


        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Releases the tutorial track first, then detaches OnEvent; this also runs when the
            // constructor returned early and never subscribed.
            DisposeTeach();//释放教学
            NEventSystem.UI.DelListener(OnEvent);
        }

        /// <summary>
        /// UI消息触发器
        /// </summary>
        private void OnEvent(EventKey key, params object[] event_data)
        {
            // On an HP refresh, picks the healing step from HP and the item in the first drugs
            // slot.
            if (key.Equal(EventKeyUI.RefreshBlood))
            {
                // HP from 70 up to 99 only considers the painkiller step, and only when the first
                // slot holds template 60101 or 60201.
                if (NBattle.BattleInfo.HP >= 70 && NBattle.BattleInfo.HP < 100)
                {
                    if (uiPvp1.mainComp.m_DrugsShortcutBar.FirstTemplateID == 60101 || uiPvp1.mainComp.m_DrugsShortcutBar.FirstTemplateID == 60201)
                    {
                        TeachTrigger(E_TeachStepState.StartTeach, UseAnodyne, 8.0f);
                    }
                }
                else if (NBattle.BattleInfo.HP < 70 && uiPvp1.mainComp.m_DrugsShortcutBar.FirstTemplateID != 0)
                {
                    // Below 70 HP with a non-empty slot: template 60101 or 60201 starts the
                    // painkiller step and any other item the bandage step, e.g. HP 40 with 60101
                    // gives the painkiller step.
                    if (uiPvp1.mainComp.m_DrugsShortcutBar.FirstTemplateID == 60101 || uiPvp1.mainComp.m_DrugsShortcutBar.FirstTemplateID == 60201)
                    {
                        TeachTrigger(E_TeachStepState.StartTeach, UseAnodyne, 8.0f);
                    }
                    else
                    {
                        TeachTrigger(E_TeachStepState.StartTeach, UseBandage, 8.0f);
                    }
                }
            }
            if (key.Equal(EventKeyUI.TeachQuickItemEvent))
            {
                // Value 5 closes the consumable guides and 6 the throwable guide; other values are
                // ignored. The cast assumes event_data[0] is a boxed int.
                if ((int)event_data[0] == 5)
                {
                    CloseConsumableGuide();
                }
                else if ((int)event_data[0] == 6)
                {
                    CloseThrowableGuide();
                }
            }

            if (key.Equal(EventKeyUI.AddItem))
            {
                // The first value is the template ID used to pick a category; the second is read
                // as a count.
                int action = (int)event_data[0];
                int num = (int)event_data[1];
                // Both bounds are exclusive: 65000 counts as a consumable, while exactly 60000 or
                // 70000 match neither branch.
                if (action < 70000 && action > 60000)//消耗品类型
                {
                    if (NBattle.BattleInfo.HP >= 70 && NBattle.BattleInfo.HP < 100)
                    {
                        // An empty first drug slot (ID 0) returns from OnEvent at once, so the
                        // later key checks in this call are skipped too.
                        if (uiPvp1.mainComp.m_DrugsShortcutBar.FirstTemplateID == 0)
                        {
                            return;
                        }
                        else if (uiPvp1.mainComp.m_DrugsShortcutBar.FirstTemplateID == 60101 || uiPvp1.mainComp.m_DrugsShortcutBar.FirstTemplateID == 60201)
                        {
                            TeachTrigger(E_TeachStepState.StartTeach, UseAnodyne, 8.0f);
                        }
                    }
                    else if (NBattle.BattleInfo.HP < 70)
                    {
                        // Same empty-slot early return as above; below 70 HP the choice between
                        // painkiller and bandage then follows the RefreshBlood rules.
                        if (uiPvp1.mainComp.m_DrugsShortcutBar.FirstTemplateID == 0)
                        {
                            return;
                        }
                        else if (uiPvp1.mainComp.m_DrugsShortcutBar.FirstTemplateID == 60101 || uiPvp1.mainComp.m_DrugsShortcutBar.FirstTemplateID == 60201)
                        {
                            TeachTrigger(E_TeachStepState.StartTeach, UseAnodyne, 8.0f);
                        }
                        else
                        {
                            TeachTrigger(E_TeachStepState.StartTeach, UseBandage, 8.0f);
                        }
                    }
                }
                else if (action > 70000 && action < 80000)//投掷物
                {
                    // Any template strictly between 70000 and 80000 starts the throwable step,
                    // whatever the HP.
                    TeachTrigger(E_TeachStepState.StartTeach, UseAntitank, 8.0f);
                }
            }
            if (key.Equal(EventKeyUI.RefreshEquipItem))
            {
                // A non-zero template in the off-hand equip slot means a second weapon is present,
                // which starts the weapon-switch step.
                if (NBattle.BattleInfo.GetEquipTemplateID(NConst.EEquipPos.EQUIP_TYPE_OFFHAND) != 0)
                {
                    TeachTrigger(E_TeachStepState.StartTeach, ChangeWeapon, 8.0f);
                }
            }
            if (key.Equal(EventKeyUI.TeachBtnEvent))
            {
                // Compares the event's first value as text; only "ChangeWeapon" ends that step
                // here.
                if (event_data[0].ToString() == "ChangeWeapon")
                {
                    TeachTrigger(E_TeachStepState.EndTeach, ChangeWeapon);
                }
            }
            if (key.Equal(EventKeyUI.CircleData))
            {
                // Only circle data whose first value is 0 starts these steps; other values are
                // ignored.
                if ((int)event_data[0] == 0)
                {
                    // Starts the small map step and, in the same call, the CirCleRule update
                    // check, which then waits for the big map to be opened.
                    TeachTrigger(E_TeachStepState.StartTeach, SmallMap, 6.0f);//玩家刷新圈圈后触发 延迟6秒
                    TeachTrigger(E_TeachStepState.CheckTeach, CirCleRule, -1f);
                }
            }
            if (key.Equal(EventKeyUI.TakeOffPlaneStatus))
            {
                // A status of -1 ends every playing trigger teach with an empty filter.
                if ((int)event_data[0] == -1)//玩家跳伞了 => 统一关闭所有提示教学
                {
                    FinishAllPlayingTriggerTeach();
                }
            }
            if (key.Equal(EventKeyUI.LocalDeathMessage))
            {
                // Death ends every playing trigger teach the same way as leaving the plane.
                FinishAllPlayingTriggerTeach();//玩家死亡 => 统一关闭所有提示教学
            }
        }
    }
}
