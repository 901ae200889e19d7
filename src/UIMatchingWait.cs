/*
 * Shows the elapsed time and the player count while a match is pending. The timer field counts
 * seconds. StartTimer resets it to 1 and adds a repeating one-second tick that increments it and
 * writes it as mm:ss. The close button sends a stop request. The CancelReadyResult or
 * BattleServerDisConnect event then hides the window and sends "MatchingWait" for UIMatching.
 * MatchMsgResult events update the player count.
 */
using FairyGUI;
using NFramework;
using NUIExport.UImatchingwait;
using NUIInternal;
using UnityEngine;

/// <summary>
/// 匹配等待界面
/// </summary>
public class UIMatchingWait : UIWindowTemplate<UIMatchingWait, NUIExport.UImatchingwait.UI_main>
{
    private const int totalPlayer = 40;
    /// <summary>
    /// Elapsed seconds that feed MatchingWaitTimeStr.
    /// </summary>
    private int timer = 0;

    /// <summary>
    /// Handle for the tick added by StartTimer, kept so StopTimer can stop it.
    /// </summary>
    private TimerInfo timerinfo = null;

    public UIMatchingWait() : base(UI_main.CreateInstance)
    {
        UIManager.AddPackage("UImatchingwait");
    }

    protected override void OnInit()
    {
        base.OnInit();
        NEventSystem.UI.AddListener(OnEvent);

        mainComp.m_frame.m_bntClose.onClick.Set(onClickCanelMatchingBtn);

        mainComp.m_matchingpeple.text = MatchingPlayerCountStr(0);
        mainComp.m_matchingtime.text = MatchingWaitTimeStr(timer);
        // OnInit only resets the counter; the tick starts only when StartTimer is called.
        ResetTimer();
    }

    public void StartTimer()
    {
        ResetTimer();
        // A repeat count of -1 with a one-second interval; the display shows 1 at once, then 2, 3
        // and so on.
        timerinfo = NFramework.TimeManager.AddTimer(ELifeScope.Scene, true, 1.0f, -1, () => { mainComp.m_matchingtime.text = MatchingWaitTimeStr(++timer); });
        mainComp.m_matchingtime.text = MatchingWaitTimeStr(timer);
    }

    private void ResetTimer()
    {
        // Stops any running tick before the counter goes back to 1.
        StopTimer();
        timer = 1;
    }

    public void StopTimer()
    {
        if (timerinfo != null)
            timerinfo.Stop();
    }

    private void onClickCanelMatchingBtn(EventContext context)
    {
        NNetLogic.MsgCloneScene.RequestStopMatch();

    }

    /// <summary>
    /// For example, 125 gives second 5 and minute 2, shown as "02:05"; minutes wrap at 60, so 3600
    /// shows "00:00".
    /// </summary>
    private string MatchingWaitTimeStr(int timer)
    {
        int second = timer % 60;
        int minute = (timer / 60) % 60;


        return string.Format("{0}:{1}", GetTimeStandard(minute), GetTimeStandard(second));
    }

    private string MatchingPlayerCountStr(int count)
    {
        // D2 pads to at least two digits: 7 gives "07", while 123 stays "123".
        return string.Format("{0:D2}", count, totalPlayer);
    }

    private string GetTimeStandard(int time)
    {
        // Pads values below 10 with a leading zero: 5 gives "05".
        return time < 10 ? "0" + time.ToString() : time.ToString();
    }

    public override void Dispose()
    {
        base.Dispose();
        StopTimer();
        NEventSystem.UI.DelListener(OnEvent);
    }


    private void OnEvent(EventKey key, params object[] event_data)
    {
        if (key.Equal(EventKeyUI.CancelReadyResult)
            || key.Equal(EventKeyUI.BattleServerDisConnect))
        {

            ResetTimer();
            // The window is hidden, not disposed, and the message lets UIMatching reset m_c3.
            visible = false;
            MessageCenter.SendMessage("MatchingWait", null);
        }
        else if (key.Equal(EventKeyUI.MatchMsgResult))
        {
            // Both values must be boxed ints; once the matched count is nonzero it is shown
            // instead of the matching count.
            int matchingPlayerCount = (int)event_data[0];
            int matchedPlayerCount = (int)event_data[1];

            if (matchedPlayerCount == 0)
            {
                mainComp.m_matchingpeple.text = MatchingPlayerCountStr(matchingPlayerCount);
            }
            else
            {
                mainComp.m_matchingpeple.text = MatchingPlayerCountStr(matchedPlayerCount);
            }
        }
    }
}
