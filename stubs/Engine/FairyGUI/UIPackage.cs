// Stands in for FairyGUI's UIPackage, PackageItem and UIObjectFactory: packages come from plain XML descriptions.
//
// UIPackage.AddPackage(path) loads Resources.Load<TextAsset>(path), e.g. Assets/Resources/UI/basic.xml for "UI/basic":
//
// <package id="iy83z0ow" name="basic">                       id: the 8 characters of the package's URLs
//   <component id="l844gh6" name="tittles" size="400,80">    an item: URL "ui://iy83z0owl844gh6" or "ui://basic/tittles"
//     <controller name="c1" pages="up,down" selected="0"/>   pages in order, by name
//     <text name="testShow" text="hello"/>                   children in order, by kind:
//     <button name="tipsBtn" text="OK" mode="Check"/>        text richtext input image loader graph group list
//     <component name="frame" src="c4zn5"/>                 component button label combobox slider progressbar
//     <list name="items" defaultItem="c4zn5">
//       <item text="first"/>                                 list items (src defaults to defaultItem)
//     </list>
//     <combobox name="mode" selected="0"><item text="Solo" value="GAME_TYPE_SINGLE"/></combobox>
//     <transition name="t0" duration="0.5"/>                 plays for its duration, then completes
//   </component>
//   <component id="c4zn5" name="WindowFrame" extension="Label"/>
//   <sound id="a1" name="Close_Set"/>                         assets: image, sound (no content)
// </package>
//
// An item (id defaults to its name) is a <component> (extension Button, Label, ComboBox, Slider, ProgressBar, or none)
// or one of <button> <label> <combobox> <slider> <progressbar> <image> <sound>. A button's "button" controller shows
// its state (pages up, down); a combo box or label shows its title in its "title" child when it has one. A child with src="<item id or name, or a ui:// URL>"
// is made from that item (the class registered with UIObjectFactory.SetPackageItemExtension for its URL, else the
// item's own kind); a child without src is made from its own element, which may hold children, controllers and
// transitions like an item. Child attributes: name, xy="x,y", size="w,h", scale, pivot (+ anchor="true"), alpha,
// rotation, visible, touchable, grayed, text, icon, group (name of a sibling group), and by kind: selected and mode
// (Common/Check/Radio) and controller and page (a click selects that page of the parent's controller) for buttons,
// value (and max for sliders) for sliders and progress bars, url for loaders, selected and <item text value/> for
// combo boxes, defaultItem and <item src name text/> for lists.
using System;
using System.Collections.Generic;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    public class PackageItem
    {
        public UIPackage owner;
        public string id, name, type;
        public XML xml;
        internal object asset;

        public string url { get { return "ui://" + owner.id + id; } }
    }

    public class UIPackage
    {
        static readonly Dictionary<string, UIPackage> s_ById = new Dictionary<string, UIPackage>();
        static readonly Dictionary<string, UIPackage> s_ByName = new Dictionary<string, UIPackage>();

        readonly Dictionary<string, PackageItem> m_ItemsById = new Dictionary<string, PackageItem>();
        readonly Dictionary<string, PackageItem> m_ItemsByName = new Dictionary<string, PackageItem>();

        public string id { get; private set; }
        public string name { get; private set; }

        public static UIPackage AddPackage(string descFilePath)
        {
            TextAsset asset = Resources.Load<TextAsset>(descFilePath);
            if (asset == null) throw new Exception("FairyGUI: Cannot load ui package in '" + descFilePath + "'");
            XML xml = new XML(asset.text);
            UIPackage pkg;
            if (s_ById.TryGetValue(xml.GetAttribute("id", string.Empty), out pkg)) return pkg;
            pkg = new UIPackage { id = xml.GetAttribute("id"), name = xml.GetAttribute("name") };
            foreach (XML e in xml.Elements())
            {
                var pi = new PackageItem { owner = pkg, id = e.GetAttribute("id") ?? e.GetAttribute("name"), type = e.name, xml = e };
                pi.name = e.GetAttribute("name", pi.id);
                pkg.m_ItemsById[pi.id] = pi;
                pkg.m_ItemsByName[pi.name] = pi;
            }
            s_ById[pkg.id] = pkg;
            s_ByName[pkg.name] = pkg;
            return pkg;
        }

        public static void RemovePackage(string packageIdOrName)
        {
            UIPackage pkg = GetById(packageIdOrName) ?? GetByName(packageIdOrName);
            if (pkg == null) return;
            s_ById.Remove(pkg.id);
            s_ByName.Remove(pkg.name);
        }

        public static UIPackage GetById(string id) { UIPackage p; s_ById.TryGetValue(id, out p); return p; }
        public static UIPackage GetByName(string name) { UIPackage p; s_ByName.TryGetValue(name, out p); return p; }

        public PackageItem GetItem(string itemId) { PackageItem pi; m_ItemsById.TryGetValue(itemId, out pi); return pi; }
        public PackageItem GetItemByName(string itemName) { PackageItem pi; m_ItemsByName.TryGetValue(itemName, out pi); return pi; }

        // "ui://" + package id (8 characters) + item id, or "ui://" + package name + "/" + item name.
        public static PackageItem GetItemByURL(string url)
        {
            if (url == null || !url.StartsWith("ui://")) return null;
            int slash = url.IndexOf('/', 5);
            if (slash >= 0)
            {
                UIPackage pkg = GetByName(url.Substring(5, slash - 5));
                return pkg != null ? pkg.GetItemByName(url.Substring(slash + 1)) : null;
            }
            if (url.Length <= 13) return null;
            UIPackage p = GetById(url.Substring(5, 8));
            return p != null ? p.GetItem(url.Substring(13)) : null;
        }

        public static string NormalizeURL(string url)
        {
            PackageItem pi = GetItemByURL(url);
            return pi != null ? pi.url : url;
        }

        internal static string ResolveURL(UIPackage pkg, string src)
        {
            if (src.StartsWith("ui://") || pkg == null) return src;
            PackageItem pi = pkg.GetItem(src) ?? pkg.GetItemByName(src);
            if (pi == null) throw new Exception("FairyGUI: package " + pkg.name + " has no item '" + src + "'");
            return pi.url;
        }

        public static string GetItemURL(string pkgName, string resName)
        {
            UIPackage pkg = GetByName(pkgName);
            PackageItem pi = pkg != null && resName != null ? pkg.GetItemByName(resName) : null;
            return pi != null ? pi.url : null;
        }

        // Sounds give an empty AudioClip named after the item; other assets hold nothing.
        public static object GetItemAssetByURL(string url)
        {
            PackageItem pi = GetItemByURL(url);
            if (pi == null || pi.type != "sound") return null;
            return pi.asset ?? (pi.asset = new AudioClip { name = pi.name });
        }

        public static GObject CreateObject(string pkgName, string resName)
        {
            UIPackage pkg = GetByName(pkgName);
            PackageItem pi = pkg != null ? pkg.GetItemByName(resName) : null;
            return pi != null ? pkg.CreateObject(pi) : null;
        }

        public static GObject CreateObjectFromURL(string url)
        {
            PackageItem pi = GetItemByURL(url);
            return pi != null ? pi.owner.CreateObject(pi) : null;
        }

        internal GObject CreateObject(PackageItem pi)
        {
            GObject obj = UIObjectFactory.NewObject(pi);
            if (obj == null) return null;
            obj.packageItem = pi;
            obj.ConstructFromResource();
            return obj;
        }

        internal GObject CreateChild(XML e)
        {
            string src = e.GetAttribute("src");
            if (src != null)
            {
                GObject child = CreateObjectFromURL(ResolveURL(this, src));
                if (child == null) throw new Exception("FairyGUI: cannot create '" + src + "' in package " + name);
                return child;
            }
            GObject obj = UIObjectFactory.NewObject(e);
            if (obj is GComponent)
            {
                obj.packageItem = new PackageItem { owner = this, type = e.name, xml = e };
                obj.ConstructFromResource();
            }
            return obj;
        }
    }

    public class UIObjectFactory
    {
        static readonly Dictionary<string, Type> s_Extensions = new Dictionary<string, Type>();

        // The URL may be an id URL or a name URL, and may name a package that is not added yet.
        public static void SetPackageItemExtension(string url, Type type) { s_Extensions[url] = type; }

        internal static GObject NewObject(PackageItem pi)
        {
            Type t;
            if (s_Extensions.TryGetValue(pi.url, out t) || s_Extensions.TryGetValue("ui://" + pi.owner.name + "/" + pi.name, out t))
                return (GObject)Activator.CreateInstance(t, true);
            return pi.type == "sound" ? null : NewObject(pi.xml);
        }

        internal static GObject NewObject(XML e)
        {
            string kind = e.name == "component" ? e.GetAttribute("extension", string.Empty) : e.name;
            switch (kind.ToLowerInvariant())
            {
                case "text": return new GTextField();
                case "richtext": return new GRichTextField();
                case "input": return new GTextInput();
                case "image": return new GImage();
                case "loader": return new GLoader();
                case "graph": return new GGraph();
                case "group": return new GGroup();
                case "list": return new GList();
                case "button": return new GButton();
                case "label": return new GLabel();
                case "combobox": return new GComboBox();
                case "slider": return new GSlider();
                case "progressbar": return new GProgressBar();
                case "": return new GComponent();
                default: throw new Exception("FairyGUI: unknown object kind '" + kind + "'");
            }
        }
    }
}
