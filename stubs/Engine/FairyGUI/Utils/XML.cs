// Stands in for FairyGUI.Utils.XML: a read-only XML element with the attribute getters the package loader uses.
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace FairyGUI.Utils
{
    public class XML
    {
        readonly XElement m_Element;

        public XML(string text) : this(XElement.Parse(text)) { }
        XML(XElement element) { m_Element = element; }

        public string name { get { return m_Element.Name.LocalName; } }
        public string text { get { return m_Element.Value; } }

        public bool HasAttribute(string attrName) { return m_Element.Attribute(attrName) != null; }

        public string GetAttribute(string attrName, string defValue = null)
        {
            XAttribute a = m_Element.Attribute(attrName);
            return a != null ? a.Value : defValue;
        }

        public int GetAttributeInt(string attrName, int defValue = 0)
        {
            int i;
            return int.TryParse(GetAttribute(attrName), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defValue;
        }

        public float GetAttributeFloat(string attrName, float defValue = 0)
        {
            float f;
            return float.TryParse(GetAttribute(attrName), NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defValue;
        }

        public bool GetAttributeBool(string attrName, bool defValue = false)
        {
            string s = GetAttribute(attrName);
            return s == null ? defValue : string.Equals(s, "true", System.StringComparison.OrdinalIgnoreCase);
        }

        // Comma-separated values; an empty attribute gives an empty array, a missing one null.
        public string[] GetAttributeArray(string attrName)
        {
            string s = GetAttribute(attrName);
            return s == null ? null : s.Length == 0 ? new string[0] : s.Split(',');
        }

        public IEnumerable<XML> Elements(string selector = null)
        {
            foreach (XElement e in selector == null ? m_Element.Elements() : m_Element.Elements(selector))
                yield return new XML(e);
        }
    }
}
