// Stands in for Unity's coroutine types (YieldInstruction, Coroutine, WaitForSeconds, WaitUntil, CustomYieldInstruction, AsyncOperation) and runs coroutines each frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    // Unity runs these as nested enumerators: each frame it asks keepWaiting.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }

    /// <summary>
    /// Unlike Unity's AsyncOperation, it has no completed event and no priority; progress and
    /// isDone change only through Complete, which jumps progress to 1.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_IsDone;
        internal float m_Progress;
        public bool isDone { get { return m_IsDone; } }
        public float progress { get { return m_Progress; } }
        public bool allowSceneActivation { get; set; } = true;
        internal void Complete() { m_Progress = 1f; m_IsDone = true; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal static readonly List<Coroutine> s_All = new List<Coroutine>();

        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_Name;
        internal bool m_Done;
        object m_Wait;
        int m_YieldFrame;
        float m_Until;
        List<Coroutine> m_Waiters;

        Coroutine() { }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_Owner = owner, m_Routine = routine, m_Name = name };
            s_All.Add(c);
            c.Step();
            return c;
        }

        // Runs the routine up to its next yield and records what it waits for.
        void Step()
        {
            while (!m_Done)
            {
                if (!m_Owner || !m_Owner.gameObject.activeInHierarchy) { m_Done = true; return; }
                bool more;
                try { more = m_Routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; }
                if (m_Done) return;
                if (!more) { Finish(); return; }
                object y = m_Routine.Current;
                if (y is IEnumerator nested) y = m_Owner.StartCoroutine(nested);
                if (y is Coroutine child)
                {
                    if (child.m_Done) continue;
                    (child.m_Waiters ??= new List<Coroutine>()).Add(this);
                }
                m_Wait = y;
                m_YieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) m_Until = Time.time + w.m_Seconds;
                return;
            }
        }

        void Finish()
        {
            m_Done = true;
            if (m_Waiters == null) return;
            foreach (Coroutine w in m_Waiters)
                if (!w.m_Done && w.m_Wait == this) w.Step();
        }

        internal static void Tick()
        {
            foreach (Coroutine c in s_All.ToArray())
            {
                if (c.m_Done || c.m_Wait is Coroutine || Time.frameCount <= c.m_YieldFrame) continue;
                bool ready = c.m_Wait is WaitForSeconds ? Time.time >= c.m_Until
                    : c.m_Wait is AsyncOperation op ? op.isDone : true;
                if (ready) c.Step();
            }
            s_All.RemoveAll(c => c.m_Done);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_All)
                if (c.m_Owner == owner) c.m_Done = true;
        }
    }
}
