/*
 * Runs a quick-use bar of seven fixed item slots, from medical items to grenades. Building with
 * RefreshUI(true) maps each template ID to its slot button, gives the slot its template and fills
 * in the counts. The constructor then adds one click handler to every slot and listens for bag
 * changes, which only refresh counts and item data. Disposed removes the listener. A click shows a
 * tip when the item has run out; otherwise a medical item may turn off auto-run, and a grenade
 * switches the throwable and bar-state controllers.
 */
namespace NUIInternal
{
    using FairyGUI;
    using NBattle;
    using NConfig;
    using System.Collections.Generic;

    public class UI_PropsBar : EventDispatcher
    {
        NUIExport.hudBattlePVP1.UI_PropsBar m_data;

        private Controller m_throwable;
        private Controller m_PropsBarState;
        private GButton m_PropsBarBtn;
        private GButton m_autoRun;

        /// <summary>
        /// The order here decides which icon gets which item: index 0 goes to m_icon0, and so on up
        /// to 6. The IDs must stay distinct, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        private List<int> m_lstItemTemplateID = new List<int>() { 70101, 70301, 60301, 60201, 60101, 60401, 60501 };
        private Dictionary<int, NUIExport.hudBattlePVP1.UI_Props> m_lstBtns = new Dictionary<int, NUIExport.hudBattlePVP1.UI_Props>();

        public UI_PropsBar(NUIExport.hudBattlePVP1.UI_PropsBar data, Controller throwable, Controller propsBarState, GButton autoRun, GButton propsBarBtn)
        {
            m_data = data;
            m_throwable = throwable;
            m_PropsBarState = propsBarState;
            m_autoRun = autoRun;
            m_PropsBarBtn = propsBarBtn;
            RefreshUI(true);

            foreach (var btn in m_lstBtns)
            {
                btn.Value.onClick.Add(userProp);
            }

            // 物品数量发生变化的时候刷新UI
            NEventSystem.UI.AddListener(OnEvent);
        }

        private void userProp(EventContext context)
        {
            foreach (var btn in m_lstBtns)
            {
                if (btn.Value == context.sender)
                {
                    UnityEngine.Debug.LogError("???");
                    NConfig.Item.Types.StItemTemplate itemT = ItemReader.ItemTemplate[btn.Key];
                    // An empty stack shows a medical or grenade tip and stops there; other item
                    // types stop silently.
                    if (BattleInfo.GetItemCount(btn.Key) == 0)
                    {
                        if (itemT.ItemType == (int)NConst.EItemModelType.Medical)
                            NEventSystem.UI.Trigger(EventKeyUI.TipsInfoLocal, NConfig.Helper.Language("Medical_nofull"));
                        else if (itemT.ItemType == (int)NConst.EItemModelType.Grenade)
                            NEventSystem.UI.Trigger(EventKeyUI.TipsInfoLocal, NConfig.Helper.Language("grenade_without"));
                        return;
                    }

                    if (itemT.ItemType == (int)NConst.EItemModelType.Medical)
                    {
                        NConfig.Item.Types.StConsumable consumable = ItemReader.Consumable[btn.Key];
                        // Healing is allowed only below the item's UseHpLimit. With limit 75 and
                        // HP 80, the "Medical_full" tip shows 75 instead.
                        if (BattleInfo.HP < consumable.UseHpLimit)
                        {
                            if(BattleInfo.RecoveryitemtemplateID == 0 && !BattleInfo.isReload)
                            {
                                // The slot's own click handler sends the use; using an item turns off auto-run.
                                m_autoRun.selected = false;
                            }
                        }
                        else
                        {
                            NEventSystem.UI.Trigger(EventKeyUI.TipsInfoLocal, NConfig.Helper.Language("Medical_full", consumable.UseHpLimit));
                        }
                    }
                    else if (itemT.ItemType == (int)NConst.EItemModelType.Grenade)
                    {
                        // Choosing a grenade sets the throwable controller to 1, resets the bar
                        // state to 0 and deselects the props bar button.
                        m_throwable.selectedIndex = 1;
                        m_PropsBarState.selectedIndex = 0;
                        m_PropsBarBtn.selected = false;
                    }
                    break;
                }
            }
        }

        public void Disposed()
        {
            NEventSystem.UI.DelListener(OnEvent);
        }

        public void RefreshUI(bool init)
        {
            if (init)
            {
                // Only the init pass rebuilds the map and gives each slot its template (its icon, and
                // the ID its own click handler reads); later refreshes only update counts and item data.
                m_lstBtns.Clear();
                m_lstBtns.Add(m_lstItemTemplateID[0], m_data.m_icon0);
                m_lstBtns.Add(m_lstItemTemplateID[1], m_data.m_icon1);
                m_lstBtns.Add(m_lstItemTemplateID[2], m_data.m_icon2);
                m_lstBtns.Add(m_lstItemTemplateID[3], m_data.m_icon3);
                m_lstBtns.Add(m_lstItemTemplateID[4], m_data.m_icon4);
                m_lstBtns.Add(m_lstItemTemplateID[5], m_data.m_icon5);
                m_lstBtns.Add(m_lstItemTemplateID[6], m_data.m_icon6);

                foreach (var btn in m_lstBtns)
                {
                    btn.Value.TemplateID = btn.Key;
                }
            }

            foreach (var btn in m_lstBtns)
            {
                // Counts and item data are reread from BattleInfo on every refresh, so they always
                // reflect the current bag.
                btn.Value.m_number.text = BattleInfo.GetItemCount(btn.Key).ToString();
                btn.Value.m_itemData = BattleInfo.GetGameViewObj(btn.Key);
            }
        }

        private void OnEvent(EventKey key, params object[] event_data)
        {
            // Adding and removing items trigger the same count-only refresh.
            if (key.Equal(EventKeyUI.AddItem))
            {
                RefreshUI(false);
            }
            else if (key.Equal(EventKeyUI.RemoveBagItem))
            {
                RefreshUI(false);
            }
        }
    }
}
