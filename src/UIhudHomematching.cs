/*
 * Runs the home-screen matching HUD: player name, gold, phone status, a start-match button with a
 * particle effect, and a team lobby whose name panels follow lobby spawn points. OnInit wires the
 * buttons and subscribes to UI and network events, player property changes, the MatchingWait
 * message, game record changes and invite requests. Most of these paths end in RefreshMatching,
 * RefreshTeamMode or RefreshTeamUIAll. Those methods read the current player's GameState, team
 * properties and member list, then set controller pages and position member panels. A scene-entry
 * socket event sets inTransit, which from then on forces the matching display on. OnDisposed
 * removes the listeners that OnInit and RegisterEvents added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FairyGUI;
using NBattle;
using NFramework;
using UImatchingwait = NUIExport.UImatchingwait;
using UnityEngine;
using NConfig;
using static NConst;
using static NConst.CustomMsg;
using static NConst.CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE;
using NEventSystem;
using NNetLogic;
using WelvoLor;
using WelvoLor.GameReceiver;
using WelvoLor.Interface;
using NUIExport;
using NUIExport.hudHomematching;
using NUIExport.UImatchingwait;
using NUIExport.UISetup;
using NUIInternal;

/// <summary>
/// Scene-scoped window over the hudHomematching UI_main component. The constructor registers the
/// hudHomematching package with the same scene scope as the window.
/// </summary>
public class UIhudHomematching : UIWindowTemplate<UIhudHomematching, NUIExport.hudHomematching.UI_main>
{
    public UIhudHomematching() : base(NUIExport.hudHomematching.UI_main.CreateInstance, ELifeScope.Scene)
    {
        NFramework.UIManager.AddPackage("hudHomematching", ELifeScope.Scene);
    }

    /// <summary>
    /// Created in OnInit around a timewifiele child of mainComp, started there, and disposed in
    /// OnDisposed.
    /// </summary>
    private NUIInternal.UI_PhoneState ui_PhoneState;
    /// <summary>
    /// Wrapper for the start-button particle effect, assigned once in OnInit.
    /// </summary>
    private UIWrapperEffect we;

    protected override void OnInit()
    {
        base.OnInit();

        // init events
        NEventSystem.UI.AddListener(OnEvent);
        NEventSystem.Net.AddListener(OnEvent);
        // Kept in a field so OnDisposed detaches the handler from the same object it was attached
        // to.
        _event_currentPlayer = NetworkManager.GameClient.GetCurrentPlayer();
        _event_currentPlayer.PropChanged += CurrentPlayer_PropChanged;

        // RegisterEvents performs the first full team refresh, which creates memberPanels;
        // RefreshMatching_Transit iterates that list.
        RegisterEvents();
        InitButtonAudio();
        // Any MatchingWait message reruns RefreshMatching; the message payload is not read.
        MessageCenter.AddMsgListener("MatchingWait", OnMatchingTopWindowCloseEvent);

        // UI&script init
        mainComp.m_Setup.onClick.Set((() =>
        {
            UIManager.ShowWindow(UIWindowTemplate<UISetup, NUIExport.UISetup.UI_main>.CreateInstance(),
                UIManager.EWindowShowType.Show);
        }));
        mainComp.m_haoyou.onClick.Set((() =>
        {
            UIManager.ShowWindow(UIWindowTemplate<UIFriendship, NUIExport.UIFriendship.UI_main>.CreateInstance(),
            UIManager.EWindowShowType.Show);
        }));

        //绘制开始按钮的特效
        //预加载
        GameObject ps = Resources.Load<GameObject>("Prefab/Effects/jiemian_output/kaishiyouxi_02");
        //实例化预制体
        GameObject pt = GameObject.Instantiate(ps);
        //设置按钮特效
        we = SettingPvp1BtnEffect(pt, mainComp.m_pvp1Btn);

        // The combo box value text is parsed as an EBeginMatchingParams member name, and
        // Enum.Parse throws if the text matches no member.
        mainComp.m_pvp1Btn.onClick.Set((() =>
                {
                    string sValue = mainComp.m_teamModelChoose.value;
                    EBeginMatchingParams mValue = (EBeginMatchingParams)Enum.Parse(typeof(EBeginMatchingParams), sValue);

                    // The -1 match model matches neither case in EnterGameModel's switch; the
                    // auto-match toggle state is passed as the system auto-match flag.
                    EnterGameModel(mValue, -1, mainComp.m_autoMatch.selected);
                }));
        RefreshName();
        RefreshGoldMsg();
        ui_PhoneState = new NUIInternal.UI_PhoneState((NUIExport.basic.UI_timewifiele)mainComp.AddChild(NUIExport.basic.UI_timewifiele.CreateInstance()));
        ui_PhoneState.StartShowPhoneState();
    }



    //设置动画效果
    private UIWrapperEffect SettingPvp1BtnEffect(GameObject effect, GButton gButton)
    {
        if (effect == null)
        {
            return null;
        }
        effect.transform.localScale = new Vector3(72, 72, 0);
        UIWrapperEffect uiEffect = new UIWrapperEffect(gButton.asCom);
        FairyGUI.GoWrapper goWrapper = uiEffect.SetGameObjectToGoWrapper(effect);
        var wid = gButton.size.x;
        var heg = gButton.size.y;
        goWrapper.SetSize(wid, heg);
        goWrapper.SetXY(0, 0);

        return uiEffect;
    }


    /// <summary>
    /// Gives each listed button the same Alt_Set clip from the hudHomematching package; the as cast
    /// leaves a button's sound null if the asset is not an AudioClip.
    /// </summary>
    private void InitButtonAudio()
    {
        mainComp.m_Setup.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHomematching", "Alt_Set")) as AudioClip;
        mainComp.m_chengjiu.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHomematching", "Alt_Set")) as AudioClip;
        mainComp.m_mail.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHomematching", "Alt_Set")) as AudioClip;
        mainComp.m_huodong.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHomematching", "Alt_Set")) as AudioClip;
        mainComp.m_gonggao.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHomematching", "Alt_Set")) as AudioClip;
        mainComp.m_zuanshi.m_addbtn.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHomematching", "Alt_Set")) as AudioClip;
        mainComp.m_haoyou.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHomematching", "Alt_Set")) as AudioClip;
        mainComp.m_rangking.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHomematching", "Alt_Set")) as AudioClip;
        mainComp.m_pvp1Btn.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHomematching", "Alt_Set")) as AudioClip;
    }

    /// <summary>
    /// Whatever matchModel is, the start-match request is sent with matchType and the auto-match
    /// flag.
    /// </summary>
    private void EnterGameModel(EBeginMatchingParams matchType, int matchModel, bool isSystemAutoMatch)
    {
        switch (matchModel)
        {
            case 0:
                break;
            case 1:
                break;
        }
        MsgCloneScene.RequestStartMatch(matchType, isSystemAutoMatch);
    }
    private void OnMatchingTopWindowCloseEvent(KeyValuesUpdate dv)
    {
        RefreshMatching();
    }
    private void EnterMatchingWaitWindow()
    {
        RefreshMatching();
    }

    private void RefreshName()
    {
        mainComp.m_nameTxt.text = BattleInfo.GetLocalPlayerName();
    }
    private void RefreshGoldMsg()
    {
        string value = BattleInfo.GetGoldValue().ToString();
        mainComp.m_jinbi.m_goldTxt.text = value;
    }
    /// <summary>
    /// Gold is re-read on every show, and the time scale is reset to 1 so a pause or slowdown set
    /// elsewhere does not carry into this window.
    /// </summary>
    protected override void OnShown()
    {
        base.OnShown();
        RefreshGoldMsg();
        Time.timeScale = 1;
    }

    protected override void OnUpdate()
    {
    }

    /// <summary>
    /// Removes the listeners added in OnInit and RegisterEvents; matchingWindow is created lazily
    /// and may still be null here.
    /// </summary>
    protected override void OnDisposed()
    {
        base.OnDisposed();

        // unregister events
        NEventSystem.UI.DelListener(OnEvent);
        NEventSystem.Net.DelListener(OnEvent);
        MessageCenter.RemoveMsgListener("MatchingWait", OnMatchingTopWindowCloseEvent);
        _event_currentPlayer.PropChanged -= CurrentPlayer_PropChanged;

        UnRegisterEvents();
        ui_PhoneState.Dispose();

        if (matchingWindow != null) {
            matchingWindow.Dispose();
        }
    }

    /// <summary>
    /// Reacts only to the socket scene-entry event. inTransit is assigned nowhere else in this
    /// class, so after this event every RefreshMatching call takes the transit path.
    /// </summary>
    private void OnEvent(EventKey key, params object[] event_data)
    {
        if (key == EventKeyNet.SocketEvent)
        {
            // event_data[0] must be a SocketEventArg, or the cast throws.
            SocketEventArg arg = (SocketEventArg)event_data[0];
            SocketEvent eventType = arg.e;
            VarList args = arg.args;

            if (eventType == SocketEvent.E_ON_ENTRY_SCENE)
            {
                inTransit = true;
                RefreshMatching_Transit();
            }
        }
    }

    /// <summary>
    /// GameState is also handled by CurrentPlayer_PropChanged2 on the current player, so one
    /// GameState change triggers both this RefreshMatching and a RefreshTeamUIAll.
    /// </summary>
    private void CurrentPlayer_PropChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "GameState")
        {
            RefreshMatching();
        }
    }

#region Team
    // event currentPlayer
    private IGameSceneObj _event_currentPlayer2;

    // cached widgets
    private UIMatchingWait matchingWindow;
    /// <summary>
    /// Set by the scene-entry socket event; while true, the main and member panels show the
    /// matching page.
    /// </summary>
    private bool inTransit;
    /// <summary>
    /// Index 0 is the template widget from the package, and later entries are clones of it. Either
    /// RefreshTeamMembers method creates the list on first use.
    /// </summary>
    private System.Collections.Generic.List<UI_name_information> memberPanels;

    /// <summary>
    /// Mode properties refresh only the mode selector; GameState, TeamID and LeaderID trigger a
    /// full team refresh.
    /// </summary>
    private void CurrentPlayer_PropChanged2(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        switch (e.PropertyName) {
            case "TeamTarget":
            case "TeamAutoMatch":
                RefreshTeamMode();
                break;
            case "GameState":
                RefreshTeamUIAll();
                break;
            case "TeamID":
            case "LeaderID":
                RefreshTeamUIAll();
                break;
        }
    }

    /// <summary>
    /// Shows matching when GameState has the MATCHING or FIGHTING bit set. For example, a state
    /// with only FIGHTING set gives inMatching true and page "True". Pages are picked by
    /// bool.ToString, so the controller pages must be named "True" and "False".
    /// </summary>
    public void RefreshMatching()
    {
        if (this.inTransit) {
            this.RefreshMatching_Transit();
            return;
        }

        IGameSceneObj me = NetworkManager.GameClient.GetCurrentPlayer();
        GAME_STATE gameState = (GAME_STATE)me.QueryPropInt("GameState");

        bool inMatching = ((gameState & GAME_STATE.GAME_STATE_MATCHING) != 0 ||
                           (gameState & GAME_STATE.GAME_STATE_FIGHTING) != 0);
        inMatching |= this.inTransit;
        LogManager.LogDebug("Team UI/refresh, inTransit: ", this.inTransit);
        this.mainComp.m_isMatching.selectedPage = inMatching.ToString();

        // The wait window is created and shown once, then only its visibility and timer are
        // toggled on later calls.
        if (this.matchingWindow == null) {
            this.matchingWindow = UIWindowTemplate<UIMatchingWait, UImatchingwait.UI_main>.CreateInstance();
            this.matchingWindow.Show();
        }

        if (inMatching) {
            this.matchingWindow.visible = true;
            this.matchingWindow.StartTimer();
        }
        else {
            this.matchingWindow.visible = false;
            this.matchingWindow.StopTimer();
        }

        // Every non-transit refresh ends by updating the member panels.
        this.RefreshTeamMembers();
    }
    /// <summary>
    /// Must only run with inTransit set, or it throws InvalidOperationException. It forces the
    /// matching page on the main component and on every member panel, so memberPanels must already
    /// exist.
    /// </summary>
    private void RefreshMatching_Transit()
    {
        LogManager.LogDebug("Team UI/refresh, inTransit: ", this.inTransit);
        if (!this.inTransit) {
            throw new InvalidOperationException();
        }

        this.mainComp.m_isMatching.selectedPage = true.ToString();
        foreach (var panel in this.memberPanels) {
            panel.m_isMatching.selectedPage = true.ToString();
        }
    }
    /// <summary>
    /// Rebuilds models and panel positions only when the stage model count differs from the member
    /// count, then always relabels. For example, 1 model and 3 members differ, so
    /// RefreshTeamMembers1 runs. With 3 models and 3 members, or at most 1 of each, only
    /// RefreshTeamMembers2 runs.
    /// </summary>
    public void RefreshTeamMembers()
    {
        var spawnPoints = LobbySpawnPoints.Instance;
        int memberCount = TeamModule.CurrentPlayer.GetMatchingMemberCount();
        if (spawnPoints.ModelsInStage <= 1 && memberCount <= 1) {
            this.RefreshTeamMembers2();
            return;
        }

        if (spawnPoints.ModelsInStage != TeamModule.CurrentPlayer.GetMatchingMemberCount()) {
            this.RefreshTeamMembers1();
        }
        this.RefreshTeamMembers2();
    }

    /// <summary>
    /// Pushes the member sequence to the lobby spawn points, then pairs members with the returned
    /// UI points to position panels, creating panels as needed.
    /// </summary>
    private void RefreshTeamMembers1()
    {
        string selfName = BattleInfo.GetLocalPlayerName();
        IEnumerable<TeamModule.MatchingPlayerInfo> memberSequence;
        bool isTeamed = TeamModule.CurrentPlayer.HasTeam();
        if (isTeamed) {
            memberSequence = TeamModule.CurrentPlayer.GetMatchingMembersSorted();
        } else {
            // A player without a team is shown as a single entry carrying only the local name; its
            // other fields keep their defaults.
            memberSequence = Enumerable.Repeat(new TeamModule.MatchingPlayerInfo {Name = selfName}, 1);
        }

        var spawnPoints = LobbySpawnPoints.Instance;
        spawnPoints.RefreshMembers(memberSequence);

        IEnumerable<UnityEngine.Vector3> uiPoints = spawnPoints.GetUIPoints();

        if (this.memberPanels == null) {
            this.memberPanels = new System.Collections.Generic.List<UI_name_information>() {
                this.mainComp.m_memberUITemplate
            };
        }

        int i = 0;
        // Members and points are walked in step, so placement stops at whichever sequence ends
        // first.
        using (var pInfo = memberSequence.GetEnumerator()) {
            using (var uiPoint = uiPoints.GetEnumerator()) {
                while (pInfo.MoveNext() && uiPoint.MoveNext()) {
                    TeamModule.MatchingPlayerInfo pMatchingInfo = pInfo.Current;
                    Vector3 pUiPoint = uiPoint.Current;

                    // i is incremented before use. When it reaches the list count, a clone of the
                    // template is built from its resource URL and added to mainComp at the
                    // template's child index with the template's group. Insert at i == Count is an
                    // append. For example, with only the template present, the first member gives
                    // i = 1 and list [template, clone].
                    ++i;
                    if (i >= this.memberPanels.Count) {
                        var copy = (UI_name_information) UIPackage.CreateObjectFromURL(this.mainComp.m_memberUITemplate.resourceURL);
                        int index = this.mainComp.m_memberUITemplate.parent.GetChildIndex(this.mainComp.m_memberUITemplate);
                        this.mainComp.AddChildAt(copy, index);
                        copy.group = this.mainComp.m_memberUITemplate.group;
                        this.memberPanels.Insert(i, copy);
                    }

                    // Unity screen y grows upward while FairyGUI global y grows downward, hence
                    // the flip. For example, with height 1080, screen y 300 becomes 780 before
                    // conversion to mainComp local space.
                    var viewPoint = UnityEngine.Camera.main.WorldToScreenPoint(pUiPoint);
                    viewPoint.y = UnityEngine.Screen.height - viewPoint.y;
                    var localPoint = this.mainComp.GlobalToLocal(viewPoint);

                    this.memberPanels[i].SetXY(localPoint.x, localPoint.y);
                    this.memberPanels[i].visible = true;
                    this.memberPanels[i].m_btnKick.onClick.Add(OnClickKick);
                    this.memberPanels[i].m_btnLeave.onClick.Add(OnClickLeaveTeam);
                    // The panel's data holds the member's RGuid, which OnClickKick reads back
                    // through the kick button's parent.
                    this.memberPanels[i].data = pMatchingInfo.RGuid;
                }
            }
        }

        // hide remain panels
        for (; i < this.memberPanels.Count; ++i) {
            this.memberPanels[i].visible = false;
        }
    }

    /// <summary>
    /// Relabels and repositions existing panels from index 0 and creates none. With one matching
    /// member or fewer, i stays 0 and the final loop hides every panel, including the template.
    /// </summary>
    private void RefreshTeamMembers2()
    {
        var spawnPoints = LobbySpawnPoints.Instance;
        var points = spawnPoints.GetUIPoints();

        if (this.memberPanels == null) {
            this.memberPanels = new System.Collections.Generic.List<UI_name_information>() {
                this.mainComp.m_memberUITemplate
            };
        }

        int i = 0;
        if (TeamModule.CurrentPlayer.GetMatchingMemberCount() > 1) {
            IGameSceneObj me = NetworkManager.GameClient.GetCurrentPlayer();
            var myName = me.QueryPropString(NConst.RoleProperty.Name);

            var en = TeamModule.CurrentPlayer.GetMatchingMembersSorted().GetEnumerator();
            var enPoint = points.GetEnumerator();
            while (en.MoveNext() && enPoint.MoveNext()) {
                TeamModule.MatchingPlayerInfo member = en.Current;
                UnityEngine.Vector3 uiPoint = enPoint.Current;

                var viewPoint = UnityEngine.Camera.main.WorldToScreenPoint(uiPoint);
                viewPoint.y = UnityEngine.Screen.height - viewPoint.y;
                var localPoint = this.mainComp.GlobalToLocal(viewPoint);

                this.memberPanels[i].SetXY(localPoint.x, localPoint.y);
                this.memberPanels[i].visible = true;
                this.memberPanels[i].m_btnKick.onClick.Add(OnClickKick);
                this.memberPanels[i].m_btnLeave.onClick.Add(OnClickLeaveTeam);

                // isSelf compares names, and isLeader compares this member's RGuid with LeaderID.
                // canViewProperty and isMatching come from the local player, so they are the same
                // on every panel. isPlaying uses this member's own Status.
                bool isSelf = member.Name == BattleInfo.GetLocalPlayerName();
                bool isLeader = member.RGuid == TeamModule.CurrentPlayer.LeaderID;
                bool canViewProperty = TeamModule.CurrentPlayer.IsLeader;
                var gameState = (GAME_STATE) me.QueryPropInt("GameState");
                bool isMatching = (gameState & GAME_STATE.GAME_STATE_MATCHING) != 0;
                bool isPlaying = (member.Status & GAME_STATE.GAME_STATE_FIGHTING) != 0;

                this.memberPanels[i].m_isSelf.selectedPage = isSelf.ToString();
                this.memberPanels[i].m_isLeader.selectedPage = isLeader.ToString();
                this.memberPanels[i].m_selfIsLeader.selectedPage = canViewProperty.ToString();
                this.memberPanels[i].m_isMatching.selectedPage = isMatching.ToString();
                // The Gaming controller shows index 1 only when the member's status has the
                // FIGHTING bit.
                this.memberPanels[i].m_Gaming.selectedIndex = isPlaying ? 1 : 0;
                this.memberPanels[i].title = member.Name;
                this.memberPanels[i].data = member.RGuid;
                ++i;
            }
        }

        // hide remain panels
        for (; i < this.memberPanels.Count; ++i) {
            this.memberPanels[i].visible = false;
        }
    }

    /// <summary>
    /// For a team, raises the selected mode to at least DOUBLE, or MULTI above two members. The
    /// &lt; compares the enum's underlying numbers, so this works only if they rise from single to
    /// double to multi. It then sets the team-full and leader pages and the gray rule for the mode
    /// list. Non-leaders mirror the leader's settings, and leaders push theirs.
    /// </summary>
    private void RefreshTeamMode()
    {
        int count = TeamModule.CurrentPlayer.GetMatchingMemberCount();

        if (TeamModule.CurrentPlayer.HasTeam()) {
            EBeginMatchingParams minMode;
            if (count > 2) {
                minMode = EBeginMatchingParams.GAME_TYPE_MULTI;
            } else {
                minMode = EBeginMatchingParams.GAME_TYPE_DOUBLE;
            }

            var mode = GetUIBeginMatchType();
            LogManager.LogDebugFormat("_mode check: current: {0}, min: {1}", mode, minMode);
            if (mode < minMode) {
                this.SetUIBeginMatchType(minMode);
                mode = minMode;
            }

            // Full means the count exactly fills the mode. For example, 2 members in DOUBLE is
            // full, while 3 in MULTI is not.
            bool isTeamFull = (count == 1 && mode == EBeginMatchingParams.GAME_TYPE_SINGLE ||
                               count == 2 && mode == EBeginMatchingParams.GAME_TYPE_DOUBLE ||
                               count == 4 && mode == EBeginMatchingParams.GAME_TYPE_MULTI);
            this.mainComp.m_teamFull.selectedPage = isTeamFull.ToString();

            bool isAllow = TeamModule.CurrentPlayer.IsLeader;
            this.mainComp.m_isLeaderOrSingle.selectedPage = isAllow.ToString();
        } else {
            this.mainComp.m_isLeaderOrSingle.selectedPage = true.ToString();
            this.mainComp.m_teamFull.selectedPage = false.ToString();
        }

        ((UI_button_choose) this.mainComp.m_teamModelChoose).ItemGrayCondition = (int index) => {
            int[] requires = {1, 2, 4};
            int count2 = TeamModule.CurrentPlayer.GetMatchingMemberCount();
            return count2 > requires[index];
        };

        IGameSceneObj me = NetworkManager.GameClient.GetCurrentPlayer();
        // Team members who are not leader take the auto-match flag from the TeamAutoMatch
        // property, where 1 means on.
        if (TeamModule.CurrentPlayer.HasTeam() && !TeamModule.CurrentPlayer.IsLeader) {
            this.mainComp.m_autoMatch.selected = me.QueryPropInt("TeamAutoMatch") == 1;
        }

        if (TeamModule.CurrentPlayer.HasTeam() && !TeamModule.CurrentPlayer.IsLeader) {
            // An Invalid target leaves the selection unchanged, and a target that maps to NONE
            // falls back to DOUBLE.
            TeamModule.TeamMode mode = (TeamModule.TeamMode) me.QueryPropInt64("TeamTarget");
            if (mode != TeamModule.TeamMode.Invalid) {
                var beginMode = TeamModule.TeamTypeToBeginMatchingParam(mode);
                if (beginMode == EBeginMatchingParams.GAME_TYPE_NONE) {
                    beginMode = EBeginMatchingParams.GAME_TYPE_DOUBLE;
                }
                this.SetUIBeginMatchType(beginMode);
            }
        }

        // The leader pushes the current UI auto-match and mode selections to the team.
        if (TeamModule.CurrentPlayer.HasTeam() && TeamModule.CurrentPlayer.IsLeader) {
            TeamModule.SyncMatchMode(this.mainComp.m_autoMatch.selected, false);

            string sValue = mainComp.m_teamModelChoose.value;
            EBeginMatchingParams mValue = (EBeginMatchingParams) Enum.Parse(
                typeof(EBeginMatchingParams), sValue);
            TeamModule.SyncTeamMode(TeamModule.BeginMatchingParamToTeamType(mValue), false);
        }
    }

    /// <summary>
    /// RefreshMatching itself ends with RefreshTeamMembers, so each full refresh updates member
    /// panels twice.
    /// </summary>
    private void RefreshTeamUIAll()
    {
        this.RefreshTeamMembers();
        this.RefreshTeamMode();
        this.RefreshMatching();
    }

    /// <summary>
    /// Registered on both the teamFull and isLeaderOrSingle controllers. The toggle is grayed and
    /// untouchable for non-leader team members or when the team is full.
    /// </summary>
    private void RefreshAutoMatchButtonGrayed()
    {
        this.mainComp.m_autoMatch.grayed = TeamModule.CurrentPlayer.HasTeam() && !TeamModule.CurrentPlayer.IsLeader ||
                                this.mainComp.m_teamFull.selectedPage == true.ToString();
        this.mainComp.m_autoMatch.touchable = !this.mainComp.m_autoMatch.grayed;
    }

    private void OnClickKick(EventContext ctx)
    {
        // The sender is the panel's kick button, and its parent panel's data must hold a boxed
        // long RGuid or the unboxing throws. First throws if no current member has that RGuid.
        var container = ((GComponent) ctx.sender).parent;
        long rguid = (long) container.data;

        TeamModule.MatchingPlayerInfo info = TeamModule.CurrentPlayer.GetMatchingMembers()
            .First(m => m.RGuid == rguid);
        string targetName = info?.Name;

        UIMessageBox.Confirm(Helper.Language("Team_KickConfirm_title", targetName),
            Helper.Language("Team_KickConfirm_body", targetName),
            () => {
                TeamModule.KickPlayer(rguid);
                UIMessageBox.Tip(Helper.Language("Team_Kick", targetName));
            });
    }

    private void OnClickLeaveTeam(EventContext ctx)
    {
        UIMessageBox.Confirm(Helper.Language("Team_leave_title"),
            Helper.Language("Team_leave_body"),
            () => {
                TeamModule.LeaveTeam();
                UIMessageBox.Tip(Helper.Language("Team_Exit"));
            });
    }

    /// <summary>
    /// Only a leader or a player without a team pushes the selection. For other members,
    /// RefreshTeamMode later overwrites the local choice from TeamTarget.
    /// </summary>
    private void TeamModeChoose_OnChanged(EventContext ctx)
    {
        var comboBox = (GComboBox) ctx.sender;
        if (TeamModule.CurrentPlayer.IsLeader || !TeamModule.CurrentPlayer.HasTeam()) {
            string sValue = comboBox.value;
            EBeginMatchingParams mValue = (EBeginMatchingParams) Enum.Parse(
                typeof(EBeginMatchingParams), sValue);
            TeamModule.SyncTeamMode(TeamModule.BeginMatchingParamToTeamType(mValue), false);
        }
    }

    private void TeamModeChoose_ButtonControllerChanged(EventContext ctx)
    {
        var controller = (Controller) ctx.sender;
        // Mirrors the combo button's "down" page into a separate controller: 1 when down, 0
        // otherwise.
        mainComp.m_teamModelChoose_down.selectedIndex = controller.selectedPage == "down" ? 1 : 0;
    }

    /// <summary>
    /// Same rule as the mode selector: only a leader or a solo player syncs the auto-match flag.
    /// </summary>
    private void AutoMatch_OnChanged(EventContext ctx)
    {
        var button = (GButton) ctx.sender;
        if (TeamModule.CurrentPlayer.IsLeader || !TeamModule.CurrentPlayer.HasTeam()) {
            TeamModule.SyncMatchMode(button.selected, false);
        }
    }

    /// <summary>
    /// Static, so it is shared by every window instance; non-null means an invite dialog is open.
    /// </summary>
    private static UIMessageBox _currentInviteDialog = null;

    /// <summary>
    /// Returns true for both invite types and false for any other request type. While a dialog is
    /// open, further invites return true without a dialog or a callback. OK and No answer the
    /// callback and clear the slot, and a timeout clears it without calling back.
    /// </summary>
    private static bool RequestProcess(RequestModule.Request req, Action<bool> callback)
    {
        switch (req.type) {
            case REQUESTTYPE.REQUESTTYPE_INVITE_CREATE_TEAM:
            case REQUESTTYPE.REQUESTTYPE_INVITE_TEAM: {
                if (_currentInviteDialog != null) {
                    return true;
                }
                UIMessageBox dlg = UIMessageBox.Create("basic", "customer_invite");
                _currentInviteDialog = dlg;
                dlg.m_btnOk.onClick.Add(() => {
                    callback(true);
                    _currentInviteDialog = null;
                });
                dlg.m_btnNo.onClick.Add(() => {
                    callback(false);
                    _currentInviteDialog = null;
                });
                dlg.m_timer.onTimeout.Add(() => {
                    _currentInviteDialog = null;
                });

                dlg.SetContentArgs(req.source);
            }
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Maps the button_choose package item to UI_button_choose so created instances can be cast to
    /// it in RefreshTeamMode.
    /// </summary>
    static UIhudHomematching()
    {
        UIObjectFactory.SetPackageItemExtension("ui://hudHomematching/button_choose", typeof(UI_button_choose));
    }
#endregion

    /// <summary>
    /// Static, so only the first RegisterEvents call in the process forces leaving an existing
    /// team.
    /// </summary>
    private static bool firstTime = true;
    private WelvoLor.Interface.IGameSceneObj _event_currentPlayer;

    /// <summary>
    /// 为了实现玩家 Team 相关信息变动时的响应处理
    /// </summary>
    private void RegisterEvents()
    {
        // A non-leader member starts with the leader's auto-match flag and target mode, with NONE
        // falling back to DOUBLE.
        if (TeamModule.CurrentPlayer.HasTeam() && TeamModule.CurrentPlayer.IsLeader == false) {
            IGameSceneObj me = NetworkManager.GameClient.GetCurrentPlayer();
            mainComp.m_autoMatch.selected = me.QueryPropInt("TeamAutoMatch") == 1;

            TeamModule.TeamMode mode = (TeamModule.TeamMode) me.QueryPropInt64("TeamTarget");
            EBeginMatchingParams beginMode = TeamModule.TeamTypeToBeginMatchingParam(mode);
            if (beginMode == EBeginMatchingParams.GAME_TYPE_NONE) {
                beginMode = EBeginMatchingParams.GAME_TYPE_DOUBLE;
            }
            this.SetUIBeginMatchType(beginMode);
        }

        if (firstTime) {
            if (TeamModule.CurrentPlayer.HasTeam()) {
                TeamModule.LeaveTeam();
            }

            firstTime = false;
        }
        // A team in which only one member is matching is left.
        if (TeamModule.CurrentPlayer.HasTeam() && TeamModule.CurrentPlayer.GetMatchingMemberCount() == 1) {
            TeamModule.LeaveTeam();
        }

        RequestModule.AddRequestProcesser(RequestProcess);
        GameManager.RecordChanged += GameManager_RecordChanged;
        this._event_currentPlayer2 = NetworkManager.GameClient.GetCurrentPlayer();
        this._event_currentPlayer2.PropChanged += this.CurrentPlayer_PropChanged2;

        this.mainComp.m_teamModelChoose.onChanged.Add(TeamModeChoose_OnChanged);
        this.mainComp.m_autoMatch.onChanged.Add(this.AutoMatch_OnChanged);
        this.mainComp.m_teamModelChoose.GetController("button").onChanged.Add(this.TeamModeChoose_ButtonControllerChanged);

        this.mainComp.m_teamFull.onChanged.Add(this.RefreshAutoMatchButtonGrayed);
        this.mainComp.m_isLeaderOrSingle.onChanged.Add(this.RefreshAutoMatchButtonGrayed);

        // RefreshTeamMembers1 runs first so the panel list and model positions exist before the
        // full refresh relabels them.
        this.RefreshTeamMembers1();
        this.RefreshTeamUIAll();
    }

    private void UnRegisterEvents()
    {
        RequestModule.RemoveRequestProcesser(RequestProcess);
        GameManager.RecordChanged -= GameManager_RecordChanged;
        this._event_currentPlayer2.PropChanged -= this.CurrentPlayer_PropChanged2;
    }

    /// <summary>
    /// Only the team_rec and RequestRecord records trigger a full team refresh; other record names
    /// are ignored.
    /// </summary>
    private void GameManager_RecordChanged(SocketEvent eventType, ObjectID id, string recordName, VarList rawArgs)
    {
        switch (recordName) {
            case "team_rec":
            case "RequestRecord":
                RefreshTeamUIAll();
                break;
        }
    }

    /// <summary>
    /// Parses the selector's text as an enum name and throws if it matches no member.
    /// </summary>
    private NConst.CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE.EBeginMatchingParams GetUIBeginMatchType()
    {
        string sValue = mainComp.m_teamModelChoose.value;
        EBeginMatchingParams mValue = (EBeginMatchingParams) Enum.Parse(
            typeof(EBeginMatchingParams), sValue);
        return mValue;
    }

    /// <summary>
    /// Logs only when Log-level output is enabled and the value actually changes. It stores the
    /// enum name as the selector value and returns the mode it was given.
    /// </summary>
    private NConst.CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE.EBeginMatchingParams SetUIBeginMatchType(
        EBeginMatchingParams targetMode)
    {
        if (UnityEngine.Debug.unityLogger.IsLogTypeAllowed(LogType.Log) && mainComp.m_teamModelChoose.value != targetMode.ToString()) {
            UnityEngine.Debug.LogFormat("Team mode changed to: {0}", targetMode);
        }

        mainComp.m_teamModelChoose.value = targetMode.ToString();
        return targetMode;
    }
}
