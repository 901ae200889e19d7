/*
 * Typed wrappers for the UISetup_new settings screen and its parts: slider rows, a row with a type
 * controller, switch rows, a language combo box with its popup, and a component grouping several
 * slider rows. UI_main holds children of these wrapper types, so each must be bound before the
 * main screen is built or its casts throw. Every ConstructFromXML runs the base build first and
 * then resolves children by name. Two children of the main screen share the name "medicine", so
 * UI_main adds GetChildByNameAt to reach the second one by its place in child order.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.UISetup_new
{
	/// <summary>
	/// Combo box wrapper that inherits GComboBox's selection behaviour and only adds the tips text
	/// field.
	/// </summary>
	public class UI_Language : GComboBox
	{
		public GTextField m_tips;
		public const string URL = "ui://bl743ypvgu5b2i";

		public static UI_Language CreateInstance()
		{
			return (UI_Language)UIPackage.CreateObject("UISetup_new", "Language");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_tips = (GTextField)GetChild("tips");
		}
	}

	/// <summary>
	/// Wraps a component holding one list child named "list".
	/// </summary>
	public class UI_Language_popup : GComponent
	{
		public GList m_list;
		public const string URL = "ui://bl743ypvgu5b2h";

		public static UI_Language_popup CreateInstance()
		{
			return (UI_Language_popup)UIPackage.CreateObject("UISetup_new", "Language_popup");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_list = (GList)GetChild("list");
		}
	}

	/// <summary>
	/// Groups seven UI_Setting1 rows and a group object. The rows are built while this component is
	/// constructed, so UI_Setting1 must already be bound or the casts below throw.
	/// </summary>
	public class UI_m_opreation : GComponent
	{
		public UI_Setting1 m_alt;
		public UI_Setting1 m_noscope;
		public UI_Setting1 m_1Xscope;
		public UI_Setting1 m_reddotscope;
		public UI_Setting1 m_4Xscope;
		public UI_Setting1 m_6Xscope;
		public UI_Setting1 m_8Xscope;
		public GGroup m_m_opreation;
		public const string URL = "ui://bl743ypvg24n3d";

		public static UI_m_opreation CreateInstance()
		{
			return (UI_m_opreation)UIPackage.CreateObject("UISetup_new", "m_opreation");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_alt = (UI_Setting1)GetChild("alt");
			m_noscope = (UI_Setting1)GetChild("noscope");
			m_1Xscope = (UI_Setting1)GetChild("1Xscope");
			m_reddotscope = (UI_Setting1)GetChild("reddotscope");
			m_4Xscope = (UI_Setting1)GetChild("4Xscope");
			m_6Xscope = (UI_Setting1)GetChild("6Xscope");
			m_8Xscope = (UI_Setting1)GetChild("8Xscope");
			m_m_opreation = (GGroup)GetChild("m_opreation");
		}
	}

	/// <summary>
	/// Settings screen with a c1 controller and action buttons. The m_m_* fields hold the groups,
	/// or the component, whose child names start with "m_". m_base, m_opreation, m_advanced,
	/// m_medicine_2 and m_custom hold buttons with matching names.
	/// </summary>
	public class UI_main : GComponent
	{
		public Controller m_c1;
		public GButton m_closeBtn;
		public GButton m_btnReset;
		public GButton m_btnApply;
		public GButton m_btnReturn;
		public UI_Setting1 m_voice1Setting;
		public UI_Setting1 m_voice2Setting;
		public UI_Setting2 m_Graphics;
		public GGroup m_m_base;
		public UI_m_opreation m_m_opreate;
		public UI_Setting3 m_autoFire;
		public UI_Setting3 m_autoEquip;
		public UI_Setting3 m_autoReplace;
		public UI_Setting3 m_settingcircle;
		public UI_Language m_language;
		public GGroup m_m_advance;
		public GImage m_bk;
		public GButton m_btnmoren;
		public GButton m_btnbaocun;
		public GGroup m_m_custom;
		public GLabel m_medicine;
		public GTextField m_explain1;
		public GTextField m_explain2;
		public GTextField m_explain3;
		public GGroup m_m_medicine;
		public GButton m_base;
		public GButton m_opreation;
		public GButton m_advanced;
		public GButton m_medicine_2;
		public GButton m_custom;
		public const string URL = "ui://bl743ypvxqdl2k";

		public static UI_main CreateInstance()
		{
			return (UI_main)UIPackage.CreateObject("UISetup_new", "main");
		}

		public override void ConstructFromXML(XML xml)
		{
			// This call must come before the lookups below, including GetChildByNameAt, because
			// they scan the children it creates.
			base.ConstructFromXML(xml);

			m_c1 = GetController("c1");
			m_closeBtn = (GButton)GetChild("closeBtn");
			m_btnReset = (GButton)GetChild("btnReset");
			m_btnApply = (GButton)GetChild("btnApply");
			m_btnReturn = (GButton)GetChild("btnReturn");
			// These casts need UI_Setting1, UI_Setting2, UI_Setting3, UI_m_opreation and
			// UI_Language bound first; otherwise the children are built as base types and the
			// casts throw.
			m_voice1Setting = (UI_Setting1)GetChild("voice1Setting");
			m_voice2Setting = (UI_Setting1)GetChild("voice2Setting");
			m_Graphics = (UI_Setting2)GetChild("Graphics");
			m_m_base = (GGroup)GetChild("m_base");
			m_m_opreate = (UI_m_opreation)GetChild("m_opreate");
			m_autoFire = (UI_Setting3)GetChild("autoFire");
			m_autoEquip = (UI_Setting3)GetChild("autoEquip");
			m_autoReplace = (UI_Setting3)GetChild("autoReplace");
			m_settingcircle = (UI_Setting3)GetChild("settingcircle");
			m_language = (UI_Language)GetChild("language");
			m_m_advance = (GGroup)GetChild("m_advance");
			m_bk = (GImage)GetChild("bk");
			m_btnmoren = (GButton)GetChild("btnmoren");
			m_btnbaocun = (GButton)GetChild("btnbaocun");
			m_m_custom = (GGroup)GetChild("m_custom");
			// Two children are named "medicine"; GetChild returns the first match, which is this label.
			m_medicine = (GLabel)GetChild("medicine");
			m_explain1 = (GTextField)GetChild("explain1");
			m_explain2 = (GTextField)GetChild("explain2");
			m_explain3 = (GTextField)GetChild("explain3");
			m_m_medicine = (GGroup)GetChild("m_medicine");
			m_base = (GButton)GetChild("base");
			m_opreation = (GButton)GetChild("opreation");
			m_advanced = (GButton)GetChild("advanced");
			// The tab button is the second child named "medicine".
			m_medicine_2 = (GButton)GetChildByNameAt("medicine", 1);
			m_custom = (GButton)GetChild("custom");
		}

		/// <summary>
		/// Returns the child that is match number occurrence of the given name in child order,
		/// counting from 0, or null if there are not that many matches. The post-decrement runs
		/// only when the name matches, because &amp;&amp; skips it otherwise. With occurrence 1,
		/// the first "medicine" compares 1 with 0 and fails, leaving 0; the second compares 0 with
		/// 0 and is returned. A negative occurrence never reaches 0 and yields null.
		/// </summary>
		private GObject GetChildByNameAt(string name, int occurrence)
		{
			for (int i = 0; i < numChildren; i++)
			{
				GObject child = GetChildAt(i);
				if (child.name == name && occurrence-- == 0)
					return child;
			}
			// A null result leaves m_medicine_2 null, because casting null to GButton does not
			// throw.
			return null;
		}
	}

	/// <summary>
	/// Row made of a label, a value text field, a slider and two buttons named subBtn and addBtn;
	/// this class only exposes them and adds no handlers.
	/// </summary>
	public class UI_Setting1 : GLabel
	{
		public GTextField m_value;
		public GSlider m_Slider;
		public GButton m_subBtn;
		public GButton m_addBtn;
		public const string URL = "ui://bl743ypvliel3";

		public static UI_Setting1 CreateInstance()
		{
			return (UI_Setting1)UIPackage.CreateObject("UISetup_new", "Setting1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_value = (GTextField)GetChild("value");
			m_Slider = (GSlider)GetChild("Slider");
			m_subBtn = (GButton)GetChild("subBtn");
			m_addBtn = (GButton)GetChild("addBtn");
		}
	}

	/// <summary>
	/// Has the same shape as the UISetup Setting2 wrapper but is a separate type bound to this
	/// package's item, so instances of one cannot be cast to the other.
	/// </summary>
	public class UI_Setting2 : GComponent
	{
		public Controller m_c_type;
		public const string URL = "ui://bl743ypvcs9ei";

		public static UI_Setting2 CreateInstance()
		{
			return (UI_Setting2)UIPackage.CreateObject("UISetup_new", "Setting2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c_type = GetController("c_type");
		}
	}

	/// <summary>
	/// Label row that exposes its switch button and adds no handlers of its own.
	/// </summary>
	public class UI_Setting3 : GLabel
	{
		public GButton m_switch;
		public const string URL = "ui://bl743ypvh3am1f";

		public static UI_Setting3 CreateInstance()
		{
			return (UI_Setting3)UIPackage.CreateObject("UISetup_new", "Setting3");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_switch = (GButton)GetChild("switch");
		}
	}
}
