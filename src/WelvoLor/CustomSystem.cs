/*
 * Dispatches incoming custom messages to callbacks registered per command id. CustomSystem maps
 * each id to a pooled CustomResponse that holds that id's callbacks. OnResponse reads the id from
 * the message arguments and invokes every non-null callback for it in registration order. An entry
 * is created on the first registration for its id and returned to the pool only by Clear, so
 * unregistering the last callback leaves an empty entry behind.
 */
using System;
using System.Collections.Generic;

namespace WelvoLor
{
    internal class CustomResponse : ICacheObjectType
    {
        /// <summary>
        /// Shared pool that Alloc draws from and Collect returns to.
        /// </summary>
        private static ObjectCacheManager s_Cache;
        static CustomResponse()
        {
            s_Cache = new ObjectCacheManager("CustomResponse", () =>
            {
                return new CustomResponse();
            }, 8, 1);
        }

        private List<OnCustom> m_OnCustom = new List<OnCustom>();
        public static CustomResponse Alloc()
        {
            return s_Cache.Alloc() as CustomResponse;
        }

        public void Collect()
        {
            // Empties the callback list before handing the instance back, so the pooled object
            // keeps no references to old callbacks.
            m_OnCustom.Clear();
            s_Cache.Collect(this);
        }

        public void Add(OnCustom value)
        {
            // Registering the same delegate twice keeps one copy, so it fires once per message.
            if (!m_OnCustom.Contains(value))
            {
                m_OnCustom.Add(value);
            }
        }

        public void Remove(OnCustom value)
        {
            m_OnCustom.Remove(value);
        }

        public void OnResponse(VarList args)
        {
            for (int i = 0; i < m_OnCustom.Count; ++i)
            {
                if (m_OnCustom[i] != null)
                {
                    m_OnCustom[i].Invoke(args);
                }
            }
        }
    }

    public static class CustomSystem
    {
        private static Dictionary<int, CustomResponse> mCustoms;
        static CustomSystem()
        {
            mCustoms = new Dictionary<int, CustomResponse>(8);
        }

        public static void Clear()
        {
            foreach (var it in mCustoms)
            {
                it.Value.Collect();
            }
            mCustoms.Clear();
        }

        public static void OnResponse(VarList args)
        {
            // The command id sits in args at the index given by SCustomCmd.iCustomCmd; ids with no
            // entry are logged as a warning and dropped.
            int iCustomCmd = args.GetInt((int)SCustomCmd.iCustomCmd);
            CustomResponse curRes = null;
            if (mCustoms.TryGetValue(iCustomCmd, out curRes))
            {
                curRes.OnResponse(args);
            }
            else
            {
                LogManager.LogWarning("no response to custom iCustomCmd:", iCustomCmd, " args:\n", args);
            }
        }

        /// <summary>
        /// 注册协议代理
        /// </summary>
        public static void RegistCustomCallback(int iCustomCmd, OnCustom fnCallback)
        {
            if (!mCustoms.ContainsKey(iCustomCmd))
            {
                mCustoms[iCustomCmd] = CustomResponse.Alloc();
            }

            mCustoms[iCustomCmd].Add(fnCallback);
        }

        /// <summary>
        /// 反注册协议代理
        /// </summary>
        public static void UnRegistCustomCallback(int iCustomCmd,OnCustom fnCallback)
        {
            if (mCustoms.ContainsKey(iCustomCmd))
            {
                mCustoms[iCustomCmd].Remove(fnCallback);
            }
        }
    }
}
