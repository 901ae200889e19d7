// Stands in for FairyGUI's Timers, TypingEffect, SwipeGesture and PinchGesture; timers run on the engine's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void TimerCallback(object param);

    public class Timers
    {
        class Item
        {
            public float interval, elapsed;
            public int repeat;
            public TimerCallback callback;
            public object param;
            public bool deleted;
        }

        class Engine : MonoBehaviour { }

        static Timers s_Inst;
        readonly List<Item> m_Items = new List<Item>();
        Engine m_Engine;

        public static Timers inst { get { return s_Inst ?? (s_Inst = new Timers()); } }
        // The unscaled time of the frame being run, as FairyGUI's UI does not slow down with Time.timeScale.
        internal static float deltaTime { get { return Time.unscaledDeltaTime; } }

        Timers() { EngineHost.OnFrame += Update; }

        public void Add(float interval, int repeat, TimerCallback callback) { Add(interval, repeat, callback, null); }

        // repeat 0 repeats for ever; adding a callback again restarts it with the new settings.
        public void Add(float interval, int repeat, TimerCallback callback, object callbackParam)
        {
            Item t = m_Items.Find(i => i.callback == callback && !i.deleted);
            if (t == null) m_Items.Add(t = new Item { callback = callback });
            t.interval = interval;
            t.repeat = repeat;
            t.param = callbackParam;
            t.elapsed = 0;
        }

        public void AddUpdate(TimerCallback callback) { Add(0, 0, callback, null); }

        // Runs the callback once, on the next frame.
        public void CallLater(TimerCallback callback) { Add(0, 1, callback, null); }

        public void Remove(TimerCallback callback)
        {
            Item t = m_Items.Find(i => i.callback == callback && !i.deleted);
            if (t != null) t.deleted = true;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (m_Engine == null)
            {
                var go = new GameObject("[FairyGUI.Timers]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                m_Engine = go.AddComponent<Engine>();
            }
            return m_Engine.StartCoroutine(routine);
        }

        void Update()
        {
            float dt = deltaTime;
            foreach (Item t in m_Items.ToArray())
            {
                if (t.deleted) continue;
                t.elapsed += dt;
                if (t.elapsed < t.interval) continue;
                t.elapsed -= t.interval;
                if (t.elapsed < 0 || t.elapsed > 0.03f) t.elapsed = 0;
                if (t.repeat > 0 && --t.repeat == 0) t.deleted = true;
                try { t.callback(t.param); }
                catch (Exception e)
                {
                    t.deleted = true;
                    Debug.LogException(e);
                }
            }
            m_Items.RemoveAll(i => i.deleted);
        }
    }

    // The text keeps its full value; the effect counts the characters printed so far.
    public class TypingEffect
    {
        readonly GTextField m_TextField;
        int m_PrintIndex;
        bool m_Started;

        public TypingEffect(GTextField textField) { m_TextField = textField; }

        public void Start()
        {
            m_Started = true;
            m_PrintIndex = 0;
        }

        // Prints the next character; false once the whole text is printed (or the effect was not started).
        public bool Print()
        {
            if (!m_Started) return false;
            if (m_PrintIndex >= m_TextField.text.Length)
            {
                Cancel();
                return false;
            }
            m_PrintIndex++;
            return true;
        }

        public IEnumerator Print(float interval)
        {
            while (Print()) yield return new WaitForSeconds(interval);
        }

        public void Cancel() { m_Started = false; }
    }

    // Reports each move of a touch that began on the host object, with the move in delta.
    public class SwipeGesture : EventDispatcher
    {
        Vector2 m_Last;

        public GObject host { get; private set; }
        public Vector2 delta { get; private set; }
        public EventListener onMove { get { return new EventListener(this, "onMove"); } }

        public SwipeGesture(GObject host)
        {
            this.host = host;
            host.onTouchBegin.Add(c =>
            {
                m_Last = Stage.inst.touchPosition;
                Stage.inst.onTouchMove.Add(TouchMove);
                Stage.inst.onTouchEnd.Add(TouchEnd);
            });
        }

        void TouchMove(EventContext context)
        {
            delta = Stage.inst.touchPosition - m_Last;
            m_Last = Stage.inst.touchPosition;
            DispatchEvent("onMove");
        }

        void TouchEnd(EventContext context)
        {
            Stage.inst.onTouchMove.Remove(TouchMove);
            Stage.inst.onTouchEnd.Remove(TouchEnd);
        }
    }

    // A two-finger gesture: the single touch of the host never makes one, so onAction is not raised.
    public class PinchGesture : EventDispatcher
    {
        public GObject host { get; private set; }
        public float delta { get; private set; }
        public Vector2 touchCneter { get; private set; }
        public EventListener onAction { get { return new EventListener(this, "onAction"); } }

        public PinchGesture(GObject host) { this.host = host; }
    }
}
