/*
 * A collapsible quick-use bar for items of one type holds up to five template IDs, most recent
 * pick first, and maps them onto five UI_Props slots in that order. Bag events add or drop IDs,
 * and clicking a slot moves its ID to the front. ShowUI redraws the bar by assigning IDs to slots,
 * collapsing it, and showing the toggle button only when there are two or more IDs. Open and close
 * transitions are picked by index Count - 2, so the bar collapses before the list changes.
 */
using FairyGUI;
using FairyGUI.Utils;
using NEventSystem;
using System.Collections.Generic;

namespace NUIExport
{
    namespace hudBattlePVP1
    {
        public class UI_ShortcutBar : GComponent
        {
            /// <summary>
            /// Item type this bar accepts; it is compared with the template's ItemType on AddItem
            /// and sent with each TeachQuickItemEvent.
            /// </summary>
            public int m_ItemType;
            public UI_Props m_1;
            public UI_Props m_2;
            public UI_Props m_3;
            public UI_Props m_4;
            public UI_Props m_5;
            public GButton m_btn;
            public Transition m_t2_1;
            public Transition m_t2_2;
            public Transition m_t3_1;
            public Transition m_t3_2;
            public Transition m_t4_1;
            public Transition m_t4_2;
            public Transition m_t5_1;
            public Transition m_t5_2;
            public Transition m_t12;
            public Transition m_t13;
            public Transition m_t14;
            public Transition m_t15;
            public Transition m_t16;
            public Transition m_t17;
            public Transition m_t18;
            public Transition m_t19;
            public const string URL = "ui://d39c1qv4lk7lbr";
            /// <summary>
            /// List order is display order: entry i goes to slot m_props[i]. An add never goes past
            /// the slot count and never repeats an ID already in the list.
            /// </summary>
            private List<int> m_templateIDs = new List<int>();
            private List<UI_Props> m_props = new List<UI_Props>();
            /// <summary>
            /// Entry k holds the transition for k + 2 items, so counts 2 to 5 pick t2 to t5. A
            /// count below 2 has no entry.
            /// </summary>
            private List<Transition> openAnimation = new List<Transition>();
            private List<Transition> closeAnimation = new List<Transition>();

            /// <summary>
            /// Reads slot 0, which after ShowUI holds the ID at the front of the list.
            /// </summary>
            public int FirstTemplateID
            {
                get
                {
                    return m_props[0].TemplateID;
                }
            }

            public WelvoLor.Interface.IGameViewObj FirstItemDate
            {
                get
                {
                    return m_props[0].m_itemData;
                }
            }

            public override void Setup_AfterAdd(XML xml)
            {
                base.Setup_AfterAdd(xml);
                // The bar stays hidden until the first ID arrives.
                this.visible = false;
                m_props.Add(m_1);
                m_props.Add(m_2);
                m_props.Add(m_3);
                m_props.Add(m_4);
                m_props.Add(m_5);

                openAnimation.Add(m_t2_1);
                openAnimation.Add(m_t3_1);
                openAnimation.Add(m_t4_1);
                openAnimation.Add(m_t5_1);

                closeAnimation.Add(m_t2_2);
                closeAnimation.Add(m_t3_2);
                closeAnimation.Add(m_t4_2);
                closeAnimation.Add(m_t5_2);
                // Set replaces any earlier click handler rather than adding another. On deselect
                // the close transition runs and ShowUI redraws when it ends; on select the open
                // transition plays for the current count.
                m_btn.onClick.Set(() =>
                {
                    if (m_btn.selected == false)
                    {

                        closeAnimation[m_templateIDs.Count - 2].Play(ShowUI);
                    }
                    else
                    {
                        openAnimation[m_templateIDs.Count - 2].Play();
                    }

                    UI.Trigger(EventKeyUI.TeachQuickItemEvent, m_ItemType);
                });

                // A slot click moves its template to the front; for example [A, B, C] with C
                // clicked becomes [C, A, B]. ShowUI then rebinds the slots and collapses the bar.
                foreach (UI_Props item in m_props)
                {
                    item.onClick.Add(() =>
                    {
                        m_templateIDs.Remove(item.TemplateID);
                        m_templateIDs.Insert(0, item.TemplateID);
                        UI.Trigger(EventKeyUI.TeachQuickItemEvent, m_ItemType);
                        ShowUI();
                    });
                }
                ShowUI();

                NEventSystem.UI.AddListener(OnEvent);
            }

            public override void Dispose()
            {
                base.Dispose();
                NEventSystem.UI.DelListener(OnEvent);
            }

            void OnEvent(EventKey key, params object[] event_data)
            {

                if (key.Equal(EventKeyUI.RefreshEquipItem))
                {
                    ShowUI();
                }
                else if(key.Equal(EventKeyUI.AddItem))
                {
                    int templateID = (int)event_data[0];
                    NConfig.Item.Types.StItemTemplate m_itemTemplate = NConfig.ItemReader.ItemTemplate[templateID];
                    if (m_itemTemplate.ItemType == m_ItemType)
                    {
                        // The bar collapses with the transition for the current count before the
                        // list can grow, so the animation matches what is on screen.
                        if(m_btn.selected == true)
                        {
                            closeAnimation[m_templateIDs.Count - 2].Play();
                            m_btn.selected = !m_btn.selected;
                        }
                        // An ID already in the list, or one beyond the five slots, is ignored.
                        if (!m_templateIDs.Contains(templateID) && m_templateIDs.Count < m_props.Count)
                        {
                            m_templateIDs.Add(templateID);
                        }
                        ShowUI();
                    }
                }
                else if (key.Equal(EventKeyUI.RemoveBagItem))
                {
                    // The same early collapse keeps the close transition index tied to the count
                    // before the removal.
                    if (m_btn.selected == true)
                    {
                        closeAnimation[m_templateIDs.Count - 2].Play();
                        m_btn.selected = !m_btn.selected;
                    }
                    // At most one ID is dropped per event: the first with a zero count. The break
                    // ends the loop right after Remove, so the list is not enumerated after it
                    // changes.
                    foreach (int id in m_templateIDs)
                    {
                        if (NBattle.BattleInfo.GetItemCount(id) == 0)
                        {
                            m_templateIDs.Remove(id);
                            break;
                        }
                    }
                    ShowUI();
                }
            }

            /// <summary>
            /// Hides the bar and stops when the list is empty. Otherwise slots 0 to Count-1 get
            /// their IDs, and slots past the count keep their earlier binding.
            /// </summary>
            public void ShowUI()
            {
                if (m_templateIDs.Count > 0)
                {
                    this.visible = true;
                }
                else
                {
                    this.visible = false;
                    return;
                }

                for (int i = 0; i < m_templateIDs.Count; i++)
                {
                    m_props[i].TemplateID = m_templateIDs[i];
                }

                // An expanded bar collapses through the transition for the current count.
                // Otherwise only slot 0 stays visible and the other four are hidden.
                if (m_btn.selected == true)
                {
                    closeAnimation[m_templateIDs.Count - 2].Play();
                    m_btn.selected = !m_btn.selected;
                }
                else
                {
                    for (int i = 0; i < 5; i++)
                    {
                        if (i == 0)
                        {
                            m_props[i].visible = m_templateIDs.Count > 0;
                        }
                        else
                        {
                            m_props[i].visible = false;
                        }
                    }
                }


                // The toggle button is shown only with at least two IDs, the smallest count that
                // has a transition.
                m_btn.visible = m_templateIDs.Count > 1;
            }

            public static UI_ShortcutBar CreateInstance()
            {
                return (UI_ShortcutBar)UIPackage.CreateObject("hudBattlePVP1", "ShortcutBar");
            }

            /// <summary>
            /// Binds the five slots, the toggle button and the transitions by their names in the
            /// component.
            /// </summary>
            public override void ConstructFromXML(XML xml)
            {
                base.ConstructFromXML(xml);
                m_1 = (UI_Props)GetChild("1");
                m_2 = (UI_Props)GetChild("2");
                m_3 = (UI_Props)GetChild("3");
                m_4 = (UI_Props)GetChild("4");
                m_5 = (UI_Props)GetChild("5");
                m_btn = (GButton)GetChild("btn");
                m_t2_1 = GetTransition("t2_1");
                m_t2_2 = GetTransition("t2_2");
                m_t3_1 = GetTransition("t3_1");
                m_t3_2 = GetTransition("t3_2");
                m_t4_1 = GetTransition("t4_1");
                m_t4_2 = GetTransition("t4_2");
                m_t5_1 = GetTransition("t5_1");
                m_t5_2 = GetTransition("t5_2");
                m_t12 = GetTransition("t12");
                m_t13 = GetTransition("t13");
                m_t14 = GetTransition("t14");
                m_t15 = GetTransition("t15");
                m_t16 = GetTransition("t16");
                m_t17 = GetTransition("t17");
                m_t18 = GetTransition("t18");
                m_t19 = GetTransition("t19");
            }
        }

    }
}
