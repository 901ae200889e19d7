/*
 * Runs the poison-circle HUD bar. Before the circle starts it shows a countdown; while the circle
 * shrinks it shows shrink progress; and for the shown team member it shows how close they are to
 * the safe zone. Each OnUpdate call also sends a "CircleShow" message carrying true or false,
 * which UI_CircleGuide uses to gate its arrow. SetShowMember picks whose position is measured, and
 * with no member the distance bar is not updated.
 */
namespace NUIInternal
{
    using FairyGUI;
    using NBattle;
    using NConfig;
    using NFramework;
    using NMessage;
    using UnityEngine;

    public class UI_CircleBar : EventDispatcher {
        private NUIExport.hudBattlePVP1.UI_CircleBar m_data;
        private BattleTeamItemData m_showMember;
        private KeyValuesUpdate kv;

        public UI_CircleBar(NUIExport.hudBattlePVP1.UI_CircleBar data, SceneObjectCharacter CharacterController)
        {
            m_data = data;

            if (kv == null)
            {
                kv = new KeyValuesUpdate();
            }
        }

        public void SetShowMember(BattleTeamItemData member)
        {
            m_showMember = member;
        }

        /// <summary>
        /// The circle UI is active only when both the start and end timestamps are non-zero.
        /// </summary>
        public void OnUpdate()
        {
            // 开始和结束时间都不为0时才显示
            if (BattleInfo.CircleStartTimestamp != 0 && BattleInfo.CircleEndTimestamp != 0)
            {
                m_data.visible = true;
                kv.SetValue(true);
                MessageCenter.SendMessage("CircleShow", kv);

                if (TimeManager.ServerMiliSecondTimestamp <= BattleInfo.CircleStartTimestamp)
                {
                    m_data.m_time.visible = true;

                    // 剩余时间
                    int lastTime = (int)(BattleInfo.CircleStartTimestamp - TimeManager.ServerMiliSecondTimestamp + 999);
                    int seconds = lastTime / 1000;
                    int m = seconds / 60;
                    int s = seconds % 60;

                    m_data.m_time.text = string.Format("{0:D2}:{1:D2}", m, s);
                    m_data.m_ToxinBar.value = 0;
                    // The alert fires on every call during that whole second, not once.
                    if (seconds == 120 || seconds == 60 || seconds == 30 || seconds == 10 || seconds == 5)
                    {
                        NEventSystem.UI.Trigger(EventKeyUI.TimeTips, m, s);
                    }
                }
                else
                {
                    if (TimeManager.ServerMiliSecondTimestamp > BattleInfo.CircleStartTimestamp &&
                        TimeManager.ServerMiliSecondTimestamp <= BattleInfo.CircleEndTimestamp)
                    {
                        // Shrink progress runs from 0 to 100: with start 0, end 60000 and now
                        // 15000 it is 25. After the end time the last value stays.
                        m_data.m_ToxinBar.value = (float)(TimeManager.ServerMiliSecondTimestamp - BattleInfo.CircleStartTimestamp) /
                            (BattleInfo.CircleEndTimestamp - BattleInfo.CircleStartTimestamp) * 100;
                    }
                    m_data.m_time.visible = false;
                }

                if (m_showMember == null)
                {
                    return;
                }
                {
                    Vector2 pos;
                    // Converts world position to a 1024-wide map with x mirrored and halved: world
                    // (24, _, 0) becomes (500, 512).
                    pos.x = (1024f - m_showMember.Position.x) / 2f;
                    pos.y = (1024f + m_showMember.Position.z) / 2f;
                    // The proximity bar applies only when the member is outside a safe circle with
                    // a positive radius; otherwise it is full.
                    if (Vector2.Distance(pos, BattleInfo.SecurityCircle.m_pos) > BattleInfo.SecurityCircle.m_radius && BattleInfo.SecurityCircle.m_radius > 0f)
                    {
                        // 安全圈和危险圈交点
                        Vector2 pv2Intersection = BattleInfo.SecurityCircleIntersection(pos);
                        Vector2 pv2Intersection2 = BattleInfo.DangerCircleIntersection(pos);
                        // 人物和安全圈交点的距离
                        float f1 = Vector2.Distance(pos, pv2Intersection);
                        // 安全圈和危险圈交点的距离
                        float f2 = Vector2.Distance(pv2Intersection2, pv2Intersection);
                        if (f1 > f2)
                        {
                            m_data.m_tagbar.value = 0;
                        }
                        else
                        {
                            // f1 is the member's distance to the safe edge and f2 the gap between
                            // the safe and danger edges. With f1 25 and f2 100 the bar reads 75;
                            // with f1 greater than f2 it reads 0.
                            m_data.m_tagbar.value = ((1f - (f1 / f2)) * 100);
                        }
                    }
                    else
                    {
                        m_data.m_tagbar.value = 100;
                    }
                }
            }
            else
            {
                // The hidden state is broadcast as well, so listeners switch off.
                m_data.visible = false;
                kv.SetValue(false);
                MessageCenter.SendMessage("CircleShow", kv);
            }
        }
    }
}
