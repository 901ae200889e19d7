extern alias server;
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using FairyGUI;
using NBattle;
using NFramework;
using UnityEngine;
using Xunit;
using static NConst.RoleProperty;

/// <summary>
/// The battle around the player (jobs 25-31): the circle and the maps, the supply drop, knock-down and death, the game
/// over, the server's bot, the team mate that walks with the player, and the team voice. In team modes with auto-fill
/// the stand-in server adds mates beside the player; a bot stands 30 m north and shoots the player's team within 20 m.
/// </summary>
[Collection("Game")]
public class BattleWorldTests
{
    /// <summary>A server whose plane takes off after the given seconds.</summary>
    static server::GameServer.Server Server(int planeSeconds = 600)
    {
        var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0) { BattleStartSeconds = planeSeconds };
        gameServer.Start();
        return gameServer;
    }

    /// <summary>The lobby, the team mode picked in its box (with auto-fill for a team), then start: the battle HUD is up.</summary>
    static NUIExport.hudBattlePVP1.UI_main EnterBattle(server::GameServer.Server gameServer, string account, string mode = "GAME_TYPE_SINGLE")
    {
        Boot.Home(gameServer, account);
        Assert.True(mode == "GAME_TYPE_SINGLE" || Stage.inst.Click(Boot.Window<UIhudHomematching>().mainComp.m_autoMatch));
        return Boot.Battle(mode);
    }

    /// <summary>Holds the move stick forward (north, toward the bot) until done.</summary>
    static void Walk(NUIExport.hudBattlePVP1.UI_main hud, Func<bool> done)
    {
        Assert.True(Stage.inst.TouchBegin(hud.m_leftJoystick));
        Stage.inst.TouchMove(0, -60);
        Assert.True(Boot.Until(done, 20f));
        Stage.inst.TouchEnd();
    }

    /// <summary>
    /// YMTalkManager keeps the voice objects of a program start in statics: an earlier start in this test process left
    /// its ones there (the screens it left use them as they go), and the battle it did not end left the join flag down.
    /// </summary>
    static void FreshVoice()
    {
        GRoot.inst.RemoveChildren(0, -1, true);
        BindingFlags statics = BindingFlags.NonPublic | BindingFlags.Static;
        ((IDictionary)typeof(YMTalkManager).GetField("YmTalkDict", statics).GetValue(null)).Clear();
        typeof(YMTalkManager).GetField("ymRealTimeSpeech", statics).SetValue(null, null);
        YMTalkManager.m_InitYMTalk = true;
    }

    [Fact]
    public void PoisonCircleCountsDownOnBothMapsTakesAMarkGuidesTheJumperToTheSafeZoneAndKillsItOutside()
    {
        using (var gameServer = Server(2))
        {
            var hud = EnterBattle(gameServer, "circle");
            Assert.True(Boot.Until(() => hud.m_circleBar.m_time.visible && hud.m_miniMap.m_circleWhite.visible));
            Assert.Matches("^0[12]:[0-5][0-9]$", hud.m_circleBar.m_time.text);
            Assert.Equal(1024f, BattleInfo.DangerCircle.world_radius);
            Assert.Equal(400f, BattleInfo.SecurityCircle.world_radius);

            Assert.True(Stage.inst.Click(hud.m_miniMap));
            Assert.Equal("打开大地图", hud.m_C_maxMap.selectedPage);
            Assert.True(hud.m_map.m_map.m_circleBlue.visible && hud.m_map.m_map.m_circleWhite.visible);
            Assert.True(Stage.inst.Click(hud.m_map.m_map.m_holder));
            Assert.True(BattleInfo.LocalPlayerMember.isMapSign);
            Assert.Contains(hud.m_map.m_map.GetChildren(), c => c is NUIExport.hudBattlePVP1.UI_tagBtn && c.visible);
            Assert.True(Stage.inst.Click(hud.m_closeMap));
            Assert.Equal("关闭大地图", hud.m_C_maxMap.selectedPage);

            // Out of the plane far south of the next safe zone: the guide shows the way.
            Assert.True(Boot.Until(() => hud.m_C_Parachute.selectedIndex == 1));
            Assert.True(Stage.inst.Click(hud.m_ParachuteBtn));
            Assert.True(Boot.Until(() => hud.m_clrcledis.visible));
            Assert.Matches("^[0-9]+m$", hud.m_clrcledis.text);

            // Outside the zone Hp falls each second until the zone kills the player: the kill feed says so.
            SceneObjectCharacter me = SceneObjectManager.LocalPlayer;
            Assert.True(Boot.Until(() => BattleInfo.HP == 90, 15f));
            Assert.True(Boot.Until(() => BattleInfo.HP == 80));
            Assert.True(Boot.Until(() => me.dead == EDead.DEAD_STATE_REAL_DEAD, 15f));
            Assert.True(Boot.Until(() => hud.m_DeathMessageList.numChildren > 0));
            Assert.Equal(me.Ident.ToULong() + " was killed.", ((NUIExport.hudBattlePVP1.UI_DeathMessage)hud.m_DeathMessageList.GetChildAt(0)).m_content.text);
        }
    }

    [Fact]
    public void SupplyPlaneFliesEastDropsABoxThatLandsByThePlayerShowsOnTheMapsAndGivesItsItems()
    {
        using (var gameServer = Server())
        {
            var hud = EnterBattle(gameServer, "supply");
            SceneObjectSupplyPlane plane = null;
            Assert.True(Boot.Until(() => (plane = UnityEngine.Object.FindObjectOfType<SceneObjectSupplyPlane>()) != null));
            Vector3 from = plane.transform.position;
            SceneObjectSupplyBox box = null;
            Assert.True(Boot.Until(() => (box = UnityEngine.Object.FindObjectOfType<SceneObjectSupplyBox>()) != null && box.FogFlag.activeSelf));
            Assert.True(plane.transform.position.x > from.x + 100f);
            Assert.Equal(from.z, plane.transform.position.z, 1);
            Assert.False(box.IsFall);
            Assert.False(box.Umbrella.activeSelf);
            SceneObjectCharacter me = SceneObjectManager.LocalPlayer;
            Assert.InRange(Vector3.Distance(box.transform.position, me.transform.position), 1f, 10f);
            string icon = hud.m_miniMap.m_supplybox_s.resourceURL;
            Assert.Contains(hud.m_miniMap.GetChildren(), c => c.resourceURL == icon && c.visible);
            Assert.Contains(hud.m_map.m_map.GetChildren(), c => c.resourceURL == hud.m_map.m_map.m_supplybox_b.resourceURL && c.visible);

            // East beside the box, then north up to it: the bag shows the airdrop and what it holds; the med kit goes into the bag.
            Assert.True(Stage.inst.TouchBegin(hud.m_leftJoystick));
            Stage.inst.TouchMove(60, -40);
            Assert.True(Boot.Until(() => me.transform.position.x > box.transform.position.x));
            Stage.inst.TouchMove(-60, -20);
            Assert.True(Boot.Until(() => BattleInfo.GetInteractiveBoxs().ContainsKey(box.Ident)));
            Stage.inst.TouchEnd();
            Assert.True(Stage.inst.Click(hud.m_backpackBtn));
            UIfuncBag bag = null;
            Assert.True(Boot.Until(() => (bag = Boot.Window<UIfuncBag>()) != null && bag.mainComp != null));
            var list = bag.mainComp.m_pickupItems;
            Assert.Contains(list.GetChildren().OfType<NUIExport.funcBag.UI_pickupItemsTitle>(), t => t.m_title.text == "Airdrop");
            var items = list.GetChildren().OfType<NUIInternal.UI_nearbyitemsinfo>().Where(i => i.m_boxID == box.Ident).ToArray();
            Assert.Equal(new[] { 30304, 60401, 60101 }, items.Select(i => i.m_templateID));
            Assert.True(Stage.inst.Click(items[1]));
            Assert.True(Boot.Until(() => BattleInfo.GetItemCount(60401) == 1));
            Assert.True(Boot.Until(() => list.GetChildren().OfType<NUIInternal.UI_nearbyitemsinfo>().Count(i => i.m_boxID == box.Ident) == 2));
        }
    }

    [Fact]
    public void KnockedDownRevivedByTheMateKilledThenWatchingTheMateAndBackToTheLobby()
    {
        using (var gameServer = Server())
        {
            var hud = EnterBattle(gameServer, "knocked", "GAME_TYPE_DOUBLE");
            SceneObjectCharacter me = SceneObjectManager.LocalPlayer;
            Walk(hud, () => me.transform.position.z > 12f);
            Assert.True(Boot.Until(() => me.dead == EDead.DEAD_STATE_DYING));
            Assert.Equal(AnimationType.Dying, me.M_Animationtype);
            Assert.True(BattleInfo.LocalPlayerMember.IsDying);

            // The mate kneels by the player: the revive time runs, then the player stands.
            Assert.True(Boot.Until(() => hud.m_timer.visible));
            Assert.True(Boot.Until(() => me.dead == EDead.DEAD_STATE_LIVE));
            Assert.True(Boot.Until(() => me.dead == EDead.DEAD_STATE_REAL_DEAD));
            Assert.False(hud.m_leftJoystick.visible);

            // After the death camera, the HUD watches the mate.
            Assert.True(Boot.Until(() => hud.m_guanzhan.selectedPage == "appar"));
            Assert.Equal("Mate1", BattleInfo.WatchPlayerMember.memberName);
            Assert.Equal("Mate1", hud.m_name_change.text);
            Assert.True(Stage.inst.Click(hud.m_bake_hall));
            Assert.True(Boot.Until(() => Boot.Window<UIhudHomematching>() != null));
        }
    }

    [Fact]
    public void GameOverShowsRankKillsAndTheTeamAddsTheMateAsFriendAndCountsBackToTheLobby()
    {
        using (var gameServer = Server())
        {
            var hud = EnterBattle(gameServer, "gameover", "GAME_TYPE_DOUBLE");
            Walk(hud, () => SceneObjectManager.LocalPlayer.transform.position.z > 14f);
            UIGameover over = null;
            Assert.True(Boot.Until(() => (over = Boot.Window<UIGameover>()) != null && over.visible, 30f));
            // The bot and the rival outlive the team: third of four players.
            Assert.Equal("Rank #3", over.mainComp.m_rank.text);
            Assert.Equal("4 players", over.mainComp.m_rankInfo.text);
            var rows = over.mainComp.m_customor_list.GetChildren().Cast<NUIExport.UIGameover_new.UI_customor>().ToArray();
            Assert.Equal(new[] { "gameover", "Mate1" }, rows.Select(r => r.m_tplayerName.text));
            Assert.Equal(new[] { "0", "0" }, rows.Select(r => r.m_tkill_player.text));
            Assert.False(rows[0].m_addFriendBtn.visible);
            Assert.True(Stage.inst.Click(rows[1].m_addFriendBtn));
            Assert.Equal(1, rows[1].m_button_color.selectedIndex);

            string start = over.mainComp.m_returnBtn.m_countDown.text;
            Assert.True(Boot.Until(() => over.mainComp.m_returnBtn.m_countDown.text != start));
            Assert.True(Boot.Until(() => Boot.Window<UIhudHomematching>() != null, 20f));
        }
    }

    [Fact]
    public void TheServersBotTurnsOnThePlayerFiresAndKillsIt()
    {
        using (var gameServer = Server())
        {
            var hud = EnterBattle(gameServer, "botfire");
            SceneObjectCharacter me = SceneObjectManager.LocalPlayer;
            SceneObjectCharacter bot = SceneObjectManager.AllSceneCharacter.Values.Single(c => c.IsAI);
            Assert.Equal("Bot", bot.RoleName);
            Walk(hud, () => me.transform.position.z > 12f);
            Assert.True(Boot.Until(() => BattleInfo.HP < 100));
            // Turned south to the player, its bullet out of its gun.
            Assert.True(Boot.Until(() => Mathf.Abs(bot.transform.eulerAngles.y - 180f) < 10f));
            Assert.True(Boot.Until(() => UnityEngine.Object.FindObjectsOfType<SceneObjectBullet>().Any(b => b.shooter == bot.Ident)));
            Assert.True(Boot.Until(() => me.dead == EDead.DEAD_STATE_REAL_DEAD));
            Assert.Equal(bot.Ident, BattleInfo.KillerID);
            // The killer camera, then the game over.
            Assert.True(Boot.Until(() => Boot.Window<UIGameover>() != null && Boot.Window<UIGameover>().visible));
        }
    }

    [Fact]
    public void TheMateTracesThePlayersUploadedMoves()
    {
        using (var gameServer = Server())
        {
            var hud = EnterBattle(gameServer, "walker", "GAME_TYPE_DOUBLE");
            SceneObjectCharacter me = SceneObjectManager.LocalPlayer;
            SceneObjectCharacter mate = SceneObjectManager.GetCharacterByRoleName("Mate1");
            Vector3 start = mate.transform.position;
            Walk(hud, () => me.transform.position.z > 8f);
            Assert.True(Boot.Until(() => mate.transform.position.z > 5f));
            Boot.Until(() => false, 0.5f);
            Assert.InRange(mate.transform.position.x - me.transform.position.x, -2.5f, -1.5f);
            Assert.InRange(mate.transform.position.z - me.transform.position.z, -2.5f, -1.5f);
            Assert.Equal(start.x, mate.transform.position.x, 1);
        }
    }

    /// <summary>
    /// The leader is a second client speaking the protocol (the program keeps statics: one runs in a process); its
    /// matching takes the member, this program, into the same battle.
    /// </summary>
    [Fact]
    public void TheLeadersMatchingTakesTheTeamIntoOneBattleWhereEachSeesTheOtherMove()
    {
        using (var gameServer = Server())
        {
            Boot.Home(gameServer, "member");
            Peer lead = Peer.Join(gameServer, "lead");
            Boot.NoExceptions(() =>
            {
                lead.Custom(500, (int)NConst.CustomMsg.REQUESTTYPE.REQUESTTYPE_INVITE_CREATE_TEAM, "member");
                NUIInternal.UIMessageBox invite = null;
                Assert.True(Boot.Until(() => (invite = GRoot.inst.GetChildren().OfType<Window>().Select(w => w.contentPane).OfType<NUIInternal.UIMessageBox>().LastOrDefault()) != null));
                Assert.True(Stage.inst.Click(invite.m_btnOk));
                Assert.True(Boot.Until(() => TeamModule.CurrentPlayer.GetMatchingMemberCount() == 2));
                // As the leader's lobby does, the team gets its mode; the member's follows.
                lead.Custom(400, (int)NConst.emTeamSubMsg.TEAM_SUB_C_MSG_TARGET, (int)TeamModule.TeamMode.Double);
                Assert.True(Boot.Until(() => Boot.Window<UIhudHomematching>().mainComp.m_teamModelChoose.value == "GAME_TYPE_DOUBLE"));

                lead.Custom(512, (int)NConst.CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE.ESubProtocol.CLIENT_CUSTOMMSG_BEGIN_MATCHING,
                    (int)NConst.CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE.EBeginMatchingParams.GAME_TYPE_DOUBLE, 0);
                Assert.True(Boot.Until(() => Boot.Window<UIHudBattlePVP1>() != null && Boot.Window<UIHudBattlePVP1>().mainComp != null && SceneObjectManager.LocalPlayer != null, 20f));
                var hud = Boot.Window<UIHudBattlePVP1>().mainComp;
                SceneObjectCharacter leader = SceneObjectManager.GetCharacterByRoleName("lead");
                Assert.Equal(new[] { "lead", "member" }, hud.m_team_infor.GetChildren().OfType<NUIExport.hudBattlePVP1.UI_team_blood>().Select(i => i.m_name_infor.text));

                lead.Move(0f, 0f, 6f);
                Assert.True(Boot.Until(() => leader.transform.position.z > 5f));
                Walk(hud, () => lead.Moved == SceneObjectManager.LocalPlayer.Ident.ToString());
            });
        }
    }

    [Fact]
    public void TeamVoiceJoinsTheTeamRoomMutesShowsWhoSpeaksAndLeavesAtTheEnd()
    {
        using (var gameServer = Server())
        {
            FreshVoice();
            var hud = EnterBattle(gameServer, "voice", "GAME_TYPE_DOUBLE");
            YMRealTimeSpeech voice = YMTalkManager.m_ymRealTimeSpeech;
            Assert.True(Boot.Until(() => voice.IsJoin));
            Assert.True(hud.m_mic.visible && hud.m_speaker.visible);
            YouMe.YouMeVoiceAPI sdk = YouMe.YouMeVoiceAPI.GetInstance();
            bool micMuted = sdk.GetMicrophoneMute();
            Assert.True(Stage.inst.Click(hud.m_mic));
            Assert.NotEqual(micMuted, sdk.GetMicrophoneMute());
            bool speakerMuted = sdk.GetSpeakerMute();
            Assert.True(Stage.inst.Click(hud.m_speaker));
            Assert.NotEqual(speakerMuted, sdk.GetSpeakerMute());

            // The mate speaks: its sign in the team list lights up, then goes out.
            var mateItem = hud.m_team_infor.GetChildren().OfType<NUIExport.hudBattlePVP1.UI_team_blood>().Single(i => i.m_name_infor.text == "Mate1");
            string mate = SceneObjectManager.GetCharacterByRoleName("Mate1").Ident.ToString();
            sdk.Speak(mate, 60);
            Assert.True(Boot.Until(() => mateItem.m_voice.visible));
            sdk.Speak(mate, 0);
            Assert.True(Boot.Until(() => !mateItem.m_voice.visible));

            Assert.True(Stage.inst.Click(hud.m_bake_hall));
            Assert.True(Boot.Until(() => Boot.Window<UIhudHomematching>() != null));
            Assert.False(voice.IsJoin);
            Assert.True(sdk.GetMicrophoneMute() && sdk.GetSpeakerMute());
        }
    }
}
