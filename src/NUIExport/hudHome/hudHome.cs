/*
 * Wraps two components of the hudHome FairyGUI package, zuanshi and main, in typed classes whose
 * fields point at their named children. FairyGUI builds the object and then calls
 * ConstructFromXML, which looks each child up by name once. The casts in CreateInstance and for
 * m_zuanshi only hold once hudHomeBinder.BindAll has registered both URLs.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.hudHome
{
	public class UI_zuanshi : GComponent
	{
		public GButton m_addbtn;
		public const string URL = "ui://hm4b8d1rz5an1";

		public static UI_zuanshi CreateInstance()
		{
			// Throws InvalidCastException if the URL was not bound beforehand, because FairyGUI
			// then returns a plain GComponent.
			return (UI_zuanshi)UIPackage.CreateObject("hudHome", "zuanshi");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_addbtn = (GButton)GetChild("addbtn");
		}
	}

	public class UI_main : GComponent
	{
		public Controller m_c1;
		public Controller m_c2;
		public GButton m_pvp1Btn;
		public GButton m_Setup;
		public GButton m_chengjiu;
		public GButton m_mail;
		public GButton m_huodong;
		public GButton m_gonggao;
		public GButton m_haoyou;
		public GButton m_rangking;
		public GButton m_taikbtn;
		public GButton m_xingxiang;
		public GButton m_zhibo;
		public UI_zuanshi m_zuanshi;
		public GList m_banner;
		public Transition m_t2;
		public const string URL = "ui://hm4b8d1rm4in0";

		public static UI_main CreateInstance()
		{
			return (UI_main)UIPackage.CreateObject("hudHome", "main");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Any child that has no match by name comes back as null here rather than as an error,
			// while a child of another type makes its cast throw.
			base.ConstructFromXML(xml);

			m_c1 = GetController("c1");
			m_c2 = GetController("c2");
			m_pvp1Btn = (GButton)GetChild("pvp1Btn");
			m_Setup = (GButton)GetChild("Setup");
			m_chengjiu = (GButton)GetChild("chengjiu");
			m_mail = (GButton)GetChild("mail");
			m_huodong = (GButton)GetChild("huodong");
			m_gonggao = (GButton)GetChild("gonggao");
			m_haoyou = (GButton)GetChild("haoyou");
			m_rangking = (GButton)GetChild("rangking");
			m_taikbtn = (GButton)GetChild("taikbtn");
			m_xingxiang = (GButton)GetChild("xingxiang");
			m_zhibo = (GButton)GetChild("zhibo");
			m_zuanshi = (UI_zuanshi)GetChild("zuanshi");
			m_banner = (GList)GetChild("banner");
			m_t2 = GetTransition("t2");
		}
	}
}
