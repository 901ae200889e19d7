/*
 * Routes the local player's battle input through one instance behind static methods: on foot
 * through BattleInput, and in the plane or under a parachute through PlaneInput whenever
 * m_FlyInput is set, with both writing into the shared LocalSyncData. CreateInst must run before
 * any other member, since almost all of them dereference inst. Start then binds a character and
 * enables input, and StopInput disables it. Each fixed tick, OnFixedUpdate applies input, drives
 * aim-assisted auto fire and paces shots, and UploadInput sends the collected input.
 */
using UnityEngine;
using LlockhamIndustries.Decals;

using NInput;
using NConfig;
using static NConfig.Item.Types;
using static NConst;
using NFramework;
using NEventSystem;
using NCamera;
using WelvoLor.Interface;
using NNetLogic;
using NBattle.NEquipment;

namespace NBattle
{
    public class UserInputManager
    {
        private static UserInputManager inst;

        // 是否处于可以接受输入状态(角色死亡后不接受输入)
        private bool m_RecvInput;

        /// <summary>
        /// The character's input component; most actions return without effect while it is null.
        /// </summary>
        private BattleRoleCompInput m_Target;
        // 战斗状态下的输入
        private BattleInput m_BattleInput;
        // 飞行状态下的输入
        private PlaneInput m_FlyInput;
        // 除了飞行状态所有的原始操作数据
        private LocalSyncData m_Sync = new LocalSyncData();

        // 开火状态触发射击的时间间隔
        private int m_LastFireTime;                     // 上一次开火时间(毫秒)
        /// <summary>
        /// Minimum gap between shots; it is set from the gun config on entering fire state and
        /// checked in OnFixedUpdate.
        /// </summary>
        private int m_FireInterval;                     // 开火时间间隔(毫秒)
        private bool m_AimAutoFireState;            // 处于开镜自动射击状态
        private bool m_AimedAutoFireState;          // 当前开火状态由自动射击引起
        private bool m_UserManualFireState;         // 当前开火状态由用户手动开火引起

        /// <summary>
        /// Shots fired in the current three-round burst; while it is 1 or 2, OnFixedUpdate keeps
        /// firing even after the trigger is released, and at 3 it pauses for m_ThreeInterval.
        /// </summary>
        private int m_FireCountThree;               // 3发点射的个数
        private int m_ThreeInterval;               // 3发点射的间隔

        public static bool bulletTest = false;

        private static Vector3 m_CurrentVelocity;     //用于上一次的速度值

        private static Vector3 m_Transition;      //过渡值
        public static bool m_MovingStop = false;            //是否目标静止

        public static bool tag;

        private static bool fire = false;
        private static bool aim = false;

        private UserInputManager()
        {
            // BattleInput gets the same LocalSyncData that a later PlaneInput will share.
            m_BattleInput = new BattleInput(m_Sync);
        }

        public static bool AimAutoFireState
        {
            get
            {
                return inst.m_AimAutoFireState;
            }
        }

        public static bool FireState
        {
            get
            {
                // True while either the user or aim-assisted detection holds the trigger; each
                // flag is set and cleared separately.
                return inst.m_AimedAutoFireState || inst.m_UserManualFireState;
            }
        }

        public static BattleRoleCompInput Target
        {
            get
            {
                // The only accessor that tolerates a missing instance, returning null before
                // CreateInst or after ReleaseInst.
                if(inst == null)
                    return null;

                return inst.m_Target;
            }
        }

        /// <summary>
        /// 用户操作模块实例的创建
        /// </summary>
        public static void CreateInst()
        {
            inst = new UserInputManager();
        }

        /// <summary>
        /// 用户操作模块实例的释放
        /// </summary>
        public static void ReleaseInst()
        {
            // Collect is called on the battle input before the references are dropped; afterwards
            // every member except Target needs CreateInst again.
            inst.m_Target = null;
            inst.m_BattleInput.Collect();
            inst.m_BattleInput = null;
            inst = null;
        }

        public static void Init()
        {
        }

        /// <summary>
        /// 开启用户操作接收
        /// </summary>
        public static void Start(BattleRoleCompInput target)
        {
            inst.m_RecvInput = true;
            // Resetting the last fire time here makes the first shot wait at least one interval
            // after input starts.
            inst.m_FireInterval = Helper.FixedUpdateInterval;
            inst.m_LastFireTime = TimeManager.MiliSecondTimestamp;

            SwitchTarget(target);
        }

        /// <summary>
        /// 停止用户操作接收
        /// </summary>
        public static void StopInput()
        {
            // The stick and trigger are released while m_RecvInput is still true, because
            // ManualFireEnd returns early once input is disabled.
            inst.m_BattleInput.Move(0, 0);
            ManualFireEnd();

            inst.m_RecvInput = false;
            inst.m_BattleInput.Reset(null);
        }

        /// <summary>
        /// 切换目标角色
        /// </summary>
        public static void SwitchTarget(BattleRoleCompInput target)
        {
            inst.m_Target = target;
            inst.m_BattleInput.Reset(target);
        }

        /// <summary>
        /// 蹲下起立
        /// </summary>
        public static void Squat()
        {
            if (!inst.m_RecvInput || inst.m_Target == null)
                return;

            // Toggles the pose: the character squats unless already squatting, in which case it
            // stands.
            if (inst.m_Target.Target.M_Animationtype != AnimationType.Squat)
                inst.m_BattleInput.ActionSquat();
            else
            {
                inst.m_BattleInput.ActionStand();

            }
        }

        /// <summary>
        /// 卧倒起立
        /// </summary>
        public static void Lying()
        {
            if (!inst.m_RecvInput || inst.m_Target == null)
                return;

            if (inst.m_Target.Target.M_Animationtype != AnimationType.Lying)
            {
                inst.m_BattleInput.ActionLying();
            }
            else
                inst.m_BattleInput.ActionStand();
        }

        /// <summary>
        /// This function handles behavior of activation
        /// </summary>
        public static void Alive(int pose, int roleAction)
        {
            inst.m_BattleInput.OnAlive(pose, roleAction);
        }

        /// <summary>
        /// This function handles behavior of dying
        /// </summary>
        public static void Dying(int pose, int roleAction)
        {
            inst.m_BattleInput.OnDying(pose, roleAction);
        }

        /// <summary>
        /// 离开飞机(跳伞)
        /// </summary>
        public static void TakeOffPlane()
        {
            MsgPlane.RequestLeavePlane();
        }

        /// <summary>
        /// 打开(关闭)降落伞
        /// </summary>
        public static void OpenParachute()
        {
            if (inst.m_FlyInput != null)
            {
                // m_Target must be set here, since its Target is passed without a null check.
                inst.m_FlyInput.OpenParachute(inst.m_Target.Target);
            }
        }

        /// <summary>
        /// 降落伞加速下降(左Shift加速下降)
        /// </summary>
        public static void FlyDownSpeedUpStart()
        { }

        public static void FlyDownSpeedUpEnd()
        { }

        /// <summary>
        /// 我方飞机腾空
        /// </summary>
        public static void OnPlaneTakeOff()
        {
            // Setting m_FlyInput redirects Move, EyeRotate, OnFixedUpdate and UploadInput to plane
            // handling until ClearFlyInput sets it back to null.
            inst.m_FlyInput = new PlaneInput(inst.m_Target.Target, inst.m_Sync);
            inst.m_FlyInput.OnEnterPlane();

            BattleMainCamera.FollowFlyUser(inst.m_Target.Target);
            BattleMainCamera.inst.Camera.farClipPlane = PlaneReader.Const.MainCameraFarClip;
        }

        /// <summary>
        /// 自己跳离飞机
        /// </summary>
        public static void OnPlayerLeavePlane()
        {
            inst.m_FlyInput.OnPlayerLeavePlane();

            object[] paraList ={ (int)TakeOffPlaneStatusType.FlyUIClose };
            UI.Trigger(EventKeyUI.TakeOffPlaneStatus, paraList);
            // The fly UI is closed at once, and the next one is opened by a 1-second scene timer.
            TimeManager.AddTimer(ELifeScope.Scene, false, 1f, 1, () =>
            {
                object[] paralist1 = { (int)TakeOffPlaneStatusType.FlyUiNextOpen };
                UI.Trigger(EventKeyUI.TakeOffPlaneStatus, paralist1);
            });
        }

        /// <summary>
        /// 自己打开降落伞
        /// </summary>
        public static void OnOpenParachute()
        {
            object[] paraList ={ (int)TakeOffPlaneStatusType.OpenParachute };
            UI.Trigger(EventKeyUI.TakeOffPlaneStatus, paraList);
        }

        /// <summary>
        /// 自己降落
        /// </summary>
        public static void OnFlyLand()
        {
            object[] paraList ={ (int)TakeOffPlaneStatusType.HasFallenDown };
            UI.Trigger(EventKeyUI.TakeOffPlaneStatus, paraList);
        }

        public static void ClearFlyInput()
        {
            inst.m_FlyInput = null;
        }

        #region Timer
        /// <summary>
        /// timer
        /// </summary>
        public static void WhichItemWasBeingUsed(int m_ItemTemplateID, float m_UseTime)
        {
            inst.m_Target.WhichItemWasBeingUsed(m_ItemTemplateID, m_UseTime);
        }
        public static void WhichItemIsStopUseing()
        {
            inst.m_Target.WhichItemIsStopUseing();
        }
        /// <summary>
        /// 任务完成开始大救
        /// </summary>
        public static void SavingTeammember()
        {
            inst.m_Target.SavingTeammember();
        }
        /// <summary>
        /// 大救被打断时
        /// </summary>
        public static void OnBreakSaving()
        {
            inst.m_Target.OnBreakSaving();
        }

        #endregion

        #region 开火与换弹
        /// <summary>
        /// 对象当前的weapon信息,进入开火状态需要的信息(switch状态，开火间隔)
        /// </summary>
        private static void EnterFireState(bool userFireDirect)
        {
            // Needs a target holding a current weapon whose template ID is in the gun table; the
            // interval is taken from attribute index 9 of that entry.
            StGunWeapon item = ItemReader.GunWeapon[inst.m_Target.Target.m_CompEquip.CurWeapon.ItemTemplateID];
            inst.m_FireInterval = item.Attrs[9];

            if (userFireDirect)
                inst.m_UserManualFireState = true;
            else
                inst.m_AimedAutoFireState = true;

            // Passes the combined FireState, so releasing one source keeps firing while the other
            // still holds.
            inst.m_BattleInput.FireState(FireState);
        }

        private static void LeaveFireState(bool userFireDirect)
        {
            if (userFireDirect)
                inst.m_UserManualFireState = false;
            else
                inst.m_AimedAutoFireState = false;

            inst.m_BattleInput.FireState(FireState);
        }

        /// <summary>
        /// 开始手动开枪,此接口一旦调用，就进入开枪状态
        /// </summary>
        public static void ManualFireStart()
        {
            // An empty magazine only raises BulletNumChange with the current count, and this check
            // runs even when input is disabled.
            if (BattleInfo.CurWeaponBullet < 1)
            {
                UI.Trigger(EventKeyUI.BulletNumChange, BattleInfo.CurWeaponBullet);
                return;
            }

            if (!inst.m_RecvInput)
                return;


            if (inst.m_Target == null || !inst.m_Target.Target.m_CompEquip.IsGunOnHand)
                return;

            // Firing starts only when SwitchModel equals -1.
            if (inst.m_Target.Target.SwitchModel != -1) return;

            EnterFireState(true);
        }

        /// <summary>
        /// 结束手动开火,此接口是与ManualFireStart相反操作
        /// </summary>
        public static void ManualFireEnd()
        {
            if (!inst.m_RecvInput)
                return;

            if (inst.m_Target == null)
                return;

            LeaveFireState(true);
        }

        /// <summary>
        /// 镜头瞄准敌人时触发自动射击状态,并对游戏视角进行吸附
        /// </summary>
        public static void StartAimAndAutoFire()
        {
            inst.m_AimAutoFireState = true;
            // Entering aim-assist clears any earlier auto trigger, so detection in OnFixedUpdate
            // decides it afresh.
            inst.m_AimedAutoFireState = false;

            inst.m_BattleInput.AimAndAutoFire(true);
        }

        /// <summary>
        /// 移出自动开火状态,对游戏摄像一不在吸附
        /// </summary>
        public static void EndAimAndAutoFire()
        {
            inst.m_AimAutoFireState = false;
            LeaveFireState(false);

            inst.m_BattleInput.AimAndAutoFire(false);
        }

        public static Ray TrimFireRay(Ray origin, Transform character)
        {
            Vector3 onplanepos;
            // Intersects the camera ray with the plane through the character's position facing its
            // forward. When they meet, the ray restarts at that point with its direction
            // unchanged, so the raycast begins at the character's plane instead of at the camera.
            bool intersected = Math3d.LinePlaneIntersection(out onplanepos, origin.origin, origin.direction, character.forward, character.position);

            if (!intersected) return origin;

            return new Ray(onplanepos, origin.direction);
        }


        /// <summary>
        /// 开火
        /// </summary>
        private static void Fire()
        {
            //开火时的瞬时状态
            if (inst.m_Target == null || !inst.m_Target.Target.m_CompEquip.IsGunOnHand)
                return;

            if (BattleInfo.CurWeaponBullet < 1)
                return;

            BattleInfo.CurWeaponBullet--;

            inst.m_Target.Fire();

            Camera camera = inst.m_Target.Target.IKComp.CurCamera;
            WeaponGun weapon = inst.m_Target.Target.m_CompEquip.CurWeapon as WeaponGun;

            Vector3 endPos;

            // The default range is 100 units, replaced by Zero1 of the zeroing entry when the
            // character's bullet config has one.
            float fireDistance = 100f;

            if (ReturntozeroReader.Zero.ContainsKey(inst.m_Target.Target.m_BulletConfig))
            {
                Returntozero.Types.StZero st = ReturntozeroReader.Zero[inst.m_Target.Target.m_BulletConfig];
                fireDistance = st.Zero1;
            }

            Ray ray = TrimFireRay(new Ray(camera.transform.position, camera.transform.forward), inst.m_Target.Target.transform);

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, fireDistance, Helper.BulletLayerMask, QueryTriggerInteraction.Ignore))
            {
                endPos = hit.point;
            }
            else
            {
                // A miss aims at the point fireDistance along the camera's forward, measured from
                // the camera rather than from the trimmed origin.
                endPos = camera.transform.position + (camera.transform.forward * fireDistance);
            }

            NBattle.NEquipment.WeaponGunPart weaponGunPart = weapon.GetPart<NBattle.NEquipment.WeaponGunPart>(WeaponGunPart.ePartType.Muzzle);

            // The muzzle attachment's ID is sent, or 0 when none is fitted.
            if(weaponGunPart != null)
                MsgBattleFight.RequestFire(weapon.FirePoint.transform.position, endPos, weapon.ItemTemplateID, weaponGunPart.ID);
            else
                MsgBattleFight.RequestFire(weapon.FirePoint.transform.position, endPos, weapon.ItemTemplateID, 0);

            StGunWeapon gunModel = weapon.GetIComponent<StGunWeapon>();

            int shootMode = 0;
            // The shoot mode is read only when the gun lists exactly one; otherwise it stays 0 and
            // no burst counting happens.
            if (gunModel != null && gunModel.ShootMode.Count == 1)
            {
                shootMode = gunModel.ShootMode[0];
            }

            //3发点射

            if (shootMode == 2)
            {
                inst.m_FireCountThree++;
                inst.m_ThreeInterval = gunModel.Attrs[10];
            }

            // Emptying the magazine ends the burst and releases manual fire at once.
            if(BattleInfo.CurWeaponBullet < 1)
            {
                inst.m_FireCountThree = 0;
                ManualFireEnd();
            }
        }

        /// <summary>
        /// 为了节约流量，重载会进行弹药减少判断，当背包或备用弹药为0，不能重载。如果兜里没弹药，是无论如何也不会重载的
        /// </summary>
        /// <param name="manualReload">是否强制</param>
        public static void TryReload(bool manualReload)
        {

            if (inst.m_Target == null || !inst.m_Target.Target.m_CompEquip.IsGunOnHand || BattleInfo.isReload || (inst.m_Target.Target.m_GrenadeState && inst.m_Target.Target.m_IntoGrenade))
                return;

            bool reload = manualReload;

            // Without a manual request, a reload starts only for a slot other than
            // EQUIP_TYPE_COL_WEAPON with an empty magazine and at least one matching round in the
            // inventory. For example, 0 in the magazine and 30 carried triggers it, but 0 carried
            // does not.
            if (!reload && BattleInfo.CurWeaponIndex != EEquipPos.EQUIP_TYPE_COL_WEAPON && BattleInfo.CurWeaponBullet < 1)
            {
                StGunWeapon gun = ItemReader.GunWeapon[BattleInfo.CurWeaponItemTemplateID];

                int count = BattleInfo.GetItemCount(gun.Ammunition);
                if (count > 0)
                {
                    reload = true;
                }
                

            }

            if (reload)
            {
                // Both the local reload action and the MsgBatleWeapon reload request run together.
                inst.m_BattleInput.ActionReload();
                MsgBatleWeapon.RequestReload();

            }
        }

        #endregion

        #region  手雷
        public static void GrenadeStart(int state)
        {
            if (!inst.m_RecvInput || inst.m_Target == null)
                return;

            inst.m_Target.Target.Grenade(state);
        }

        #endregion

        #region 跳跃
        public static void Jump()
        {
            if (!inst.m_RecvInput || inst.m_Target == null)
                return;

            inst.m_BattleInput.ActionJumpStart();
        }

        public static void OnJumpLand()
        {
            if (!inst.m_RecvInput || inst.m_Target == null)
                return;

            inst.m_BattleInput.OnJumpLand();
        }

        #endregion

        #region 视角与移动

        public static void Move(Vector3 inputDir)
        {
            if (!inst.m_RecvInput || inst.m_Target == null)
                return;

            // Fly input negates z, while battle input takes it unchanged.
            if (inst.m_FlyInput != null)
                inst.m_FlyInput.Move(Helper.MoveJoystickDirUnitFromValue(inputDir.x), Helper.MoveJoystickDirUnitFromValue(-inputDir.z));
            else if (inst.m_Target != null)
                inst.m_BattleInput.Move(Helper.MoveJoystickDirUnitFromValue(inputDir.x), Helper.MoveJoystickDirUnitFromValue(inputDir.z));
        }

        public static bool isFly()
        {
            return inst.m_FlyInput != null;
        }

        public static void EyeRotate(Vector3 delta)
        {
            if (!inst.m_RecvInput)
                return;

            if (inst.m_FlyInput != null)
                inst.m_FlyInput.AddEyeRotate(delta.z * Helper.EyeRotateSensitiveHor, delta.x * Helper.EyeRotateSensitiveVer);
            else if (inst.m_Target != null)
            {

                if(MirrorState())
                {

                    switch(inst.m_Target.Target.IKComp.getCurWeaponSightingType())
                    {
                        case NEquipment.PartSighting.eSightType.Red:
                            // In a scope, sensitivity is 0.1 plus setting/100*1.8, which spans 0.1
                            // at 0 to 1.9 at 100, and is then divided by the magnification. For
                            // example, a 4x scope with X4 at 50 gives 1.0/4.5 ≈ 0.22 of the raw
                            // delta. Sight types not listed leave delta unchanged.
                            delta = delta * (0.1f + (SettingData.settingData.XR / 100f * 1.8f));
                            delta = delta * 1 / 3.2f;
                            break;
                        case NEquipment.PartSighting.eSightType._4X:
                            delta = delta * (0.1f + (SettingData.settingData.X4 / 100f * 1.8f));
                            delta = delta * 1 / 4.5f;
                            break;
                        case NEquipment.PartSighting.eSightType._6X:
                            delta = delta * (0.1f + (SettingData.settingData.X6 / 100f * 1.8f));
                            delta = delta * 1 / 6f;
                            break;
                        case NEquipment.PartSighting.eSightType._8X:
                            delta = delta * (0.1f + (SettingData.settingData.X8 / 100f * 1.8f));
                            delta = delta * 1 / 8f;
                            break;
                        case NEquipment.PartSighting.eSightType.None:
                            delta = delta * (0.1f + (SettingData.settingData.X1 / 100f * 1.8f));
                            delta = delta * 1 / 1f;
                            break;
                    }                    
                     
                } else
                {
                    // Without a scope, the Camera setting gives the same 0.1 to 1.9 range with no
                    // division.
                    delta = delta * (0.1f + (SettingData.settingData.Camera / 100f * 1.8f));
                }

                inst.m_BattleInput.AddEyeRotate(delta * Helper.EyeRotateSensitiveHor);


            }
        }

        public static void CameraShakeRotate(Vector3 delta)
        {
            inst.m_BattleInput.CameraShake(delta);
        }

        #endregion

        #region 操作上传
        public static void OnFixedUpdate(float deltaTime)
        {
            if (!inst.m_RecvInput || inst.m_Target == null)
                return;


            // In flight only the plane input is applied, and the fire handling below is skipped.
            if (inst.m_FlyInput != null)
            {
                inst.m_FlyInput.Apply(deltaTime);
                return;
            }

            inst.m_BattleInput.Apply(deltaTime);


            if (AimAutoFireState)
            {
                // A dying character returns here, which also skips shot pacing for this tick.
                if (inst.m_Target.Target.IsDying)
                    return;

                if (BattleMainCamera.inst.AutoFireDetection(inst.m_Target.Target))
                {
                    // Detection runs again every tick: a hit sets the auto trigger, and a miss
                    // clears it only if detection had set it, leaving manual fire untouched.
                    EnterFireState(false);
                }
                else if (inst.m_AimedAutoFireState)
                {
                    LeaveFireState(false);
                }
            }


            //开火状态，且维持同一状态的时间大于开火间隔，触发开火逻辑,

            if (!FireState && inst.m_FireCountThree == 0)
                return;

            // Reached only while the trigger is held or a burst is unfinished.
            int curtime = TimeManager.MiliSecondTimestamp;

            if (inst.m_FireCountThree >= 3) //3发点射
            {

                // After three burst shots no shot is fired. Once m_ThreeInterval ms have passed
                // since the last one, the clock restarts and the count clears, so the next shot
                // waits a further full fire interval.
                if (inst.m_LastFireTime + inst.m_ThreeInterval <= curtime)
                {
                    inst.m_LastFireTime = curtime;
                    inst.m_FireCountThree = 0;
                }
                return;
            }


            // For example, with an interval of 100 ms and the last shot at 1000, the next shot
            // fires on the first tick at or after 1100. The timestamp is taken before Fire, even
            // if Fire then returns early.
            if (inst.m_LastFireTime + inst.m_FireInterval <= curtime)
            {
                inst.m_LastFireTime = curtime;
                Fire();

                if(BattleInfo.CurWeaponBullet < 1)
                {
                    inst.m_FireCountThree = 0;
                }
            }
        }

        public static void UploadInput(float deltaTime)
        {
            if(!inst.m_RecvInput || inst.m_Target == null)
                return;

            if(inst.m_FlyInput == null)
            {
                inst.m_BattleInput.Upload(deltaTime);

            }
            else
            {
                inst.m_FlyInput.Upload(deltaTime);
            }
        }
        #endregion

        #region 动作
        //瞄准
        public static void Aim()
        {
            // Manual scoping is ignored while aim-assisted auto fire is active.
            if (!inst.m_RecvInput || inst.m_Target == null || AimAutoFireState)
                return;

            if (inst.m_Target.Target.m_CompEquip.IsGunOnHand)
                inst.m_Target.Target.IKComp.OCMirror();
        }

        public static void ChangeSpeedDocument()
        {
            if(inst.m_Target.Target.IKComp.MirrorState || inst.m_Target.Target.m_GrenadeStateForMoveSpeedChange)
            {
                // Speed class 1 is used while scoped or in the grenade movement state, otherwise
                // 2.
                inst.m_Target.speedDocument = 1;
            }
            else
            {
                inst.m_Target.speedDocument = 2;
            }
        }

        public static void UnAim()
        {
            if (!inst.m_RecvInput || inst.m_Target == null)
                return;

            if (inst.m_Target.Target.IKComp.MirrorState)
                inst.m_Target.Target.IKComp.CloseMirror(null);
        }

        public static bool MirrorState()
        {
            return inst.m_Target.Target.IKComp.MirrorState;
        }
        
        public static bool AltCameraState = false;
        #endregion
        #region 动作2

        /// <summary>
        /// 切换武器
        /// </summary>
        /// <param name="index">武器在背包中对应的索引</param>
        public static void SwitchWeapon(EEquipPos index)
        {
            if (!inst.m_RecvInput || inst.m_Target == null)
                return;

            MsgBatleWeapon.RequestSwitchPos(inst.m_Target.Target, index);
        }

        public static void ThrowableNetWork(int state, int ItemTemplateID, int m_IsSame = 0, EEquipPos m_EquipPos = EEquipPos.EQUIP_TYPE_COL_WEAPON)
        {

            // Looked up for every state but used only by the throw request.
            IGameViewObj obj = BattleInfo.GetGameViewObj(ItemTemplateID);

            switch(state)        //type = 0 锁定 1 投掷 2 切换 3 取消操作
            {
                case 0:
                    if (inst.m_Target.Target.m_CompThrowable != null)
                    {
                        MsgGrenade.RequestGrenadeState(inst.m_Target.Target.Ident, state, ItemTemplateID, SceneObjectManager.LocalPlayer.m_CompEquip.m_WeaponIndex);
                    }
                    break;
                case 1:
                    if (inst.m_Target.Target.m_CompThrowable != null)
                    {
                        MsgGrenade.RequestUseGrenade(NConst.ViewTypeItem, obj.GetIdent(), ItemTemplateID);
                        // Throwing sets the speed class to 1 unless it is 0.
                        if (inst.m_Target.speedDocument != 0)
                            inst.m_Target.speedDocument = 1;

                    }
                    break;
                case 2:
                    if (inst.m_Target.Target.m_CompThrowable != null && inst.m_Target.Target.m_CompThrowable.CurThrowable != null)
                    {
                        inst.m_Target.Target.m_CompThrowable.ChangeThrowableState(inst.m_Target.Target.m_CompThrowable.CurThrowable.Id, state);

                        // The held-weapon refresh is added to onAnimationKeyFrameEvent instead of
                        // running now.
                        inst.m_Target.Target.onAnimationKeyFrameEvent.Add(() =>
                        {
                            inst.m_Target.OnHandWeaponChanged();


                        });

                        
                    }
                    break;
                case 3:
                    if (inst.m_Target.Target.m_CompThrowable != null && inst.m_Target.Target.m_CompThrowable.CurThrowable != null)
                    {
                        // Cancel with m_IsSame 0 sends a grenade state request, and 1 switches
                        // back to m_EquipPos; other values do nothing.
                        if (m_IsSame == 0)
                        {
                            MsgGrenade.RequestGrenadeState(inst.m_Target.Target.Ident, state, ItemTemplateID, SceneObjectManager.LocalPlayer.m_CompEquip.m_WeaponIndex);
                        }
                        else if (m_IsSame == 1)
                        {
                            MsgBatleWeapon.RequestSwitchPos(inst.m_Target.Target, m_EquipPos);
                        }
                    }
                    break;
            }
        }
            
        #endregion

        #region 门操作
        /// <summary>
        /// 开关门操作
        /// </summary>
        public static void DoorInteract()
        {
            SceneObjectCharacter character = inst.m_Target.Target;

            DoorController doorCtrl = character.GetComponent<DoorController>();

            int open = 0;
            // SwitchDoor returns the door index, or -1 when there is none, and sets open through
            // the ref argument; only a found door is passed to battle input.
            int doorIndex = doorCtrl.SwitchDoor(ref open);

            if (doorIndex != -1)
            {
                inst.m_BattleInput.ActionDoor(doorIndex, open);
            }
        }
        #endregion
    }
}
