// Stands in for FairyGUI's event system: EventDispatcher, EventListener, EventContext, InputEvent; events run synchronously and bubble up the GObject tree.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class InputEvent
    {
        public float x { get; internal set; }
        public float y { get; internal set; }
        /// <summary>
        /// Always 0 in this stub, while FairyGUI gives each finger of a multi-touch its own id.
        /// </summary>
        public int touchId { get { return 0; } }
    }

    public class EventContext
    {
        internal bool stopped;

        public EventDispatcher sender { get; internal set; }
        public object data;

        public void StopPropagation() { stopped = true; }
    }

    class EventBridge
    {
        // The library's own handlers (button toggling, list item clicks, window show and hide) run first; Clear and Set keep them.
        internal readonly List<EventCallback1> own = new List<EventCallback1>();
        internal readonly List<Delegate> captures = new List<Delegate>();
        internal readonly List<Delegate> callbacks = new List<Delegate>();

        internal static void Invoke(List<Delegate> list, EventContext context)
        {
            foreach (Delegate d in list.ToArray())
            {
                EventCallback1 c1 = d as EventCallback1;
                if (c1 != null) c1(context); else ((EventCallback0)d)();
            }
        }
    }

    public class EventDispatcher
    {
        Dictionary<string, EventBridge> m_Bridges;

        internal EventBridge GetBridge(string type)
        {
            if (m_Bridges == null) m_Bridges = new Dictionary<string, EventBridge>();
            EventBridge b;
            if (!m_Bridges.TryGetValue(type, out b)) m_Bridges[type] = b = new EventBridge();
            return b;
        }

        internal EventBridge TryGetBridge(string type)
        {
            EventBridge b = null;
            if (m_Bridges != null) m_Bridges.TryGetValue(type, out b);
            return b;
        }

        public bool DispatchEvent(string type, object data = null)
        {
            Dispatch(type, data, false);
            // Always false in this stub; FairyGUI returns whether a handler called PreventDefault
            // on the context.
            return false;
        }

        // Capture handlers run from the top ancestor down, then the handlers from this object up while nobody stops propagation.
        internal void Dispatch(string type, object data, bool bubble)
        {
            var chain = new List<EventDispatcher> { this };
            GObject o = this as GObject;
            if (bubble && o != null)
                for (o = o.parent; o != null; o = o.parent) chain.Add(o);
            var context = new EventContext { data = data };
            for (int i = chain.Count - 1; i >= 0; i--)
            {
                EventBridge b = chain[i].TryGetBridge(type);
                if (b == null || b.captures.Count == 0) continue;
                context.sender = chain[i];
                EventBridge.Invoke(b.captures, context);
            }
            foreach (EventDispatcher d in chain)
            {
                EventBridge b = d.TryGetBridge(type);
                if (b != null)
                {
                    context.sender = d;
                    foreach (EventCallback1 c in b.own.ToArray()) c(context);
                    EventBridge.Invoke(b.callbacks, context);
                }
                if (context.stopped) break;
            }
        }
    }

    public class EventListener
    {
        readonly EventDispatcher m_Owner;
        readonly string m_Type;

        public EventListener(EventDispatcher owner, string type)
        {
            m_Owner = owner;
            m_Type = type;
        }

        List<Delegate> callbacks { get { return m_Owner.GetBridge(m_Type).callbacks; } }

        public void AddCapture(EventCallback1 callback)
        {
            var list = m_Owner.GetBridge(m_Type).captures;
            list.Remove(callback);
            list.Add(callback);
        }

        // The unused optional parameter makes `delegate { ... }`, which fits both delegate types, take EventCallback0.
        public void Add(EventCallback1 callback, bool _ = false) { callbacks.Remove(callback); callbacks.Add(callback); }
        public void Add(EventCallback0 callback) { callbacks.Remove(callback); callbacks.Add(callback); }
        public void Remove(EventCallback1 callback) { callbacks.Remove(callback); }
        public void Remove(EventCallback0 callback) { callbacks.Remove(callback); }
        public void Set(EventCallback1 callback, bool _ = false) { Clear(); Add(callback); }
        public void Set(EventCallback0 callback) { Clear(); Add(callback); }

        public void Clear()
        {
            EventBridge b = m_Owner.GetBridge(m_Type);
            b.callbacks.Clear();
            b.captures.Clear();
        }

        internal void AddOwn(EventCallback1 callback) { m_Owner.GetBridge(m_Type).own.Add(callback); }
        internal void RemoveOwn(EventCallback1 callback) { m_Owner.GetBridge(m_Type).own.Remove(callback); }

        public bool Call() { return Call(null); }
        /// <summary>
        /// Always false here too, where FairyGUI reports whether a handler prevented the default.
        /// </summary>
        public bool Call(object data) { m_Owner.Dispatch(m_Type, data, false); return false; }
    }
}
