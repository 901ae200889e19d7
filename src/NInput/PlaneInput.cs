/*
 * Drives the local character from boarding a plane to landing through a Phase counter: 0 on board,
 * 1 after leaving the plane, 2 when the ground is near, 3 once landed. Apply runs each fixed step
 * and advances the phase from altitude and motor ground checks. It also forwards the joystick and
 * camera rotation and ticks the sync data. Upload sends the sync data and, from phase 3 on, drops
 * fly input and makes the battle camera follow the character.
 */
namespace NInput {
    using NBattle;
    using NCamera;
    using NConfig;

    public class PlaneInput {
        public int Phase {
            get; private set;
        }

        private LocalSyncData m_Sync;
        private SceneObjectCharacter m_Target;
        private int m_ParachuteOpened = 0;
        private int m_FlyDownSpeedLevel = 0;
        private bool m_FlyDownSpeedUp = false;
        private int m_InAir = 0;
        private float m_AdditiveEyeFieldAngleY;
        private float m_AdditiveEyeFieldAngleX;
        private int m_MoveJoystickDirUnitHor;
        private int m_MoveJoystickDirUnitVer;
        public PlaneInput(SceneObjectCharacter target,LocalSyncData sync) {
            this.Phase = 0;
            this.m_Target = target;
            this.m_Sync = sync;
            m_AdditiveEyeFieldAngleY = m_AdditiveEyeFieldAngleX = 0;
        }

        public void OnEnterPlane() {
            m_Sync.UpdatePose((int)EPose.Plane);
            m_Sync.UpdateRoleAction((int)ERoleAction.EnterPlane);
        }

        public void OnPlayerLeavePlane() {
            Phase = 1;
            m_ParachuteOpened = 0;
            m_Sync.UpdatePose((int)EPose.FallParachuteOff);
            m_Sync.UpdateRoleAction(0);
        }

        /// <summary>
        /// Replaces the tracked character, so later ground and altitude checks use target.
        /// </summary>
        public void OpenParachute(SceneObjectCharacter target) {
            m_ParachuteOpened = 1;
            m_Target = target;
            m_Sync.UpdatePose((int)EPose.FallParachuteOn);
            m_Sync.UpdateRoleAction(0);
            UserInputManager.OnOpenParachute();
        }

        public void AddEyeRotate(float rotateX, float rotateY) {
            this.m_AdditiveEyeFieldAngleX += rotateX;
            this.m_AdditiveEyeFieldAngleY += rotateY;
        }
        public void Move(int MoveJoystickDirUnitHor, int MoveJoystickDirUnitVer) {
            this.m_MoveJoystickDirUnitHor = MoveJoystickDirUnitHor;
            this.m_MoveJoystickDirUnitVer = MoveJoystickDirUnitVer;
        }

        /// <summary>
        /// fixed update (same as battle target)
        /// </summary>
        /// <param name="deltaTime"></param>
        public void Apply(float deltaTime) {
            if (Phase == 1) {
                if (m_ParachuteOpened == 0) {
                    // Below MinOpenParachuteAltitude the parachute opens by itself, once, the same
                    // way OpenParachute does.
                    if (m_Target.Position.y < PlaneReader.Const.MinOpenParachuteAltitude) {
                        m_ParachuteOpened = 1;
                        m_Sync.UpdatePose((int)EPose.FallParachuteOn);
                        m_Sync.UpdateRoleAction(0);
                        UserInputManager.OnOpenParachute();
                    }
                }

                // m_InAir must first see the character off the ground before WillOnGround can end
                // phase 1, so a grounded start does not count as landing.
                if (m_InAir == 0) {
                    if (!m_Target.m_CompMotor.IsGrounded()) {
                        m_InAir = 1;
                    }
                } else if (m_InAir == 1) {
                    if (m_Target.m_CompMotor.WillOnGround()) {
                        Phase = 2;
                        BattleMainCamera.inst.Camera.farClipPlane = global::Helper.MainCameraFarClipNormal;
                    }
                }
            } else if (Phase == 2) {
                if (m_Target.m_CompMotor.IsGrounded()) {
                    Phase = 3;

                    // 到达地面，强制停止移动
                    m_Sync.UpdateMoveJoystickDir(0, 0);

                    // 着陆动作
                    m_Sync.UpdatePose((int)EPose.Stand);
                    m_Sync.UpdateRoleAction((int)ERoleAction.FlyDownLand);

                    UserInputManager.OnFlyLand();
                }
            }

            // From phase 3 on, the stored joystick is no longer forwarded, so the zero move set at
            // landing holds.
            if (Phase != 3) {
                m_Sync.UpdateMoveJoystickDir(this.m_MoveJoystickDirUnitHor, this.m_MoveJoystickDirUnitVer);
            }

            // Rotation goes to the character rather than the sync data, Y first, and is cleared
            // for the next step.
            m_Target.AddEyeRotate(this.m_AdditiveEyeFieldAngleY, this.m_AdditiveEyeFieldAngleX);

            m_Sync.OnFixedUpdate(deltaTime);

            m_AdditiveEyeFieldAngleY = m_AdditiveEyeFieldAngleX = 0;
        }

        public void Upload(float deltaTime) {
            m_Sync.Upload(deltaTime);
            // Runs on every Upload once phase 3 is reached, not just the first.
            if (Phase == 3) {
                //如果进入到第三阶段，就相当于飞行离开了,这时候就和飞行进行脱离，分离出去。
                UserInputManager.ClearFlyInput();

                BattleMainCamera.FollowBattleUser(m_Target);
            }
        }
    }
}
