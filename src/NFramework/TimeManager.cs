using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public delegate void delegate_void_void();

namespace NFramework
{
    public enum ELifeScope
    {
        Global,
        Scene,
    }

    public class TimerInfo
    {
        internal ELifeScope m_Scope;
        internal float m_Interval;
        internal int m_Count;
        internal float m_Elapsed;
        internal delegate_void_void m_Callback;

        public void Stop()
        {
            m_Count = 0;
        }
    }

    /// <summary>
    /// Timers, per-step callbacks and the local and server clocks; ticked by Application.
    /// </summary>
    public static class TimeManager
    {
        static readonly List<TimerInfo> m_Timers = new List<TimerInfo>();
        static readonly List<Action<float>> m_FixedUpdates = new List<Action<float>>();
        static readonly List<Action> m_LateUpdates = new List<Action>();
        static readonly List<Action> m_FrameEnds = new List<Action>();
        static readonly DateTime m_Start = DateTime.UtcNow;

        /// <summary>Local milliseconds since the start.</summary>
        public static int MiliSecondTimestamp { get { return (int)(DateTime.UtcNow - m_Start).TotalMilliseconds; } }

        /// <summary>Local Unix milliseconds, stamped at each fixed step.</summary>
        public static long LocalTimestampOnFixedUpdate { get; private set; } = LocalTimestamp;

        static long LocalTimestamp { get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); } }

        /// <summary>Server time minus local time, set by SyncTimestamp.</summary>
        public static long TimestampCorrectWithServer { get; set; }

        /// <summary>Round trip in milliseconds; -1 while unknown.</summary>
        public static long NetRTT { get; set; } = -1;

        static long m_LastServerTimestamp;

        public static long LocalTimestampCorrectWithServer { get { return LocalTimestamp + TimestampCorrectWithServer; } }

        public static long LocalTimestampOnFixedUpdateCorrectWithServer { get { return LocalTimestampOnFixedUpdate + TimestampCorrectWithServer; } }

        public static long ServerMiliSecondTimestamp { get { return LocalTimestampCorrectWithServer; } }

        public static long ServerSecondTimestamp { get { return ServerMiliSecondTimestamp / 1000; } }

        public static void OnSyncServerTime(long serverTimestamp)
        {
            m_LastServerTimestamp = serverTimestamp;
        }

        /// <summary>
        /// Calls back every interval seconds of real time, count times (-1: until stopped); interval 0 calls once a
        /// frame. Time.timeScale does not slow them: the death camera stops it and then waits on a timer. The flag
        /// is not read.
        /// </summary>
        public static TimerInfo AddTimer(ELifeScope scope, bool flag, float interval, int count, delegate_void_void callback)
        {
            TimerInfo timer = new TimerInfo { m_Scope = scope, m_Interval = interval, m_Count = count, m_Callback = callback };
            m_Timers.Add(timer);
            return timer;
        }

        public static void AddFixedUpdate(Action<float> callback)
        {
            m_FixedUpdates.Add(callback);
        }

        public static void RemoveFixedUpdate(Action<float> callback)
        {
            m_FixedUpdates.Remove(callback);
        }

        public static void AddLateUpdate(Action callback)
        {
            m_LateUpdates.Add(callback);
        }

        public static void DoAtFrameEnd(Action callback)
        {
            m_FrameEnds.Add(callback);
        }

        public static void AddCoroutine(IEnumerator routine)
        {
            Application.inst.StartCoroutine(routine);
        }

        /// <summary>The game left its scene: its timers and late updates end.</summary>
        public static void OnGameEnd()
        {
            m_Timers.RemoveAll(t => t.m_Scope == ELifeScope.Scene);
            m_LateUpdates.Clear();
        }

        /// <summary>A new start begins with no timers or callbacks.</summary>
        internal static void Clear()
        {
            m_Timers.Clear();
            m_FixedUpdates.Clear();
            m_LateUpdates.Clear();
            m_FrameEnds.Clear();
        }

        internal static void FixedUpdate()
        {
            LocalTimestampOnFixedUpdate = LocalTimestamp;
            foreach (Action<float> callback in m_FixedUpdates.ToArray())
            {
                callback(Time.fixedDeltaTime);
            }
        }

        internal static void Update()
        {
            foreach (TimerInfo timer in m_Timers.ToArray())
            {
                if (timer.m_Count == 0) continue;
                timer.m_Elapsed += Time.unscaledDeltaTime;
                if (timer.m_Elapsed < timer.m_Interval) continue;
                timer.m_Elapsed = timer.m_Interval > 0 ? timer.m_Elapsed - timer.m_Interval : 0;
                if (timer.m_Count > 0) --timer.m_Count;
                timer.m_Callback();
            }
            m_Timers.RemoveAll(t => t.m_Count == 0);
        }

        internal static void LateUpdate()
        {
            foreach (Action callback in m_LateUpdates.ToArray())
            {
                callback();
            }
            Action[] frameEnds = m_FrameEnds.ToArray();
            m_FrameEnds.Clear();
            foreach (Action callback in frameEnds)
            {
                callback();
            }
        }
    }
}
