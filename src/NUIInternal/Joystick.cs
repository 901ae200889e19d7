using FairyGUI;
using UnityEngine;

namespace NUIInternal
{
    /// <summary>
    /// A touch stick on m_touchArea. RelativeCenter: OnMove carries the finger's offset from the
    /// stick's centre as (x, 0, z), x to the right and z up, at most 1 long at the stick's radius;
    /// within m_accelerate_deviation degrees of straight up it points straight up. MoveDelta:
    /// OnMove carries the finger's move since the last one, in pixels. OnEnd when the finger lifts.
    /// </summary>
    public class Joystick : EventDispatcher
    {
        public JoystickData m_dataJoystick;
        public EventListener OnMove { get; private set; }
        public EventListener OnEnd { get; private set; }

        private int m_touchId = -1;
        private Vector2 m_center;
        private Vector2 m_lastPos;
        private Vector3 m_value;
        private Vector2 m_btnOrigin;

        public Joystick(JoystickData data)
        {
            m_dataJoystick = data;
            OnMove = new EventListener(this, "onMove");
            OnEnd = new EventListener(this, "onEnd");
            if (data.m_btnJoystickMove != null)
            {
                m_btnOrigin = data.m_btnJoystickMove.xy;
            }
            data.m_touchArea.onTouchBegin.Add(OnTouchDown);
        }

        /// <summary>
        /// Also called by buttons whose touches drive this stick.
        /// </summary>
        public void OnTouchDown(EventContext context)
        {
            if (m_touchId != -1)
            {
                return;
            }
            InputEvent evt = (InputEvent)context.data;
            m_touchId = evt.touchId;
            m_lastPos = new Vector2(evt.x, evt.y);
            GButton btn = m_dataJoystick.m_btnJoystickMove;
            // A moving stick is centred where the finger lands, a fixed one stays in its place.
            m_center = btn == null || m_dataJoystick.m_btnCanMove
                ? m_lastPos
                : btn.LocalToGlobal(new Vector2(btn.width / 2, btn.height / 2));
            Stage.inst.onTouchMove.Add(OnTouchMove);
            Stage.inst.onTouchEnd.Add(OnTouchUp);
        }

        public void OnTouchUp(EventContext context)
        {
            if (m_touchId != -1 && ((InputEvent)context.data).touchId == m_touchId)
            {
                TouchForceStop();
            }
        }

        private void OnTouchMove(EventContext context)
        {
            InputEvent evt = (InputEvent)context.data;
            if (evt.touchId != m_touchId)
            {
                return;
            }
            Vector2 pos = new Vector2(evt.x, evt.y);
            if (m_dataJoystick.m_mode == JoystickData.EJoystickMode.MoveDelta)
            {
                Vector2 delta = pos - m_lastPos;
                m_lastPos = pos;
                OnMove.Call(new Vector3(delta.x, 0, -delta.y));
                return;
            }
            m_lastPos = pos;
            UpdateDeviation();
        }

        /// <summary>
        /// Sends the stick's value again when it changed, also when only m_accelerate_deviation did.
        /// </summary>
        public void UpdateDeviation()
        {
            if (m_touchId == -1 || m_dataJoystick.m_mode != JoystickData.EJoystickMode.RelativeCenter)
            {
                return;
            }
            float radius = m_dataJoystick.m_max_radius > 0 ? m_dataJoystick.m_max_radius : m_dataJoystick.m_radius;
            Vector2 offset = m_lastPos - m_center;
            if (offset.magnitude > radius)
            {
                offset = offset.normalized * radius;
            }
            if (m_dataJoystick.m_btnJoystickMove != null)
            {
                m_dataJoystick.m_btnJoystickMove.xy = m_btnOrigin + offset;
            }
            if (m_dataJoystick.m_imgJoystickArrow != null)
            {
                m_dataJoystick.m_imgJoystickArrow.rotation = Mathf.Atan2(offset.x, -offset.y) * Mathf.Rad2Deg;
            }
            Vector3 value = new Vector3(offset.x / radius, 0, -offset.y / radius);
            if (value.z > 0 && Vector3.Angle(value, Vector3.forward) <= m_dataJoystick.m_accelerate_deviation)
            {
                value = new Vector3(0, 0, value.magnitude);
            }
            if (value != m_value)
            {
                m_value = value;
                OnMove.Call(value);
            }
        }

        /// <summary>
        /// Ends the touch as if the finger had lifted.
        /// </summary>
        public void TouchForceStop()
        {
            if (m_touchId == -1)
            {
                return;
            }
            m_touchId = -1;
            m_value = Vector3.zero;
            Stage.inst.onTouchMove.Remove(OnTouchMove);
            Stage.inst.onTouchEnd.Remove(OnTouchUp);
            if (m_dataJoystick.m_btnJoystickMove != null)
            {
                m_dataJoystick.m_btnJoystickMove.xy = m_btnOrigin;
            }
            OnEnd.Call();
        }
    }
}
