/*
 * Wraps two FairyGUI components of the UIGameover_new package in typed classes whose public fields
 * point at named children, controllers and transitions. CreateInstance asks UIPackage to build the
 * item, and its cast succeeds only if the binder has already mapped the item's URL to the class.
 * ConstructFromXML lets the base class build the child tree first and then looks each child up by
 * name, so the fields stay null until construction finishes. UI_main's m_tips holds a nested
 * UI_tishi_new, and it gets that type only because UI_tishi_new is bound as well.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.UIGameover_new
{
	public class UI_main : GComponent
	{
		public Controller m_modes;
		public UI_exc m_returnBtn;
		public GTextField m_words;
		public GTextField m_rank;
		public GTextField m_rankInfo;
		public GTextField m_xiegang;
		public GImage m_LOGO_BUTTOM;
		public GTextField m_localName;
		public GTextField m_rank_number;
		public GGroup m_rank_group;
		public GTextField m_killplayer;
		public GGroup m_kill_number;
		public GTextField m_score;
		public GGroup m_gold_number;
		public GGroup m_single_people;
		public GImage m_LOGO_UP;
		public GList m_customor_list;
		public GGroup m_mnore_people;
		public UI_tishi_new m_tips;
		public const string URL = "ui://zhfg8950rzp20";

		public static UI_main CreateInstance()
		{
			// If BindAll has not run, the factory builds a base FairyGUI object rather than
			// UI_main, and this cast throws.
			return (UI_main)UIPackage.CreateObject("UIGameover_new", "main");
		}

		public override void ConstructFromXML(XML xml)
		{
			// The base call creates the children, so every GetChild below must come after it or it
			// finds nothing.
			base.ConstructFromXML(xml);

			m_modes = GetController("modes");
			// A name that is absent yields null here, but a child of a different type makes the
			// cast throw.
			m_returnBtn = (UI_exc)GetChild("returnBtn");
			m_words = (GTextField)GetChild("words");
			m_rank = (GTextField)GetChild("rank");
			m_rankInfo = (GTextField)GetChild("rankInfo");
			m_xiegang = (GTextField)GetChild("xiegang");
			m_LOGO_BUTTOM = (GImage)GetChild("LOGO_BUTTOM");
			m_localName = (GTextField)GetChild("localName");
			m_rank_number = (GTextField)GetChild("rank_number");
			m_rank_group = (GGroup)GetChild("rank_group");
			m_killplayer = (GTextField)GetChild("killplayer");
			m_kill_number = (GGroup)GetChild("kill_number");
			m_score = (GTextField)GetChild("score");
			m_gold_number = (GGroup)GetChild("gold_number");
			m_single_people = (GGroup)GetChild("single_people");
			m_LOGO_UP = (GImage)GetChild("LOGO_UP");
			m_customor_list = (GList)GetChild("customor_list");
			m_mnore_people = (GGroup)GetChild("mnore_people");
			m_tips = (UI_tishi_new)GetChild("tips");
		}
	}

	public class UI_tishi_new : GComponent
	{
		public Controller m_c1;
		public GTextField m_tips_text;
		public Transition m_t0;
		public const string URL = "ui://zhfg8950ddidc";

		public static UI_tishi_new CreateInstance()
		{
			return (UI_tishi_new)UIPackage.CreateObject("UIGameover_new", "tishi_new");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetController("c1");
			m_tips_text = (GTextField)GetChild("tips_text");
			m_t0 = GetTransition("t0");
		}
	}
}
