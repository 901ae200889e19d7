using System.Collections.Generic;

namespace WelvoLor
{
    /// <summary>
    /// A pool of reusable objects made by a factory: `initial` are made up front and `grow` more
    /// whenever it runs dry, without limit. Safe to use from several threads.
    /// </summary>
    public class ObjectCacheManager
    {
        readonly AllocCacheObject m_Factory;
        readonly int m_Grow;
        readonly Stack<ICacheObjectType> m_Free = new Stack<ICacheObjectType>();

        public ObjectCacheManager(string name, AllocCacheObject factory, int initial, int grow)
        {
            m_Factory = factory;
            m_Grow = grow < 1 ? 1 : grow;
            Fill(initial);
        }

        void Fill(int count)
        {
            for (int i = 0; i < count; ++i)
            {
                m_Free.Push(m_Factory());
            }
        }

        public ICacheObjectType Alloc()
        {
            lock (m_Free)
            {
                if (m_Free.Count == 0)
                {
                    Fill(m_Grow);
                }
                return m_Free.Pop();
            }
        }

        public void Collect(ICacheObjectType obj)
        {
            lock (m_Free)
            {
                m_Free.Push(obj);
            }
        }
    }
}
