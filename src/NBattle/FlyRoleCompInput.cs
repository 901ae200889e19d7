/*
 * Drives a character's flight after leaving the plane. AdjustMove turns joystick input into a
 * pitch (RoleRotateX) that is kept at or below 0 and a speed level from 0 to 100. OnFixedUpdate
 * reads the pitch, speed level and parachute status last stored by AdjustMove to steer, move and
 * place the follow camera. Until OnLeavePlane sets the fall flag, only the camera is placed, at
 * the plane distance. Limits and speeds come from NConfig.PlaneReader.Const, using phase 1 values
 * before the parachute opens and phase 2 values after. Only the local role computes velocity from
 * input; other roles move by their synced speed.
 */
using UnityEngine;


namespace NBattle
{
    /// <summary>
    /// 飞机上的角色控制
    /// (飞行器的状态是分为上升下降以及拉起速度的)
    /// </summary>
    public class FlyRoleCompInput
    {
        private bool m_Enable = true;
        public bool Enable {
            get { return m_Enable; }
            set {
                m_Enable = value;
            }
        }

        /// <summary>
        /// x方向的角度
        /// </summary>
        public float RoleRotateX {
            get;
            private set;
        }
        /// <summary>
        /// 玩家左右移动方向(抖动方向)
        /// </summary>
        public float PlayerMoveHor {
            get;
            private set;
        }

        /// <summary>
        /// 目标
        /// </summary>
        public SceneObjectCharacter Target {
            get;
            private set;
        }

        public FlyRoleCompInput(SceneObjectCharacter target)
        {
            Target = target;
        }


        private bool EulerWorldChanged;

        /// <summary>
        /// 打开伞后的坠落时间
        /// </summary>
		private float TimeSinceOpenParachute;

		public int ParachuteStatus { get; private set; } // 降落伞状态 1为打开 0为未打开
        /// <summary>
        /// Set by OnLeavePlane and never cleared in this class. It gates steering, motion and the
        /// fall camera distances.
        /// </summary>
        private bool m_fall;
        public void OnLeavePlane()
        {
            m_fall = true;
        }

        /// <summary>
        /// Pitch as a percentage of the phase's maximum acceleration angle, made positive and
        /// capped at 100. Written by AdjustMove and read by OnFixedUpdate.
        /// </summary>
        int SpeedLevel;

		public void AdjustMove() {
			// A Pose of 5 maps to status 1. OpenPA runs only on the change from 0 to 1, so it is
			// called once per opening.
			int para = Target.Pose == 5 ? 1 : 0;
			if(ParachuteStatus != para) {
				ParachuteStatus = para;
				if(para == 1) {
					Target.OpenPA();
				}
			}


            PlayerMoveHor = Helper.MoveJoystickDirValueFromUnit(Target.MoveJoystickDirUnitHor);

            //这是包含x的冗余加速跟减速
            float adjustRight = Helper.MoveJoystickDirValueFromUnit(Target.MoveJoystickDirUnitVer);
            // Vertical stick input accumulates into the pitch on each call rather than replacing
            // it.
            RoleRotateX += adjustRight;
            if (Target.MoveJoystickDirUnitVer != 0)
            {
                //减速上升
                if (ParachuteStatus == 0)
                {
                    // The eye angle X is mapped from 0..360 to -180..180 and then negated, e.g.
                    // 350 becomes -10 and then 10. The pitch is then clamped between a config
                    // bound, or this value, and 0.
                    float absoluetMinAngle = Target.EyeFieldAngleX;
                    if (absoluetMinAngle > 180)
                        absoluetMinAngle -= 360;
                    absoluetMinAngle *= -1;
                    //计算已达到的角度与相机角度的加减，表示这部分角度不可以进行加减
                    if (absoluetMinAngle > NConfig.PlaneReader.Const.FlyPhase1DefAngle)
                        RoleRotateX = Mathf.Clamp(RoleRotateX, NConfig.PlaneReader.Const.FlyPhase1DefAngle, 0);
                    else if(absoluetMinAngle < NConfig.PlaneReader.Const.FlyPhase1MaxAngle)
                        RoleRotateX = Mathf.Clamp(RoleRotateX, NConfig.PlaneReader.Const.FlyPhase1MaxAngle, 0);
                    else
                    RoleRotateX = Mathf.Clamp(RoleRotateX, absoluetMinAngle, 0);
                }
                //直线下降
                else
                {
                    RoleRotateX = Mathf.Clamp(RoleRotateX, NConfig.PlaneReader.Const.FlyPhase2MaxAngle, 0);
                }
            }
            else if (RoleRotateX != 0)
            {
                // With the stick released, the pitch eases back toward 0 by 10% of the remaining
                // gap per call, e.g. -20 becomes -18.
                RoleRotateX = Mathf.Lerp(RoleRotateX, 0, 0.1f);
            }

            if (ParachuteStatus == 0)
            {
                RoleRotateX = Mathf.Clamp(RoleRotateX, NConfig.PlaneReader.Const.FlyPhase1MaxAngle, 0);
                // Example: a pitch of -30 with a maximum acceleration angle of 60 gives -50, which
                // the absolute value below turns into 50.
                SpeedLevel = (int)(100 * RoleRotateX / NConfig.PlaneReader.Const.FlyPhase1MaxAccAngle);
            }
            else
            {
                RoleRotateX = Mathf.Clamp(RoleRotateX, NConfig.PlaneReader.Const.FlyPhase2MaxAngle, 0);
                SpeedLevel = (int)(100 * RoleRotateX / NConfig.PlaneReader.Const.FlyPhase2MaxAccAngle);
            }

            SpeedLevel = Mathf.Abs(SpeedLevel);
            if (SpeedLevel > 100)
                SpeedLevel = 100;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void OnFixedUpdate(float deltaTime)
        {
			if (!Enable) return;
			if(m_fall) {
				// Target orientation uses the negated pitch and the eye yaw. The body moves only
				// 3% of the way toward it per step, so it turns smoothly.
				Quaternion rotation = Quaternion.Euler(-RoleRotateX, Target.EyeFieldAngleY, 0);

				if(ParachuteStatus == 1) {
					// The yaw gap between eye and body is wrapped to -180..180, e.g. 350 minus 10
					// is 340, which becomes -20.
					float deltaAngle = Target.EyeFieldAngleY - Target.Rotation.eulerAngles.y;
					if(deltaAngle > 180) {
						deltaAngle -= 360;
					} else if(deltaAngle < -180) {
						deltaAngle += 360;
					}

					// The turn value reduces to deltaAngle/90 + PlayerMoveHor, e.g. a 45 degree
					// gap with the stick centred gives 0.5. Without the parachute it is 2 ×
					// PlayerMoveHor.
					Target.DiveFly(false, (float)SpeedLevel / (float)NConfig.PlaneReader.Const.FlyMaxControlSpeedLevel, (deltaAngle / 90 / 2 + PlayerMoveHor / 1 / 2) * 2);
				} else {
					Target.DiveFly(false, (float)SpeedLevel / (float)NConfig.PlaneReader.Const.FlyMaxControlSpeedLevel, (PlayerMoveHor / 1) * 2);
				}
				Target.Rotation = Quaternion.Lerp(Target.Rotation, rotation, 0.03f);
			}

            Vector3 eyePosition = Target.Position;
            float distance = 0;
            if (m_fall)
            {
                if (ParachuteStatus == 0)
                {
                    eyePosition.y += NConfig.PlaneReader.Const.EyeFollowFlyUserOffsetPhase1 / 100f;
                    distance = NConfig.PlaneReader.Const.EyeFollowFlyUserDistancePhase1;
                }
                else
                {
                    eyePosition.y += NConfig.PlaneReader.Const.EyeFollowFlyUserOffsetPhase2 / 100f;
                    // The camera distance moves linearly from the phase 1 value to the phase 2
                    // value over the change time divided by 1000. Example: with a change time of
                    // 2000 and 1.0 accumulated, it is halfway, so distances 10 and 6 give 8.
                    TimeSinceOpenParachute += deltaTime;
                    if (TimeSinceOpenParachute < NConfig.PlaneReader.Const.EyeFollowFlyUserDistanceChangeTime / 1000f)
                    {
                        distance = NConfig.PlaneReader.Const.EyeFollowFlyUserDistancePhase1 +
                        ((NConfig.PlaneReader.Const.EyeFollowFlyUserDistancePhase2 - NConfig.PlaneReader.Const.EyeFollowFlyUserDistancePhase1) *
                        TimeSinceOpenParachute / (NConfig.PlaneReader.Const.EyeFollowFlyUserDistanceChangeTime / 1000f)); ;
                    }
                    else
                    {
                        distance = NConfig.PlaneReader.Const.EyeFollowFlyUserDistancePhase2;
                    }
                }
            }
            else
            {
                distance = NConfig.PlaneReader.Const.EyeFollowPlaneDistance;
            }

            //玩家只进行操作，运动的其他对象则是通过位置变化来同步坐标
			if (m_fall)
			{
				if (Target.IsLocalRole)
				{
					//根据转向精度计算运动加成(现在用客户端曾经处理的方式）
					float accFactor = (float)SpeedLevel / NConfig.PlaneReader.Const.FlyMaxControlSpeedLevel;
					//这个得要先进性填赋值
					Target.m_CompMotor.movement.maxHorizontalSpeed = NConfig.PlaneReader.Const.FlyPhase1XZSpeed;
					if (ParachuteStatus == 0)
					{
						// The vertical part comes only from the y of forward, since x and z are
						// zeroed. The horizontal parts keep only the xz of forward, scaled by
						// accFactor, and of right, scaled by PlayerMoveHor.
						Vector3 yVector = Target.transform.forward * NConfig.PlaneReader.Const.FlyPhase1FrontBackYSpeed * accFactor;
                        float tempValue = yVector.z = yVector.x = 0;
                        Vector3 xzvector1 = Target.transform.forward * NConfig.PlaneReader.Const.FlyPhase1FrontBackXZSpeedFactor * accFactor;
						xzvector1.y = 0;
						Vector3 xzvector2 = Target.transform.right * PlayerMoveHor * NConfig.PlaneReader.Const.FlyPhase1LeftRightXZSpeedFactor;
						xzvector2.y = 0;
						Target.UpdateMoveSpeedVectorFactor(yVector + xzvector1 + xzvector2);
						// Fall speed limit is the default minus the vertical part, capped at the
						// phase maximum. Example: a default of 50 and yVector.y of -10 give 60,
						// which is cut to 55 if 55 is the maximum.
						Target.m_CompMotor.movement.maxFallSpeed = NConfig.PlaneReader.Const.FlyPhase1DefYSpeed - yVector.y;
						if (Target.m_CompMotor.movement.maxFallSpeed > NConfig.PlaneReader.Const.FlyPhase1MaxYSpeed)
							Target.m_CompMotor.movement.maxFallSpeed = NConfig.PlaneReader.Const.FlyPhase1MaxYSpeed;
					}
					else
					{
						// Phase 2 overrides the horizontal limit assigned just before the branch.
						Target.m_CompMotor.movement.maxHorizontalSpeed = NConfig.PlaneReader.Const.FlyPhase2XZSpeed;
						Vector3 yVector = Target.transform.forward * NConfig.PlaneReader.Const.FlyPhase2FrontBackYSpeed * accFactor;
                        float tempValue = yVector.z = yVector.x = 0;
                        Vector3 xzvector1 = Target.transform.forward * NConfig.PlaneReader.Const.FlyPhase2FrontBackXZSpeedFactor * accFactor;
						xzvector1.y = 0;
						Vector3 xzvector2 = Target.transform.right * PlayerMoveHor * NConfig.PlaneReader.Const.FlyPhase2LeftRightXZSpeedFactor;
						xzvector2.y = 0;
						Target.UpdateMoveSpeedVectorFactor(yVector + xzvector1 + xzvector2);
						Target.m_CompMotor.movement.maxFallSpeed = NConfig.PlaneReader.Const.FlyPhase2DefYSpeed - yVector.y;
						if (Target.m_CompMotor.movement.maxFallSpeed > NConfig.PlaneReader.Const.FlyPhase2MaxYSpeed)
							Target.m_CompMotor.movement.maxFallSpeed = NConfig.PlaneReader.Const.FlyPhase2MaxYSpeed;
					}
					// The motor turns the combined factor into velocity, which is then stored back
					// as the target's move speed.
					Target.m_CompMotor.UpdateWithMoveSpeedVectorFactor(Target.MoveSpeedVectorFactor, deltaTime);
					Target.UpdateMoveSpeed(Target.m_CompMotor.movement.velocity);
				}else
                {
                    // Remote roles are moved by the synced MoveSpeed in their entity data instead
                    // of by input.
                    Target.m_CompMotor.UpdateWithVelocity(Target.GetEntityData().MoveSpeed, deltaTime,false);
                }
			}

            // Runs on every enabled step, including while still aboard, so the camera follows the
            // raised eye point at the chosen distance.
            Target.CalcuCameraFollow(eyePosition, eyePosition, Helper.Vector3Zero, distance);
        }
	}
}
