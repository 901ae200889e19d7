/*
 * Turns a battle character's control input into character actions, animator parameters, animator
 * layer weights and crosshair UI state. SetSight attaches the crosshair object, and Active puts
 * movement into its rest state. AdjustMove converts the target's joystick units into a speed level
 * (the switch comments label 0 stop, 1 walk, 2 run) and a direction, which Move stores in
 * speedDocument and moveDirection while deciding IK and sight state. MoveFireLimit reads those two
 * fields, caps the direction in slowed states, blends the animator's Turn and Forward floats and
 * hands the result to MoveSpeedChange, which sets speed factors, layer weights and m_ActionState.
 * The other methods pass stance, fire, reload, item-use, rescue and plane commands to the target
 * character.
 */
using UnityEngine;
using System;
using NConfig;
using static NConfig.Item.Types;
using NUIExport.hudBattlePVP1;
using WelvoLor;

namespace NBattle
{
    /// <summary>
    /// Holds per-character input state and hands almost all work to Target, the character given to
    /// the constructor; the private setter means Target cannot be replaced after construction.
    /// </summary>
    public class BattleRoleCompInput
    { 
        /// <summary>
        /// Crosshair UI object; it stays null until SetSight receives a non-null value, and most
        /// sight updates in this class are skipped while it is null.
        /// </summary>
        private UI_Sight m_Sight;
        /// <summary>
        /// Last rounded and possibly capped direction components computed by MoveFireLimit; m_PosY
        /// holds the z component of moveDirection, not y.
        /// </summary>
        public float m_PosX;
        public float m_PosY;
        /// <summary>
        /// Speed level stored by Move from AdjustMove's input; Move can lower a value of 2 to 1
        /// while firing or during a running weapon change, so the stored level is not always the
        /// joystick's level.
        /// </summary>
        public int speedDocument;
        /// <summary>
        /// Item template ID recorded when an item use starts, so WhichItemIsStopUseing can send the
        /// matching interrupt; 0 means no use is recorded.
        /// </summary>
        private int m_UsingMedicalItem;
        /// <summary>
        /// Values returned by Target.SetLomoForwardValue and written back to the Turn and Forward
        /// animator floats.
        /// </summary>
        private float m_LomoX;
        private float m_LomoY;
        /// <summary>
        /// Turn and Forward animator values read just before each blend and passed to
        /// SetLomoForwardValue as the starting point.
        /// </summary>
        private float m_StarX;
        private float m_StarY;
        /// <summary>
        /// Direction stored by Move; when input is zero it holds (0,0,-0.6), and MoveFireLimit
        /// treats x 0 with z -0.6 as the rest value.
        /// </summary>
        public Vector3 moveDirection = Vector3.zero;
        public Vector3 sightDirection = Vector3.zero;


        private Vector3 CameraVelocity;

        /// <summary>
        /// Firing starts off; the crosshair is attached later through SetSight, so sight calls
        /// before that are skipped where a null check exists.
        /// </summary>
        public BattleRoleCompInput(SceneObjectCharacter target)
        {
            Target = target;
            IsFireOn = false;
        }

        /// <summary>
        /// Changed only by FireStart and FireEnd; MoveFireLimit uses it to force a lying
        /// character's direction back to the rest value while firing.
        /// </summary>
        public bool IsFireOn
        {
            get;
            private set;
        }

        public SceneObjectCharacter Target
        {
            get;
            private set;
        }

        /// <summary>
        /// Rejects null with an error log and keeps any sight set earlier; a non-null sight is
        /// initialised with Target before it is stored for use.
        /// </summary>
        public void SetSight(UI_Sight sight)
        {
            if (sight == null)
            {
                LogManager.LogErrorFormat("Sight Null Error!");
                return;
            }
            m_Sight = sight;
            m_Sight.Init(Target);
        }

        /// <summary>
        /// Resets input to rest: speed level 0 and the same (0,0,-0.6) direction Move uses for zero
        /// input, a zero speed vector factor on the target, and Helper's fall speed cap on the
        /// motor.
        /// </summary>
        public void Active()
        {
            speedDocument = 0;
            moveDirection = new Vector3(0.0f, 0.0f, -0.6f);
            Target.UpdateMoveSpeedVectorFactor(Helper.Vector3Zero);
            Target.m_CompMotor.movement.maxFallSpeed = Helper.FallMaxSpeed;
        }

        /// <summary>
        /// 腳色進入站立
        /// </summary>
        public void Stand()
        {
            // The stance change is skipped while the IK component is auto-firing, but the eye
            // field limit is still reset; Stand, Squat and Lying pass 0, 1 and 2 to
            // ResetEyeFieldLimit. The sight returns to Normal only when Target.Stand reports
            // success and a sight exists.
            if (!Target.IKComp.AutoFireState)
                if (Target.Stand() && (m_Sight != null))
                    m_Sight.SwitchSightState(UI_Sight.eSightState.Normal);
            Target.ResetEyeFieldLimit(0);
        }

        /// <summary>
        /// 腳色進入蹲下
        /// </summary>
        public void Squat()
        {
            // Same pattern as Stand with index 1; the sight is reset only if Target.Squat returns
            // true.
            if (!Target.IKComp.AutoFireState)
                if (Target.Squat() && (m_Sight != null))
                    m_Sight.SwitchSightState(UI_Sight.eSightState.Normal);
            Target.ResetEyeFieldLimit(1);
        }

        /// <summary>
        /// 腳色進入趴下
        /// </summary>
        public void Lying()
        {
            // Same pattern as Stand with index 2; the sight is reset only if Target.Lying returns
            // true.
            if (!Target.IKComp.AutoFireState)
                if (Target.Lying() && (m_Sight != null))
                    m_Sight.SwitchSightState(UI_Sight.eSightState.Normal);
            Target.ResetEyeFieldLimit(2);
        }

        /// <summary>
        /// 腳色進入跳躍
        /// </summary>
        public void Jump()
        {
            // The sight switches to Jump only on a successful jump with a sight attached. The
            // finish callback reads speedDocument when the jump ends, not now, so a level set by
            // Move during the jump decides between Normal (level 0) and Move (any other level).
            if (Target.Jump(false) && (m_Sight != null))
            {
                m_Sight.SwitchSightState(UI_Sight.eSightState.Jump);
                Target.onJumpFinishedCall = () => m_Sight.SwitchSightState(speedDocument == 0 ? UI_Sight.eSightState.Normal : UI_Sight.eSightState.Move);
            }
        }

        /// <summary>
        /// 腳色進入射擊
        /// </summary>
        public void FireStart()
        {
            // Only records the flag; the shot itself goes through Fire, and FireEnd clears the
            // flag.
            IsFireOn = true;
        }

        public void FireEnd()
        {
            IsFireOn = false;
        }

        /// <summary>
        /// 舉槍
        /// </summary>
        public void AimAt()
        {
            // The sight's aim state changes only when a sight exists, but IK aiming on the target
            // is requested either way.
            if (m_Sight != null)
                m_Sight.SetAimState(true);
            
            Target.IKComp.AimAt();
        }

        /// <summary>
        /// 放下槍
        /// </summary>
        public void UnAimAt()
        {
            // Mirror of AimAt: the sight leaves aim state if present, and IK always lowers the
            // weapon.
            if (m_Sight != null)
                m_Sight.SetAimState(false);
            
            Target.IKComp.UnAimAt();
        }

        public void Fire()
        {
            // The crosshair expands only when Target.Fire returns true, so a refused shot leaves
            // the sight unchanged.
            if (Target.Fire() && m_Sight != null)
            {
                m_Sight.FireExpand();
            }
        }

        //换弹
        public void Reload(float ReloadTime)
        {
            // Passes the reload time straight through; nothing happens if Target is null.
            if (Target != null)
            {
                Target.Reload(ReloadTime);
            }
        }

        //中断换弹
        public void BreakOffReloading()
        {
            // Interrupts a reload on the target; nothing happens if Target is null.
            if (Target != null)
            {
                Target.BreakOffReloading();
            }
        }



        //传送正在使用的物品 ItemTemplateID
        public void WhichItemWasBeingUsed(int ItemTemplateID, float UseTime)
        {
            // The ID is stored before the switch, so even an unlisted ID is remembered and later
            // falls into the default case of WhichItemIsStopUseing. Listed IDs set m_MedicalType
            // to 1 through 5 and pick one of three start routines, three of the IDs sharing
            // BeforeUseMedical; an unlisted ID leaves m_MedicalType as it was.
            m_UsingMedicalItem = ItemTemplateID;
            switch (ItemTemplateID)
            {
                case 60301://绷带
                    Target.m_MedicalType = 1;
                    BeforeUseBanDages(UseTime);
                    break;
                case 60401://补血针
                    Target.m_MedicalType = 2;
                    BeforeUseMedical(UseTime);
                    break;
                case 60501://救命针
                    Target.m_MedicalType = 3;
                    BeforeUseMedical(UseTime);
                    break;
                case 60201://能量饮料
                    Target.m_MedicalType = 4;
                    BeforeUseEnergyDrink(UseTime);
                    break;
                case 60101://急救包
                    Target.m_MedicalType = 5;
                    BeforeUseMedical(UseTime);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 绷带使用前传参数
        /// </summary>
        /// <param name="m_UseTime"></param>
        public void BeforeUseBanDages(float m_UseTime)
        {
            // Forwards only when SwitchModel is -1, 0 or 1; any other value drops the call without
            // a log.
            if (Target != null)
            {
                if (Target.SwitchModel == -1
                    || Target.SwitchModel == 0
                    || Target.SwitchModel == 1)
                {
                    Target.BeforeUseBanDanes(m_UseTime);
                }
            }
        }

        //传送正在停止使用的物品 ItemTemplateID
        public void WhichItemIsStopUseing()
        {
            // Maps the stored ID to the interrupt that matches its start routine, the three IDs
            // that share BeforeUseMedical also sharing OnBreakOffUseMedical.
            switch (m_UsingMedicalItem)
            {
                case 60301://绷带
                    OnBreakOffUseBanDages();
                    break;
                case 60401://补血针
                    OnBreakOffUseMedical();
                    break;
                case 60501://救命针
                    OnBreakOffUseMedical();
                    break;
                case 60201://能量饮料
                    OnBreakOffUseEnergyDrink();
                    break;
                case 60101://急救包
                    OnBreakOffUseMedical();
                    break;
                default:
                    break;
            }
            // Clearing to 0 makes a second stop call, without a new start in between, reach the
            // default case and do nothing.
            m_UsingMedicalItem = 0;
        }

        /// <summary>
        /// 能量饮料使用前传参数
        /// </summary>
        /// <param name="m_UseTime"></param>
        public void BeforeUseEnergyDrink(float m_UseTime)
        {
            // Unlike bandages, the energy drink starts only while SwitchModel is -1; other values
            // drop the call.
            if (Target != null && Target.SwitchModel == -1)
            {
                Target.BeforeUseEnergyDrink(m_UseTime);
            }
        }

        /// <summary>
        /// 能量饮料使用中断
        /// </summary>
        public void OnBreakOffUseEnergyDrink()
        {
            Target.OnBreakOffUseEnergyDrink();
        }

        /// <summary>
        /// 绷带使用中断
        /// </summary>
        public void OnBreakOffUseBanDages()
        {
            Target.OnBreakOffUseBanDages();
        }

        /// <summary>
        /// 医疗类型使用前传参数
        /// </summary>
        /// <param name="m_UseTime"></param>
        public void BeforeUseMedical(float m_UseTime)
        {
            // No SwitchModel check here, so the items routed to this method start in any switch
            // mode as long as Target exists.
            if (Target != null)
            {
                Target.BeforeUseMedical(m_UseTime);
            }
        }

        /// <summary>
        /// 使用中断
        /// </summary>
        public void OnBreakOffUseMedical()
        {
            Target.OnBreakOffUseMedical();
        }

        /// <summary>
        /// 队友救援概率
        /// </summary>
        public void SavingTeammember()
        {
            Target.SavingTeammember();
        }

        /// <summary>
        /// 中断救援
        /// </summary>
        public void OnBreakSaving()
        {
            Target.BreakSavingOrSaved();
        }

        /// <summary>
        /// Zeroes every animator layer and then sets layer 1 to full weight, so callers that add
        /// one layer afterwards end with layer 1 plus that layer active. Example: with 15 layers
        /// and a weapon Action of 4, a following SetLayerWeight(4, 1) leaves layers 1 and 4 at
        /// weight 1 and the other thirteen at 0.
        /// </summary>
        public void RestLayer()
        {
            for (int i = 0; i < Target.animatorController.layerCount; ++i)
            {
                Target.animatorController.SetLayerWeight(i, 0);
            }

            Target.animatorController.SetLayerWeight(1, 1);
        }

        /// <summary>
        /// The parameters shadow the fields of the same names, so "this." marks the stored values;
        /// the parameters hold only the new input.
        /// </summary>
        private void Move(int speedDocument, Vector3 moveDirection)
        {
            // Zero input is swapped for the (0,0,-0.6) rest direction, the same value Active sets,
            // so MoveFireLimit can recognise rest by x 0 and z -0.6.
            if (moveDirection == Vector3.zero)
            {
                moveDirection = new Vector3(0.0f, 0.0f, -0.6f);
            }

            this.moveDirection = moveDirection;

            // IK is re-enabled only when the level actually changes and no switch, reload, bolt,
            // pick-up or grenade state is active; repeating the same level does not touch IK.
            if (this.speedDocument != speedDocument)
            {
                this.speedDocument = speedDocument;
                if (Target.SwitchModel == -1
                    && Target.m_ReloadWeaponTemplateID == -1 && !Target.m_IsBolting
                    && !Target.m_PickUpItem && !Target.m_GrenadeState)
                {
                    Target.EnableIKComp();
                }
            }

            //换弹状态不能奔跑 
            if (Target.m_AutoRunningChangeWeapon == false)//排除开启奔跑就换弹的状态
            {
                // With no running weapon change, fast running follows a level of 2. In the other
                // case the direction is capped to length 0.7 and a run level drops to walk, e.g.
                // (0,0,1) at level 2 becomes (0,0,0.7) at level 1; ClampMagnitude keeps the
                // direction and only shortens vectors longer than 0.7.
                Target.m_FastRunning = this.speedDocument == 2;
            }
            else //可以在奔跑时候换弹了
            {
                //处理方向len
                this.moveDirection = Vector3.ClampMagnitude(this.moveDirection, 0.7f);

                //处理状态
                if (this.speedDocument != 0) //不能奔跑在走
                    this.speedDocument = 1;
            }

            // This check runs after the one above and assigns m_FastRunning again whenever the
            // target is not firing, so its result is what the flag holds. While firing, the same
            // 0.7 cap and walk demotion apply, and the flag keeps the value from the block above.
            if (Target.m_FireState == false)//不射击的时候可以奔跑   注释掉射击也可以奔跑
            {
                Target.m_FastRunning = this.speedDocument == 2;
            }
            else//射击时打断奔跑
            {
                //处理方向len
                this.moveDirection = Vector3.ClampMagnitude(this.moveDirection, 0.7f);
                //处理状态
                if (this.speedDocument != 0) //不能奔跑在走
                    this.speedDocument = 1;
            } 

            // From here the possibly demoted level, not the joystick level, decides m_IsMove, IK
            // and the sight state.
            switch (this.speedDocument)
            {
                case 2://奔跑
                    this.Target.m_IsMove = true;
                    // Running while aiming keeps IK on unless an item pick-up is in progress;
                    // running without aim turns IK off unless the character is mid-jump.
                    if (Target.m_IsAim)
                    {
                        if (!Target.IKComp.enabled)
                        {
                            if (!Target.m_PickUpItem)
                            {
                                Target.EnableIKComp();
                            }
                        }
                    }
                    else
                    {
                        if (Target.IKComp.enabled && !Target.IsJump)
                        {
                            Target.DisableIKComp(true);
                        }
                    }

                    // The sight shows its Move state only with a gun in hand; otherwise it is left
                    // as it was.
                    if (Target.m_CompEquip.IsGunOnHand && m_Sight != null)
                        m_Sight.SwitchSightState(UI_Sight.eSightState.Move);
                    break;
                case 1://走
                    this.Target.m_IsMove = true;
                    // With IK off and a weapon held, recovery or grenade state leaves the case
                    // early so the sight is not switched; with IK on, lying down turns IK off
                    // instead.
                    if (!Target.IKComp.enabled)
                    {
                        if (Target.m_CompEquip.CurWeapon != null)
                        {
                            if (Target.IsRecovery || Target.m_GrenadeState)
                                break;
                        }

                        if (Target.m_CompEquip.IsGunOnHand && m_Sight != null)
                            m_Sight.SwitchSightState(UI_Sight.eSightState.Move);
                    }
                    else if (Target.M_Animationtype == AnimationType.Lying)
                    {
                        if (Target.IKComp.enabled)
                            Target.DisableIKComp(true);
                    }
                    break;
                default:
                    // Stop: m_IsMove is cleared only in grenade pull state, so in other cases it
                    // keeps its earlier value; the scalar speed factor is cleared and layer
                    // weights are rebuilt below.
                    if (Target.IsGrenadePullState())
                        this.Target.m_IsMove = false;
                    Target.ClearMoveSpeedScalarFactor();

                    if (Target.m_CompEquip.CurWeapon != null)
                    {
                        NConfig.Item.Types.StItemTemplate m_SitItemTemp;

                        // Layers are rebuilt only while SwitchModel is -1. During recovery neither
                        // branch below runs, so RestLayer leaves only layer 1 at weight 1;
                        // otherwise the weapon's Action value is used as the layer index, or layer
                        // 13 when m_IntoGrenade is set.
                        if (Target.SwitchModel == -1)
                        {
                            m_SitItemTemp = NConfig.ItemReader.ItemTemplate[Target.m_CompEquip.CurWeapon.ItemTemplateID];

                            RestLayer();

                            if ((!Target.m_IntoGrenade && !Target.IsRecovery))
                            {
                                Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 1);
                            }
                            else if (!Target.IsRecovery)
                            {
                                Target.animatorController.SetLayerWeight(13, 1);
                            }
                        }
                    }
                    else
                    {
                        // With no weapon held, layer 13 is raised only when m_IntoGrenade is set
                        // outside recovery, with no RestLayer first, so other layers keep their
                        // weights.
                        if (Target.m_IntoGrenade && !Target.IsRecovery)
                        {
                            Target.animatorController.SetLayerWeight(13, 1);
                        }
                    }

                    // This break skips the sight reset to Normal at the end when a held weapon is
                    // in recovery or grenade state with IK off.
                    if (!Target.IKComp.enabled)
                    {
                        if (Target.m_CompEquip.CurWeapon != null)
                        {
                            if (Target.IsRecovery || Target.m_GrenadeState)
                                break;
                        }
                        else if (Target.m_IntoGrenade && !Target.IsRecovery)
                        {
                            Target.animatorController.SetLayerWeight(13, 1);
                        }
                    }

                    // On stop any attached sight goes back to Normal unless the break above was
                    // taken.
                    if (m_Sight != null)
                        m_Sight.SwitchSightState(UI_Sight.eSightState.Normal);
                    break;
            }
        }

        //Animation软限制
        public void MoveFireLimit()
        {
            // Nothing happens while m_ClaneSpeed is set. Otherwise each branch rounds the stored
            // direction to two decimals, reads the current Turn and Forward floats, lets
            // SetLomoForwardValue compute new values from those starting points and the target,
            // and writes them back, so repeated calls move the animator toward the input.
            if (!Target.m_ClaneSpeed)
            {
                if (speedDocument == 2)//奔跑
                {
                    // Firing while lying overrides the direction with the rest value, so the blend
                    // heads to x 0, z -0.6 and the check after the blend zeroes m_PosY.
                    if (Target.M_Animationtype == AnimationType.Lying && IsFireOn)
                    {
                        moveDirection = new Vector3(0.0f, 0.0f, -0.6f);
                    }

                    m_PosX = (float)Math.Round(moveDirection.x, 2);
                    m_PosY = (float)Math.Round(moveDirection.z, 2);

                    // Running is capped to ±0.7 per axis when aiming with a weapon, switching,
                    // reloading, or in grenade pull or cast state with the grenade speed flag.
                    // Example: (0.8234, 0, 0.912) rounds to 0.82 and 0.91, then caps to 0.7 and
                    // 0.7; the rest z of -0.6 lies inside the range and stays.
                    if ((Target.m_IsAim && Target.m_CompEquip.CurWeapon != null) || Target.SwitchModel != -1 || 
                        Target.m_ReloadWeaponTemplateID != -1 || (Target.m_GrenadeStateForMoveSpeedChange && Target.IsGrenadePullState())
                         || (Target.m_GrenadeStateForMoveSpeedChange && Target.IsGrenadeCastState()))
                    {
                        if (m_PosX > 0.7f)
                        {
                            m_PosX = 0.7f;
                        }
                        else if (m_PosX < -0.7f)
                        {
                            m_PosX = -0.7f;
                        }

                        if (m_PosY > 0.7f)
                        {
                            m_PosY = 0.7f;
                        }
                        else if (m_PosY < -0.7f)
                        {
                            m_PosY = -0.7f;
                        }
                        m_StarX = Target.animatorController.GetFloat("Turn");
                        m_StarY = Target.animatorController.GetFloat("Forward");

                        Target.SetLomoForwardValue(m_StarX, m_PosX, m_StarY, m_PosY, out m_LomoX, out m_LomoY);

                        Target.animatorController.SetFloat("Turn", m_LomoX);
                        Target.animatorController.SetFloat("Forward", m_LomoY);
                    }
                    else
                    {
                        // Uncapped path: the blend target is the rounded direction, which equals
                        // the m_PosX and m_PosY values already computed above.
                        m_StarX = Target.animatorController.GetFloat("Turn");
                        m_StarY = Target.animatorController.GetFloat("Forward");

                        Target.SetLomoForwardValue(m_StarX, (float)Math.Round(moveDirection.x, 2), m_StarY, (float)Math.Round(moveDirection.z, 2), out m_LomoX, out m_LomoY);

                        Target.animatorController.SetFloat("Turn", m_LomoX);
                        Target.animatorController.SetFloat("Forward", m_LomoY);
                    }

                    // The rest value becomes zero Y before the speed update, so MoveSpeedChange
                    // sees (0,0) and matches none of its direction bands; a real input of exactly
                    // x 0, z -0.6 is handled the same way.
                    if (m_PosX == 0.0f && m_PosY == -0.6f)
                    {
                        m_PosY = 0.0f;
                    }

                    // The speed update gets the capped values, so a capped run of 0.7 lands in the
                    // walk band of MoveSpeedChange rather than its fast band above 0.7.
                    MoveSpeedChange(Target._MoveAnimationType, m_PosX, m_PosY);
                }
                else if (speedDocument == 1)//走
                {
                    if (Target.M_Animationtype == AnimationType.Lying && IsFireOn)
                    {
                        moveDirection = new Vector3(0.0f, 0.0f, -0.6f);
                    }

                    m_PosX = (float)Math.Round(moveDirection.x, 2);
                    m_PosY = (float)Math.Round(moveDirection.z, 2);

                    // Walking caps at ±0.35 when auto-shooting while aiming with a weapon, with
                    // m_OpenMirror set, or with the grenade speed flag. -0.6 is kept out of the
                    // lower cap so the rest value survives to the check below. Example: z -0.5
                    // becomes -0.35, while z -0.6 stays -0.6 and is then zeroed if x is 0.
                    if ((Target.m_IsAim && Target.m_CompEquip.CurWeapon != null && Target.m_InAutoShoot) || Target.m_OpenMirror
                        || Target.m_GrenadeStateForMoveSpeedChange)
                    {
                        if (m_PosX > 0.35f)
                        {
                            m_PosX = 0.35f;
                        }
                        else if (m_PosX < -0.35f)
                        {
                            m_PosX = -0.35f;
                        }
                        if (m_PosY > 0.35f)
                        {
                            m_PosY = 0.35f;
                        }
                        else if (m_PosY < -0.35f && m_PosY != -0.6f)
                        {
                            m_PosY = -0.35f;
                        }
                        m_StarX = Target.animatorController.GetFloat("Turn");
                        m_StarY = Target.animatorController.GetFloat("Forward");

                        Target.SetLomoForwardValue(m_StarX, m_PosX, m_StarY, m_PosY, out m_LomoX, out m_LomoY);

                        Target.animatorController.SetFloat("Turn", m_LomoX);
                        Target.animatorController.SetFloat("Forward", m_LomoY);
                    }
                    else
                    {
                        m_StarX = Target.animatorController.GetFloat("Turn");
                        m_StarY = Target.animatorController.GetFloat("Forward");

                        Target.SetLomoForwardValue(m_StarX, (float)Math.Round(moveDirection.x, 2), m_StarY, (float)Math.Round(moveDirection.z, 2), out m_LomoX, out m_LomoY);

                        Target.animatorController.SetFloat("Turn", m_LomoX);
                        Target.animatorController.SetFloat("Forward", m_LomoY);
                    }

                    // Same rest handling as the run branch, so a walk at rest passes (0,0) to the
                    // speed update.
                    if (m_PosX == 0.0f && m_PosY == -0.6f)
                    {
                        m_PosY = 0.0f;
                    }

                    MoveSpeedChange(Target._MoveAnimationType, m_PosX, m_PosY);
                }
                //由移动转为静止
                else if (speedDocument == 0)//停止
                {
                    // Stop only blends the animator; with the rest direction stored by Move the
                    // Forward target is -0.6, and MoveSpeedChange is not called, so speed factors
                    // and m_ActionState are left as they were.
                    m_StarX = Target.animatorController.GetFloat("Turn");
                    m_StarY = Target.animatorController.GetFloat("Forward");

                    Target.SetLomoForwardValue(m_StarX, (float)Math.Round(moveDirection.x, 2), m_StarY, (float)Math.Round(moveDirection.z, 2), out m_LomoX, out m_LomoY);

                    Target.animatorController.SetFloat("Turn", m_LomoX);
                    Target.animatorController.SetFloat("Forward", m_LomoY);
                }
            }
        }

        /// <summary>
        /// 人物移动速度
        /// </summary>
        /// <param name="m_AnimationType">人物状态</param>
        /// <param name="m_PosX">X值</param>
        /// <param name="m_PosY">Z值</param>
        private void MoveSpeedChange(AnimationType m_AnimationType, float m_PosX, float m_PosY)
        {
            //当为起身状态的时候不改变移动速度
            if (Target.m_ActionState == 2) return;

            // Besides the early return when m_ActionState is 2, a jump skips the update unless
            // m_ClaneSpeed is set.
            if (Target.IsJump && !Target.m_ClaneSpeed) return;

            // The scalar factor is cleared first, so if no direction band below matches, this call
            // ends with no speed set on the target.
            Target.ClearMoveSpeedScalarFactor();

            // Base layers come from the current weapon's Action value, else from the weapon being
            // switched to, else only the grenade case. With the grenade speed flag, layer 13 is
            // set only while walking, so running with it leaves just layer 1 from RestLayer.
            if (Target.m_CompEquip.CurWeapon != null)
            {
                NConfig.Item.Types.StItemTemplate m_SitItemTemp;

                if (Target.SwitchModel == -1)
                {
                    m_SitItemTemp = NConfig.ItemReader.ItemTemplate[Target.m_CompEquip.CurWeapon.ItemTemplateID];

                    RestLayer();

                    //奔跑状态同换弹动作同步
                    {
                        if (!Target.m_GrenadeStateForMoveSpeedChange)
                        {
                            Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 1);
                        }
                        else
                        {
                            if (speedDocument == 1)
                            {
                                Target.animatorController.SetLayerWeight(13, 1);
                            }
                        }
                    }
                }
            }
            else if (Target.WeaponChangeCurWeapon != null)//转换武器的时候修正
            {
                if (Target.SwitchModel == -1)
                {
                    NConfig.Item.Types.StItemTemplate m_SitItemTemp = NConfig.ItemReader.ItemTemplate[Target.WeaponChangeCurWeapon.ItemTemplateID];

                    RestLayer();

                    {
                        if (!Target.m_GrenadeStateForMoveSpeedChange)
                        {
                            Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 1);
                        }
                        else
                        {
                            if (speedDocument == 1)
                            {
                                Target.animatorController.SetLayerWeight(13, 1);
                            }
                        }
                    }
                }
            }
            else
            {
                if (Target.m_GrenadeStateForMoveSpeedChange)
                {
                    RestLayer();
                    if (speedDocument == 1)
                    {
                        Target.animatorController.SetLayerWeight(13, 1);
                    }
                }
            }

            // Each speed is a config value divided by 1000, e.g. 1250 gives a factor of 1.25.
            // Animation types not listed here keep the cleared factor.
            switch (m_AnimationType)
            {
                case AnimationType.Stand:
                    #region 站立非奔跑
                    // Aiming without firing: the first test accepts every positive Y and uses the
                    // aim speed; back covers -0.35 to just below 0, and the sideways test is
                    // reached only when Y is 0 or below -0.35. Each match rebuilds the weapon
                    // layer when a weapon is held and SwitchModel is -1.
                    if (Target.m_IsAim && !Target.m_FireState)
                    {
                        //左右
                        if ((m_PosY > 0.0f && m_PosY <= 0.35f) || (m_PosY >= 0.35f))
                        {
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.StandAimSlowlySpeed / 1000.0f);

                            if (Target.m_CompEquip.CurWeapon != null && Target.SwitchModel == -1)
                            {
                                NConfig.Item.Types.StItemTemplate m_SitItemTemp = ItemReader.ItemTemplate[Target.m_CompEquip.CurWeapon.ItemTemplateID];

                                RestLayer();

                                if (!Target.m_GrenadeStateForMoveSpeedChange)
                                {
                                    Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 1);
                                }
                                else
                                {
                                    Target.animatorController.SetLayerWeight(13, 1);
                                }
                            }
                        }
                        //向后
                        else if ((m_PosY < 0.0f && m_PosY >= -0.35f))
                        {
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.StandAimBackOffSlowlySpeed / 1000.0f);

                            if (Target.m_CompEquip.CurWeapon != null && Target.SwitchModel == -1)
                            {
                                NConfig.Item.Types.StItemTemplate m_SitItemTemp = ItemReader.ItemTemplate[Target.m_CompEquip.CurWeapon.ItemTemplateID];

                                RestLayer();

                                if (!Target.m_GrenadeStateForMoveSpeedChange)
                                {
                                    Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 1);
                                }
                                else
                                {
                                    Target.animatorController.SetLayerWeight(13, 1);
                                }
                            }
                        }
                        //向左向右
                        else if ((m_PosX < 0.0f && m_PosX >= -0.35f) || (m_PosX > 0.0f && m_PosX <= 0.35f))
                        {
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.StandAimLeftSlowlySpeed / 1000.0f);

                            if (Target.m_CompEquip.CurWeapon != null && Target.SwitchModel == -1)
                            {
                                NConfig.Item.Types.StItemTemplate m_SitItemTemp = ItemReader.ItemTemplate[Target.m_CompEquip.CurWeapon.ItemTemplateID];

                                RestLayer();

                                if (!Target.m_GrenadeStateForMoveSpeedChange)
                                {
                                    Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 1);
                                }
                                else
                                {
                                    Target.animatorController.SetLayerWeight(13, 1);
                                }
                            }
                        }
                    }
                    else
                    {
                        //向前
                        if ((m_PosY > 0.7 && m_PosY <= 1.0f))
                        {
                            // This branch also serves aiming while firing. Y above 0.7 up to 1.0
                            // is the fast forward band; a run capped to 0.7 by MoveFireLimit falls
                            // into the walk band below instead.
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.StandRunFrontHighSpeed / 1000.0f);

                            if (Target.m_CompEquip.CurWeapon != null)
                            {
                                NConfig.Item.Types.StItemTemplate m_SitItemTemp = ItemReader.ItemTemplate[Target.m_CompEquip.CurWeapon.ItemTemplateID];
                                // Fast forward re-layers by the weapon's Action value: 2, the
                                // two-hand group, 6 and 8 each have their own base layer, and
                                // other Action values set only the speed.
                                if (m_SitItemTemp.Action == 2)//Single Hand Gun(单手枪)
                                {
                                    // Outside switch, reload and bolt, all layers are zeroed, one
                                    // base layer is raised to 1 (layer 1 instead in grenade
                                    // state), the Action layer is forced to 0 and IK is disabled
                                    // with false. Otherwise the Action layer, or 13 with the
                                    // grenade speed flag, is raised and IK is disabled with true.
                                    if (Target.SwitchModel == -1
                                        && Target.m_ReloadWeaponTemplateID == -1
                                        && !Target.m_IsBolting) //奔跑状态屏蔽2D转3D操作
                                    {
                                        for (int i = 0; i < Target.animatorController.layerCount; ++i)
                                        {
                                            Target.animatorController.SetLayerWeight(i, 0);
                                        }

                                        // These three template IDs use base layer 5, the same as
                                        // the two-hand group; other Action-2 weapons use layer 3.
                                        if (Target.m_CompEquip.CurWeapon.ItemTemplateID == 10402 || Target.m_CompEquip.CurWeapon.ItemTemplateID == 10403 || Target.m_CompEquip.CurWeapon.ItemTemplateID == 10404)
                                        {
                                            if (!Target.m_GrenadeState)
                                            {
                                                // The weight is cast to int before the test, so any
                                                // weight below 1 counts as zero and the layer is
                                                // raised to 1.
                                                int IsMainWeightZero = (int)Target.animatorController.GetLayerWeight(5);
                                                if (IsMainWeightZero < 1)
                                                {
                                                    Target.animatorController.SetLayerWeight(5, 1);
                                                }
                                            }
                                            else
                                            {
                                                Target.animatorController.SetLayerWeight(1, 1);
                                            }
                                        }
                                        else
                                        {
                                            if (!Target.m_GrenadeState)
                                            {
                                                int IsMainWeightZero = (int)Target.animatorController.GetLayerWeight(3);
                                                if (IsMainWeightZero < 1)
                                                {
                                                    Target.animatorController.SetLayerWeight(3, 1);
                                                }
                                            }
                                            else
                                            {
                                                Target.animatorController.SetLayerWeight(1, 1);
                                            }
                                        }

                                        // Runs after the base layer is raised, so the result is
                                        // one layer at weight 1 and the weapon's own Action layer
                                        // at 0.
                                        Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 0.0f);

                                        if (Target.IKComp.enabled)
                                        {
                                            Target.DisableIKComp(false);
                                        }
                                    }
                                    else
                                    {
                                        if (!Target.m_GrenadeStateForMoveSpeedChange)
                                        {
                                            Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 1);
                                        }
                                        else
                                        {
                                            Target.animatorController.SetLayerWeight(13, 1);
                                        }
                                        if (Target.IKComp.enabled)
                                        {
                                            Target.DisableIKComp(true);
                                        }
                                    }
                                }
                                else if (m_SitItemTemp.Action == 4 || m_SitItemTemp.Action == 10
                                    || m_SitItemTemp.Action == 11 || m_SitItemTemp.Action == 12 || m_SitItemTemp.Action == 14)//Double Hand Gun(双手枪和步枪狙击枪弓弩)
                                {
                                    if (Target.SwitchModel == -1
                                        && Target.m_ReloadWeaponTemplateID == -1
                                        && !Target.m_IsBolting) //奔跑状态屏蔽2D转3D操作
                                    {
                                        for (int i = 0; i < Target.animatorController.layerCount; ++i)
                                        {
                                            Target.animatorController.SetLayerWeight(i, 0);
                                        }

                                        if (!Target.m_GrenadeState)
                                        {
                                            int IsMainWeightZero = (int)Target.animatorController.GetLayerWeight(5);
                                            if (IsMainWeightZero < 1)
                                            {
                                                Target.animatorController.SetLayerWeight(5, 1);
                                            }
                                        }
                                        else
                                        {
                                            Target.animatorController.SetLayerWeight(1, 1);
                                        }

                                        Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 0.0f);

                                        if (Target.IKComp.enabled)
                                        {
                                            Target.DisableIKComp(false);
                                        }
                                    }
                                    else
                                    {
                                        if (!Target.m_GrenadeStateForMoveSpeedChange)
                                        {
                                            // In this branch the Action layer is raised only while
                                            // SwitchModel is -1, unlike the Action-2 branch, which
                                            // raises it in any switch mode.
                                            if (Target.SwitchModel == -1)
                                            {
                                                Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 1);
                                            }
                                        }
                                        else
                                        {
                                            Target.animatorController.SetLayerWeight(13, 1);
                                        }

                                        if (Target.IKComp.enabled)
                                        {
                                            Target.DisableIKComp(true);
                                        }
                                    }
                                }
                                else if (m_SitItemTemp.Action == 6)//Shotgun(散弹枪)
                                {
                                    // Same steps as the two-hand branch, with base layer 7.
                                    if (Target.SwitchModel == -1
                                     && Target.m_ReloadWeaponTemplateID == -1
                                     && !Target.m_IsBolting) //奔跑状态屏蔽2D转3D操作
                                    {
                                        for (int i = 0; i < Target.animatorController.layerCount; ++i)
                                        {
                                            Target.animatorController.SetLayerWeight(i, 0);
                                        }

                                        if (!Target.m_GrenadeState)
                                        {
                                            int IsMainWeightZero = (int)Target.animatorController.GetLayerWeight(7);
                                            if (IsMainWeightZero < 1)
                                            {
                                                Target.animatorController.SetLayerWeight(7, 1);
                                            }
                                        }
                                        else
                                        {
                                            Target.animatorController.SetLayerWeight(1, 1);
                                        }

                                        Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 0.0f);

                                        if (Target.IKComp.enabled)
                                        {
                                            Target.DisableIKComp(false);
                                        }
                                    }
                                    else
                                    {
                                        if (!Target.m_GrenadeStateForMoveSpeedChange)
                                        {
                                            if (Target.SwitchModel == -1)
                                            {
                                                Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 1);
                                            }
                                        }
                                        else
                                        {
                                            Target.animatorController.SetLayerWeight(13, 1);
                                        }
                                        if (Target.IKComp.enabled)
                                        {
                                            Target.DisableIKComp(true);
                                        }
                                    }
                                }
                                else if (m_SitItemTemp.Action == 8)//Grenade(手雷)
                                {
                                    // Same steps as the two-hand branch, with base layer 9.
                                    if (Target.SwitchModel == -1
                                     && Target.m_ReloadWeaponTemplateID == -1
                                     && !Target.m_IsBolting) //奔跑状态屏蔽2D转3D操作
                                    {
                                        for (int i = 0; i < Target.animatorController.layerCount; ++i)
                                        {
                                            Target.animatorController.SetLayerWeight(i, 0);
                                        }

                                        if (!Target.m_GrenadeState)
                                        {
                                            int IsMainWeightZero = (int)Target.animatorController.GetLayerWeight(9);
                                            if (IsMainWeightZero < 1)
                                            {
                                                Target.animatorController.SetLayerWeight(9, 1);
                                            }
                                        }
                                        else
                                        {
                                            Target.animatorController.SetLayerWeight(1, 1);
                                        }

                                        Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 0.0f);

                                        if (Target.IKComp.enabled)
                                        {
                                            Target.DisableIKComp(false);
                                        }
                                    }
                                    else
                                    {
                                        if (!Target.m_GrenadeStateForMoveSpeedChange)
                                        {
                                            if (Target.SwitchModel == -1)
                                            {
                                                Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 1);
                                            }
                                        }
                                        else
                                        {
                                            Target.animatorController.SetLayerWeight(13, 1);
                                        }
                                        if (Target.IKComp.enabled)
                                        {
                                            Target.DisableIKComp(true);
                                        }
                                    }
                                }

                            }
                        }
                        //走
                        else if ((m_PosY > 0.0f && m_PosY <= 0.7f))
                        {
                            // Y above 0 up to 0.7 uses walk speed and layers from
                            // OnMoveLayerWeightSet; the back and sideways bands below follow the
                            // same pattern with their own config speeds.
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.StandRunFrontSlowlySpeed / 1000.0f);

                            OnMoveLayerWeightSet();
                        }
                        //向后
                        else if ((m_PosY < 0.0f && m_PosY >= -0.7f))
                        {
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.StandBackOffSlowlySpeed / 1000.0f);

                            OnMoveLayerWeightSet();
                        }
                        //向左向右
                        else if ((m_PosX < 0.0f && m_PosX >= -0.7f) || (m_PosX > 0.0f && m_PosX <= 0.7f))
                        {
                            // Reached only when Y is 0 or below -0.7, so a pure sideways input
                            // with X within ±0.7 uses this speed.
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.StandWalkLeftSlowlySpeed / 1000.0f);

                            OnMoveLayerWeightSet();
                        }
                    }
                    break;
                #endregion
                case AnimationType.Lying:
                    #region 倒地
                    // IK is always turned off when lying. Fast forward and walk forward share the
                    // same lying speed, but only the walk band re-layers.
                    if (Target.IKComp.enabled)
                        Target.DisableIKComp(true);
                    if ((m_PosY > 0.7 && m_PosY <= 1.0f))
                    {
                        Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.LyingRunFrontSlowlySpeed / 1000.0f);
                    }
                    else if ((m_PosY > 0.0f && m_PosY <= 0.7f))
                    {
                        Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.LyingRunFrontSlowlySpeed / 1000.0f);

                        OnMoveLayerWeightSet();
                    }
                    else if ((m_PosY < 0.0f && m_PosY >= -0.7f))
                    {
                        Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.LyingBackOffSlowlySpeed / 1000.0f);

                        OnMoveLayerWeightSet();
                    }
                    else if ((m_PosX < 0.0f && m_PosX >= -0.7f) || (m_PosX > 0.0f && m_PosX <= 0.7f))
                    {
                        Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.LyingWalkLeftSlowlSpeed / 1000.0f);

                        OnMoveLayerWeightSet();
                    }
                    break;
                #endregion
                case AnimationType.Squat:
                    #region 下蹲
                    // No firing check here, unlike standing. The first test takes every positive Y
                    // with the aim speed, back covers -0.35 to just below 0, and sideways is tried
                    // next; the later bands in this branch then see only Y of 0 or below -0.35.
                    if (Target.m_IsAim)
                    {
                        if ((m_PosY > 0.0f && m_PosY <= 0.35f) || (m_PosY >= 0.35f))
                        {
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.SquatAimSlowlySpeed / 1000.0f);

                            if (Target.m_CompEquip.CurWeapon != null && Target.SwitchModel == -1)
                            {
                                NConfig.Item.Types.StItemTemplate m_SitItemTemp = ItemReader.ItemTemplate[Target.m_CompEquip.CurWeapon.ItemTemplateID];

                                RestLayer();

                                if (!Target.m_GrenadeStateForMoveSpeedChange)
                                {
                                    Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 1);
                                }
                                else
                                {
                                    Target.animatorController.SetLayerWeight(13, 1);
                                }
                            }
                        }
                        //向后
                        else if ((m_PosY < 0.0f && m_PosY >= -0.35f))
                        {
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.SquatAimBackOffSlowlySpeed / 1000.0f);

                            if (Target.m_CompEquip.CurWeapon != null && Target.SwitchModel == -1)
                            {
                                NConfig.Item.Types.StItemTemplate m_SitItemTemp = ItemReader.ItemTemplate[Target.m_CompEquip.CurWeapon.ItemTemplateID];

                                RestLayer();

                                if (!Target.m_GrenadeStateForMoveSpeedChange)
                                {
                                    Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 1);
                                }
                                else
                                {
                                    Target.animatorController.SetLayerWeight(13, 1);
                                }
                            }

                        }
                        //向左向右
                        else if ((m_PosX < 0.0f && m_PosX >= -0.35f) || (m_PosX > 0.0f && m_PosX <= 0.35f))
                        {
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.SquatAimWalkLeftSlowlSpeed / 1000.0f);

                            if (Target.m_CompEquip.CurWeapon != null && Target.SwitchModel == -1)
                            {
                                NConfig.Item.Types.StItemTemplate m_SitItemTemp = ItemReader.ItemTemplate[Target.m_CompEquip.CurWeapon.ItemTemplateID];

                                RestLayer();

                                if (!Target.m_GrenadeStateForMoveSpeedChange)
                                {
                                    Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 1);
                                }
                                else
                                {
                                    Target.animatorController.SetLayerWeight(13, 1);
                                }
                            }
                        }
                        //向前
                        else if ((m_PosY > 0.7 && m_PosY <= 1.0f))
                        {
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.SquatRunFrontHighSpeed / 1000.0f);
                        }
                        //走
                        else if ((m_PosY > 0.0f && m_PosY <= 0.7f))
                        {
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.SquatRunFrontSlowlySpeed / 1000.0f);

                            OnMoveLayerWeightSet();
                        }
                        //向后
                        else if ((m_PosY < 0.0f && m_PosY >= -0.7f))
                        {
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.SquatBackOffSlowlySpeed / 1000.0f);

                            OnMoveLayerWeightSet();
                        }
                        //向左向右
                        else if ((m_PosX < 0.0f && m_PosX >= -0.7f) || (m_PosX > 0.0f && m_PosX <= 0.7f))
                        {
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.SquatWalkLeftSlowlSpeed / 1000.0f);

                            OnMoveLayerWeightSet();
                        }
                    }
                    else
                    {
                        //向前
                        if ((m_PosY > 0.7 && m_PosY <= 1.0f))
                        {
                            // Without aim, squat uses the same four bands as standing; the fast
                            // band sets only the speed and does not re-layer.
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.SquatRunFrontHighSpeed / 1000.0f);
                        }
                        //走
                        else if ((m_PosY > 0.0f && m_PosY <= 0.7f))
                        {
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.SquatRunFrontSlowlySpeed / 1000.0f);

                            OnMoveLayerWeightSet();
                        }
                        //向后
                        else if ((m_PosY < 0.0f && m_PosY >= -0.7f))
                        {
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.SquatBackOffSlowlySpeed / 1000.0f);

                            OnMoveLayerWeightSet();
                        }
                        //向左向右
                        else if ((m_PosX < 0.0f && m_PosX >= -0.7f) || (m_PosX > 0.0f && m_PosX <= 0.7f))
                        {
                            Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.SquatWalkLeftSlowlSpeed / 1000.0f);

                            OnMoveLayerWeightSet();
                        }
                    }
                    break;
                #endregion
                case AnimationType.Dying:
                    #region 濒死爬行
                    // Crawl speed ignores the direction values, so any call while dying sets the
                    // same factor.
                    Target.UpdateMoveSpeedScalarFactor(ConfigReader.MoveSpeed.DyingCreepSpeed / 1000.0f);
                    break;
                #endregion
            }

            #region MoveReturnActionState
            // With a positive speed factor, moves counted as side (X nonzero within ±0.7) or back
            // (Y from -0.7 to just below 0) set state 0 unless it is already 0 or 4; other moves
            // set 1 unless it is already 1 or 3. Example: X 0.5, Y 0.9 gives 0; X 0, Y 0.9 gives
            // 1.
            if (Target.MoveSpeedScalarFactor > 0.0f)
            {
                bool m_Change = false;
                if ((m_PosX < 0.0f && m_PosX >= -0.7f) || (m_PosX > 0.0f && m_PosX <= 0.7f) || (m_PosY < 0.0f && m_PosY >= -0.7f))
                {
                    m_Change = true;
                }
                else
                {
                    m_Change = false;
                }
                if (Target.m_ActionState != 0 && Target.m_ActionState != 4 && m_Change)
                {
                    Target.m_ActionState = 0;
                }
                else if (!m_Change && Target.m_ActionState != 1 && Target.m_ActionState != 3)
                {
                    Target.m_ActionState = 1;
                }
            }
            else if (Target.m_ActionState != -1 && Target.m_ActionState != 2 && !Target.IsJump)
            {
                // With no positive factor the state becomes -1, except when it is already -1, is
                // 2, or a jump is active.
                Target.m_ActionState = -1;
            }
            #endregion
        }

        /// <summary>
        /// Nothing changes without a sight. A held throwable wins over the equipped weapon, and a
        /// weapon that is not a gun shows the same None state as having no weapon.
        /// </summary>
        public void OnHandWeaponChanged()
        {
            if (m_Sight != null)
            {
                if (Target.m_CompThrowable.CurThrowable != null)
                {
                    m_Sight.SwitchWeaponState(UI_Sight.eWeaponState.Grenade);
                }
                else if (Target.m_CompEquip.CurWeapon == null)
                {
                    m_Sight.SwitchWeaponState(UI_Sight.eWeaponState.None);
                }
                else if (Target.m_CompEquip.CurWeapon.IsWeaponGun())
                {
                    m_Sight.SwitchWeaponState(UI_Sight.eWeaponState.Gun);
                }
                else
                {
                    m_Sight.SwitchWeaponState(UI_Sight.eWeaponState.None);
                }

                // Called after every weapon state switch above, so it runs whichever state was
                // chosen.
                m_Sight.SetOnceSightState();
            }
        }

        /// <summary>
        /// Showing rebuilds the sight state from what is currently held; hiding sets the None
        /// weapon state directly on m_Sight.
        /// </summary>
        public void ShowSight(bool b)
        {
            if (b)
            {
                OnHandWeaponChanged();
            }
            else
            {
                m_Sight.SwitchWeaponState(UI_Sight.eWeaponState.None);

            }
        }

        /// <summary>
        /// The local speedDocument shadows the field and reaches it only through Move.
        /// Helper.Vector3Temp is a shared scratch vector, but Vector3 is a struct, so Move stores a
        /// copy and later reuse of the scratch does not change moveDirection.
        /// </summary>
        public void AdjustMove()
        {
            int speedDocument = Helper.MoveJoystickDirUnitToSpeedDocument(Target.MoveJoystickDirUnitHor, Target.MoveJoystickDirUnitVer);
            Helper.Vector3Temp.x = Helper.MoveJoystickDirValueFromUnit(Target.MoveJoystickDirUnitHor);
            Helper.Vector3Temp.y = 0.0f;
            Helper.Vector3Temp.z = Helper.MoveJoystickDirValueFromUnit(Target.MoveJoystickDirUnitVer);
            Move(speedDocument, Helper.Vector3Temp);
        }

        /// <summary>
        /// Codes 1 to 4 map to stand, squat, lie and jump, 10 boards the final plane when the scene
        /// manager has one, and 7 leaves the plane; any other code is ignored.
        /// </summary>
        public void DoRoleAction(int RoleAction)
        {
            if (RoleAction == 1)
            {
                Stand();
            }
            else if (RoleAction == 2)
            {
                Squat();
            }
            else if (RoleAction == 3)
            {
                Lying();
            }
            else if (RoleAction == 4)
            {
                Jump();
            }
            else if (RoleAction == 10)
            {
                if (SceneObjectManager.Inst.FinalPlane != null)
                {
                    Target.TakeOnPlane(SceneObjectManager.Inst.FinalPlane);

                }
            }
            else if (RoleAction == 7)
            {
                Target.TakeOffPlane();
            }
        }

        public void OnFixedUpdate(float deltaTime)
        {
            // The look target is raised by Helper's Y offset, while the unraised follow position
            // is passed alongside it with Helper's camera offset and distance.
            Vector3 pos = Target.CameraFollowTarget.position;
            pos.y += Helper.EyeFollowBattleUser_TargetPosOffsetY;
            Target.CalcuCameraFollow(pos, Target.CameraFollowTarget.position, Helper.EyeFollowBattleUser_CameraOffset, Helper.EyeFollowBattleUserDistance);
        }

        /// <summary>
        /// Three stages run in order and each later one calls RestLayer again, so the last matching
        /// stage wins: m_IntoGrenade forces layer 13, else a running weapon change uses
        /// m_WeaponActionLayer, else the current weapon's Action layer. Example: a held weapon with
        /// m_IntoGrenade set ends with only layers 1 and 13 at weight 1.
        /// </summary>
        public void OnMoveLayerWeightSet()
        {
            if (Target.m_CompEquip.CurWeapon != null)
            {
                NConfig.Item.Types.StItemTemplate m_SitItemTemp;

                if (Target.SwitchModel == -1)
                {
                    m_SitItemTemp = NConfig.ItemReader.ItemTemplate[Target.m_CompEquip.CurWeapon.ItemTemplateID];

                    RestLayer();

                    //奔跑状态同换弹动作同步
                    {
                        if (!Target.m_GrenadeStateForMoveSpeedChange)
                        {
                            Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 1);
                        }
                        else
                        {
                            Target.animatorController.SetLayerWeight(13, 1);
                        }
                    }
                }
                else
                {
                    // While SwitchModel is not -1, the weapon layer is set only during a running
                    // weapon change, and the next stage runs under the same flag and replaces it
                    // with m_WeaponActionLayer.
                    if (Target.m_AutoRunningChangeWeapon == true)//奔跑状态同换弹动作同步
                    {
                        m_SitItemTemp = NConfig.ItemReader.ItemTemplate[Target.m_CompEquip.CurWeapon.ItemTemplateID];

                        RestLayer();

                        if (!Target.m_GrenadeStateForMoveSpeedChange)
                        {
                            Target.animatorController.SetLayerWeight(m_SitItemTemp.Action, 1);
                        }
                        else
                        {
                            Target.animatorController.SetLayerWeight(13, 1);
                        }
                    }
                }
            }//叠加奔跑状态的动作
            if (Target.m_AutoRunningChangeWeapon == true)
            {
                RestLayer();

                if (!Target.m_GrenadeStateForMoveSpeedChange)
                {
                    // An m_WeaponActionLayer of -1 leaves only layer 1 active after RestLayer,
                    // unless the grenade stage below runs.
                    if (Target.m_WeaponActionLayer != -1)
                    {
                        Target.animatorController.SetLayerWeight(Target.m_WeaponActionLayer, 1);
                    }
                }
                else
                {
                    Target.animatorController.SetLayerWeight(13, 1);
                }
            }

            if (Target.m_IntoGrenade)
            {
                RestLayer();
                Target.animatorController.SetLayerWeight(13, 1);
            }
        }
    }
}
