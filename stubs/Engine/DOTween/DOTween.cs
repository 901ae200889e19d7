// Stands in for DOTween (DG.Tweening): tweens and sequences that run to completion over engine frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease { Unset, Linear, InSine, OutQuad, InOutQuad }
    public enum RotateMode { Fast }

    public abstract class Tween
    {
        internal float duration, elapsed;
        internal int loops = 1;
        internal Ease ease = Ease.OutQuad;
        internal bool started, completed, killed, unscaled;
        internal Sequence sequence;
        internal TweenCallback onComplete, onUpdate;

        internal float fullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        internal virtual void Startup() { }
        internal abstract void Apply(float t);

        // Moves the tween to time e since its start (loops included), applies the eased value and raises its callbacks.
        internal void Goto(float e)
        {
            if (killed) return;
            if (!started) { started = true; Startup(); }
            elapsed = e;
            bool done = e >= fullDuration;
            float local = done || duration <= 0 ? duration : e % duration;
            Apply(duration <= 0 ? 1f : Evaluate(ease, local / duration));
            if (onUpdate != null) onUpdate();
            if (done && !completed)
            {
                completed = true;
                if (onComplete != null) onComplete();
            }
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
                default: return -t * (t - 2f);
            }
        }
    }

    public abstract class Tweener : Tween
    {
        public abstract void ChangeValues(object newStartValue, object newEndValue, float newDuration = -1);
    }

    sealed class TweenerCore<T> : Tweener
    {
        readonly DOGetter<T> m_Getter;
        readonly DOSetter<T> m_Setter;
        readonly Func<T, T, float, T> m_Lerp;
        T m_Start, m_End;

        public TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp)
        {
            m_Getter = getter; m_Setter = setter; m_End = end; m_Lerp = lerp;
            this.duration = duration;
        }

        internal override void Startup() { m_Start = m_Getter(); }
        internal override void Apply(float t) { m_Setter(t >= 1f ? m_End : m_Lerp(m_Start, m_End, t)); }

        // As in DOTween: new start and end values, and the tween rewinds to its start.
        public override void ChangeValues(object newStartValue, object newEndValue, float newDuration = -1)
        {
            m_Start = (T)newStartValue;
            m_End = (T)newEndValue;
            if (newDuration > 0) duration = newDuration;
            started = true;
            completed = false;
            elapsed = 0;
        }
    }

    public sealed class Sequence : Tween
    {
        internal readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();

        public Sequence() { ease = Ease.Linear; }

        internal void Add(float at, Tween t)
        {
            t.sequence = this;
            items.Add(new KeyValuePair<float, Tween>(at, t));
            foreach (var p in items) duration = Math.Max(duration, p.Key + p.Value.fullDuration);
        }

        internal override void Apply(float t)
        {
            float pos = t * duration;
            foreach (var p in items.ToArray())
                if (pos >= p.Key) p.Value.Goto(Math.Min(pos - p.Key, p.Value.fullDuration));
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> s_Running = new List<Tween>();

        static DOTween() { EngineHost.OnFrame += Update; }

        static void Update()
        {
            foreach (Tween t in s_Running.ToArray())
            {
                if (t.killed || t.sequence != null) continue;
                // As DOTween's safe mode: a tween whose target fails (e.g. was destroyed) is killed.
                try { t.Goto(t.elapsed + (t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime)); }
                catch (Exception e)
                {
                    t.killed = true;
                    Debug.LogWarning("DOTween: a tween was killed after an error: " + e.Message);
                }
                if (t.completed) t.killed = true;
            }
            s_Running.RemoveAll(t => t.killed || t.sequence != null);
        }

        static T Run<T>(T t) where T : Tween
        {
            s_Running.Add(t);
            return t;
        }

        public static Sequence Sequence() { return Run(new Sequence()); }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Run(new TweenerCore<float>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        public static Tweener To(DOGetter<double> getter, DOSetter<double> setter, double endValue, float duration)
        {
            return Run(new TweenerCore<double>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Run(new TweenerCore<Vector2>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Run(new TweenerCore<Vector3>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        internal static Tweener To(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Quaternion endValue, float duration)
        {
            return Run(new TweenerCore<Quaternion>(getter, setter, endValue, duration, Quaternion.SlerpUnclamped));
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.position, v =>
            {
                if (snapping) v = new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
                target.position = v;
            }, endValue, duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.To(() => target.rotation, v => target.rotation = v, Quaternion.Euler(endValue), duration);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        /// <summary>
        /// In this stub the loop count can change at any time, even on a running tween, where it
        /// stretches or cuts the full duration, and loops always restart. DOTween ignores SetLoops
        /// once a tween has started.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static Sequence Append(this Sequence s, Tween t) { s.Add(s.duration, t); return s; }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.Add(atPosition, t); return s; }
    }

    public static class TweenExtensions
    {
        public static void Complete(this Tween t)
        {
            if (t.killed || t.sequence != null) return;
            t.Goto(t.loops < 0 ? t.duration : t.fullDuration);
            t.killed = true;
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (complete) t.Complete();
            t.killed = true;
        }
    }
}
