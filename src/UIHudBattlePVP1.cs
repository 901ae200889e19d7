/*
 * Turns touch input on the battle HUD into UserInputManager calls and mirrors battle state back
 * onto the HUD. OnInit sets up the window. It creates the two joysticks and binds each action
 * button. It instantiates the screen effects and builds the map, ruler, circle bar, supply box and
 * team widgets, and OnUpdate ticks those widgets every frame. Battle-side changes arrive as events
 * on NEventSystem.UI, and OnEvent routes them to handlers for pickups, health, the kill feed,
 * parachute phases, teammates and spectating. m_showMember is shared by the maps, ruler, circle
 * bar and distance markers. Auto-run and manual movement coordinate through m_AutoRuning,
 * m_ManualMove, m_CanManualMove and UserInputManager.m_MovingStop.
 */
using FairyGUI;
using NFramework;
using NBattle;
using NUIExport.hudBattlePVP1;
using NUIInternal;
using NConfig;
using UnityEngine;
using System.Collections.Generic;
using NewPlayerTeach;
using NEventSystem;
using YomeToolSpace;
using NUIExport.funcBag;
using NBattle.NEquipment;
using UI_timer = NUIInternal.UI_timer;
using UI_PropsBar = NUIInternal.UI_PropsBar;
using UI_CircleBar = NUIInternal.UI_CircleBar;
using UI_TipsInfo = NUIInternal.UI_TipsInfo;
using UI_Pickup_items = NUIInternal.UI_Pickup_items;

/// <summary>
/// Battle HUD window built on UIWindowTemplate with the hudBattlePVP1 main component. The
/// constructor publishes the live instance through the static inst field.
/// </summary>
public class UIHudBattlePVP1 : UIWindowTemplate<UIHudBattlePVP1, NUIExport.hudBattlePVP1.UI_main>
{
    #region 声明

    /// <summary>
    /// 设置战斗HUD在world的位置，为了能遮挡角色脚下的光效，每次加载完HUD都会被重置
    /// </summary>
    private const float HudX = -0.238f;
    private const float HudY = 2f;
    private const float HudZ = 0f;
    private const float Name = 2.2f;

    /// <summary>
    /// Set when the throwable button is pressed and cleared when it is released. The Pull and Cast
    /// requests are therefore sent once per touch, as a matched pair, even if begin or end fires
    /// again.
    /// </summary>
    private bool m_GreandeButtonEnable = false;

    /// <summary>
    /// Assigned in the constructor, so it refers to the most recently constructed HUD.
    /// </summary>
    public static UIHudBattlePVP1 inst;

    /// <summary>
    /// 1 means the help button offers help, and 0 means a rescue is running and the button offers
    /// cancel. OnClickHelpBtn flips it, and the HelpButtn event resets it to 1 when the button's
    /// page becomes "disapper".
    /// </summary>
    private int helpBtnState = 1;

    private Joystick m_LeftMoveDirJoystick;/// <summary>
                                           /// 左摇杆移动控制
                                           /// </summary>

    private Joystick m_RightSightDirJoystick;  /// <summary>
                                               /// 右摇杆 视角移动控制
                                               /// </summary>

    private SceneObjectCharacter m_CharacterController; /// <summary>
                                                        /// 角色控制器
                                                        /// </summary>

    private Vector3 m_CharacterPos = Vector3.zero;
    private Vector3 m_CharactereulerAngles = Vector3.zero;
    private GameObject mainCamera;
    /// <summary>
    /// Hit particle effect, instantiated hidden in OnInit. A reduce health event activates and
    /// plays it, and opening the bag hides it.
    /// </summary>
    private ParticleSystem m_xueji_pingmu;
    /// <summary>
    /// Circle screen effect, created inactive in OnInit and handed to UI_BigMap.
    /// OnPopLeaveWindowStack deactivates it when the HUD leaves the window stack.
    /// </summary>
    private GameObject m_duquan_pinmu;

    private UI_BloodBar m_bloodBar; /// <summary>
                                    /// HUD 血量 控制 
                                    /// </summary>

    private UI_BloodBar m_watchFightBloodBar;       // 观战血量

    private UI_PropsBar m_propBar; /// <summary>
                                   /// 自动补血 
                                   /// </summary>

    private UI_timer m_timer; /// <summary>
                              /// 游戏计时
                              /// </summary>

    private UI_TipsInfo m_tipsInfo;  /// <summary>
                                     /// 击杀提示
                                     /// </summary>


    private UI_BigMap m_bigMap; /// <summary>
                                /// 地图
                                /// </summary>


    private UI_SmallMap m_smallMap; /// <summary>
                                    /// 小地图
                                    /// </summary>


    private UI_Ruler m_ruler; /// <summary>
                              /// 测距
                              /// </summary>


    private UI_CircleBar m_circleBar; /// <summary>
                                      /// 跑毒倒计时
                                      /// </summary>

    private Dictionary<string, UI_team_blood> m_membersItems = new Dictionary<string, UI_team_blood>();   /// <summary>
                                                                                                          /// 队友各项信息
                                                                                                          /// </summary>

    private Dictionary<string, UI_direction_meter> m_ditanceDic = new Dictionary<string, UI_direction_meter>();

    private UI_PhoneState ui_PhoneState;

    /// <summary>
    /// Created in OnInit with the CircleGuide setting, ticked in OnUpdate and disposed in
    /// OnDisposed.
    /// </summary>
    private UI_CircleGuide ui_circleGuide;

    /// <summary>
    /// Created unconditionally in OnInit, but every handler still null-checks it before it triggers
    /// or closes a teaching step.
    /// </summary>
    private UI_BattlePvpTeach ui_battlePvpTeach;

    /// <summary>
    /// Created in OnInit only when TeachManager reports NewPlayerTeach mode. Otherwise
    /// onClickPickUpListItem may later take it from TeachManager.UI_newPlayerTeach.
    /// </summary>
    private UI_BattleNewPlayerTeach ui_newPlayerTeach;

    /// <summary>
    /// Resting positions of the two draggable fire buttons, captured in OnInit before dragging is
    /// enabled. The touch-end handlers put the buttons back here after the finger has dragged them.
    /// </summary>
    private Vector3 m_fireBtnPos;
    private Vector3 m_FireBtn3Pos;

    private UI_SupplyBox ui_supplyBox;

    /// <summary>
    /// True while auto-run holds forward motion. OnUpdate then sends Move(0,0,1) each frame until
    /// it sees UserInputManager.m_MovingStop.
    /// </summary>
    private bool m_AutoRuning = false;

    /// <summary>
    /// Team member whose view the HUD shows. At start this is the local player, and after
    /// WathcFightView it is the spectated teammate. Maps, ruler and circle bar follow it, and
    /// distance markers are measured from its character.
    /// </summary>
    private BattleTeamItemData m_showMember;

    /// <summary>
    /// True from the first left-stick move until the stick is released.
    /// </summary>
    private bool m_ManualMove = false;
    /// <summary>
    /// Cleared when auto-run is switched on while the left stick is held, so that same drag cannot
    /// cancel the auto-run. It is set back to true on stick release or when auto-run is turned off.
    /// </summary>
    private bool m_CanManualMove = true;

    /// <summary>
    /// Fetches the real-time speech instance from YMTalkManager on first use and caches it in
    /// ymRealTimeSpeech. Later reads reuse that object.
    /// </summary>
    YMRealTimeSpeech m_ymRealTimeSpeech
    {
        get
        {
            if (ymRealTimeSpeech == null)
            {
                ymRealTimeSpeech = (YMRealTimeSpeech)NFramework.YMTalkManager.GetYmTalkInst(YMTalkType.RealTimeSpeech);
            }
            return ymRealTimeSpeech;
        }
    }

    private YMRealTimeSpeech ymRealTimeSpeech;

    /// <summary>
    /// Settings window created lazily by the setup button. Its close button only hides it, and
    /// Dispose releases it.
    /// </summary>
    private UISetup uiSetup;

    [System.NonSerialized]
    private int pwd_index = 0;
    [System.NonSerialized]
    private int[] pwd_keys = new int[]
    {
            273   , 273   , 274   , 274   , 276   , 275   , 276   , 275   , 98  , 97
        //!Keys.Up,!Keys.Up,!Keys.Down,!Keys.Down,!Keys.Left,!Keys.Right,!Keys.Left,!Keys.Right,!Keys.B ,!Keys.A
    };
    [System.NonSerialized]
    private bool pwd_sticky = false;
    #endregion

    #region 初始化

    /// <summary>
    /// Registers the hudBattlePVP1 and UITeaching packages with scene lifetime, so their assets are
    /// available when the main component is created.
    /// </summary>
    public UIHudBattlePVP1() : base(NUIExport.hudBattlePVP1.UI_main.CreateInstance, ELifeScope.Scene)
    {
        NFramework.UIManager.AddPackage("hudBattlePVP1", ELifeScope.Scene);
        NFramework.UIManager.AddPackage("UITeaching", ELifeScope.Scene);
        inst = this;
    }

    /// <summary>
    /// Tells FairyGUI to build UI_Pickup_items for that package item. Pickup list rows can then be
    /// cast to UI_Pickup_items in AddPickUpItem, UpdatePickUpCount, RmPickUpItem and the click
    /// handler.
    /// </summary>
    static UIHudBattlePVP1()
    {
        UIObjectFactory.SetPackageItemExtension("ui://d39c1qv4yg3i3s", typeof(UI_Pickup_items)); // 拾取道具
    }

    /// <summary>
    /// 构造函数，等同Load
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();

        // OnDisposed calls DelListener for the same handler.
        NEventSystem.UI.AddListener(new NEventSystem.OnEvent(OnEvent));

        ui_battlePvpTeach = new UI_BattlePvpTeach(this);

        // The new-player teaching helper starts immediately, before any controls are wired.
        if (TeachManager.CurTeachPlayerType == TeachPlayerType.NewPlayerTeach)
        {
            ui_newPlayerTeach = new UI_BattleNewPlayerTeach(this);
            ui_newPlayerTeach.StartNewPlayerTeach();
        }
        // Left stick in RelativeCenter mode with radius correction off and an 80 radius limit.
        // Drags go to OnLeftMoveDirJoystickMove and release goes to OnLeftMoveDirJoystickEnd. Its
        // accelerate deviation is changed later by the squat and lying buttons.
        JoystickData _dataLeftMoveDir = new JoystickData();
        _dataLeftMoveDir.m_radiusCorrecting = false;
        _dataLeftMoveDir.m_max_radius = 80;
        _dataLeftMoveDir.m_touchArea = mainComp.m_leftJoystick;
        _dataLeftMoveDir.m_btnJoystickMove = mainComp.m_leftJoystick.m_circle;
        _dataLeftMoveDir.m_imgJoystickMove = mainComp.m_leftJoystick.m_circle.m_circle;
        _dataLeftMoveDir.m_imgJoystickArrow = mainComp.m_leftJoystick.m_arrow;
        _dataLeftMoveDir.m_imgJoystickCenter = mainComp.m_leftJoystick.m_center;
        _dataLeftMoveDir.m_mode = JoystickData.EJoystickMode.RelativeCenter;
        _dataLeftMoveDir.m_left = true;
        m_LeftMoveDirJoystick = new Joystick(_dataLeftMoveDir);
        m_LeftMoveDirJoystick.OnMove.Add(OnLeftMoveDirJoystickMove);
        m_LeftMoveDirJoystick.OnEnd.Add(OnLeftMoveDirJoystickEnd);
        // Right stick in MoveDelta mode over the right touch area turns the view. Several buttons
        // forward their touch begin and end to it, so a finger that presses those buttons can also
        // steer the camera.
        JoystickData _dataRightSightDir = new JoystickData();
        _dataRightSightDir.m_touchArea = mainComp.m_rightJoystick;
        _dataRightSightDir.m_mode = JoystickData.EJoystickMode.MoveDelta;
        _dataRightSightDir.m_left = false;
        m_RightSightDirJoystick = new Joystick(_dataRightSightDir);
        m_RightSightDirJoystick.OnMove.Add(OnRightSightDirJoystickMove);
        m_RightSightDirJoystick.OnEnd.Add(OnRightSightDirJoystickEnd);
        
        // The HUD binds to the local player once, here. Every later stance and fire check reads
        // this character even while spectating. The scope toggle controller is handed to its IK
        // component.
        m_CharacterController = SceneObjectManager.LocalPlayer;
        m_CharacterController.IKComp.SetOCMirrorController(mainComp.m_C_openscope);

        mainCamera = NCamera.BattleMainCamera.inst.gameObject;

        // Loaded from Resources, instantiated and hidden. It is then wrapped in a GoWrapper so
        // FairyGUI renders the particle object inside the kouxueTexiao holder.
        GameObject go_pingmu = Resources.Load("Prefab/Effects/duquan_output/xueji_pingmu") as GameObject;
        go_pingmu = GameObject.Instantiate(go_pingmu) as GameObject;
        go_pingmu.SetActive(false);
        mainComp.m_kouxueTexiao.SetNativeObject(new GoWrapper(go_pingmu));
        m_xueji_pingmu = go_pingmu.GetComponent<ParticleSystem>();

        // The injury indicator prefab is instantiated, and its singleton is initialised with this
        // HUD.
        GameObject parent = Resources.Load("Prefab/InjurryIndication/InjurryIndication") as GameObject;
        parent = GameObject.Instantiate(parent) as GameObject;
        InjuryIndication._Instance.Init(this);

        // Same GoWrapper pattern as the hit effect. The circle effect stays inactive until
        // something else activates it.
        GameObject go_dutuan = Resources.Load("Prefab/Effects/duquan_output/duquan_pingmu") as GameObject;
        m_duquan_pinmu = GameObject.Instantiate(go_dutuan) as GameObject;
        m_duquan_pinmu.SetActive(false);
        mainComp.m_duquanTexiao.SetNativeObject(new GoWrapper(m_duquan_pinmu));

        UserInputManager.Target.SetSight(mainComp.m_Sight);

        // Voice controls start in the state that matches whether speech has already joined a
        // channel. SettingYMVocie(false) hides the mic and speaker buttons.
        SettingYMVocie(m_ymRealTimeSpeech.IsJoin);

        // Runs after SettingYMVocie, so in non-single modes the mic and speaker buttons are shown
        // again even when voice has not joined.
        if (BattleInfo.BattleMode != EBattleMode.Single)
        {
            mainComp.m_mic.visible = true;
            mainComp.m_speaker.visible = true;
        }

        mainComp.m_clrcledis.visible = false;
        ui_circleGuide = new UI_CircleGuide(mainComp.m_clrcledis, SettingData.settingData.CircleGuide);

        // From standing, the jump button jumps. From squat or lying, it clears that stance
        // button's selected look and calls the same Squat or Lying toggle instead of jumping.
        // Dying or mid-grenade states ignore the tap.
        mainComp.m_jumpBtn.m_C_action.selectedIndex = 0;
        mainComp.m_jumpBtn.onTouchBegin.Add(() =>
        {
            if (this.m_CharacterController.IsDying)
            {
                return;
            }
            if (m_CharacterController.IsGrenadePullState() || m_CharacterController.IsGrenadeCastState())
            {
                return;
            }
            if (this.m_CharacterController.M_Animationtype == AnimationType.Stand)
            {
                UserInputManager.Jump();
            }
            else if (this.m_CharacterController.M_Animationtype == AnimationType.Squat)
            {
                this.mainComp.m_SquatBtn.m_c_select.selectedIndex = 0;
                UserInputManager.Squat();
            }
            else if (this.m_CharacterController.M_Animationtype == AnimationType.Lying)
            {
                this.mainComp.m_LyingBtn.m_c_select.selectedIndex = 0;
                UserInputManager.Lying();
            }
        });

        // The three stance buttons become touchable again only when their progress bar value
        // reaches exactly 100.
        mainComp.m_jumpBtn.m_bar.onChanged.Add((FairyGUI.EventContext context) =>
        {
            if ((double)context.data == 100)
            {
                mainComp.m_jumpBtn.touchable = true;
            }

        });

        mainComp.m_SquatBtn.m_C_action.selectedIndex = 1;
        // The teaching trigger runs before the dying and jump or grenade guards, so even a blocked
        // tap restarts that teaching step.
        mainComp.m_SquatBtn.onTouchBegin.Add((FairyGUI.EventContext context) =>
        {
            if (ui_battlePvpTeach != null)
            {
                this.ui_battlePvpTeach.ClosePlayerBehaviour();
                this.ui_battlePvpTeach.TeachTrigger(E_TeachStepState.StartTeach, this.ui_battlePvpTeach.PlayerBehaviour, 6f);
            }
            if (this.m_CharacterController.IsDying)
            {
                return;
            }
            if (this.m_CharacterController.IsJump || this.m_CharacterController.IsGrenadePullState() || this.m_CharacterController.IsGrenadeCastState() || this.m_CharacterController.IsGrenadePutbackState())
            {
                return;
            }
            // Squat from lying clears the lying button. The squat button's selected state mirrors
            // the new stance: 0 when leaving squat, 1 when entering it.
            if (this.m_CharacterController.M_Animationtype == AnimationType.Lying)
            {
                this.mainComp.m_LyingBtn.m_c_select.selectedIndex = 0;
            }

            if (this.m_CharacterController.M_Animationtype == AnimationType.Squat)
            {
                this.mainComp.m_SquatBtn.m_c_select.selectedIndex = 0;
            }
            else
            {
                // Entering squat restores the left stick's accelerate deviation to 45. Going prone
                // sets it to 0.
                this.m_LeftMoveDirJoystick.m_dataJoystick.m_accelerate_deviation = 45;
                this.mainComp.m_SquatBtn.m_c_select.selectedIndex = 1;
            }
            UserInputManager.Squat();
        });

        mainComp.m_SquatBtn.m_bar.onChanged.Add((FairyGUI.EventContext context) =>
        {
            if ((double)context.data == 100)
            {
                mainComp.m_SquatBtn.touchable = true;
            }

        });

        mainComp.m_LyingBtn.m_C_action.selectedIndex = 2;
        // Lying is refused during auto-fire aim, dying, a grenade pull or cast, a jump, or while
        // SwitchModel is anything but -1.
        mainComp.m_LyingBtn.onTouchBegin.Add(() =>
        {
            if (UserInputManager.AimAutoFireState)
            {
                return;
            }
            if (this.m_CharacterController.IsDying)
            {
                return;
            }
            if (m_CharacterController.IsGrenadePullState() || m_CharacterController.IsGrenadeCastState())
            {
                return;
            }
            if (this.m_CharacterController.IsJump || this.m_CharacterController.SwitchModel != -1)
            {
                return;
            }
            if (ui_battlePvpTeach != null)
            {
                this.ui_battlePvpTeach.ClosePlayerBehaviour();
                this.ui_battlePvpTeach.TeachTrigger(E_TeachStepState.StartTeach, this.ui_battlePvpTeach.PlayerBehaviour, 6f);
            }
            if (this.m_CharacterController.M_Animationtype == AnimationType.Squat)
            {
                this.mainComp.m_SquatBtn.m_c_select.selectedIndex = 0;
            }

            if (this.m_CharacterController.M_Animationtype == AnimationType.Lying)
            {
                // Leaving prone restores deviation 45 and unselects the button. Going prone sets
                // deviation 0 and selects it.
                this.m_LeftMoveDirJoystick.m_dataJoystick.m_accelerate_deviation = 45;
                this.mainComp.m_LyingBtn.m_c_select.selectedIndex = 0;
            }
            else
            {
                this.m_LeftMoveDirJoystick.m_dataJoystick.m_accelerate_deviation = 0;
                this.mainComp.m_LyingBtn.m_c_select.selectedIndex = 1;
            }
            UserInputManager.Lying();
        });

        mainComp.m_LyingBtn.m_bar.onChanged.Add((FairyGUI.EventContext context) =>
        {
            if ((double)context.data == 100)
            {
                mainComp.m_LyingBtn.touchable = true;
            }

        });

        m_fireBtnPos = mainComp.m_fireBtn.position;
        m_FireBtn3Pos = mainComp.m_fireBtn3.position;

        // Both fire buttons are draggable so the thumb can slide. The saved positions let the
        // touch-end handlers undo the drag.
        mainComp.m_fireBtn.draggable = true;
        mainComp.m_fireBtn3.draggable = true;

        mainComp.m_fireBtn.visible = false;
        mainComp.m_fireBtn.m_C_action.selectedIndex = 4;
        // Starts aim-and-auto-fire only when a weapon is held, no bolt cycle is running and the
        // see-you button is not being touched. The touch is always passed to the right stick, so
        // the same finger steers the view.
        mainComp.m_fireBtn.onTouchBegin.Add((FairyGUI.EventContext context) => // 自动开火
        {
            if (this.m_CharacterController.IsDying)
            {
                return;
            }
            if (this.m_CharacterController.IsGrenadePullState() || this.m_CharacterController.IsGrenadeCastState())
            {
                return;
            }
            if (!SceneObjectManager.LocalPlayer.m_IsBolting && SceneObjectManager.LocalPlayer.m_CompEquip.CurWeapon != null)
            {
                mainComp.m_btnSeeYou.isFireBtnDown = true;
                if (!mainComp.m_btnSeeYou.isTounch)
                {
                    this.m_CharacterController.m_InAutoShoot = true;
                    UserInputManager.StartAimAndAutoFire();
                }
            }
            this.m_RightSightDirJoystick.OnTouchDown(context);
        });
        // Release returns the button to its resting place, ends auto-fire and releases the right
        // stick. These steps run even if the press did not start firing.
        mainComp.m_fireBtn.onTouchEnd.Add((FairyGUI.EventContext context) =>
        {
            mainComp.m_fireBtn.position = m_fireBtnPos;
            mainComp.m_btnSeeYou.isFireBtnDown = false;
            UserInputManager.EndAimAndAutoFire();
            this.m_RightSightDirJoystick.OnTouchUp(context);
        });


        // Locals captured by the manual fire handlers that keep the two buttons exclusive. While
        // fireBtn3 is held, fireBtn2's begin and end are ignored. While fireBtn2 is held,
        // fireBtn3's begin is ignored.
        bool touchBtn2 = false;
        bool touchBtn3 = false;

        mainComp.m_fireBtn2.onTouchBegin.Add((FairyGUI.EventContext context) => // 手动开火
        {
            if (touchBtn3)
            {
                return;
            }
            // The flag is raised before the weapon and state checks, so the other button stays
            // locked until this touch ends, even if nothing fires.
            touchBtn2 = true;
            if (UserInputManager.Target.Target.m_CompEquip.CurWeapon != null)
            {
                if (this.m_CharacterController.IsDying)
                {
                    return;
                }
                if (this.m_CharacterController.IsGrenadePullState() || this.m_CharacterController.IsGrenadeCastState())
                {
                    return;
                }
                mainComp.m_btnSeeYou.isFireBtnDown = true;
                // Fire starts only if the see-you button is not already being touched. In that
                // case the character is flagged as firing and made to aim.
                if (!mainComp.m_btnSeeYou.isTounch)
                {
                    this.m_CharacterController.m_FireState = true;
                    UserInputManager.ManualFireStart();
                    this.m_CharacterController.AimAt();
                }

                // Manual firing cancels auto-run. The toggle is deselected and movement is asked
                // to stop, which OnUpdate turns into a zero move.
                if (mainComp.m_autoRun.selected)
                {
                    mainComp.m_autoRun.selected = false;
                    if (!UserInputManager.m_MovingStop)
                    {
                        UserInputManager.m_MovingStop = true;
                    }
                }
            }
            else
            {
                return;
            }
        });
        mainComp.m_fireBtn2.onTouchEnd.Add((FairyGUI.EventContext context) =>
        {
            if (touchBtn3)
            {
                return;
            }
            mainComp.m_btnSeeYou.isFireBtnDown = false;
            UserInputManager.ManualFireEnd();
            this.m_CharacterController.UnAimAt();
            touchBtn2 = false;
        });


        mainComp.m_fireBtn3.onTouchBegin.Add((FairyGUI.EventContext context) => // 手动开火 与自动开火状态下都可用
        {
            if (touchBtn2)
            {
                return;
            }
            touchBtn3 = true;
            if (UserInputManager.Target.Target.m_CompEquip.CurWeapon != null)
            {
                if (this.m_CharacterController.IsDying)
                {
                    return;
                }
                if (this.m_CharacterController.IsGrenadePullState() || this.m_CharacterController.IsGrenadeCastState())
                {
                    return;
                }
                mainComp.m_btnSeeYou.isFireBtnDown = true;
                if (!mainComp.m_btnSeeYou.isTounch)
                {
                    this.m_CharacterController.m_FireState = true;
                    UserInputManager.ManualFireStart();
                    this.m_CharacterController.AimAt();
                }

                if (mainComp.m_autoRun.selected)
                {
                    mainComp.m_autoRun.selected = false;
                    if (!UserInputManager.m_MovingStop)
                    {
                        UserInputManager.m_MovingStop = true;
                    }
                }
            }
            else
            {
                return;
            }

            // Unlike fireBtn2, this button also drives the right stick. A touch that returned
            // early above never reaches this call.
            this.m_RightSightDirJoystick.OnTouchDown(context);
        });
        mainComp.m_fireBtn3.onTouchEnd.Add((FairyGUI.EventContext context) =>
        {
            mainComp.m_fireBtn3.position = m_FireBtn3Pos;
            mainComp.m_btnSeeYou.isFireBtnDown = false;
            UserInputManager.ManualFireEnd();
            this.m_CharacterController.UnAimAt();
            touchBtn3 = false;
            this.m_RightSightDirJoystick.OnTouchUp(context);
        });


        // Pressing sends a Pull request with the local player's grenade template and grabs the
        // right stick for aiming. Releasing sends Cast. A prone thrower is first stopped with a
        // zero move.
        mainComp.m_ThrowableBtn.onTouchBegin.Add((FairyGUI.EventContext context) =>
        {
            if (!m_GreandeButtonEnable)
            {
                m_GreandeButtonEnable = true;
                UserInputManager.ThrowableNetWork((int)BattleRoleCompThrowable.eThrowableState.Pull, SceneObjectManager.LocalPlayer.m_GrenadeTemplateID, 0, NConst.EEquipPos.EQUIP_TYPE_COL_WEAPON);
                this.m_RightSightDirJoystick.OnTouchDown(context);
            }

        });
        mainComp.m_ThrowableBtn.onTouchEnd.Add((FairyGUI.EventContext context) =>
        {
            if (m_GreandeButtonEnable)
            {
                m_GreandeButtonEnable = false;
                this.m_RightSightDirJoystick.OnTouchUp(context);
                if (this.m_CharacterController.M_Animationtype == AnimationType.Lying)
                {
                    UserInputManager.m_MovingStop = true;
                    UserInputManager.Move(Vector3.zero);
                }
                UserInputManager.ThrowableNetWork((int)BattleRoleCompThrowable.eThrowableState.Cast, SceneObjectManager.LocalPlayer.m_GrenadeTemplateID, 0, NConst.EEquipPos.EQUIP_TYPE_COL_WEAPON);
                // Resets the throwable controller to its first page after the cast.
                mainComp.m_C_Throwable.selectedIndex = 0;
            }
            else { return; }

        });


        // The scope opens only when no bolt cycle or reload is running. The teaching event fires
        // for any tap that passes the dying and grenade guards.
        mainComp.m_AimBtn.onClick.Add(() =>  // 开镜
        {
            if (this.m_CharacterController.IsDying)
            {
                return;
            }
            if (m_CharacterController.IsGrenadePullState() || m_CharacterController.IsGrenadeCastState())
            {
                return;
            }
            if (!SceneObjectManager.LocalPlayer.m_IsBolting && !BattleInfo.isReload)
            {
                UserInputManager.Aim();
            }
            NEventSystem.UI.Trigger(EventKeyUI.TeachBtnEvent, "TelescopeOpen");
        });



        // Hidden until AddPickUpItem adds a row. RmPickUpItem and RmAllPickUpItem hide it again
        // when it is empty.
        mainComp.m_pickupItems.visible = false;
        mainComp.m_pickupItems.onClickItem.Add(onClickPickUpListItem);

        // The team panel only shows outside single mode. RefreshTeamInfoView checks this
        // visibility before it builds rows.
        mainComp.m_team_infor.visible = (BattleInfo.BattleMode == EBattleMode.Single) ? false : true;

        // Blocked during auto-fire aim. Opening the bag also drops the scope and hides the hit
        // effect.
        mainComp.m_backpackBtn.onClick.Add(() =>
        {
            if (UserInputManager.AimAutoFireState)
            {
                return;
            }
            UIManager.ShowWindow(UIfuncBag.CreateInstance(), UIManager.EWindowShowType.Show);
            UserInputManager.UnAim();
            m_xueji_pingmu.gameObject.SetActive(false);
            NEventSystem.UI.Trigger(EventKeyUI.TeachBtnEvent, "CheckBag");
        });
        mainComp.m_opendoor.onClick.Add(() =>
        {
            UserInputManager.DoorInteract();
            if (ui_battlePvpTeach != null)
            {
                ui_battlePvpTeach.TeachTrigger(E_TeachStepState.EndTeach, ui_battlePvpTeach.OpenDoor);
            }
        });

        // The health bar uses a 0–100 scale. It starts full, white and half transparent, and
        // OnBloodChange recolours it as tweens move it.
        m_bloodBar = mainComp.m_bottomInfo.m_bloodBar;
        m_bloodBar.value = 100;
        m_bloodBar.GetChild("bar").asImage.color = Color.white;
        m_bloodBar.alpha = 0.5f;
        m_bloodBar.onChanged.Add(OnBloodChange);
        SetHP(BattleInfo.HP);
        SetRecovery(0);
        // Each change of the recovery bar is written back to BattleInfo.RecoveryHPTime, and
        // RecoveryHP starts its next recovery tween from that value.
        m_bloodBar.m_recoveryBar.onChanged.Add((FairyGUI.EventContext context) => { BattleInfo.RecoveryHPTime = (float)((double)context.data); });
        mainComp.m_bottomInfo.m_recoveryTime.value = 0;
        mainComp.m_bottomInfo.m_recoveryTime.visible = false;

        // Recovery countdown bar. Every value is copied to BattleInfo.RecoveryTime, and when it
        // reaches 0 both it and the recovery icon are hidden.
        mainComp.m_bottomInfo.m_recoveryTime.onChanged.Add((EventContext context) =>
        {
            if ((double)context.data == 0)
            {
                mainComp.m_bottomInfo.m_recoveryTime.visible = false;
                mainComp.m_recoveryIcon.visible = false;
            }
            BattleInfo.RecoveryTime = (float)((double)context.data);
        });
        mainComp.m_recoveryIcon.visible = false;

        m_timer = new UI_timer(mainComp.m_timer);

        // The props bar helper shares the throwable, props-bar and auto-run controls with this
        // window.
        m_propBar = new UI_PropsBar(mainComp.m_PropsBar,
            mainComp.m_C_Throwable,
            mainComp.m_C_PropsBar,
            mainComp.m_autoRun,
            mainComp.m_PropsBarBtn);

        // Swaps the click sound to match the toggle state, so the next click plays the close or
        // open sound.
        mainComp.m_PropsBarBtn.onChanged.Add(() =>
        {
            if (mainComp.m_PropsBarBtn.selected)
                mainComp.m_PropsBarBtn.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudBattlePVP1", "Close_Quick")) as AudioClip;
            else
                mainComp.m_PropsBarBtn.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudBattlePVP1", "Alt_Quick")) as AudioClip;
        });
        // During auto-fire aim the props bar is forced hidden and the toggle is cleared. Otherwise
        // the controller page follows the toggle.
        mainComp.m_PropsBarBtn.onClick.Add(() =>
        {
            if (UserInputManager.AimAutoFireState)
            {
                mainComp.m_PropsBarBtn.selected = false;
                mainComp.m_C_PropsBar.selectedPage = "隐藏道具栏";
                return;
            }
            if (mainComp.m_PropsBarBtn.selected)
                mainComp.m_C_PropsBar.selectedPage = "显示道具栏";
            else
                mainComp.m_C_PropsBar.selectedPage = "隐藏道具栏";
        });


        m_tipsInfo = new UI_TipsInfo(mainComp.m_tipsInfo);

        // 系统设置界面显示
        mainComp.m_setupBtn.onClick.Add(() =>
        {
            // The first click creates and shows the settings window and binds its close button to
            // hide it. Later clicks only make it visible again, so there is one instance per HUD.
            if (uiSetup == null)
            {
                uiSetup = UISetup.CreateInstance();
                uiSetup.Show();

                uiSetup.mainComp.GetChild("closeBtn").onClick.Set(() =>
                {
                    uiSetup.visible = false;
                });
            }
            else
            {
                uiSetup.visible = true;
            }
        });

        // Kill and alive labels are localised once here, and the KDInfo event refreshes them.
        mainComp.m_aliveNum.text = BattleInfo.AliveNum.ToString();
        mainComp.m_KDinfo.m_KILL.text = NConfig.Helper.Language("killNum", BattleInfo.KillNum.ToString());
        mainComp.m_KDinfo.m_ALIVE.text = NConfig.Helper.Language("aliveNum", BattleInfo.AliveNum.ToString());
        // The minimap click is ignored during auto-fire aim. Otherwise it switches the map
        // controller to the big-map page and closes the minimap teaching step.
        mainComp.m_miniMap.onClick.Add(() =>
         {
             if (UserInputManager.AimAutoFireState)
             {
                 return;
             }
             ///小地图  点击变成大地图
             mainComp.m_C_maxMap.selectedPage = "打开大地图";
             if (ui_battlePvpTeach != null)
             {
                 this.ui_battlePvpTeach.CloseSmallMapTeach();
             }
         });
        // Keeps the close-map button above the big map's other children.
        mainComp.m_closeMap.sortingOrder = 3;
        mainComp.m_closeMap.onClick.Add(() =>
        {
            if (ui_battlePvpTeach != null)
            {
                this.ui_battlePvpTeach.CloseCircleRuleTeach();
            }
        });


        // The circle bar is given the local character at creation. SetShowMember later repoints
        // it.
        m_circleBar = new UI_CircleBar(mainComp.m_circleBar, m_CharacterController);

        // Parachute controller page 1 means the player may leave the plane, and page 3 means the
        // parachute can be opened. The TakeOffPlaneStatus event sets these pages, and other pages
        // make the button do nothing.
        mainComp.m_ParachuteBtn.onClick.Add(() =>
        {
            if (mainComp.m_C_Parachute.selectedIndex == 1)
            {
                UserInputManager.TakeOffPlane();
                if (this.ui_battlePvpTeach != null)
                {
                    this.ui_battlePvpTeach.TeachTrigger(E_TeachStepState.EndTeach, this.ui_battlePvpTeach.SkyDiviing);
                }
            }
            else if (mainComp.m_C_Parachute.selectedIndex == 3)
            {
                UserInputManager.OpenParachute();
                if (this.ui_battlePvpTeach != null)
                {
                    this.ui_battlePvpTeach.TeachTrigger(E_TeachStepState.EndTeach, this.ui_battlePvpTeach.OpenUmbrella);
                }
            }
        });

        // Holding the accelerate button speeds the descent and also drives the right stick.
        mainComp.m_accelerateBtn.onTouchBegin.Add((FairyGUI.EventContext context) =>
        {
            UserInputManager.FlyDownSpeedUpStart();
            this.m_RightSightDirJoystick.OnTouchDown(context);
        });

        mainComp.m_accelerateBtn.onTouchEnd.Add((FairyGUI.EventContext context) =>
        {
            this.m_RightSightDirJoystick.OnTouchUp(context);
            UserInputManager.FlyDownSpeedUpEnd();
        });


        // When selected, auto-run clears the stop flag, marks the HUD and character as
        // auto-running, closes an open scope and pushes forward. If the left stick is held at that
        // moment, m_CanManualMove becomes false so that drag cannot cancel it. When deselected, it
        // allows manual moves again and requests a stop.
        mainComp.m_autoRun.onChanged.Add(() =>
        {
            if (this.m_CharacterController.IsDying)
            {
                return;
            }
            if (m_CharacterController.IsGrenadePullState() || m_CharacterController.IsGrenadeCastState())
            {
                return;
            }
            if (ui_battlePvpTeach != null)
            {
                ui_battlePvpTeach.TeachTrigger(E_TeachStepState.EndTeach, ui_battlePvpTeach.AutoRun);
            }
            if (mainComp.m_autoRun.selected)
            {
                UserInputManager.m_MovingStop = false;
                m_AutoRuning = true;
                this.m_CharacterController.m_AutoRunning = true;
                if (this.m_CharacterController.m_IsAim && this.m_CharacterController.IKComp.mOpenMirrorState)
                {
                    this.m_CharacterController.IKComp.OCMirror();
                }
                m_CanManualMove = m_ManualMove ? false : true;
                UserInputManager.Move(new Vector3(0, 0, 1));
                UserInputManager.ChangeSpeedDocument();
            }
            else
            {
                m_AutoRuning = false;
                this.m_CharacterController.m_AutoRunning = false;
                m_CanManualMove = true;
                if (!UserInputManager.m_MovingStop)
                {
                    UserInputManager.m_MovingStop = true;
                }
            }
        });
        ui_supplyBox = new UI_SupplyBox(this);

        // Item type codes 5 and 6 mark the drug and grenade shortcut bars. They match the types
        // handled as stackable in onClickPickUpListItem.
        mainComp.m_DrugsShortcutBar.m_ItemType = 5; // 药品快捷栏
        mainComp.m_GrenadeShortcutBar.m_ItemType = 6; // 手雷快捷栏

        mainComp.m_help.selectedPage = "disapper";
        mainComp.m_help_people.onClick.Add(OnClickHelpBtn);

        mainComp.m_guanzhan.selectedPage = "disapper";
        mainComp.m_bake_hall.onClick.Add(OnClickBackHallBtn);
        // Set replaces any earlier change handler, so selecting a name only runs
        // OnClickMemberItem. Clicking the box refreshes the name list first.
        mainComp.m_name_change.onChanged.Set(OnClickMemberItem);
        mainComp.m_name_change.onClick.Add(OnClickMemberBtn);

        // The spectate health bar gets the same initial look as the main bar. Its own change
        // handler leaves BattleInfo.HPTime untouched.
        m_watchFightBloodBar = mainComp.m_bloodBar;
        m_watchFightBloodBar.value = 100;
        m_watchFightBloodBar.GetChild("bar").asImage.color = Color.white;
        m_watchFightBloodBar.alpha = 0.5f;
        m_watchFightBloodBar.onChanged.Add(OnWatchBloodChange);
        SetWatchFightHp(BattleInfo.HP);
        m_watchFightBloodBar.m_recoveryBar.TweenValue(0, 0);
        m_watchFightBloodBar.m_recoveryBar.onChanged.Add((FairyGUI.EventContext context) => { BattleInfo.RecoveryHPTime = (float)((double)context.data); });


        mainComp.m_juli_meter.visible = false;

        // The maps must exist before SetShowMember, which forwards the member to them.
        CreateTeamMap();
        if (BattleInfo.LocalPlayerMember != null)
        {
            SetShowMember(BattleInfo.LocalPlayerMember);
            RefreshTeamMember();
        }

        // Distance markers are only maintained in team modes, from a late-update callback.
        if (BattleInfo.BattleMode != EBattleMode.Single)
            TimeManager.AddLateUpdate(UpdateMemberDistance);
    }

    /// <summary>
    /// Keeps one direction marker per team member from BattleInfo.GetAllMembers. Markers of members
    /// no longer listed are disposed and removed, and kept ones get fresh colour and index. New
    /// members get a hidden marker with a centred pivot, added to the window. UpdateMemberDistance
    /// looks markers up by member name, so each member needs an entry here.
    /// </summary>
    private void RefreshDictance()
    {
        if (BattleInfo.BattleMode == EBattleMode.Single)
            return;

        Dictionary<string, BattleTeamItemData> members = BattleInfo.GetAllMembers();
        // The keys are copied first because markers are removed from the dictionary inside the
        // loop.
        List<string> keys = new List<string>(m_ditanceDic.Keys);
        foreach (string name in keys)
        {
            UI_direction_meter dic = m_ditanceDic[name];
            if (!members.ContainsKey(name))
            {
                dic.Dispose();
                m_ditanceDic.Remove(name);
            }
            else
            {
                BattleTeamItemData bIt = members[name];
                dic.m_color.selectedIndex = bIt.ColorIndex;
                dic.m_index.text = bIt.index.ToString();
            }
        }

        foreach (BattleTeamItemData bIt in members.Values)
        {
            if (!m_ditanceDic.ContainsKey(bIt.memberName))
            {
                UI_direction_meter dic = UI_direction_meter.CreateInstance();
                mainComp.AddChild(dic);
                dic.m_name.m_name.text = bIt.memberName;
                dic.m_color.selectedIndex = bIt.ColorIndex;
                dic.m_index.text = bIt.index.ToString();
                dic.visible = false;
                dic.SetPivot(0.5f, 0.5f, true);
                m_ditanceDic.Add(bIt.memberName, dic);
            }
        }
    }
    /// <summary>
    /// 初始化地图
    /// </summary>
    private void CreateTeamMap()
    {
        m_smallMap = new UI_SmallMap(mainComp.m_miniMap);
        m_ruler = new UI_Ruler(mainComp.m_directionIndicator, mainComp.m_map);
        m_bigMap = new UI_BigMap(mainComp.m_map, m_smallMap, m_ruler, m_duquan_pinmu);
        m_ruler.SetRuler(m_bigMap, m_smallMap);
    }

    /// <summary>
    /// Refreshes the markings on all three map views after team data changes.
    /// </summary>
    private void RefreshTeamMap()
    {
        m_smallMap.RefreshMap();
        m_ruler.RefreshMapSign();
        m_bigMap.RefreshMapSign();
    }

    /// <summary>
    /// 刷新队伍成员
    /// </summary>
    private void UpdateWatchMember()
    {
        mainComp.m_name_change.visibleItemCount = BattleInfo.TeamMemberCount - 1;
        int index = 0;
        BattleInfo.WalkTeamMember((BattleTeamItemData member) =>
        {
            if (member.IsDead)
            {
                mainComp.m_name_change.items[index++] = string.Format("{0}{1}", member.memberName, NConfig.Helper.Language("id#150"));
            }
            else
            {
                mainComp.m_name_change.items[index++] = member.memberName;
            }
        }, true);
    }
    #endregion

    #region 销毁
    protected override void OnShown()
    {
        base.OnShown();
    }
    /// <summary>
    /// Leaving the window stack hides the circle effect. When UserInputManager.tag is set, the
    /// cursor is unlocked so other windows can use it.
    /// </summary>
    public override void OnPopLeaveWindowStack()
    {
        base.OnPopLeaveWindowStack();
        m_duquan_pinmu.SetActive(false);

        if (UserInputManager.tag)
        {
            Cursor.lockState = CursorLockMode.None;
        }

    }
    /// <summary>
    /// Another window covering the HUD unlocks the cursor when tag is set.
    /// </summary>
    public override void OnPushToWindowStackInside()
    {
        base.OnPushToWindowStackInside();
        if (UserInputManager.tag)
        {
            Cursor.lockState = CursorLockMode.None;
        }
    }
    /// <summary>
    /// Coming back to the top of the stack locks the cursor again when tag is set.
    /// </summary>
    public override void OnBackToWindowStackTop()
    {
        base.OnBackToWindowStackTop();
        if (UserInputManager.tag)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
    }

    public override void OnPushToWindowStackTop()
    {
        base.OnPushToWindowStackTop();
        if (UserInputManager.tag)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
    }

    /// <summary>
    /// main 的血量变化
    /// </summary>
    /// <param name="context"></param>
    private void OnBloodChange(FairyGUI.EventContext context)
    {
        float value = (float)((double)context.data) / 100f;
        if (value > 0.75f)
        {
            m_bloodBar.GetChild("bar").asImage.color = new Color(1, 1, 1);
        }
        else
        {
            m_bloodBar.GetChild("bar").asImage.color = new Color(0xe1 / 255f, 0x32 / 255f, 0x32 / 255f);
        }
        if (value == 1)
        {
            m_bloodBar.alpha = 0.5f;
        }
        else
        {
            m_bloodBar.alpha = 1;
        }
        BattleInfo.HPTime = (float)((double)context.data);
    }
    /// <summary>
    /// 观战的血量变化
    /// </summary>
    /// <param name="context"></param>
    private void OnWatchBloodChange(FairyGUI.EventContext context)
    {
        float value = (float)((double)context.data) / 100f;
        if (value > 0.75f)
        {
            m_watchFightBloodBar.GetChild("bar").asImage.color = new Color(1, 1, 1);
        }
        else
        {
            m_watchFightBloodBar.GetChild("bar").asImage.color = new Color(0xe1 / 255f, 0x32 / 255f, 0x32 / 255f);
        }
        if (value == 1)
        {
            m_watchFightBloodBar.alpha = 0.5f;
        }
        else
        {
            m_watchFightBloodBar.alpha = 1;
        }
    }


    /// <summary>
    /// 析构函数，等同unLoad
    /// </summary>
    protected override void OnDisposed()
    {
        base.OnDisposed();
        m_propBar.Disposed();
        ui_circleGuide.Dispose();
        ui_supplyBox.OnDispose();
        if (ui_battlePvpTeach != null)
            ui_battlePvpTeach.Dispose();
        m_ruler.Disposed();
        m_smallMap.Disposed();
        m_bigMap.Disposed();
        m_tipsInfo.Disposed();
        m_membersItems.Clear();
        m_ymRealTimeSpeech.m_callback.onVoiceState = null;
        NEventSystem.UI.DelListener(new NEventSystem.OnEvent(OnEvent));
    }

    // 救助小猪
    /// <summary>
    /// 0 关闭状态，1 //打开状态
    /// </summary>
    /// <param name="context"></param>
    private void OnClickHelpBtn(FairyGUI.EventContext context)
    {
        if (helpBtnState == 1)
        {
            UserInputManager.UnAim();
            helpBtnState = 0;
            m_CharacterController.ActiveSavingFriendly();
            mainComp.m_help_people.icon = UIPackage.GetItemURL("hudBattlePVP1", "Add_cancelbuff");
            mainComp.m_help_people.text = NConfig.Helper.Language("Cancel");
        }
        else if (helpBtnState == 0)
        {
            helpBtnState = 1;
            m_CharacterController.CancelSavePig();
            mainComp.m_help_people.icon = UIPackage.GetItemURL("hudBattlePVP1", "Add_buff");
            mainComp.m_help_people.text = NConfig.Helper.Language("Help");
        }
    }

    /// <summary>
    /// Asks to leave the current cloned scene, which ends the match view.
    /// </summary>
    private void OnClickBackHallBtn(FairyGUI.EventContext context)
    {
        NNetLogic.MsgCloneScene.RequestLeave();
    }



    private void OnClickMemberBtn()
    {
        UpdateWatchMember();
    }

    /// <summary>
    /// A living member from the list becomes the spectate target. Otherwise the combo box returns
    /// to the previous target. Its index is found by counting non-local members in GetAllMembers
    /// order until the last watched member is reached.
    /// </summary>
    private void OnClickMemberItem(FairyGUI.EventContext context)
    {
        BattleTeamItemData lastMember = BattleInfo.WatchPlayerMember;
        GComboBox cb = (GComboBox)context.sender;
        int index = cb.selectedIndex;
        string name = mainComp.m_name_change.items[index];
        BattleTeamItemData newMember = BattleInfo.GetMemberData(name);
        if (newMember != null && !newMember.IsDead)
        {
            WathcFightView(newMember);
        }
        else if (lastMember != null)
        {
            int count = 0;
            foreach (var member in BattleInfo.GetAllMembers())
            {
                if (!member.Value.IsLocalPlayer)
                {
                    if (member.Value == lastMember)
                    {
                        mainComp.m_name_change.selectedIndex = count;
                        break;
                    }
                    count++;
                }
            }
        }
    }

    /// <summary>
    /// Hides every marker without removing it, so RefreshDictance and UpdateMemberDistance can
    /// reuse them.
    /// </summary>
    private void ClearDictance()
    {
        foreach (KeyValuePair<string, UI_direction_meter> kv in m_ditanceDic)
        {
            kv.Value.visible = false;
        }
    }

    /// <summary>
    /// Height offset per metre of distance for markers while scoped. Higher magnification gives a
    /// smaller offset: 0.045 for None and Red, 0.0225 at 4X, 0.0153 at 6X and 0.0108 at 8X. Other
    /// sight types fall back to 0.09, the same value UpdateMemberDistance uses unscoped.
    /// </summary>
    private float getOffset_Y(NBattle.NEquipment.PartSighting.eSightType type)
    {
        float offset = 0.09f;
        switch (type)
        {
            case NBattle.NEquipment.PartSighting.eSightType.None:
            case NBattle.NEquipment.PartSighting.eSightType.Red:
                offset = 0.04500f;
                break;
            case NBattle.NEquipment.PartSighting.eSightType._4X:
                offset = 0.02250f;
                break;
            case NBattle.NEquipment.PartSighting.eSightType._6X:
                offset = 0.01530f;
                break;
            case NBattle.NEquipment.PartSighting.eSightType._8X:
                offset = 0.01080f;
                break;
            default:
                offset = 0.09f;
                break;
        }
        return offset;
    }

    /// <summary>
    /// Viewport test. x and y must fall inside the unit viewport rectangle, and z, the distance in
    /// front of the camera, must lie between the near and far clip planes. Points behind the camera
    /// have negative z and fail.
    /// </summary>
    private bool PointIsInCamara(UnityEngine.Camera cam, Vector3 wordPos)
    {
        bool rel = false;
        Vector3 pos = cam.WorldToViewportPoint(wordPos);
        Rect rect = new Rect(0, 0, 1, 1);
        rel = rect.Contains(pos);
        bool isInfront = false;
        if (pos.z >= cam.nearClipPlane && pos.z <= cam.farClipPlane)
        {
            isInfront = true;
        }
        return rel && isInfront;
    }

    private bool PointIsAtCamara(Camera cam, Transform worldTrans)
    {
        Matrix4x4 ModelM = Matrix4x4.identity;
        Matrix4x4 ProjectM = cam.projectionMatrix;
        Matrix4x4 ViewM = cam.worldToCameraMatrix;

        Matrix4x4 final = ProjectM * ViewM * ModelM;
        Vector3 resPos = (Vector3)(final * new Vector4(worldTrans.position.x, worldTrans.position.y, worldTrans.position.z, 1f));
        bool rel = false;

        Vector3 pos = cam.WorldToViewportPoint(worldTrans.position);
        Rect rect = new Rect(0, 0, 1, 1);
        rel = rect.Contains(resPos);

        bool isInfront = false;
        if (resPos.z >= cam.nearClipPlane && resPos.z <= cam.farClipPlane)
        {
            isInfront = true;
        }
        return rel && isInfront;
    }

    /// <summary>
    /// Late-update pass that positions teammate markers, skipped while the viewed member is
    /// missing, dead or flying. Each marker is shown only for another living teammate whose head is
    /// inside the active camera's view. Its text is the distance rounded up, so 12.3 m shows "13M".
    /// </summary>
    private void UpdateMemberDistance()
    {
        if (m_showMember == null || m_showMember.IsDead || m_showMember.memberJump == FlyState.Flying)
            return;
        BattleInfo.WalkTeamMember((BattleTeamItemData member) =>
        {
            SceneObjectCharacter myChar = m_showMember.charcter;
            UI_direction_meter dic = m_ditanceDic[member.memberName];
            SceneObjectCharacter otherChar = member.charcter;
            if (otherChar != null && myChar != null && myChar.IKComp != null)
            {
                bool visible = myChar != otherChar && !member.IsDead;
                if (visible)
                {
                    // While the viewer is scoped, the scope camera is used instead of the battle
                    // main camera, so markers line up with the zoomed view.
                    Camera cam = myChar.IKComp.MirrorState ? myChar.IKComp.CurCamera : NCamera.BattleMainCamera.inst.Camera;
                    Vector3 pos = otherChar.m_Head.position;
                    visible = !member.IsDead && PointIsInCamara(cam, pos);
                    if (visible)
                    {
                        bool mirrorState = myChar.IKComp.MirrorState;
                        PartSighting.eSightType sightType = myChar.IKComp.getCurWeaponSightingType();

                        // The marker is raised by offset times distance, so it moves up further
                        // for distant teammates. Unscoped at 20 m, 0.09 × 20 lifts it 1.8 units
                        // above the head.
                        float Offect_y = mirrorState ? getOffset_Y(sightType) : 0.09f;
                        float distance = UnityEngine.Vector3.Distance(myChar.Position, otherChar.Position);
                        dic.m_num.text = UnityEngine.Mathf.CeilToInt(distance).ToString() + "M";
                        pos = new UnityEngine.Vector3(pos.x, pos.y + Offect_y * distance, pos.z);
                        UnityEngine.Vector2 temPos = cam.WorldToScreenPoint(pos);
                        // WorldToScreenPoint measures y from the bottom of the screen. Subtracting
                        // it from Screen.height gives FairyGUI's top-left origin before
                        // GlobalToLocal converts the point.
                        temPos.y = UnityEngine.Screen.height - temPos.y;
                        dic.position = FairyGUI.GRoot.inst.GlobalToLocal((UnityEngine.Vector2)temPos);
                    }
                }
                // Visibility is assigned only when it changes, avoiding a redundant set every
                // frame.
                if (dic.visible != visible)
                    dic.visible = visible;
            }
        }, true);

    }

    /// <summary>
    /// Ticks joystick deviation and each existing map and helper. Auto-run then pushes forward
    /// every frame. When prone while reloading, or prone during a grenade cast, it sends a zero
    /// move instead and returns early, skipping the stop check. Any frame that sees m_MovingStop
    /// ends auto-run and sends a zero move.
    /// </summary>
    override protected void OnUpdate()
    {
        base.OnUpdate();
        m_LeftMoveDirJoystick.UpdateDeviation();
        if (m_ruler != null)
        {
            m_ruler.OnUpdate();
        }

        if (m_smallMap != null)
        {
            m_smallMap.OnUpdate();
        }

        if (m_bigMap != null)
        {
            m_bigMap.OnUpdate();
        }

        

        if (m_circleBar != null)
        {
            m_circleBar.OnUpdate();
        }

        if (ui_circleGuide != null)
        {
            ui_circleGuide.OnUpdate();
        }
        
        if (ui_supplyBox != null)
        {
            ui_supplyBox.OnUpdate();
        }

        if (m_AutoRuning)
        {
            // && binds tighter than ||, so the test reads as "prone and reloading" or "casting a
            // grenade and prone".
            if (this.m_CharacterController.M_Animationtype == AnimationType.Lying && BattleInfo.isReload || (this.m_CharacterController.IsGrenadeCastState() && this.m_CharacterController.M_Animationtype == AnimationType.Lying))
            {
                UserInputManager.Move(Vector3.zero);
                return;
            }
            UserInputManager.Move(new Vector3(0, 0, 1));
        }
        if (UserInputManager.m_MovingStop)
        {
            m_AutoRuning = false;
            UserInputManager.Move(Vector3.zero);
        }
    }

    /// <summary>
    /// 左摇杆移动事件
    /// </summary>
    /// <param name="context"></param>
    private void OnLeftMoveDirJoystickMove(FairyGUI.EventContext context)
    {
        if ((this.m_CharacterController.IsGrenadeCastState() && this.m_CharacterController.M_Animationtype == AnimationType.Lying) || (this.m_CharacterController.m_ReloadWeaponTemplateID != -1 && this.m_CharacterController.M_Animationtype == AnimationType.Lying))
        {
            UserInputManager.Move(Vector3.zero);
            return;
        }

        m_ManualMove = true;
        if (m_CanManualMove)
        {
            m_AutoRuning = false;
            UserInputManager.m_MovingStop = false;
            UserInputManager.Move((Vector3)(context.data));
            if (mainComp.m_autoRun.selected)
            {
                mainComp.m_autoRun.FireClick(true);
            }
        }
    }

    /// <summary>
    /// 左摇杆移动事件 释放事件
    /// </summary>
    private void OnLeftMoveDirJoystickEnd()
    {
        m_ManualMove = false;
        if (m_CanManualMove && !UserInputManager.m_MovingStop)
        {
            UserInputManager.m_MovingStop = true;
        }
        m_CanManualMove = true;
    }

    /// <summary>
    /// 右摇杆移动事件
    /// </summary>
    /// <param name="context"></param>
    private void OnRightSightDirJoystickMove(FairyGUI.EventContext context)
    {
        // The right stick delta is passed on as the view rotation.
        UserInputManager.EyeRotate((Vector3)context.data);
    }

    /// <summary>
    /// 右摇杆移动事件 释放事件
    /// </summary>
    private void OnRightSightDirJoystickEnd()
    {
        // Releasing the stick sends a zero rotation so turning stops.
        UserInputManager.EyeRotate(Vector3.zero);
    }
    #endregion

    #region 事件

    /// <summary>
    /// 消息
    /// </summary>
    /// <param name="key"></param>
    /// <param name="event_data"></param>
    private void OnEvent(EventKey key, params object[] event_data)
    {
        if (key.Equal(EventKeyUI.AddPickUpItem))
        {
            SceneObjectInteractive interactiveItem = (SceneObjectInteractive)event_data[0];
            AddPickUpItem(interactiveItem);
        }
        else if (key.Equal(EventKeyUI.RefreshItemCount))
        {
            WelvoLor.ObjectID objIdent = (WelvoLor.ObjectID)event_data[0];
            int itemCount = (int)event_data[1];
            UpdatePickUpCount(objIdent, itemCount);
        }
        else if (key.Equal(EventKeyUI.DelPickupItem))
        {
            WelvoLor.ObjectID objIdent = (WelvoLor.ObjectID)event_data[0];
            RmPickUpItem(objIdent);
        }
        else if (key.Equal(EventKeyUI.DelAllPickupItem))
        {
            RmAllPickUpItem();
        }
        else if (key.Equal(EventKeyUI.RefreshBlood))
        {
            // event_data[1] is an int value for the bar. reduce plays the hit effect and tweens
            // HP. readyToRecovery and RecoveryInterruption only set the recovery bar. Recovery
            // animates both bars, and ContinuedRecovery is handled as a plain HP change.
            BattleInfo.RefreshBloodBarType type = (BattleInfo.RefreshBloodBarType)event_data[0];
            switch (type)
            {
                case BattleInfo.RefreshBloodBarType.reduce:
                    {
                        // The hit effect object is activated on first damage, or after the bag hid
                        // it, before it plays.
                        if (!m_xueji_pingmu.gameObject.activeSelf)
                        {
                            m_xueji_pingmu.gameObject.SetActive(true);
                        }
                        m_xueji_pingmu.Play();
                        SetHP((int)event_data[1]);
                        break;
                    }

                case BattleInfo.RefreshBloodBarType.readyToRecovery:
                    {
                        SetRecovery((int)event_data[1]);
                        break;
                    }

                case BattleInfo.RefreshBloodBarType.RecoveryInterruption:
                    {
                        SetRecovery((int)event_data[1]);
                        break;
                    }

                case BattleInfo.RefreshBloodBarType.Recovery:
                    {
                        RecoveryHP((int)event_data[1]);
                        break;
                    }
                case BattleInfo.RefreshBloodBarType.ContinuedRecovery:
                    {
                        SetHP((int)event_data[1]);
                        break;
                    }
                default:
                    break;
            }
        }
        else if (key.Equal(EventKeyUI.KDInfo))
        {
            mainComp.m_KDinfo.m_KILL.text = NConfig.Helper.Language("killNum", BattleInfo.KillNum.ToString());
            mainComp.m_KDinfo.m_ALIVE.text = NConfig.Helper.Language("aliveNum", BattleInfo.AliveNum.ToString());
        }else if (key.Equal(EventKeyUI.DeathMessage))
        {
            // The counters here are written as bare numbers, unlike the localised text used for
            // the KDInfo event.
            mainComp.m_KDinfo.m_KILL.text = BattleInfo.KillNum.ToString();
            mainComp.m_KDinfo.m_ALIVE.text = BattleInfo.AliveNum.ToString();
            mainComp.m_aliveNum.text = BattleInfo.AliveNum.ToString();

            NProto.MsgBattleRoleDead DeathMessage= (NProto.MsgBattleRoleDead)event_data[0];
            string msg="";
            string localmsg = "";
            // With Sourceuniqueid 0 there is no killer, and only Way 1 produces text: killInfo01
            // when Dead, else killInfo02. Any other way leaves msg empty, but a feed row is still
            // added.
            if (DeathMessage.Sourceuniqueid == 0)
            {
                if (DeathMessage.Way == 1)//毒圈
                {
                    if (DeathMessage.Dead)//击杀
                    {
                        msg = NConfig.Helper.Language("killInfo01", DeathMessage.Roleuniqueid);
                    }
                    else
                    {
                        msg = NConfig.Helper.Language("killInfo02", DeathMessage.Roleuniqueid);
                    }
                }
            }
            else
            {
                // With a killer, WayDetail 3 uses killInfoFinal. Otherwise WayDetail 1 picks the
                // headshot variant and Dead picks killed over knockdown. Way 2 names fists, and
                // any other Way is looked up as an item template to name the weapon.
                if (DeathMessage.WayDetail == 3)
                {
                    msg = NConfig.Helper.Language("killInfoFinal", DeathMessage.Sourceuniqueid, DeathMessage.Roleuniqueid);
                    localmsg = NConfig.Helper.Language("killInfoFinal", DeathMessage.Roleuniqueid, "");
                }
                else
                {
                    bool headshot = (DeathMessage.WayDetail == 1);
                    string method = DeathMessage.Dead ? (headshot ? "killInfo_killed_headshot" : "killInfo_killed") : (headshot ? "killInfo_knockdown_headshot" : "killInfo_knockdown");
                    string wayName;
                    if (DeathMessage.Way == 2)//拳击
                    {
                        wayName = NConfig.Helper.Language("killInfoFist");
                    }
                    else
                    {
                        NConfig.Item.Types.StItemTemplate itemTemplate = ItemReader.ItemTemplate[DeathMessage.Way];
                        wayName = NConfig.Helper.Language(itemTemplate.Name);
                    }
                    msg = NConfig.Helper.Language(method, DeathMessage.Sourceuniqueid, wayName, DeathMessage.Roleuniqueid);
                    localmsg = NConfig.Helper.Language(method, wayName, DeathMessage.Roleuniqueid,"");
                }                
            }
            // Rows come from the list pool and are inserted at the top, so the newest line is
            // first. A scene-scoped timer later returns the row to the pool.
            UI_DeathMessage item = (UI_DeathMessage)mainComp.m_DeathMessageList.AddChildAt(mainComp.m_DeathMessageList.GetFromPool(null), 0);
            item.m_content.text = msg;
            TimeManager.AddTimer(ELifeScope.Scene, false, 3, 1, new delegate_void_void(() =>
            {
                mainComp.m_DeathMessageList.RemoveChildToPool(item);
            }));

            // If the local player is the killer, the personal message is shown. The kill count tip
            // appears only for a kill, not for a knockdown.
            if (SceneObjectManager.IsLocalPlayer(DeathMessage.Sourceuniqueid))
            {
                m_tipsInfo.showKillInfo(localmsg);
                if (DeathMessage.Dead)
                {
                    m_tipsInfo.showKillnum(BattleInfo.KillNum);
                }
            }
        }else if (key.Equal(EventKeyUI.LocalDeathMessage))
        {
            // The var list carries method, headshot, weapon, attacker and victim in slots 3 to 7.
            WelvoLor.VarList var = (WelvoLor.VarList)event_data[0];
            int method = var.GetInt(3);
            int headshot = var.GetInt(4);
            int weapon = var.GetInt(5);
            string attacker = var.GetString(6);
            string victim = var.GetString(7);
            m_tipsInfo.showLocalKillMsg(method, headshot, weapon, attacker, victim);
        }
        else if (key.Equal(EventKeyUI.BattleServerDisConnect))
        {
            // A lost battle connection shows a one-button info box whose confirm callback returns
            // home from battle.
            UIinfoBoxData infoData = new UIinfoBoxData();
            infoData.state = 1;
            infoData.title = "infoboxtitle";
            infoData.content = "infoboxcontent_Disconnect";
            infoData.rightBtnTitle = "infoboxYES";
            infoData.rightCallback = delegate ()
            {
                GameManager.GoHomeFromBattle();
            };
            UIManager.ShowWindow(UIinfobox.CreateInstance(), UIManager.EWindowShowType.Show, new object[] { infoData });
        }
        else if (key.Equal(EventKeyUI.CircleData))
        {
            CircleData temp = new CircleData();

            // Circle updates refresh the countdown bar and the circle on both maps.
            m_circleBar.OnUpdate();

            m_smallMap.refreshCircle();
            m_bigMap.RefreshCircle();
        }
        else if (key.Equal(EventKeyUI.InitYMTalk))
        {
 
        }
        else if (key.Equal(EventKeyUI.TeamLocalPlayerMember))
        {
            SetShowMember(event_data[0] as BattleTeamItemData);
        }
        else if (key.Equal(EventKeyUI.AddTeamMemberList))
        {
            RefreshTeamMember();
        }
        else if (key.Equal(EventKeyUI.TeamMemberInit))
        {
            OnTeamMemberInit(event_data[0] as string);
        }
        else if (key.Equal(EventKeyUI.TakeOffPlaneStatus))
        {
            // Maps the takeoff status to a parachute controller page: -1 → 5, 0 → 1, 1 → 2, 3 → 3,
            // 4 → 4, 5 → 0. When tag is set, the cursor is unlocked for 0 and 3, the states where
            // the parachute button acts, and locked for 1 and 4.
            switch ((int)event_data[0])
            {
                case -1:
                    {
                        // Status -1 resets the stance buttons' action pages and turns auto-run
                        // off. It clears BattleInfo's items, hides distance markers and rejoins
                        // the voice channel if not joined.
                        this.mainComp.m_SquatBtn.m_C_action.selectedIndex = 1;
                        this.mainComp.m_LyingBtn.m_C_action.selectedIndex = 2;
                        if (mainComp.m_autoRun.selected)
                        {
                            mainComp.m_autoRun.FireClick(true);
                        }
                        mainComp.m_C_Parachute.selectedIndex = 5;
                        BattleInfo.CleanItem();
                        ClearDictance();
                        if (!m_ymRealTimeSpeech.IsJoin)
                        {
                            m_ymRealTimeSpeech.strChannelName = m_ymRealTimeSpeech.strChannelName;
                            NFramework.YMTalkManager.YMVoiceJoinChannel(m_ymRealTimeSpeech.strChannelName, YmJoinAgainEvent);
                        }
                        break;
                    }

                case 0:
                    {        // 跳伞后

                        mainComp.m_C_Parachute.selectedIndex = 1;
                        if (this.ui_battlePvpTeach != null)
                        {
                            this.ui_battlePvpTeach.DelayTeachTrigger(E_TeachStepState.StartTeach, this.ui_battlePvpTeach.SkyDiviing, 1, 10f);
                        }

                        if (UserInputManager.tag)
                        {
                            Cursor.lockState = CursorLockMode.None;
                        }
                               
                        break;
                    }

                case 1:
                    {       //下落状态
                        mainComp.m_C_Parachute.selectedIndex = 2;

                        if (UserInputManager.tag)
                        {
                            Cursor.lockState = CursorLockMode.Locked;
                        }
                        break;
                    }

                case 3:
                    {//   打开降落伞后
                        mainComp.m_C_Parachute.selectedIndex = 3;
                        if (this.ui_battlePvpTeach != null)
                        {
                            this.ui_battlePvpTeach.DelayTeachTrigger(E_TeachStepState.StartTeach, this.ui_battlePvpTeach.OpenUmbrella, 1, 10f);
                        }

                        if (UserInputManager.tag)
                        {
                            Cursor.lockState = CursorLockMode.None;
                        }
                        

                        break;
                    }

                case 4:
                    {//   打开降落伞后 降落落地之前的状态
                        mainComp.m_C_Parachute.selectedIndex = 4;
                        if (this.ui_battlePvpTeach != null)
                        {
                            this.ui_battlePvpTeach.TeachTrigger(E_TeachStepState.EndTeach, this.ui_battlePvpTeach.OpenUmbrella);
                        }

                        if (UserInputManager.tag)
                        {
                            Cursor.lockState = CursorLockMode.Locked;
                        }

                        break;
                    }
                case 5:
                    {   // 退出飞机状态 
                        mainComp.m_C_Parachute.selectedIndex = 0;
                        break;
                    }
                default:
                    break;
            }
        }
        else if (key.Equal(EventKeyUI.RefreshRecoveryTime))
        {
            // The milliseconds are divided as integers before conversion to float, so 2500 gives
            // 2.
            float realTime = (int)event_data[0] / 1000;
            if (realTime != 0)
            {
                mainComp.m_bottomInfo.m_recoveryTime.visible = true;
                // The first tween with duration 0 jumps the bar to the full time. The second runs
                // it down to 0 over that many seconds, so 5000 ms becomes a five-second countdown.
                // The change handler hides the bar at 0.
                mainComp.m_bottomInfo.m_recoveryTime.TweenValue(realTime, 0);
                mainComp.m_bottomInfo.m_recoveryTime.TweenValue(0f, realTime);
                mainComp.m_recoveryIcon.visible = true;
            }

        }
        else if (key.Equal(EventKeyUI.DoorTestChanged))
        {
            // The door button controller follows the open flag, and the door teaching step starts
            // or ends to match.
            bool isOpen = (bool)event_data[0];
            mainComp.m_C_opendoor.selectedIndex = isOpen ? 1 : 0;
            if (isOpen)
            {
                if (this.ui_battlePvpTeach != null)
                {
                    this.ui_battlePvpTeach.TeachTrigger(E_TeachStepState.StartTeach, this.ui_battlePvpTeach.OpenDoor, -1f);
                }
            }
            else
            {
                if (this.ui_battlePvpTeach != null)
                {
                    this.ui_battlePvpTeach.TeachTrigger(E_TeachStepState.EndTeach, this.ui_battlePvpTeach.OpenDoor);
                }
            }
        }
        else if (key.Equal(EventKeyUI.MemberStateChange))
        {
            // event_data[1] names the member. A voice change also carries the speaking flag in
            // event_data[2].
            MemberNotifyUIState state = (MemberNotifyUIState)event_data[0];
            string name = (string)event_data[1];
            switch (state)
            {
                case MemberNotifyUIState.UI_DeadState:
                    SetDeadState(name);
                    break;
                case MemberNotifyUIState.UI_Hp:
                    SetMemberHp(name);
                    break;
                case MemberNotifyUIState.UI_MapSign:
                    SetMemberMapSign(name);
                    break;
                case MemberNotifyUIState.UI_Voice:
                    bool isOpen = (bool)event_data[2];
                    SetVoiceSign(name, isOpen);
                    break;
                default:
                    break;
            }
        }
        else if (key.Equal(EventKeyUI.HelpButtn))
        {
            // Repeated pages are ignored. Hiding the button resets rescue state and restores the
            // Help label and icon, so the next appearance starts fresh.
            string pagename = (string)event_data[0];
            if (mainComp.m_help.selectedPage == pagename)
                return;
            mainComp.m_help.selectedPage = pagename;
            if (pagename == "disapper")
            {
                helpBtnState = 1;
                mainComp.m_help_people.text = NConfig.Helper.Language("Help");
                mainComp.m_help_people.icon = UIPackage.GetItemURL("hudBattlePVP1", "Add_buff");
            }
        }
        else if (key.Equal(EventKeyUI.YMJoinSuccess))
        {
            SettingYMVocie(true);
        }
        else if (key.Equal(EventKeyUI.LocalPlayerDead))
        {
            // On local death the movement stick, manual fire button, see-you button and pickup
            // list are hidden.
            mainComp.m_leftJoystick.visible = false;
            mainComp.m_fireBtn2.visible = false;
            mainComp.m_btnSeeYou.visible = false;
            mainComp.m_pickupItems.visible = false;
        }
        else if (key.Equal(EventKeyUI.WatchFight))
        {
            // Spectating starts only if some member is alive. It switches to page 6, reveals the
            // spectate bar, fills the name list and views that member.
            BattleTeamItemData aliveMember = BattleInfo.GetFirstAliveMember();
            if(aliveMember == null)
            {
                return;
            }
            mainComp.m_C_Parachute.selectedIndex = 6;
            mainComp.m_guanzhan.selectedPage = "appar";
            UpdateWatchMember();
            WathcFightView(aliveMember);
        }
        else if (key.Equal(EventKeyUI.GunAimState))
        {
            // The see-you button is hidden while the gun is aimed.
            bool opened = (bool)event_data[0];
            mainComp.m_btnSeeYou.visible = !opened;
        }
    }

    #endregion

    #region 队伍

    /// <summary>
    /// Stores the viewed member and forwards it to each map widget and the circle bar that already
    /// exists. These widgets and UpdateMemberDistance then measure from this member.
    /// </summary>
    private void SetShowMember(BattleTeamItemData member)
    {
        m_showMember = member;
        if (m_smallMap != null)
        {
            m_smallMap.SetShowMember(m_showMember);
        }
        if (m_bigMap != null)
        {
            m_bigMap.SetShowMember(m_showMember);
        }
        if (m_ruler != null)
        {
            m_ruler.SetShowMember(m_showMember);
        }
        if (m_circleBar != null)
        {
            m_circleBar.SetShowMember(m_showMember);
        }

    }
    /// <summary>
    /// 刷新队伍信息
    /// </summary>
    private void RefreshTeamMember()
    {
        RefreshTeamInfoView();
        RefreshTeamMap();
        RefreshDictance();
    }
    /// <summary>
    /// Member initialisation only needs the map markings refreshed.
    /// </summary>
    private void OnTeamMemberInit(string roleName)
    {
        RefreshTeamMap();
    }

    /// <summary>
    /// Ignores null or dead targets. It records the target in BattleInfo, repoints the maps, and
    /// shows the name and HP. It then moves the battle main camera to the target's character and
    /// sends a witness request for its ident.
    /// </summary>
    private void WathcFightView(BattleTeamItemData member)
    {
        if (member == null || member.IsDead)
        {
            return;
        }
        BattleInfo.WatchMember(member);            //记录下当前观战的对象
        SetShowMember(member);//切换观战目标
        mainComp.m_name_change.text = m_showMember.memberName;
        SetWatchFightHp(m_showMember.hp);
        m_showMember.charcter.ChangeBattleMainCamera (m_showMember.charcter.Ident);

        NNetLogic.MsgTeam.RequestWitness(m_showMember.charcter.Ident);
    }
    /// <summary>
    /// Updates the dead state on the member's row and refreshes the spectate list so the dead
    /// suffix appears. The member's distance marker is hidden.
    /// </summary>
    private void SetDeadState(string name)
    {
        if (m_membersItems.ContainsKey(name))
        {
            BattleTeamItemData member = BattleInfo.GetMemberData(name);
            m_membersItems[name].SetDeadState(member.memberState);
            UpdateWatchMember();
        }
        if (m_ditanceDic.ContainsKey(name))
        {
            m_ditanceDic[name].visible = false;
        }
    }
    private void SetVoiceSign(string name, bool isSpeeking)
    {
        if (m_membersItems.ContainsKey(name))
        {
            m_membersItems[name].SetVoiceSign(isSpeeking);
        }
    }
    /// <summary>
    /// Updates a member's map sign flag on the team panel. Nothing happens when the panel has no
    /// rows, as in single mode.
    /// </summary>
    private void SetMemberMapSign(string name)
    {
        if (m_membersItems.Count > 0 && m_membersItems.ContainsKey(name))
        {
            m_membersItems[name].SetMemberSign(BattleInfo.GetMemberData(name).isMapSign);
        }
    }
    /// <summary>
    /// Updates the member's row health. If that member is the one being viewed, the spectate bar
    /// also tweens to the new HP.
    /// </summary>
    private void SetMemberHp(string name)
    {
        if (m_membersItems.Count > 0 && m_membersItems.ContainsKey(name))
        {
            m_membersItems[name].SetBloodBar(BattleInfo.GetMemberData(name).hp);
            if (m_showMember.memberName == name)
            {
                SetWatchFightHp(m_showMember.hp);
            }
        }
    }
    #endregion

    #region 成员显示
    /// <summary>
    /// 刷新队伍成员信息
    /// </summary>
    private void RefreshTeamInfoView()
    {
        if (mainComp.m_team_infor.visible == true)
        {
            mainComp.m_team_infor.RemoveChildrenToPool();
            m_membersItems.Clear();
            Dictionary<string, BattleTeamItemData> teamMembers = BattleInfo.GetAllMembers();

            foreach (string key in teamMembers.Keys)
            {
                UI_team_blood item = (UI_team_blood)mainComp.m_team_infor.AddItemFromPool();
                item.InitItem(teamMembers[key]);
                m_membersItems.Add(key, item);
            }
        }
    }
    #endregion

    #region 伤逝1  拾取

    /// <summary>
    /// 刷新道具数量
    /// </summary>
    private void UpdatePickUpCount(WelvoLor.ObjectID ident, int num)
    {
        foreach (UI_Pickup_items item in mainComp.m_pickupItems.GetChildren())
        {
            if (item.Ident == ident)
            {
                item.m_count.text = num.ToString();
                break;
            }
        }
    }

    /// <summary>
    /// 增加可拾取道具
    /// </summary>
    /// <param name="interactiveItem"></param>
    private void AddPickUpItem(SceneObjectInteractive interactiveItem)
    {
        mainComp.m_pickupItems.visible = true;
        UI_Pickup_items item = (UI_Pickup_items)mainComp.m_pickupItems.AddItemFromPool();
        item.Ident = interactiveItem.Ident;
        item.m_templateID = interactiveItem.ItemTemplateID;
        var template = ItemReader.ItemTemplate[interactiveItem.ItemTemplateID];
        if (interactiveItem.InteractiveType == NBattle.InteractiveType.Box)
        {
                if (interactiveItem.source == string.Empty)
                {
                    item.m_name.text = NConfig.Helper.Language("airdrop");
                }
                else
                {
                    item.m_name.text = NConfig.Helper.Language("funcbag_box", interactiveItem.source);
                }

        }
        else
        {
            item.m_name.text = template.Name;
        }

        item.icon = UIPackage.GetItemURL("basic", template.IconNormal);
        if (Helper.ItemCanSuperposition(template))
        {
            item.m_count.text = interactiveItem.Number.ToString();
        }
        else
        {
            item.m_count.text = string.Empty;
        }
    }

    /// <summary>
    /// Removes the first row with the matching ident and hides the list once no rows remain.
    /// </summary>
    private void RmPickUpItem(WelvoLor.ObjectID Ident)
    {
        foreach (UI_Pickup_items item in mainComp.m_pickupItems.GetChildren())
        {
            if (item.Ident == Ident)
            {
                mainComp.m_pickupItems.RemoveChildToPool(item);
                break;
            }
        }
        if (mainComp.m_pickupItems.numItems == 0)
        {
            mainComp.m_pickupItems.visible = false;
        }
    }

    private void RmAllPickUpItem()
    {
        mainComp.m_pickupItems.RemoveChildrenToPool();
        mainComp.m_pickupItems.visible = false;
    }
    /// <summary>
    /// For item types 1, 5 and 6 with a full bag, pickup is allowed only while an existing stack
    /// has room. With MaxAmount 30, holding 45 gives 15 and allows it, while holding 60 gives 0 and
    /// shows Package_Full. Type 2 is refused whenever the bag is full.
    /// </summary>
    private void onClickPickUpListItem(FairyGUI.EventContext context)
    {
        if (this.m_CharacterController.IsDying)
        {
            return;
        }
        UI_Pickup_items item = (UI_Pickup_items)context.data;
        var itemTemplate = ItemReader.ItemTemplate[item.m_templateID];

        if (itemTemplate.ItemType == 1 || itemTemplate.ItemType == 6 || itemTemplate.ItemType == 5)
        {
            if (BattleInfo.UsedCapacity >= BattleInfo.TotalCapacity)
            {
                int minItemCount = BattleInfo.GetItemCount(item.m_templateID) % itemTemplate.MaxAmount;
                if (minItemCount <= 0)
                {
                    NUIInternal.UIMessageBox.Tip(NConfig.Helper.Language("Package_Full"), null);
                    return;
                }
            }
        }
        if (itemTemplate.ItemType == 2 && BattleInfo.UsedCapacity >= BattleInfo.TotalCapacity)
        {
            NUIInternal.UIMessageBox.Tip(NConfig.Helper.Language("Package_Full"), null);
            return;
        }
        // Death and supply boxes open the bag window over the HUD instead of picking up. Other
        // items notify new-player teaching and request pickup by ident.
        if (item.m_templateID == Helper.DeathBox || item.m_templateID == Helper.SupplyBox)
        {
            //开启界面
            m_xueji_pingmu.gameObject.SetActive(false);
            UIManager.ShowWindow(UIfuncBag.CreateInstance(), UIManager.EWindowShowType.HideTopShow);
        }
        else
        {
            if (ui_newPlayerTeach == null)
            {
                ui_newPlayerTeach = TeachManager.UI_newPlayerTeach;
            }
            if (ui_newPlayerTeach != null) { ui_newPlayerTeach.TakeItem(item.m_templateID); }
            NNetLogic.MsgBattleProp.RequestPickupItem(item.Ident);
        }
    }

    /// <summary>
    /// Tweens the spectate bar to hp over half a second.
    /// </summary>
    public void SetWatchFightHp(int hp)
    {
        m_watchFightBloodBar.TweenValue(hp, 0.5f);
    }

    /// <summary>
    /// When a recovery item is set, BattleInfo.ReadyToRecovery is called first. The bar then jumps
    /// to HPTime, the value last shown, and tweens to hp over 0.5 s, so a tween still in progress
    /// restarts from where the bar is.
    /// </summary>
    public void SetHP(int hp)
    {
        if (BattleInfo.RecoveryitemtemplateID != 0)
            BattleInfo.ReadyToRecovery();
        m_bloodBar.TweenValue(BattleInfo.HPTime, 0f);
        m_bloodBar.TweenValue(hp, 0.5f);

    }

    /// <summary>
    /// Sets the recovery bar instantly.
    /// </summary>
    public void SetRecovery(int value)
    {
        m_bloodBar.m_recoveryBar.TweenValue(value, 0f);
    }

    /// <summary>
    /// HP tweens up from its shown value while the recovery bar drains from its shown value to 0,
    /// both over 0.5 s.
    /// </summary>
    public void RecoveryHP(int hp)
    {
        m_bloodBar.TweenValue(BattleInfo.HPTime, 0f);
        m_bloodBar.TweenValue(hp, 0.5f);

        m_bloodBar.m_recoveryBar.TweenValue(BattleInfo.RecoveryHPTime, 0);
        m_bloodBar.m_recoveryBar.TweenValue(0, 0.5f);

    }
    #endregion

    #region 语音消息
    /// <summary>
    /// 配置YM语音界面
    /// </summary>
    /// <param name="isJoin"></param>
    private void SettingYMVocie(bool isJoin)
    {


        if (isJoin)
        {
            mainComp.m_mic.visible = true;
            mainComp.m_speaker.visible = true;
            m_ymRealTimeSpeech.SetMicrophoneMute(!mainComp.m_mic.selected);
            m_ymRealTimeSpeech.SetSpeakerMute(!mainComp.m_speaker.selected);


            mainComp.m_mic.onClick.Set(() =>
            {
                m_ymRealTimeSpeech.SetMicrophoneMute(!mainComp.m_mic.selected);
                WelvoLor.LogManager.LogWarningFormat("MicState : {0} ---- SpeakerState : {1}", m_ymRealTimeSpeech.GetMicrophoneMute(), m_ymRealTimeSpeech.GetSpeakerMute());
            });
            mainComp.m_speaker.onClick.Set(() =>
            {
                m_ymRealTimeSpeech.SetSpeakerMute(!mainComp.m_speaker.selected);
                WelvoLor.LogManager.LogWarningFormat("MicState : {0} ---- SpeakerState : {1}", m_ymRealTimeSpeech.GetMicrophoneMute(), m_ymRealTimeSpeech.GetSpeakerMute());
            });

            m_ymRealTimeSpeech.m_callback.onVoiceState = ShowWhoSpeaker;
            WelvoLor.LogManager.LogWarningFormat("MicState : {0} ---- SpeakerState : {1}", m_ymRealTimeSpeech.GetMicrophoneMute(), m_ymRealTimeSpeech.GetSpeakerMute());
            m_ymRealTimeSpeech.m_callback.onMicLevel = ShowLocalSpeeker;
        }
        else
        {
            mainComp.m_mic.visible = false;
            mainComp.m_speaker.visible = false;

            mainComp.m_mic.selected = false;
            mainComp.m_speaker.selected = true;

            m_ymRealTimeSpeech.SetMicrophoneMute(!mainComp.m_mic.selected);
            m_ymRealTimeSpeech.SetSpeakerMute(!mainComp.m_speaker.selected);
        }
    }

    /// <summary>
    /// On a successful rejoin, the instance is marked joined and voice activity and mic level
    /// callbacks are enabled. The channel name is cleared and the HUD voice controls are
    /// configured. Any other event marks it not joined.
    /// </summary>
    private void YmJoinAgainEvent(YouMe.YouMeEvent eventType)
    {
        if (eventType == YouMe.YouMeEvent.YOUME_EVENT_JOIN_OK)
        {
            m_ymRealTimeSpeech.IsJoin = true;

            // 此两个函数为设置各种回调的参数，具体回调可以查看api
            m_ymRealTimeSpeech.SetVadCallbackEnable(true, null, null);
            m_ymRealTimeSpeech.SetMicLevelCallback(10);

            m_ymRealTimeSpeech.strChannelName = string.Empty;
            SettingYMVocie(true);
            WelvoLor.LogManager.LogWarningFormat("Again Join Success");
        }
        else
        {
           
            m_ymRealTimeSpeech.IsJoin = false;
        }
    }

    /// <summary>
    /// Resolves the speaker's ident to a scene character and raises MemberStateChange with UI_Voice
    /// under its role name, so OnEvent updates that member's row. Unknown idents are only logged.
    /// </summary>
    private void ShowWhoSpeaker(bool isOpen, string ident)
    {
        SceneObjectCharacter scenePlayer = SceneObjectManager.GetCharacter(WelvoLor.ObjectID.FromString(ident));
        if (scenePlayer != null)
        {
            NEventSystem.UI.Trigger(EventKeyUI.MemberStateChange, MemberNotifyUIState.UI_Voice, scenePlayer.RoleName, isOpen);
        }
        else
        {
            WelvoLor.LogManager.TraceSceneObjectDump(ident, "ShowWhoSpeaker ident {0} not exit", ident);
        }
    }

    /// <summary>
    /// A mic level above 2 counts as speaking, so 3 sets the local player's speaking sign and 2
    /// clears it.
    /// </summary>
    private void ShowLocalSpeeker(int value)
    {
        string localKey = BattleInfo.GetLocalPlayerName();
        if (!string.IsNullOrEmpty(localKey))
        {
            BattleInfo.RefreshMemberSpeekSign(localKey, value > 2 ? true : false);
        }
    }
    #endregion

    /// <summary>
    /// Also disposes the settings window, which the setup button creates separately and only hides
    /// when closed.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        if (uiSetup != null)
        {
            uiSetup.Dispose();
        }
    }
}
