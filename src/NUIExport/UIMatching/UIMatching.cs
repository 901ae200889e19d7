/*
 * Gives typed access to two UIMatching components: a small one with a single controller, and the
 * main screen with four controllers, several buttons and two plain sub-components. Each
 * ConstructFromXML fills its fields by name after the base build, and the cast in CreateInstance
 * needs UIMatchingBinder.BindAll to have run first.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.UIMatching
{
	public class UI_hud_head_team : GComponent
	{
		public Controller m_c1;
		public const string URL = "ui://4zmqpctvbpta1b";

		public static UI_hud_head_team CreateInstance()
		{
			return (UI_hud_head_team)UIPackage.CreateObject("UIMatching", "hud_head_team");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetController("c1");
		}
	}

	public class UI_main : GComponent
	{
		public Controller m_c1;
		public Controller m_c2;
		public Controller m_c3;
		public Controller m_c4;
		public GButton m_matchingBtn;
		public GButton m_closeBtn;
		public GComponent m_matching;
		public GButton m_vedio;
		public GButton m_mic;
		public GButton m_talk;
		public GComponent m_matching_tea;
		public const string URL = "ui://4zmqpctvnzvmj";

		public static UI_main CreateInstance()
		{
			return (UI_main)UIPackage.CreateObject("UIMatching", "main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetController("c1");
			m_c2 = GetController("c2");
			m_c3 = GetController("c3");
			m_c4 = GetController("c4");
			m_matchingBtn = (GButton)GetChild("matchingBtn");
			m_closeBtn = (GButton)GetChild("closeBtn");
			m_matching = (GComponent)GetChild("matching");
			m_vedio = (GButton)GetChild("vedio");
			m_mic = (GButton)GetChild("mic");
			m_talk = (GButton)GetChild("talk");
			// m_matching and m_matching_tea are typed only as GComponent, so their inner children
			// have to be reached with GetChild.
			m_matching_tea = (GComponent)GetChild("matching_tea");
		}
	}
}
