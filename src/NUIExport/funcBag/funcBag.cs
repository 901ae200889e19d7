/*
 * Typed views over the items of the funcBag package, each built by FairyGUI from the package and
 * filled by name in ConstructFromXML after the base call has built its children. The classes nest:
 * UI_main holds four UI_WeaponInfo slots, two UI_Armor_btn, a UI_Dropitemsnumtips and a UI_Tips,
 * and UI_TipsBtns holds three UI_TipsBtn. Because the children already exist when those casts run,
 * each cast to a nested class succeeds only when the child's item URL was registered with
 * UIObjectFactory beforehand; a child built as a plain component makes the cast throw.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.funcBag
{
	/// <summary>
	/// Derives from GLabel, so title and icon come from the label base; the five bars and the
	/// c_tipsType controller are its own.
	/// </summary>
	public class UI_TipsInfo : GLabel
	{
		public Controller m_c_tipsType;
		public GTextField m_subTitle;
		public GTextField m_gunType;
		public GTextField m_desc;
		/// <summary>
		/// The bars are looked up one by one as attrs1 to attrs5; a name the item lacks leaves its
		/// field null.
		/// </summary>
		public GProgressBar m_attrs1;
		public GProgressBar m_attrs2;
		public GProgressBar m_attrs3;
		public GProgressBar m_attrs4;
		public GProgressBar m_attrs5;
		public const string URL = "ui://fdzfwyaati9f0a";

		/// <summary>
		/// CreateObject needs the funcBag package to be added already, for example through
		/// UIManager.AddPackage, and the cast needs the URL registered to this class.
		/// </summary>
		public static UI_TipsInfo CreateInstance()
		{
			return (UI_TipsInfo)UIPackage.CreateObject("funcBag", "TipsInfo");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c_tipsType = GetController("c_tipsType");
			m_subTitle = (GTextField)GetChild("subTitle");
			m_gunType = (GTextField)GetChild("gunType");
			m_desc = (GTextField)GetChild("desc");
			m_attrs1 = (GProgressBar)GetChild("attrs1");
			m_attrs2 = (GProgressBar)GetChild("attrs2");
			m_attrs3 = (GProgressBar)GetChild("attrs3");
			m_attrs4 = (GProgressBar)GetChild("attrs4");
			m_attrs5 = (GProgressBar)GetChild("attrs5");
		}
	}

	/// <summary>
	/// A GButton subclass used as Btn1 to Btn3 inside UI_TipsBtns, so its URL must be registered
	/// before TipsBtns is built.
	/// </summary>
	public class UI_TipsBtn : GButton
	{
		public Controller m_c_state;
		public GTextField m_drop;
		public const string URL = "ui://fdzfwyaatb5n1b";

		public static UI_TipsBtn CreateInstance()
		{
			return (UI_TipsBtn)UIPackage.CreateObject("funcBag", "TipsBtn");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c_state = GetController("c_state");
			m_drop = (GTextField)GetChild("drop");
		}
	}

	public class UI_TipsBtns : GComponent
	{
		/// <summary>
		/// UI_TipsBtns and each UI_TipsBtn have their own controller named c_state; GetController
		/// searches only the component it is called on.
		/// </summary>
		public Controller m_c_state;
		public UI_TipsBtn m_Btn1;
		public UI_TipsBtn m_Btn2;
		public UI_TipsBtn m_Btn3;
		public const string URL = "ui://fdzfwyaatb5n2s";

		public static UI_TipsBtns CreateInstance()
		{
			return (UI_TipsBtns)UIPackage.CreateObject("funcBag", "TipsBtns");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c_state = GetController("c_state");
			m_Btn1 = (UI_TipsBtn)GetChild("Btn1");
			m_Btn2 = (UI_TipsBtn)GetChild("Btn2");
			m_Btn3 = (UI_TipsBtn)GetChild("Btn3");
		}
	}

	/// <summary>
	/// Shares the name and count children with UI_bagitemsinfo but is a separate class, so each
	/// needs its own URL binding.
	/// </summary>
	public class UI_nearbyitemsinfo : GButton
	{
		public GTextField m_name;
		public GTextField m_count;
		public const string URL = "ui://fdzfwyaapt011x";

		public static UI_nearbyitemsinfo CreateInstance()
		{
			return (UI_nearbyitemsinfo)UIPackage.CreateObject("funcBag", "nearbyitemsinfo");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_name = (GTextField)GetChild("name");
			m_count = (GTextField)GetChild("count");
		}
	}

	public class UI_bagitemsinfo : GButton
	{
		public Controller m_c_isAttachment;
		public Controller m_c_equip;
		public GTextField m_equipState;
		public GTextField m_name;
		public GTextField m_count;
		public const string URL = "ui://fdzfwyaabpvx9";

		public static UI_bagitemsinfo CreateInstance()
		{
			return (UI_bagitemsinfo)UIPackage.CreateObject("funcBag", "bagitemsinfo");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c_isAttachment = GetController("c_isAttachment");
			m_c_equip = GetController("c_equip");
			m_equipState = (GTextField)GetChild("equipState");
			m_name = (GTextField)GetChild("name");
			m_count = (GTextField)GetChild("count");
		}
	}

	public class UI_pickupItemsTitle : GComponent
	{
		public GTextField m_title;
		public const string URL = "ui://fdzfwyaapk7t1e";

		public static UI_pickupItemsTitle CreateInstance()
		{
			return (UI_pickupItemsTitle)UIPackage.CreateObject("funcBag", "pickupItemsTitle");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_title = (GTextField)GetChild("title");
		}
	}

	/// <summary>
	/// Used four times in UI_main, once per weapon slot; each instance has its own c_equip
	/// controller and its own set of attachment buttons.
	/// </summary>
	public class UI_WeaponInfo : GLabel
	{
		public Controller m_c_equip;
		public GTextField m_index;
		public GTextField m_gunType;
		public GTextField m_name;
		public GTextField m_ammoName;
		public GTextField m_reloadNum;
		public GImage m_ammoIcon;
		/// <summary>
		/// Attachment0 to Attachment4 are five named buttons numbered from zero, unlike the attrs
		/// bars of UI_TipsInfo, which start at one.
		/// </summary>
		public GButton m_Attachment0;
		public GButton m_Attachment1;
		public GButton m_Attachment2;
		public GButton m_Attachment3;
		public GButton m_Attachment4;
		public GButton m_dropBtn;
		public const string URL = "ui://fdzfwyaawp3i0f";

		public static UI_WeaponInfo CreateInstance()
		{
			return (UI_WeaponInfo)UIPackage.CreateObject("funcBag", "WeaponInfo");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c_equip = GetController("c_equip");
			m_index = (GTextField)GetChild("index");
			m_gunType = (GTextField)GetChild("gunType");
			m_name = (GTextField)GetChild("name");
			m_ammoName = (GTextField)GetChild("ammoName");
			m_reloadNum = (GTextField)GetChild("reloadNum");
			m_ammoIcon = (GImage)GetChild("ammoIcon");
			m_Attachment0 = (GButton)GetChild("Attachment0");
			m_Attachment1 = (GButton)GetChild("Attachment1");
			m_Attachment2 = (GButton)GetChild("Attachment2");
			m_Attachment3 = (GButton)GetChild("Attachment3");
			m_Attachment4 = (GButton)GetChild("Attachment4");
			m_dropBtn = (GButton)GetChild("dropBtn");
		}
	}

	/// <summary>
	/// Appears twice in UI_main, for helmet and vest; DurableValue and DurablePercentage are two
	/// separate texts, each set on its own.
	/// </summary>
	public class UI_Armor_btn : GButton
	{
		public Controller m_c_state;
		public GTextField m_DurableValue;
		public GTextField m_DurablePercentage;
		public const string URL = "ui://fdzfwyaaar2m0b";

		public static UI_Armor_btn CreateInstance()
		{
			return (UI_Armor_btn)UIPackage.CreateObject("funcBag", "Armor_btn");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c_state = GetController("c_state");
			m_DurableValue = (GTextField)GetChild("DurableValue");
			m_DurablePercentage = (GTextField)GetChild("DurablePercentage");
		}
	}

	/// <summary>
	/// Holds the controls for choosing a count: a slider, add and subtract buttons and a text
	/// input. This class wires no events between them, so keeping slider and input in step falls to
	/// the code that uses it.
	/// </summary>
	public class UI_Dropitemsnumtips : GComponent
	{
		public GButton m_cancelBtn;
		public GButton m_confirmBtn;
		public GButton m_addBtn;
		public GButton m_subBtn;
		public GSlider m_NumSlider;
		public GTextInput m_dropNum;
		public const string URL = "ui://fdzfwyaadr0p4n";

		public static UI_Dropitemsnumtips CreateInstance()
		{
			return (UI_Dropitemsnumtips)UIPackage.CreateObject("funcBag", "Dropitemsnumtips");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_cancelBtn = (GButton)GetChild("cancelBtn");
			m_confirmBtn = (GButton)GetChild("confirmBtn");
			m_addBtn = (GButton)GetChild("addBtn");
			m_subBtn = (GButton)GetChild("subBtn");
			m_NumSlider = (GSlider)GetChild("NumSlider");
			m_dropNum = (GTextInput)GetChild("dropNum");
		}
	}

	/// <summary>
	/// The package's root screen, built through CreateInstance; several classes of this file appear
	/// as its children.
	/// </summary>
	public class UI_main : GComponent
	{
		public Controller m_c_menubar;
		public Controller m_c_dropPage;
		public Controller m_c_PickUpItemList;
		public GList m_pickupItems;
		public GList m_bagItems;
		/// <summary>
		/// menuBarBg and recoveryIcon stay plain GObject with no cast, so any kind of child fits
		/// them.
		/// </summary>
		public GObject m_menuBarBg;
		public UI_Tips m_Tips;
		public UI_WeaponInfo m_oneWeapon;
		public UI_WeaponInfo m_twoWeapon;
		public UI_WeaponInfo m_PistolWeapon;
		public UI_WeaponInfo m_MelleeWeapon;
		public UI_Armor_btn m_armorHelmet;
		public UI_Armor_btn m_armorBulletproofVests;
		public GProgressBar m_bloodBar;
		public GProgressBar m_recoveryTime;
		public GObject m_recoveryIcon;
		public UI_Dropitemsnumtips m_DropAmmunition;
		public GTextField m_aliveNum;
		public GTextField m_killNum;
		public GTextField m_BagCapacity;
		/// <summary>
		/// Cast to GComponent rather than a package class, so only GComponent members are reachable
		/// through this field.
		/// </summary>
		public GComponent m_tipsInfo;
		public GButton m_closeBtn;
		public const string URL = "ui://fdzfwyaam4in0";

		public static UI_main CreateInstance()
		{
			return (UI_main)UIPackage.CreateObject("funcBag", "main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c_menubar = GetController("c_menubar");
			m_c_dropPage = GetController("c_dropPage");
			m_c_PickUpItemList = GetController("c_PickUpItemList");
			m_pickupItems = (GList)GetChild("pickupItems");
			m_bagItems = (GList)GetChild("bagItems");
			m_menuBarBg = GetChild("menuBarBg");
			m_Tips = (UI_Tips)GetChild("Tips");
			m_oneWeapon = (UI_WeaponInfo)GetChild("oneWeapon");
			m_twoWeapon = (UI_WeaponInfo)GetChild("twoWeapon");
			m_PistolWeapon = (UI_WeaponInfo)GetChild("PistolWeapon");
			m_MelleeWeapon = (UI_WeaponInfo)GetChild("MelleeWeapon");
			m_armorHelmet = (UI_Armor_btn)GetChild("armorHelmet");
			m_armorBulletproofVests = (UI_Armor_btn)GetChild("armorBulletproofVests");
			m_bloodBar = (GProgressBar)GetChild("bloodBar");
			m_recoveryTime = (GProgressBar)GetChild("recoveryTime");
			m_recoveryIcon = GetChild("recoveryIcon");
			m_DropAmmunition = (UI_Dropitemsnumtips)GetChild("DropAmmunition");
			m_aliveNum = (GTextField)GetChild("aliveNum");
			m_killNum = (GTextField)GetChild("killNum");
			m_BagCapacity = (GTextField)GetChild("BagCapacity");
			m_tipsInfo = (GComponent)GetChild("tipsInfo");
			m_closeBtn = (GButton)GetChild("closeBtn");
		}
	}
}
