/*
 * Typed wrappers for four UISetup items: a language combo box, its popup list, a component that
 * carries a type controller, and a label with a switch button. UI_Language derives from GComboBox
 * and UI_Setting3 from GLabel, so each keeps its base behaviour. Each only adds named child
 * lookups after the base build in ConstructFromXML.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.UISetup
{
	public class UI_Language : GComboBox
	{
		public GTextField m_tips;
		public const string URL = "ui://o2o2orjlgu5b2i";

		public static UI_Language CreateInstance()
		{
			return (UI_Language)UIPackage.CreateObject("UISetup", "Language");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// m_tips is an extra text field; GComboBox supplies the combo box behaviour itself.
			m_tips = (GTextField)GetChild("tips");
		}
	}

	public class UI_Language_popup : GComponent
	{
		public GList m_list;
		public const string URL = "ui://o2o2orjlgu5b2h";

		public static UI_Language_popup CreateInstance()
		{
			return (UI_Language_popup)UIPackage.CreateObject("UISetup", "Language_popup");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_list = (GList)GetChild("list");
		}
	}

	public class UI_Setting2 : GComponent
	{
		public Controller m_c_type;
		public const string URL = "ui://o2o2orjlcs9ei";

		public static UI_Setting2 CreateInstance()
		{
			return (UI_Setting2)UIPackage.CreateObject("UISetup", "Setting2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// UI_Setting2 has no child fields, so callers work with it through the c_type
			// controller.
			m_c_type = GetController("c_type");
		}
	}

	public class UI_Setting3 : GLabel
	{
		public GButton m_switch;
		public const string URL = "ui://o2o2orjlh3am1f";

		public static UI_Setting3 CreateInstance()
		{
			return (UI_Setting3)UIPackage.CreateObject("UISetup", "Setting3");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_switch = (GButton)GetChild("switch");
		}
	}
}
