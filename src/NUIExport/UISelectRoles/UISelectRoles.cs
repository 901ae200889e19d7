/*
 * Binds two UISelectRoles items to typed fields: the main screen, with a gender controller, name
 * input, buttons, tip box and model loader, and the tip box itself. ConstructFromXML runs the base
 * build first and then resolves children by name. m_info is cast to UI_tishi, so the tip item must
 * be bound before the main screen is built, or that cast throws.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.UISelectRoles
{
	public class UI_main : GComponent
	{
		public Controller m_c_Gender;
		public GTextInput m_NickName;
		public GButton m_btn1;
		public GButton m_btn2;
		public GButton m_BtnSubmit;
		public GButton m_BtnRandom;
		public UI_tishi m_info;
		public GLoader m_RoleModel;
		public const string URL = "ui://lnkck5p2u5ixe";

		public static UI_main CreateInstance()
		{
			return (UI_main)UIPackage.CreateObject("UISelectRoles", "main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c_Gender = GetController("c_Gender");
			m_NickName = (GTextInput)GetChild("NickName");
			m_btn1 = (GButton)GetChild("btn1");
			m_btn2 = (GButton)GetChild("btn2");
			m_BtnSubmit = (GButton)GetChild("BtnSubmit");
			m_BtnRandom = (GButton)GetChild("BtnRandom");
			m_info = (UI_tishi)GetChild("info");
			m_RoleModel = (GLoader)GetChild("RoleModel");
		}
	}

	public class UI_tishi : GComponent
	{
		public GTextField m_tips_text;
		public Transition m_t0;
		public const string URL = "ui://lnkck5p2a0att";

		public static UI_tishi CreateInstance()
		{
			return (UI_tishi)UIPackage.CreateObject("UISelectRoles", "tishi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_tips_text = (GTextField)GetChild("tips_text");
			// GetTransition returns null when no transition with this name exists, so m_t0 may be
			// null.
			m_t0 = GetTransition("t0");
		}
	}
}
