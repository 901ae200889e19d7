/*
 * Drives the direction indicator strip of the battle HUD: a ruler that scrolls with the shown
 * member's heading, plus one tag per team member placed along the strip by bearing. RefreshMapSign
 * keeps the tag dictionary in step with BattleInfo's members, map-sign events toggle tag
 * visibility, and OnUpdate moves the ruler and the tags. SetRuler and SetShowMember must supply
 * the big map and a member before OnUpdate, since tag placement reads arrow and tag positions from
 * the big map.
 */
using FairyGUI;
using NBattle;
using NUIExport.hudBattlePVP1;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace NUIInternal
{
    public class UI_Ruler : EventDispatcher
    {
        UI_Direction_indicator m_directionView = null;
        UI_maxMap m_maxMapui = null;
        UI_BigMap m_bigMap = null;
        UI_SmallMap m_smallMap = null;
        private BattleTeamItemData m_showMember = null;
        private string m_localPlayerName;


        /// <summary>
        /// Subscribes to the UI event bus at construction, so Disposed must be called to
        /// unsubscribe. The local player's name is read once here.
        /// </summary>
        public UI_Ruler(UI_Direction_indicator data, UI_maxMap maxMapui)
        {
            m_directionView = data;
            m_maxMapui = maxMapui;

            NEventSystem.UI.AddListener(OnEvent);
            m_localPlayerName = SceneObjectManager.LocalPlayer.RoleName;
        }

        public void SetRuler(UI_BigMap big, UI_SmallMap small)
        {
            m_bigMap = big;
            m_smallMap = small;
        }

        public void Disposed()
        {
            m_allMapTag.Clear();
            NEventSystem.UI.DelListener(OnEvent);
        }

        /// <summary>
        /// Tags keyed by member name, the same keys used by BattleInfo.GetAllMembers.
        /// </summary>
        Dictionary<String, UI_tagBtn> m_allMapTag = new Dictionary<String, UI_tagBtn>();
        public void RefreshMapSign()
        {
            var members = BattleInfo.GetAllMembers();

            // The keys are copied to a list so tags for departed members can be removed from the
            // dictionary inside the loop.
            List<String> names = new List<string>(m_allMapTag.Keys);
            foreach (var i in names)
            {
                UI_tagBtn tag = m_allMapTag[i];

                if (!members.ContainsKey(i))
                {
                    tag.Dispose();
                    m_allMapTag.Remove(i);
                }
                else
                {
                    BattleTeamItemData m = members[i];
                    tag.m_c1.selectedIndex = m.ColorIndex;
                }
            }

            foreach (var i in members.Values)
            {
                if (!m_allMapTag.ContainsKey(i.memberName))
                {
                    // Each new tag is named direcTag_ plus the member name, starts visible only if
                    // the member has a map sign, and takes the member's color index.
                    UI_tagBtn tag = (UI_tagBtn)UIPackage.CreateObject("hudBattlePVP1", "tagBtn").asButton;
                    tag.displayObject.gameObject.name = string.Format("{0}_{1}", "direcTag", i.memberName);
                    m_directionView.AddChild(tag);
                    tag.visible = i.isMapSign;
                    tag.m_c1.selectedIndex = i.ColorIndex;
                    m_allMapTag.Add(i.memberName, tag);
                }

            }

        }

        public void SetShowMember(BattleTeamItemData member)
        {
            m_showMember = member;
        }

        /// <summary>
        /// Only MemberStateChange events with the UI_MapSign state are handled; event_data[0] holds
        /// the state and event_data[1] holds the member name.
        /// </summary>
        void OnEvent(EventKey key, params object[] event_data)
        {
            if (key.Equal(EventKeyUI.MemberStateChange))
            {
                MemberNotifyUIState sta = (MemberNotifyUIState)event_data[0];
                string memberName = (string)event_data[1];
                switch (sta)
                {
                    case MemberNotifyUIState.UI_MapSign:
                        {
                            SetMemberMapPos(memberName);
                        }
                        break;
                }

            }
        }

        private void SetMemberMapPos(string name)
        {
            BattleTeamItemData member = BattleInfo.GetMemberData(name);
            // Unknown members and names without a tag are ignored.
            if (member == null)
            {
                return;
            }

            if (m_allMapTag.ContainsKey(name))
            {
                m_allMapTag[name].visible = member.isMapSign;
            }
        }

        /// <summary>
        /// For each tag, the shown member's arrow rotation plus 90 degrees becomes a unit heading
        /// vector. The signed angle from it to the vector from the arrow to that member's big-map
        /// tag is negated, scaled at 2.5 units per degree, subtracted from 264 and clamped to
        /// 0..500. For example, angle 0 gives x 264, 40 gives 164, and -120 gives 564, clamped to
        /// 500.
        /// </summary>
        public void refreshMapTag()
        {
            UI_arrow self = m_bigMap.GetArrowObj(m_showMember.memberName);
            UI_tagBtn A = null;
            foreach (var i in m_allMapTag)
            {
                A = m_bigMap.GetTagObj(i.Key);
                double arrowAngle = (self.rotation + 90) / 180 * Math.PI;
                float arrowSin = (float)Math.Sin(arrowAngle);
                float arrowCos = (float)Math.Cos(arrowAngle);
                Vector2 arrowEuler = new Vector2(arrowCos, arrowSin);

                Vector2 tagEuler = A.position - self.position;
                float angle = Vector2.SignedAngle(arrowEuler, tagEuler) * -1;
                angle = (float)Math.Min(Math.Max(0, 264 - 2.5 * angle), 500);
                i.Value.position = new Vector3(angle, 6, 0);
            }
        }

        public void OnUpdate()
        {
            if (m_showMember == null)
            {
                return;
            }
            // The ruler moves 2.5 units per degree of heading, the same scale as the tags: heading
            // 0 puts it at -236 and heading 90 at -461.
            m_directionView.m_ruler.m_ruler.position = new Vector3(-236 - m_showMember.eulerAnglesY * 2.5f, 0, 0);
            refreshMapTag();
        }
    }
}
