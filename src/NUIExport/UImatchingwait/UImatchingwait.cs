/*
 * Wraps the UImatchingwait main component and the window frame it embeds. UI_main casts its frame
 * child to UI_WindowFrame, so the binder must register that class before the main component is
 * built. The frame extends GLabel and adds a content area graph and a close button.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.UImatchingwait
{
	public class UI_main : GComponent
	{
		public UI_WindowFrame m_frame;
		public GTextField m_matchingtime;
		public GTextField m_matchingpeple;
		public const string URL = "ui://4agiq1boejdk1";

		public static UI_main CreateInstance()
		{
			return (UI_main)UIPackage.CreateObject("UImatchingwait", "main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_frame = (UI_WindowFrame)GetChild("frame");
			m_matchingtime = (GTextField)GetChild("matchingtime");
			m_matchingpeple = (GTextField)GetChild("matchingpeple");
		}
	}

	public class UI_WindowFrame : GLabel
	{
		public GGraph m_contentArea;
		public GButton m_bntClose;
		public const string URL = "ui://4agiq1boc4zn5";

		public static UI_WindowFrame CreateInstance()
		{
			return (UI_WindowFrame)UIPackage.CreateObject("UImatchingwait", "WindowFrame");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_contentArea = (GGraph)GetChild("contentArea");
			m_bntClose = (GButton)GetChild("bntClose");
		}
	}
}
