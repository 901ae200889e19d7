/*
 * Wraps the UIinfobox main dialog and exposes its c1 controller, title and content text fields,
 * and left and right buttons after the base build creates them.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.UIinfobox
{
	public class UI_main : GComponent
	{
		public Controller m_c1;
		public GTextField m_content;
		public GTextField m_title;
		public GButton m_rightBtn;
		public GButton m_leftBtn;
		public const string URL = "ui://g2w2zegus7av0";

		public static UI_main CreateInstance()
		{
			return (UI_main)UIPackage.CreateObject("UIinfobox", "main");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Children exist only after this call; any name missing afterwards leaves its field
			// null.
			base.ConstructFromXML(xml);

			m_c1 = GetController("c1");
			m_content = (GTextField)GetChild("content");
			m_title = (GTextField)GetChild("title");
			m_rightBtn = (GButton)GetChild("rightBtn");
			m_leftBtn = (GButton)GetChild("leftBtn");
		}
	}
}
