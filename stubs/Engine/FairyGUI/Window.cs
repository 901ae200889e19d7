// Stands in for FairyGUI's Window, GRoot, Stage and StageCamera; Stage also takes the host's touches (Click, TouchBegin/Move/End).
using UnityEngine;

namespace FairyGUI
{
    public class Window : GComponent
    {
        GComponent m_ContentPane;
        bool m_Inited;

        public bool modal;
        public GComponent frame { get; private set; }
        public bool isShowing { get { return parent != null; } }

        // Entering the stage runs OnInit the first time and OnShown every time; leaving it runs OnHide.
        public Window()
        {
            onAddedToStage.AddOwn(c => { if (!m_Inited) Init(); else DoShowAnimation(); });
            onRemovedFromStage.AddOwn(c => OnHide());
        }

        public GComponent contentPane
        {
            get { return m_ContentPane; }
            set
            {
                if (m_ContentPane == value) return;
                if (m_ContentPane != null) RemoveChild(m_ContentPane);
                m_ContentPane = value;
                if (value == null) return;
                AddChild(value);
                SetSize(value.width, value.height);
                frame = value.GetChild("frame") as GComponent;
            }
        }

        public void Show() { GRoot.inst.ShowWindow(this); }
        public void Hide() { if (isShowing) DoHideAnimation(); }
        public void HideImmediately() { GRoot.inst.HideWindowImmediately(this); }

        void Init()
        {
            if (m_Inited) return;
            m_Inited = true;
            OnInit();
            if (isShowing) DoShowAnimation();
        }

        protected virtual void OnInit() { }
        protected virtual void OnShown() { }
        protected virtual void OnHide() { }
        protected virtual void DoShowAnimation() { OnShown(); }
        protected virtual void DoHideAnimation() { HideImmediately(); }

        public override void Dispose()
        {
            if (isShowing) HideImmediately();
            base.Dispose();
        }
    }

    public class GRoot : GComponent
    {
        static GRoot s_Inst;

        public static GRoot inst { get { return s_Inst ?? (s_Inst = new GRoot()); } }

        // The size of the screen; components on the stage get OnUpdate once a frame.
        GRoot()
        {
            name = "GRoot";
            SetSize(Screen.width, Screen.height);
            Timers.inst.AddUpdate(p => UpdateTree());
        }

        // Adding again brings a shown window to the front.
        public void ShowWindow(Window win) { AddChild(win); }
        public void HideWindowImmediately(Window win) { if (win.parent == this) RemoveChild(win); }
    }

    // Touches: the host touches an object at its centre; events carry an InputEvent as data and bubble up the tree.
    public class Stage : EventDispatcher
    {
        static Stage s_Inst;
        GameObject m_GameObject;
        GObject m_TouchTarget;
        Vector2 m_TouchStart;

        public static Stage inst { get { return s_Inst ?? (s_Inst = new Stage()); } }

        public Vector2 touchPosition { get; private set; }
        public EventListener onTouchMove { get { return new EventListener(this, "onTouchMove"); } }
        public EventListener onTouchEnd { get { return new EventListener(this, "onTouchEnd"); } }

        internal GameObject gameObject
        {
            get
            {
                if (m_GameObject == null)
                {
                    m_GameObject = new GameObject("Stage");
                    Object.DontDestroyOnLoad(m_GameObject);
                }
                return m_GameObject;
            }
        }

        // A touch reaches obj when it is on the stage, visible (with its parents and groups), touchable with its
        // parents, and no modal window is shown above it.
        public bool CanTouch(GObject obj)
        {
            if (obj == null || !obj.onStage || !obj.visibleOnScreen) return false;
            GObject top = obj;
            for (GObject o = obj; o != null && !(o is GRoot); o = o.parent)
            {
                if (!o.touchable) return false;
                top = o;
            }
            GRoot root = GRoot.inst;
            for (int i = root.GetChildIndex(top) + 1; i < root.numChildren; i++)
            {
                Window w = root.GetChildAt(i) as Window;
                if (w != null && w.modal) return false;
            }
            return true;
        }

        public bool TouchBegin(GObject target)
        {
            if (m_TouchTarget != null) TouchEnd();
            if (!CanTouch(target)) return false;
            touchPosition = m_TouchStart = target.LocalToGlobal(new Vector2(target.width / 2, target.height / 2));
            m_TouchTarget = target;
            Input.Press(true);
            Send(target, "onTouchBegin");
            return true;
        }

        public void TouchMove(float dx, float dy)
        {
            if (m_TouchTarget == null) return;
            touchPosition += new Vector2(dx, dy);
            Send(m_TouchTarget, "onTouchMove");
        }

        // A touch that ends near where it began, on an object still touchable, is a click.
        public void TouchEnd()
        {
            GObject target = m_TouchTarget;
            if (target == null) return;
            m_TouchTarget = null;
            Input.Press(false);
            Send(target, "onTouchEnd");
            if (Vector2.Distance(touchPosition, m_TouchStart) < 10 && CanTouch(target)) Send(target, "onClick");
        }

        public bool Click(GObject target)
        {
            if (!TouchBegin(target)) return false;
            TouchEnd();
            return true;
        }

        void Send(GObject target, string type)
        {
            var evt = new InputEvent { x = touchPosition.x, y = touchPosition.y };
            target.Dispatch(type, evt, true);
            if (type != "onClick") Dispatch(type, evt, false);
        }
    }

    public class StageCamera : MonoBehaviour
    {
        static Camera s_Main;

        public static Camera main
        {
            get
            {
                if (s_Main == null)
                {
                    var go = new GameObject("Stage Camera");
                    go.transform.SetParent(Stage.inst.gameObject.transform, false);
                    s_Main = go.AddComponent<Camera>();
                }
                return s_Main;
            }
        }
    }
}
