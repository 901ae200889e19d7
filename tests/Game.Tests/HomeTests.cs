/*
 * Drives the lobby against a game server run in the test process. Each test starts a server, signs
 * the local client in through Boot.Home, clicks FairyGUI controls through Stage and polls with
 * Boot.Until until the UI or the team state catches up. Other players are Peer components on the
 * game's own network layer, pumped each frame by Update. They send custom messages (500 for
 * requests, 400 for team sub-messages) to set off invitations, friend requests and team changes.
 * Lobby, Me, Dialog and TipShown are read anew on each use, so they reflect the current windows
 * and the current player.
 */
extern alias server;
using System;
using System.Linq;
using FairyGUI;
using NConfig;
using NFramework;
using NUIInternal;
using UnityEngine;
using WelvoLor;
using WelvoLor.Interface;
using Xunit;

[Collection("Game")]
public class HomeTests
{
    /// <summary>
    /// Looked up on each use, so a test never holds a lobby window from an earlier look-up.
    /// </summary>
    static UIhudHomematching Lobby { get { return Boot.Window<UIhudHomematching>(); } }

    /// <summary>
    /// The local player object of the client's current session; its props and records show what the
    /// server has synced so far.
    /// </summary>
    static IGameSceneObj Me { get { return NetworkManager.GameClient.GetCurrentPlayer(); } }

    /// <summary>The dialog of a plain FairyGUI window (the message boxes), or null.</summary>
    static UIMessageBox Dialog { get { return GRoot.inst.GetChildren().OfType<Window>().Select(w => w.contentPane).OfType<UIMessageBox>().LastOrDefault(); } }

    /// <summary>
    /// True while any window's content pane is the basic package's tishi_ani item; the team-leave
    /// test waits for it to appear and then go.
    /// </summary>
    static bool TipShown { get { return GRoot.inst.GetChildren().OfType<Window>().Any(w => w.contentPane.resourceURL == UIPackage.GetItemURL("basic", "tishi_ani")); } }

    [Fact]
    public void FirstRunOffersTheTutorialChoiceThenTheLobbyShowsNameAndGold()
    {
        // The using block disposes the server when the test ends, even when an assert throws.
        using (var s = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            s.Start();
            // Each test signs in with its own account name.
            Boot.Home(s, "homefirst");

            // On a first run the tutorial type ends up as the veteran one, and the lobby shows the
            // new account's name and its starting gold as text.
            Assert.Equal(TeachPlayerType.OldPlayerTeach, TeachManager.CurTeachPlayerType);
            Assert.Equal("homefirst", Lobby.mainComp.m_nameTxt.text);
            Assert.Equal("10000", Lobby.mainComp.m_jinbi.m_goldTxt.text);
        }
    }

    [Fact]
    public void SettingsApplyResetAndReturn()
    {
        using (var s = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            s.Start();
            Boot.Home(s, "homesetup");
            Assert.True(Stage.inst.Click(Lobby.mainComp.m_Setup));
            NUIExport.UISetup.UI_main setup = Boot.Window<UISetup>().mainComp;
            // The debug area of the settings window holds exactly one group.
            Assert.Single(setup.m_Debug.GetChildren().OfType<GGroup>());

            setup.m_alt.m_Slider.value = 80;
            // Setting the slider value from code is followed by an explicit onChanged call, so the
            // window handles the change as it would a drag.
            setup.m_alt.m_Slider.onChanged.Call();
            Assert.True(Stage.inst.Click(setup.m_settingcircle.m_switch));
            Assert.True(Stage.inst.Click(setup.m_btnApply));
            Assert.Equal(80, SettingData.settingData.Alt);
            Assert.False(SettingData.settingData.CircleGuide);
            // Reading SettingData.sav back shows that Apply saved to disk as well as updating the
            // settings in memory.
            Assert.Equal(80, SelleRia.FileTool.ReadJSON<SettingData>("SettingData.sav").Alt);

            Assert.True(Stage.inst.Click(setup.m_btnReset));
            // Reset shows the default of 50 on the alt control; Apply follows to commit it before
            // the window is left.
            Assert.Equal(50, setup.m_alt.Value);
            Assert.True(Stage.inst.Click(setup.m_btnApply));
            Assert.True(Stage.inst.Click(setup.m_btnReturn));
            Assert.Null(Boot.Window<UISetup>());
        }
    }

    [Fact]
    public void FriendsSearchAddDeleteNearbyAndAcceptARequest()
    {
        using (var s = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            s.Start();
            Boot.Home(s, "homefriend");
            // Join returns only after the peer has entered its scene, so pal is online before the
            // friends window opens.
            Peer pal = Peer.Join(s, "pal");
            Assert.True(Stage.inst.Click(Lobby.mainComp.m_haoyou));
            NUIExport.UIFriendship.UI_main friends = Boot.Window<UIFriendship>().mainComp;
            // Reads the names shown in a list: entries in the friend list keep the name in a child
            // called title, entries in the other lists in a child called name.
            Func<GList, string[]> names = list => list.GetChildren().Select(i => i.asCom.GetChild(list == friends.m_myFriendList ? "title" : "name").text).ToArray();

            Assert.True(Stage.inst.Click(friends.GetChild("tabSearch")));
            // The search tab lists pal before anything has been typed into the search box.
            Assert.True(Boot.Until(() => names(friends.m_searchResultList).SequenceEqual(new[] { "pal" })));

            friends.m_text_search.text = "nobody";
            Assert.True(Stage.inst.Click(friends.m_btn_search));
            // An unknown name switches the result controller to its notExist page.
            Assert.True(Boot.Until(() => friends.m_searchResult.selectedPage == "notExist"));
            friends.m_text_search.text = "pal";
            Assert.True(Stage.inst.Click(friends.m_btn_search));
            Assert.True(Boot.Until(() => friends.m_searchResult.selectedPage == "succeed" && friends.m_searchResultList.numChildren == 1));
            // Add sends a friend request; pal's Peer answers every new BeRequestRecord row with a
            // 501 message ending in 1, so it accepts without any UI.
            Assert.True(Stage.inst.Click(friends.m_searchResultList.GetChildAt(0).asCom.GetChild("btnAdd")));
            friends.m_text_search.text = "nobody";
            Assert.True(Stage.inst.Click(friends.m_btn_search));
            Assert.True(Boot.Until(() => friends.m_searchResult.selectedPage == "notExist"));
            // A later search that finds nothing also empties the result list, so the earlier
            // result does not stay behind.
            Assert.Equal(0, friends.m_searchResultList.numChildren);
            Assert.True(Stage.inst.Click(friends.GetChild("tabFriends")));
            Assert.Equal("friends", friends.m_c1.selectedPage);
            Assert.True(Boot.Until(() => names(friends.m_myFriendList).SequenceEqual(new[] { "pal" })));
            // The friendEmpty page is False while the list has entries and True once it is empty.
            Assert.Equal("False", friends.m_friendEmpty.selectedPage);

            Assert.True(Stage.inst.Click(friends.m_myFriendList.GetChildAt(0).asCom.GetChild("btn_delete")));
            // Delete asks for confirmation in a message box, and OK confirms it.
            Assert.True(Stage.inst.Click(Dialog.m_btnOk));
            Assert.True(Boot.Until(() => friends.m_myFriendList.numChildren == 0 && friends.m_friendEmpty.selectedPage == "True"));

            // The request of another player is taken without asking.
            pal.Custom(500, (int)NConst.CustomMsg.REQUESTTYPE.REQUESTTYPE_FRIEND, "homefriend");
            // The local client accepts pal's request without a dialog, so pal appears in the list
            // again.
            Assert.True(Boot.Until(() => names(friends.m_myFriendList).SequenceEqual(new[] { "pal" })));

            // The friend's state follows it out and back in.
            Func<string> state = () => friends.m_myFriendList.GetChildAt(0).asCom.GetController("online").selectedPage;
            // state reads the online controller of the first friend entry, which is pal's.
            Assert.Equal("online", state());
            // Quit shuts the peer's connection and destroys its object, so pal goes offline on the
            // server.
            pal.Quit();
            Assert.True(Boot.Until(() => state() == "offline"));
            // Joining again under the same name takes the login branch that chooses the existing
            // role rather than creating a new one.
            Peer.Join(s, "pal");
            Assert.True(Boot.Until(() => state() == "online"));
        }
    }

    [Fact]
    public void TeamInvitationModeAutoFillAndLeave()
    {
        using (var s = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            s.Start();
            Boot.Home(s, "hometeam");
            NUIExport.hudHomematching.UI_main lobby = Lobby.mainComp;
            lobby.m_teamModelChoose.value = "GAME_TYPE_MULTI";
            lobby.m_teamModelChoose.onChanged.Call();
            // Choosing multi mode and firing onChanged sends the team target to the server; the
            // test waits for the TeamTarget prop to echo Multi.
            Assert.True(Boot.Until(() => Me.QueryPropInt64("TeamTarget") == (long)TeamModule.TeamMode.Multi));

            Peer leader = Peer.Join(s, "lead");
            // The 500 message names the local player as the target of a team invitation; the local
            // client asks in a dialog instead of accepting by itself.
            leader.Custom(500, (int)NConst.CustomMsg.REQUESTTYPE.REQUESTTYPE_INVITE_CREATE_TEAM, "hometeam");
            Assert.True(Boot.Until(() => Dialog != null));
            // The dialog text carries the inviter's name.
            Assert.Equal("lead invites you to a team", Dialog.m_content.text);
            Assert.True(Stage.inst.Click(Dialog.m_btnOk));
            Assert.True(Boot.Until(() => TeamModule.CurrentPlayer.GetMatchingMemberCount() == 2));
            Assert.False(TeamModule.CurrentPlayer.IsLeader);
            // After accepting, the team has two members with lead as leader, so the lobby's
            // isLeaderOrSingle controller is on its False page.
            Assert.Equal("False", lobby.m_isLeaderOrSingle.selectedPage);

            // A member follows the leader's mode and auto-fill.
            leader.Custom(400, (int)NConst.emTeamSubMsg.TEAM_SUB_C_MSG_TARGET, (int)TeamModule.TeamMode.Double);
            leader.Custom(400, (int)NConst.emTeamSubMsg.TEAM_SUB_C_MSG_AUTO_MATCH, 1);
            // The member's mode combo box and auto-match switch follow the leader's two 400
            // messages; TeamMode.Double shows as GAME_TYPE_DOUBLE.
            Assert.True(Boot.Until(() => lobby.m_teamModelChoose.value == "GAME_TYPE_DOUBLE" && lobby.m_autoMatch.selected));
            var panels = lobby.GetChildren().OfType<NUIExport.hudHomematching.UI_name_information>().Where(p => p.visible).ToArray();
            // OrderBy sorts false before true, so lead comes first whatever order the lobby uses:
            // {hometeam, lead} becomes {lead, hometeam}.
            Assert.Equal(new[] { "lead", "hometeam" }, panels.Select(p => p.title).OrderBy(n => n != "lead"));

            // Leave is pressed on the local player's own panel, then confirmed in the dialog.
            Assert.True(Stage.inst.Click(panels.Single(p => p.title == "hometeam").GetChild("btnLeave")));
            Assert.True(Stage.inst.Click(Dialog.m_btnOk));
            // The tip is checked right after the click, before any frame is waited on; it has to
            // go away later.
            Assert.True(TipShown);
            // Once the player has left, it has no team and no team panel is visible.
            Assert.True(Boot.Until(() => !TeamModule.CurrentPlayer.HasTeam() && !lobby.GetChildren().OfType<NUIExport.hudHomematching.UI_name_information>().Any(p => p.visible)));
            Assert.True(Boot.Until(() => !TipShown));
            // Alone again, the player shows as leader-or-single.
            Assert.Equal("True", lobby.m_isLeaderOrSingle.selectedPage);
        }
    }

    [Fact]
    public void TheLeaderKicksAMember()
    {
        using (var s = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            s.Start();
            Boot.Home(s, "homekick");
            Peer first = Peer.Join(s, "first"), other = Peer.Join(s, "other");
            // first invites the local player, who accepts in the dialog; first then invites other,
            // whose Peer accepts by itself, making three members.
            first.Custom(500, (int)NConst.CustomMsg.REQUESTTYPE.REQUESTTYPE_INVITE_CREATE_TEAM, "homekick");
            Assert.True(Boot.Until(() => Dialog != null));
            Assert.True(Stage.inst.Click(Dialog.m_btnOk));
            first.Custom(500, (int)NConst.CustomMsg.REQUESTTYPE.REQUESTTYPE_INVITE_TEAM, "other");
            Assert.True(Boot.Until(() => TeamModule.CurrentPlayer.GetMatchingMemberCount() == 3));
            // The leader goes: the next member leads.
            first.Custom(400, (int)NConst.emTeamSubMsg.TEAM_SUB_C_MSG_LEAVE);
            // The local player joined before other, so it takes the lead of the two who remain.
            Assert.True(Boot.Until(() => TeamModule.CurrentPlayer.GetMatchingMemberCount() == 2 && TeamModule.CurrentPlayer.IsLeader));

            var panel = Lobby.mainComp.GetChildren().OfType<NUIExport.hudHomematching.UI_name_information>().Single(p => p.visible && p.title == "other");
            Assert.True(Stage.inst.Click(panel.m_btnKick));
            Assert.True(Stage.inst.Click(Dialog.m_btnCancel));
            // After Cancel, a 0.2 s wait on a condition that never holds gives any kick time to
            // arrive before the count is checked.
            Boot.Until(() => false, 0.2f);
            Assert.Equal(2, TeamModule.CurrentPlayer.GetMatchingMemberCount());
            Assert.True(Stage.inst.Click(panel.m_btnKick));
            Assert.True(Stage.inst.Click(Dialog.m_btnOk));
            // Confirming the kick leaves the local player without a team.
            Assert.True(Boot.Until(() => !TeamModule.CurrentPlayer.HasTeam()));
        }
    }

    [Fact]
    public void MatchingShowsTheWaitingWindowAndCancels()
    {
        using (var s = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            s.Start();
            Boot.Home(s, "homematch");
            // pvp1 starts solo matching; the waiting window shows the number of matched players
            // with two digits, 01.
            Assert.True(Stage.inst.Click(Lobby.mainComp.m_pvp1Btn));
            UIMatchingWait wait = Boot.Window<UIMatchingWait>();
            Assert.True(Boot.Until(() => wait.visible && wait.mainComp.m_matchingpeple.text == "01"));
            Assert.Equal("True", Lobby.mainComp.m_isMatching.selectedPage);
            // The second argument is the time allowed, here for the timer to reach two seconds in
            // mm:ss form.
            Assert.True(Boot.Until(() => wait.mainComp.m_matchingtime.text == "00:02", 1.5f));

            Assert.True(Stage.inst.Click(wait.mainComp.m_frame.m_bntClose));
            Assert.True(Boot.Until(() => !wait.visible && Lobby.mainComp.m_isMatching.selectedPage == "False"));
            // Only the matching flag is masked out of GameState; any other state flags may still
            // be set.
            Assert.Equal(0, Me.QueryPropInt("GameState") & (int)NConst.GAME_STATE.GAME_STATE_MATCHING);
        }
    }

    [Fact]
    public void HomeSyncsTheClockAndShowsPingAndLocalTime()
    {
        using (var s = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            s.Start();
            TimeManager.TimestampCorrectWithServer = 3600000;
            // Both values start out wrong, an hour of correction and an RTT of -1, so the asserts
            // can only pass if the home scene's sync rewrites them.
            TimeManager.NetRTT = -1;
            Boot.Home(s, "homeclock");
            // Same machine: the server time equals the local time, less the 10 ms the sync takes off.
            Assert.True(Boot.Until(() => Math.Abs(TimeManager.TimestampCorrectWithServer + 10) < 50));

            var phone = Lobby.mainComp.GetChildren().OfType<NUIExport.basic.UI_timewifiele>().Single();
            // The ping is shown through the wifi icon's controller; the wait holds until its index
            // drops below 4.
            Assert.True(Boot.Until(() => phone.m_c_wifi.selectedIndex < 4));
            // The local time is shown as H:mm, with no leading zero on the hour.
            Assert.Equal(DateTime.Now.ToString("H:mm"), phone.m_inputtime.text);
        }
    }

    [Fact]
    public void AnInvitationIsDeclinedOrLeftToTimeOutThenAcceptedWhenMadeAgain()
    {
        using (var s = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            s.Start();
            Boot.Home(s, "homebox");
            Peer boxer = Peer.Join(s, "boxer");
            boxer.Custom(500, (int)NConst.CustomMsg.REQUESTTYPE.REQUESTTYPE_INVITE_TEAM, "homebox");
            Assert.True(Boot.Until(() => Dialog != null));
            Assert.True(Stage.inst.Click(Dialog.m_btnNo));
            // No closes the dialog at once, with no frame waited on.
            Assert.Null(Dialog);
            Boot.Until(() => false, 0.2f);
            // After a 0.2 s wait the player still has no team, so declining did not make one.
            Assert.False(TeamModule.CurrentPlayer.HasTeam());

            // Unanswered, the dialog goes after its 10 s; the invitation made again is asked again.
            boxer.Custom(500, (int)NConst.CustomMsg.REQUESTTYPE.REQUESTTYPE_INVITE_CREATE_TEAM, "homebox");
            Assert.True(Boot.Until(() => Dialog != null));
            // Up to 12 s is allowed for the dialog's 10 s timeout to close it.
            Assert.True(Boot.Until(() => Dialog == null, 12f));
            boxer.Custom(500, (int)NConst.CustomMsg.REQUESTTYPE.REQUESTTYPE_INVITE_CREATE_TEAM, "homebox");
            Assert.True(Boot.Until(() => Dialog != null));
            Assert.True(Stage.inst.Click(Dialog.m_btnOk));
            Assert.True(Boot.Until(() => TeamModule.CurrentPlayer.GetMatchingMemberCount() == 2));
            // Once accepted, no rows are left in BeRequestRecord, the record each Peer watches for
            // requests.
            Assert.Equal(0, Me.GetRecordRows("BeRequestRecord"));
        }
    }
}

/// <summary>
/// Another player on the game's own network layer, stepped with the frames: it signs in as a Google
/// Play player (no token), creates its role and says yes to every request made of it.
/// </summary>
class Peer : MonoBehaviour, ISockCallee
{
    /// <summary>
    /// The peer's own client network stack, apart from the local client in NetworkManager.
    /// </summary>
    readonly ClientNet m_Net = new ClientNet();
    string m_Name;
    /// <summary>
    /// Turned on when the peer enters its scene; Join waits for it.
    /// </summary>
    bool m_Home;

    /// <summary>The ident of the last role whose move the server passed on.</summary>
    public string Moved;

    public static Peer Join(server::GameServer.Server gameServer, string name)
    {
        // Added as a component so Unity calls Update on it each frame, which pumps its network.
        Peer peer = new GameObject(name).AddComponent<Peer>();
        // It outlives the scenes the program loads.
        DontDestroyOnLoad(peer.gameObject);
        peer.m_Name = name;
        // The peer is passed as the socket callee, so on_connected, on_connect_failed and on_close
        // are called on this instance.
        peer.m_Net.Init(string.Empty, peer);
        IGameReceiver receiver = peer.m_Net.GetGameSock().GetGameReceiver();
        // The callbacks are registered before Connect, so none of the peer's events can arrive
        // before they are set.
        receiver.RegisterCallBack(SocketEvent.E_ON_LOGIN_SUCCEED, args =>
        {
            // A player joining again chooses the role it made.
            if (args.GetInt(0) > 0)
            {
                peer.Send(GlobalClineMsgId.CLIENT_CHOOSE_ROLE, w => w.WriteString(name));
                return;
            }
            // A new role is sent as an int 0, a byte 0, the name and a ushort 0, written in this
            // order.
            peer.Send(GlobalClineMsgId.CLIENT_CREATE_ROLE, w =>
            {
                w.WriteInt32(0);
                w.WriteInt8(0);
                w.WriteString(name);
                w.WriteUInt16(0);
            });
        });
        receiver.RegisterCallBack(SocketEvent.E_ON_ENTRY_SCENE, args =>
        {
            peer.m_Home = true;
            // On entering the scene the peer sends CLIENT_READY with an empty body.
            peer.Send(GlobalClineMsgId.CLIENT_READY, w => { });
        });
        receiver.RegisterCallBack(SocketEvent.E_ON_FPS_CHARACTER_MOVING, args => peer.Moved = args.GetString(0));
        receiver.RegisterCallBack(SocketEvent.E_ON_RECORD_ADD_ROW, args =>
        {
            IGameSceneObj me = peer.m_Net.GetGameClient().GetCurrentPlayer();
            // On each new BeRequestRecord row (its index is argument 2), the peer replies with
            // message 501, carrying column 4 and column 1 of that row and 1 for yes. This is how
            // friend and team requests get accepted with no UI.
            if (args.GetString(1) == "BeRequestRecord")
            {
                peer.Custom(501, me.QueryRecordInt("BeRequestRecord", args.GetInt(2), 4), me.QueryRecordString("BeRequestRecord", args.GetInt(2), 1), 1);
            }
        });
        // The peer connects to the port held in the server's TcpPort.
        peer.m_Net.GetGameSock().Connect("127.0.0.1", gameServer.TcpPort);
        // Join fails the test if the peer never enters its scene within Until's time.
        Assert.True(Boot.Until(() => peer.m_Home));
        return peer;
    }

    void Update()
    {
        // Without this call each frame, no receive callback would run and Join would wait in vain.
        m_Net.Excutue();
    }

    /// <summary>The player quits: its connection closes.</summary>
    public void Quit()
    {
        m_Net.ShutDown(false);
        // The object is destroyed after the shutdown, so Update stops calling into the closed
        // network.
        Destroy(gameObject);
    }

    void Send(int id, Action<StreamByteWriter> body)
    {
        StreamByteWriter w = m_Net.GetGameSock().GetGameSender().GetSender();
        w.WriteInt8(id);
        body(w);
        // Each message is the id as one byte followed by the body, written into the sender's
        // writer and then sent.
        m_Net.GetGameSock().GetGameSender().Send(w);
    }

    public void Custom(params object[] values)
    {
        VarList args = VarList.Alloc();
        foreach (object v in values)
        {
            // An int becomes an int entry; any other value is cast to string, so a value of
            // another type throws InvalidCastException before anything is sent.
            if (v is int) args.AddInt((int)v);
            else args.AddString((string)v);
        }
        Send(GlobalClineMsgId.CLIENT_CUSTOM, w => w.AddMsgVarList(ref args));
        // The list is collected only after the send has written it.
        args.Collect();
    }

    /// <summary>A movement upload (Sync2 Full): the position; eye, speed and status 0.</summary>
    public void Move(float x, float y, float z)
    {
        Send((int)NetGameConstDefine.EGameMsg.EGameMsg_Client_Sync2_Full, w =>
        {
            // Written in this order: a ushort 1, the three coordinates, four ushort zeros and a
            // uint 0.
            w.WriteUInt16(1);
            w.WriteFloat(x);
            w.WriteFloat(y);
            w.WriteFloat(z);
            for (int i = 0; i < 4; ++i)
            {
                w.WriteUInt16(0);
            }
            w.WriteUInt32(0);
        });
    }

    public bool on_connected(string addr, int port)
    {
        // The login goes out from the connect callback, as soon as the socket is up; of its
        // fields, only the account name varies.
        Send(GlobalClineMsgId.CLIENT_LOGIN, w =>
        {
            w.WriteInt32(825241648);
            w.WriteString(m_Name);
            w.WriteString(string.Empty);
            w.WriteString(string.Empty);
            w.WriteInt32(2);
            w.WriteString(string.Empty);
            w.WriteString(string.Empty);
            w.WriteString("1");
        });
        // Returning true from each socket callback lets the network layer carry on.
        return true;
    }

    public bool on_connect_failed(string addr, int port) { return true; }

    public bool on_close() { return true; }
}
