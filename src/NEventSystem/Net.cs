/*
 * Static front for network events. It owns one InternalEventSystem sized by EventKeyNet.KeyCount
 * and forwards add, remove and trigger calls to it; Trigger takes only EventKeyNet keys.
 */
namespace NEventSystem
{
    public static class Net
    {
        private static InternalEventSystem m_EventSystem;

        static Net()
        {
            m_EventSystem = new InternalEventSystem(EventKeyNet.KeyCount);
        }

        public static void AddListener(OnEvent event_listener)
        {
            m_EventSystem.AddListener(event_listener);
        }

        public static void DelListener(OnEvent event_listener)
        {
            m_EventSystem.DelListener(event_listener);
        }

        public static void Trigger(EventKeyNet key, params object[] event_data)
        {
            m_EventSystem.Trigger(key, event_data);
        }
    }
}
