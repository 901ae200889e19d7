/*
 * Shows the end-of-match results window from a value list passed in as the first show parameter,
 * then counts down and requests leaving the scene. OnShown copies the list and works out how many
 * player records follow its five leading values. In single mode it waits for the death camera to
 * finish before ShowGameOverUI fills the window; in other modes it fills it at once. A one-second
 * timer drives AutoCloseCountDown, and Leave, reached from the button or the countdown, stops the
 * ticks by setting the shared counter to -1.
 */
using NFramework;
using NUIExport.UIGameover_new;

public class UIGameover : UIWindowTemplate<UIGameover, NUIExport.UIGameover_new.UI_main>
{
    /// <summary>
    /// Seconds shown before the window leaves on its own; the counter starts here and drops by one
    /// per timer tick.
    /// </summary>
    private const int COUNT_DOWN = 10;
    /// <summary>
    /// Remaining seconds; -1 marks the countdown as stopped, so later timer ticks do nothing.
    /// </summary>
    private int tempCountDown;

    /// <summary>
    /// Copy of the result list. Index 3 is the rank, index 4 feeds the rankInfo text, and each
    /// player record spans three slots from index 5: name, kills, score.
    /// </summary>
    private WelvoLor.VarList args;
    private int teamCount;

    public UIGameover()
        : base(NUIExport.UIGameover_new.UI_main.CreateInstance, ELifeScope.Scene)
    {
        UIManager.AddPackage("UIGameover_new", ELifeScope.Scene);
    }

    static UIGameover()
    {
    }

    #region overrides

    protected override void OnInit()
    {
        base.OnInit();
        mainComp.m_tips.visible = false;
        mainComp.m_returnBtn.onClick.Set(
            delegate
            {
                Leave();
            });
    }

    protected override void OnDisposed()
    {
        // Puts Unity's global time scale back to normal speed when the window is torn down.
        UnityEngine.Time.timeScale = 1;
        base.OnDisposed();
    }

    protected override void OnShown()
    {
        base.OnShown();

        // Stays hidden until ShowGameOverUI runs, which in single mode waits for the death camera
        // to complete.
        this.visible = false;
        mainComp.m_tips.visible = false;
        // Cloned so the fields read later do not depend on the caller's list staying unchanged.
        args = ((WelvoLor.VarList)showParamsData[0]).Clone() as WelvoLor.VarList;
        var count = args.GetCount();
        // A list of 11 values gives (11 - 5) / 3 = 2 player records; integer division drops any
        // incomplete trailing record.
        teamCount = (count - 5) / 3;

        if (NBattle.BattleInfo.BattleMode != NBattle.EBattleMode.Single)
        {
            ShowGameOverUI();
        }
        else
        {
            // Single mode plays the killer camera first and only shows the results once it reports
            // completion.
            NCamera.BattleDeathCamera.InitKiller(NBattle.BattleInfo.KillerID);
            NCamera.BattleDeathCamera.AddCompleteListener(this.ShowGameOverUI);
            NCamera.BattleDeathCamera.DelaySinglePlayDeathCamera(true);
        }
    }

    private void Leave()
    {
        UnityEngine.Debug.LogError("Return Back");
        // Setting -1 before anything else makes every later timer tick return at once, so the
        // countdown cannot call Leave a second time.
        tempCountDown = -1;
        TimeManager.DoAtFrameEnd(this.AutoCloseCountDown);
        NNetLogic.MsgCloneScene.RequestLeave();
    }

    private void ShowGameOverUI()
    {
        visible = true;

        // Rank 1 selects one headline text, and any other rank selects the other.
        mainComp.m_words.text = args.GetInt(3) == 1 ? NConfig.Helper.Language("id#68") : NConfig.Helper.Language("id#98");
        mainComp.m_rank.text = NConfig.Helper.Language("gameovertext", args.GetInt(3));
        mainComp.m_rankInfo.text = NConfig.Helper.Language("gameovertext1", args.GetInt(4));

        WelvoLor.LogManager.LogWarningFormat(
            "TeamCount : " + teamCount + "args : " + args.ToString());

        if (NBattle.BattleInfo.BattleMode != NBattle.EBattleMode.Single)
        {
            mainComp.m_modes.selectedIndex = 1;
            this.ShowTeamMessage(args, teamCount);
        }
        else
        {
            mainComp.m_modes.selectedIndex = 0;
            this.ShowSingleMessage(args);
        }

        // From 10 the label counts 10, 9, ... 0; the tick after it shows 0 calls Leave.
        tempCountDown = UIGameover.COUNT_DOWN;
        mainComp.m_returnBtn.m_countDown.text =
            NConfig.Helper.Language("countDown", tempCountDown);
        // Set replaces the handler bound in OnInit rather than adding a second one, so one click
        // calls Leave once.
        mainComp.m_returnBtn.onClick.Set(
            delegate
            {
                Leave();
            });
        TimeManager.AddTimer(ELifeScope.Scene, false, 1.0f, -1, this.AutoCloseCountDown);
    }

    private void AutoCloseCountDown()
    {
        if (tempCountDown == -1)
        {
            return;
        }

        // At zero the countdown ends by leaving; otherwise it decrements and refreshes the label.
        if (tempCountDown == 0)
        {
            Leave();
        }
        else
        {
            tempCountDown--;
            mainComp.m_returnBtn.m_countDown.text =
                NConfig.Helper.Language("countDown", tempCountDown);
        }
    }

    #endregion

    private void ShowSingleMessage(WelvoLor.VarList args)
    {
        // 玩家id、玩家的名字、玩家的击杀数、玩家的积分等。    
        mainComp.m_localName.text = args.GetString(5);
        mainComp.m_score.text = args.GetInt(7).ToString();
        mainComp.m_rank_number.text = NConfig.Helper.Language("gameovertext", args.GetInt(3));
        mainComp.m_killplayer.text = NConfig.Helper.Language(
            "killPlayer",
            args.GetInt(6).ToString());
    }

    /// <summary>
    /// Pooled rows are cleared first, so showing the window again does not duplicate players; with
    /// the default teamCount of 0 the list stays empty.
    /// </summary>
    private void ShowTeamMessage(WelvoLor.VarList args, int teamCount = 0)
    {
        mainComp.m_customor_list.visible = true;
        mainComp.m_customor_list.RemoveChildrenToPool();
        mainComp.m_rank.text = NConfig.Helper.Language("gameovertext", args.GetInt(3));
        mainComp.m_rankInfo.text = NConfig.Helper.Language("gameovertext1", args.GetInt(4));

        mainComp.m_words.text = args.GetInt(3) == 1 ? NConfig.Helper.Language("id#68") : NConfig.Helper.Language("id#98");

        for (var i = 0; i < teamCount; i++)
        {
            this.AddOnePlayerItem(i, args);
        }
    }

    private void AddOnePlayerItem(int teamCount, WelvoLor.VarList args)
    {
        // The teamCount parameter receives the loop index: index 2 reads name at 11, kills at 12
        // and score at 13.
        var index = teamCount * 3;
        var data = (UI_customor)mainComp.m_customor_list.AddItemFromPool();
        var playerName = args.GetString(5 + index);

        data.m_tplayerName.text = playerName;
        data.m_tkill_player.text = args.GetInt(6 + index).ToString();
        data.m_tplayer_gold.text = args.GetInt(7 + index).ToString();

        // The local player's own row gets no add-friend button.
        if (NBattle.BattleInfo.IsLocalPlayerName(playerName))
        {
            data.m_addFriendBtn.visible = false;
        }
        else
        {
            data.m_button_color.selectedIndex =
                FriendShipData.Instance.IsFriendByName(playerName) ? 1 : 0;
            data.m_addFriendBtn.onClick.Set(
                delegate
                {
                    // Page 1 means already a friend, so repeated clicks send at most one add
                    // request.
                    if (data.m_button_color.selectedIndex != 1)
                    {
                        FriendShipData.AddFriend(playerName);
                        data.m_button_color.selectedIndex = 1;
                    }
                });
        }
    }
}
