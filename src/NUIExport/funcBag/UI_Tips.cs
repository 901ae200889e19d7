/*
 * Builds the item tip popup. ShowUI looks up the template of the item in m_tmpItemData through
 * NConfig.ItemReader and sets up the action buttons according to its ItemType. The button click
 * handlers send battle requests through NNetLogic, and most of them then close the menu and clear
 * m_tmpItemData. ShowUI then fills the info panel through showInfo and places the popup at
 * m_tmpPos. ConstructFromXML binds the child widgets, so it must run before ShowUI; m_tmpItemData,
 * m_tmpPos and m_weaponIndex must hold the current item before ShowUI is called. Handlers read
 * these fields when clicked, not when the menu opened.
 */
using FairyGUI;
using FairyGUI.Utils;
using WelvoLor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NUIExport.funcBag
{
	public class UI_Tips:GComponent
	{
		public Controller m_menuController;
		public NUIInternal.DropAmmunition m_dropPage;
		/// <summary>
		/// Item the popup is shown for. ShowUI returns without doing anything while it is null, and
		/// most button handlers set it back to null after sending their request.
		/// </summary>
		public WelvoLor.Interface.IGameViewObj m_tmpItemData;
		/// <summary>
		/// Screen-space anchor for the popup. ShowUI rescales and clamps its y in place before
		/// using it as the position, so each call changes the stored value.
		/// </summary>
		public UnityEngine.Vector3 m_tmpPos;
		/// <summary>
		/// Equip slot whose attachments showInfo reads to compute the bonus bars of a weapon tip.
		/// </summary>
		public NConst.EEquipPos m_weaponIndex;
		public Controller m_c_drop2;
		public UI_TipsInfo m_Info;
		public UI_TipsBtns m_Btns;
		public UI_TipsBtn m_btnDrop;
		public UI_TipsBtn m_btnDrop2;
		public const string URL = "ui://fdzfwyaaey1w38";

		public void ShowUI()
		{
			if (m_tmpItemData == null)
			{
				return;
			}
			var itemtemplate = NConfig.ItemReader.ItemTemplate[m_tmpItemData.TemplateID()];
			// Every state is reset to its default first so that a page left over from the previous
			// item does not carry over. The branches below switch away from these defaults only
			// where needed.
			m_menuController.selectedPage = "显示菜单栏";
			m_btnDrop.m_c_state.selectedPage = "丢弃";
			m_c_drop2.selectedPage = "丢弃";
			// Type 2 items have an entry in ItemReader.Attachment. One button is offered for each
			// equipped weapon listed in that entry's GunWeapons.
			if (itemtemplate.ItemType == 2)
			{
				var attachmentTemp = NConfig.ItemReader.Attachment[m_tmpItemData.TemplateID()];
				var count = 0;
				var array = new UI_TipsBtn[] { m_Btns.m_Btn1, m_Btns.m_Btn2, m_Btns.m_Btn3 };
				// Slots are visited in ascending EEquipPos order, so the button order follows slot
				// order, not dictionary order.
				using (var enumerator = NBattle.BattleInfo.EquipList.OrderBy((KeyValuePair<NConst.EEquipPos, int> index_id) =>
				   {
					   return index_id.Key;
				   }).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						// Declared inside the loop body, so each handler created below captures
						// its own slot and weapon id rather than the last one.
						var index_id = enumerator.Current;
						if (attachmentTemp.GunWeapons.Contains(index_id.Value))
						{
							var template = NConfig.ItemReader.ItemTemplate[index_id.Value];
							// True only when the item is mounted on this very slot and that slot
							// still holds this weapon template. In that case the button offers to
							// unmount it and the drop button is hidden.
							if ((m_tmpItemData.EquipIndex() != -1) && (m_tmpItemData.EquipIndex() == (int)index_id.Key) && (NBattle.BattleInfo.GetEquipTemplateID((NConst.EEquipPos)m_tmpItemData.EquipIndex()) == index_id.Value))
							{

								array[count].m_c_state.selectedPage = "卸下";
								array[count].title = NConfig.Helper.Language("Unload_thing", new object[] { NConfig.Helper.Language(template.Name) });
								array[count].onClick.Set(delegate ()
			{
				var attachment2 = NConfig.ItemReader.GunWeapon[index_id.Value];
				NNetLogic.MsgBatleWeapon.RequestDemount(NBattle.BattleInfo.GetEquip(index_id.Key).GetIdent(), m_tmpItemData.GetIdent());
				NFramework.UIManager.PlaySound(attachmentTemp.UnloadSound);
			});
								m_btnDrop.m_c_state.selectedPage = "无";
							}
							else
							{
								array[count].m_c_state.selectedPage = "装备";
								array[count].title = NConfig.Helper.Language("Equip_thing", new object[] { NConfig.Helper.Language(template.Name) });
								array[count].onClick.Set(delegate ()
			{
				// An item already mounted elsewhere is first demounted from its current slot, then
				// equipped onto the chosen slot's weapon.
				if (m_tmpItemData.EquipIndex() != -1)
				{
					NNetLogic.MsgBatleWeapon.RequestDemount(NBattle.BattleInfo.GetEquip((NConst.EEquipPos)m_tmpItemData.EquipIndex()).GetIdent(), m_tmpItemData.GetIdent());
				}
				NNetLogic.MsgBatleWeapon.RequestEquip(NBattle.BattleInfo.GetEquip(index_id.Key).GetIdent(), m_tmpItemData.GetIdent());
				m_menuController.selectedPage = "隐藏菜单栏";
				NFramework.UIManager.PlaySound(attachmentTemp.MountSound);
								m_tmpItemData = null;
							});
							}
							count++;
						}
					}
				}
				// count ends as the number of matching equipped weapons (for example 2 when two
				// equipped guns accept the item) and selects the Btns state by that index.
				m_Btns.m_c_state.selectedIndex = count;
				m_btnDrop.onClick.Set(delegate ()
							{
								NNetLogic.MsgBattleProp.RequestGiveUPItem(NConst.ViewTypeItem, m_tmpItemData.GetIdent(), 1);
								m_menuController.selectedPage = "隐藏菜单栏";
							m_tmpItemData = null;
						});
			}
			else if (itemtemplate.ItemType == 1)
			{
				m_Btns.m_c_state.selectedIndex = 0;
				m_btnDrop.onClick.Set(delegate ()
				{
					// Type 1 drop gives up the whole stack (Num()); btnDrop2 below opens
					// m_dropPage with the identity and count so that a chosen part can be dropped.
					NNetLogic.MsgBattleProp.RequestGiveUPItem(NConst.ViewTypeItem, m_tmpItemData.GetIdent(), m_tmpItemData.Num());
					m_menuController.selectedPage = "隐藏菜单栏";
					m_tmpItemData = null;
				});
				m_c_drop2.selectedPage = "丢弃2";
				m_btnDrop2.onClick.Set(delegate ()
				{
					m_menuController.selectedPage = "隐藏菜单栏";
					m_dropPage.Show(m_tmpItemData.GetIdent(), m_tmpItemData.Num());
				});
				m_btnDrop2.m_drop.text = NConfig.Helper.Language("Throw_Part");
			}
			else if (itemtemplate.ItemType == 4)
			{
				// Type 4 gets no action buttons and no drop button.
				m_Btns.m_c_state.selectedIndex = 0;
				m_btnDrop.m_c_state.selectedPage = "无";
			}
			else if (itemtemplate.ItemType == 0)
			{
				m_Btns.m_c_state.selectedIndex = 0;
				m_btnDrop.onClick.Set(delegate ()
				{
					// Type 0 is dropped as an equip view object with a count of 1, unlike the
					// item-view requests of the other branches.
					NNetLogic.MsgBattleProp.RequestGiveUPItem(NConst.ViewTypeEquip, m_tmpItemData.GetIdent(), 1);
					m_menuController.selectedPage = "隐藏菜单栏";
					m_tmpItemData = null;
				});
			}
			else if (((itemtemplate.ItemType == 5) || (itemtemplate.ItemType == 6)))
			{
				// Types 5 and 6 show a single "使用" button. Both checks inside it require that no
				// reload is in progress.
				m_Btns.m_c_state.selectedIndex = 1;
				m_Btns.m_Btn1.m_c_state.selectedPage = "使用";
				m_Btns.m_Btn1.onClick.Set(delegate ()
				{
					if ((!NBattle.BattleInfo.isReload && (itemtemplate.ItemType == 5)))
					{
						m_menuController.selectedPage = "隐藏菜单栏";
						NNetLogic.MsgUseItem.RequestUseItem(NConst.ViewTypeItem, m_tmpItemData.GetIdent());
					}
					// A type 6 item also needs SwitchModel to be -1. It then switches the HUD to
					// the throwable view and starts the throw through ThrowableNetWork.
					if ((!NBattle.BattleInfo.isReload && (itemtemplate.ItemType == 6)) && (NBattle.UserInputManager.Target.Target.SwitchModel == -1))
					{
						m_menuController.selectedPage = "隐藏菜单栏";
						UIHudBattlePVP1.inst.mainComp.m_C_Throwable.selectedIndex = 1;
						UIHudBattlePVP1.inst.mainComp.m_WeaponInfo.m_c_Index.selectedIndex = -1;
						NBattle.UserInputManager.ThrowableNetWork(0, m_tmpItemData.TemplateID(), 0, NConst.EEquipPos.EQUIP_TYPE_COL_WEAPON);
					}
				});
					m_btnDrop.onClick.Set(delegate ()
				{
					// When the last type 6 item is dropped while the living local player is in
					// grenade state, that state is closed before the give-up request is sent.
					if (((!NBattle.BattleInfo.isReload && (itemtemplate.ItemType == 6)) && (!NBattle.BattleInfo.LocalPlayerMember.IsDead && ((NBattle.BattleInfo.GetItemCount(m_tmpItemData.TemplateID()) <= 1) && NBattle.BattleInfo.LocalPlayerMember.charcter.m_GrenadeState))))
					{
						NBattle.BattleInfo.LocalPlayerMember.charcter.m_CompThrowable.CloseGrenadeState();
					}
					NNetLogic.MsgBattleProp.RequestGiveUPItem(NConst.ViewTypeItem, m_tmpItemData.GetIdent(), 1);
					m_menuController.selectedPage = "隐藏菜单栏";
					m_tmpItemData = null;
				});
			}
			showInfo(m_tmpItemData.TemplateID());
			// y is scaled by 1280 / screen width and then clamped so the popup fits inside a
			// 720-high area. For example, width 1920 and y 600 give 400; with a height of 400 the
			// upper bound is 320, so y becomes 320.
			m_tmpPos.y = (m_tmpPos.y * (1280f / UnityEngine.Screen.width));
			m_tmpPos.y = UnityEngine.Mathf.Clamp(m_tmpPos.y, 0, (720 - height));
			position = m_tmpPos;
		}

		/// <summary>
		/// Fills m_Info for the template. Type 0 gets the weapon page with the ammunition name, gun
		/// type and five animated stat bars; every other type gets the item page. The title and
		/// description are set for both.
		/// </summary>
		private void showInfo(int templateID)
		{
			var template = NConfig.ItemReader.ItemTemplate[templateID];
			if (template.ItemType == 0)
			{
				m_Info.m_c_tipsType.selectedPage = "weapon";
				m_Info.GetChild("title").asTextField.textFormat.font = "Agency FB";
				var weapon = NConfig.ItemReader.GunWeapon[templateID];
				var ammunition = NConfig.ItemReader.ItemTemplate[weapon.Ammunition];
				m_Info.m_subTitle.text = ammunition.Name;
				m_Info.icon = UIPackage.GetItemURL("basic", template.IconLarge);
				m_Info.m_gunType.text = NConfig.Helper.Language("GunType_" + weapon.GunWeaponType);
				var isAddRate = 0;
				var isAddDamage = 0;
				var isAddScatter = 0;
				var isAddRecoil = 0;
				var isAddRealod = 0;
				// Attachment ids on slot m_weaponIndex decide which ShowAttrs entries become bonus
				// values. Scatter bonuses add up, while recoil and reload bonuses take the last
				// match. For example, attachments 30101 and 30201 give isAddScatter = ShowAttrs[8]
				// + ShowAttrs[11].
				var array = NBattle.BattleInfo.GetWeaponAttachmentIDs(m_weaponIndex);
				for (var index = 0; index < array.Count; index++)
				{
					var attId = array[index];
					if (((attId >= 30101) && (attId <= 30104)))
					{
						isAddScatter += weapon.ShowAttrs[8];
					}
					else if (((attId >= 30105) && (attId <= 30107)))
					{
						isAddScatter += weapon.ShowAttrs[7];
					}
					else if (((attId >= 30108) && (attId <= 30110)))
					{
						isAddScatter += weapon.ShowAttrs[9];
					}
					else if ((attId == 30201))
					{
						isAddScatter += weapon.ShowAttrs[11];
					}
					else if ((attId == 30202))
					{
						isAddScatter += weapon.ShowAttrs[10];
					}
					else if (((attId == 30401) || (attId == 30402)))
					{
						isAddRecoil = weapon.ShowAttrs[6];
					}
					else if (((attId >= 30403) && (attId <= 30406)))
					{
						isAddRecoil = weapon.ShowAttrs[6];
						isAddRealod = weapon.ShowAttrs[5];
					}
					else if (((attId >= 30407) && (attId <= 30410)))
					{
						isAddRecoil = weapon.ShowAttrs[6];
					}
					else if (((attId >= 30411) && (attId <= 30414)))
					{
						isAddRealod = weapon.ShowAttrs[5];
					}
					else if (((attId >= 30501) && (attId <= 30503)))
					{
						isAddScatter += weapon.ShowAttrs[12];
					}
				}
				// Bars are zeroed before tweening so that each showing animates from 0 to its
				// value over 0.5 s.
				m_Info.m_attrs1.value = 0;
				(m_Info.m_attrs1.GetChild("AddBar") as GProgressBar).value = 0;
				m_Info.m_attrs2.value = 0;
				(m_Info.m_attrs2.GetChild("AddBar") as GProgressBar).value = 0;
				m_Info.m_attrs3.value = 0;
				(m_Info.m_attrs3.GetChild("AddBar") as GProgressBar).value = 0;
				m_Info.m_attrs4.value = 0;
				(m_Info.m_attrs4.GetChild("AddBar") as GProgressBar).value = 0;
				m_Info.m_attrs5.value = 0;
				(m_Info.m_attrs5.GetChild("AddBar") as GProgressBar).value = 0;
				// Each main bar shows one of ShowAttrs[0..4], and its AddBar child shows the
				// matching bonus.
				m_Info.m_attrs1.TweenValue(weapon.ShowAttrs[0], 0.5f);
				(m_Info.m_attrs1.GetChild("AddBar") as GProgressBar).TweenValue(isAddDamage, 0.5f);
				m_Info.m_attrs2.TweenValue(weapon.ShowAttrs[1], 0.5f);
				(m_Info.m_attrs2.GetChild("AddBar") as GProgressBar).TweenValue(isAddScatter, 0.5f);
				m_Info.m_attrs3.TweenValue(weapon.ShowAttrs[2], 0.5f);
				(m_Info.m_attrs3.GetChild("AddBar") as GProgressBar).TweenValue(isAddRate, 0.5f);
				m_Info.m_attrs4.TweenValue(weapon.ShowAttrs[3], 0.5f);
				(m_Info.m_attrs4.GetChild("AddBar") as GProgressBar).TweenValue(isAddRecoil, 0.5f);
				m_Info.m_attrs5.TweenValue(weapon.ShowAttrs[4], 0.5f);
				(m_Info.m_attrs5.GetChild("AddBar") as GProgressBar).TweenValue(isAddRealod, 0.5f);
			}
			else
			{
				m_Info.m_c_tipsType.selectedPage = "item";
				m_Info.GetChild("title").asTextField.textFormat.font = "思源黑体 Medium";
				m_Info.GetChild("title").asTextField.textFormat.size = 20;
				m_Info.m_subTitle.text = ("ItemType" + template.ItemType);
				m_Info.icon = UIPackage.GetItemURL("basic", template.IconNormal);
			}
			m_Info.title = NConfig.Helper.Language(template.Name);
			m_Info.m_desc.text = "ItemDesc" + templateID;
		}

		public static UI_Tips CreateInstance()
		{
			return (UI_Tips)UIPackage.CreateObject("funcBag", "Tips");
		}

		/// <summary>
		/// Binds the child widgets by name after the base builds the component from its XML;
		/// CreateInstance creates this component from the funcBag package.
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_c_drop2 = GetController("c_drop2");
			m_Info = (UI_TipsInfo)GetChild("Info");
			m_Btns = (UI_TipsBtns)GetChild("Btns");
			m_btnDrop = (UI_TipsBtn)GetChild("btnDrop");
			m_btnDrop2 = (UI_TipsBtn)GetChild("btnDrop2");
		}
	}
}
