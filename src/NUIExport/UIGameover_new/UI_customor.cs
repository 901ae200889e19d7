/*
 * Typed views over two items of the UIGameover_new package: a component with player texts and an
 * add-friend button, and a GButton subclass with one countDown text. Each is filled by name in
 * ConstructFromXML after the base call builds its children, and each CreateInstance cast holds
 * only once the item's URL is mapped to the class through UIObjectFactory.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.UIGameover_new
{
	public class UI_customor : GComponent
	{
		public Controller m_button_color;
		public GTextField m_tplayerName;
		public GTextField m_tkill_player;
		public GTextField m_tplayer_gold;
		public GButton m_addFriendBtn;
		public const string URL = "ui://zhfg8950rwvw8";

		public static UI_customor CreateInstance()
		{
			return (UI_customor)UIPackage.CreateObject("UIGameover_new", "customor");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button_color = GetController("button_color");
			m_tplayerName = (GTextField)GetChild("tplayerName");
			m_tkill_player = (GTextField)GetChild("tkill_player");
			m_tplayer_gold = (GTextField)GetChild("tplayer_gold");
			m_addFriendBtn = (GButton)GetChild("addFriendBtn");
		}
	}

	public class UI_exc : GButton
	{
		public GTextField m_countDown;
		public const string URL = "ui://zhfg8950rzp25";

		public static UI_exc CreateInstance()
		{
			return (UI_exc)UIPackage.CreateObject("UIGameover_new", "exc");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_countDown = (GTextField)GetChild("countDown");
		}
	}
}
