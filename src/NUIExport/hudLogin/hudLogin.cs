/*
 * Typed wrapper for the hudLogin main screen: after FairyGUI builds it, ConstructFromXML caches
 * the page and change controllers, the buttons, the account and channel inputs and two text fields
 * by name. The cast in CreateInstance needs hudLoginBinder.BindAll to have run first.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.hudLogin
{
	public class UI_main : GComponent
	{
		public Controller m_page;
		public Controller m_change;
		public GButton m_change_button;
		public GButton m_resetAccount;
		public GButton m_enter;
		public GButton m_gamecenter_button;
		public GButton m_facebook_button;
		public GButton m_login;
		public GTextInput m_account;
		public GTextInput m_channel;
		public GTextField m_check;
		public GTextField m_tip;
		public const string URL = "ui://lg7a2c0qm4in0";

		public static UI_main CreateInstance()
		{
			return (UI_main)UIPackage.CreateObject("hudLogin", "main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_page = GetController("page");
			m_change = GetController("change");
			m_change_button = (GButton)GetChild("change_button");
			m_resetAccount = (GButton)GetChild("resetAccount");
			m_enter = (GButton)GetChild("enter");
			m_gamecenter_button = (GButton)GetChild("gamecenter_button");
			m_facebook_button = (GButton)GetChild("facebook_button");
			m_login = (GButton)GetChild("login");
			// account and channel are editable GTextInput children; a child of another type here
			// makes the cast throw.
			m_account = (GTextInput)GetChild("account");
			m_channel = (GTextInput)GetChild("channel");
			m_check = (GTextField)GetChild("check");
			m_tip = (GTextField)GetChild("tip");
		}
	}
}
