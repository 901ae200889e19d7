/*
 * Static front for UI events. It owns one InternalEventSystem sized by EventKeyUI.KeyCount and
 * forwards add, remove and trigger calls to it; Trigger takes only EventKeyUI keys.
 */
namespace NEventSystem
{
    public static class UI
    {
        private static InternalEventSystem m_EventSystem;

        static UI()
        {
            m_EventSystem = new InternalEventSystem(EventKeyUI.KeyCount);
        }

        public static void AddListener(OnEvent event_listener)
        {
            m_EventSystem.AddListener(event_listener);
        }

        public static void DelListener(OnEvent event_listener)
        {
            m_EventSystem.DelListener(event_listener);
        }

        public static void Trigger(EventKeyUI key, params object[] event_data)
        {
            m_EventSystem.Trigger(key, event_data);
        }
    }
}
