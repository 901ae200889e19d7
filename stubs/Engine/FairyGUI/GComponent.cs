// Stands in for FairyGUI's GComponent, Controller, Transition and GGroup: the child tree built from a package description, pages and timed transitions.
using System;
using System.Collections.Generic;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    public delegate void PlayCompleteCallback();

    public class GComponent : GObject
    {
        readonly List<GObject> m_Children = new List<GObject>();
        readonly List<Controller> m_Controllers = new List<Controller>();
        readonly List<Transition> m_Transitions = new List<Transition>();

        public int numChildren { get { return m_Children.Count; } }
        public List<Controller> Controllers { get { return m_Controllers; } }

        public GObject AddChild(GObject child) { return AddChildAt(child, m_Children.Count); }

        public virtual GObject AddChildAt(GObject child, int index)
        {
            if (child.parent == this) m_Children.Remove(child);
            else child.RemoveFromParent();
            m_Children.Insert(InsertPos(child, index), child);
            if (child.parent == this) return child;
            child.parent = this;
            if (onStage) Broadcast(child, "onAddedToStage");
            return child;
        }

        // Children with a sortingOrder are kept above the others, sorted ascending.
        int InsertPos(GObject child, int index)
        {
            int plain = m_Children.FindIndex(c => c.sortingOrder > 0);
            if (plain < 0) plain = m_Children.Count;
            if (child.sortingOrder == 0) return Math.Max(0, Math.Min(index, plain));
            int i = plain;
            while (i < m_Children.Count && m_Children[i].sortingOrder <= child.sortingOrder) i++;
            return i;
        }

        internal void ReinsertChild(GObject child)
        {
            int i = m_Children.IndexOf(child);
            m_Children.RemoveAt(i);
            m_Children.Insert(InsertPos(child, i), child);
        }

        public GObject RemoveChild(GObject child, bool dispose = false)
        {
            int i = m_Children.IndexOf(child);
            return i < 0 ? child : RemoveChildAt(i, dispose);
        }

        public virtual GObject RemoveChildAt(int index, bool dispose = false)
        {
            GObject child = m_Children[index];
            bool wasOnStage = onStage;
            m_Children.RemoveAt(index);
            child.parent = null;
            if (wasOnStage) Broadcast(child, "onRemovedFromStage");
            if (dispose) child.Dispose();
            return child;
        }

        public void RemoveChildren(int beginIndex, int endIndex, bool dispose)
        {
            if (endIndex < 0 || endIndex >= m_Children.Count) endIndex = m_Children.Count - 1;
            for (int i = beginIndex; i <= endIndex && beginIndex < m_Children.Count; i++) RemoveChildAt(beginIndex, dispose);
        }

        // Children added while obj handles the event got it from AddChildAt already.
        static void Broadcast(GObject obj, string type)
        {
            GComponent c = obj as GComponent;
            GObject[] children = c != null ? c.m_Children.ToArray() : new GObject[0];
            obj.DispatchEvent(type);
            foreach (GObject child in children)
                if (child.parent == c) Broadcast(child, type);
        }

        public GObject GetChildAt(int index) { return m_Children[index]; }
        public GObject GetChild(string name) { return m_Children.Find(c => c.name == name); }
        public int GetChildIndex(GObject child) { return m_Children.IndexOf(child); }
        public GObject[] GetChildren() { return m_Children.ToArray(); }

        public Controller GetController(string name) { return m_Controllers.Find(c => c.name == name); }
        public Transition GetTransition(string name) { return m_Transitions.Find(t => t.name == name); }
        public Transition GetTransitionAt(int index) { return m_Transitions[index]; }

        // Builds the children, controllers and transitions of this object's package item (see UIPackage), then calls ConstructFromXML as FairyGUI does.
        public override void ConstructFromResource()
        {
            XML xml = packageItem.xml;
            float[] v = Floats(xml, "size");
            if (v != null) SetSize(v[0], v[1]);
            foreach (XML e in xml.Elements("controller")) m_Controllers.Add(new Controller(e));
            var built = new List<KeyValuePair<GObject, XML>>();
            foreach (XML e in xml.Elements())
            {
                if (e.name == "controller" || e.name == "transition" || e.name == "item") continue;
                GObject child = packageItem.owner.CreateChild(e);
                child.Setup_BeforeAdd(e);
                AddChild(child);
                built.Add(new KeyValuePair<GObject, XML>(child, e));
            }
            foreach (XML e in xml.Elements("transition")) m_Transitions.Add(new Transition(e));
            foreach (var p in built) p.Key.Setup_AfterAdd(p.Value);
            ConstructFromXML(xml);
        }

        public virtual void ConstructFromXML(XML xml) { }

        // Called once a frame while the component is on the stage.
        protected virtual void OnUpdate() { }

        internal void UpdateTree()
        {
            try { OnUpdate(); }
            catch (Exception e) { Debug.LogException(e); }
            foreach (GObject child in m_Children.ToArray())
            {
                GComponent c = child as GComponent;
                if (c != null && c.parent == this) c.UpdateTree();
            }
        }

        public override void Dispose()
        {
            if (isDisposed) return;
            foreach (Transition t in m_Transitions) t.Stop(false, false);
            foreach (GObject child in m_Children.ToArray()) child.Dispose();
            base.Dispose();
        }
    }

    public class Controller : EventDispatcher
    {
        readonly List<string> m_PageNames = new List<string>();
        int m_SelectedIndex = -1;

        public string name;

        public EventListener onChanged { get { return new EventListener(this, "onChanged"); } }

        // <controller name="c1" pages="up,down" selected="0"/>
        internal Controller(XML xml)
        {
            name = xml.GetAttribute("name", string.Empty);
            m_PageNames.AddRange(xml.GetAttributeArray("pages") ?? new string[0]);
            if (m_PageNames.Count > 0) m_SelectedIndex = xml.GetAttributeInt("selected");
        }

        public int selectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                if (m_SelectedIndex == value) return;
                if (value > m_PageNames.Count - 1) throw new IndexOutOfRangeException("" + value);
                m_SelectedIndex = value;
                DispatchEvent("onChanged");
            }
        }

        // An unknown page name selects the first page, as in FairyGUI.
        public string selectedPage
        {
            get { return m_SelectedIndex < 0 ? null : m_PageNames[m_SelectedIndex]; }
            set { selectedIndex = Math.Max(0, m_PageNames.IndexOf(value)); }
        }
    }

    /// <summary>
    /// Unlike FairyGUI's Transition, which animates properties of the component's children along a
    /// timeline, this one changes nothing and only keeps time.
    /// </summary>
    public class Transition
    {
        readonly float m_Duration;
        float m_Elapsed;
        PlayCompleteCallback m_OnComplete;

        public string name;
        public bool playing { get; private set; }

        // <transition name="t0" duration="0.5"/>: plays for its duration and then reports completion.
        internal Transition(XML xml)
        {
            name = xml.GetAttribute("name", string.Empty);
            m_Duration = xml.GetAttributeFloat("duration");
        }

        public void Play() { Play(null); }

        // Playing again first stops the running play, with its callback; a transition of no duration completes at once.
        public void Play(PlayCompleteCallback onComplete)
        {
            Stop(true, true);
            m_Elapsed = 0;
            m_OnComplete = onComplete;
            playing = true;
            if (m_Duration <= 0) Stop(true, true);
            else Timers.inst.AddUpdate(OnFrame);
        }

        void OnFrame(object param)
        {
            m_Elapsed += Timers.deltaTime;
            if (m_Elapsed >= m_Duration) Stop(true, true);
        }

        public void Stop() { Stop(true, false); }

        /// <summary>
        /// setToComplete is ignored, as nothing is animated here; in FairyGUI it moves the animated
        /// properties to their end values.
        /// </summary>
        public void Stop(bool setToComplete, bool processCallback)
        {
            if (!playing) return;
            playing = false;
            Timers.inst.Remove(OnFrame);
            PlayCompleteCallback callback = m_OnComplete;
            m_OnComplete = null;
            if (processCallback && callback != null) callback();
        }
    }

    public enum GroupLayoutType { None, Horizontal, Vertical }

    public class GGroup : GObject
    {
        /// <summary>
        /// Only stored: this stub moves no member of the group, while FairyGUI arranges the members
        /// in a row or column.
        /// </summary>
        public GroupLayoutType layout;
    }
}
