/*
 * Drives the text fields of a UI_tipsInfo view from UI events and battle timing. The constructor
 * subscribes OnEvent to NEventSystem.UI and starts countdowns to the battle start. OnEvent maps
 * each event key to a text update. DeathPlaneCountDown and BombTimers run every frame through
 * FairyGUI.Timers and remove themselves when their time runs out or BattleInfo.inst is gone.
 * Disposed unsubscribes OnEvent and clears the flag, and showLocalKillMsg builds kill messages,
 * shows them and raises KDInfo.
 */
using NUIExport.hudBattlePVP1;
using System.Collections.Generic;
using UnityEngine;
using NFramework;

namespace NUIInternal
{
    public class UI_TipsInfo : FairyGUI.EventDispatcher
    {
        UI_tipsInfo m_data;

        /// <summary>
        /// Set when DeathPlaneCountDown is registered, so the constructor and the
        /// DeathPlaneCountDown event add it at most once. Disposed clears it.
        /// </summary>
        private bool isCallPlaneEvent;

        public UI_TipsInfo(UI_tipsInfo data)
        {
            m_data = data;
            NEventSystem.UI.AddListener(OnEvent);

            // Seconds until battle start, as the second-based start time is read below; e.g. 125 s
            // left shows as 2 min 5 s.
            var time = (int)NBattle.BattleInfo.BattleStartTimeLeft - (int)NFramework.TimeManager.ServerSecondTimestamp;
            if (time > 0)
            {
                m_data.m_downtimetips.TextFieldShow(NConfig.Helper.Language("downtimetips", time / 60, time % 60));

                // time counts down by one on every tick and the text is hidden once it reaches zero.
                NFramework.TimeManager.AddTimer(ELifeScope.Scene, false, 1f, time + 2, () =>
                 {
                     time--;
                     if (time <= 0)
                     {
                         m_data.m_downtimetips.TextFieldHide();
                     }
                     else
                     {
                         m_data.m_downtimetips.TextFieldShow(NConfig.Helper.Language("downtimetips", time / 60, time % 60));
                     }
                 });
            }
            else
            {
                m_data.m_downtimetips.TextFieldHide();
            }

            // Remote tips start hidden until a TipsInfoRemote event shows them.
            m_data.m_tipsInfoRemote.TextFieldHide();

            // Seconds left from the second-based start value; the per-frame countdown started below
            // uses the same formula.
            var delta = (int)NBattle.BattleInfo.BattleStartTimeLeft - (int)NFramework.TimeManager.ServerSecondTimestamp;
            // The per-frame countdown also writes m_downtimetips, alongside the timer started
            // above.
            if (delta > 0 && !isCallPlaneEvent)
            {
                isCallPlaneEvent = true;
                FairyGUI.Timers.inst.AddUpdate(DeathPlaneCountDown);
            }
        }

        void InitTipsInfo()
        {
            m_data.m_downtimetips.visible = false;
            m_data.m_killInfo.visible = false;
            m_data.m_killnum.visible = false;
            m_data.m_tipsInfoLocal.visible = false;
            m_data.m_tipsInfoRemote.visible = false;
        }

        public void Disposed()
        {
            Debug.LogError("tipsinfo 销毁");
            isCallPlaneEvent = false;
            NEventSystem.UI.DelListener(OnEvent);
        }

        void OnEvent(EventKey key, params object[] event_data)
        {
            if (key.Equal(EventKeyUI.TipsInfoLocal))
            {
                // event_data[0] is the text, and the t0 transition plays with it.
                m_data.m_tipsInfoLocal.TextFieldShow(event_data[0].ToString());
                m_data.m_t0.Play();
            }
            else if (key.Equal(EventKeyUI.TipsInfoRemote))
            {
                // event_data[0] is a show flag and event_data[1] is the text, which is read only
                // when the flag is true.
                if ((bool)event_data[0])
                {
                    m_data.m_tipsInfoRemote.TextFieldShow(event_data[1].ToString());
                }
                else
                {
                    m_data.m_tipsInfoRemote.TextFieldHide();
                }
            }
            else if (key.Equal(EventKeyUI.TimeTips))
            {
                // Minutes and seconds arrive as ints. The minute part is left out when it is 0, so
                // (0, 30) yields only the "sec" text while (2, 5) yields "min" followed by "sec".
                var m_min = (int)event_data[0];
                var m_sec = (int)event_data[1];
                var m_mintmp = string.Empty;
                if (m_min > 0)
                {
                    m_mintmp = NConfig.Helper.Language("min", m_min);
                }
                m_mintmp += NConfig.Helper.Language("sec", m_sec);
                m_data.m_downtimetips.TextFieldShow(NConfig.Helper.Language("uiBattle_timeTips", m_mintmp));

                // A scene-scoped timer hides the message again.
                NFramework.TimeManager.AddTimer(ELifeScope.Scene, false, 4, 1, () =>
                {
                    m_data.m_downtimetips.TextFieldHide();
                });
            }
            else if (key.Equal(EventKeyUI.BombTimeCall))
            {
                // Milliseconds are divided by 1000 so they can be compared in seconds with
                // BombTimes. The per-frame BombTimers is started only when 10 or more seconds
                // remain.
                var delta = NBattle.BattleInfo.BombTimes - (int)(NFramework.TimeManager.ServerMiliSecondTimestamp / 1000);
                if (delta >= 10)
                {
                    FairyGUI.Timers.inst.AddUpdate(BombTimers);
                }
            }
            else if (key.Equal(EventKeyUI.FinsihBomb))
            {
                m_data.m_downtimetips.TextFieldShow(NConfig.Helper.Language("BombMsgInfo03"));

                NFramework.TimeManager.AddTimer(ELifeScope.Scene, false, 4, 1, () =>
                {
                    m_data.m_downtimetips.TextFieldHide();
                });
            }
            else if (key.Equal(EventKeyUI.DeathPlaneCountDown))
            {
                if (!isCallPlaneEvent)
                {
                    isCallPlaneEvent = true;
                    FairyGUI.Timers.inst.AddUpdate(DeathPlaneCountDown);
                }
            }
        }

        void DeathPlaneCountDown(object param)
        {
            // Removes itself once the battle info is gone, so it does not keep running after the
            // battle.
            if (NBattle.BattleInfo.inst == null)
            {
                FairyGUI.Timers.inst.Remove(DeathPlaneCountDown);
                return;
            }

            // Shows the remaining time each frame and unregisters once it reaches 0.
            var delta = (int)NBattle.BattleInfo.BattleStartTimeLeft - (int)NFramework.TimeManager.ServerSecondTimestamp;
            if (delta > 0)
            {
                m_data.m_downtimetips.TextFieldShow(CountDownTimeStr(delta));
            }
            else
            {
                m_data.m_downtimetips.TextFieldHide();
                FairyGUI.Timers.inst.Remove(DeathPlaneCountDown);
            }
        }

        string CountDownTimeStr(int timer)
        {
            // Only the minutes within the hour and the seconds go into the text. For example, 3725
            // s gives minute 2 (62 % 60) and second 5.
            var second = timer % 60;
            var minute = timer / 60 % 60;
            var hour = timer / 60 % 60 / 60;

            return NConfig.Helper.Language("downtimetips", minute, second);
        }

        void BombTimers(object param)
        {
            if (NBattle.BattleInfo.inst == null)
            {
                FairyGUI.Timers.inst.Remove(BombTimers);
                return;
            }

            // A delta of exactly 10 shows the ten-second warning with 10 as its argument. At 0 or
            // below the final message is shown and the callback removes itself.
            var delta = NBattle.BattleInfo.BombTimes - (int)(NFramework.TimeManager.ServerMiliSecondTimestamp / 1000);
            if (delta == 10)
            {
                m_data.m_downtimetips.TextFieldShow(NConfig.Helper.Language("BombMsgInfo02", 10));
                NFramework.TimeManager.AddTimer(ELifeScope.Scene, false, 4, 1, () =>
                {
                    m_data.m_downtimetips.TextFieldHide();
                });
                delta = NBattle.BattleInfo.BombTimes - (int)(NFramework.TimeManager.ServerMiliSecondTimestamp / 1000);
            }
            else if (delta <= 0)
            {
                m_data.m_downtimetips.TextFieldShow(NConfig.Helper.Language("BombMsgInfo01"));
                NFramework.TimeManager.AddTimer(ELifeScope.Scene, false, 4, 1, () =>
                {
                    m_data.m_downtimetips.TextFieldHide();
                });
                FairyGUI.Timers.inst.Remove(BombTimers);
            }
            else
            {
                delta = NBattle.BattleInfo.BombTimes - (int)(NFramework.TimeManager.ServerMiliSecondTimestamp / 1000);
            }
        }

        public void showKillInfo(string info)
        {
            m_data.m_killInfo.TextFieldShow(info);
            m_data.m_t2.Play();
        }

        public void showKillnum(int num)
        {
            m_data.m_killnum.TextFieldShow(NConfig.Helper.Language("killInfoNum", num));
            m_data.m_t1.Play();
        }

        /// <summary>
        /// A way above 100 is an item template id for the killing weapon, and 0, 3 and 4 select
        /// fixed messages. Any other value leaves strReason empty, and the empty string is still
        /// shown.
        /// </summary>
        public void showLocalKillMsg(int way, int beHitPos, int deathIndex, string localName, string killerName)
        {
            string strReason = string.Empty;
            if (way > 100)
            {
                //itemreader
                var weaponTemplate = NConfig.ItemReader.ItemTemplate[way];
                // beHitPos 0 selects the headshot variant of the key.
                bool isFirstShow = beHitPos == 0;
                bool isLocal;
                // deathIndex 1 selects the knockdown keys and 2 the killed keys. Any other value
                // is logged and the method returns without showing anything.
                if (deathIndex == 1)
                {
                    isLocal = false;
                }
                else if (deathIndex == 2)
                {
                    isLocal = true;
                }
                else
                {
                    Debug.LogError(deathIndex);
                    return;
                }
                string key;
                if (isLocal)
                {
                    // Template 70101 uses the boom key for a kill; in the knockdown branch it maps
                    // to the plain knockdown key.
                    key = way == 70101 ? "killInfo_killed_boom" : (isFirstShow ? "killInfo_killed_headshot" : "killInfo_killed");
                    strReason = NConfig.Helper.Language(key, NConfig.Helper.Language(killerName), NConfig.Helper.Language(weaponTemplate.Name), NConfig.Helper.Language(localName));
                }
                else
                {
                    key = way == 70101 ? "killInfo_knockdown" : (isFirstShow ? "killInfo_knockdown_headshot" : "killInfo_knockdown");
                    strReason = NConfig.Helper.Language(key, NConfig.Helper.Language(killerName), NConfig.Helper.Language(weaponTemplate.Name), NConfig.Helper.Language(localName));
                }
            }
            else if (way == 0)
            {
                if (deathIndex == 1)
                {
                    strReason = NConfig.Helper.Language("killInfo02", NConfig.Helper.Language(localName));
                }
                else
                {
                    strReason = NConfig.Helper.Language("killInfo01", NConfig.Helper.Language(localName));
                }
            }
            else if (way == 3)
            {
                if (deathIndex == 1)
                {
                    strReason = NConfig.Helper.Language("killBombInfo01", NConfig.Helper.Language(localName));
                }
                else
                {
                    strReason = NConfig.Helper.Language("killBombInfo02", NConfig.Helper.Language(localName));
                }
            }
            else if (way == 4)
            {
                strReason = NConfig.Helper.Language("KillUnKnowInfo", NConfig.Helper.Language(localName));
            }

            showKillInfo(strReason);
            WelvoLor.LogManager.LogDebug(strReason);

            // For a kill (deathIndex 2), KillNum rises when the local player's name matches
            // killerName. KDInfo is raised after every message that is shown.
            if (deathIndex == 2)
            {
                var sceneObj = NFramework.NetworkManager.GameClient.GetSceneObj(NBattle.SceneObjectManager.LocalPlayerIdent.ToString());

                if (sceneObj.QueryProp(NConst.RoleProperty.Name).GetString() == killerName)
                {
                    NBattle.BattleInfo.KillNum++;
                }
            }

            NEventSystem.UI.Trigger(EventKeyUI.KDInfo);
        }
    }
}
