// Stands in for FairyGUI's widgets (text fields, image, loader, graph, label, button, combo box, slider, progress bar, list): their state and events, no drawing.
using System;
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    public delegate void ListItemRenderer(int index, GObject item);

    public enum ButtonMode { Common, Check, Radio }

    public class GTextField : GObject
    {
        string m_Text = string.Empty;

        public TextFormat textFormat = new TextFormat();
        /// <summary>
        /// UBB markup in the text is only stored here, never parsed; in FairyGUI, setting this to
        /// true makes the field turn UBB tags in its text into formatting.
        /// </summary>
        public bool UBBEnabled;

        public override string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
        public Color color { get { return textFormat.color; } set { textFormat.color = value; } }
    }

    public class GRichTextField : GTextField { }

    // The host types by setting text and calling onChanged (and onSubmit for Enter).
    public class GTextInput : GTextField
    {
        public EventListener onChanged { get { return new EventListener(this, "onChanged"); } }
        public EventListener onSubmit { get { return new EventListener(this, "onSubmit"); } }
    }

    public class GImage : GObject
    {
        public Color color = Color.white;
        public float fillAmount = 1;

        internal override DisplayObject CreateDisplayObject() { return new Image(); }
    }

    public class GLoader : GObject
    {
        public string url;
        public NTexture texture;

        public override string icon { get { return url; } set { url = value; } }

        internal override DisplayObject CreateDisplayObject() { return new Image(); }

        public override void Setup_BeforeAdd(XML xml)
        {
            base.Setup_BeforeAdd(xml);
            url = xml.GetAttribute("url", url);
        }
    }

    public class GGraph : GObject
    {
        public Shape shape { get { return displayObject as Shape; } }
        public Color color { get { return shape != null ? shape.color : Color.white; } set { if (shape != null) shape.color = value; } }

        internal override DisplayObject CreateDisplayObject() { return new Shape(); }
        public void SetNativeObject(DisplayObject obj) { displayObject = obj; }
    }

    // A component whose "title" and "icon" children (when it has them) show its title and icon.
    public class GLabel : GComponent
    {
        string m_Title, m_Icon;
        GObject m_TitleObject, m_IconObject;

        public string title
        {
            get { return m_TitleObject != null ? m_TitleObject.text : m_Title; }
            set { m_Title = value; if (m_TitleObject != null) m_TitleObject.text = value; }
        }

        public override string text { get { return title; } set { title = value; } }

        public override string icon
        {
            get { return m_IconObject != null ? m_IconObject.icon : m_Icon; }
            set { m_Icon = value; if (m_IconObject != null) m_IconObject.icon = value; }
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_TitleObject = GetChild("title");
            m_IconObject = GetChild("icon");
        }
    }

    // mode Check/Radio buttons toggle on click and show it on their "button" controller (pages up, down);
    // a button placed with controller="<a controller of its parent>" page="<page name>" selects that page on click.
    public class GButton : GLabel
    {
        bool m_Selected, m_Down;
        Controller m_ButtonController, m_RelatedController;
        string m_RelatedPage;

        public ButtonMode mode;
        public bool changeStateOnClick = true;
        /// <summary>
        /// Only stored: clicking the button plays nothing in this stub, while FairyGUI plays this
        /// sound when the button is clicked.
        /// </summary>
        public AudioClip sound;

        public EventListener onChanged { get { return new EventListener(this, "onChanged"); } }

        public GButton()
        {
            onClick.AddOwn(c => Toggle());
            onClick.AddOwn(c => { if (m_RelatedController != null) m_RelatedController.selectedPage = m_RelatedPage; });
            onTouchBegin.AddOwn(c => { m_Down = true; SetState(); });
            onTouchEnd.AddOwn(c => { m_Down = false; SetState(); });
        }

        public bool selected
        {
            get { return m_Selected; }
            set
            {
                if (mode == ButtonMode.Common || m_Selected == value) return;
                m_Selected = value;
                SetState();
            }
        }

        /// <summary>
        /// Only the up and down pages are used here; FairyGUI's button also picks the over,
        /// selectedOver, disabled and selectedDisabled pages when its controller has them.
        /// </summary>
        void SetState()
        {
            if (m_ButtonController != null) m_ButtonController.selectedPage = m_Selected || m_Down ? "down" : "up";
        }

        void Toggle()
        {
            if (!changeStateOnClick || mode == ButtonMode.Common || (mode == ButtonMode.Radio && m_Selected)) return;
            selected = !m_Selected;
            DispatchEvent("onChanged");
        }

        // As FairyGUI's FireClick: the button's own click handling (toggle and onChanged), without onClick.
        public void FireClick(bool downEffect) { Toggle(); }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            mode = (ButtonMode)Enum.Parse(typeof(ButtonMode), xml.GetAttribute("mode", mode.ToString()), true);
            m_ButtonController = GetController("button");
            SetState();
        }

        public override void Setup_BeforeAdd(XML xml)
        {
            base.Setup_BeforeAdd(xml);
            if (xml.HasAttribute("mode")) mode = (ButtonMode)Enum.Parse(typeof(ButtonMode), xml.GetAttribute("mode"), true);
            selected = xml.GetAttributeBool("selected", selected);
        }

        public override void Setup_AfterAdd(XML xml)
        {
            base.Setup_AfterAdd(xml);
            string c = xml.GetAttribute("controller");
            if (c != null && parent != null) m_RelatedController = parent.GetController(c);
            m_RelatedPage = xml.GetAttribute("page");
        }
    }

    // <item text="Solo" value="GAME_TYPE_SINGLE"/> children give the items and values; selected="i" the selection.
    public class GComboBox : GLabel
    {
        int m_SelectedIndex = -1;

        public string[] items = new string[0];
        public string[] values = new string[0];
        /// <summary>
        /// Only stored: this stub opens no drop-down on click, so nothing in it raises onChanged;
        /// FairyGUI shows a popup of up to this many items and raises onChanged when one is picked.
        /// </summary>
        public int visibleItemCount = 10;

        public EventListener onChanged { get { return new EventListener(this, "onChanged"); } }

        // Setting it shows that item's text as the title and raises nothing, as in FairyGUI.
        public int selectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                m_SelectedIndex = value;
                title = value >= 0 && value < items.Length ? items[value] : string.Empty;
            }
        }

        public string value
        {
            get { return m_SelectedIndex >= 0 && m_SelectedIndex < values.Length ? values[m_SelectedIndex] : null; }
            set { selectedIndex = Array.IndexOf(values, value); }
        }

        void ReadItems(XML xml)
        {
            var list = new List<XML>(xml.Elements("item"));
            if (list.Count > 0)
            {
                items = list.ConvertAll(e => e.GetAttribute("text", string.Empty)).ToArray();
                values = list.ConvertAll(e => e.GetAttribute("value", string.Empty)).ToArray();
                selectedIndex = 0;
            }
            if (xml.HasAttribute("selected")) selectedIndex = xml.GetAttributeInt("selected");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            ReadItems(xml);
        }

        public override void Setup_BeforeAdd(XML xml)
        {
            base.Setup_BeforeAdd(xml);
            ReadItems(xml);
        }
    }

    public class GSlider : GComponent
    {
        /// <summary>
        /// Plain fields here, with no grip and no dragging, so nothing in this stub raises
        /// onChanged; in FairyGUI these are properties that move the grip, and dragging it raises
        /// onChanged.
        /// </summary>
        public double value = 50;
        public double max = 100;

        public EventListener onChanged { get { return new EventListener(this, "onChanged"); } }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            Setup(xml);
        }

        public override void Setup_BeforeAdd(XML xml)
        {
            base.Setup_BeforeAdd(xml);
            Setup(xml);
        }

        void Setup(XML xml)
        {
            value = xml.GetAttributeFloat("value", (float)value);
            max = xml.GetAttributeFloat("max", (float)max);
        }
    }

    // Every change of value raises onChanged with the new value (a double) as data, during tweens too.
    public class GProgressBar : GComponent
    {
        double m_Value = 50;
        Tweener m_Tweener;

        public EventListener onChanged { get { return new EventListener(this, "onChanged"); } }

        public double value
        {
            get { return m_Value; }
            set
            {
                if (m_Tweener != null) { m_Tweener.Kill(); m_Tweener = null; }
                SetValue(value);
            }
        }

        void SetValue(double v)
        {
            m_Value = v;
            DispatchEvent("onChanged", v);
        }

        public Tweener TweenValue(double value, float duration)
        {
            if (m_Tweener != null) m_Tweener.Kill();
            Tweener t = m_Tweener = Unscaled(DOTween.To(() => m_Value, SetValue, value, duration).SetEase(Ease.Linear));
            if (duration <= 0) t.Complete();
            return t;
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            Setup(xml);
        }

        public override void Setup_BeforeAdd(XML xml)
        {
            base.Setup_BeforeAdd(xml);
            Setup(xml);
        }

        void Setup(XML xml) { m_Value = xml.GetAttributeFloat("value", (float)m_Value); }
    }

    public class ScrollPane : EventDispatcher
    {
        /// <summary>
        /// A plain field: setting it scrolls nothing, and this stub never raises onScrollEnd,
        /// whereas setting currentPageX in FairyGUI scrolls the pane to that page.
        /// </summary>
        public int currentPageX;

        public EventListener onScrollEnd { get { return new EventListener(this, "onScrollEnd"); } }
    }

    // Not virtualised: every item is a real child. Items come from the pool of defaultItem (or a given URL);
    // the list, not the button, selects a clicked item (single selection), then raises onClickItem with the item as data.
    public class GList : GComponent
    {
        readonly Dictionary<string, Queue<GObject>> m_Pool = new Dictionary<string, Queue<GObject>>();
        readonly EventCallback1 m_ClickItem, m_TouchItem;

        public string defaultItem;
        public ListItemRenderer itemRenderer;
        public GObject touchItem { get; private set; }
        public ScrollPane scrollPane { get; private set; }

        public EventListener onClickItem { get { return new EventListener(this, "onClickItem"); } }

        public GList()
        {
            scrollPane = new ScrollPane();
            m_ClickItem = c =>
            {
                GObject item = (GObject)c.sender;
                touchItem = item;
                if (item is GButton) selectedIndex = GetChildIndex(item);
                new EventListener(this, "onClickItem").Call(item);
            };
            m_TouchItem = c => touchItem = (GObject)c.sender;
        }

        public override GObject AddChildAt(GObject child, int index)
        {
            base.AddChildAt(child, index);
            if (child is GButton) ((GButton)child).changeStateOnClick = false;
            child.onClick.RemoveOwn(m_ClickItem);
            child.onClick.AddOwn(m_ClickItem);
            child.onTouchBegin.RemoveOwn(m_TouchItem);
            child.onTouchBegin.AddOwn(m_TouchItem);
            return child;
        }

        public override GObject RemoveChildAt(int index, bool dispose = false)
        {
            GObject child = base.RemoveChildAt(index, dispose);
            child.onClick.RemoveOwn(m_ClickItem);
            child.onTouchBegin.RemoveOwn(m_TouchItem);
            return child;
        }

        public GObject GetFromPool(string url)
        {
            if (url == null) url = defaultItem;
            url = UIPackage.NormalizeURL(url);
            if (url == null) return null;
            Queue<GObject> s;
            if (m_Pool.TryGetValue(url, out s) && s.Count > 0)
            {
                GObject obj = s.Dequeue();
                obj.visible = true;
                return obj;
            }
            return UIPackage.CreateObjectFromURL(url);
        }

        void ReturnToPool(GObject obj)
        {
            string url = obj.resourceURL;
            if (url == null) return;
            Queue<GObject> s;
            if (!m_Pool.TryGetValue(url, out s)) m_Pool[url] = s = new Queue<GObject>();
            s.Enqueue(obj);
        }

        public GObject AddItemFromPool() { return AddItemFromPool(null); }
        public GObject AddItemFromPool(string url) { return AddChild(GetFromPool(url)); }

        public void RemoveChildToPool(GObject child)
        {
            RemoveChild(child);
            ReturnToPool(child);
        }

        public void RemoveChildrenToPool()
        {
            while (numChildren > 0) RemoveChildToPool(GetChildAt(0));
        }

        public int numItems
        {
            get { return numChildren; }
            set
            {
                while (numChildren > value) RemoveChildToPool(GetChildAt(value));
                while (numChildren < value) AddItemFromPool();
                if (itemRenderer != null)
                    for (int i = 0; i < value; i++) itemRenderer(i, GetChildAt(i));
            }
        }

        public int selectedIndex
        {
            get
            {
                for (int i = 0; i < numChildren; i++)
                {
                    GButton b = GetChildAt(i) as GButton;
                    if (b != null && b.selected) return i;
                }
                return -1;
            }
            set
            {
                ClearSelection();
                GButton b = value >= 0 && value < numChildren ? GetChildAt(value) as GButton : null;
                if (b != null) b.selected = true;
            }
        }

        public void ClearSelection()
        {
            foreach (GObject c in GetChildren())
            {
                GButton b = c as GButton;
                if (b != null) b.selected = false;
            }
        }

        /// <summary>
        /// An empty body here; in FairyGUI this makes the list virtual and looping, so its items
        /// wrap around and only the visible ones are real objects.
        /// </summary>
        public void SetVirtualAndLoop() { }

        // defaultItem="<src>" and <item src="..." name=".." text=".."/> children (src defaults to defaultItem);
        // a src is a "ui://" URL or the id or name of an item of the list's own package.
        public override void Setup_BeforeAdd(XML xml)
        {
            base.Setup_BeforeAdd(xml);
            UIPackage pkg = packageItem != null ? packageItem.owner : null;
            if (xml.HasAttribute("defaultItem")) defaultItem = UIPackage.ResolveURL(pkg, xml.GetAttribute("defaultItem"));
            foreach (XML e in xml.Elements("item"))
            {
                string src = e.GetAttribute("src");
                GObject item = GetFromPool(src == null ? null : UIPackage.ResolveURL(pkg, src));
                item.Setup_BeforeAdd(e);
                AddChild(item);
            }
        }
    }
}
