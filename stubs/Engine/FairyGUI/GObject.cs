// Stands in for FairyGUI's GObject and display objects (DisplayObject, GoWrapper, Shape, Image, NTexture, TextFormat): state and events, no drawing.
using System;
using System.Globalization;
using DG.Tweening;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    public class GObject : EventDispatcher
    {
        float m_X, m_Y, m_Z, m_Width, m_Height, m_ScaleX = 1, m_ScaleY = 1, m_PivotX, m_PivotY;
        bool m_PivotAsAnchor;
        int m_SortingOrder;
        DisplayObject m_DisplayObject;

        public string name = string.Empty;
        public object data;
        public bool draggable;
        public PackageItem packageItem;
        public GComponent parent { get; internal set; }
        public GGroup group;
        public bool isDisposed { get; private set; }

        public EventListener onClick { get { return new EventListener(this, "onClick"); } }
        public EventListener onTouchBegin { get { return new EventListener(this, "onTouchBegin"); } }
        public EventListener onTouchEnd { get { return new EventListener(this, "onTouchEnd"); } }
        public EventListener onFocusOut { get { return new EventListener(this, "onFocusOut"); } }
        public EventListener onAddedToStage { get { return new EventListener(this, "onAddedToStage"); } }
        public EventListener onRemovedFromStage { get { return new EventListener(this, "onRemovedFromStage"); } }

        /// <summary>
        /// Position, size and scale stay in these fields; unlike FairyGUI, setting them neither
        /// moves the display object nor raises a position or size changed event.
        /// </summary>
        public float x { get { return m_X; } set { m_X = value; } }
        public float y { get { return m_Y; } set { m_Y = value; } }
        public Vector2 xy { get { return new Vector2(m_X, m_Y); } set { SetXY(value.x, value.y); } }
        public Vector3 position { get { return new Vector3(m_X, m_Y, m_Z); } set { SetPosition(value.x, value.y, value.z); } }
        public void SetXY(float xv, float yv) { m_X = xv; m_Y = yv; }
        public void SetPosition(float xv, float yv, float zv) { m_X = xv; m_Y = yv; m_Z = zv; }

        public float width { get { return m_Width; } set { SetSize(value, m_Height); } }
        public float height { get { return m_Height; } set { SetSize(m_Width, value); } }
        public Vector2 size { get { return new Vector2(m_Width, m_Height); } set { SetSize(value.x, value.y); } }
        public float actualHeight { get { return m_Height * Math.Abs(m_ScaleY); } }
        public void SetSize(float wv, float hv) { m_Width = Math.Max(0, wv); m_Height = Math.Max(0, hv); }

        public Vector2 scale { get { return new Vector2(m_ScaleX, m_ScaleY); } set { SetScale(value.x, value.y); } }
        public void SetScale(float sx, float sy) { m_ScaleX = sx; m_ScaleY = sy; }

        public void SetPivot(float xv, float yv, bool asAnchor = false) { m_PivotX = xv; m_PivotY = yv; m_PivotAsAnchor = asAnchor; }

        /// <summary>
        /// These only store values here; in FairyGUI they are applied to the display object and
        /// change how it is drawn and touched.
        /// </summary>
        public float rotation { get; set; }
        public float alpha { get; set; } = 1;
        public bool visible { get; set; } = true;
        public bool touchable { get; set; } = true;
        public bool grayed { get; set; }

        // As in FairyGUI, children with a sortingOrder stay above the others in their parent, in ascending order.
        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set
            {
                if (value < 0) value = 0;
                if (m_SortingOrder == value) return;
                m_SortingOrder = value;
                GComponent p = parent;
                if (p != null) p.ReinsertChild(this);
            }
        }

        public virtual string text { get { return null; } set { } }
        public virtual string icon { get { return null; } set { } }

        public string resourceURL { get { return packageItem != null && packageItem.id != null ? packageItem.url : null; } }

        public DisplayObject displayObject
        {
            get { return m_DisplayObject ?? (m_DisplayObject = CreateDisplayObject()); }
            internal set { m_DisplayObject = value; }
        }

        internal virtual DisplayObject CreateDisplayObject() { return new DisplayObject(); }

        public bool onStage { get { return this is GRoot || parent != null && parent.onStage; } }
        // Visible, with all its parents and groups, as a touch sees it.
        internal bool visibleOnScreen
        {
            get
            {
                for (GObject o = this; o != null; o = o.parent)
                    for (GObject g = o; g != null; g = g.group)
                        if (!g.visible) return false;
                return true;
            }
        }

        public GComponent asCom { get { return this as GComponent; } }
        public GButton asButton { get { return this as GButton; } }
        public GImage asImage { get { return this as GImage; } }
        public GTextField asTextField { get { return this as GTextField; } }
        public GTextInput asTextInput { get { return this as GTextInput; } }
        public GSlider asSlider { get { return this as GSlider; } }

        /// <summary>
        /// restraint is ignored here; in FairyGUI true also adds relations that keep the object
        /// centered when its parent is resized.
        /// </summary>
        public void Center(bool restraint = false)
        {
            GComponent r = parent ?? GRoot.inst;
            SetXY((int)((r.width - m_Width) / 2) + (m_PivotAsAnchor ? m_PivotX * m_Width : 0),
                (int)((r.height - m_Height) / 2) + (m_PivotAsAnchor ? m_PivotY * m_Height : 0));
        }

        public void MakeFullScreen() { SetSize(GRoot.inst.width, GRoot.inst.height); }

        // Global space is GRoot's; scale applies around the pivot, rotation is ignored.
        public Vector2 LocalToGlobal(Vector2 pt)
        {
            for (GObject o = this; o != null && !(o is GRoot); o = o.parent)
            {
                float px = o.m_PivotX * o.m_Width, py = o.m_PivotY * o.m_Height;
                float ox = o.m_X - (o.m_PivotAsAnchor ? px : 0), oy = o.m_Y - (o.m_PivotAsAnchor ? py : 0);
                pt = new Vector2(ox + px + (pt.x - px) * o.m_ScaleX, oy + py + (pt.y - py) * o.m_ScaleY);
            }
            return pt;
        }

        public Vector2 GlobalToLocal(Vector2 pt)
        {
            if (this is GRoot) return pt;
            if (parent != null) pt = parent.GlobalToLocal(pt);
            float px = m_PivotX * m_Width, py = m_PivotY * m_Height;
            float ox = m_X - (m_PivotAsAnchor ? px : 0), oy = m_Y - (m_PivotAsAnchor ? py : 0);
            return new Vector2(px + (pt.x - ox - px) / (m_ScaleX == 0 ? 1 : m_ScaleX), py + (pt.y - oy - py) / (m_ScaleY == 0 ? 1 : m_ScaleY));
        }

        public Vector2 TransformPoint(Vector2 pt, GObject targetSpace)
        {
            return targetSpace.GlobalToLocal(LocalToGlobal(pt));
        }

        public Tweener TweenMove(Vector2 endValue, float duration)
        {
            return Unscaled(DOTween.To(() => xy, v => xy = v, endValue, duration));
        }

        public Tweener TweenFade(float endValue, float duration)
        {
            return Unscaled(DOTween.To(() => alpha, v => alpha = v, endValue, duration));
        }

        internal static Tweener Unscaled(Tweener t) { t.unscaled = true; return t; }

        public void RemoveFromParent()
        {
            if (parent != null) parent.RemoveChild(this);
        }

        public virtual void Dispose()
        {
            if (isDisposed) return;
            isDisposed = true;
            RemoveFromParent();
            if (m_DisplayObject != null) m_DisplayObject.Dispose();
        }

        public virtual void ConstructFromResource() { }

        // Applies the attributes of the element that places this object in its parent (or a list item element).
        public virtual void Setup_BeforeAdd(XML xml)
        {
            name = xml.GetAttribute("name", name);
            float[] v;
            if ((v = Floats(xml, "xy")) != null) SetXY(v[0], v[1]);
            if ((v = Floats(xml, "size")) != null) SetSize(v[0], v[1]);
            if ((v = Floats(xml, "scale")) != null) SetScale(v[0], v[1]);
            if ((v = Floats(xml, "pivot")) != null) SetPivot(v[0], v[1], xml.GetAttributeBool("anchor"));
            alpha = xml.GetAttributeFloat("alpha", alpha);
            rotation = xml.GetAttributeFloat("rotation", rotation);
            visible = xml.GetAttributeBool("visible", visible);
            touchable = xml.GetAttributeBool("touchable", touchable);
            grayed = xml.GetAttributeBool("grayed", grayed);
            if (xml.HasAttribute("text")) text = xml.GetAttribute("text");
            if (xml.HasAttribute("icon")) icon = xml.GetAttribute("icon");
        }

        public virtual void Setup_AfterAdd(XML xml)
        {
            string g = xml.GetAttribute("group");
            if (g != null && parent != null) group = parent.GetChild(g) as GGroup;
        }

        internal static float[] Floats(XML xml, string attr)
        {
            string[] a = xml.GetAttributeArray(attr);
            return a == null ? null : Array.ConvertAll(a, s => float.Parse(s, CultureInfo.InvariantCulture));
        }
    }

    public class DisplayObject : EventDispatcher
    {
        GameObject m_GameObject;
        bool m_Visible = true, m_Disposed;

        public bool touchable = true;

        // Made on first use under the stage's root object, which outlives scene loads; after Dispose it reads as destroyed.
        public GameObject gameObject
        {
            get
            {
                if ((object)m_GameObject == null && !m_Disposed)
                {
                    m_GameObject = new GameObject(GetType().Name);
                    m_GameObject.transform.SetParent(Stage.inst.gameObject.transform, false);
                    m_GameObject.SetActive(m_Visible);
                }
                return m_GameObject;
            }
        }

        public bool visible
        {
            get { return m_Visible; }
            set
            {
                m_Visible = value;
                if (m_GameObject != null) m_GameObject.SetActive(value);
            }
        }

        public void SetXY(float xv, float yv) { gameObject.transform.localPosition = new Vector3(xv, -yv, gameObject.transform.localPosition.z); }
        /// <summary>
        /// Does nothing in this stub; FairyGUI resizes the display object's content.
        /// </summary>
        public void SetSize(float wv, float hv) { }
        public void SetScale(float xv, float yv) { gameObject.transform.localScale = new Vector3(xv, yv, 1); }

        public virtual void Dispose()
        {
            m_Disposed = true;
            if (m_GameObject != null) UnityEngine.Object.Destroy(m_GameObject);
        }
    }

    public class GoWrapper : DisplayObject
    {
        GameObject m_WrapTarget;

        public GoWrapper(GameObject go) { wrapTarget = go; }

        // The wrapped object is moved under the wrapper, as in FairyGUI.
        public GameObject wrapTarget
        {
            get { return m_WrapTarget; }
            set
            {
                m_WrapTarget = value;
                if (value != null) value.transform.SetParent(gameObject.transform, false);
            }
        }

        /// <summary>
        /// Empty here; FairyGUI gathers the wrapped object's renderers so it can set their drawing
        /// order.
        /// </summary>
        public void CacheRenderers() { }
    }

    public class Shape : DisplayObject
    {
        public Color color = Color.white;

        /// <summary>
        /// Only records the color here; FairyGUI builds an ellipse mesh that fills the shape.
        /// </summary>
        public void DrawEllipse(Color fillColor)
        {
            color = fillColor;
        }
    }

    // FairyGUI draws an image (and a loader's content) through a MeshRenderer on the display object's GameObject.
    class Image : DisplayObject
    {
        public Image() { gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("FairyGUI/Image")); }
    }

    public class NTexture
    {
        public Texture nativeTexture;

        public NTexture(Texture texture) { nativeTexture = texture; }
    }

    public class TextFormat
    {
        public string font;
        public int size = 12;
        public Color color = Color.black;
    }
}
