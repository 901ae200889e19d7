using NBattle.NEquipment;
using NCamera;
using NConfig;
using static NConfig.Item.Types;
using static NConst;
using NFramework;
using NNetLogic;
using NShadowTrace;
using WelvoLor;
using NUIInternal;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace NBattle
{
    public class SceneObjectCharacter : SceneObjectBattle, IEntity
    {
        /// <summary>
        /// Moves role.CameraFollowTarget between two authored transforms over totalTime seconds,
        /// shaped by timeCurve. Each instance covers one pair of poses and runs either forward
        /// (from toward to) or reversed (to toward from). Starting an instance makes it the role's
        /// CameraFollow, so whichever transition was started last is the one OnFixedUpdate
        /// advances; any other blend in progress is abandoned where it stood.
        /// </summary>
        [Serializable]
        private class CameraFollowTrans
        {
            /// <summary>
            /// Blend length in seconds. A value of 0 still works: the first Update pushes
            /// passedTime to at least 0, marks the run finished and snaps to the end point without
            /// sampling the curve.
            /// </summary>
            [SerializeField]
            private float totalTime = 0.3f;
            [SerializeField]
            private Transform from;
            [SerializeField]
            private Transform to;
            /// <summary>
            /// Maps normalised time 0 to 1 onto the blend fraction. Curve values outside 0 to 1
            /// place the target beyond the segment between the two transforms.
            /// </summary>
            [SerializeField]
            private AnimationCurve timeCurve;
            /// <summary>
            /// Owner whose CameraFollowTarget is moved and whose CameraFollow slot this instance
            /// claims on Start; assigned once by Init.
            /// </summary>
            [NonSerialized]
            private SceneObjectCharacter role;
            [NonSerialized]
            private float passedTime;
            /// <summary>
            /// Direction of the current run: false blends from toward to, true blends to toward
            /// from.
            /// </summary>
            [NonSerialized]
            private bool reversed;
            /// <summary>
            /// Once true, every Update pins the target to the end point of the current direction.
            /// </summary>
            [NonSerialized]
            private bool finished;

            /// <summary>
            /// The to transform; TakeOffPlane parents the local role's cloud effect to the
            /// StandToSquat instance's one.
            /// </summary>
            public Transform Target { get { return to; } }

            /// <summary>
            /// Must run before Start or Update, both of which write through role; OnSelfInit calls
            /// it for all three instances.
            /// </summary>
            public void Init(SceneObjectCharacter role)
            {
                this.role = role;
            }

            /// <summary>
            /// With finished true the target snaps to the end point at once (to, or from when
            /// reversed) and later Updates keep it pinned there; with finished false the blend
            /// restarts from zero. Either way this instance replaces the previous one as
            /// role.CameraFollow.
            /// </summary>
            public void Start(bool reversed, bool finished)
            {
                this.reversed = reversed;
                this.finished = finished;
                if (finished)
                {
                    passedTime = totalTime;
                    if (this.reversed)
                    {
                        role.CameraFollowTarget.position = from.position;
                    }
                    else
                    {
                        role.CameraFollowTarget.position = to.position;
                    }
                }
                else
                {
                    passedTime = 0f;
                }
                role.CameraFollow = this;
            }

            /// <summary>
            /// Called once per fixed step from OnFixedUpdate. After the blend ends, the end point
            /// is re-read on every call, so a moving end transform stays followed. Example with the
            /// default totalTime 0.3 and steps of 0.02: after 8 steps passedTime is 0.16, the curve
            /// is sampled at about 0.53, and a forward run puts the target that curve value of the
            /// way from from toward to.
            /// </summary>
            public void Update(float deltaTime)
            {
                if (!finished)
                {
                    // Time is added before the finish check, so the step that reaches totalTime
                    // snaps straight to the end and the curve is never sampled past 1.
                    passedTime += deltaTime;
                    if (passedTime >= totalTime)
                    {
                        finished = true;
                    }
                }

                if (finished)
                {
                    if (reversed)
                    {
                        role.CameraFollowTarget.position = from.position;
                    }
                    else
                    {
                        role.CameraFollowTarget.position = to.position;
                    }
                }
                else
                {
                    float t = reversed ? totalTime - passedTime : passedTime;
                    // The curve is always sampled with elapsed over total; reversal comes from
                    // swapping the endpoints below, not from running time backwards.
                    float amount = timeCurve.Evaluate(passedTime / totalTime);
                    if (reversed)
                    {
                        // Reversed run: starts at to and moves toward from by the same curve
                        // amount a forward run would use.
                        role.CameraFollowTarget.position = to.position + (from.position - to.position) * amount;
                    }
                    else
                    {
                        role.CameraFollowTarget.position = from.position + (to.position - from.position) * amount;
                    }
                }
            }
        }

        /// <summary>
        /// Values arrive as ints in Grenade; their order must match the int cases there, and
        /// meGrenadeState stores the last one applied.
        /// </summary>
        public enum eGrenadeState
        {
            GrenadeIdle,
            GrenadeStart,
            GrenadeThrow,
            SwitchReturn,
        }

        #region bug数据
        /// <summary>
        /// Synced entity state. Most Update* methods write it before forwarding to the input
        /// component, OnFixedUpdate writes the position every step, and BackAsset replaces it with
        /// a new instance.
        /// </summary>
        StEntityData EntityData;

        #endregion

        /// <summary>
        /// Fractional bonus used while m_SpeedUp is set: the animator MoveSpeed becomes 1 +
        /// m_SpeedCommer and the local movement vector is scaled by the same factor, so 0.25 gives
        /// 1.25 times normal speed.
        /// </summary>
        [SerializeField, Range(0f, 1f), Tooltip("移动速度加成")]
        float m_SpeedCommer;
        /// <summary>
        /// Recomputed at the start of the ground branch of every fixed step from
        /// BattleInfo.RecoveryTime being above 59; nothing else sets it.
        /// </summary>
        [NonSerialized]
        bool m_SpeedUp;

        #region unity数据
        /// <summary>
        /// Skeleton anchors. m_Body is both the origin and the target of the 1.2-unit rescue rays
        /// cast in OnFixedUpdate.
        /// </summary>
        [SerializeField]
        public Transform m_Head;
        [SerializeField]
        public Transform m_Body;
        [SerializeField]
        public Transform m_Feet;
        /// <summary>
        /// Shown by OpenPAObject and destroyed and set to null by OnFlyLand, so it exists for a
        /// single descent.
        /// </summary>
        [SerializeField]
        GameObject Parachute;
        /// <summary>
        /// Parent of the backpack asset loaded in OnSelfInit, which is placed at its local origin.
        /// </summary>
        [SerializeField]
        GameObject BackpackPoint;
        #endregion
        /// <summary>
        /// Initialised in OnSelfInit and ticked from LateUpdate. Its enabled flag is turned on
        /// through EnableIKComp, which m_EnableReSetIKState can block.
        /// </summary>
        public BattleRoleCompIK IKComp;

        /// <summary>
        /// Backing store of SwitchModel: -1 when no weapon switch is running, 0 for put-away only,
        /// 1 for take-out only, 2 for a put-away followed by a take-out (see
        /// ChangeWeaponActionState and ChangeWeaponModelPosition). Lying, Stand and Squat refuse or
        /// skip pose changes while it is not -1.
        /// </summary>
        int model = -1;

        // 防止穿武器穿thubable穿的过程中重复穿
        public bool m_AfterUseGreandeState { get; set; }

        /// <summary>
        /// 摸出手雷后移速是0.7
        /// </summary>
        public bool m_GrenadeStateForMoveSpeedChange { get; set; }

        #region 动态数据
        /// <summary>
        /// Wind loop started by TakeOffPlane for the local role and stopped and cleared by
        /// OpenPAObject.
        /// </summary>
        [NonSerialized]
        SceneObjectSound m_WindObjectSound;
        /// <summary>
        /// Animator speed for the current healing animation: the reciprocal of the use time,
        /// shortened by 0.3 s first when a weapon has to be put away.
        /// </summary>
        [NonSerialized]
        float m_HealthItemUseTime;
        /// <summary>
        /// Equipment expected in hand once the running switch ends. ChangeWeaponModelPosition
        /// attaches it; the grenade and healing paths move m_EquipIndexBack into it when the weapon
        /// comes back out.
        /// </summary>
        [NonSerialized]
        Equipment m_EquipIndexHand;
        /// <summary>
        /// Equipment being put away for a switch, grenade or healing item. Non-null means the
        /// healing and grenade end paths must take a weapon out again; they clear it after doing
        /// so.
        /// </summary>
        [NonSerialized]
        Equipment m_EquipIndexBack;
        /// <summary>
        /// Weapon moved to the right anchor by LeftWeaponChangeComplate, remembered so
        /// StarLeftWeaponChange can return it to the left hand before the next put-away.
        /// </summary>
        [NonSerialized]
        Equipment m_LeftHandWeaponEquipIndex;
        /// <summary>
        /// Cloud effect created at take-off for the local role and stopped and cleared by OpenPA.
        /// </summary>
        [NonSerialized]
        public SceneObjectYun m_yun;

        //换武器类
        [NonSerialized]
        public int m_SerivceToClientWeaponIndex = -1;
        /// <summary>
        /// m_SerivceToClientWeaponIndex (above) and this field hold the first and second arguments
        /// of the latest SwitchWeapon. AfterUseGrenade also resets the first to m_HandIndex, and
        /// OnHandTakeOffWeapon clears the switch mask bools when this one is 3.
        /// </summary>
        [NonSerialized]
        public int m_SerivceToClientWeaponIndexSec = -1;

        /// <summary>
        /// 在丢手雷动作的时候不能切换武器（IK问题）
        /// </summary>
        [NonSerialized]
        public bool m_EnableReSetIKState = true;

        /// <summary>
        /// 目前有三个图层用于装装备，1，是玩家目前拿在手上的装备图层，2、武器使用动作状态图层（上膛，装弹）
        /// </summary>
        [NonSerialized]
        int m_WeaponModelState = -1;

        /// <summary>
        /// 这里用手拿装备的图层编号，不包含装备时去掉装备的图层
        /// </summary>
        [NonSerialized]
        public int m_WeaponActionLayer = -1;

        /// <summary>
        /// 走，跑，跳
        /// </summary>
        [NonSerialized]
        public int m_ActionState = -1;

        /// <summary>
        /// 切换武器1，备弹时间上缴
        /// </summary>
        [NonSerialized]
        public bool m_IsMove = true;
        /// <summary>
        /// -1, or 10104 while that template's reload path runs; BreakOffReloading reads it to
        /// choose how to undo the reload.
        /// </summary>
        [NonSerialized]
        public int m_ReloadItem = -1;
        /// <summary>
        /// Template of the gun whose reload is running, or -1. While it is set OnHandTakeOnWeapon
        /// does not re-enable IK; Reloaied and BreakOffReloading reset it.
        /// </summary>
        [NonSerialized]
        public int m_ReloadWeaponTemplateID = -1;

        /////////// 取武器到手上的动作状态名///////////////
        string[] m_ChangeWeaponStateNames = new string[] { "SwitchReturn", "SwitchTakeOut", 
        "SwitchReturnLeft", "SwitchTakeOutLeft", "SwitchReturnPistol", 
        "SwitchTakeOutPistol",
        "RecoverySwitchTakeOut","RecoverySwitchTakeOutLeft",
        "RecoveryPistolToHand"};

        /// <summary>
        /// Each reload name array is parallel to the template ID array of the same group below:
        /// Reload finds a template's index in its ID array and drives the bool at the same index
        /// here. For example the third entry of m_AssaultRifleTemplateID selects
        /// m_AssaultRifleReloadStateNames[2]. Reordering one array without the other picks the
        /// wrong animation.
        /// </summary>
        string[] m_AssaultRifleReloadStateNames = new string[] { "AkmReloading", "ScarLReloading", "M16a4Reloading", "M416Reloading",
        "GrozaReloading", "S12KReloading", "SKSReloading", "M249Reloading" };
        /// <summary>
        /// Parallel to m_SMGTemplateID; the second SMG template selects UMP9Reloading.
        /// </summary>
        string[] m_SMGReloadStateNames = new string[] { "VectotReloading", "UMP9Reloading", "ThompsonReloading" };
        /// <summary>
        /// Parallel to m_PistolTemplateID; more than one index may name the same state.
        /// </summary>
        string[] m_PistolReloadStateNames = new string[] { "Reloading", "R1895Reloading", "P92Reloading", "Reloading", "UZIReloading" };
        /// <summary>
        /// Parallel to m_SniperRifleTemplateID for its first three entries.
        /// </summary>
        string[] m_SnipeReloadStateName = new string[] { "AWMReloading", "M24Reloading", "Kar98KReload" };
        /// <summary>
        /// Parallel to m_PresentTemplateID.
        /// </summary>
        string[] m_PresentReloadStateName = new string[] { "S686Reloading", "S1897Reloading" };

        /// <summary>
        /// Lookup tables searched by WeaponActionType in Reload, Reloaied and BreakOffReloading. A
        /// template missing from its group's array gets no reload bool, though the reload timer
        /// still runs.
        /// </summary>
        int[] m_AssaultRifleTemplateID = new int[] { 10301, 10302, 10303, 10304, 10305, 10603, 10701, 10501 };
        int[] m_SMGTemplateID = new int[] { 10402, 10403, 10404 };
        int[] m_PistolTemplateID = new int[] { 10201, 10202, 10203, 10204, 10401 };
        /// <summary>
        /// Besides reloads, the index of a template in this array selects the bolt bool in FireEnd
        /// and EndBolt: 0 AWMBolt, 1 M24Bolt, 2 Kar98KBolt, 3 S1897Bolt.
        /// </summary>
        int[] m_SniperRifleTemplateID = new int[] { 10101, 10102, 10104, 10602 };
        /// <summary>
        /// One ID also appears in m_SniperRifleTemplateID; which table is searched depends on the
        /// gun's WeaponActionType, so a gun is looked up in only one of them per call.
        /// </summary>
        int[] m_PresentTemplateID = new int[] { 10601, 10602 };

        /// <summary>
        /// 模式的拿取或者放回位置
        /// </summary>
        [NonSerialized]
        public int m_PreWeaponIndex = -1;
        /// <summary>
        /// m_PreWeaponIndex (above) and this index hold a switch deferred while a bolt action
        /// plays. OnFixedUpdate runs SwitchWeapon with them once m_IsBolting clears, then resets
        /// both to -1; the first is the outgoing slot, the second the incoming one.
        /// </summary>
        [NonSerialized]
        public int m_WeaponIndex = -1;

        [NonSerialized]
        Vector3 m_RelativePosition = default(Vector3);

        /// <summary>
        /// When set at the start of a weapon switch or grenade draw, the local role is slowed to
        /// 0.7 forward and m_AutoRunningChangeWeapon is raised so AutoRunningChangeWeapon can
        /// restore full forward later.
        /// </summary>
        [NonSerialized]
        public bool m_FastRunning;

        /// <summary>
        /// 加速自动跑，用于切换武器
        /// </summary>
        [NonSerialized]
        public bool m_AutoRunningChangeWeapon;

        [NonSerialized]
        public bool m_AutoRunning;

        /// <summary>
        /// Point the camera follows; its position comes from the active CameraFollowTrans and its
        /// rotation from CalcuCameraFollow.
        /// </summary>
        public Transform CameraFollowTarget;
        /// <summary>
        /// Three authored pose transitions. Callers choose one and a direction by pose pair: for
        /// example Squat from Stand runs StandToSquat forward and Stand from Squat runs it
        /// reversed.
        /// </summary>
        [SerializeField]
        CameraFollowTrans CameraFollowStandToSquat;
        [SerializeField]
        CameraFollowTrans CameraFollowStandToLying;
        [SerializeField]
        CameraFollowTrans CameraFollowSquatToLying;
        /// <summary>
        /// Transition advanced by OnFixedUpdate, assigned by CameraFollowTrans.Start. OnSelfInit
        /// starts one, so it is non-null before the first fixed step.
        /// </summary>
        [NonSerialized]
        CameraFollowTrans CameraFollow;
        /// <summary>
        /// 其他玩家倒地动作状态
        /// </summary>
        [SerializeField]
        int ragdollAsset;

        /// <summary>
        /// Back attachment points indexed by equipment slot; weapons in slots 0 to 2 are hung on
        /// the matching entry when put away.
        /// </summary>
        [SerializeField]
        private List<Transform> m_EquipSlot;
        [SerializeField]
        private Transform m_Hand;
        /// <summary>
        /// Left-hand anchor used during reloads, bolting and slot-1 take-outs.
        /// </summary>
        [SerializeField]
        private Transform m_LeftHand;
        /// <summary>
        /// True while the slot-1 weapon is being taken out through the left hand.
        /// LeftWeaponChangeComplate then moves it to the right anchor, StarLeftWeaponChange returns
        /// it before a put-away, and DropEquip, BeKnockDown and the controller resets clear the
        /// flag.
        /// </summary>
        [SerializeField]
        public bool m_IsLeftHand;
        /// <summary>
        /// Exposed through ThrowablePoint.
        /// </summary>
        [SerializeField]
        private Transform m_ThrowablePoint;

        /// <summary>
        /// 用一个Index记录备选武器的ItemTemplateID
        /// </summary>
        [NonSerialized]
        public List<int> m_WeaponItemTemplateID = new List<int>();

        /// <summary>
        /// Downed characters this role may rescue, maintained by AddDyingMember and
        /// RemoveDyingMember. The local rescue scan in OnFixedUpdate skips null entries.
        /// </summary>
        [NonSerialized]
        public List<SceneObjectCharacter> m_DyingMember = new List<SceneObjectCharacter>();
        /// <summary>
        /// Slot of the last item picked up into the hand by PickEquip; EQUIP_TYPE_MAX means none
        /// recorded. The healing break-off methods branch on it.
        /// </summary>
        [NonSerialized]
        public EEquipPos m_IsColdWeapon = EEquipPos.EQUIP_TYPE_MAX;
        /// <summary>
        /// Both colliders are resized per pose by setColliderInfo; boxCollider is the first entry
        /// of Colliders named Bip001, found once in OnSelfInit.
        /// </summary>
        CharacterController characterController;
        BoxCollider boxCollider;
        public Animator animatorController;
        /// <summary>
        /// Searched once in OnSelfInit for the collider named Bip001.
        /// </summary>
        public Collider[] Colliders;
        public Transform m_AutoCameraPoint;
        /// <summary>
        /// 玩家武器类速度
        /// </summary>
        [NonSerialized]
        public float m_WalkFrontSpeed, m_RunFrontSpeed, m_LeftSlowlySpeed, m_RightSlowlySpeed, m_BackOffSlowlySpeed;

        /// <summary>
        /// Bools driven only through ActionStateChange while m_ActionState is 2 or more: one is set
        /// and every other name here cleared.
        /// </summary>
        string[] m_JumpStateNames = new string[] { "MoveToJump", "MJumpToMFall", "MFallToMLand", 
        "StandToJump", "SJumpToSFall", "SFallToSLand", "SlowMJump", 
        "SlowMFall", "SlowMLand" ,"SubmachineLanding"};

        /// <summary>
        /// Pose bools driven only through ActionStateChange while the role is not jumping.
        /// </summary>
        string[] m_StayStateNames = new string[] { "Stand", "Squat", "LieDown", "FallStand", "SubmachineLanding" };

        /// <summary>
        /// 这里为了避免ik误会所以使用了这个定义在武器切换的时候用做区分
        /// </summary>
        [NonSerialized]
        public bool m_FuckingChangeWeaponActionState = false;
        /// <summary>
        /// Template of the gun last brought to hand by SwitchWeapon.
        /// </summary>
        [NonSerialized]
        public NConfig.Item.Types.StItemTemplate m_WeaponItemTemplate;

        /// <summary>
        /// Gate shared by every step-sound method: set when a step sound starts and cleared by that
        /// sound's completion callback, so at most one step sound plays at a time and calls in
        /// between are dropped.
        /// </summary>
        private bool m_bPlayStepSound = false;

        /// <summary>
        /// Receives each step sound's AudioSource right after it starts.
        /// </summary>
        public System.Action<AudioSource> onStepAudioAction;

        /// <summary>
        /// 爬山跳不跳比较的问题
        /// </summary>
        [NonSerialized]
        public bool m_ClaneSpeed;
        /// <summary>
        /// Animator layer of the weapon put away for a healing item; the end and break-off paths
        /// restore it to weight 1 and reset it to 0, and 0 means there is nothing to restore.
        /// </summary>
        [NonSerialized]
        public int m_RecoveryWeaponActionID;
        /// <summary>
        /// Same role for the weapon put away to draw a grenade; AfterUseGrenade restores the layer
        /// and clears it.
        /// </summary>
        [NonSerialized]
        public int m_BeforeGWeaponAction;
        /// <summary>
        /// Handles of the reload timer, the healing timer and the delayed aim release, kept so a
        /// new request or a break-off can stop the old coroutine.
        /// </summary>
        [NonSerialized]
        Coroutine m_ReloadingNow, m_RecoveryNow, m_FireStateNow;

        /// <summary>
        /// 是否打开瞄准镜的IK图
        /// </summary>
        [NonSerialized]
        public bool m_OpenMirror = false;
        /// <summary>
        /// 是否射击图层，开总开关
        /// </summary>
        [NonSerialized]
        public bool m_FireState = false;
        /// <summary>
        /// True from a sniper shot until EndBolt. While set, OnFixedUpdate holds back queued
        /// reloads and weapon switches.
        /// </summary>
        [NonSerialized]
        public bool m_IsBolting = false;
        /// <summary>
        /// A reload requested during bolting; OnFixedUpdate runs it with m_ReloadingTime once
        /// bolting ends, then clears both.
        /// </summary>
        [NonSerialized]
        public bool m_WaitForReloading = false;
        /// <summary>
        /// Duration passed to Reload when a deferred reload is replayed.
        /// </summary>
        [NonSerialized]
        public float m_ReloadingTime = 0f;

        /// <summary>
        /// A switch requested during bolting. It also makes EndBolt put the other rifle slot's
        /// weapon in hand.
        /// </summary>
        [NonSerialized]
        public bool m_WaitForSwitchWeapon = false;

        /// <summary>
        /// 手雷爆炸类
        /// </summary>
        [NonSerialized]
        public bool m_GrenadeExplode = false;
        /// <summary>
        /// 手雷类型ItemTemplateID
        /// </summary>
        [NonSerialized]
        public int m_GrenadeTemplateID;
        /// <summary>
        /// 手雷爆炸类型资源ID
        /// </summary>
        [NonSerialized]
        public int m_GrenadeAssetID;
        [NonSerialized]
        public Vector3 m_GrenadeExplodePosition = new Vector3();
        [NonSerialized]
        bool m_ImpactWave = false;
        [NonSerialized]
        float m_ExplodeRange;
        /// <summary>
        /// 判断是不是处于手雷状态
        /// </summary>
        [NonSerialized]
        public bool m_GrenadeState = false;
        /// <summary>
        /// 判断取出和取回手雷时所需要的动作状态
        /// </summary>
        [NonSerialized]
        public bool m_IntoGrenade;

        /// <summary>
        /// Save
        /// </summary>
        [NonSerialized]
        bool m_NearDyingObject = false;
        [NonSerialized]
        float m_SavingTime = 0;
        /// <summary>
        /// Dying teammate currently offered for rescue; set by the scan in OnFixedUpdate or by
        /// OnTriggerSaveBoxCollider, and sent by ActiveSavingFriendly.
        /// </summary>
        [NonSerialized]
        SceneObjectCharacter m_OtherSOC;
        [NonSerialized]
        public bool m_IsModelChange;
        //是否进入飞机客户端信息
        [NonSerialized]
        public bool m_isHelp = false;
        /// <summary>
        /// m_isHelp (above) marks this role as the rescuer: while it is set the scan only checks
        /// that the target stays within reach. This flag marks that someone is rescuing this
        /// character, and the scan hides the help button for a target whose flag is set.
        /// </summary>
        [NonSerialized]
        public bool m_BeSaving = false;
        /// <summary>
        /// While set, OnFixedUpdate stops the downed timer as soon as m_BeSaving is false and
        /// clears this flag, so the stop happens once.
        /// </summary>
        [NonSerialized]
        public bool m_TimeMark = false;
        /// <summary>
        /// Set by BeKnockDown and cleared by Alive.
        /// </summary>
        [NonSerialized]
        public bool m_BeKnockDown = false;
        [NonSerialized]
        public float m_IsStand;
        [NonSerialized]
        public ObjectID BeSaveIdnt;
        /// <summary>
        /// 玩家是否已经救活
        /// </summary>
        [NonSerialized]
        public bool m_SaveState = false;
        /// <summary>
        /// 初始化角色其他人角色陀螺仪
        /// </summary>
        [NonSerialized]
        public bool m_RemotePlayerInit = false;


        /// <summary>
        /// Set only by a local stand jump in OnJump.
        /// </summary>
        [NonSerializedAttribute]
        public bool m_FuckingJump = false;

        /// <summary>
        /// 根据不同的类型区分使用不同的医疗包
        /// </summary>
        public int m_MedicalType;
        /// <summary>
        /// While IsRecovery and this flag are both set, OnFixedUpdate holds the saved weapon layer
        /// at full weight and ResetLayerWeight leaves every layer alone; ReCoverRecoveryState
        /// clears both.
        /// </summary>
        public bool IsBreakOff;
        #endregion

        #region 实体数据
        /// <summary>
        /// Read-through views of the synced entity data.
        /// </summary>
        public int MoveJoystickDirUnitHor { get { return EntityData.MoveJoystickDirUnitHor; } }
        public int MoveJoystickDirUnitVer { get { return EntityData.MoveJoystickDirUnitVer; } }
        public int Pose { get { return EntityData.Pose; } }

        public StEntityData GetEntityData()
        {
            return EntityData;
        }

        /// <summary>
        /// Leaving FallParachuteOn is how a parachute landing is detected: the previous pose is
        /// read before the update and OnFlyLand ends flight mode. The pitch limits are reset for
        /// the new pose in between.
        /// </summary>
        public void UpdatePose(int pose)
        {
            int lastPose = EntityData.Pose;
            EntityData.UpdatePose(pose);
            ResetEyeFieldLimit(pose);
            if (lastPose == (int)EPose.FallParachuteOn)
            {
                OnFlyLand();
            }
        }

        /// <summary>
        /// Records the action in the entity data before the input component plays it.
        /// </summary>
        public void UpdateRoleAction(int roleAction)
        {
            EntityData.UpdateRoleAction(roleAction);
            m_CompInput.DoRoleAction(roleAction);
        }

        /// <summary>
        /// Records the door action and applies it to the door immediately through SceneObjectDoor.
        /// </summary>
        public void DoDoorAction(int doorAction, int doorIndex)
        {
            EntityData.DoDoorAction(doorAction, doorIndex);
            SceneObjectDoor.OnDoorAction(doorAction, doorIndex);
        }

        public void ClearExtraData()
        {
            EntityData.ClearExtraData();
        }

        /// <summary>
        /// Does not write the entity data; aim state goes only through the input component.
        /// </summary>
        public void UpdateAiming(bool aiming)
        {
            if (aiming)
            {
                m_CompInput.AimAt();
            }
            else
            {
                m_CompInput.UnAimAt();
            }
        }

        /// <summary>
        /// The entity data is written first, so the input component sees the new fire state when it
        /// reacts.
        /// </summary>
        public void UpdateFireState(bool FireState)
        {
            EntityData.UpdateFireState(FireState);
            if (FireState)
            {
                m_CompInput.FireStart();
            }
            else
            {
                m_CompInput.FireEnd();
            }
        }

        /// <summary>
        /// Joystick values drive the flight input while flying and the ground input otherwise.
        /// </summary>
        public void UpdateMoveJoystickDir(int MoveJoystickDirUnitHor, int MoveJoystickDirUnitVer)
        {
            EntityData.UpdateMoveJoystickDir(MoveJoystickDirUnitHor, MoveJoystickDirUnitVer);
            if (m_FlyInput == null)
            {
                m_CompInput.AdjustMove();
            }
            else
            {
                m_FlyInput.AdjustMove();
            }
        }

        /// <summary>
        /// Expects pitch in 0 to 360 and folds anything above 90 into negative degrees, so 350
        /// becomes -10, before the pose limits apply. Yaw is taken as given and wrapped by
        /// ClampEyeEulerRotation.
        /// </summary>
        public void UpdateEyeFieldRotate(float angleX, float angleY)
        {
            if (angleX > 90f)
            {
                angleX -= 360f;
            }
            EyeEulerRotation.y = angleY;
            EyeEulerRotation.x = angleX;
            ClampEyeEulerRotation(angleX);
        }

        /// <summary>
        /// For the local role OnFixedUpdate overwrites this every step with the motor's velocity;
        /// remote roles move by it.
        /// </summary>
        public void UpdateMoveSpeed(Vector3 speed)
        {
            EntityData.UpdateMoveSpeed(speed);
        }

        /// <summary>
        /// Moves the transform as well as the entity data, so this teleports the role.
        /// </summary>
        public void UpdatePosition(Vector3 pos)
        {
            EntityData.UpdatePosition(pos);
            Position = pos;
        }

        public Vector3 GetPosition()
        {
            return transform.position;
        }

        /// <summary>
        /// Returns the synced state to neutral: no aim or fire, centred joystick, zero rotation and
        /// zero speed. Each call also reaches the input component exactly as the individual setters
        /// do.
        /// </summary>
        public void ResetEntityData()
        {
            UpdateAiming(false);
            UpdateFireState(false);
            UpdateMoveJoystickDir(0, 0);
            UpdateEyeFieldRotate(0f, 0f);
            UpdateMoveSpeed(Helper.Vector3Zero);
        }

        /// <summary>
        /// Scalar speed that OnFixedUpdate multiplies into the local movement vector; 0 stops
        /// movement and also silences every step sound, all of which require a positive factor.
        /// </summary>
        public void UpdateMoveSpeedScalarFactor(float speed)
        {
            MoveSpeedScalarFactor = speed;
        }

        /// <summary>
        /// Zero speed: ends local movement and step sounds.
        /// </summary>
        public void ClearMoveSpeedScalarFactor()
        {
            MoveSpeedScalarFactor = 0f;
        }

        public void UpdateMoveSpeedVectorFactor(Vector3 speed)
        {
            MoveSpeedVectorFactor = speed;
        }
        #endregion

        #region 数据属性
        /// <summary>
        /// 角色的名字，角色的唯一标识，没有重复的
        /// </summary>
        public string RoleName { get; set; }

        /// <summary>
        /// 角色的朝向
        /// </summary>
        public Quaternion Rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        /// <summary>
        /// 角色的位置
        /// </summary>
        public Vector3 Position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        /// <summary>
        /// 判断是否为AI
        /// </summary>
        public bool IsAI { get; private set; }

        /// <summary>
        /// 角色行为组件
        /// </summary>
        public CharacterCompAI CompAI { get; private set; }

        /// <summary>
        /// 武器换弹会武器的时候用到模式的判定
        /// </summary>
        public int SwitchModel { get { return model; } set { model = value; } }

        /// <summary>
        /// 角色移速
        /// </summary>
        public float MoveSpeedScalarFactor { get; private set; }
        /// <summary>
        /// World-space velocity request rebuilt each fixed step from facing, input and speed, and
        /// handed to the motor.
        /// </summary>
        public Vector3 MoveSpeedVectorFactor { get; private set; }

        #endregion
        /// <summary>
        /// m_IsAim is set by AimAt and cleared by StopFireState or the delayed release;
        /// m_InAutoShoot blocks jumps and every pose change.
        /// </summary>
        public bool m_IsAim;
        public bool m_InAutoShoot = false;
        public bool m_PickUpItem;
        public bool m_PickUpWeapon;
        #region 动作
        /// <summary>
        /// Evaluated against SceneObjectManager on every read; sound, UI and input side effects
        /// throughout are gated on it.
        /// </summary>
        public bool IsLocalRole
        {
            get { return SceneObjectManager.IsLocalPlayer(Ident); }
        }

        /// <summary>
        /// Starts from the Earth entry's step sound, then casts straight down up to 10000 units. On
        /// a terrain the tag comes from the terrain at this position, otherwise from the hit
        /// collider's tag. A known tag with a non-zero step sound replaces the default.
        /// </summary>
        int GetStepAutio()
        {
            HitEffect.Types.StHit hit = HitEffectReader.Hit["Earth"];
            int StepAudio = hit.Step;
            string tag;
            RaycastHit hitInfo;
            if (Physics.Raycast(transform.position, Vector3.down, out hitInfo, 10000))
            {
                Terrain terrain;
                // Assignment inside the condition: the hit collider's Terrain component is both
                // tested and kept for the tag lookup.
                if (terrain = hitInfo.collider.GetComponent<Terrain>())
                {
                    tag = terrain.GetTag(transform.position);
                }
                else
                {
                    tag = hitInfo.collider.tag;
                }
                // Unknown tags, entries whose step is 0, and a ray that hits nothing all keep the
                // Earth sound.
                if (HitEffectReader.Hit.ContainsKey(tag))
                {
                    hit = HitEffectReader.Hit[tag];
                    if (hit.Step != 0)
                    {
                        StepAudio = hit.Step;
                    }
                }
            }
            return StepAudio;
        }

        /// <summary>
        /// 播放玩家前脚步声
        /// </summary>
        void PlayStepAudioForward()
        {
            // Forward step: plays only while Forward is at least 0.7 and the role has a positive
            // movement speed, and only if no other step sound is still playing.
            if (animatorController.GetFloat("Forward") >= 0.7f && MoveSpeedScalarFactor > 0f)
            {
                if (m_bPlayStepSound)
                {
                    return;
                }
                m_bPlayStepSound = true;
                Callback call = new Callback(() => { m_bPlayStepSound = false; });
                AudioSource source = null;
                Helper.PlayeSelfSound(GetStepAutio(), transform.position, IsLocalRole, call, out source);
                if (onStepAudioAction != null)
                {
                    onStepAudioAction(source);
                }
            }
        }
        /// <summary>
        /// 播放玩家前脚步声
        /// </summary>
        void PlayStepAudio()
        {
            // Both branches require Forward of at least 0.5 and a speed; together they accept Turn
            // from just above -0.5 to just under 0.5. Turn 0.3 passes the first branch, -0.3 the
            // second, and 0.6 neither.
            if ((animatorController.GetFloat("Forward") >= 0.5f && animatorController.GetFloat("Turn") >= 0 && animatorController.GetFloat("Turn") < 0.5f && MoveSpeedScalarFactor > 0) ||
                (animatorController.GetFloat("Forward") >= 0.5f && animatorController.GetFloat("Turn") < 0 && animatorController.GetFloat("Turn") > -0.5f && MoveSpeedScalarFactor > 0))
            {
                if (m_bPlayStepSound)
                {
                    return;
                }
                m_bPlayStepSound = true;
                Callback call = new Callback(() => { m_bPlayStepSound = false; });
                AudioSource source = null;
                Helper.PlayeSelfSound(GetStepAutio(), transform.position, IsLocalRole, call, out source);
                if (onStepAudioAction != null)
                {
                    onStepAudioAction(source);
                }
            }


        }

        void PlayStepAudio45()
        {
            // No animator checks: plays whenever no step sound is already playing.
            if (m_bPlayStepSound)
            {
                return;
            }
            m_bPlayStepSound = true;
            Callback call = new Callback(() => { m_bPlayStepSound = false; });
            AudioSource source = null;
            Helper.PlayeSelfSound(GetStepAutio(), transform.position, IsLocalRole, call, out source);
            if (onStepAudioAction != null)
            {
                onStepAudioAction(source);
            }
        }


        /// <summary>
        /// 玩家左右脚步声
        /// </summary>
        void PlayLeftRightStepAudio()
        {
            // Strong turning only: Turn at or below -0.65 or at or above 0.65, with a positive
            // speed.
            if ((animatorController.GetFloat("Turn") <= -0.65f && MoveSpeedScalarFactor > 0f) ||
                (animatorController.GetFloat("Turn") >= 0.65f && MoveSpeedScalarFactor > 0f))
            {
                if (m_bPlayStepSound)
                {
                    return;
                }
                m_bPlayStepSound = true;
                Callback call = new Callback(() => { m_bPlayStepSound = false; });
                AudioSource source = null;
                Helper.PlayeSelfSound(GetStepAutio(), transform.position, IsLocalRole, call, out source);
                if (onStepAudioAction != null)
                {
                    onStepAudioAction(source);
                }
            }
        }
        /// <summary>
        /// 玩家后脚步声
        /// </summary>
        void PlayRearStepAudio()
        {
            // Backward step: Forward at or below -0.33 with a positive speed.
            if (animatorController.GetFloat("Forward") <= -0.33f && MoveSpeedScalarFactor > 0f)
            {
                if (m_bPlayStepSound)
                {
                    return;
                }
                m_bPlayStepSound = true;
                Callback call = new Callback(() => { m_bPlayStepSound = false; });
                AudioSource source = null;
                Helper.PlayeSelfSound(GetStepAutio(), transform.position, IsLocalRole, call, out source);
                if (onStepAudioAction != null)
                {
                    onStepAudioAction(source);
                }
            }
        }
        /// <summary>
        /// 玩家爬行脚步前
        /// </summary>
        void PlayLyingStepAudio()
        {
            // Prone steps use the fixed LyingStepAudio asset instead of the surface lookup; any
            // positive Forward qualifies.
            if (animatorController.GetFloat("Forward") > 0 && MoveSpeedScalarFactor > 0f)
            {
                if (m_bPlayStepSound)
                {
                    return;
                }
                m_bPlayStepSound = true;
                Callback call = new Callback(() => { m_bPlayStepSound = false; });
                AudioSource source = null;
                Helper.PlayeSelfSound(ConfigReader.AssetID.LyingStepAudio, transform.position, IsLocalRole, call, out source);
                if (onStepAudioAction != null)
                {
                    onStepAudioAction(source);
                }
            }
        }
        /// <summary>
        /// 玩家爬行左右脚步
        /// </summary>
        void PlayLyingLeftRightStepAudio()
        {
            // Every Turn value is either at least -0.47 or at most 0.47, so the two branches
            // together accept any Turn; the deciding test is Forward at most 0.5 with a positive
            // speed.
            if ((animatorController.GetFloat("Turn") >= -0.47f && animatorController.GetFloat("Forward") <= 0.5f && MoveSpeedScalarFactor > 0f) ||
                (animatorController.GetFloat("Turn") <= 0.47 && animatorController.GetFloat("Forward") <= 0.5f && MoveSpeedScalarFactor > 0f))
            {
                if (m_bPlayStepSound)
                {
                    return;
                }
                m_bPlayStepSound = true;
                Callback call = new Callback(() => { m_bPlayStepSound = false; });
                AudioSource source = null;
                Helper.PlayeSelfSound(ConfigReader.AssetID.LyingStepAudio, transform.position, IsLocalRole, call, out source);
                if (onStepAudioAction != null)
                {
                    onStepAudioAction(source);
                }
            }
        }
        /// <summary>
        /// 玩家爬行后脚步
        /// </summary>
        void PlayLyingRearStepAudio()
        {
            // Backward prone step: Forward at or below -0.5 with Turn at most 0.5.
            if (animatorController.GetFloat("Turn") <= 0.5f && animatorController.GetFloat("Forward") <= -0.5f && MoveSpeedScalarFactor > 0f)
            {
                if (m_bPlayStepSound)
                {
                    return;
                }
                m_bPlayStepSound = true;
                Callback call = new Callback(() => { m_bPlayStepSound = false; });
                AudioSource source = null;
                Helper.PlayeSelfSound(ConfigReader.AssetID.LyingStepAudio, transform.position, IsLocalRole, call, out source);
                if (onStepAudioAction != null)
                {
                    onStepAudioAction(source);
                }
            }
        }

        /// <summary>
        /// Set by OnJump, OnFall and a synced Falling action; cleared by the landing resets,
        /// BeKnockDown and the controller resets. Stand, Squat, Lying and further jumps are refused
        /// while it is set.
        /// </summary>
        public bool IsJump { get; private set; }

        public bool IsRecovery { get; set; }

        /// <summary>
        /// Pose as gameplay sees it; it changes as soon as a pose request is accepted.
        /// _MoveAnimationType follows it after a short delay for stand and squat.
        /// </summary>
        public AnimationType M_Animationtype
        {
            get
            {
                return _animationtype;
            }

            private set
            {
                _animationtype = value;
            }
        }

        /// <summary>
        /// Pose saved by BeKnockDown so Alive can restore it.
        /// </summary>
        public AnimationType beforeDyingAnimationType
        {
            get
            {
                return m_BeforeDying;
            }

            private set
            {
                m_BeforeDying = value;
            }
        }

        /// <summary>
        /// Lags M_Animationtype: for stand and squat it is set by a delayed coroutine only if the
        /// pose is still the same, for lying and dying it changes together with it.
        /// </summary>
        public AnimationType _MoveAnimationType
        {
            get
            {
                return _moveAnimationType;
            }

            private set
            {
                _moveAnimationType = value;
            }
        }

        /// <summary>
        /// 父级捆绑VoildCast
        /// </summary>
        public WeaponChangeType m_WeaponChangeType
        {
            get
            {
                return _weaponChagneType;
            }

            private set
            {
                _weaponChagneType = value;
            }
        }

        public WeaponChangeType _weaponChagneType = WeaponChangeType.RightWeaponToHand;

        public AnimationType _animationtype = AnimationType.Stand;
        public AnimationType m_BeforeDying = AnimationType.Invalid;
        private AnimationType _moveAnimationType = AnimationType.Stand;
        /// <summary>
        /// Fire refuses to shoot unless this is true.
        /// </summary>
        public bool IsGunOnHand { get { return m_CompEquip.IsGunOnHand; } }
        public Transform HandPosition { get { return m_Hand; } }
        public Transform ThrowablePoint { get { return m_ThrowablePoint; } }

        /// <summary>
        /// Components created in OnSelfInit, except m_FlyInput, which exists only between
        /// InitCharactersController and OnFlyLand.
        /// </summary>
        public CharacterCompMotor m_CompMotor { get; private set; }
        public BattleRoleCompInput m_CompInput { get; private set; }
        public FlyRoleCompInput m_FlyInput { get; private set; }
        /// <summary>
        /// OnFixedUpdate skips its whole ground branch while this is true.
        /// </summary>
        public bool IsFly { get { return m_FlyInput != null; } }
        public BattleRoleCompEquip m_CompEquip { get; private set; }
        /// <summary>
        /// 玩家死亡状态
        /// </summary>
        public RoleProperty.EDead dead { get; set; }
        /// <summary>
        /// Derived from dead, which OnSelfInit sets to live and OnDeadRagdol to real death.
        /// </summary>
        public bool IsLive { get { return dead == RoleProperty.EDead.DEAD_STATE_LIVE; } }
        public bool IsDead { get { return dead == RoleProperty.EDead.DEAD_STATE_REAL_DEAD; } }
        public bool IsDying { get { return dead == RoleProperty.EDead.DEAD_STATE_DYING; } }
        /// <summary>
        /// 玩家投掷类状态
        /// </summary>
        public BattleRoleCompThrowable m_CompThrowable { get; private set; }

        /// <summary>
        /// Weapon handed over by PickUpWeaponComplete; OnHandTakeOffWeapon calls its OffHand and
        /// clears it.
        /// </summary>
        public NBattle.NEquipment.Weapon WeaponChangeCurWeapon;
        /// <summary>
        /// 判断攻速是否发生变化
        /// </summary>
        [NonSerialized]
        public int m_BulletConfig;

        /// <summary>
        ///  欧拉角和玩家朝向是否一致
        /// </summary>
        public Quaternion CameraQuaternionUserInput { get; private set; }
        /// <summary>
        /// Camera rotation from the last CalcuCameraFollow, aimed from the camera position at the
        /// watch point.
        /// </summary>
        [HideInInspector]
        public Quaternion CameraQuaternionFinal;
        /// <summary>
        /// Euler offset added on top of the user's look rotation by CameraQuaternionWithALT;
        /// OnStart resets it to zero.
        /// </summary>
        [HideInInspector]
        public Vector3 CameraAltQuaternion;
        /// <summary>
        /// The offset is added to a signed pitch so the ±80 clamp works: Unity reports pitch in 0
        /// to 360, so 350 first becomes -10. Example: user pitch 350 with an offset pitch of -75
        /// gives -85, clamped to -80.
        /// </summary>
        public Quaternion CameraQuaternionWithALT
        {
            get
            {
                Vector3 euler = CameraQuaternionUserInput.eulerAngles;
                if (euler.x > 180f)
                {
                    euler.x -= 360f;
                }
                else if (euler.x < -180f)
                {
                    euler.x += 360f;
                }
                euler += CameraAltQuaternion;
                if (euler.x > 80f)
                {
                    euler.x = 80f;
                }
                else if (euler.x < -80f)
                {
                    euler.x = -80f;
                }

                return Quaternion.Euler(euler);
            }
        }
        [HideInInspector]
        public Vector3 CameraPosition;
        /// <summary>
        /// Places the camera cameraOffsetDistance behind the follow point along the view direction,
        /// aims it at the watch point, then shifts it by cameraOffset in the aimed frame. The shift
        /// comes after LookRotation, so it moves the camera without re-aiming it;
        /// CameraFollowTarget takes the final rotation.
        /// </summary>
        public void CalcuCameraFollow(Vector3 posCameraFollow, Vector3 posCameraWatch, Vector3 cameraOffset, float cameraOffsetDistance)
        {
            CameraPosition = posCameraFollow - CameraQuaternionWithALT * Vector3.forward * cameraOffsetDistance;
            CameraQuaternionFinal = Quaternion.LookRotation((posCameraWatch - CameraPosition).normalized);
            CameraPosition += CameraQuaternionFinal * cameraOffset;
            CameraFollowTarget.rotation = CameraQuaternionFinal;
        }
        #endregion

        #region 表现类

        /// <summary>
        /// Creates the components, marks the role alive, finds the Bip001 box collider and parents
        /// a backpack to BackpackPoint.
        /// </summary>
        protected override void OnSelfInit()
        {
            base.OnSelfInit();
            // init some subs;
            dead = RoleProperty.EDead.DEAD_STATE_LIVE;

            CameraFollowStandToSquat.Init(this);
            CameraFollowStandToLying.Init(this);
            CameraFollowSquatToLying.Init(this);
            // Starting StandToSquat reversed and finished pins the follow target at its stand end
            // and makes it CameraFollow, so OnFixedUpdate has a transition to advance from the
            // first step.
            CameraFollowStandToSquat.Start(true, true);

            m_CompInput = new BattleRoleCompInput(this);
            m_CompEquip = new BattleRoleCompEquip(this);
            m_CompThrowable = new BattleRoleCompThrowable(this);
            IKComp.Init(this);
            m_CompMotor = new CharacterCompMotor(this, gameObject.GetComponent<CharacterController>(), transform);
            m_CompMotor.jumping.extraHeight = 0;

            characterController = GetComponent<CharacterController>();
            foreach (var collider in Colliders)
            {
                // Only the first collider named Bip001 is kept; if none matches, boxCollider stays
                // unassigned.
                if (collider.name == "Bip001")
                {
                    boxCollider = collider as BoxCollider;
                    break;
                }
            }

            //加载背包
            Backpack backpack = NFramework.AssetManager.ApplyAsset(AssetManager.EAssetUsage.Battle, ConfigReader.AssetID.BaseBackpack) as Backpack;
            backpack.gameObject.SetActive(true);
            backpack.transform.parent = BackpackPoint.transform;
            backpack.transform.localPosition = Vector3.zero;
            backpack.transform.localRotation = Quaternion.identity;
        }

        /// <summary>
        /// Puts the role in a neutral standing state: speed cleared, camera facing the body's
        /// direction, Stand eye limits and a Stand action played.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            M_Animationtype = AnimationType.Stand;
            ClearMoveSpeedScalarFactor();

            CameraAltQuaternion = Vector3.zero;
            CameraQuaternionFinal = CameraQuaternionUserInput = transform.rotation;
            Vector3 vTmp = CameraFollowTarget.position;
            // The camera follows a point raised by EyeFollowBattleUser_TargetPosOffsetY above the
            // target while looking at the target itself; OnLocation repeats the same setup.
            vTmp.y += Helper.EyeFollowBattleUser_TargetPosOffsetY;
            CalcuCameraFollow(vTmp, CameraFollowTarget.position, Helper.EyeFollowBattleUser_CameraOffset, Helper.EyeFollowBattleUserDistance);
            m_CompInput.Active();

            ResetEyeFieldLimit((int)EPose.Stand);
            m_CompInput.DoRoleAction((int)ERoleAction.Stand);
            ResetEyeField();

            // Weapon removal and part install and removal callbacks on BattleInfo are wired only
            // for the local role.
            if (IsLocalRole)
            {
                BattleInfo inst = BattleInfo.inst;
                inst.onRemoveWeaponGun = OnRemoveWeaponGun;
                inst.onAddAttachment = OnInstallPart;
                inst.onRemoveAttachment = OnRemovePart;
            }
        }

        /// <summary>
        /// Per physics step: advance the camera transition, then either the flight input or the
        /// ground logic (speed bonus, facing, movement, input, animator corrections, AI, deferred
        /// reload and switch), then sync the position and, for the local role, run the rescue scan
        /// and the healing-layer hold.
        /// </summary>
        public override void OnFixedUpdate(float deltaTime)
        {
            base.OnFixedUpdate(deltaTime);

            // Always set after OnSelfInit; the transition started most recently is the one
            // advanced.
            CameraFollow.Update(deltaTime);

            if (m_FlyInput != null)
            {
                m_FlyInput.OnFixedUpdate(deltaTime);
            }
            else
            {

                m_CompInput.MoveFireLimit();

                // The speed bonus applies only while BattleInfo.RecoveryTime is above 59,
                // recalculated every step.
                m_SpeedUp = BattleInfo.RecoveryTime > 59 ? true : false;
                if (!m_SpeedUp)
                {
                    // Writing 1 whenever the bonus is off undoes a bonus speed left from an
                    // earlier step.
                    animatorController.SetFloat("MoveSpeed", 1f);
                }
                else
                {
                    animatorController.SetFloat("MoveSpeed", 1 + 1 * m_SpeedCommer);
                }

                // Facing is updated before the movement vector is built, so rotation times
                // moveDirection uses this step's facing.
                DirectionOffset();
                if (IsLocalRole)
                {
                    // m_ClaneSpeed, raised by DropCleanSpeed after a high fall, zeroes the
                    // movement and keeps the block below from running until DropReSetCleanSpeed.
                    // While jumping the vector is not rebuilt, so the role keeps the velocity it
                    // had at take-off.
                    if (m_ClaneSpeed || (!IsJump && m_CompInput.moveDirection == new Vector3(0, 0, -0.6f)))//这个的意思是爬不动不能在向后移动
                    {
                        UpdateMoveSpeedVectorFactor(Helper.Vector3Zero);
                    }
                    if (!IsJump && !m_ClaneSpeed)
                    {
                        if (m_SpeedUp)
                        {
                            // With the bonus the scalar becomes factor times (1 + m_SpeedCommer):
                            // a factor of 4 with bonus 0.25 gives 5 along the rotated input
                            // direction.
                            UpdateMoveSpeedVectorFactor(transform.rotation * m_CompInput.moveDirection * (MoveSpeedScalarFactor + (MoveSpeedScalarFactor * m_SpeedCommer)));
                        }
                        else
                        {
                            UpdateMoveSpeedVectorFactor(transform.rotation * m_CompInput.moveDirection * MoveSpeedScalarFactor);
                        }
                    }
                    // The motor moves the local role, and its resulting velocity is written back
                    // as the synced move speed for other clients to read.
                    m_CompMotor.UpdateWithMoveSpeedVectorFactor(MoveSpeedVectorFactor, deltaTime);
                    UpdateMoveSpeed(m_CompMotor.movement.velocity);
                }
                else
                {
                    // Remote roles move by the synced speed instead of input.
                    m_CompMotor.UpdateWithVelocity(EntityData.MoveSpeed, deltaTime, true);
                }

                m_CompInput.OnFixedUpdate(deltaTime);

                //手雷狙击手应对策略
                if (M_Animationtype == AnimationType.Lying && m_GrenadeState)
                {
                    // While lying in grenade mode, GreandeMove follows m_IsMove during the pull
                    // phase and is forced off in the cast phase once the role stops.
                    if (IsGrenadePullState())
                    {
                        if (m_IsMove)
                        {
                            animatorController.SetBool("GreandeMove", true);
                        }
                        else
                        {
                            animatorController.SetBool("GreandeMove", false);
                        }
                    }
                    if (IsGrenadeCastState() && !m_IsMove)
                    {
                        animatorController.SetBool("GreandeMove", false);
                    }
                }

                //这里加这个判断是为了让空气阻力对非手枪的武器产生影响
                if (IsJump && SwitchModel == -1 && (m_CompEquip.CurWeapon != null))
                {
                    // Airborne with a weapon and no switch running: every layer is zeroed and only
                    // layer 1 and the weapon's Action layer are restored, while Turn and Forward
                    // ease 15% per step toward 0 and -0.6. From Forward 1.0 and Turn 0.4, one step
                    // gives 0.76 and 0.34.
                    StItemTemplate w_Id = ItemReader.ItemTemplate[m_CompEquip.CurWeapon.ItemTemplateID];
                    for (int i = 0; i < animatorController.layerCount; i++)
                    {
                        animatorController.SetLayerWeight(i, 0f);
                    }
                    float LomoX = 0f, LomoY = 0f, LomoCurveX = animatorController.GetFloat("Turn"), LomoCurveY = animatorController.GetFloat("Forward");
                    SetLomoForwardValue(LomoCurveX, 0f, LomoCurveY, -0.6f, out LomoX, out LomoY);
                    animatorController.SetFloat("Forward", LomoY);
                    animatorController.SetFloat("Turn", LomoX);
                    animatorController.SetLayerWeight(1, 1f);
                    animatorController.SetLayerWeight(w_Id.Action, 1f);
                }

                if (CompAI != null)
                {
                    CompAI.Update();
                }

                // Reloads and switches requested mid-bolt are replayed once EndBolt clears
                // m_IsBolting; the stored values are reset after use so each runs once. BattleInfo
                // is told about the replayed reload as well.
                if (m_WaitForReloading && !m_IsBolting)
                {
                    Reload(m_ReloadingTime);
                    BattleInfo.Reload(m_ReloadingTime);
                    m_WaitForReloading = false;
                    m_ReloadingTime = 0f;
                }
                // Arguments are outgoing slot then incoming slot, matching SwitchWeapon.
                if (m_WaitForSwitchWeapon && !m_IsBolting)
                {
                    SwitchWeapon(m_PreWeaponIndex, m_WeaponIndex);
                    m_WaitForSwitchWeapon = false;
                    m_PreWeaponIndex = -1;
                    m_WeaponIndex = -1;
                }
            }

            // Runs in flight too, so the entity position matches the transform after every step.
            EntityData.UpdatePosition(Position);

            // m_GrenadeExplode stays true for at most one fixed step after being raised.
            if (m_GrenadeExplode)
            {
                m_GrenadeExplode = false;
            }

            if (IsLocalRole)
            {
                // Local rescue scan. When not already helping, each dying member gets a 1.2-unit
                // ray from body to body that ignores the Water, Item and Bomb layers, so walls and
                // other characters block it. A hit on that member shows the help button and ends
                // the scan unless someone is already rescuing them; a hit on a non-character
                // changes nothing; a miss hides the button. The first reachable member not being
                // rescued therefore gets the button.
                if (m_DyingMember.Count != 0)
                {
                    if (!m_isHelp)
                    {
                        foreach (SceneObjectCharacter SOC in m_DyingMember)
                        {
                            if (SOC == null)
                            {
                                continue;
                            }
                            RaycastHit hit;
                            Debug.DrawRay(m_Body.position, (SOC.m_Body.position - m_Body.position).normalized * 1.2f, Color.red, 0.5f);
                            if (Physics.Raycast(m_Body.position, (SOC.m_Body.position - m_Body.position).normalized, out hit, 1.2f, ~((1 << LayerMask.NameToLayer("Water")) | 1 << LayerMask.NameToLayer("Item") | (1 << LayerMask.NameToLayer("Bomb")))))
                            {
                                // The ray may hit a child collider, so the owning character is
                                // found with GetComponentInParent and matched by Ident.
                                if (hit.collider.gameObject.GetComponentInParent<SceneObjectCharacter>())
                                {
                                    SceneObjectCharacter SOCCAI = hit.collider.gameObject.GetComponentInParent<SceneObjectCharacter>();
                                    if (SOCCAI.Ident == SOC.Ident)
                                    {
                                        // A member already being rescued hides the button, and the
                                        // scan moves on to the next member.
                                        if (SOC.m_BeSaving)
                                        {
                                            if (!m_isHelp)
                                            {
                                                m_OtherSOC = null;
                                                NEventSystem.UI.Trigger(EventKeyUI.HelpButtn, "disapper");
                                            }
                                        }
                                        else
                                        {
                                            m_OtherSOC = SOC;
                                            NEventSystem.UI.Trigger(EventKeyUI.HelpButtn, "apper");
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                m_OtherSOC = null;
                                NEventSystem.UI.Trigger(EventKeyUI.HelpButtn, "disapper");
                            }
                        }
                    }
                    else
                    {
                        // While helping, only a clear line matters: any hit keeps the rescue
                        // going, while a miss within 1.2 units hides the button, clears m_isHelp
                        // and sends the cancel request.
                        if (m_OtherSOC != null)
                        {
                            RaycastHit hit;
                            if (!Physics.Raycast(m_Body.position, (m_OtherSOC.m_Body.position - m_Body.position).normalized, out hit, 1.2f, ~((1 << LayerMask.NameToLayer("Water")) | 1 << LayerMask.NameToLayer("Item") | (1 << LayerMask.NameToLayer("Bomb")))))
                            {
                                m_OtherSOC = null;
                                NEventSystem.UI.Trigger(EventKeyUI.HelpButtn, "disapper");
                                if (m_isHelp)
                                {
                                    m_isHelp = false;
                                }
                                MsgSavePig.RequestCancelSavePig();
                            }
                        }
                    }
                }

                // Once nobody is rescuing this role, the downed timer is stopped and m_TimeMark
                // cleared so the stop happens once.
                if (!m_BeSaving && m_TimeMark)
                {
                    m_TimeMark = false;
                    LocalCancelBeSave();
                }

                // While this role is down, the help button is hidden and the target dropped on
                // every step.
                if (_MoveAnimationType == AnimationType.Dying)
                {
                    m_OtherSOC = null;
                    NEventSystem.UI.Trigger(EventKeyUI.HelpButtn, "disapper");
                }

                // During a broken-off healing item the saved weapon layer is forced back to full
                // weight each step, undoing any layer reset in between.
                if (IsRecovery && IsBreakOff)
                {
                    if (m_RecoveryWeaponActionID != 0)
                    {
                        animatorController.SetLayerWeight(m_RecoveryWeaponActionID, 1f);
                    }
                }
            }
        }
        /// <summary>
        /// 激活救活友方
        /// </summary>
        public void ActiveSavingFriendly()
        {
            // Does nothing when no rescue target has been found.
            if (m_OtherSOC != null)
            {
                MsgSavePig.RequestSavePig(m_OtherSOC.Ident);
            }
        }
        /// <summary>
        /// 取消救活友方
        /// </summary>
        public void CancelSavePig()
        {
            // The cancel request is sent even when m_isHelp was already false.
            if (m_isHelp)
            {
                m_isHelp = false;
            }
            MsgSavePig.RequestCancelSavePig();
        }
        /// <summary>
        /// 切换倒地计时器状态
        ///  
        /// </summary>
        public void LocalCancelBeSave()
        {
            UI_timer.stopTime();
        }

        /// <summary>
        /// 切换BattleMainCamera视角
        /// </summary>
        public void ChangeBattleMainCamera(ObjectID Ident)
        {
            // Unknown idents are ignored.
            SceneObjectCharacter character = SceneObjectManager.GetCharacter(Ident);
            if (character)
            {
                BattleMainCamera.FollowBattleUser(character);
            }
        }

        #endregion
        /// <summary>
        /// 通过自写的IK组件
        /// </summary>
        void LateUpdate()
        {
            // Runs after the frame's animation update, so the IK works on the animated skeleton.
            IKComp.OnLateUpdate(Time.deltaTime);
        }

        #region 移动动作
        /// <summary>
        /// 摔落
        /// </summary>
        public void OnFall(bool m_ComeFromSyncMsg)
        {
            // Marks the role airborne without changing M_Animationtype, unlike OnLand, which sets
            // the pose to stand.
            if (!IsJump)
            {
                IsJump = true;
            }
            // A lying or squatting role gets stand bools and its camera starts back toward stand
            // height.
            if (M_Animationtype == AnimationType.Lying)
            {
                animatorController.SetBool("FallStand", true);
                animatorController.SetBool("LieDown", false);
                animatorController.SetBool("Stand", true);
                animatorController.SetBool("Lying", false);
                CameraFollowStandToSquat.Start(true, false);
            }
            else if (M_Animationtype == AnimationType.Squat)
            {
                animatorController.SetBool("Stand", true);
                animatorController.SetBool("Squat", false);
                CameraFollowStandToLying.Start(true, false);
            }
            // Equipped jump types always set the fall bool and play the layer-1 fall state; plain
            // types set the bool when driven locally (m_ComeFromSyncMsg false) and only play the
            // state for synced roles.
            switch (m_ActionState)
            {
                case (int)JumpType.EquipStandJump:
                    ActionStateChange("SJumpToSFall", true, M_Animationtype);
                    animatorController.Play("Fall", 1);
                    break;
                case (int)JumpType.EquipSlow:
                    ActionStateChange("SlowMFall", true, M_Animationtype);
                    animatorController.Play("SlowFall", 1);
                    break;
                case (int)JumpType.EquipMoveJump:
                    ActionStateChange("MJumpToMFall", true, M_Animationtype);
                    animatorController.Play("m_Fall", 1);
                    break;
                case (int)JumpType.StandJump:
                    if (!m_ComeFromSyncMsg)
                    {
                        ActionStateChange("SJumpToSFall", true, M_Animationtype);
                    }
                    else
                    {
                        animatorController.Play("Fall", 1);
                    }
                    break;
                case (int)JumpType.MoveJump:
                    if (!m_ComeFromSyncMsg)
                    {
                        ActionStateChange("MJumpToMFall", true, M_Animationtype);
                    }
                    else
                    {
                        animatorController.Play("m_Fall", 1);
                    }
                    break;
                case (int)JumpType.Slow:
                    if (!m_ComeFromSyncMsg)
                    {
                        ActionStateChange("SlowMFall", true, M_Animationtype);
                    }
                    else
                    {
                        animatorController.Play("SlowFall", 1);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 地面
        /// </summary>
        public void OnLand(bool m_ComeFromSyncMsg)
        {
            // Closes the scope and stands a lying or squatting role up: the pose changes at once,
            // the move pose 0.2 s later, and the local HUD pose button is reset. m_ActionState and
            // IsJump are cleared by F_ReSetCleanSpeed or DropReSetCleanSpeed, not here.
            if (m_CompEquip.CurWeapon != null)
            {
                IKComp.CloseMirror();
            }
            if (M_Animationtype == AnimationType.Lying)
            {
                animatorController.SetBool("FallStand", true);
                animatorController.SetBool("LieDown", false);
                animatorController.SetBool("Stand", true);
                animatorController.SetBool("Lying", false);
                AnimationTypeStandStateChange();
                StartCoroutine(IEMoveAnimationTypeStandStateChange(0.2f, M_Animationtype));
                CameraFollowStandToSquat.Start(true, false);
                UIHudBattlePVP1.inst.mainComp.m_LyingBtn.m_c_select.selectedIndex = 0;
            }
            else if (M_Animationtype == AnimationType.Squat)
            {
                animatorController.SetBool("Stand", true);
                animatorController.SetBool("Squat", false);
                AnimationTypeStandStateChange();
                StartCoroutine(IEMoveAnimationTypeStandStateChange(0.2f, M_Animationtype));
                CameraFollowStandToLying.Start(true, false);
                UIHudBattlePVP1.inst.mainComp.m_SquatBtn.m_c_select.selectedIndex = 0;
            }
            // Landing animation chosen by m_ActionState exactly as in OnFall; each branch first
            // clears the take-off and fall bools so the land bool is the only jump bool on.
            switch (m_ActionState)
            {
                case (int)JumpType.EquipStandJump:
                    ClaneJumpState();
                    animatorController.SetBool("SFallToSLand", true);
                    animatorController.Play("Land", 1);
                    break;
                case (int)JumpType.EquipSlow:
                    ClaneJumpState();
                    animatorController.SetBool("SlowMLand", true);
                    animatorController.Play("SlowLand", 1);
                    break;
                case (int)JumpType.EquipMoveJump:
                    ClaneJumpState();
                    animatorController.SetBool("MFallToMLand", true);
                    animatorController.Play("m_Land", 1);
                    break;
                case (int)JumpType.StandJump:
                    if (!m_ComeFromSyncMsg)
                    {
                        ClaneJumpState();
                        ActionStateChange("SFallToSLand", true, M_Animationtype);
                    }
                    else
                    {
                        ClaneJumpState();
                        animatorController.Play("Land", 1);
                    }
                    break;
                case (int)JumpType.MoveJump:
                    if (!m_ComeFromSyncMsg)
                    {
                        ClaneJumpState();
                        ActionStateChange("MFallToMLand", true, M_Animationtype);
                    }
                    else
                    {
                        ClaneJumpState();
                        animatorController.Play("m_Land", 1);
                    }
                    break;
                case (int)JumpType.Slow:
                    if (!m_ComeFromSyncMsg)
                    {
                        ClaneJumpState();
                        ActionStateChange("SlowMLand", true, M_Animationtype);
                    }
                    else
                    {
                        ClaneJumpState();
                        animatorController.Play("SlowLand", 1);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clears the take-off and fall bools; some names are written twice, with the same result.
        /// </summary>
        public void ClaneJumpState()
        {
            animatorController.SetBool("SJumpToSFall", false);
            animatorController.SetBool("SlowMFall", false);
            animatorController.SetBool("MJumpToMFall", false);
            animatorController.SetBool("MoveToJump", false);
            animatorController.SetBool("StandToJump", false);
            animatorController.SetBool("SlowMJump", false);
            animatorController.SetBool("MoveToJump", false);
            animatorController.SetBool("StandToJump", false);
        }

        /// <summary>
        /// Stops movement by clearing the speed factor and drops both landing bools.
        /// </summary>
        public void F_CleanSpeed()
        {
            animatorController.SetBool("SubmachineLanding", false);
            animatorController.SetBool("DropLanding", false);
            ClearMoveSpeedScalarFactor();
        }

        public System.Action onJumpFinishedCall;
        public void OnLandComp()
        {
            F_ReSetCleanSpeed();
        }

        /// <summary>
        /// Ends a jump. The finish callback runs first, while IsJump is still true; then
        /// m_ActionState returns to -1, the fall and land bools are cleared, the local input
        /// manager is told, and IsJump is cleared last.
        /// </summary>
        public void F_ReSetCleanSpeed()
        {
            if (onJumpFinishedCall != null)
            {
                onJumpFinishedCall();
            }
            m_ActionState = -1;
            animatorController.SetBool("SJumpToSFall", false);
            animatorController.SetBool("SlowMFall", false);
            animatorController.SetBool("MJumpToMFall", false);
            animatorController.SetBool("SFallToSLand", false);
            animatorController.SetBool("MFallToMLand", false);
            animatorController.SetBool("SlowMLand", false);
            if (IsLocalRole) { 
                UserInputManager.OnJumpLand();
            }
            IsJump = false;
        }
        /// <summary>
        /// 高处摔落的清理速度
        /// </summary>
        public void DropCleanSpeed()
        {
            animatorController.SetBool("SubmachineLanding", false);
            animatorController.SetBool("DropLanding", false);
            animatorController.SetFloat("Forward", -0.6f);
            m_ClaneSpeed = true;
            ClearMoveSpeedScalarFactor();
        }
        /// <summary>
        /// 高处摔落初始化
        /// </summary>
        public void DropReSetCleanSpeed()
        {
            // Same steps as F_ReSetCleanSpeed plus releasing m_ClaneSpeed, so movement resumes.
            if (onJumpFinishedCall != null)
            {
                onJumpFinishedCall();
            }
            m_ActionState = -1;
            animatorController.SetBool("SJumpToSFall", false);
            animatorController.SetBool("SlowMFall", false);
            animatorController.SetBool("MJumpToMFall", false);
            animatorController.SetBool("SFallToSLand", false);
            animatorController.SetBool("MFallToMLand", false);
            animatorController.SetBool("SlowMLand", false);
            if (IsLocalRole) { 
                UserInputManager.OnJumpLand();
            }
            m_ClaneSpeed = false;
            IsJump = false;
        }

        /// <summary>
        /// 跳跃
        /// </summary>
        public void OnJump(bool m_ComeFromSyncMsg)
        {
            // Only a standing, grounded role that is not auto-shooting can jump. Any scope is
            // closed, and IK is re-enabled unless a weapon switch is running.
            if (IsJump || M_Animationtype != AnimationType.Stand || m_InAutoShoot)
            {
                return;
            }
            if (m_CompEquip.CurWeapon != null)
            {
                IKComp.CloseMirror();
                if (SwitchModel == -1)
                {
                    EnableIKComp();
                }
            }
            // m_ActionState must already hold a plain jump type (Jump converts the equipped ones);
            // any other value leaves IsJump unset and nothing plays. The local path drives jump
            // bools, the synced path plays the layer-1 state directly.
            switch (m_ActionState)
            {
                case (int)JumpType.StandJump:
                    IsJump = true;
                    if (!m_ComeFromSyncMsg)
                    {
                        m_FuckingJump = true;
                        ActionStateChange("StandToJump", true, M_Animationtype);
                    }
                    else
                    {
                        animatorController.Play("Jump", 1);
                    }
                    break;
                case (int)JumpType.MoveJump:
                    IsJump = true;
                    if (!m_ComeFromSyncMsg)
                    {
                        ActionStateChange("MoveToJump", true, M_Animationtype);
                    }
                    else
                    {
                        animatorController.Play("m_Jump", 1);
                    }
                    break;
                case (int)JumpType.Slow:
                    IsJump = true;
                    if (!m_ComeFromSyncMsg)
                    {
                        ActionStateChange("SlowMJump", true, M_Animationtype);
                    }
                    else
                    {
                        animatorController.Play("SlowMJump", 1);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 切换状态时可以清除整动画列表
        /// </summary>
        public void StopAllAnimation()
        {
            // Every bool becomes false, float 0 and int 0; triggers are left as they are, unlike
            // the default reset in InitCharactersController.
            int paraCount = animatorController.parameterCount;
            for (int j = 0; j < animatorController.parameterCount; j++)
            {
                AnimatorControllerParameter parameter = animatorController.parameters[j];
                if (parameter.type == AnimatorControllerParameterType.Bool)
                    animatorController.SetBool(parameter.name, false);
                else if (parameter.type == AnimatorControllerParameterType.Float)
                    animatorController.SetFloat(parameter.name, 0f);
                else if (parameter.type == AnimatorControllerParameterType.Int)
                    animatorController.SetInteger(parameter.name, 0);
            }
        }
        /// <summary>                   
        /// 动作状态转换
        /// </summary>
        /// <param name="m_StateName"></param>
        public void ActionStateChange(string m_StateName, bool m_State, AnimationType m_StaysState)
        {
            // Drives one group of mutually exclusive bools. With m_ActionState 2 or higher the
            // jump names are used; otherwise, when not jumping, the stand names; a jumping role
            // with m_ActionState below 2 changes nothing. The named bool gets m_State and the rest
            // false, so a name outside the group, such as Invalid, clears the whole group.
            // Example: Squat while idle sets Squat and clears Stand, LieDown, FallStand and
            // SubmachineLanding.
            if (m_ActionState >= 2)
            {
                foreach (string StateName in m_JumpStateNames)
                {
                    if (StateName != m_StateName)
                    {
                        if (m_StateName != StateName)
                        {
                            animatorController.SetBool(StateName, StateName == m_StateName);
                        }
                    }
                    else
                    {
                        animatorController.SetBool(StateName, m_State);
                    }
                }
            }
            else if (IsJump == false)
            {
                foreach (string StateName in m_StayStateNames)
                {
                    if (StateName != m_StateName)
                    {
                        animatorController.SetBool(StateName, StateName == m_StateName);
                    }
                    else
                    {
                        animatorController.SetBool(StateName, m_State);
                    }
                }
            }
        }

        /// <summary>
        /// 在输入状态的时候状态下的跳
        /// </summary>
        public bool Jump(bool m_ComeFromSyncMsg)
        {
            // Refused when already in a plain jump state, not standing, or airborne; a squatting
            // or lying local role then calls UserInputManager.Squat or Lying instead. Otherwise
            // the result is true whenever the guard passes, even if m_ActionState held none of the
            // three equipped types and no jump started.
            if (m_ActionState == (int)JumpType.Slow || m_ActionState == (int)JumpType.MoveJump || m_ActionState == (int)JumpType.StandJump || M_Animationtype != AnimationType.Stand || IsJump)
            {
                if (M_Animationtype == AnimationType.Squat)
                {
                    if (IsLocalRole)
                    {
                        UserInputManager.Squat();
                    }
                }
                else if (M_Animationtype == AnimationType.Lying)
                {
                    if (IsLocalRole)
                    {
                        UserInputManager.Lying();
                    }
                }
                return false;
            }
            // Equipped jump states are converted to their plain counterparts before OnJump, which
            // acts only on plain ones.
            if (m_ActionState == (int)JumpType.EquipMoveJump)
            {
                m_ActionState = (int)JumpType.MoveJump;
                OnJump(m_ComeFromSyncMsg);

            }
            else if (m_ActionState == (int)JumpType.EquipStandJump)
            {
                m_ActionState = (int)JumpType.StandJump;
                OnJump(m_ComeFromSyncMsg);

            }
            else if (m_ActionState == (int)JumpType.EquipSlow)
            {
                m_ActionState = (int)JumpType.Slow;
                OnJump(m_ComeFromSyncMsg);
            }
            return true;
        }

        ///<summary>
        ///人物落地以后的UI和音效表现
        /// </summary>
        public void F_JumpActionState()
        {
            m_CompMotor.inputJump = true;
        }

        /// <summary>
        /// 人落地做的事情
        /// </summary>
        public void Landed()
        {

        }

        #endregion
        #region MisAction

        public void HighDrop()
        {
            // With a weapon only SubmachineLanding is cleared; empty-handed, EmptyHandDrop
            // replaces DropLanding. DropLanding reads EmptyHandDrop later to pick its branch.
            if (m_CompEquip.CurWeapon != null)
            {
                animatorController.SetBool("SubmachineLanding", false);
            }
            else
            {
                animatorController.SetBool("DropLanding", false);
                animatorController.SetBool("EmptyHandDrop", true);
            }
        }

        public void DropLanding()
        {
            // Armed: IK is turned off and, for each listed weapon action type, a pending
            // EmptyHandDrop is swapped for DropLanding before SubmachineLanding is set; other
            // action types set nothing. Unarmed: DropLanding is set and EmptyHandDrop cleared.
            if (m_CompEquip.CurWeapon != null)
            {
                DisableIKComp();
                StItemTemplate weaponItemTemplate = ItemReader.ItemTemplate[m_CompEquip.CurWeapon.ItemTemplateID];
                if (weaponItemTemplate != null)
                    switch (weaponItemTemplate.Action)
                    {
                        case (int)MainWeaponType.Assault:
                            if (animatorController.GetBool("EmptyHandDrop"))
                            {
                                animatorController.SetBool("EmptyHandDrop", false);
                                animatorController.SetBool("DropLanding", true);
                            }
                            animatorController.SetBool("SubmachineLanding", true);
                            break;
                        case (int)MainWeaponType.MachineGun:
                            if (animatorController.GetBool("EmptyHandDrop"))
                            {
                                animatorController.SetBool("EmptyHandDrop", false);
                                animatorController.SetBool("DropLanding", true);
                            }
                            animatorController.SetBool("SubmachineLanding", true);
                            break;
                        case (int)MainWeaponType.Snipe:
                            if (animatorController.GetBool("EmptyHandDrop"))
                            {
                                animatorController.SetBool("EmptyHandDrop", false);
                                animatorController.SetBool("DropLanding", true);
                            }
                            animatorController.SetBool("SubmachineLanding", true);
                            break;
                        case (int)MainWeaponType.Pistol:
                            if (animatorController.GetBool("EmptyHandDrop"))
                            {
                                animatorController.SetBool("EmptyHandDrop", false);
                                animatorController.SetBool("DropLanding", true);
                            }
                            animatorController.SetBool("SubmachineLanding", true);
                            break;
                        case (int)MainWeaponType.LongRifle:
                            if (animatorController.GetBool("EmptyHandDrop"))
                            {
                                animatorController.SetBool("EmptyHandDrop", false);
                                animatorController.SetBool("DropLanding", true);
                            }
                            animatorController.SetBool("SubmachineLanding", true);
                            break;
                        case (int)MainWeaponType.Crossbow:
                            if (animatorController.GetBool("EmptyHandDrop"))
                            {
                                animatorController.SetBool("EmptyHandDrop", false);
                                animatorController.SetBool("DropLanding", true);
                            }
                            animatorController.SetBool("SubmachineLanding", true);
                            break;
                        case (int)MainWeaponType.Shotgun:
                            if (animatorController.GetBool("EmptyHandDrop"))
                            {
                                animatorController.SetBool("EmptyHandDrop", false);
                                animatorController.SetBool("DropLanding", true);
                            }
                            animatorController.SetBool("SubmachineLanding", true);
                            break;
                        default:
                            break;
                    }
            }
            else
            {
                animatorController.SetBool("EmptyHandDrop", false);
                animatorController.SetBool("DropLanding", true);
            }
        }
        /// <summary>
        /// 被摔倒
        /// </summary>
        public void BeKnockDown()
        {
            // Records the pose for Alive, clears the animator bools and floats, and starts the
            // camera move to lying height. Both pose fields become Dying and the local input
            // manager is told.
            m_BeKnockDown = true;
            beforeDyingAnimationType = M_Animationtype;
            StopAllAnimation();
            if (M_Animationtype == AnimationType.Stand)
            {
                CameraFollowStandToLying.Start(true, false);
            }
            // The later Start on the same transition wins, so a standing role ends with the
            // forward stand-to-lying move; a lying role's camera is left where it is.
            switch (M_Animationtype)
            {
                case AnimationType.Stand:
                    CameraFollowStandToLying.Start(false, false);
                    break;
                case AnimationType.Squat:
                    CameraFollowSquatToLying.Start(false, false);
                    break;
                case AnimationType.Lying:
                    break;
                default:
                    break;
            }
            if (IKComp.MirrorState)
            {
                DisableIKComp();
            }
            M_Animationtype = AnimationType.Dying;
            _MoveAnimationType = AnimationType.Dying;
            animatorController.SetBool("BeKnockDown", true);
            if (IsLocalRole)
            {
                UserInputManager.Dying((int)EPose.Dying, (int)ERoleAction.Dying);
            }
            // Same flag reset as the controller resets for the plane, so no switch, jump, reload
            // or aim state carries into the downed state.
            m_WeaponModelState = -1;
            SwitchModel = -1;
            m_DoubuleChange = false;
            m_NextStateName = null;
            IsJump = false;
            IsRecovery = false;
            m_ActionState = -1;
            m_ClaneSpeed = false;
            m_FastRunning = false;
            m_AutoRunningChangeWeapon = false;
            m_IsLeftHand = false;
            m_FuckingChangeWeaponActionState = false;
            m_ReloadItem = -1;
            m_IsAim = false;
            m_InAutoShoot = false;
        }
        /// <summary>
        /// 被摔倒以后的修正
        /// </summary>
        public void AfterKnockDown()
        {
            // Only lowers the knock-down bool; every other flag stays as BeKnockDown left it.
            animatorController.SetBool("BeKnockDown", false);
        }

        #endregion

        #region Save Action

        public void OnTriggerSaveBoxCollider(ControllerColliderHit collision)
        {
            // Stores the touched character in m_OtherSOC. Another character that is dying stays
            // stored whether or not it is in m_DyingMember; a live one clears it; a hit on a
            // non-character leaves m_OtherSOC unchanged.
            if (collision.gameObject.GetComponent<SceneObjectCharacter>())
            {
                m_OtherSOC = collision.gameObject.GetComponent<SceneObjectCharacter>();
                if (m_OtherSOC.Ident != Ident)
                {
                    if (m_OtherSOC.M_Animationtype == AnimationType.Dying)
                    {
                        foreach (SceneObjectCharacter SOC in m_DyingMember)
                        {
                            if (m_OtherSOC.Ident == SOC.Ident)
                            {
                                return;
                            }
                        }
                        return;
                    }
                    else
                    {
                        m_OtherSOC = null;
                        return;
                    }
                }
            }
            else
            {
                return;
            }
        }

        public void AddDyingMember(SceneObjectCharacter role)
        {
            // No duplicate check: a character added twice is scanned twice, and each
            // RemoveDyingMember takes out one occurrence.
            m_DyingMember.Add(role);
        }

        public void RemoveDyingMember(SceneObjectCharacter role)
        {
            m_DyingMember.Remove(role);
        }

        public bool SavingTeammember()
        {
            // Starts the rescue animation only when m_CompInput.speedDocument is 0, otherwise
            // returns false. The camera moves toward squat height from standing and from lying; a
            // squatting role keeps its camera.
            if (m_CompInput.speedDocument == 0)
            {
                animatorController.SetBool("Save", true);
                switch (M_Animationtype)
                {
                    case AnimationType.Stand:
                        CameraFollowStandToSquat.Start(false, false);
                        break;
                    case AnimationType.Squat:
                        break;
                    case AnimationType.Lying:
                        CameraFollowSquatToLying.Start(true, false);
                        break;
                    default:
                        break;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 中断救助或者救助完成以后的角色动作
        /// </summary>
        public void BreakSavingOrSaved()
        {
            // Undoes the camera move SavingTeammember made for the same pose, clears the target
            // and hides the help button.
            animatorController.SetBool("Save", false);
            switch (M_Animationtype)
            {
                case AnimationType.Stand:
                    CameraFollowStandToSquat.Start(true, false);
                    break;
                case AnimationType.Squat:
                    break;
                case AnimationType.Lying:
                    CameraFollowSquatToLying.Start(false, false);
                    break;
                default:
                    break;
            }
            m_OtherSOC = null;
            NEventSystem.UI.Trigger(EventKeyUI.HelpButtn, "disapper");
        }

        #endregion

        public void Alive()
        {
            // Leaves the downed state. Every layer is zeroed and only layer 1 plus, when armed,
            // the weapon's Action layer are restored, with Forward -0.6 and Turn 0; unarmed roles
            // get the IDLE bool instead.
            animatorController.SetBool("BeKnockDown", false);
            m_BeKnockDown = false;
            m_BeSaving = false;
            if (m_CompEquip.CurWeapon != null)
            {
                DisableIKComp();
                StItemTemplate w_Id = ItemReader.ItemTemplate[m_CompEquip.CurWeapon.ItemTemplateID];
                for (int i = 0; i < animatorController.layerCount; i++)
                {
                    animatorController.SetLayerWeight(i, 0f);
                }
                animatorController.SetFloat("Forward", -0.6f);
                animatorController.SetFloat("Turn", 0f);
                animatorController.SetLayerWeight(1, 1f);
                animatorController.SetLayerWeight(w_Id.Action, 1f);
            }
            else
            {
                for (int i = 0; i < animatorController.layerCount; i++)
                {
                    animatorController.SetLayerWeight(i, 0f);
                }
                animatorController.SetFloat("Forward", -0.6f);
                animatorController.SetFloat("Turn", 0f);
                animatorController.SetLayerWeight(1, 1f);
                animatorController.SetBool("IDLE", true);
            }
            // Restores the pose saved by BeKnockDown and moves the camera back from lying height;
            // a role that was lying comes back squatting, and the local input manager is told the
            // matching pose and action.
            switch (beforeDyingAnimationType)
            {
                case AnimationType.Stand:
                    M_Animationtype = AnimationType.Stand;
                    _MoveAnimationType = AnimationType.Stand;
                    animatorController.SetBool("AliveStand", true);
                    CameraFollowStandToLying.Start(true, false);
                    if (IsLocalRole)
                    {
                        UserInputManager.Alive((int)EPose.Stand, (int)ERoleAction.Stand);
                    }
                    break;
                case AnimationType.Squat:
                    M_Animationtype = AnimationType.Squat;
                    _MoveAnimationType = AnimationType.Squat;
                    animatorController.SetBool("AliveSquat", true);
                    CameraFollowSquatToLying.Start(true, false);
                    if (IsLocalRole)
                    {
                        UserInputManager.Alive((int)EPose.Squat, (int)ERoleAction.Squat);
                    }
                    break;
                case AnimationType.Lying:
                    //没有爬行动作
                    M_Animationtype = AnimationType.Squat;
                    _MoveAnimationType = AnimationType.Squat;
                    animatorController.SetBool("AliveSquat", true);
                    CameraFollowSquatToLying.Start(true, false);
                    if (IsLocalRole)
                    {
                        UserInputManager.Alive((int)EPose.Squat, (int)ERoleAction.Squat);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 玩家换弹逻辑
        /// </summary>
        public void ReloadingAudio(int AssetID)
        {
            Helper.PlayeSelfSound(AssetID, transform.position, IsLocalRole);
        }
        public void PlayerBeHitAudio()
        {
            //打击音效
            int AssetID = 217;
            Helper.PlayeSelfSound(AssetID, transform.position, IsLocalRole);
        }
        /// <summary>
        /// 玩家受伤呻吟声音
        /// </summary>
        /// <param name="m_IsFemale"></param>
        public void PlayerOuchAudio(bool m_IsFemale)
        {
            // The gender flag selects between two fixed sound asset IDs; PlayerDeadAudio works the
            // same way.
            int AssetID = -1;
            if (m_IsFemale)
            {
                AssetID = 220;
            }
            else
            {
                AssetID = 218;
            }
            Helper.PlayeSelfSound(AssetID, transform.position, IsLocalRole);
        }
        /// <summary>
        /// 玩家死亡声音
        /// </summary>
        /// <param name="m_IsFemale"></param>
        public void PlayerDeadAudio(bool m_IsFemale)
        {
            int AssetID = -1;
            if (m_IsFemale)
            {
                AssetID = 221;
            }
            else
            {
                AssetID = 219;
            }
            Helper.PlayeSelfSound(AssetID, transform.position, IsLocalRole);
        }

        #region 动作状态的切换
        /// <summary>
        /// 站的动作状态切换（TPS）
        /// </summary>
        public bool Stand()
        {
            // Refused with false while airborne or auto-shooting. From squat the pose changes at
            // once and the move pose 0.2 s later; from lying the delay is 0.8 s and aiming IK is
            // dropped first.
            if (IsJump || m_InAutoShoot)
            {
                return false;
            }
            // Test float is written -1 here and 1 in Squat.
            animatorController.SetFloat("Test float", -1f);
            switch (M_Animationtype)
            {
                case AnimationType.Stand:
                    break;
                case AnimationType.Squat:
                    ActionStateChange("Stand", true, M_Animationtype);
                    AnimationTypeStandStateChange();
                    CameraFollowStandToSquat.Start(true, false);
                    AnimationType animtype_S = M_Animationtype;
                    StartCoroutine(IEMoveAnimationTypeStandStateChange(0.2f, animtype_S));
                    break;
                case AnimationType.Lying:
                    // A lying role in the middle of a weapon switch keeps its pose, yet the stand
                    // sound and collider update still run and true is returned; a standing role
                    // likewise only replays the sound.
                    if (SwitchModel != -1)
                    {
                        break;
                    }
                    if (m_IsAim)
                    {
                        DisableIKComp();
                    }
                    ActionStateChange("Stand", true, M_Animationtype);
                    AnimationTypeStandStateChange();
                    CameraFollowStandToLying.Start(true, false);
                    AnimationType animtype = M_Animationtype;
                    StartCoroutine(IEMoveAnimationTypeStandStateChange(0.8f, animtype));
                    break;
                default:
                    break;
            }
            Helper.PlayeSelfSound(ConfigReader.AssetID.StandStateAudio, transform.position, IsLocalRole);
            setColliderInfo(M_Animationtype);
            return true;
        }


        public void AnimationTypeStandStateChange()
        {
            M_Animationtype = AnimationType.Stand;
        }

        /// <summary>
        /// Applies the delayed move pose only if the pose is still the one captured at the request.
        /// Example: Squat at t=0 and Stand at t=0.1 leaves M_Animationtype at Stand, so the squat
        /// coroutine waking at 0.2 exits and only the stand one applies.
        /// </summary>
        IEnumerator IEMoveAnimationTypeStandStateChange(float m_Sec, AnimationType _animType)
        {
            yield return new WaitForSeconds(m_Sec);
            if (_animType != M_Animationtype)
            {
                yield break;
            }
            MoveAnimationTypeStandStateChange();
        }

        public void AnimationTypeSquatStateChange()
        {
            M_Animationtype = AnimationType.Squat;
        }

        /// <summary>
        /// Same guard as the stand version, for squat.
        /// </summary>
        IEnumerator IEMoveAnimationTypeSquatStateChange(float m_Sec, AnimationType _animType)
        {
            yield return new WaitForSeconds(m_Sec);
            if (_animType != M_Animationtype)
            {
                yield break;
            }
            MoveAnimationTypeSquatStateChange();
        }

        /// <summary>
        /// Lying sets the move pose at once; no delayed step exists for it.
        /// </summary>
        public void AnimationTypeLyingStateChnage()
        {
            M_Animationtype = AnimationType.Lying;
            _MoveAnimationType = AnimationType.Lying;
        }

        public void MoveAnimationTypeStandStateChange()
        {
            _MoveAnimationType = AnimationType.Stand;
        }

        public void MoveAnimationTypeSquatStateChange()
        {
            _MoveAnimationType = AnimationType.Squat;
        }

        /// <summary>
        /// 蹲的动作状态切换
        /// </summary>
        public bool Squat()
        {
            // Mirrors Stand: refused while airborne or auto-shooting. From stand the move pose
            // follows after 0.2 s; from lying after 0.5 s with aiming IK dropped. A lying role
            // mid-switch keeps its pose but still gets the sound, the collider update and true.
            if (IsJump || m_InAutoShoot)
            {
                return false;
            }
            animatorController.SetFloat("Test float", 1f);
            switch (M_Animationtype)
            {
                case AnimationType.Stand:
                    ActionStateChange("Squat", true, M_Animationtype);
                    AnimationTypeSquatStateChange();
                    CameraFollowStandToSquat.Start(false, false);
                    AnimationType animtype_A = M_Animationtype;
                    StartCoroutine(IEMoveAnimationTypeSquatStateChange(0.2f, animtype_A));
                    break;
                case AnimationType.Squat:
                    break;
                case AnimationType.Lying:
                    if (SwitchModel != -1)
                    {
                        break;
                    }
                    if (m_IsAim)
                    {
                        DisableIKComp();
                    }
                    ActionStateChange("Squat", true, M_Animationtype);
                    AnimationTypeSquatStateChange();
                    CameraFollowSquatToLying.Start(true, false);
                    AnimationType animtype = M_Animationtype;
                    StartCoroutine(IEMoveAnimationTypeSquatStateChange(0.5f, animtype));
                    break;
                default:
                    break;
            }
            Helper.PlayeSelfSound(ConfigReader.AssetID.SquateStateAudio, transform.position, IsLocalRole);
            setColliderInfo(M_Animationtype);
            return true;
        }
        /// <summary>
        /// 卧的动作状态切换，爬行
        /// </summary>
        public bool Lying()
        {
            // Refused outright while airborne, auto-shooting or switching weapons. Both pose
            // fields change at once, the camera moves to lying height from the current pose, and a
            // role already lying only replays the sound.
            if (IsJump || m_InAutoShoot || SwitchModel != -1)
            {
                return false;
            }
            switch (M_Animationtype)
            {
                case AnimationType.Stand:
                    ActionStateChange("LieDown", true, M_Animationtype);
                    AnimationTypeLyingStateChnage();
                    CameraFollowStandToLying.Start(false, false);
                    break;
                case AnimationType.Squat:
                    ActionStateChange("LieDown", true, M_Animationtype);
                    AnimationTypeLyingStateChnage();
                    CameraFollowSquatToLying.Start(false, false);
                    break;
                case AnimationType.Lying:
                    break;
                default:
                    break;
            }
            Helper.PlayeSelfSound(ConfigReader.AssetID.LyingStateAudio, transform.position, IsLocalRole);
            setColliderInfo(M_Animationtype);
            return true;
        }
        /// <summary>
        /// 会获取当前图层的权重，并开启IK图层开关
        /// </summary>
        public void EnableIKComp()
        {
            // IK comes back only while m_EnableReSetIKState is true; PickEquip lowers it and
            // PickUpWeaponComplete raises it again, so calls in between are ignored. Enabling also
            // ends the weapon-switch mask flag.
            if (m_EnableReSetIKState)
            {
                m_FuckingChangeWeaponActionState = false;
                IKComp.enabled = true;
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// Hands off to IKComp.HoldGun, passing the scope-close flag (true by default).
        /// </summary>
        public void DisableIKComp(bool m_CloseMirror = true)
        {
            IKComp.HoldGun(m_CloseMirror);
        }
        /// <summary>
        /// Reload variant used for bolting and reloads, passing the same scope-close flag to
        /// IKComp.Reload.
        /// </summary>
        public void DisableIKCompWithBolt(bool m_CloseMirror = true)
        {
            IKComp.Reload(m_CloseMirror);
        }
        #endregion



        #region 玩家投掷类投掷物Action

        /// <summary>
        /// Enters grenade mode: the hand weapon is taken off, layer 13 is raised, the grenade
        /// move-speed flag is set and the GrenadeIdle trigger fires.
        /// </summary>
        public void TakeOutGrenade()
        {
            m_GrenadeState = true;
            m_IntoGrenade = true;
            OnHandTakeOffWeapon();
            // Layer 13 is the one the healing paths also raise or lower while in grenade mode.
            animatorController.SetLayerWeight(13, 1f);
            m_GrenadeStateForMoveSpeedChange = true;
            GrenadeState("GrenadeIdle");
        }
        /// <summary>
        /// 使用手雷以后记得重置
        /// </summary>
        public void AfterUseGrenade()
        {
            // Leaves grenade mode. When a weapon was held before (m_BeforeGWeaponAction non-zero)
            // its layer is restored and the hand index reported again. When a weapon was put away,
            // the take-out for its slot plays. Both branches turn a non-zero speedDocument back
            // into 2 if the grenade speed flag is still set, then close the throwable state.
            if (m_BeforeGWeaponAction != 0)
            {
                ResetLayerWeight();
                m_IntoGrenade = false;
                animatorController.SetLayerWeight(m_BeforeGWeaponAction, 1f);
                m_WeaponActionLayer = m_BeforeGWeaponAction;
                m_SerivceToClientWeaponIndex = m_HandIndex;
                m_BeforeGWeaponAction = 0;
                m_AfterUseGreandeState = true;
            }
            SwitchModel = -1;
            if (m_EquipIndexBack != null)
            {
                if (IKComp.enabled)
                {
                    DisableIKComp();
                }
                switch (m_HandIndex)
                {
                    case 0:
                        ChangeWeaponActionState(WeaponChangeType.RightWeaponToHand);
                        break;
                    case 1:
                        ChangeWeaponActionState(WeaponChangeType.LeftWeaponToHand);
                        break;
                    case 2:
                        ChangeWeaponActionState(WeaponChangeType.PistolToHand);
                        break;
                    default:
                        break;
                }
                // The put-away weapon becomes the hand weapon again and the back reference is
                // cleared, so a second call takes the other branch instead of taking it out twice.
                m_EquipIndexHand = m_EquipIndexBack;
                m_EquipIndexBack = null;
                m_IntoGrenade = false;
                if (m_GrenadeStateForMoveSpeedChange)
                {
                    m_GrenadeStateForMoveSpeedChange = false;
                    if (m_CompInput.speedDocument != 0)
                    {
                        m_CompInput.speedDocument = 2;
                    }
                }
                // Local roles close the throwable state after 0.7 s, others at once.
                if (IsLocalRole)
                {
                    StartCoroutine(CloseGrenadeState());
                }
                else
                {
                    m_CompThrowable.CloseGrenadeState();
                }
                m_CompThrowable.ThrowableState = BattleRoleCompThrowable.eThrowableState.Invalid;
            }
            else
            {
                if (IKComp.enabled)
                {
                    DisableIKComp();
                }
                m_IntoGrenade = false;
                if (m_GrenadeStateForMoveSpeedChange)
                {
                    m_GrenadeStateForMoveSpeedChange = false;
                    if (m_CompInput.speedDocument != 0)
                    {
                        m_CompInput.speedDocument = 2;
                    }
                }
                if (IsLocalRole)
                {
                    StartCoroutine(CloseGrenadeState());
                }
                else
                {
                    m_CompThrowable.CloseGrenadeState();
                }
                m_CompThrowable.ThrowableState = BattleRoleCompThrowable.eThrowableState.Invalid;
            }
        }

        /// <summary>
        /// Closes the throwable state 0.7 s after being started.
        /// </summary>
        IEnumerator CloseGrenadeState()
        {
            yield return new WaitForSeconds(0.7f);
            m_CompThrowable.CloseGrenadeState();
        }

        /// <summary>
        /// Last state applied by Grenade. It is assigned after the switch there, so SwitchReturn
        /// sees the previous state.
        /// </summary>
        public eGrenadeState meGrenadeState { get; private set; }
        /// <summary>
        /// Applies a grenade state received as an int, after releasing any aim. GrenadeIdle records
        /// the hand weapon and its layer and, with a weapon held, plays its put-away for the slot;
        /// with empty hands TakeOutGrenade runs at once. GrenadeThrow only fires its trigger.
        /// </summary>
        public void Grenade(int grenadeState)
        {
            StopFireState();
            switch (grenadeState)
            {
                case (int)eGrenadeState.GrenadeIdle:
                    m_GrenadeState = true;
                    // The equipment in the current slot is recorded as the one going back; null
                    // means the hands were empty.
                    m_EquipIndexBack = m_CompEquip.Equipment(m_CompEquip.m_WeaponIndex);
                    if (m_CompEquip.CurWeapon != null)
                    {
                        if (m_FastRunning)
                        {
                            m_AutoRunningChangeWeapon = true;
                            if (IsLocalRole)
                            {
                                // A fast-running local role is slowed to 0.7 forward during the
                                // switch; AutoRunningChangeWeapon later restores full forward.
                                UserInputManager.Move(new Vector3(0f, 0f, 0.7f));
                            }
                        }
                        StItemTemplate ThrowbaleGunItemTemplate = ItemReader.ItemTemplate[m_CompEquip.CurWeapon.ItemTemplateID];
                        if (ThrowbaleGunItemTemplate != null)
                        {
                            m_BeforeGWeaponAction = ThrowbaleGunItemTemplate.Action;
                        }
                        else
                        {
                            WelvoLor.LogManager.LogWarning("m_WeaponItemTemplate Is Null !!!");
                        }
                    }
                    // m_HandIndex remembers the slot so AfterUseGrenade can take the same weapon
                    // back out.
                    if (m_EquipIndexBack != null)
                    {
                        m_HandIndex = m_CompEquip.m_WeaponIndex;
                        if (IKComp.enabled)
                        {
                            DisableIKComp();
                        }
                        switch (m_CompEquip.m_WeaponIndex)
                        {
                            case 0:
                                ChangeWeaponActionState(WeaponChangeType.RightWeaponToBack);
                                break;
                            case 1:
                                ChangeWeaponActionState(WeaponChangeType.LeftWeaponToBack);
                                break;
                            case 2:
                                ChangeWeaponActionState(WeaponChangeType.PistolToBack);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        TakeOutGrenade();
                    }
                    break;
                case (int)eGrenadeState.GrenadeStart:
                    // Only a running role (speedDocument 2) is slowed to 1, and the flag set here
                    // lets AfterUseGrenade restore the run.
                    if (m_CompInput.speedDocument == 2)
                    {
                        m_GrenadeStateForMoveSpeedChange = true;
                        m_CompInput.speedDocument = 1;
                    }
                    GrenadeState("GrenadeStart");
                    break;
                case (int)eGrenadeState.GrenadeThrow:
                    GrenadeState("GrenadeThrow");
                    break;
                case (int)eGrenadeState.SwitchReturn:
                    // Released while primed: a SwitchReturn right after GrenadeStart throws
                    // instead of putting the grenade back; otherwise the local throwable HUD is
                    // reset and grenade mode ends.
                    if (meGrenadeState == eGrenadeState.GrenadeStart)
                    {
                        GrenadeState("GrenadeThrow");
                    }
                    else
                    {
                        if (IsLocalRole)
                        {
                            UIHudBattlePVP1.inst.mainComp.m_C_Throwable.selectedIndex = 0;
                        }
                        SwitchModel = -1;
                        AfterUseGrenade();
                    }
                    break;
                default:
                    break;
            }
            meGrenadeState = (eGrenadeState)grenadeState;
        }
        public void GrenadeState(string aniStr)
        {
            animatorController.SetTrigger(aniStr);
        }

        public void OnResponseGrenadeState(int m_State, int m_ItemTemplateID, VarList args)
        {
            Throwable(m_State, m_ItemTemplateID, args);
        }

        /// <summary>
        /// 切换投掷类的图层
        /// </summary>
        /// <param name="state">对应BattleRoleCompThrowable中的新状态</param>
        public void Throwable(int state, int m_ItemTemplateID, VarList args)
        {
            // Idle and Pull hand the state to the throwable component, and Idle also refreshes the
            // input's hand weapon. Cast is handled only for other throwers; Putback uses the held
            // throwable's own ID rather than m_ItemTemplateID. Every case does nothing without a
            // throwable component.
            switch (state)
            {
                case (int)BattleRoleCompThrowable.eThrowableState.Idle:
                    if (m_CompThrowable != null)
                    {
                        m_CompThrowable.ChangeThrowableState(m_ItemTemplateID, state);
                        m_CompInput.OnHandWeaponChanged();
                    }
                    break;
                case (int)BattleRoleCompThrowable.eThrowableState.Pull:
                    if (m_CompThrowable != null)
                    {
                        ObjectID otherId = args.GetObject(3);
                        // Argument 3 identifies the thrower; only the local player's own pull of
                        // template 70101 starts the 6-second UI countdown.
                        if (otherId == SceneObjectManager.LocalPlayerIdent)
                        {
                            //如果是自己的话，应该从收到第一个拔栓的消息时启动计时器只能限于爆炸物在6秒内爆炸
                            if (m_ItemTemplateID == 70101)
                            {
                                UI_timer.startTime(6, () =>
                                {

                                });
                            }
                        }
                        m_CompThrowable.ChangeThrowableState(m_ItemTemplateID, state);
                    }
                    break;
                case (int)BattleRoleCompThrowable.eThrowableState.Cast:

                    if (m_CompThrowable != null && m_CompThrowable.CurThrowable != null)
                    {
                        ObjectID throw_ObjId = args.GetObject(3);
                        // For other throwers, body position, origin, direction and cast point are
                        // read from float arguments 5 to 16, three each, before the throw; the
                        // local thrower returns here without throwing.
                        if (throw_ObjId != SceneObjectManager.LocalPlayerIdent)
                        {
                            m_CompThrowable.m_CharacterPosition = new Vector3(args.GetFloat(5), args.GetFloat(6), args.GetFloat(7));
                            m_CompThrowable.m_Origin = new Vector3(args.GetFloat(8), args.GetFloat(9), args.GetFloat(10));
                            m_CompThrowable.m_Dir = new Vector3(args.GetFloat(11), args.GetFloat(12), args.GetFloat(13));
                            m_CompThrowable.m_CastPos = new Vector3(args.GetFloat(14), args.GetFloat(15), args.GetFloat(16));
                        }
                        else
                        {
                            return;
                        }
                        m_CompThrowable.Throwable(m_ItemTemplateID, state);
                        // The input's hand weapon is refreshed when the next animation key-frame
                        // event arrives rather than now.
                        onAnimationKeyFrameEvent.Add(() => { m_CompInput.OnHandWeaponChanged(); });
                    }
                    break;
                case (int)BattleRoleCompThrowable.eThrowableState.Putback:

                    if (m_CompThrowable != null && m_CompThrowable.CurThrowable != null)
                    {
                        m_CompThrowable.ChangeThrowableState(m_CompThrowable.CurThrowable.Id, state);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This check and the three below return false without a throwable component or outside
        /// grenade mode, and otherwise compare the component's state.
        /// </summary>
        public bool IsGrenadeIdleState()
        {
            if (m_CompThrowable != null)
            {
                if (m_GrenadeState)
                {
                    return m_CompThrowable.ThrowableState == BattleRoleCompThrowable.eThrowableState.Idle;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                return false;
            }
        }

        public bool IsGrenadePullState()
        {
            if (m_CompThrowable != null)
            {
                if (m_GrenadeState)
                {
                    return m_CompThrowable.ThrowableState == BattleRoleCompThrowable.eThrowableState.Pull;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public bool IsGrenadeCastState()
        {
            if (m_CompThrowable != null)
            {
                if (m_GrenadeState)
                {
                    return m_CompThrowable.ThrowableState == BattleRoleCompThrowable.eThrowableState.Cast;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public bool IsGrenadePutbackState()
        {
            if (m_CompThrowable != null)
            {
                if (m_GrenadeState)
                {
                    return m_CompThrowable.ThrowableState == BattleRoleCompThrowable.eThrowableState.Putback;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 设置角色模型碰撞体属性
        /// </summary>
        /// <param name="m_AnimationType"></param>
        void setColliderInfo(AnimationType m_AnimationType)
        {
            // The controller's center is half its height in every pose, so the capsule bottom
            // stays at the feet: stand 1.6 tall centred at 0.8, squat 1.3 at 0.65, lying 0.6 at
            // 0.3. The box is 1.6 deep when standing or lying and 0.8 deep, centred forward, when
            // squatting; Dying and other types keep the previous shape.
            switch (m_AnimationType)
            {
                case AnimationType.Stand:
                    characterController.center = new Vector3(0, 0.8f, 0);
                    characterController.radius = 0.3f;
                    characterController.height = 1.6f;
                    boxCollider.center = new Vector3(0, 0, -0.23f);
                    boxCollider.size = new Vector3(0.4f, 0.5f, 1.6f);
                    break;
                case AnimationType.Squat:
                    characterController.center = new Vector3(0, 0.65f, 0);
                    characterController.radius = 0.3f;
                    characterController.height = 1.3f;
                    boxCollider.center = new Vector3(0, 0, 0.2f);
                    boxCollider.size = new Vector3(0.4f, 0.5f, 0.8f);
                    break;
                case AnimationType.Lying:
                    characterController.center = new Vector3(0, 0.3f, 0);
                    characterController.radius = 0.3f;
                    characterController.height = 0.6f;
                    boxCollider.center = new Vector3(0, 0, -0.23f);
                    boxCollider.size = new Vector3(0.4f, 0.5f, 1.6f);
                    break;
                default:
                    break;
            }
        }

        #region 关键帧动作事件

        /// <summary>
        /// Callbacks registered here, such as the one added after a Cast, run when
        /// OnAnimationKeyFrameEvent is called.
        /// </summary>
        public AnimationKeyEventListener onAnimationKeyFrameEvent = new AnimationKeyEventListener();

        public void OnAnimationKeyFrameEvent(string keyEvent)
        {
            if (onAnimationKeyFrameEvent != null)
            {
                onAnimationKeyFrameEvent.Call();
            }
        }
        #endregion
        #endregion
        #region 枪械射击，IK动作
        /// <summary>
        /// 枪械射击
        /// </summary>
        public System.Action<AudioSource> onGunAudioAction;
        /// <summary>
        /// Shoots only with a gun in hand and passes the shot's AudioSource to onGunAudioAction.
        /// When a bolt applies and more than one round is reported in BattleInfo.CurWeaponBullet,
        /// m_IsBolting is raised and FireEnd runs after the weapon's recoil length; with one round
        /// or fewer no bolt plays. Every shot returns true.
        /// </summary>
        public bool Fire()
        {
            if (!IsGunOnHand)
            {
                return false;
            }
            WeaponGun WeaponGunId = m_CompEquip.CurWeapon as WeaponGun;
            AudioSource gunAudio = WeaponGunId.Fire();
            if (onGunAudioAction != null)
            {
                onGunAudioAction(gunAudio);
            }
            NConfig.Item.Types.StGunWeapon gunWeapon = ItemReader.GunWeapon[m_CompEquip.CurWeapon.ItemTemplateID];
            // Template 10602 is bolted whatever its WeaponActionType.
            if (gunWeapon.WeaponActionType == (int)WeaponActionType.SniperRifle || m_CompEquip.CurWeapon.ItemTemplateID == 10602)
            {
                if (BattleInfo.CurWeaponBullet > 1)
                {
                    m_IsBolting = true;
                    StartCoroutine(SniperBolt(WeaponGunId.FireCompIK.WeaponRecoilLength, m_CompEquip.CurWeapon.ItemTemplateID));
                }
                else
                {
                    return true;
                }
            }
            return true;
        }
        IEnumerator SniperBolt(float m_WaitTime, int m_ItemTemplateID)
        {
            yield return new WaitForSeconds(m_WaitTime);
            FireEnd(m_ItemTemplateID);

        }

        public void FireStart()
        {
        }
        /// <summary>
        /// 射击结束取消IK动作
        /// </summary>
        public void FireEnd(int m_ItemTemplateID)
        {
            // Starts the bolt: IK switches to reload mode, the weapon in slot 0 or 1 moves to the
            // left hand (except template 10602), and the bolt bool chosen by the template's index
            // in m_SniperRifleTemplateID is set.
            DisableIKCompWithBolt();
            if (m_ItemTemplateID != 10602)
            {
                switch (CurWeaponIndex())
                {
                    case EEquipPos.EQUIP_TYPE_WEAPON:
                        m_CompEquip.Equipment(0).EquipToLeftHand(m_LeftHand);
                        break;
                    case EEquipPos.EQUIP_TYPE_OFFHAND:
                        m_CompEquip.Equipment(1).EquipToLeftHand(m_LeftHand);
                        break;
                    default:
                        break;
                }
            }

            // A template outside m_SniperRifleTemplateID sets no bolt bool; the entry at index 2,
            // for example, sets Kar98KBolt.
            for (int i = 0; i < m_SniperRifleTemplateID.Length; i++)
            {
                if (m_ItemTemplateID == m_SniperRifleTemplateID[i])
                {
                    switch (i)
                    {
                        case 0:
                            animatorController.SetBool("AWMBolt", true);
                            break;
                        case 1:
                            animatorController.SetBool("M24Bolt", true);
                            break;
                        case 2:
                            animatorController.SetBool("Kar98KBolt", true);
                            break;
                        case 3:
                            animatorController.SetBool("S1897Bolt", true);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Ends the bolt chosen by index, returns a weapon to the right hand and re-enables IK
        /// before clearing m_IsBolting, which lets OnFixedUpdate replay deferred work on its next
        /// step.
        /// </summary>
        public void EndBolt(int RifleID)
        {
            switch (RifleID)
            {
                case 0:
                    animatorController.SetBool("AWMBolt", false);
                    break;
                case 1:
                    animatorController.SetBool("M24Bolt", false);
                    break;
                case 2:
                    animatorController.SetBool("Kar98KBolt", false);
                    break;
                case 3:
                    animatorController.SetBool("S1897Bolt", false);
                    break;
                default:
                    break;
            }
            // With a switch waiting, the opposite rifle slot's weapon goes to hand (slot 1 when
            // slot 0 was current, and the reverse); otherwise the current slot's weapon returns.
            if (m_WaitForSwitchWeapon)
            {
                switch (CurWeaponIndex())
                {
                    case EEquipPos.EQUIP_TYPE_WEAPON:
                        m_CompEquip.Equipment(1).EquipToHand(m_Hand);
                        break;
                    case EEquipPos.EQUIP_TYPE_OFFHAND:
                        m_CompEquip.Equipment(0).EquipToHand(m_Hand);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (CurWeaponIndex())
                {
                    case EEquipPos.EQUIP_TYPE_WEAPON:
                        m_CompEquip.Equipment(0).EquipToHand(m_Hand);
                        break;
                    case EEquipPos.EQUIP_TYPE_OFFHAND:
                        m_CompEquip.Equipment(1).EquipToHand(m_Hand);
                        break;
                    default:
                        break;
                }
            }
            EnableIKComp();
            m_IsBolting = false;
        }
        #endregion

        #region 换单动作表现
        /// <summary>
        /// 图层分状态名切换换单动作
        /// </summary>
        /// <param name="m_StateName">动作图层的状态名</param>
        /// <param name="m_State">开关正在执行的动作状态</param>
        public void ReloadActionStateChange(string m_StateName, bool m_State, int m_WeaponType)
        {
            // Routes a reload state name to the bool group for its WeaponActionType; other types
            // change nothing.
            switch (m_WeaponType)
            {
                case (int)WeaponActionType.AssualtRifle:
                    AssaultRifleReloadStateChange(m_StateName, m_State);
                    break;
                case (int)WeaponActionType.SubmachineGun:
                    SMGReloadStateChange(m_StateName, m_State);
                    break;
                case (int)WeaponActionType.Pistol:
                    PistolReloadStateChange(m_StateName, m_State);
                    break;
                case (int)WeaponActionType.SniperRifle:
                    SnipeReloadStateChange(m_StateName, m_State);
                    break;
                case (int)WeaponActionType.Present:
                    PresentReloadStateChange(m_StateName, m_State);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        ///突击步枪赋一个可以控制的Bool状态的方法
        /// </summary>
        /// <param name="m_StateName"></param>
        /// <param name="m_State"></param>
        public void AssaultRifleReloadStateChange(string m_StateName, bool m_State)
        {
            // Leaves only the named bool on in the assault-rifle group; Invalid or any other name
            // clears all of them. The other groups below work the same way.
            foreach (string StateReloadingName in m_AssaultRifleReloadStateNames)
            {
                animatorController.SetBool(StateReloadingName, m_StateName == StateReloadingName);
            }
        }
        /// <summary>
        /// 冲锋枪和轻机枪的换弹动作控制
        /// </summary>
        /// <param name="m_StateName"></param>
        /// <param name="m_State"></param>
        public void SMGReloadStateChange(string m_StateName, bool m_State)
        {
            foreach (string SMGReloadingName in m_SMGReloadStateNames)
            {
                animatorController.SetBool(SMGReloadingName, m_StateName == SMGReloadingName);
            }
        }
        /// <summary>
        /// 赋一个可将手枪的动作换弹的方法
        /// </summary>
        /// <param name="m_StateName"></param>
        /// <param name="m_State"></param>
        public void PistolReloadStateChange(string m_StateName, bool m_State)
        {
            foreach (string PistolReloadingName in m_PistolReloadStateNames)
            {
                animatorController.SetBool(PistolReloadingName, m_StateName == PistolReloadingName);
            }
        }

        /// <summary>
        /// 狙击枪的换弹动作控制
        /// </summary>
        /// <param name="m_StateName"></param>
        /// <param name="m_State"></param>
        public void SnipeReloadStateChange(string m_StateName, bool m_State)
        {
            foreach (string SnipeReloadingName in m_SnipeReloadStateName)
            {
                animatorController.SetBool(SnipeReloadingName, m_StateName == SnipeReloadingName);
            }
        }
        /// <summary>
        /// 武器过度类切换控制
        /// </summary>
        /// <param name="m_StateName"></param>
        /// <param name="m_State"></param>
        public void PresentReloadStateChange(string m_StateName, bool m_State)
        {
            foreach (string PresentReloadingName in m_PresentReloadStateName)
            {
                animatorController.SetBool(PresentReloadingName, m_StateName == PresentReloadingName);
            }
        }

        /// <summary>
        /// Moves the current weapon to the left hand during a reload.
        /// </summary>
        public void ReloadSwitchWeaponLeftHand()
        {
            m_CompEquip.CurWeapon.EquipToLeftHand(m_LeftHand);
        }

        public void ReloadSwitchWeaponHand()
        {
            m_CompEquip.CurWeapon.EquipToHand(m_Hand);
        }
        /// <summary>
        /// 判定所拿物体的枪械，然后根据类型来选择换单动作，突击武器，冲锋枪，手枪，机枪换单
        /// </summary>
        /// <param name="ReloadTime"></param>
        public void Reload(float ReloadTime)
        {
            // Sets the reload animation speed to 1/ReloadTime, so a 2.5 s reload plays at 0.4;
            // ReloadTime must be positive. IK switches to reload mode and the template is recorded
            // for the end of the reload. Any earlier reload timer is stopped so only one end
            // fires.
            float rs = 0f;
            rs = (1 / ReloadTime);
            animatorController.SetFloat("ReloadSpeed", rs);
            DisableIKCompWithBolt();
            m_ReloadWeaponTemplateID = m_CompEquip.CurWeapon.ItemTemplateID;
            NConfig.Item.Types.StGunWeapon gunWeapon = ItemReader.GunWeapon[m_ReloadWeaponTemplateID];

            // Template 10104 uses its own bools instead of the tables; during a weapon switch
            // (m_FuckingChangeWeaponActionState) its move to the left hand waits 0.8 s.
            if (m_CompEquip.CurWeapon.ItemTemplateID == 10104)
            {
                m_ReloadItem = 10104;
                if (m_FuckingChangeWeaponActionState)
                {
                    StartCoroutine(WaitForActionOver());
                }
                else
                {
                    switch (CurWeaponIndex())
                    {
                        case EEquipPos.EQUIP_TYPE_WEAPON:
                            m_CompEquip.Equipment(0).EquipToLeftHand(m_LeftHand);
                            break;
                        case EEquipPos.EQUIP_TYPE_OFFHAND:
                            m_CompEquip.Equipment(1).EquipToLeftHand(m_LeftHand);
                            break;
                        default:
                            break;
                    }
                }

                animatorController.SetBool("Kar98KBolt", false);
                animatorController.SetBool("Kar98KReload", true);
            }
            else
            {
                switch (gunWeapon.WeaponActionType)
                {
                    case (int)WeaponActionType.AssualtRifle:
                        // Each group looks the template up in its ID array and drives the name at
                        // the same index.
                        foreach (int Index in m_AssaultRifleTemplateID)
                        {
                            if (m_CompEquip.CurWeapon.ItemTemplateID == Index)
                            {
                                int IndexOf_A = Array.IndexOf(m_AssaultRifleTemplateID, Index);
                                ReloadActionStateChange(m_AssaultRifleReloadStateNames[IndexOf_A], true, gunWeapon.WeaponActionType);
                            }
                        }
                        break;
                    case (int)WeaponActionType.SubmachineGun:
                        foreach (int Index in m_SMGTemplateID)
                        {
                            if (m_CompEquip.CurWeapon.ItemTemplateID == Index)
                            {
                                int IndexOf_A = Array.IndexOf(m_SMGTemplateID, Index);
                                ReloadActionStateChange(m_SMGReloadStateNames[IndexOf_A], true, gunWeapon.WeaponActionType);
                            }
                        }
                        break;
                    case (int)WeaponActionType.Pistol:
                        foreach (int Index in m_PistolTemplateID)
                        {
                            if (m_CompEquip.CurWeapon.ItemTemplateID == Index)
                            {
                                int IndexOf_A = Array.IndexOf(m_PistolTemplateID, Index);
                                ReloadActionStateChange(m_PistolReloadStateNames[IndexOf_A], true, gunWeapon.WeaponActionType);
                            }
                        }
                        break;
                    case (int)WeaponActionType.SniperRifle:
                        foreach (int Index in m_SniperRifleTemplateID)
                        {

                            if (m_CompEquip.CurWeapon.ItemTemplateID == Index)
                            {
                                int IndexOf_A = Array.IndexOf(m_SniperRifleTemplateID, Index);
                                // Sniper reloads move the weapon for the current slot to the left
                                // hand before the bool is set.
                                switch (CurWeaponIndex())
                                {
                                    case EEquipPos.EQUIP_TYPE_WEAPON:
                                        m_CompEquip.Equipment(0).EquipToLeftHand(m_LeftHand);
                                        break;
                                    case EEquipPos.EQUIP_TYPE_OFFHAND:
                                        m_CompEquip.Equipment(1).EquipToLeftHand(m_LeftHand);
                                        break;
                                    default:
                                        break;
                                }

                                ReloadActionStateChange(m_SnipeReloadStateName[IndexOf_A], true, gunWeapon.WeaponActionType);
                            }
                        }
                        break;
                    case (int)WeaponActionType.Present:
                        foreach (int Index in m_PresentTemplateID)
                        {
                            if (m_CompEquip.CurWeapon.ItemTemplateID == Index)
                            {
                                int IndexOf_A = Array.IndexOf(m_PresentTemplateID, Index);
                                ReloadActionStateChange(m_PresentReloadStateName[IndexOf_A], true, gunWeapon.WeaponActionType);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            if (m_ReloadingNow != null)
            {
                StopCoroutine(m_ReloadingNow);
                m_ReloadingNow = null;
            }
            m_ReloadingNow = StartCoroutine(Reloaied(ReloadTime));
        }

        /// <summary>
        /// Reads the equipped-position property of this role's network scene object. Value 0 maps
        /// to EQUIP_TYPE_COL_WEAPON; any other value v maps to the EEquipPos value v-1, so 1 gives
        /// the enum's value 0.
        /// </summary>
        public EEquipPos CurWeaponIndex()
        {
            WelvoLor.Interface.IGameSceneObj IGScene = NFramework.NetworkManager.GameClient.GetSceneObj(Ident.ToString());
            int m_CurIndex = IGScene.QueryProp(RoleProperty.UseWeaponPos).GetInt();
            if (m_CurIndex == 0)
            {
                return EEquipPos.EQUIP_TYPE_COL_WEAPON;
            }
            return (EEquipPos)(m_CurIndex - 1);
        }

        /// <summary>
        /// Waits 0.8 s before moving the weapon to the left hand; slots other than the two rifle
        /// slots are left alone.
        /// </summary>
        IEnumerator WaitForActionOver()
        {
            yield return new WaitForSeconds(0.8f);
            switch (CurWeaponIndex())
            {
                case EEquipPos.EQUIP_TYPE_WEAPON:
                    m_CompEquip.Equipment(0).EquipToLeftHand(m_LeftHand);
                    break;
                case EEquipPos.EQUIP_TYPE_OFFHAND:
                    m_CompEquip.Equipment(1).EquipToLeftHand(m_LeftHand);
                    break;
            }
        }

        /// <summary>
        /// Runs once the reload time has passed. Template 10104 returns to the right hand and
        /// clears its bool. Other guns clear their group with Invalid, and assault-rifle, sniper
        /// and Present types also return the weapon to the right hand. Membership is tested with
        /// the weapon now in hand. The speed is reset and IK re-enabled either way.
        /// </summary>
        IEnumerator Reloaied(float m_ReloadTime)
        {
            yield return new WaitForSeconds(m_ReloadTime);
            if (m_CompEquip.CurWeapon != null && m_CompEquip.CurWeapon.ItemTemplateID == 10104)
            {
                switch (CurWeaponIndex())
                {
                    case EEquipPos.EQUIP_TYPE_WEAPON:
                        m_CompEquip.Equipment(0).EquipToHand(m_Hand);
                        break;
                    case EEquipPos.EQUIP_TYPE_OFFHAND:
                        m_CompEquip.Equipment(1).EquipToHand(m_Hand);
                        break;
                }
                animatorController.SetBool("Kar98KReload", false);
                m_ReloadItem = -1;
            }
            else
            {
                // Runs only while a reload template is recorded; its WeaponActionType picks the
                // group to clear.
                if (m_ReloadWeaponTemplateID != -1)
                {
                    NConfig.Item.Types.StGunWeapon gunWeapon = ItemReader.GunWeapon[m_ReloadWeaponTemplateID];
                    switch (gunWeapon.WeaponActionType)
                    {
                        case (int)WeaponActionType.AssualtRifle:
                            foreach (int Index in m_AssaultRifleTemplateID)
                            {
                                if (m_CompEquip.CurWeapon.ItemTemplateID == Index)
                                {
                                    int IndexOf_A = Array.IndexOf(m_AssaultRifleTemplateID, Index);
                                    ReloadActionStateChange("Invalid", true, gunWeapon.WeaponActionType);
                                    m_CompEquip.CurWeapon.EquipToHand(m_Hand);
                                }
                            }
                            break;
                        case (int)WeaponActionType.SubmachineGun:
                            foreach (int Index in m_SMGTemplateID)
                            {
                                if (m_CompEquip.CurWeapon.ItemTemplateID == Index)
                                {
                                    int IndexOf_A = Array.IndexOf(m_SMGTemplateID, Index);
                                    ReloadActionStateChange("Invalid", true, gunWeapon.WeaponActionType);
                                }
                            }
                            break;
                        case (int)WeaponActionType.Pistol:
                            foreach (int Index in m_PistolTemplateID)
                            {
                                if (m_CompEquip.CurWeapon.ItemTemplateID == Index)
                                {
                                    int IndexOf_A = Array.IndexOf(m_PistolTemplateID, Index);
                                    ReloadActionStateChange("Invalid", true, gunWeapon.WeaponActionType);
                                }
                            }
                            break;
                        case (int)WeaponActionType.SniperRifle:
                            foreach (int Index in m_SniperRifleTemplateID)
                            {

                                if (m_CompEquip.CurWeapon.ItemTemplateID == Index)
                                {
                                    int IndexOf_A = Array.IndexOf(m_SniperRifleTemplateID, Index);
                                    switch (CurWeaponIndex())
                                    {
                                        case EEquipPos.EQUIP_TYPE_WEAPON:
                                            m_CompEquip.Equipment(0).EquipToHand(m_Hand);
                                            break;
                                        case EEquipPos.EQUIP_TYPE_OFFHAND:
                                            m_CompEquip.Equipment(1).EquipToHand(m_Hand);
                                            break;
                                        default:
                                            break;
                                    }
                                    ReloadActionStateChange("Invalid", true, gunWeapon.WeaponActionType);
                                }
                            }
                            break;
                        case (int)WeaponActionType.Present:
                            foreach (int Index in m_PresentTemplateID)
                            {
                                if (m_CompEquip.CurWeapon.ItemTemplateID == Index)
                                {
                                    int IndexOf_A = Array.IndexOf(m_PresentTemplateID, Index);
                                    switch (CurWeaponIndex())
                                    {
                                        case EEquipPos.EQUIP_TYPE_WEAPON:
                                            m_CompEquip.Equipment(0).EquipToHand(m_Hand);
                                            break;
                                        case EEquipPos.EQUIP_TYPE_OFFHAND:
                                            m_CompEquip.Equipment(1).EquipToHand(m_Hand);
                                            break;
                                    }
                                    ReloadActionStateChange("Invalid", true, gunWeapon.WeaponActionType);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            // Cleared last so OnHandTakeOnWeapon allows IK again.
            m_ReloadWeaponTemplateID = -1;
            animatorController.SetFloat("ReloadSpeed", 0f);
            EnableIKComp();
        }

        /// <summary>
        /// Cancels a reload at once: the timer is stopped, then the same cleanup as Reloaied runs.
        /// </summary>
        public void BreakOffReloading()
        {
            if (m_ReloadingNow != null)
            {
                StopCoroutine(m_ReloadingNow);
                m_ReloadingNow = null;
            }
            // Branching on m_ReloadItem rather than the weapon in hand means the 10104 cleanup
            // runs even if the hand weapon has already changed.
            if (m_ReloadItem == 10104)
            {
                switch (CurWeaponIndex())
                {
                    case EEquipPos.EQUIP_TYPE_WEAPON:
                        m_CompEquip.Equipment(0).EquipToHand(m_Hand);
                        break;
                    case EEquipPos.EQUIP_TYPE_OFFHAND:
                        m_CompEquip.Equipment(1).EquipToHand(m_Hand);
                        break;
                    default:
                        break;
                }
                animatorController.SetBool("Kar98KReload", false);
                m_ReloadItem = -1;
            }
            else
            {
                if (m_ReloadWeaponTemplateID != -1)
                {
                    NConfig.Item.Types.StGunWeapon gunWeapon = ItemReader.GunWeapon[m_ReloadWeaponTemplateID];
                    switch (gunWeapon.WeaponActionType)
                    {
                        case (int)WeaponActionType.AssualtRifle:
                            foreach (int Index in m_AssaultRifleTemplateID)
                            {
                                if (m_CompEquip.CurWeapon.ItemTemplateID == Index)
                                {
                                    int IndexOf_A = Array.IndexOf(m_AssaultRifleTemplateID, Index);
                                    ReloadActionStateChange("Invalid", true, gunWeapon.WeaponActionType);
                                    m_CompEquip.CurWeapon.EquipToHand(m_Hand);
                                }
                            }
                            break;
                        case (int)WeaponActionType.SubmachineGun:
                            foreach (int Index in m_SMGTemplateID)
                            {
                                if (m_CompEquip.CurWeapon.ItemTemplateID == Index)
                                {
                                    int IndexOf_A = Array.IndexOf(m_SMGTemplateID, Index);
                                    ReloadActionStateChange("Invalid", true, gunWeapon.WeaponActionType);
                                }
                            }
                            break;
                        case (int)WeaponActionType.Pistol:
                            foreach (int Index in m_PistolTemplateID)
                            {
                                if (m_CompEquip.CurWeapon.ItemTemplateID == Index)
                                {
                                    int IndexOf_A = Array.IndexOf(m_PistolTemplateID, Index);
                                    ReloadActionStateChange("Invalid", true, gunWeapon.WeaponActionType);
                                }
                            }
                            break;
                        case (int)WeaponActionType.SniperRifle:
                            foreach (int Index in m_SniperRifleTemplateID)
                            {

                                if (m_CompEquip.CurWeapon.ItemTemplateID == Index)
                                {
                                    int IndexOf_A = Array.IndexOf(m_SniperRifleTemplateID, Index);
                                    switch (CurWeaponIndex())
                                    {
                                        case EEquipPos.EQUIP_TYPE_WEAPON:
                                            m_CompEquip.Equipment(0).EquipToHand(m_Hand);
                                            break;
                                        case EEquipPos.EQUIP_TYPE_OFFHAND:
                                            m_CompEquip.Equipment(1).EquipToHand(m_Hand);
                                            break;
                                        default:
                                            break;
                                    }
                                    ReloadActionStateChange("Invalid", true, gunWeapon.WeaponActionType);
                                }
                            }
                            break;
                        case (int)WeaponActionType.Present:
                            foreach (int Index in m_PresentTemplateID)
                            {
                                if (m_CompEquip.CurWeapon.ItemTemplateID == Index)
                                {
                                    int IndexOf_A = Array.IndexOf(m_PresentTemplateID, Index);
                                    ReloadActionStateChange("Invalid", true, gunWeapon.WeaponActionType);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            m_ReloadWeaponTemplateID = -1;
            animatorController.SetFloat("ReloadSpeed", 0f);
            EnableIKComp();
        }

        #endregion
        #region IK IKComp数据控制与管理

        /// <summary>
        /// Cancels a pending delayed aim release. The AimAt bool is raised only while auto-shooting
        /// or scoped, and a cancelled release also clears m_FireState. With a weapon in hand,
        /// aiming is marked, m_BulletConfig is rebuilt with the current sight and IK is enabled if
        /// off.
        /// </summary>
        public void AimAt()
        {
            if (m_FireStateNow != null)
            {
                StopCoroutine(m_FireStateNow);
                m_FireStateNow = null;
                // A cancelled release means aim never dropped, so the fire flag is cleared and
                // AimAt held on.
                if (m_InAutoShoot || m_OpenMirror)
                {
                    if (m_FireState)
                    {
                        m_FireState = false;
                    }
                    animatorController.SetBool("AimAt", true);
                }
            }
            else
            {
                if (m_InAutoShoot || m_OpenMirror)
                {
                    animatorController.SetBool("AimAt", true);
                }
            }

            if (m_CompEquip.CurWeapon != null)
            {
                m_IsAim = true;
                // The sight's template ID feeds the bullet config; 0 stands for no sight.
                PartSighting SOS = IKComp.getCurWeaponSighting();
                int m_SightingID = 0;
                if (SOS != null)
                {
                    m_SightingID = SOS.ItemplateID();
                }
                RefreshBulletConfig(m_SightingID);
                if (!IKComp.enabled)
                {
                    EnableIKComp();
                }
            }
        }

        /// <summary>
        /// Auto-shoot ends at once, releasing aim unless scoped. Otherwise, firing unscoped delays
        /// the release 0.5 s through SlowDownForFireState; firing scoped only clears m_FireState;
        /// not firing but scoped closes the scope and releases aim. The bullet config falls back to
        /// no sight.
        /// </summary>
        public void UnAimAt()
        {
            if (m_FireStateNow != null)
            {
                StopCoroutine(m_FireStateNow);
                m_FireStateNow = null;
            }
            if (m_CompEquip.CurWeapon != null)
            {
                if (m_InAutoShoot)
                {
                    m_InAutoShoot = false;
                    if (!m_OpenMirror)
                    {
                        StopFireState();
                    }
                }
                else
                {
                    if (m_FireState)
                    {
                        if (!m_OpenMirror)
                        {
                            m_FireStateNow = StartCoroutine(SlowDownForFireState());
                        }
                        else
                        {
                            m_FireState = false;
                        }
                    }
                    else
                    {
                        if (m_OpenMirror)
                        {
                            m_OpenMirror = false;
                            StopFireState();
                        }
                    }
                }
                RefreshBulletConfig(0);
            }
        }
        /// <summary>
        /// Clears aim and fire state after the delay; AimAt or UnAimAt stop it if they run first.
        /// </summary>
        IEnumerator SlowDownForFireState()
        {
            yield return new WaitForSeconds(0.5f);
            m_IsAim = false;
            if (m_FireState)
            {
                m_FireState = false;
            }
            animatorController.SetBool("AimAt", false);
        }

        /// <summary>
        /// Acts only while m_IsAim is set, so repeated calls change nothing further.
        /// </summary>
        public void StopFireState()
        {
            if (m_IsAim)
            {
                m_IsAim = false;
                animatorController.SetBool("AimAt", false);
            }
        }
        #endregion

        #region 玩家朝向修正

        /// <summary>
        /// Turns the body 70% of the way toward the eye yaw each fixed step. While running
        /// (speedDocument 2), not lying and not firing, sideways input adds 36 degrees per unit
        /// plus 5: x 0.5 aims 23 degrees right of the eye yaw, x -0.5 23 degrees left, and within
        /// ±0.01 there is no offset.
        /// </summary>
        private void DirectionOffset()
        {
            if (M_Animationtype != AnimationType.Lying && !m_CompInput.IsFireOn)
            {
                if (m_CompInput.speedDocument == 2)
                {
                    if (m_CompInput.moveDirection.x > 0.01f)
                    {
                        Rotation = Quaternion.Lerp(Rotation, Quaternion.Euler(0f, EyeEulerRotation.y + m_CompInput.moveDirection.x * 36 + 5, 0f), 0.7f);
                    }
                    else if (m_CompInput.moveDirection.x < -0.01f)
                    {
                        // Works out to yaw + x*36 - 5 for negative x, the mirror of the branch
                        // above.
                        Rotation = Quaternion.Lerp(Rotation, Quaternion.Euler(0f, EyeEulerRotation.y - m_CompInput.moveDirection.x * 36 * -1 - 5, 0f), 0.7f);
                    }
                    else
                    {
                        Rotation = Quaternion.Lerp(Rotation, Quaternion.Euler(0f, EyeEulerRotation.y, 0f), 0.7f);
                    }
                }
                else
                {
                    Rotation = Quaternion.Lerp(Rotation, Quaternion.Euler(0f, EyeEulerRotation.y, 0f), 0.7f);

                }
            }
            else
            {
                Rotation = Quaternion.Lerp(Rotation, Quaternion.Euler(0f, EyeEulerRotation.y, 0f), 0.7f);
            }
        }
        #endregion
        #region 关于子弹钩点击加入的方法！
        /// <summary>
        /// Local role only: reports an interactive object in range to BattleInfo on every physics
        /// step while the colliders overlap.
        /// </summary>
        void OnTriggerStay(Collider other)
        {
            if (!IsLocalRole)
            {
                return;
            }
            // Supply box colliders sit on a child whose parent carries the interactive component;
            // other colliders carry it themselves.
            SceneObjectInteractive o = other.gameObject.layer != Helper.SupplyBoxLayerMask ? other.gameObject.GetComponent<SceneObjectInteractive>() : other.transform.parent.GetComponent<SceneObjectInteractive>();
            if (o != null)
            {
                BattleInfo.NearPickupItem(o);
            }
        }

        /// <summary>
        /// Counterpart that reports leaving the same object.
        /// </summary>
        void OnTriggerExit(Collider other)
        {
            if (!IsLocalRole)
            {
                return;
            }
            SceneObjectInteractive o = other.gameObject.layer != Helper.SupplyBoxLayerMask ? other.gameObject.GetComponent<SceneObjectInteractive>() : other.transform.parent.GetComponent<SceneObjectInteractive>();
            if (o != null)
            {
                BattleInfo.LeavePickupItem(o);
            }
        }

        /// <summary>
        /// Unless a healing break-off holds the layers, zeroes every layer above the base and
        /// restores layer 1. The remembered weapon layer is forgotten except during recovery, when
        /// it is kept for the take-out that follows.
        /// </summary>
        public void ResetLayerWeight()
        {
            if (IsBreakOff == false)
            {
                for (int i = 1; i < animatorController.layerCount; i++)
                {
                    animatorController.SetLayerWeight(i, 0f);
                }
                animatorController.SetLayerWeight(1, 1f);
            }
            if (IsRecovery == false)
            {
                m_WeaponActionLayer = -1;
            }
        }

        #endregion

        #region OnAnimation事件，换装备接口！

        /// <summary>
        /// Finishes bringing a weapon to hand: its template's Action layer becomes the only weapon
        /// layer. It then clears recovery, finishes a slot-1 take-out, resumes auto-run, calls the
        /// weapon's OnHand, clears the switch mask and ends the switch. A missing template logs an
        /// error and clears the mask.
        /// </summary>
        private void OnHandTakeOnWeapon()
        {
            StItemTemplate WeaponItemTemplate = null;
            if (m_CompEquip.CurWeapon != null)
            {
                WeaponItemTemplate = ItemReader.ItemTemplate[m_CompEquip.CurWeapon.ItemTemplateID];
            }
            if (WeaponItemTemplate != null)
            {
                ResetLayerWeight();
                m_WeaponActionLayer = WeaponItemTemplate.Action;
                animatorController.SetLayerWeight(WeaponItemTemplate.Action, 1f);
                // While running (speedDocument 2) IK is not restored here. Otherwise IK returns,
                // except for template 10104 or while a reload is recorded, where the switch mask
                // is cleared instead.
                if (m_CompInput.speedDocument != 2)
                {
                    if (m_CompEquip.CurWeapon.ItemTemplateID != 10104 && m_ReloadWeaponTemplateID == -1)
                    {
                        EnableIKComp();
                    }
                    else
                    {
                        MaskActionStateChange("Invalid", true, null);
                        m_FuckingChangeWeaponActionState = false;
                    }
                }
            }
            else
            {
                WelvoLor.LogManager.LogError("m_CompEquip.CurWeapon.ItemTemplateID Is NULL Or Can't Read Item In NConfig Then ItemTemplateID Was From m_CompEquip.CurWeapon!");
                MaskActionStateChange("Invalid", true, null);
                m_FuckingChangeWeaponActionState = false;
            }
            if (IsRecovery)
            {
                IsRecovery = false;
            }
            if (m_IsLeftHand)
            {
                LeftWeaponChangeComplate();
            }
            AutoRunningChangeWeapon();
            m_CompEquip.CurWeapon.OnHand();
            // An empty magazine after the take-on triggers an automatic reload for the local role
            // unless the slot is EQUIP_TYPE_COL_WEAPON.
            if (BattleInfo.CurWeaponIndex != EEquipPos.EQUIP_TYPE_COL_WEAPON && BattleInfo.CurWeaponBullet < 1 && IsLocalRole)
            {
                UserInputManager.TryReload(false);
            }
            MaskActionStateChange("Invalid", true, null);
            SwitchModel = -1;
            if (m_AfterUseGreandeState)
            {
                m_AfterUseGreandeState = false;
            }
        }

        /// <summary>
        /// Clears the switch mask now and ends the switch 0.4 s later.
        /// </summary>
        IEnumerator ChangeSwitchModel()
        {
            MaskActionStateChange("Invalid", true, null);
            yield return new WaitForSeconds(0.4f);
            SwitchModel = -1;
        }

        /// <summary>
        /// Restores full forward input once no chained switch is pending and a switch or grenade
        /// draw had slowed the run; the flag is cleared so this happens once.
        /// </summary>
        public void AutoRunningChangeWeapon()
        {
            if (!m_DoubuleChange && m_NextStateName == null && m_AutoRunningChangeWeapon)
            {
                m_AutoRunningChangeWeapon = false;
                if (IsLocalRole)
                {
                    UserInputManager.Move(new Vector3(0f, 0f, 1f));
                }
            }
        }

        /// <summary>
        /// Completes a put-away: the weapon being changed goes off hand, layers reset unless a
        /// healing break-off holds them, and the switch ends. The mask bools are cleared in grenade
        /// mode or when the latest switch's second index is 3.
        /// </summary>
        public void OnHandTakeOffWeapon()
        {
            if (WeaponChangeCurWeapon != null)
            {
                WeaponChangeCurWeapon.OffHand();
                m_FuckingChangeWeaponActionState = false;
            }
            // Layers are kept only when IsRecovery and IsBreakOff are both set.
            if ((IsRecovery && !IsBreakOff) || (IsRecovery == false))
            {
                ResetLayerWeight();
            }
            WeaponChangeCurWeapon = null;
            SwitchModel = -1;
            if (m_GrenadeState)
            {
                MaskActionStateChange("Invalid", true, null);
            }
            if (m_SerivceToClientWeaponIndexSec == 3)
            {
                MaskActionStateChange("Invalid", true, null);
            }
        }


        #endregion
        #region OnWeaponChange 取装备、换装备

        /// <summary>
        /// m_HandIndex is the slot being put away, later taken out again by the healing and grenade
        /// paths; m_BackIndex is the slot coming to hand, read by ChangeWeaponModelPosition.
        /// </summary>
        [NonSerialized]
        private int m_BackIndex, m_HandIndex;
        /// <summary>
        /// Equipment of the latest PickEquip. _equipIndex and _handWeaponIndex keep the indices of
        /// the last pick that assigned them and are what PickUpWeaponComplete receives.
        /// </summary>
        public Equipment obj;
        public int _equipIndex = -1;
        public int _handWeaponIndex = -1;
        /// <summary>
        /// Blocks IK re-enabling for the whole pick-up, then finishes through PickUpWeaponComplete
        /// with the stored indices.
        /// </summary>
        public void PickEquip(int equipIndex, int handWeaponIndex)
        {
            m_EnableReSetIKState = false;
            obj = m_CompEquip.Equipment(equipIndex);
            // equipIndex equal to handWeaponIndex means the item goes into the slot currently in
            // hand.
            if (equipIndex == handWeaponIndex)
            {
                if (m_GrenadeState)
                {
                    m_GrenadeStateForMoveSpeedChange = false;
                    m_IntoGrenade = false;
                    if (IsLocalRole)
                    {
                        StartCoroutine(CloseGrenadeState());
                    }
                    else
                    {
                        m_CompThrowable.CloseGrenadeState();
                    }
                }
                switch (equipIndex)
                {
                    case 0:
                        m_WeaponModelState = 0;
                        break;
                    case 1:
                        m_WeaponModelState = 1;
                        break;
                    case 2:
                        m_WeaponModelState = 2;
                        break;
                }
                // Only one weapon may stay out, so the other slots are hung on the back first.
                RetrunWeaponToBackWhenPickUpWeaponOnChangeWeapon(equipIndex);

                DisableIKComp();
                animatorController.SetBool("PickUp", true);
                m_PickUpItem = true;
                if (obj != null)
                {
                    m_PickUpWeapon = true;
                    // Template 10104 is attached at the left anchor, every other item at the right
                    // one; both record the slot in m_IsColdWeapon.
                    if (obj.ItemTemplateID == 10104)
                    {
                        obj.EquipToHand(m_LeftHand);
                        m_IsColdWeapon = (EEquipPos)equipIndex;
                    }
                    else
                    {
                        obj.EquipToHand(m_Hand);
                        m_IsColdWeapon = (EEquipPos)equipIndex;
                    }
                    _equipIndex = equipIndex;
                    _handWeaponIndex = handWeaponIndex;

                    WeaponGun WeaponGunId = obj as WeaponGun;
                    if (WeaponGunId != null)
                    {
                        IKComp.SwichWeapon(WeaponGunId);
                        RefreshBulletConfig(0);
                    }
                    StItemTemplate w_Id = ItemReader.ItemTemplate[obj.ItemTemplateID];
                    // Plays the armed idle state for the current pose; Dying and other types play
                    // nothing.
                    switch (M_Animationtype)
                    {
                        case AnimationType.Stand:
                            animatorController.Play("Submachine gun_stand");
                            break;
                        case AnimationType.Squat:
                            animatorController.Play("Submachine gun_squat");
                            break;
                        case AnimationType.Lying:
                            animatorController.Play("Submachine gun_lying_idle");
                            break;
                    }
                }
            }
            else
            {
                // A pick into another slot hangs the item on that slot's back anchor when the
                // anchor exists.
                if (m_EquipSlot[equipIndex] != null)
                {
                    DisableIKComp();
                    m_PickUpWeapon = true;
                    animatorController.SetBool("PickUp", true);
                    m_PickUpItem = true;
                    obj.EquipToBack(m_EquipSlot[equipIndex]);
                    _equipIndex = equipIndex;
                    _handWeaponIndex = handWeaponIndex;
                }
            }
            PickUpWeaponComplete(obj, _equipIndex, _handWeaponIndex);
        }
        /// <summary>
        /// 切换武器的时候拾起装备，将其他武器归位，保证只有一把可用的武器在手上
        /// </summary>
        /// <param name="m_WeaponEquipIndex"></param>
        void RetrunWeaponToBackWhenPickUpWeaponOnChangeWeapon(int m_WeaponEquipIndex)
        {
            // Keeps the given slot and sends the other two of 0, 1 and 2 to the back: slot 1, for
            // example, hangs slots 0 and 2.
            int FriendEquipPos1 = -1, FriendEquipPos2 = -1;
            switch (m_WeaponEquipIndex)
            {
                case 0:
                    FriendEquipPos1 = 1;
                    FriendEquipPos2 = 2;
                    break;
                case 1:
                    FriendEquipPos1 = 0;
                    FriendEquipPos2 = 2;
                    break;
                case 2:
                    FriendEquipPos1 = 0;
                    FriendEquipPos2 = 1;
                    break;
            }
            if (m_CompEquip.Equipment(FriendEquipPos1) != null)
            {
                Equipment Equipment1 = m_CompEquip.Equipment(FriendEquipPos1);
                Equipment1.EquipToBack(m_EquipSlot[FriendEquipPos1]);
            }
            if (m_CompEquip.Equipment(FriendEquipPos2) != null)
            {
                Equipment Equipment2 = m_CompEquip.Equipment(FriendEquipPos2);
                Equipment2.EquipToBack(m_EquipSlot[FriendEquipPos2]);
            }
            FriendEquipPos1 = -1; FriendEquipPos2 = -1;
        }

        /// <summary>
        /// When the pick was into the hand, the item becomes the weapon being changed, IK
        /// re-enabling is allowed and OnHandTakeOnWeapon finishes the take-on.
        /// </summary>
        public void PickUpWeaponComplete(Equipment obj, int _equipIndexTemp, int _handWeaponIndexTemp)
        {
            if (obj != null && _equipIndexTemp == _handWeaponIndexTemp)
            {
                WeaponChangeCurWeapon = obj as Weapon;
                m_EnableReSetIKState = true;
                OnHandTakeOnWeapon();
            }
            // The IK flag is restored in every case, including a pick that found nothing, and an
            // empty local weapon triggers a reload.
            if (!m_EnableReSetIKState)
            {
                m_EnableReSetIKState = true;
            }
            if (BattleInfo.CurWeaponIndex != EEquipPos.EQUIP_TYPE_COL_WEAPON && BattleInfo.CurWeaponBullet < 1 && IsLocalRole)
            {
                UserInputManager.TryReload(false);
            }
            m_PickUpWeapon = false;
        }

        /// <summary>
        /// Non-weapon pick-up: layer 15 is raised only when no gun is in hand, IK is dropped and
        /// the PickUp bool set.
        /// </summary>
        public void JustPickUpItem()
        {
            if (!m_CompEquip.IsGunOnHand)
                animatorController.SetLayerWeight(15, 1f);
            else
                animatorController.SetLayerWeight(15, 0f);
            DisableIKComp();
            m_PickUpItem = true;
            animatorController.SetBool("PickUp", true);
        }

        /// <summary>
        /// Reverses JustPickUpItem; the empty-magazine reload for the local role is deferred to the
        /// end of the frame.
        /// </summary>
        public void AfterPickUpItem()
        {
            animatorController.SetBool("PickUp", false);
            if (m_PickUpWeapon)
            {
                m_PickUpWeapon = false;
            }
            animatorController.SetLayerWeight(15, 0f);
            m_PickUpItem = false;
            if (BattleInfo.CurWeaponBullet < 1 && IsLocalRole)
            {
                NFramework.TimeManager.DoAtFrameEnd(() => 
                {
                    UserInputManager.TryReload(false); 
                });
            }
        }

        /// <summary>
        /// Dropping the hand weapon turns IK off and completes a take-off first. Gun parts are
        /// removed before the asset is returned, and the slot's entry in m_WeaponItemTemplateID
        /// becomes -1 without resizing the list.
        /// </summary>
        public void DropEquip(int equipIndex, int handWeaponIndex)
        {
            Equipment Equipment = m_CompEquip.Equipment(equipIndex);
            // Left-hand state belongs only to slot 1.
            if (equipIndex == 1 && m_IsLeftHand)
            {
                m_IsLeftHand = false;
            }
            if (equipIndex == handWeaponIndex)
            {
                if (IKComp.enabled)
                {
                    DisableIKComp();
                }
                OnHandTakeOffWeapon();
            }
            if (Equipment.IsWeaponGun())
            {
                WeaponGun WeaponGunId = Equipment as WeaponGun;
                WeaponGunId.RemoveAllPart();
            }
            Equipment.BackAsset();
            if (equipIndex < m_WeaponItemTemplateID.Count)
            {
                m_WeaponItemTemplateID[equipIndex] = -1;
            }
        }

        /// <summary>
        /// 左右切换动作图层
        /// </summary>
        public void ChangeWeaponActionState(WeaponChangeType m_WeaponChangeType)
        {
            // Translates a change type into mask bools and SwitchModel: take-out only sets 1,
            // put-away only sets 0, and paired changes set 2 with the take-out stored as the
            // follow-up state. Local roles hear the change sound.
            if (IsLocalRole)
            {
                Helper.PlayAssetSound(ConfigReader.AssetID.ChangeWeapon, transform.position, true);
            }

            switch (m_WeaponChangeType)
            {
                case WeaponChangeType.LeftWeaponToHand:
                    // Take-out of the slot-1 weapon raises m_IsLeftHand for
                    // LeftWeaponChangeComplate.
                    SwitchModel = 1;
                    MaskActionStateChange("SwitchTakeOutLeft", true, null);
                    m_IsLeftHand = true;
                    break;
                case WeaponChangeType.RightWeaponToHand:
                    SwitchModel = 1;
                    MaskActionStateChange("SwitchTakeOut", true, null);
                    break;
                case WeaponChangeType.PistolToHand:
                    SwitchModel = 1;
                    MaskActionStateChange("SwitchTakeOutPistol", true, null);
                    break;
                case WeaponChangeType.LeftWeaponToBack:
                    // Any put-away of the slot-1 weapon first returns it to the left hand through
                    // StarLeftWeaponChange.
                    StarLeftWeaponChange();
                    SwitchModel = 0;
                    MaskActionStateChange("SwitchReturnLeft", true, null);
                    break;
                case WeaponChangeType.RightWeaponToBack:
                    SwitchModel = 0;
                    MaskActionStateChange("SwitchReturn", true, null);
                    break;
                case WeaponChangeType.PistolToBack:
                    SwitchModel = 0;
                    MaskActionStateChange("SwitchReturnPistol", true, null);
                    break;
                // Paired change: the take-out is stored as the follow-up state for
                // MaskActionStateChangeInAnimation.
                case WeaponChangeType.LeftToRight:
                    StarLeftWeaponChange();
                    SwitchModel = 2;
                    MaskActionStateChange("SwitchReturnLeft", true, "SwitchTakeOut");
                    break;
                case WeaponChangeType.RightToLeft:
                    SwitchModel = 2;
                    MaskActionStateChange("SwitchReturn", true, "SwitchTakeOutLeft");
                    m_IsLeftHand = true;
                    break;
                case WeaponChangeType.LeftToPistol:
                    StarLeftWeaponChange();
                    SwitchModel = 2;
                    MaskActionStateChange("SwitchReturnLeft", true, "SwitchTakeOutPistol");
                    break;
                case WeaponChangeType.RightToPistol:
                    SwitchModel = 2;
                    MaskActionStateChange("SwitchReturn", true, "SwitchTakeOutPistol");
                    break;
                case WeaponChangeType.PistolToLeft:
                    SwitchModel = 2;
                    MaskActionStateChange("SwitchReturnPistol", true, "SwitchTakeOutLeft");
                    m_IsLeftHand = true;
                    break;
                case WeaponChangeType.PistolToRight:
                    SwitchModel = 2;
                    MaskActionStateChange("SwitchReturnPistol", true, "SwitchTakeOut");
                    break;
                case WeaponChangeType.RecoverySwitchTakeOut:
                    SwitchModel = 1;
                    MaskActionStateChange("RecoverySwitchTakeOut", true, null);
                    break;
                case WeaponChangeType.RecoverySwitchTakeOutLeft:
                    SwitchModel = 1;
                    MaskActionStateChange("RecoverySwitchTakeOutLeft", true, null);
                    m_IsLeftHand = true;
                    break;
                case WeaponChangeType.RecoveryPistolToHand:
                    SwitchModel = 1;
                    MaskActionStateChange("RecoveryPistolToHand", true, null);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 判断有左手武器切换的时候，在切换后替换主武器窗口
        /// </summary>
        public void LeftWeaponChangeComplate()
        {
            // After a slot-1 take-out, moves the hand weapon to the right anchor and remembers it
            // for StarLeftWeaponChange.
            if (m_IsLeftHand)
            {
                m_LeftHandWeaponEquipIndex = m_EquipIndexHand;
                m_EquipIndexHand.EquipToHand(m_Hand);
            }
        }

        public void StarLeftWeaponChange()
        {
            // Before the slot-1 weapon is put away, returns it to the left hand and clears the
            // left-hand state; without a remembered weapon nothing changes.
            if (m_IsLeftHand)
            {
                if (m_LeftHandWeaponEquipIndex != null)
                {
                    m_IsLeftHand = false;
                    m_LeftHandWeaponEquipIndex.EquipToLeftHand(m_LeftHand);
                    m_LeftHandWeaponEquipIndex = null;
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Set when a mask change carries a follow-up state; AutoRunningChangeWeapon waits while it
        /// or m_NextStateName is set.
        /// </summary>
        [NonSerialized]
        public bool m_DoubuleChange;
        [NonSerialized]
        public string m_NextStateName;

        /// <summary>
        /// 图层分状态名切换换武器动作
        /// </summary>
        /// <param name="m_StateName">动作图层的状态名</param>
        /// <param name="m_State">开关正在执行的动作状态</param>
        /// <param name="m_NextStateName">如果是连续动作下要使用的动作状态名字</param>
        public void MaskActionStateChange(string m_StateName, bool m_State, string m_NextStateName = null)
        {
            // Leaves the named state as the only switch bool on; Invalid clears them all. A known
            // name also raises m_FuckingChangeWeaponActionState. A follow-up name is stored;
            // passing null keeps any stored one.
            if (m_NextStateName != null)
            {
                this.m_NextStateName = m_NextStateName;
                m_DoubuleChange = true;
            }
            foreach (string ChangeStateName in m_ChangeWeaponStateNames)
            {
                if (ChangeStateName == m_StateName)
                {
                    m_FuckingChangeWeaponActionState = true;
                    animatorController.SetBool(ChangeStateName, ChangeStateName == m_StateName);
                }
                else
                {
                    animatorController.SetBool(ChangeStateName, ChangeStateName == m_StateName);
                }
            }
        }

        private void MaskActionStateChangeInAnimation()
        {
            // Leaves only the stored follow-up state on.
            foreach (string ChangeStateName in m_ChangeWeaponStateNames)
            {
                if (ChangeStateName == m_NextStateName)
                {
                    animatorController.SetBool(ChangeStateName, ChangeStateName == m_NextStateName);
                }
                else
                {
                    animatorController.SetBool(ChangeStateName, ChangeStateName == m_NextStateName);
                }
            }
        }

        /// <summary>
        /// Moves models at the point of a switch chosen by SwitchModel. 0 hangs the outgoing weapon
        /// on its back slot. 1 attaches the incoming weapon: right anchor for slots 0 and 2, left
        /// for slot 1, or returns its asset when it no longer matches that slot's equipment.
        /// </summary>
        public void ChangeWeaponModelPosition()
        {
            switch (SwitchModel)
            {
                case 0:
                    if (m_EquipIndexBack != null)
                    {
                        m_EquipIndexBack.EquipToBack(m_EquipSlot[m_HandIndex]);
                        m_WeaponModelState = -1;
                    }
                    break;
                // Case 1 keys on m_BackIndex, the slot coming to hand.
                case 1:
                    if (m_EquipIndexHand != null)
                    {
                        switch (m_BackIndex)
                        {
                            case 0:
                                Equipment Equipment1 = m_CompEquip.Equipment(0);
                                if (m_EquipIndexHand == Equipment1)
                                {
                                    m_EquipIndexHand.EquipToHand(m_Hand);
                                }
                                else
                                {
                                    m_EquipIndexHand.BackAsset();
                                }
                                m_WeaponModelState = 0;
                                break;
                            case 1:
                                Equipment Equipment2 = m_CompEquip.Equipment(1);
                                if (m_EquipIndexHand == Equipment2)
                                {
                                    m_EquipIndexHand.EquipToLeftHand(m_LeftHand);
                                }
                                else
                                {
                                    m_EquipIndexHand.BackAsset();
                                }
                                m_WeaponModelState = 1;
                                break;
                            case 2:
                                Equipment Equipment3 = m_CompEquip.Equipment(2);
                                if (m_EquipIndexHand == Equipment3)
                                {
                                    m_EquipIndexHand.EquipToHand(m_Hand);
                                }
                                else
                                {
                                    m_EquipIndexHand.BackAsset();
                                }
                                m_WeaponModelState = 2;
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        break;
                    }
                    break;
                // Two-phase: once the outgoing model is hung, the mode becomes 1 so the next call
                // attaches the incoming one; a RightToLeft change, for example, needs two calls.
                case 2:
                    if (m_EquipIndexBack != null)
                    {
                        m_EquipIndexBack.EquipToBack(m_EquipSlot[m_HandIndex]);
                        m_WeaponModelState = -1;
                    }
                    SwitchModel = 1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same take-out step as SwitchModel 1, performed 0.3 s later.
        /// </summary>
        IEnumerator WaitForSecToSwitchWeaponModel()
        {
            yield return new WaitForSeconds(0.3f);
            if (m_EquipIndexHand != null)
            {
                switch (m_BackIndex)
                {
                    case 0:
                        Equipment Equipment1 = m_CompEquip.Equipment(0);
                        if (m_EquipIndexHand == Equipment1)
                        {
                            m_EquipIndexHand.EquipToHand(m_Hand);
                        }
                        else
                        {
                            m_EquipIndexHand.BackAsset();
                        }
                        m_WeaponModelState = 0;
                        yield break;
                    case 1:
                        Equipment Equipment2 = m_CompEquip.Equipment(1);
                        if (m_EquipIndexHand == Equipment2)
                        {
                            m_EquipIndexHand.EquipToLeftHand(m_LeftHand);
                        }
                        else
                        {
                            m_EquipIndexHand.BackAsset();
                        }
                        m_WeaponModelState = 1;
                        yield break;
                    case 2:
                        Equipment Equipment3 = m_CompEquip.Equipment(2);
                        if (m_EquipIndexHand == Equipment3)
                        {
                            m_EquipIndexHand.EquipToHand(m_Hand);
                        }
                        else
                        {
                            m_EquipIndexHand.BackAsset();
                        }
                        m_WeaponModelState = 2;
                        yield break;
                    default:
                        yield break;
                }
            }
        }

        /// <summary>
        /// 切换枪械
        /// </summary>
        /// <param name="equipIndexHand"></param>
        /// <param name="equipIndexBack"></param>
        public void SwitchWeapon(int equipIndexHand, int equipIndexBack)
        {
            // Switches from slot equipIndexHand (leaving the hand) to slot equipIndexBack (coming
            // to hand) after releasing any aim. In grenade mode each take-out path closes the
            // throwable state first.
            StopFireState();
            m_SerivceToClientWeaponIndex = equipIndexHand;
            m_SerivceToClientWeaponIndexSec = equipIndexBack;
            Equipment Equipment1 = m_CompEquip.Equipment(equipIndexHand);
            Equipment Equipment2 = m_CompEquip.Equipment(equipIndexBack);
            // A fast-running local role slows to 0.7 forward for the switch and resumes in
            // AutoRunningChangeWeapon.
            if (m_FastRunning)
            {
                m_AutoRunningChangeWeapon = true;
                if (IsLocalRole)
                {
                    UserInputManager.Move(new Vector3(0f, 0f, 0.7f));
                }
            }

            if (IKComp.enabled)
            {
                DisableIKComp();
            }

            // Marks the switch as leaving grenade mode; OnHandTakeOnWeapon clears the mark.
            if (m_GrenadeState)
            {
                m_AfterUseGreandeState = true;
            }

            // Both slots occupied: the incoming gun drives IK and the bullet config, and the
            // change type is chosen by slot pair.
            if (Equipment1 != null && Equipment2 != null)
            {
                WeaponGun WeaponGunId2 = Equipment2 as WeaponGun;
                WeaponGun WeaponGunId = Equipment1 as WeaponGun;
                if (WeaponGunId2 != null)
                {
                    NConfig.Item.Types.StItemTemplate WeaponTemplate = ItemReader.ItemTemplate[WeaponGunId2.ItemTemplateID];
                    if (WeaponTemplate != null)
                    {
                        m_WeaponItemTemplate = WeaponTemplate;
                        // During an auto-run switch on the ground the incoming layer is noted now;
                        // grenade mode also makes it the only weapon layer immediately.
                        if (m_AutoRunningChangeWeapon && !IsJump)
                        {
                            m_WeaponActionLayer = WeaponTemplate.Action;
                        }
                        if (m_GrenadeState)
                        {
                            ResetLayerWeight();
                            m_WeaponActionLayer = WeaponTemplate.Action;
                            animatorController.SetLayerWeight(WeaponTemplate.Action, 1f);
                        }
                    }
                    IKComp.SwichWeapon(WeaponGunId2);
                    RefreshBulletConfig(0);
                }
                else
                {
                    if (m_GrenadeState)
                    {
                        ResetLayerWeight();
                        animatorController.SetLayerWeight(1, 1f);
                    }
                }

                //这个判断不好
                if (!IsLocalRole)
                {
                    // Remote roles strip every part from the outgoing gun; the local role keeps
                    // them.
                    if (WeaponGunId != null)
                    {
                        WeaponGunId.RemoveAllPart();
                    }
                }

                // Which weapon goes back and which comes to hand; ChangeWeaponModelPosition and
                // the healing paths read these.
                m_EquipIndexHand = Equipment2;
                m_EquipIndexBack = Equipment1;
                m_HandIndex = equipIndexHand;
                m_BackIndex = equipIndexBack;

                // Change type by outgoing slot and incoming slot: 0 to 1 plays RightToLeft, or
                // only LeftWeaponToHand during recovery, since the outgoing weapon is already away
                // then.
                switch (equipIndexHand)
                {
                    case 0:
                        if (!m_GrenadeState)
                        {
                            switch (equipIndexBack)
                            {
                                case 1:
                                    m_IsModelChange = true;
                                    if (IsRecovery)
                                    {
                                        ChangeWeaponActionState(WeaponChangeType.LeftWeaponToHand);
                                    }
                                    else
                                    {
                                        ChangeWeaponActionState(WeaponChangeType.RightToLeft);
                                    }
                                    break;
                                case 2:
                                    m_IsModelChange = true;
                                    if (IsRecovery)
                                    {
                                        ChangeWeaponActionState(WeaponChangeType.PistolToHand);
                                    }
                                    else
                                    {
                                        ChangeWeaponActionState(WeaponChangeType.RightToPistol);
                                    }
                                    break;
                                // Incoming index 3 plays only a put-away; during recovery the
                                // take-off completes at once instead.
                                case 3:
                                    if (!IsRecovery)
                                    {
                                        m_IsModelChange = true;
                                        ChangeWeaponActionState(WeaponChangeType.RightWeaponToBack);
                                    }
                                    else
                                    {
                                        OnHandTakeOffWeapon();
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            // From grenade mode only a take-out plays, after the throwable state
                            // is closed.
                            switch (equipIndexBack)
                            {
                                case 1:
                                    m_IntoGrenade = false;
                                    if (IsLocalRole)
                                    {
                                        StartCoroutine(CloseGrenadeState());
                                    }
                                    else
                                    {
                                        m_CompThrowable.CloseGrenadeState();
                                    }
                                    m_CompThrowable.ThrowableState = BattleRoleCompThrowable.eThrowableState.Invalid;
                                    m_GrenadeStateForMoveSpeedChange = false;
                                    m_IsModelChange = true;
                                    ChangeWeaponActionState(WeaponChangeType.LeftWeaponToHand);
                                    break;
                                case 2:
                                    m_IntoGrenade = false;
                                    if (IsLocalRole)
                                    {
                                        StartCoroutine(CloseGrenadeState());
                                    }
                                    else
                                    {
                                        m_CompThrowable.CloseGrenadeState();
                                    }
                                    m_CompThrowable.ThrowableState = BattleRoleCompThrowable.eThrowableState.Invalid;
                                    m_GrenadeStateForMoveSpeedChange = false;
                                    m_IsModelChange = true;
                                    ChangeWeaponActionState(WeaponChangeType.PistolToHand);
                                    break;
                                case 3:
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case 1:
                        if (m_GrenadeState)
                        {
                            switch (equipIndexBack)
                            {
                                case 0:
                                    m_IntoGrenade = false;
                                    if (IsLocalRole)
                                    {
                                        StartCoroutine(CloseGrenadeState());
                                    }
                                    else
                                    {
                                        m_CompThrowable.CloseGrenadeState();
                                    }
                                    m_CompThrowable.ThrowableState = BattleRoleCompThrowable.eThrowableState.Invalid;
                                    m_IsModelChange = true;
                                    m_GrenadeStateForMoveSpeedChange = false;
                                    ChangeWeaponActionState(WeaponChangeType.RightWeaponToHand);
                                    break;
                                case 2:
                                    m_IntoGrenade = false;
                                    if (IsLocalRole)
                                    {
                                        StartCoroutine(CloseGrenadeState());
                                    }
                                    else
                                    {
                                        m_CompThrowable.CloseGrenadeState();
                                    }
                                    m_CompThrowable.ThrowableState = BattleRoleCompThrowable.eThrowableState.Invalid;
                                    m_IsModelChange = true;
                                    m_GrenadeStateForMoveSpeedChange = false;
                                    ChangeWeaponActionState(WeaponChangeType.PistolToHand);
                                    break;
                                case 3:
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            switch (equipIndexBack)
                            {
                                case 0:
                                    m_IsModelChange = true;
                                    if (IsRecovery)
                                    {
                                        ChangeWeaponActionState(WeaponChangeType.RightWeaponToHand);
                                    }
                                    else
                                    {
                                        ChangeWeaponActionState(WeaponChangeType.LeftToRight);
                                    }
                                    break;
                                case 2:
                                    m_IsModelChange = true;
                                    if (IsRecovery)
                                    {
                                        ChangeWeaponActionState(WeaponChangeType.PistolToHand);
                                    }
                                    else
                                    {
                                        ChangeWeaponActionState(WeaponChangeType.LeftToPistol);
                                    }
                                    break;
                                case 3:
                                    if (!IsRecovery)
                                    {
                                        m_IsModelChange = true;
                                        ChangeWeaponActionState(WeaponChangeType.LeftWeaponToBack);
                                    }
                                    else
                                    {
                                        OnHandTakeOffWeapon();
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case 2:
                        if (m_GrenadeState)
                        {
                            switch (equipIndexBack)
                            {
                                case 0:
                                    m_IntoGrenade = false;
                                    if (IsLocalRole)
                                    {
                                        StartCoroutine(CloseGrenadeState());
                                    }
                                    else
                                    {
                                        m_CompThrowable.CloseGrenadeState();
                                    }
                                    m_CompThrowable.ThrowableState = BattleRoleCompThrowable.eThrowableState.Invalid;
                                    m_IsModelChange = true;
                                    m_GrenadeStateForMoveSpeedChange = false;
                                    ChangeWeaponActionState(WeaponChangeType.RightWeaponToHand);
                                    break;
                                case 1:
                                    m_IntoGrenade = false;
                                    if (IsLocalRole)
                                    {
                                        StartCoroutine(CloseGrenadeState());
                                    }
                                    else
                                    {
                                        m_CompThrowable.CloseGrenadeState();
                                    }
                                    m_CompThrowable.ThrowableState = BattleRoleCompThrowable.eThrowableState.Invalid;
                                    m_IsModelChange = true;
                                    m_GrenadeStateForMoveSpeedChange = false;
                                    ChangeWeaponActionState(WeaponChangeType.LeftWeaponToHand);
                                    break;
                                case 3:
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            switch (equipIndexBack)
                            {
                                case 0:
                                    m_IsModelChange = true;
                                    if (IsRecovery)
                                    {
                                        ChangeWeaponActionState(WeaponChangeType.RightWeaponToHand);
                                    }
                                    else
                                    {
                                        ChangeWeaponActionState(WeaponChangeType.PistolToRight);
                                    }
                                    break;
                                case 1:
                                    m_IsModelChange = true;
                                    if (IsRecovery)
                                    {
                                        ChangeWeaponActionState(WeaponChangeType.LeftWeaponToHand);
                                    }
                                    else
                                    {
                                        ChangeWeaponActionState(WeaponChangeType.PistolToLeft);
                                    }
                                    break;
                                case 3:
                                    if (!IsRecovery)
                                    {
                                        m_IsModelChange = true;
                                        ChangeWeaponActionState(WeaponChangeType.PistolToBack);
                                    }
                                    else
                                    {
                                        OnHandTakeOffWeapon();
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    // Outgoing index 3: only the take-out for the incoming slot plays, then
                    // grenade mode, if active, is closed.
                    case 3:
                        switch (equipIndexBack)
                        {
                            case 0:
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.RightWeaponToHand);
                                break;
                            case 1:
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.LeftWeaponToHand);
                                break;
                            case 2:
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.PistolToHand);
                                break;
                            default:
                                break;
                        }
                        if (m_GrenadeState)
                        {
                            m_GrenadeStateForMoveSpeedChange = false;
                            m_IntoGrenade = false;
                            if (IsLocalRole)
                            {
                                StartCoroutine(CloseGrenadeState());
                            }
                            else
                            {
                                m_CompThrowable.CloseGrenadeState();
                            }
                            m_CompThrowable.ThrowableState = BattleRoleCompThrowable.eThrowableState.Invalid;
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (Equipment1 != null)
            {
                // Only the outgoing weapon exists: in grenade mode the throwable state just
                // closes; otherwise its put-away plays, or during recovery the take-off completes
                // at once.
                if (m_GrenadeState)
                {
                    switch (equipIndexHand)
                    {
                        case 0:
                            if (m_GrenadeState)
                            {
                                m_IntoGrenade = false;
                                if (IsLocalRole)
                                {
                                    StartCoroutine(CloseGrenadeState());
                                }
                                else
                                {
                                    m_CompThrowable.CloseGrenadeState();
                                }
                                m_CompThrowable.ThrowableState = BattleRoleCompThrowable.eThrowableState.Invalid;
                                m_GrenadeStateForMoveSpeedChange = false;
                            }
                            break;
                        case 1:
                            if (m_GrenadeState)
                            {
                                m_IntoGrenade = false;
                                if (IsLocalRole)
                                {
                                    StartCoroutine(CloseGrenadeState());
                                }
                                else
                                {
                                    m_CompThrowable.CloseGrenadeState();
                                }
                                m_CompThrowable.ThrowableState = BattleRoleCompThrowable.eThrowableState.Invalid;
                                m_GrenadeStateForMoveSpeedChange = false;
                            }
                            break;
                        case 2:
                            if (m_GrenadeState)
                            {
                                m_IntoGrenade = false;
                                if (IsLocalRole)
                                {
                                    StartCoroutine(CloseGrenadeState());
                                }
                                else
                                {
                                    m_CompThrowable.CloseGrenadeState();
                                }
                                m_CompThrowable.ThrowableState = BattleRoleCompThrowable.eThrowableState.Invalid;
                                m_GrenadeStateForMoveSpeedChange = false;
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (equipIndexHand)
                    {
                        case 0:
                            if (!IsRecovery)
                            {
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.RightWeaponToBack);
                            }
                            else
                            {
                                OnHandTakeOffWeapon();
                            }
                            break;
                        case 1:
                            if (!IsRecovery)
                            {
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.LeftWeaponToBack);
                            }
                            else
                            {
                                OnHandTakeOffWeapon();
                            }
                            break;
                        case 2:
                            if (!IsRecovery)
                            {
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.PistolToBack);
                            }
                            else
                            {
                                OnHandTakeOffWeapon();
                            }
                            break;
                        default:
                            break;
                    }
                }
                // Only the back side is recorded; m_EquipIndexHand keeps its previous value.
                m_EquipIndexBack = Equipment1;
                m_HandIndex = equipIndexHand;
            }
            else if (Equipment2 != null)
            {
                // Only the incoming weapon exists: its layer becomes the only weapon layer and the
                // take-out for its slot plays, closing grenade mode first when active.
                WeaponGun WeaponGunId = Equipment2 as WeaponGun;
                if (WeaponGunId != null)
                {
                    NConfig.Item.Types.StItemTemplate WeaponTemplate = ItemReader.ItemTemplate[WeaponGunId.ItemTemplateID];
                    if (WeaponTemplate != null)
                    {
                        if (m_GrenadeState)
                        {
                            ResetLayerWeight();
                            m_WeaponActionLayer = WeaponTemplate.Action;
                            animatorController.SetLayerWeight(WeaponTemplate.Action, 1f);
                        }
                        else
                        {
                            m_WeaponItemTemplate = WeaponTemplate;
                            ResetLayerWeight();
                            m_WeaponActionLayer = WeaponTemplate.Action;
                            animatorController.SetLayerWeight(WeaponTemplate.Action, 1f);
                        }
                    }
                    IKComp.SwichWeapon(WeaponGunId);
                    RefreshBulletConfig(0);
                }
                else
                {
                    if (m_GrenadeState)
                    {
                        ResetLayerWeight();
                        animatorController.SetLayerWeight(1, 1f);
                    }
                }
                if (m_GrenadeState)
                {
                    switch (equipIndexBack)
                    {
                        case 0:
                            m_IntoGrenade = false;
                            if (IsLocalRole)
                            {
                                StartCoroutine(CloseGrenadeState());
                            }
                            else
                            {
                                m_CompThrowable.CloseGrenadeState();
                            }
                            m_CompThrowable.ThrowableState = BattleRoleCompThrowable.eThrowableState.Invalid;
                            m_IsModelChange = true;
                            m_GrenadeStateForMoveSpeedChange = false;
                            ChangeWeaponActionState(WeaponChangeType.RightWeaponToHand);
                            break;
                        case 1:
                            m_IntoGrenade = false;
                            if (IsLocalRole)
                            {
                                StartCoroutine(CloseGrenadeState());
                            }
                            else
                            {
                                m_CompThrowable.CloseGrenadeState();
                            }
                            m_CompThrowable.ThrowableState = BattleRoleCompThrowable.eThrowableState.Invalid;
                            m_IsModelChange = true;
                            m_GrenadeStateForMoveSpeedChange = false;
                            ChangeWeaponActionState(WeaponChangeType.LeftWeaponToHand);
                            break;
                        case 2:
                            m_IntoGrenade = false;
                            if (IsLocalRole)
                            {
                                StartCoroutine(CloseGrenadeState());
                            }
                            else
                            {
                                m_CompThrowable.CloseGrenadeState();
                            }
                            m_CompThrowable.ThrowableState = BattleRoleCompThrowable.eThrowableState.Invalid;
                            m_IsModelChange = true;
                            m_GrenadeStateForMoveSpeedChange = false;
                            ChangeWeaponActionState(WeaponChangeType.PistolToHand);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (equipIndexBack)
                    {
                        case 0:
                            m_IsModelChange = true;
                            ChangeWeaponActionState(WeaponChangeType.RightWeaponToHand);
                            break;
                        case 1:
                            m_IsModelChange = true;
                            ChangeWeaponActionState(WeaponChangeType.LeftWeaponToHand);
                            break;
                        case 2:
                            m_IsModelChange = true;
                            ChangeWeaponActionState(WeaponChangeType.PistolToHand);
                            break;

                        default:
                            break;
                    }
                }
                // Only the hand side is recorded; m_EquipIndexBack keeps its previous value.
                m_EquipIndexHand = Equipment2;
                m_BackIndex = equipIndexBack;
            }
        }
        #endregion









        private void OnControllerColliderHit(ControllerColliderHit hit)
        {
            // Controller collisions are handed to the motor.
            m_CompMotor.OnControllerColliderHit(hit);
        }

        public GameObject OnDeadRagdol()
        {
            // Force components are whole numbers 1 to 9, since Random.Range with int arguments
            // excludes the maximum. Later calls, after the first death, return null.
            Vector3 ragdollForce = Vector3.zero;
            ragdollForce.Set(UnityEngine.Random.Range(1, 10), UnityEngine.Random.Range(1, 10), UnityEngine.Random.Range(1, 10));
            var state = dead;
            // The previous state is read before it is overwritten, so only the first call from
            // live or dying spawns a ragdoll.
            dead = RoleProperty.EDead.DEAD_STATE_REAL_DEAD;
            if (state == RoleProperty.EDead.DEAD_STATE_LIVE || state == RoleProperty.EDead.DEAD_STATE_DYING)
            {
                m_CompEquip.BackEquips(true);
                var asset = NFramework.AssetManager.ApplyAsset(NFramework.AssetManager.EAssetUsage.BattleScene, ragdollAsset);
                asset.transform.position = transform.position;
                asset.transform.rotation = transform.rotation;
                // The ragdoll is placed at this role's position and rotation and given both root
                // bones and the force; it is destroyed after 10 s while this object stays hidden.
                Helper.InitRagdoll(transform.Find("root"), asset.transform.Find("root"), ragdollForce);
                asset.gameObject.SetActive(true);
                Destroy(asset.gameObject, 10f);
                gameObject.SetActive(false);
                return asset.gameObject;
            }

            return null;
        }
        #region 飞机流程控制 切换Controller 角色切Cam、飞机到角色

        /// <summary>
        /// Prepares for the plane: jumping is disabled, the scope closed, equipment stowed and the
        /// flight input created, which switches off OnFixedUpdate's ground branch. The camera is
        /// pinned to stand, the stand tree played and every switch, jump, reload and aim flag
        /// cleared.
        /// </summary>
        public void InitCharactersController()
        {
            m_CompMotor.jumping.enabled = false;
            IKComp.CloseMirror();
            m_CompEquip.BackEquips(false);
            m_FlyInput = new FlyRoleCompInput(this);
            CameraFollowStandToSquat.Start(true, true);
            animatorController.Play("StandTree", 1);
            MaskActionStateChange("Invalid", true, null);
            ResetLayerWeight();
            M_Animationtype = AnimationType.Stand;
            _MoveAnimationType = AnimationType.Stand;
            ActionStateChange("Invalid", true, M_Animationtype);
            m_WeaponModelState = -1;
            SwitchModel = -1;
            m_DoubuleChange = false;
            m_NextStateName = null;
            IsJump = false;
            IsRecovery = false;
            m_ActionState = -1;
            m_ClaneSpeed = false;
            m_FastRunning = false;
            m_AutoRunningChangeWeapon = false;
            m_IsLeftHand = false;
            m_FuckingChangeWeaponActionState = false;
            m_ReloadItem = -1;
            m_IsAim = false;
            m_InAutoShoot = false;
            // Unlike StopAllAnimation, this restores every parameter's controller default and
            // resets triggers too.
            foreach (var parameter in animatorController.parameters)
            {
                if (parameter.type == AnimatorControllerParameterType.Bool)
                    animatorController.SetBool(parameter.name, parameter.defaultBool);
                else if (parameter.type == AnimatorControllerParameterType.Float)
                    animatorController.SetFloat(parameter.name, parameter.defaultFloat);
                else if (parameter.type == AnimatorControllerParameterType.Int)
                    animatorController.SetInteger(parameter.name, parameter.defaultInt);
                else if (parameter.type == AnimatorControllerParameterType.Trigger)
                    animatorController.ResetTrigger(parameter.name);
            }
        }
        /// <summary>
        /// 服务器同步其他玩家成功的时候
        /// </summary>
        public void InitSyncCharactersController()
        {
            // Same animation and flag reset for a synced role, leaving jumping, equipment, layers
            // and the flight input alone.
            IKComp.CloseMirror();
            animatorController.Play("StandTree", 1);
            MaskActionStateChange("Invalid", true, null);
            M_Animationtype = AnimationType.Stand;
            _MoveAnimationType = AnimationType.Stand;
            ActionStateChange("Invalid", true, M_Animationtype);
            m_WeaponModelState = -1;
            SwitchModel = -1;
            m_DoubuleChange = false;
            m_NextStateName = null;
            IsJump = false;
            IsRecovery = false;
            m_ActionState = -1;
            m_ClaneSpeed = false;
            m_FastRunning = false;
            m_AutoRunningChangeWeapon = false;
            m_IsLeftHand = false;
            m_FuckingChangeWeaponActionState = false;
            m_ReloadItem = -1;
            m_IsAim = false;
            m_InAutoShoot = false;
            foreach (var parameter in animatorController.parameters)
            {
                if (parameter.type == AnimatorControllerParameterType.Bool)
                    animatorController.SetBool(parameter.name, parameter.defaultBool);
                else if (parameter.type == AnimatorControllerParameterType.Float)
                    animatorController.SetFloat(parameter.name, parameter.defaultFloat);
                else if (parameter.type == AnimatorControllerParameterType.Int)
                    animatorController.SetInteger(parameter.name, parameter.defaultInt);
                else if (parameter.type == AnimatorControllerParameterType.Trigger)
                    animatorController.ResetTrigger(parameter.name);
            }
        }

        public void TakeOnPlane(SceneObjectFinalPlane plane)
        {
            // Zeroing localPosition before SetParent with worldPositionStays false leaves the role
            // at the plane's origin. The role takes the plane's eye limits, resets its controller
            // and is hidden while aboard.
            m_CompInput.speedDocument = 0;

            transform.localPosition = Vector3.zero;
            transform.SetParent(plane.transform, false);
            transform.rotation = plane.Rotation;
            if (IsLocalRole)
            {
                // The local role moves to the remote movement layer while aboard.
                Helper.SetLayer(transform, Helper.LayerRemoteRoleMove, false);
            }
            ResetEyeFieldLimit((int)EPose.Plane);
            ResetEyeField();
            InitCharactersController();
            // DontRequireReceiver lets the call go out without error when no component handles
            // OnTakeOnPlane.
            SendMessage("OnTakeOnPlane", SendMessageOptions.DontRequireReceiver);
            gameObject.SetActive(false);
            BattleInfo.RefreshMemberFlyState(RoleName, FlyState.Flying);
        }

        public void TakeOffPlane()
        {
            // Reparents to the asset root, applies the FallParachuteOff eye limits, shows the role
            // and fires ReadyToFly; the local role also gets the take-off and wind sounds and a
            // cloud effect.
            transform.SetParent(AssetManager.AssetRoot);
            ResetEyeFieldLimit((int)EPose.FallParachuteOff);
            ResetEyeField();
            m_FlyInput.OnLeavePlane();
            gameObject.SetActive(true);
            if (IsLocalRole)
            {
                Helper.PlayAssetSound(ConfigReader.AssetID.TakeOffPlaneAudio, transform.position, true);//打开跳伞包的声音
                m_WindObjectSound = Helper.PlayAssetSound(ConfigReader.AssetID.WindAudio, transform.position, true);
            }
            animatorController.SetTrigger("ReadyToFly");
            if (IsLocalRole)
            {
                // The cloud is parented at the StandToSquat transition's Target with zeroed local
                // position and rotation.
                m_yun = AssetManager.ApplyAsset(AssetManager.EAssetUsage.BattleScene, ConfigReader.AssetID.TiaoSanYun).GetComponent<SceneObjectYun>();
                m_yun.transform.SetParent(CameraFollowStandToSquat.Target);
                m_yun.transform.localPosition = Vector3.zero;
                m_yun.transform.localEulerAngles = Vector3.zero;
                m_yun.StartPlay();
            }
            SendMessage("OnTakeOffPlane", SendMessageOptions.DontRequireReceiver);
            BattleInfo.RefreshMemberFlyState(RoleName, FlyState.TakeOff);
        }
        /// <summary>
        /// 开启跳伞包
        /// </summary>
        public void OpenPA()
        {
            // Starts the parachute animation and stops the cloud effect; the visible parachute and
            // its sound come from OpenPAObject.
            animatorController.SetFloat("DiveDeep", 0f);
            animatorController.SetTrigger("ToOpenPA");
            if (m_yun != null)
            {
                m_yun.StopPlay();
                m_yun = null;
            }
            BattleInfo.RefreshMemberFlyState(RoleName, FlyState.Open);
        }

        /// <summary>
        /// Shows the parachute model and, for the local role, plays its sound and stops the wind
        /// loop; after landing Parachute is null and nothing happens.
        /// </summary>
        public void OpenPAObject()//开启跳伞包的时候做的表现
        {
            if (Parachute != null)
            {
                Parachute.SetActive(true);
                if (IsLocalRole)
                {
                    Helper.PlayAssetSound(ConfigReader.AssetID.OpenParachuteAudio, transform.position, true);//打开跳伞包
                    if (m_WindObjectSound != null)
                    {
                        m_WindObjectSound.StopPlay();
                        m_WindObjectSound = null;
                    }
                }
            }
        }
        /// <summary>
        /// 在空中打舵，飞这个方法在JumpToFly里面需要做控制
        /// </summary>
        /// <param name="SpeedLevel"></param>
        /// <param name="m_DiveLR"></param>
        public void DiveFly(bool m_PaState, float SpeedLevel, float m_DiveLR)
        {
            if (!m_PaState)
            {
                animatorController.SetFloat("DiveDeep", SpeedLevel);
                animatorController.SetFloat("DiveLR", m_DiveLR);
            }
            else
            {
                animatorController.SetFloat("DiveDeep", SpeedLevel);
                animatorController.SetFloat("DiveLR", m_DiveLR);
            }
        }
        /// <summary>
        /// 降落
        /// </summary>
        public void OnFlyLand()
        {
            // Ends flight: the local role returns to its local movement layer, the flight input is
            // disabled and dropped so IsFly becomes false, ground input is reactivated, and
            // jumping is enabled again.
            if (IsLocalRole)
            {
                Helper.SetLayer(transform, Helper.LayerLocalRoleMove, false);
            }
            m_FlyInput.Enable = false;
            m_FlyInput = null;
            m_CompInput.Active();
            animatorController.SetTrigger("TakeOffPA");
            if (Parachute != null)
            {
                // Destroying and clearing the parachute leaves OpenPAObject nothing to show after
                // landing.
                GameObject.Destroy(Parachute);
                Parachute = null;
            }
            Helper.PlayeSelfSound(ConfigReader.AssetID.Landing, transform.position, IsLocalRole);
            SendMessage("OnOnFlyLand", SendMessageOptions.DontRequireReceiver);
            m_CompMotor.jumping.enabled = true;
            BattleInfo.RefreshMemberFlyState(RoleName, FlyState.Down);
            
        }
        #endregion

        #region 玩家自动回血换武器状态

        /// <summary>
        /// Ends the recovery window 0.5 s after a healing item finishes or breaks off, clearing
        /// IsRecovery and IsBreakOff.
        /// </summary>
        IEnumerator ReCoverRecoveryState()
        {
            yield return new WaitForSeconds(0.5f);
            m_RecoveryNow = null;
            IsRecovery = false;
            if (IsBreakOff)
            {
                IsBreakOff = false;
            }
        }

        /// <summary>
        /// 使用绷带的时候脱离武器
        /// </summary>
        public void BeforeUseBanDanes(float m_UseTime)
        {
            // Puts the hand weapon away and remembers its slot and layer; any previous healing
            // timer is stopped first.
            StopFireState();
            m_EquipIndexBack = m_CompEquip.Equipment(m_CompEquip.m_WeaponIndex);
            if (m_CompEquip.CurWeapon != null)
            {
                StItemTemplate ThrowbaleGunItemTemplate = ItemReader.ItemTemplate[m_CompEquip.CurWeapon.ItemTemplateID];
                if (ThrowbaleGunItemTemplate != null)
                {
                    m_RecoveryWeaponActionID = ThrowbaleGunItemTemplate.Action;
                }
                else
                {
                    WelvoLor.LogManager.LogWarning("m_WeaponItemTemplate Is Null !!!");
                }
            }
            if (m_EquipIndexBack != null)
            {
                m_HandIndex = m_CompEquip.m_WeaponIndex;
                if (IKComp.enabled)
                {
                    DisableIKComp();
                }
                switch (m_CompEquip.m_WeaponIndex)
                {
                    case 0:
                        m_IsModelChange = true;
                        ChangeWeaponActionState(WeaponChangeType.RightWeaponToBack);
                        break;
                    case 1:
                        m_IsModelChange = true;
                        ChangeWeaponActionState(WeaponChangeType.LeftWeaponToBack);
                        break;
                    case 2:
                        m_IsModelChange = true;
                        ChangeWeaponActionState(WeaponChangeType.PistolToBack);
                        break;
                    default:
                        break;
                }
                // With a weapon, 0.3 s is taken off before inverting and the animation starts 0.6
                // s later: UseTime 4 gives 1/3.7, about 0.27, and UseTime must exceed 0.3. Without
                // a weapon it is 1/UseTime and starts now: 4 gives 0.25.
                m_HealthItemUseTime = 1 / (m_UseTime - 0.3f);
                if (m_RecoveryNow != null)
                {
                    StopCoroutine(m_RecoveryNow);
                    m_RecoveryNow = null;
                }
                m_RecoveryNow = StartCoroutine(ToUseBanDanes(m_HealthItemUseTime));
            }
            else
            {
                if (m_RecoveryNow != null)
                {
                    StopCoroutine(m_RecoveryNow);
                    m_RecoveryNow = null;
                }
                m_HealthItemUseTime = 1 / (m_UseTime);
                OnUseBanDages(m_HealthItemUseTime);
            }
        }

        /// <summary>
        /// Recovery is marked at once, so layer resets during the put-away keep
        /// m_WeaponActionLayer; the use animation starts after 0.6 s.
        /// </summary>
        IEnumerator ToUseBanDanes(float m_UseTime)
        {
            IsRecovery = true;
            yield return new WaitForSeconds(0.6f);
            OnUseBanDages(m_UseTime);
        }

        /// <summary>
        /// Drops IK if it is on, then starts the bandage animation at the given speed.
        /// </summary>
        public void OnUseBanDages(float m_UseTime)
        {
            if (IKComp.enabled)
            {
                DisableIKComp();
            }
            animatorController.SetBool("UseBanDages", true);
            animatorController.SetFloat("UseBanDagesTime", m_UseTime);
        }

        /// <summary>
        /// Ends the bandage animation and, outside grenade mode, restores the saved layer and takes
        /// the weapon back out by slot. IsRecovery stays set until ReCoverRecoveryState runs 0.5 s
        /// later.
        /// </summary>
        public void AfterUseBanDages()
        {
            if (m_RecoveryNow != null)
            {
                StopCoroutine(m_RecoveryNow);
            }
            IsRecovery = true;
            animatorController.SetBool("UseBanDages", false);
            animatorController.SetFloat("UseBanDagesTime", 0f);
            // In grenade mode no weapon is taken out; layer 13 is raised again instead.
            if (!m_GrenadeState)
            {
                if (m_RecoveryWeaponActionID != 0)
                {
                    animatorController.SetLayerWeight(m_RecoveryWeaponActionID, 1f);
                    m_WeaponActionLayer = m_RecoveryWeaponActionID;
                    m_RecoveryWeaponActionID = 0;
                }
                SwitchModel = -1;
                if (m_EquipIndexBack != null)
                {
                    if (IKComp.enabled)
                    {
                        DisableIKComp();
                    }
                    switch (m_HandIndex)
                    {
                        case 0:
                            m_IsModelChange = true;
                            ChangeWeaponActionState(WeaponChangeType.RightWeaponToHand);
                            break;
                        case 1:
                            m_IsModelChange = true;
                            ChangeWeaponActionState(WeaponChangeType.LeftWeaponToHand);
                            break;
                        case 2:
                            m_IsModelChange = true;
                            ChangeWeaponActionState(WeaponChangeType.PistolToHand);
                            break;
                        default:
                            break;
                    }
                    m_EquipIndexHand = m_EquipIndexBack;
                    m_EquipIndexBack = null;
                    StartCoroutine(ReCoverRecoveryState());
                }
                else
                {
                    if (IKComp.enabled)
                    {
                        DisableIKComp();
                    }
                    StartCoroutine(ReCoverRecoveryState());
                }
            }
            else
            {
                animatorController.SetLayerWeight(13, 1f);
                StartCoroutine(ReCoverRecoveryState());
            }
        }
        /// <summary>
        /// 中断回血以后的时候的清理动作
        /// </summary>
        public void OnBreakOffUseBanDages()
        {
            // Interrupted bandage use. Every branch drops IK and ends the recovery window after
            // 0.5 s; only the middle branch takes a weapon out.
            if (m_RecoveryNow != null)
            {
                StopCoroutine(m_RecoveryNow);
            }
            IsRecovery = true;
            animatorController.SetBool("UseBanDages", false);
            animatorController.SetFloat("UseBanDagesTime", 0f);
            // EQUIP_TYPE_MAX in m_IsColdWeapon means no pick into the hand has been recorded, so
            // in grenade mode nothing is taken out.
            if (m_GrenadeState && m_IsColdWeapon == EEquipPos.EQUIP_TYPE_MAX)
            {
                if (IKComp.enabled)
                {
                    DisableIKComp();
                }
                StartCoroutine(ReCoverRecoveryState());
            }
            else if (m_CompEquip.CurWeapon != null && m_IsColdWeapon != EEquipPos.EQUIP_TYPE_COL_WEAPON && m_IsColdWeapon != EEquipPos.EQUIP_TYPE_MAX)
            {
                // With a weapon in hand and m_IsColdWeapon holding a slot other than COL_WEAPON,
                // the saved layer is restored and the weapon taken out.
                if (m_RecoveryWeaponActionID != 0)
                {
                    animatorController.SetLayerWeight(m_RecoveryWeaponActionID, 1f);
                    m_WeaponActionLayer = m_RecoveryWeaponActionID;
                    m_RecoveryWeaponActionID = 0;
                }
                SwitchModel = -1;
                if (m_EquipIndexBack != null)
                {
                    if (IKComp.enabled)
                    {
                        DisableIKComp();
                    }
                    switch (m_HandIndex)
                    {
                        case 0:
                            // The take-out plays only when no slot model state is recorded (-1) or
                            // the recorded one matches this slot.
                            if (m_WeaponModelState == -1)
                            {
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.RightWeaponToHand);
                            }
                            else if (m_WeaponModelState == 0)
                            {
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.RightWeaponToHand);
                            }
                            break;
                        case 1:
                            if (m_WeaponModelState == -1)
                            {
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.LeftWeaponToHand);
                            }
                            else if (m_WeaponModelState == 1)
                            {
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.LeftWeaponToHand);
                            }
                            break;
                        case 2:
                            if (m_WeaponModelState == -1)
                            {
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.PistolToHand);
                            }
                            else if (m_WeaponModelState == 2)
                            {
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.PistolToHand);
                            }
                            break;
                        default:
                            break;
                    }
                    m_EquipIndexHand = m_EquipIndexBack;
                    m_EquipIndexBack = null;
                    StartCoroutine(ReCoverRecoveryState());
                }
                else
                {
                    if (IKComp.enabled)
                    {
                        DisableIKComp();
                    }
                    StartCoroutine(ReCoverRecoveryState());
                }
            }
            else
            {
                if (IKComp.enabled)
                {
                    DisableIKComp();
                }
                StartCoroutine(ReCoverRecoveryState());
            }
        }

        /// <summary>
        /// 使用能量饮料的时候脱离武器
        /// </summary>
        public void BeforeUseEnergyDrink(float m_UseTime)
        {
            // Like BeforeUseBanDanes, except in grenade mode, where no weapon is handled.
            StopFireState();
            if (!m_GrenadeState)
            {
                m_EquipIndexBack = m_CompEquip.Equipment(m_CompEquip.m_WeaponIndex);
                if (m_CompEquip.CurWeapon != null)
                {
                    StItemTemplate ThrowbaleGunItemTemplate = ItemReader.ItemTemplate[m_CompEquip.CurWeapon.ItemTemplateID];
                    if (ThrowbaleGunItemTemplate != null)
                    {
                        m_RecoveryWeaponActionID = ThrowbaleGunItemTemplate.Action;
                    }
                    else
                    {
                        WelvoLor.LogManager.LogWarning("m_WeaponItemTemplate Is Null !!!");
                    }
                }
                if (m_EquipIndexBack != null)
                {
                    m_HandIndex = m_CompEquip.m_WeaponIndex;
                    if (IKComp.enabled)
                    {
                        DisableIKComp();
                    }
                    switch (m_CompEquip.m_WeaponIndex)
                    {
                        case 0:
                            m_IsModelChange = true;
                            ChangeWeaponActionState(WeaponChangeType.RightWeaponToBack);
                            break;
                        case 1:
                            m_IsModelChange = true;
                            ChangeWeaponActionState(WeaponChangeType.LeftWeaponToBack);
                            break;
                        case 2:
                            m_IsModelChange = true;
                            ChangeWeaponActionState(WeaponChangeType.PistolToBack);
                            break;
                        default:
                            break;
                    }
                    m_HealthItemUseTime = 1 / (m_UseTime - 0.3f);
                    if (m_RecoveryNow != null)
                    {
                        StopCoroutine(m_RecoveryNow);
                        m_RecoveryNow = null;
                    }
                    m_RecoveryNow = StartCoroutine(ToUseEnergyDrink(m_HealthItemUseTime));
                }
                else
                {
                    if (m_RecoveryNow != null)
                    {
                        StopCoroutine(m_RecoveryNow);
                        m_RecoveryNow = null;
                    }
                    m_HealthItemUseTime = 1 / (m_UseTime);
                    OnUseEnergyDrink(m_HealthItemUseTime);
                }
            }
            else
            {
                // Grenade mode: layer 13 is lowered and the drink plays at once at 1/UseTime;
                // AfterUseEnergyDrink raises the layer again.
                if (m_RecoveryNow != null)
                {
                    StopCoroutine(m_RecoveryNow);
                    m_RecoveryNow = null;
                }
                m_HealthItemUseTime = 1 / (m_UseTime);
                animatorController.SetLayerWeight(13, 0f);
                OnUseEnergyDrink(m_HealthItemUseTime);
            }
        }

        /// <summary>
        /// Same delayed start as ToUseBanDanes, for the drink.
        /// </summary>
        IEnumerator ToUseEnergyDrink(float m_UseTime)
        {
            IsRecovery = true;
            yield return new WaitForSeconds(0.6f);
            OnUseEnergyDrink(m_UseTime);
        }

        /// <summary>
        /// Unlike OnUseBanDages, IK is not touched here.
        /// </summary>
        public void OnUseEnergyDrink(float m_UseTime)
        {
            animatorController.SetBool("UseEnergyDrink", true);
            animatorController.SetFloat("UseEnergyDrinkTime", m_UseTime);
        }

        /// <summary>
        /// Same restore steps as AfterUseBanDages, for the drink animation.
        /// </summary>
        public void AfterUseEnergyDrink()
        {
            if (m_RecoveryNow != null)
            {
                StopCoroutine(m_RecoveryNow);
            }
            IsRecovery = true;
            animatorController.SetBool("UseEnergyDrink", false);
            animatorController.SetFloat("UseEnergyDrinkTime", 0f);
            if (!m_GrenadeState)
            {
                if (m_RecoveryWeaponActionID != 0)
                {
                    animatorController.SetLayerWeight(m_RecoveryWeaponActionID, 1f);
                    m_WeaponActionLayer = m_RecoveryWeaponActionID;
                    m_RecoveryWeaponActionID = 0;
                }
                SwitchModel = -1;
                if (m_EquipIndexBack != null)
                {
                    if (IKComp.enabled)
                    {
                        DisableIKComp();
                    }
                    switch (m_HandIndex)
                    {
                        case 0:
                            m_IsModelChange = true;
                            ChangeWeaponActionState(WeaponChangeType.RightWeaponToHand);
                            break;
                        case 1:
                            m_IsModelChange = true;
                            ChangeWeaponActionState(WeaponChangeType.LeftWeaponToHand);
                            break;
                        case 2:
                            m_IsModelChange = true;
                            ChangeWeaponActionState(WeaponChangeType.PistolToHand);
                            break;
                        default:
                            break;
                    }
                    m_EquipIndexHand = m_EquipIndexBack;
                    m_EquipIndexBack = null;
                    StartCoroutine(ReCoverRecoveryState());
                }
                else
                {
                    if (IKComp.enabled)
                    {
                        DisableIKComp();
                    }
                    StartCoroutine(ReCoverRecoveryState());
                }
            }
            else
            {
                animatorController.SetLayerWeight(13, 1f);
                StartCoroutine(ReCoverRecoveryState());
            }
        }
        /// <summary>
        /// 能量饮料中断以后
        /// </summary>
        public void OnBreakOffUseEnergyDrink()
        {
            // Same branches as the bandage break-off, for the drink animation.
            if (m_RecoveryNow != null)
            {
                StopCoroutine(m_RecoveryNow);
            }
            IsRecovery = true;
            animatorController.SetBool("UseEnergyDrink", false);
            animatorController.SetFloat("UseEnergyDrinkTime", 0f);
            if (m_GrenadeState && m_IsColdWeapon == EEquipPos.EQUIP_TYPE_MAX)
            {
                if (IKComp.enabled)
                {
                    DisableIKComp();
                }
                StartCoroutine(ReCoverRecoveryState());
            }
            else if (m_CompEquip.CurWeapon != null && m_IsColdWeapon != EEquipPos.EQUIP_TYPE_COL_WEAPON && m_IsColdWeapon != EEquipPos.EQUIP_TYPE_MAX)
            {
                if (m_RecoveryWeaponActionID != 0)
                {
                    animatorController.SetLayerWeight(m_RecoveryWeaponActionID, 1f);
                    m_WeaponActionLayer = m_RecoveryWeaponActionID;
                    m_RecoveryWeaponActionID = 0;
                }
                SwitchModel = -1;
                if (m_EquipIndexBack != null)
                {
                    if (IKComp.enabled)
                    {
                        DisableIKComp();
                    }
                    switch (m_HandIndex)
                    {
                        case 0:
                            if (m_WeaponModelState == -1)
                            {
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.RightWeaponToHand);
                            }
                            else if (m_WeaponModelState == 0)
                            {
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.RightWeaponToHand);
                            }
                            break;
                        case 1:
                            if (m_WeaponModelState == -1)
                            {
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.LeftWeaponToHand);
                            }
                            else if (m_WeaponModelState == 1)
                            {
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.LeftWeaponToHand);
                            }
                            break;
                        case 2:
                            if (m_WeaponModelState == -1)
                            {
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.PistolToHand);
                            }
                            else if (m_WeaponModelState == 2)
                            {
                                m_IsModelChange = true;
                                ChangeWeaponActionState(WeaponChangeType.PistolToHand);
                            }
                            break;
                        default:
                            break;
                    }
                    m_EquipIndexHand = m_EquipIndexBack;
                    m_EquipIndexBack = null;
                    StartCoroutine(ReCoverRecoveryState());
                }
                else
                {
                    if (IKComp.enabled)
                    {
                        DisableIKComp();
                    }
                    StartCoroutine(ReCoverRecoveryState());
                }
            }
            else
            {
                if (IKComp.enabled)
                {
                    DisableIKComp();
                }
                StartCoroutine(ReCoverRecoveryState());
            }
        }

        /// <summary>
        /// 使用医疗包的时候脱离武器
        /// </summary>
        public void BeforeUseMedical(float m_UseTime)
        {
            // Same steps as BeforeUseBanDanes, with the medical animation bool and speed.
            StopFireState();
            m_EquipIndexBack = m_CompEquip.Equipment(m_CompEquip.m_WeaponIndex);
            if (m_CompEquip.CurWeapon != null)
            {
                StItemTemplate ThrowbaleGunItemTemplate = ItemReader.ItemTemplate[m_CompEquip.CurWeapon.ItemTemplateID];
                if (ThrowbaleGunItemTemplate != null)
                {
                    m_RecoveryWeaponActionID = ThrowbaleGunItemTemplate.Action;
                }
                else
                {
                    WelvoLor.LogManager.LogWarning("m_WeaponItemTemplate Is Null !!!");
                }
            }
            if (m_EquipIndexBack != null)
            {
                m_HandIndex = m_CompEquip.m_WeaponIndex;
                if (IKComp.enabled)
                {
                    DisableIKComp();
                }
                switch (m_CompEquip.m_WeaponIndex)
                {
                    case 0:
                        m_IsModelChange = true;
                        ChangeWeaponActionState(WeaponChangeType.RightWeaponToBack);
                        break;
                    case 1:
                        m_IsModelChange = true;
                        ChangeWeaponActionState(WeaponChangeType.LeftWeaponToBack);
                        break;
                    case 2:
                        m_IsModelChange = true;
                        ChangeWeaponActionState(WeaponChangeType.PistolToBack);
                        break;
                    default:
                        break;
                }
                m_HealthItemUseTime = 1 / (m_UseTime - 0.3f);
                if (m_RecoveryNow != null)
                {
                    StopCoroutine(m_RecoveryNow);
                    m_RecoveryNow = null;
                }
                m_RecoveryNow = StartCoroutine(ToUseMedical(m_HealthItemUseTime));
            }
            else
            {
                if (m_RecoveryNow != null)
                {
                    StopCoroutine(m_RecoveryNow);
                    m_RecoveryNow = null;
                }
                m_HealthItemUseTime = 1 / (m_UseTime);
                OnUseMedical(m_HealthItemUseTime);
            }
        }

        IEnumerator ToUseMedical(float m_UseTime)
        {
            IsRecovery = true;
            yield return new WaitForSeconds(0.6f);
            OnUseMedical(m_UseTime);
        }

        public void OnUseMedical(float m_UseTime)
        {
            animatorController.SetBool("UseMedical", true);
            animatorController.SetFloat("UseMedicalTime", m_UseTime);
        }

        /// <summary>
        /// Same as the bandage break-off, except the take-out plays for the saved slot whatever
        /// m_WeaponModelState holds.
        /// </summary>
        public void OnBreakOffUseMedical()
        {
            if (m_RecoveryNow != null)
            {
                StopCoroutine(m_RecoveryNow);
            }
            IsRecovery = true;
            animatorController.SetBool("UseMedical", false);
            animatorController.SetFloat("UseMedicalTime", 0f);
            if (m_GrenadeState && m_IsColdWeapon == EEquipPos.EQUIP_TYPE_MAX)
            {
                if (IKComp.enabled)
                {
                    DisableIKComp();
                }
                StartCoroutine(ReCoverRecoveryState());
            }
            else if (m_CompEquip.CurWeapon != null && m_IsColdWeapon != EEquipPos.EQUIP_TYPE_COL_WEAPON && m_IsColdWeapon != EEquipPos.EQUIP_TYPE_MAX)
            {
                if (m_RecoveryWeaponActionID != 0)
                {
                    animatorController.SetLayerWeight(m_RecoveryWeaponActionID, 1f);
                    m_WeaponActionLayer = m_RecoveryWeaponActionID;
                    m_RecoveryWeaponActionID = 0;
                }
                SwitchModel = -1;
                if (m_EquipIndexBack != null)
                {
                    if (IKComp.enabled)
                    {
                        DisableIKComp();
                    }
                    switch (m_HandIndex)
                    {
                        case 0:
                            m_IsModelChange = true;
                            ChangeWeaponActionState(WeaponChangeType.RightWeaponToHand);
                            break;
                        case 1:
                            m_IsModelChange = true;
                            ChangeWeaponActionState(WeaponChangeType.LeftWeaponToHand);
                            break;
                        case 2:
                            m_IsModelChange = true;
                            ChangeWeaponActionState(WeaponChangeType.PistolToHand);
                            break;
                        default:
                            break;
                    }
                    m_EquipIndexHand = m_EquipIndexBack;
                    m_EquipIndexBack = null;
                    StartCoroutine(ReCoverRecoveryState());
                }
                else
                {
                    if (IKComp.enabled)
                    {
                        DisableIKComp();
                    }
                    StartCoroutine(ReCoverRecoveryState());
                }
            }
            else
            {
                if (IKComp.enabled)
                {
                    DisableIKComp();
                }
                StartCoroutine(ReCoverRecoveryState());
            }
        }
        #endregion
        /// <summary>
        /// 将两个动画参数向目标值平滑插值
        /// </summary>
        public void SetLomoForwardValue(float _StarX, float _EndX, float _StarY, float _EndY, out float m_LomoX, out float m_LomoY)
        {
            // Moves each value 15% of the way to its target. Called once per fixed step, the gap
            // shrinks by that fraction each step: from 1 toward -0.6 the values run 0.76, then
            // 0.556.
            m_LomoX = Mathf.Lerp(_StarX, _EndX, 0.15f);
            m_LomoY = Mathf.Lerp(_StarY, _EndY, 0.15f);
        }

        #region 枪械配件

        /// <summary>
        /// Notified after a part is added to or removed from a gun.
        /// </summary>
        public System.Action<WeaponGun> onInstallPart;
        public System.Action<WeaponGun> onRemovePart;

        /// <summary>
        /// Wired to BattleInfo for the local role in OnStart; strips every part from the gun in the
        /// given slot, and does nothing for non-guns.
        /// </summary>
        public void OnRemoveWeaponGun(int index)
        {
            WeaponGun weapon = m_CompEquip.Equipment(index) as WeaponGun;
            if (weapon)
            {
                weapon.RemoveAllPart();
            }
        }

        /// <summary>
        /// Loads the part asset, puts it on the local weapon-parts layer (or the default layer for
        /// other roles), attaches it to the gun in the slot, initialises it and refreshes IK.
        /// Listeners hear about it only when the slot holds a gun.
        /// </summary>
        public void OnInstallPart(int partId, int weaponIndex)
        {
            WeaponGunPart part = NFramework.AssetManager.ApplyAsset(AssetManager.EAssetUsage.Battle, partId) as WeaponGunPart;
            if (part != null)
            {
                Helper.SetLayer(part.transform, IsLocalRole ? Helper.LayerLocalWeaponparts : Helper.LayerDefault, true);
                part.gameObject.SetActive(true);
                WeaponGun weapon = m_CompEquip.Equipment(weaponIndex) as WeaponGun;
                if (weapon)
                {
                    weapon.AddPart(part);
                    part.Init(partId);
                    IKComp.SwichPart(weapon);
                    if (onInstallPart != null)
                    {
                        onInstallPart(weapon);
                    }
                }
            }
        }

        /// <summary>
        /// IK and listeners are updated only when a part of that type was actually removed.
        /// </summary>
        public void OnRemovePart(int partType, int weaponIndex)
        {
            WeaponGun weapon = m_CompEquip.Equipment(weaponIndex) as WeaponGun;
            if (weapon && weapon.RemovePart(partType))
            {
                IKComp.SwichPart(weapon);
                if (onRemovePart != null)
                {
                    onRemovePart(weapon);
                }
            }
        }

        /// <summary>
        /// Same effect as OnRemoveWeaponGun: every part is stripped from a gun in the slot.
        /// </summary>
        public void OnRemoveAllPart(int weaponIndex)
        {
            WeaponGun weapon = m_CompEquip.Equipment(weaponIndex) as WeaponGun;
            if (weapon)
            {
                weapon.RemoveAllPart();
            }
        }

        /// <summary>
        /// Packs the gun template ID and sight ID into one number: template times 100000 plus
        /// sight, so 10301 with sight 0 gives 1030100000. Sight IDs must stay under 100000 to keep
        /// the parts apart, and template IDs above 21474 overflow an int. Without a gun in the IK
        /// component nothing changes.
        /// </summary>
        private void RefreshBulletConfig(int SightingID)
        {
            if (IKComp.CurWeapon)
            {
                m_BulletConfig = (IKComp.CurWeapon.ItemTemplateID * 100000) + SightingID;
            }
        }
        #endregion
        #region 视线朝向TPS玩家视线偏移量获取
        /// <summary>
        /// Pitch limits applied to EyeEulerRotation.x by ClampEyeEulerRotation and set per pose by
        /// ResetEyeFieldLimit.
        /// </summary>
        public int MinEyeEulerRotationY;
        public int MaxEyeEulerRotationY;
        /// <summary>
        /// Look direction in degrees: x is signed pitch after clamping, y is yaw wrapped toward 0
        /// to 360.
        /// </summary>
        public Vector3 EyeEulerRotation;

        /// <summary>
        /// Yaw as stored after clamping.
        /// </summary>
        public float EyeFieldAngleY
        {
            get
            {
                return this.EyeEulerRotation.y;
            }
        }

        /// <summary>
        /// Converts pitch to unsigned form for the entity data: -10 becomes 350, and 0 becomes 360
        /// since only values above zero pass unchanged.
        /// </summary>
        public float EyeFieldAngleX
        {
            get
            {
                return this.EyeEulerRotation.x > 0f ? this.EyeEulerRotation.x : this.EyeEulerRotation.x + 360f;
            }
        }

        /// <summary>
        /// Poses other than Stand, Squat, Lying and Plane keep the previous limits; the current
        /// pitch is reclamped either way.
        /// </summary>
        public void ResetEyeFieldLimit(int pose)
        {
            if (pose == (int)EPose.Stand)
            {
                MinEyeEulerRotationY = Helper.StandCameraMinLimit;
                MaxEyeEulerRotationY = Helper.StandCameraMaxLimit;
            }
            else if (pose == (int)EPose.Squat)
            {
                MinEyeEulerRotationY = Helper.SquatCameraMinLimit;
                MaxEyeEulerRotationY = Helper.SquatCameraMaxLimit;
            }
            else if (pose == (int)EPose.Lying)
            {
                MinEyeEulerRotationY = Helper.LyingCameraMinLimit;
                MaxEyeEulerRotationY = Helper.LyingCameraMaxLimit;
            }
            else if (pose == (int)EPose.Plane)
            {
                // Plane limits come from the plane configuration rather than Helper.
                MinEyeEulerRotationY = NConfig.PlaneReader.Const.FlyCameraDownLimit;
                MaxEyeEulerRotationY = NConfig.PlaneReader.Const.FlyCameraUpLimit;
            }
            ClampEyeEulerRotation(EyeEulerRotation.x);
        }

        /// <summary>
        /// Adds yaw directly but subtracts the pitch delta, so a positive angleX tilts the view
        /// upward, then clamps.
        /// </summary>
        public void AddEyeRotate(float angleY, float angleX)
        {
            EyeEulerRotation.y += angleY;
            ClampEyeEulerRotation(EyeEulerRotation.x - angleX);
        }

        /// <summary>
        /// Re-seeds the look direction from the body rotation.
        /// </summary>
        private void ResetEyeField()
        {
            EyeEulerRotation = Rotation.eulerAngles;
            ClampEyeEulerRotation(EyeEulerRotation.x);
        }

        /// <summary>
        /// Clamps pitch to the pose limits and wraps yaw by a single 360 step (-10 becomes 350, 370
        /// becomes 10), then rebuilds CameraQuaternionUserInput and pushes both angles to the
        /// entity data. A yaw more than one turn outside 0 to 360 is left partly unwrapped.
        /// </summary>
        private void ClampEyeEulerRotation(float eyeEulerRotationX)
        {
            EyeEulerRotation.x = Helper.ClampAngle(eyeEulerRotationX, MinEyeEulerRotationY, MaxEyeEulerRotationY);
            if (EyeEulerRotation.y < 0f)
            {
                EyeEulerRotation.y += 360f;
            }
            else if (EyeEulerRotation.y > 360f)
            {
                EyeEulerRotation.y -= 360f;
            }
            CameraQuaternionUserInput = Quaternion.Euler(EyeEulerRotation);
            EntityData.UpdateEyeFieldRotateAngle(EyeFieldAngleX, EyeFieldAngleY);
        }

        /// <summary>
        /// Teleports and turns the role, then rebuilds the eye direction and camera the same way
        /// OnStart does.
        /// </summary>
        public void OnLocation(Vector3 pos, Quaternion rotation)
        {
            UpdatePosition(pos);
            Rotation = rotation;
            ResetEyeField();
            Vector3 vTmp = CameraFollowTarget.position;
            vTmp.y += Helper.EyeFollowBattleUser_TargetPosOffsetY;
            CalcuCameraFollow(vTmp, CameraFollowTarget.position, Helper.EyeFollowBattleUser_CameraOffset, Helper.EyeFollowBattleUserDistance);
        }

        /// <summary>
        /// Puts a synced role straight into the squat tree on layer 1 and an aim or idle state on
        /// the base layer, then updates the pose, delayed move pose and colliders as Squat does.
        /// </summary>
        private void SyncRifleLayerSquatState(bool m_AimAt)
        {
            animatorController.Play("SquatTree", 1);
            if (m_AimAt)
            {
                animatorController.Play("AimAt_Squat");
            }
            else
            {
                animatorController.Play("Submachine gun_squat");
            }
            AnimationTypeSquatStateChange();
            AnimationType animtype_A = M_Animationtype;
            StartCoroutine(IEMoveAnimationTypeSquatStateChange(0.2f, animtype_A));
            setColliderInfo(M_Animationtype);
        }
        private void SyncSmgLayerSquatState(bool m_AimAt)
        {
            animatorController.Play("SquatTree", 1);
            if (m_AimAt)
            {
                animatorController.Play("AIMSTATE_SQUAT");
            }
            else
            {
                animatorController.Play("Pistol_squat");
            }
            AnimationTypeSquatStateChange();
            AnimationType animtype_A = M_Animationtype;
            StartCoroutine(IEMoveAnimationTypeSquatStateChange(0.2f, animtype_A));
            setColliderInfo(M_Animationtype);
        }

        private void SyncRifleLayerStandState(bool m_AimAt)
        {
            animatorController.Play("StandTree", 1);
            if (m_AimAt)
            {
                animatorController.Play("AimAt_Stand");
            }
            else
            {
                animatorController.Play("Submachine gun_stand");
            }
            AnimationTypeStandStateChange();
            AnimationType animtype_S = M_Animationtype;
            StartCoroutine(IEMoveAnimationTypeStandStateChange(0.2f, animtype_S));
            setColliderInfo(M_Animationtype);
        }
        private void SyncSmgLayerStandState(bool m_AimAt)
        {
            animatorController.Play("StandTree", 1);
            if (m_AimAt)
            {
                animatorController.Play("AIMSTATE_STADN");
            }
            else
            {
                animatorController.Play("Pistol_stand");
            }
            AnimationTypeStandStateChange();
            AnimationType animtype_S = M_Animationtype;
            StartCoroutine(IEMoveAnimationTypeStandStateChange(0.2f, animtype_S));
            setColliderInfo(M_Animationtype);
        }
        /// <summary>
        /// The lying variants set both pose fields at once, as Lying does.
        /// </summary>
        private void SyncRifleLayerLyingState(bool m_AimAt)
        {
            animatorController.Play("LyingTree", 1);
            if (m_AimAt)
            {
                animatorController.Play("AimAt_Lying");
            }
            else
            {
                animatorController.Play("Submachine gun_lying");
            }
            AnimationTypeLyingStateChnage();
            setColliderInfo(M_Animationtype);
        }
        private void SyncSmgLayerLyingState(bool m_AimAt)
        {
            animatorController.Play("LyingTree", 1);
            if (m_AimAt)
            {
                animatorController.Play("AIMSTATE_LYING");
            }
            else
            {
                animatorController.Play("Pistol_lying");
            }
            AnimationTypeLyingStateChnage();
            setColliderInfo(M_Animationtype);
        }

        /// <summary>
        /// Applies a synced role action by playing animator states directly. With a gun in hand its
        /// Action layer is raised first; a missing template skips the pose change.
        /// </summary>
        public void ToDoSomething(int m_ERoleActionState, bool m_AimAt)
        {
            switch (m_ERoleActionState)
            {
                case (int)ERoleAction.Squat:
                    if (!m_CompEquip.IsGunOnHand)
                    {
                        animatorController.Play("SquatTree");
                        AnimationTypeSquatStateChange();
                        AnimationType animtype_A = M_Animationtype;
                        StartCoroutine(IEMoveAnimationTypeSquatStateChange(0.2f, animtype_A));
                        setColliderInfo(M_Animationtype);
                    }
                    else
                    {
                        NConfig.Item.Types.StItemTemplate w_Id = ItemReader.ItemTemplate[m_CompEquip.CurWeapon.ItemTemplateID];
                        if (w_Id != null)
                        {
                            animatorController.SetLayerWeight(w_Id.Action, 1f);
                            switch (w_Id.Action)
                            {
                                // SMG and machine-gun actions share the Smg state names; every
                                // other action uses the rifle names.
                                case (int)MainWeaponType.SMG:
                                    SyncSmgLayerSquatState(m_AimAt);
                                    break;
                                case (int)MainWeaponType.MachineGun:
                                    SyncSmgLayerSquatState(m_AimAt);
                                    break;
                                default:
                                    SyncRifleLayerSquatState(m_AimAt);
                                    break;
                            }
                        }
                    }
                    break;
                case (int)ERoleAction.Stand:
                    if (!m_CompEquip.IsGunOnHand)
                    {
                        animatorController.Play("StandTree");
                        AnimationTypeStandStateChange();
                        AnimationType animtype_S = M_Animationtype;
                        StartCoroutine(IEMoveAnimationTypeStandStateChange(0.2f, animtype_S));
                        setColliderInfo(M_Animationtype);
                    }
                    else
                    {
                        NConfig.Item.Types.StItemTemplate w_Id = ItemReader.ItemTemplate[m_CompEquip.CurWeapon.ItemTemplateID];
                        if (w_Id != null)
                        {
                            animatorController.SetLayerWeight(w_Id.Action, 1f);
                            switch (w_Id.Action)
                            {
                                case (int)MainWeaponType.SMG:
                                    SyncSmgLayerStandState(m_AimAt);
                                    break;
                                case (int)MainWeaponType.MachineGun:
                                    SyncSmgLayerStandState(m_AimAt);
                                    break;
                                default:
                                    SyncRifleLayerStandState(m_AimAt);
                                    break;
                            }
                        }
                    }
                    break;
                case (int)ERoleAction.Lying:
                    if (!m_CompEquip.IsGunOnHand)
                    {
                        animatorController.Play("LyingTree");
                        AnimationTypeLyingStateChnage();
                        setColliderInfo(M_Animationtype);
                    }
                    else
                    {
                        NConfig.Item.Types.StItemTemplate w_Id = ItemReader.ItemTemplate[m_CompEquip.CurWeapon.ItemTemplateID];
                        if (w_Id != null)
                        {
                            animatorController.SetLayerWeight(w_Id.Action, 1f);
                            switch (w_Id.Action)
                            {
                                case (int)MainWeaponType.SMG:
                                    SyncSmgLayerLyingState(m_AimAt);
                                    break;
                                case (int)MainWeaponType.MachineGun:
                                    SyncSmgLayerLyingState(m_AimAt);
                                    break;
                                default:
                                    SyncRifleLayerLyingState(m_AimAt);
                                    break;
                            }
                        }
                    }
                    break;
                case (int)ERoleAction.JumpStart:
                    Jump(true);
                    break;
                // A synced fall also marks the motor ungrounded and jumping.
                case (int)ERoleAction.Falling:
                    IsJump = true;
                    OnFall(true);
                    m_CompMotor.grounded = false;
                    m_CompMotor.jumping.jumping = true;
                    break;
                case (int)ERoleAction.JumpEnd:
                    OnLand(true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 根据服务器消息转用协议
        /// </summary>
        /// <param name="m_ERoleActionState"></param>
        /// <param name="speedDocument"></param>
        /// <param name="moveDirection"></param>
        /// <param name="m_MoveSpeed"></param>
        /// <param name="m_AimAt"></param>
        public void ServicesToldUToDoSomething(int m_ERoleActionState, int speedDocument, Vector3 moveDirection, Vector3 m_MoveSpeed, bool m_AimAt)
        {
            // Resets the controller and layers fully before applying the action, so the result
            // does not depend on earlier animator state.
            InitSyncCharactersController();
            ResetLayerWeight();
            m_IsAim = m_AimAt;
            ToDoSomething(m_ERoleActionState, m_AimAt);
        }
        #endregion
        #region 数据初始化及反初始化

        /// <summary>
        /// Remote and AI roles get m_RemotePlayerInit; AI roles also get a CharacterCompAI, which
        /// OnFixedUpdate updates.
        /// </summary>
        public override void InitData(ObjectID ident, int idItemTemplate, int number, WelvoLor.Interface.IGameSceneObj data)
        {
            base.InitData(ident, idItemTemplate, number, data);
            if (!IsLocalRole)
            {
                m_RemotePlayerInit = true;
            }

            // player data
            IsAI = data.IsAI;

            // init member state.
            if (IsAI)
            {              
                m_RemotePlayerInit = true;
                CompAI = new CharacterCompAI(this);
                LogManager.LogDebugFormat("Robot[{0}]", ident);
            }        
        }

        /// <summary>
        /// Clears the AI, returns every equipment slot after stripping gun parts, replaces the
        /// entity data, and destroys the GameObject after the base cleanup.
        /// </summary>
        public override void BackAsset()
        {
            if (CompAI != null)
            {
                CompAI.Clear();
                CompAI = null;
            }

            IsAI = false;

            // indexDefine runs from EQUIP_TYPE_WEAPON up to but excluding EQUIP_TYPE_MAX.
            for (int i = (int)EEquipPos.EQUIP_TYPE_MAX, indexDefine = (int)EEquipPos.EQUIP_TYPE_WEAPON; indexDefine < i; indexDefine++)
            {
                Equipment equipment = m_CompEquip.Equipment(indexDefine);
                if (equipment != null)
                {
                    if (equipment.IsWeaponGun())
                    {
                        WeaponGun weapon = equipment as WeaponGun;
                        weapon.RemoveAllPart();
                    }
                    equipment.BackAsset();
                }
            }

            m_RemotePlayerInit = false;
            // EntityData is replaced with a new instance before the base cleanup runs.
            EntityData = new StEntityData();
            base.BackAsset();
            GameObject.Destroy(gameObject);
        }
        #endregion
    }
}
