/*
 * Turns a look-around button into a joystick that swings the local player's camera offset,
 * CameraAltQuaternion, while it is dragged and eases it back to zero after release. Setup_AfterAdd
 * builds a fixed-centre joystick of radius 60, hooks its move and end callbacks, and registers a
 * UI listener and a fixed-update callback, both of which Dispose removes. Per frame, OnUpdate
 * force-stops the joystick while the fire button is held and recomputes the camera follow while it
 * is touched. OnFixedUpdate runs the ease-back. UserInputManager.AltCameraState is true from the
 * first move until the ease-back finishes.
 */
namespace NUIExport.hudBattlePVP1
{
    using FairyGUI;
    using FairyGUI.Utils;
    using NBattle;
    using NFramework;
    using NMessage;
    using NUIInternal;
    using UnityEngine;

    public class UI_btnSeeyou : GButton
    {
        public GImage m_BG;
        public UI_seeyoubtn m_btn;

        public const string URL = "ui://d39c1qv4jutzb4";
        /// <summary>
        /// m_tmp1V3 is the offset each drag starts from; m_tmp2V3 is the offset reached in the
        /// current drag.
        /// </summary>
        private Vector3 m_tmp1V3 = Vector3.zero;
        private Vector3 m_tmp2V3 = Vector3.zero;

        private Joystick m_Joystick;

        public Joystick BtnSeeJoystick
        {
            get
            {
                return m_Joystick;
            }
        }

        /// <summary>
        /// m_reset is true while the offset is easing back; m_touch is true between a move and the
        /// end of a drag.
        /// </summary>
        private bool m_reset = false;
        private bool m_touch = false;

        /// <summary>
        /// Set from outside; while true, every frame cancels any joystick drag.
        /// </summary>
        public bool isFireBtnDown = false;

        private static bool alt;

        public bool isTounch
        {
            get { return m_touch; }
        }

        public override void Setup_AfterAdd(XML xml)
        {
            base.Setup_AfterAdd(xml);

            JoystickData data = new JoystickData()
            {
                m_touchArea = this,
                m_btnJoystickMove = m_btn,
                m_imgJoystickMove = m_btn.m_FG,
                m_imgJoystickCenter = m_BG,
                m_btnCanMove = false,
                m_accelerate_deviation = 0,
                m_radiusCorrecting = false,
                m_max_radius = 60,
                m_mode = JoystickData.EJoystickMode.RelativeCenter,
                m_left = false
            };

            // 实例化
            m_Joystick = new Joystick(data);
            m_Joystick.OnMove.Add(OnJoystickMove);
            m_Joystick.OnEnd.Add(OnJoystickEnd);

            ShowUI();
            UserInputManager.AltCameraState = false;
            NEventSystem.UI.AddListener(OnEvent);

            TimeManager.AddFixedUpdate(OnFixedUpdate);
        }

        public override void Dispose()
        {
            base.Dispose();
            TimeManager.RemoveFixedUpdate(OnFixedUpdate);
            NEventSystem.UI.DelListener(OnEvent);
        }

        private void OnEvent(EventKey key, params object[] event_data)
        {
            if (key.Equal(EventKeyUI.RefreshEquipItem))
            {
            }
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            if (isFireBtnDown)
            {
                BtnSeeJoystick.TouchForceStop();
            }

            if (m_touch)
            {
                resetCameraPos();
            }
        }

        private void OnFixedUpdate(float deltaTime)
        {
            if (m_reset)
            {
                // Each fixed step moves 30% of the way to zero, for example (10,0,0) to (7,0,0) to
                // (4.9,0,0).
                Vector3 newV3 = Vector3.Lerp(m_tmp1V3, Vector3.zero, 0.3f);
                SceneObjectManager.LocalPlayer.CameraAltQuaternion = newV3;
                resetCameraPos();
                // Unity's Vector3 == compares within a small tolerance, so easing stops once a
                // step no longer changes the offset noticeably, and then the alt-camera state is
                // cleared.
                if (m_tmp1V3 == newV3)
                {
                    m_reset = false;
                    UserInputManager.AltCameraState = false;
                }
                else
                {
                    m_tmp1V3 = newV3;
                }
            }
        }

        public void ShowUI()
        {
        }

        private void OnJoystickMove(EventContext context)
        {
            // A move during the ease-back cancels it, so the new drag starts from the partly eased
            // m_tmp1V3.
            m_reset = false;
            m_touch = true;

            UserInputManager.AltCameraState = true;
            Vector3 dir = (Vector3)context.data;

            // Joystick x drives the offset's y and joystick z drives its negated x. The gain is 30
            // × (0.1 + Alt/100 × 6): Alt 0 gives 3 per unit of direction, and Alt 50 gives 93.
            m_tmp2V3 = m_tmp1V3 + new Vector3(-dir.z, dir.x, 0) * 30 * (0.1f + SettingData.settingData.Alt / 100f * (2.0f * 3.0f));
            SceneObjectManager.LocalPlayer.CameraAltQuaternion = m_tmp2V3;
        }

        private void OnJoystickEnd()
        {
            // Release commits the drag's offset as the new base and hands it to OnFixedUpdate to
            // ease back.
            m_tmp1V3 = m_tmp2V3;
            m_reset = true;
            m_touch = false;
        }

        private void resetCameraPos()
        {
            // While flying the camera follow is left alone; otherwise it is recomputed from the
            // follow target raised by the configured Y offset.
            if (UserInputManager.isFly())
            {
            }
            else
            {
                Vector3 posTarget = SceneObjectManager.LocalPlayer.CameraFollowTarget.position;
                posTarget.y += Helper.EyeFollowBattleUser_TargetPosOffsetY;
                SceneObjectManager.LocalPlayer.CalcuCameraFollow(posTarget, SceneObjectManager.LocalPlayer.CameraFollowTarget.position,
                    Helper.EyeFollowBattleUser_CameraOffset, Helper.EyeFollowBattleUserDistance);
            }
        }

        public static UI_btnSeeyou CreateInstance()
        {
            // Builds component "btnSeeyou" from package "hudBattlePVP1" and casts it to this
            // class.
            return (UI_btnSeeyou)UIPackage.CreateObject("hudBattlePVP1", "btnSeeyou");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_BG = (GImage)GetChild("BG");
            m_btn = (UI_seeyoubtn)GetChild("btn");
        }
    }
}
