/*
 * Typed wrappers for the hudHomematching package: two counters, the team mode combo box, a team
 * member's name plate and the main screen. Each ConstructFromXML runs after FairyGUI has built the
 * children and caches them by name, so the fields stay null until then. The casts of UI_main's
 * m_zuanshi, m_jinbi and m_memberUITemplate to the classes above only work once
 * hudHomematchingBinder.BindAll has registered their URLs.
 */
using System;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.hudHomematching
{
	/// <summary>
	/// This is separate from hudHome's UI_zuanshi: it has the same child name but its own URL and
	/// package, so each one is bound independently.
	/// </summary>
	public class UI_zuanshi : GComponent
	{
		public GButton m_addbtn;
		public const string URL = "ui://hm9c3e2sz5an1";

		public static UI_zuanshi CreateInstance()
		{
			return (UI_zuanshi)UIPackage.CreateObject("hudHomematching", "zuanshi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_addbtn = (GButton)GetChild("addbtn");
		}
	}

	public class UI_jinbi : GComponent
	{
		public GTextField m_goldTxt;
		public const string URL = "ui://hm9c3e2sj1nb2";

		public static UI_jinbi CreateInstance()
		{
			return (UI_jinbi)UIPackage.CreateObject("hudHomematching", "jinbi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// GetChild returns null when no child has this name, so a renamed text field shows up
			// later as a null m_goldTxt rather than failing here.
			m_goldTxt = (GTextField)GetChild("goldTxt");
		}
	}

	/// <summary>
	/// Team mode box; ItemGrayCondition(i) tells whether popup item i is grayed out.
	/// </summary>
	public class UI_button_choose : GComboBox
	{
		public Func<int, bool> ItemGrayCondition;
		public const string URL = "ui://hm9c3e2sbc0s3";

		public static UI_button_choose CreateInstance()
		{
			return (UI_button_choose)UIPackage.CreateObject("hudHomematching", "button_choose");
		}
	}

	/// <summary>
	/// Name plate of one team member; the lobby keeps the member's RGuid in data.
	/// </summary>
	public class UI_name_information : GLabel
	{
		public Controller m_isMatching;
		public Controller m_isSelf;
		public Controller m_isLeader;
		public Controller m_selfIsLeader;
		public Controller m_Gaming;
		public GButton m_btnKick;
		public GButton m_btnLeave;
		public const string URL = "ui://hm9c3e2sn4mf4";

		public static UI_name_information CreateInstance()
		{
			return (UI_name_information)UIPackage.CreateObject("hudHomematching", "name_information");
		}

		public override void ConstructFromXML(XML xml)
		{
			// The controllers and the kick and leave buttons are looked up once here; the pages
			// each controller switches between are defined in the package, not in code.
			base.ConstructFromXML(xml);

			m_isMatching = GetController("isMatching");
			m_isSelf = GetController("isSelf");
			m_isLeader = GetController("isLeader");
			m_selfIsLeader = GetController("selfIsLeader");
			m_Gaming = GetController("Gaming");
			m_btnKick = (GButton)GetChild("btnKick");
			m_btnLeave = (GButton)GetChild("btnLeave");
		}
	}

	public class UI_main : GComponent
	{
		public Controller m_isMatching;
		public Controller m_teamFull;
		public Controller m_isLeaderOrSingle;
		public Controller m_teamModelChoose_down;
		public GButton m_Setup;
		public GButton m_haoyou;
		public GButton m_pvp1Btn;
		public GButton m_chengjiu;
		public GButton m_mail;
		public GButton m_huodong;
		public GButton m_gonggao;
		public GButton m_rangking;
		public GButton m_autoMatch;
		public UI_zuanshi m_zuanshi;
		public UI_jinbi m_jinbi;
		public GTextField m_nameTxt;
		/// <summary>
		/// This field is typed as the base GComboBox; when the child is a button_choose item, it is
		/// a UI_button_choose once bound, and a cast reaches ItemGrayCondition.
		/// </summary>
		public GComboBox m_teamModelChoose;
		public UI_name_information m_memberUITemplate;
		public const string URL = "ui://hm9c3e2sm4in0";

		public static UI_main CreateInstance()
		{
			return (UI_main)UIPackage.CreateObject("hudHomematching", "main");
		}

		public override void ConstructFromXML(XML xml)
		{
			// The base call must come first, because it creates the children and controllers that
			// the lookups below read.
			base.ConstructFromXML(xml);

			m_isMatching = GetController("isMatching");
			m_teamFull = GetController("teamFull");
			m_isLeaderOrSingle = GetController("isLeaderOrSingle");
			m_teamModelChoose_down = GetController("teamModelChoose_down");
			m_Setup = (GButton)GetChild("Setup");
			m_haoyou = (GButton)GetChild("haoyou");
			m_pvp1Btn = (GButton)GetChild("pvp1Btn");
			m_chengjiu = (GButton)GetChild("chengjiu");
			m_mail = (GButton)GetChild("mail");
			m_huodong = (GButton)GetChild("huodong");
			m_gonggao = (GButton)GetChild("gonggao");
			m_rangking = (GButton)GetChild("rangking");
			m_autoMatch = (GButton)GetChild("autoMatch");
			m_zuanshi = (UI_zuanshi)GetChild("zuanshi");
			m_jinbi = (UI_jinbi)GetChild("jinbi");
			m_nameTxt = (GTextField)GetChild("nameTxt");
			m_teamModelChoose = (GComboBox)GetChild("teamModelChoose");
			// This cast needs UI_name_information to be bound; otherwise the child is built as a
			// plain FairyGUI object and the cast throws.
			m_memberUITemplate = (UI_name_information)GetChild("memberUITemplate");
		}
	}
}
