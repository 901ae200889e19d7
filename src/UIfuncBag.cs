/*
 * Runs the in-battle bag window: nearby pickups, bag contents, equipped weapons and armor, the
 * health bar with its recovery overlay, and the alive and kill counts. OnInit wires list clicks,
 * the shared tips popup and the four weapon slots, and subscribes OnEvent to the UI event channel
 * until OnDisposed removes it. OnShown rebuilds every section from NBattle.BattleInfo, and later
 * UI events call the same refresh methods, so the window follows battle state while it is open.
 * Tapping a bag item or worn armor places the shared tips popup to its left; tapping a pickup row
 * sends a pickup request.
 */
using System.Collections.Generic;
using FairyGUI;
using NFramework;
using NUIExport.funcBag;
using NUIExport.hudBattlePVP1;
using UnityEngine;

public class UIfuncBag : UIWindowTemplate<UIfuncBag, NUIExport.funcBag.UI_main>
{
    private NUIExport.hudBattlePVP1.UI_BloodBar m_bloodBar;
    private NUIInternal.UI_TipsInfo m_tipsInfo;

    /// <summary>
    /// One entry per weapon slot, filled once in OnInit; Dictionary.Add throws on a repeated key,
    /// so OnInit must not run twice on one instance.
    /// </summary>
    private Dictionary<NConst.EEquipPos, NUIInternal.UI_BagWeaponInfo> m_lstWeaponInfo =
        new Dictionary<NConst.EEquipPos, NUIInternal.UI_BagWeaponInfo>();

    public UIfuncBag()
        : base(NUIExport.funcBag.UI_main.CreateInstance, ELifeScope.Scene)
    {
        UIManager.AddPackage("funcBag", ELifeScope.Scene);
    }

    static UIfuncBag()
    {
        // Registers custom classes for these package items, so rows created from the pickup and
        // bag lists can be cast to UI_nearbyitemsinfo and UI_bagitemsinfo.
        FairyGUI.UIObjectFactory.SetPackageItemExtension(
            "ui://fdzfwyaapt011x",
            typeof(NUIInternal.UI_nearbyitemsinfo));
        FairyGUI.UIObjectFactory.SetPackageItemExtension(
            "ui://fdzfwyaabpvx9",
            typeof(NUIInternal.UI_bagitemsinfo));
    }

    #region overrides

    protected override void OnInit()
    {
        base.OnInit();

        // Removed again in OnDisposed, so a disposed window stops reacting to UI events.
        NEventSystem.UI.AddListener(this.OnEvent);

        // 绑定事件
        mainComp.m_pickupItems.onClickItem.Add(this.OnClickPickUpListItem);
        mainComp.m_bagItems.onClickItem.Add(this.ShowMenu);
        // Tapping the backdrop hides the menu, drops the list selection and forgets the item the
        // tips popup was showing.
        mainComp.m_menuBarBg.onClick.Add(
            delegate
            {
                mainComp.m_c_menubar.selectedPage = "隐藏菜单栏";
                mainComp.m_bagItems.ClearSelection();
                mainComp.m_Tips.m_tmpItemData = null;
            });
        // Gives the tips popup the menu controller so it can switch the menu pages itself.
        mainComp.m_Tips.m_menuController = mainComp.m_c_menubar;
        // 主武器
        m_lstWeaponInfo.Add(
            NConst.EEquipPos.EQUIP_TYPE_WEAPON,
            new NUIInternal.UI_BagWeaponInfo(mainComp.m_oneWeapon, NConst.EEquipPos.EQUIP_TYPE_WEAPON));
        // 副武器
        m_lstWeaponInfo.Add(
            NConst.EEquipPos.EQUIP_TYPE_OFFHAND,
            new NUIInternal.UI_BagWeaponInfo(mainComp.m_twoWeapon, NConst.EEquipPos.EQUIP_TYPE_OFFHAND));
        // 副手枪
        m_lstWeaponInfo.Add(
            NConst.EEquipPos.EQUIP_TYPE_HANDGUN,
            new NUIInternal.UI_BagWeaponInfo(mainComp.m_PistolWeapon, NConst.EEquipPos.EQUIP_TYPE_HANDGUN));
        // 近战武器
        m_lstWeaponInfo.Add(
            NConst.EEquipPos.EQUIP_TYPE_COL_WEAPON,
            new NUIInternal.UI_BagWeaponInfo(mainComp.m_MelleeWeapon, NConst.EEquipPos.EQUIP_TYPE_COL_WEAPON));
        // Every weapon slot shares the one tips popup.
        foreach (var item in m_lstWeaponInfo)
        {
            item.Value.m_tips = mainComp.m_Tips;
        }

        m_bloodBar = (UI_BloodBar)mainComp.m_bloodBar;
        m_bloodBar.value = 0;
        m_bloodBar.onChanged.Add(this.OnBloodChange);

        mainComp.m_recoveryTime.value = 0;
        mainComp.m_recoveryTime.visible = false;
        // Once the recovery countdown tween reaches 0, the recovery icon is hidden.
        mainComp.m_recoveryTime.onChanged.Add(
            (context) =>
            {
                var value = (double)context.data;
                if (value == 0)
                {
                    mainComp.m_recoveryIcon.visible = false;
                }
            });
        mainComp.m_recoveryIcon.visible = false;
        mainComp.m_Tips.m_dropPage = new NUIInternal.DropAmmunition(
            mainComp.m_DropAmmunition,
            mainComp.m_c_dropPage);
        mainComp.m_aliveNum.text = NBattle.BattleInfo.AliveNum.ToString();
        mainComp.m_killNum.text = NBattle.BattleInfo.KillNum.ToString();

        this.m_tipsInfo = new NUIInternal.UI_TipsInfo(
            mainComp.m_tipsInfo as UI_tipsInfo);

        // Closing is sent as a UI event rather than done here.
        mainComp.m_closeBtn.onClick.Add(
            delegate
            {
                NEventSystem.UI.Trigger(EventKeyUI.TeachBtnEvent, "CloseBag");
            });
    }

    private void ShowMenu(FairyGUI.EventContext context)
    {
        var uiInfo = (NUIInternal.UI_bagitemsinfo)mainComp.m_bagItems.touchItem;

        mainComp.m_Tips.m_tmpItemData = uiInfo.m_itemData;
        mainComp.m_Tips.m_tmpPos = uiInfo.LocalToGlobal(Vector2.zero);
        // Converts screen pixels to a 1280-wide layout: at Screen.width 1920, x 960 becomes 640.
        // The popup is then shifted left by its own width plus 2 so it sits beside the item.
        mainComp.m_Tips.m_tmpPos.x *= 1280.0f / Screen.width;
        mainComp.m_Tips.m_tmpPos.x -= mainComp.m_Tips.width + 2;
        mainComp.m_Tips.ShowUI();
    }

    private void OnBloodChange(FairyGUI.EventContext context)
    {
        // The bar value is a percentage: 80 gives 0.8, which keeps the bar white; 75 or less turns
        // it red.
        var scale = (float)((double)context.data / 100);
        if (scale > 0.75f)
        {
            this.m_bloodBar.GetChild("bar").asImage.color = new Color(1, 1, 1);
        }
        else
        {
            this.m_bloodBar.GetChild("bar").asImage.color =
                new Color((float)(225.0f / 255.0f), 0.19607843f, 0.19607843f);
        }

        // A full bar (exactly 100) is drawn half transparent.
        if (scale == 1)
        {
            this.m_bloodBar.alpha = 0.5f;
        }
        else
        {
            this.m_bloodBar.alpha = 1;
        }
    }

    private void OnClickDropItem(FairyGUI.EventContext context)
    {
        var uiInfo = (NUIInternal.UI_bagitemsinfo)mainComp.m_bagItems.touchItem;
        var data = uiInfo.m_itemData;
        var item_info = NConfig.ItemReader.ItemTemplate[data.TemplateID()];
        // Items of type 1 cannot be dropped; the event is stopped and no request is sent.
        if (item_info.ItemType == 1)
        {
            context.StopPropagation();
            return;
        }

        // Only unequipped items (EquipIndex -1) are dropped, one at a time.
        if (data.EquipIndex() == -1)
        {
            NNetLogic.MsgBattleProp.RequestGiveUPItem(
                NConst.ViewTypeItem,
                data.GetIdent(),
                1);
            context.StopPropagation();
        }
    }

    protected override void OnDisposed()
    {
        base.OnDisposed();

        NEventSystem.UI.DelListener(this.OnEvent);
    }

    /// <summary>
    /// 5.捡取局内道具
    /// </summary>
    /// <param name="context"></param>
    void OnClickPickUpListItem(FairyGUI.EventContext context)
    {
        var tmpSelfPlayer = NBattle.BattleInfo.LocalPlayerMember;
        if (tmpSelfPlayer != null)
        {
            // A dying player cannot pick anything up.
            if (tmpSelfPlayer.charcter.IsDying)
            {
                return;
            }

            var touchItem = context.data;
            if (touchItem is NUIInternal.UI_nearbyitemsinfo)
            {
                var info = (NUIInternal.UI_nearbyitemsinfo)touchItem;
                // Loose items are marked with ObjectID.zero in RefreshPickUpItemList and are
                // requested by ident; items in a box are requested by box ID and slot index.
                if (info.m_boxID == WelvoLor.ObjectID.zero)
                {
                    NNetLogic.MsgBattleProp.RequestPickupItem(info.m_Ident);
                }
                else
                {
                    NNetLogic.MsgBattleProp.RequestPickupItem(info.m_boxID, info.m_index);
                }
            }
        }
    }

    protected override void OnShown()
    {
        base.OnShown();
        RefreshPickUpItemList();
        RefreshBagItemList();
        this.ShowEquip();
        // 血条
        SetHP(NBattle.BattleInfo.HP);
        // The recovery bar starts empty on every show.
        SetRecovery(0);
        if (NBattle.BattleInfo.RecoveryTime != 0.0f)
        {
            mainComp.m_recoveryTime.visible = true;
            // The first tween jumps to the remaining recovery seconds, and the second runs it down
            // to 0 over that many seconds, which hides the icon when it ends.
            mainComp.m_recoveryTime.TweenValue(NBattle.BattleInfo.RecoveryTime, 0.0f);
            mainComp.m_recoveryTime.TweenValue(0.0f, NBattle.BattleInfo.RecoveryTime);
            mainComp.m_recoveryIcon.visible = true;
        }

        // 通知摇杆更新位置
        NBattle.UserInputManager.Move(Vector3.zero);
    }

    #endregion

    #region 局内物品拾取

    private void RefreshPickUpItemList()
    {
        // Clears all rows and hides the list; it is shown again only if something is added below.
        this.HidePickUpItemList();
        // A single title row heads all loose items, and only when there are any.
        if (NBattle.BattleInfo.GetInteractiveItems().Count > 0)
        {
            var itemInfo =
                (UI_pickupItemsTitle)mainComp.m_pickupItems.AddItemFromPool(
                UIPackage.GetItemURL("funcBag", "pickupItemsTitle"));
            itemInfo.m_title.text = NConfig.Helper.Language("funcbag_fujin");
            mainComp.m_c_PickUpItemList.selectedPage = "显示";
        }

        foreach (var item in NBattle.BattleInfo.GetInteractiveItems())
        {
            var itemInfo = (NUIInternal.UI_nearbyitemsinfo)mainComp.m_pickupItems.AddItemFromPool();
            itemInfo.m_boxID = WelvoLor.ObjectID.zero;
            itemInfo.m_Ident = item.Key;
            itemInfo.m_templateID = item.Value.ItemTemplateID;
            var item_info = NConfig.ItemReader.ItemTemplate[item.Value.ItemTemplateID];
            itemInfo.m_name.text = item_info.Name;
            itemInfo.icon = UIPackage.GetItemURL("basic", item_info.IconNormal);

            // 显示数量
            if (NConfig.Helper.ItemCanSuperposition(item_info))
            {
                itemInfo.m_count.text = item.Value.Number.ToString();
            }
            else
            {
                itemInfo.m_count.text = string.Empty;
            }
        }

        foreach (var item in NBattle.BattleInfo.GetInteractiveBoxs())
        {
            var title = (UI_pickupItemsTitle)mainComp.m_pickupItems.AddItemFromPool(
                UIPackage.GetItemURL("funcBag", "pickupItemsTitle"));
            // A box with an empty source is titled as an airdrop; otherwise the source is placed
            // into the box title text.
            if (item.Value.source == string.Empty)
            {
                title.m_title.text = NConfig.Helper.Language("airdrop");
            }
            else
            {
                title.m_title.text = NConfig.Helper.Language("funcbag_box", item.Value.source);
            }

            mainComp.m_c_PickUpItemList.selectedPage = "显示";

            foreach (var boxItem in NBattle.BattleInfo.GetBoxItems(item.Key.ToString()))
            {
                var itemInfo = (NUIInternal.UI_nearbyitemsinfo)mainComp.m_pickupItems.AddItemFromPool();
                itemInfo.m_boxID = item.Key;
                itemInfo.m_index = boxItem.m_index;
                itemInfo.m_templateID = boxItem.m_templateID;
                var item_info = NConfig.ItemReader.ItemTemplate[boxItem.m_templateID];
                itemInfo.m_name.text = item_info.Name;
                itemInfo.icon = UIPackage.GetItemURL("basic", item_info.IconNormal);

                // 显示数量
                if (NConfig.Helper.ItemCanSuperposition(item_info))
                {
                    itemInfo.m_count.text = boxItem.m_count.ToString();
                }
                else
                {
                    itemInfo.m_count.text = string.Empty;
                }
            }
        }
    }

    private void HidePickUpItemList()
    {
        mainComp.m_c_PickUpItemList.selectedPage = "隐藏";
        mainComp.m_pickupItems.RemoveChildrenToPool();
    }

    #endregion

    #region 局内物品

    private void RefreshBagItemList()
    {
        mainComp.m_bagItems.RemoveChildrenToPool();
        foreach (var item in NBattle.BattleInfo.GetBagItems())
        {
            var itemInfo = (NUIInternal.UI_bagitemsinfo)mainComp.m_bagItems.AddItemFromPool();
            itemInfo.m_itemData = item;
            var item_info = NConfig.ItemReader.ItemTemplate[item.TemplateID()];
            // Type 2 items are attachments; an equipped one shows the name of the item in the slot
            // its EquipIndex names.
            if (item_info.ItemType == 2)
            {
                itemInfo.m_c_isAttachment.selectedPage = "是配件";
                if (item.EquipIndex() == -1)
                {
                    itemInfo.m_c_equip.selectedPage = "未装备";
                    itemInfo.m_equipState.text = NConfig.Helper.Language("No_Part");
                }
                else
                {
                    itemInfo.m_c_equip.selectedPage = "已装备";
                    var templateID = NBattle.BattleInfo.GetEquipTemplateID(
                        (NConst.EEquipPos)item.EquipIndex());
                    // A zero template ID means the slot is empty, and no equipped name is written.
                    if (templateID != 0)
                    {
                        var equipTemp = NConfig.ItemReader.ItemTemplate[templateID];
                        itemInfo.m_equipState.text = NConfig.Helper.Language(
                            "Have_Part",
                            NConfig.Helper.Language(equipTemp.Name));
                    }
                }
            }
            else
            {
                itemInfo.m_c_isAttachment.selectedPage = "不是配件";
            }

            itemInfo.m_name.text = item_info.Name;
            itemInfo.icon = UIPackage.GetItemURL("basic", item_info.IconNormal);

            // 显示数量
            if (NConfig.Helper.ItemCanSuperposition(item_info))
            {
                itemInfo.m_count.text = item.Num().ToString();
            }
            else
            {
                itemInfo.m_count.text = string.Empty;
            }
        }

        // 显示容量
        mainComp.m_BagCapacity.text = NConfig.Helper.Language(
            "funcbagitem",
                NBattle.BattleInfo.UsedCapacity, NBattle.BattleInfo.TotalCapacity);
    }

    #region 装备显示

    /// <summary>
    /// 左侧装备栏显示
    /// </summary>
    private void ShowEquip()
    {
        // Each weapon slot redraws itself from battle state.
        foreach (var item in m_lstWeaponInfo)
        {
            item.Value.ShowWeapon();
        }

        ShowArmor(mainComp.m_armorHelmet, NConst.EEquipPos.EQUIP_TYPE_HELMET);
        ShowArmor(mainComp.m_armorBulletproofVests, NConst.EEquipPos.EQUIP_TYPE_CLOTH);
    }

    private void ShowArmor(UI_Armor_btn uiInfo, NConst.EEquipPos index)
    {
        var templateID = NBattle.BattleInfo.GetEquipTemplateID(index);
        if (templateID != 0)
        {
            uiInfo.m_c_state.selectedPage = "已穿戴";
            var equipTemp = NConfig.ItemReader.ItemTemplate[templateID];
            uiInfo.icon = UIPackage.GetItemURL("basic", equipTemp.IconNormal);
            uiInfo.title = equipTemp.Name;
            // Durability percentage is current durability over Attrs[5] of the armor template: 30
            // of 150 gives 0.2, shown as "20%".
            var armor = NConfig.ItemReader.Armor[templateID];
            var armorDurable = NBattle.BattleInfo.EquipData[index];
            uiInfo.m_DurableValue.text = armorDurable.ToString();
            var percentage = (float)armorDurable / armor.Attrs[5];
            uiInfo.m_DurablePercentage.text = string.Format(
                "{0:P0}",
                percentage);
            // Below 20% the text turns red, so exactly 20% stays light.
            uiInfo.m_DurablePercentage.color = percentage < 0.2f ? new Color(
                169f / 255f,
                19f / 255f,
                15f / 255f) : new Color(
                252f / 255f,
                251f / 255f,
                244f / 255f);
            // 点击装备栏显示也显示tips
            uiInfo.onClick.Set(
                delegate
                {
                    mainComp.m_Tips.m_tmpItemData = NBattle.BattleInfo.GetEquip(index);
                    mainComp.m_Tips.m_tmpPos = uiInfo.LocalToGlobal(Vector2.zero);
                    mainComp.m_Tips.m_tmpPos.x *= 1280.0f / Screen.width;
                    mainComp.m_Tips.m_tmpPos.x -= mainComp.m_Tips.width + 2;
                    mainComp.m_Tips.ShowUI();
                });
        }
        else
        {
            uiInfo.m_c_state.selectedPage = "未穿戴";
        }
    }

    #endregion

    #endregion

    // 对管理事件的监听和处理
    private void OnEvent(EventKey key, params object[] event_data)
    {
        if (key.Equal(EventKeyUI.AddPickUpItem))
        {
            RefreshPickUpItemList();
        }
        else if (key.Equal(EventKeyUI.RefreshItemCount))
        {
            RefreshPickUpItemList();
        }
        else if (key.Equal(EventKeyUI.DelPickupItem))
        {
            RefreshPickUpItemList();
        }
        else if (key.Equal(EventKeyUI.LocalPlayerDead))
        {
            HidePickUpItemList();
        }
        else if (key.Equal(EventKeyUI.BoxItemChange))
        {
            RefreshPickUpItemList();
        }
        else if (key.Equal(EventKeyUI.AddItem))
        {
            RefreshBagItemList();
        }
        else if (key.Equal(EventKeyUI.RemoveBagItem))
        {
            RefreshBagItemList();
        }
        else if (key.Equal(EventKeyUI.RefreshEquipItem))
        {
            ShowEquip();
        }

        else if (key.Equal(EventKeyUI.AttachmentChange))
        {
            RefreshBagItemList();
            ShowEquip();
            mainComp.m_Tips.ShowUI();
        }
        else if (key.Equal(EventKeyUI.DelAllPickupItem))
        {
            RefreshPickUpItemList();
            RefreshBagItemList();
            ShowEquip();
        }
        else if (key.Equal(EventKeyUI.RefreshBlood))
        {
            // event_data[0] chooses the kind of change and event_data[1] carries the integer value
            // passed on to the bar methods.
            switch ((NBattle.BattleInfo.RefreshBloodBarType)event_data[0])
            {
                case NBattle.BattleInfo.RefreshBloodBarType.reduce:
                    SetHP((int)event_data[1]);
                    break;
                case NBattle.BattleInfo.RefreshBloodBarType.readyToRecovery:
                    SetRecovery((int)event_data[1]);
                    break;
                case NBattle.BattleInfo.RefreshBloodBarType.RecoveryInterruption:
                    SetRecovery((int)event_data[1]);
                    break;
                case NBattle.BattleInfo.RefreshBloodBarType.Recovery:
                    RecoveryHP((int)event_data[1]);
                    break;
                case NBattle.BattleInfo.RefreshBloodBarType.ContinuedRecovery:
                    SetHP((int)event_data[1]);
                    break;

                default:
                    break;
            }
        }
        else if (key.Equal(EventKeyUI.RefreshRecoveryTime))
        {
            // Milliseconds are turned into seconds: 3000 gives 3; a zero time leaves the bar and
            // icon as they are.
            var lastTime = (int)event_data[0] / 1000.0f;
            if (lastTime != 0.0f)
            {
                mainComp.m_recoveryTime.TweenValue(lastTime, 0.0f);
                mainComp.m_recoveryTime.TweenValue(0.0f, lastTime);
                mainComp.m_recoveryIcon.visible = true;
            }
        }
        else if (key.Equal(EventKeyUI.DeathMessage))
        {
            mainComp.m_aliveNum.text = NBattle.BattleInfo.AliveNum.ToString();
            mainComp.m_killNum.text = NBattle.BattleInfo.KillNum.ToString();
        }
        else if (key.Equal(EventKeyUI.RefreshArmorDurable))
        {
            ShowEquip();
        }
    }

    #region 血条变化

    public void SetHP(int hp)
    {
        // While a recovery item is set, each HP update first tells battle state to get ready to
        // recover.
        if (NBattle.BattleInfo.RecoveryitemtemplateID != 0)
        {
            NBattle.BattleInfo.ReadyToRecovery();
        }

        // The bar jumps to the HPTime value and then tweens to the new HP over 0.5 seconds.
        m_bloodBar.TweenValue(NBattle.BattleInfo.HPTime, 0);
        m_bloodBar.TweenValue(hp, 0.5f);
    }

    public void SetRecovery(int value)
    {
        this.m_bloodBar.m_recoveryBar.TweenValue(value, 0);
    }

    public void RecoveryHP(int hp)
    {
        m_bloodBar.TweenValue(NBattle.BattleInfo.HPTime, 0);
        m_bloodBar.TweenValue(hp, 0.5f);
        // The recovery overlay jumps to RecoveryHPTime and then empties over 0.5 seconds while the
        // health bar fills.
        this.m_bloodBar.m_recoveryBar.TweenValue(NBattle.BattleInfo.RecoveryHPTime, 0);
        this.m_bloodBar.m_recoveryBar.TweenValue(0.0f, 0.5f);
    }

    #endregion
}
