/*
 * Wraps a progress bar used as a countdown. startTime tweens it from 0 to 100 over the given
 * seconds; the change handler shows the seconds left and, at 100, hides the bar and runs the
 * stored callback. The newest constructor sets the static inst and Disposed clears it, so the
 * static calls do nothing while it is null.
 */
using FairyGUI;
using NEventSystem;
using NUILogic;
using UnityEngine;
using static BattleToClient;

namespace NUIInternal
{
    public class UI_timer : FairyGUI.EventDispatcher
    {
        private NUIExport.hudBattlePVP1.UI_timer m_data;
        float m_time;

        public UI_timer(NUIExport.hudBattlePVP1.UI_timer data)
        {
            m_data = data;
            m_data.visible = false;
            m_data.onChanged.Add(onchange);
            UI_timer.inst = this;
            UI.AddListener(OnEvent);
        }

        private void onchange(EventContext context)
        {
            // Remaining time is (100 - value) / 100 * m_time, so m_time 5 and value 40 show 3.0s.
            m_data.m_time.text = string.Format("{0:F1}s", (100 - (double)context.data) / 100 * m_time);
            if (((double)context.data) == 100)
            {
                m_data.visible = false;
                if (m_callBack != null)
                {
                    delegate_void_void cb = m_callBack;
                    // The callback is cleared before it runs, so it runs at most once per start.
                    m_callBack = null;
                    cb();
                }
            }
        }

        delegate_void_void m_callBack;

        public void __statTime(float time, delegate_void_void callback)
        {
            m_callBack = callback;
            m_time = time;
            m_data.value = 0;
            m_data.visible = true;
            m_data.TweenValue(100, time);
        }

        /// <summary>
        /// Clearing the callback first means a stopped countdown will not call it.
        /// </summary>
        public void __stop()
        {
            m_callBack = null;
            m_data.TweenValue(0, 0);
            m_data.visible = false;
        }

        public static void startTime(float time, delegate_void_void callback)
        {
            if (inst == null)
                return;
            inst.__statTime(time, callback);
        }
        public static void stopTime()
        {
            if (inst == null)
                return;
            inst.__stop();
        }
        public static UI_timer inst;

        public void Disposed()
        {
            UI.DelListener(OnEvent);
            inst = null;
        }
        private void OnEvent(EventKey key, params object[] event_data)
        {

        }
    }
}
