/*
 * Component classes for three items of the UIFriendship package, each exposing the item's named
 * controllers and children as typed fields. CreateInstance asks UIPackage for the item by package
 * and item name and casts the result, which only works once UIFriendshipBinder has mapped the
 * item's URL to the class. FairyGUI calls ConstructFromXML while building the object, and that is
 * where the fields are filled.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.UIFriendship
{
	public class UI_FriendListItem : GComponent
	{
		public Controller m_online;
		public GTextField m_title;
		public GButton m_btn_delete;
		public const string URL = "ui://fr5d6f3tf1it1";

		public static UI_FriendListItem CreateInstance()
		{
			return (UI_FriendListItem)UIPackage.CreateObject("UIFriendship", "FriendListItem");
		}

		public override void ConstructFromXML(XML xml)
		{
			// The base call builds the children and controllers first; the lookups below would
			// find nothing before it.
			base.ConstructFromXML(xml);

			m_online = GetController("online");
			// GetChild returns null for a name the item lacks, leaving the field null, while a
			// child of another type makes the cast throw.
			m_title = (GTextField)GetChild("title");
			m_btn_delete = (GButton)GetChild("btn_delete");
		}
	}

	public class UI_Friend_information : GComponent
	{
		public Controller m_status;
		public GTextField m_level;
		public GTextField m_name;
		public GButton m_btnAdd;
		public const string URL = "ui://fr5d6f3tf1if2";

		public static UI_Friend_information CreateInstance()
		{
			return (UI_Friend_information)UIPackage.CreateObject("UIFriendship", "Friend_information");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_status = GetController("status");
			m_level = (GTextField)GetChild("level");
			m_name = (GTextField)GetChild("name");
			m_btnAdd = (GButton)GetChild("btnAdd");
		}
	}

	public class UI_main : GComponent
	{
		public Controller m_c1;
		public Controller m_friendEmpty;
		public Controller m_searchResult;
		public GLabel m_text_search;
		public GButton m_btn_search;
		public GList m_myFriendList;
		public GList m_searchResultList;
		public const string URL = "ui://fr5d6f3tm4in0";

		public static UI_main CreateInstance()
		{
			return (UI_main)UIPackage.CreateObject("UIFriendship", "main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetController("c1");
			m_friendEmpty = GetController("friendEmpty");
			m_searchResult = GetController("searchResult");
			m_text_search = (GLabel)GetChild("text_search");
			m_btn_search = (GButton)GetChild("btn_search");
			m_myFriendList = (GList)GetChild("myFriendList");
			m_searchResultList = (GList)GetChild("searchResultList");
		}
	}
}
