/*
 * Typed wrappers for the UITeaching main screen and a button type it uses twice. UI_choose_kuang
 * extends GButton with a color_change controller. UI_main casts its newPeopleBtn1 and
 * oldPeopleBtn1 children to that type, so the binder must have run before the screen is built.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.UITeaching
{
	public class UI_choose_kuang : GButton
	{
		public Controller m_color_change;
		public const string URL = "ui://561xj060gjhs13";

		public static UI_choose_kuang CreateInstance()
		{
			return (UI_choose_kuang)UIPackage.CreateObject("UITeaching", "choose_kuang");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_color_change = GetController("color_change");
		}
	}

	public class UI_main : GComponent
	{
		public Controller m_LP;
		public GButton m_btn_Confirm;
		public UI_choose_kuang m_newPeopleBtn1;
		public UI_choose_kuang m_oldPeopleBtn1;
		public GTextField m_;
		public Transition m_teach_ani1;
		public const string URL = "ui://561xj060jnnb1";

		public static UI_main CreateInstance()
		{
			return (UI_main)UIPackage.CreateObject("UITeaching", "main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_LP = GetController("LP");
			m_btn_Confirm = (GButton)GetChild("btn_Confirm");
			m_newPeopleBtn1 = (UI_choose_kuang)GetChild("newPeopleBtn1");
			m_oldPeopleBtn1 = (UI_choose_kuang)GetChild("oldPeopleBtn1");
			// The field m_ is filled from the child named "n0"; if that child is renamed in the
			// package, m_ stays null.
			m_ = (GTextField)GetChild("n0");
			m_teach_ani1 = GetTransition("teach_ani1");
		}
	}
}
