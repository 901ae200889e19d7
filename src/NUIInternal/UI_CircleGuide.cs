/*
 * Shows a 3D arrow under the battle camera and a distance label that guide the local player back
 * to the safe circle while they are outside it. The arrow appears only when four inputs line up:
 * the setting is on, TakeOffPlaneStatus 5 has arrived, the last "CircleShow" message (sent by
 * UI_CircleBar) was true, and the player is not aiming. These inputs arrive through OnEvent and
 * CircleShowEvent. OnUpdate does the geometry on the ground plane. It disposes the guide once the
 * player is dead or the circle radius has reached zero, which also removes both listeners.
 */
namespace NUIInternal
{
    using FairyGUI;
    using NBattle;
    using NConfig;
    using NMessage;
    using UnityEngine;
    using Object = UnityEngine.Object;

    public class UI_CircleGuide : EventDispatcher
    {
        /// <summary>
        /// 圈外距离文本
        /// </summary>
        private GTextField m_CircleDis;

        private bool isSettingActive;
        private bool isTakeOff;
        private bool isCricleShow;
        private bool isGunAim;
        private bool isCircleOver;
        /// <summary>
        /// 方向指引prefab
        /// </summary>
        private GameObject GuideArrow;
        /// <summary>
        /// 生成的方向指引
        /// </summary>
        private GameObject GuideArrowClone;
        private Vector3 worldeulurAngle;

        public UI_CircleGuide(GTextField m_CircleDis,bool isSetting = true)
        {
            this.m_CircleDis = m_CircleDis;
            isSettingActive = isSetting;
            isTakeOff = false;
            isCricleShow = false;
            isCircleOver = false;
            // Centres the label, then moves it 90 left and 40 up from the centre.
            m_CircleDis.SetPivot(0.5f, 0.5f);
            m_CircleDis.Center();
            Vector2 circleDisPos = m_CircleDis.xy;
            circleDisPos.y -= 40;
            circleDisPos.x -= 90;
            m_CircleDis.xy = circleDisPos;
            NEventSystem.UI.AddListener(OnEvent);
            MessageCenter.AddMsgListener("CircleShow", CircleShowEvent);
            // 加载方向指引ptefab
            if(!GuideArrow)
            {
                GuideArrow = Resources.Load<GameObject>("Prefab/Effects/changjing_output/zhiyinjiantou_duquan");
            }
        }

        private void SetSetting(bool isSetting)
        {
            isSettingActive = isSetting;
        }

        /// <summary>
        /// The clone is made once and parented to the battle camera at a fixed local offset so it
        /// stays in view. It starts hidden, and OnUpdate decides when to show it.
        /// </summary>
        private void InitCircelGuide()
        {
            // 实例方向指引并0位置加载到相机下
            if(!GuideArrowClone)
            {
                GuideArrowClone = GameObject.Instantiate(GuideArrow);
                GuideArrowClone.transform.position = SceneObjectManager.LocalPlayer.transform.position;
                GuideArrowClone.transform.SetParent(NCamera.BattleMainCamera.inst.Camera.transform);
                GuideArrowClone.transform.localPosition = new Vector3(-0.238f, 0.2f, 2f);
            }
            worldeulurAngle = new Vector3(0, 0, 0);
            GuideArrowClone.SetActive(false);
        }

        public void OnUpdate()
        {
            // When any gate fails, the arrow and label are hidden without disposing, so they come
            // back once the gate passes.
            if(!isSettingActive|| !isTakeOff || !isCricleShow || isGunAim)
            {
                if (GuideArrowClone && GuideArrowClone.activeSelf)
                {
                    GuideArrowClone.SetActive(false);
                    m_CircleDis.visible = false;
                }
                return;
            }
            // isCircleOver is set further down when the radius is zero or less, so teardown
            // happens on the following call.
            if(SceneObjectManager.LocalPlayer.IsDead || isCircleOver)
            {
                Dispose();
                return;
            }
            // World x and z form the 2D plane that is compared with SecurityCircle's world_pos.
            Vector2 vLocalPlayerPos = new Vector2(SceneObjectManager.LocalPlayer.transform.position.x,SceneObjectManager.LocalPlayer.transform.position.z);

            Vector2 safePos = BattleInfo.SecurityCircle.world_pos;
            float radiusDis = BattleInfo.SecurityCircle.world_radius;
            Vector2 vIntersection = BattleInfo.SecurityCircleIntersection(safePos, vLocalPlayerPos, radiusDis);
            Vector2 vguideDir = vIntersection - vLocalPlayerPos;
            float centerDis = (safePos - vLocalPlayerPos).magnitude;
            // The sign is positive only when the player is farther from the centre than the
            // radius, that is, outside the circle.
            float value = Mathf.Sign(centerDis - radiusDis);
            float eulerAngleZ = 0f;
            if (radiusDis <= 0)
            {
                isCircleOver = true;
                WelvoLor.LogManager.LogWarningFormat("CircleisOVer");
                return;
            }
            // The arrow shows only when the player is outside and more than 1 unit from the circle
            // edge. The label truncates, so 57.8 becomes "57m".
            if (vguideDir.magnitude > 1 && value >0 && radiusDis>0)
            {

                if(!GuideArrowClone.activeSelf)
                {
                    GuideArrowClone.SetActive(true);
                    m_CircleDis.visible = true;
                }
                Vector3 localEulurAngle = SceneObjectManager.LocalPlayer.transform.forward;
                Vector2 newLocalEulurAngle = new Vector2(localEulurAngle.x,localEulurAngle.z);
                Vector2 newVguideDir = vguideDir;
                float angle = Vector2.SignedAngle(newLocalEulurAngle, newVguideDir);
                eulerAngleZ = -angle;
                m_CircleDis.text = string.Format("{0}m", (int)vguideDir.magnitude);
            }
            else if(GuideArrowClone.activeSelf)
            {
                GuideArrowClone.SetActive(false);
                m_CircleDis.visible = false;
            }
            Vector3 newSafePos = new Vector3(BattleInfo.SecurityCircle.world_pos.x, 0, BattleInfo.SecurityCircle.world_pos.y);
            Vector3 localPlayerPos = SceneObjectManager.LocalPlayer.Position;
            localPlayerPos.y = 0;
            // The world rotation points along the flat line from the player to the circle centre,
            // with y zeroed, overriding the camera parent's rotation. It is set on every call past
            // the gates, even while hidden.
            GuideArrowClone.transform.rotation = Quaternion.LookRotation((newSafePos - localPlayerPos).normalized);
        }

        public void Dispose()
        {
            if(GuideArrowClone)
            {
                GuideArrowClone.SetActive(false);
            }

            // The label is touched only if its display object still has a GameObject.
            if (m_CircleDis != null && m_CircleDis.displayObject.gameObject != null)
            {
                m_CircleDis.visible = false;
            }
            NEventSystem.UI.DelListener(OnEvent);
            MessageCenter.RemoveMsgListener("CircleShow", CircleShowEvent);
        }

        private void CircleShowEvent(KeyValuesUpdate kv)
        {
            isCricleShow = (bool)kv.Values;
        }

        private void GunAimState(bool isGunAim)
        {
            this.isGunAim = isGunAim;
        }

        private void OnEvent(EventKey key, params object[] event_data)
        {
            if (key.Equal(EventKeyUI.TakeOffPlaneStatus))
            {
                // Only status value 5 creates the arrow and opens the takeoff gate; other values
                // are ignored.
                if((int)event_data[0]== 5)
                {
                    InitCircelGuide();
                    isTakeOff = true;
                }                
            }
            else if (key.Equal(EventKeyUI.GunAimState))
            {
                GunAimState((bool)event_data[0]);
            }
            else if(key.Equal(EventKeyUI.SettingCircleGuide))
            {
                // The value goes through ToString and bool.Parse, so either a bool or a
                // "true"/"false" string works, and any other text throws FormatException.
                SetSetting(bool.Parse(event_data[0].ToString()));
            }
        }
    }
}
