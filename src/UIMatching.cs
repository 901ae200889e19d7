/*
 * Drives the matching window. OnInit looks up the Matching teaching step, starts it and sets m_c4
 * from whether teaching is active. It also listens for the "MatchingWait" message that
 * UIMatchingWait sends. m_c3 shows whether the wait window is up: it is set to 1 when
 * UIMatchingWait is the current window or a single match opens it, and back to 0 when that message
 * arrives. The match button sends a start request whose mode comes from m_c1.
 */
using FairyGUI;
using NConfig;
using NFramework;
using NUIExport.UIMatching;
using UnityEngine;

/// <summary>
/// 匹配界面
/// </summary>
public class UIMatching : UIWindowTemplate<UIMatching, NUIExport.UIMatching.UI_main>
{
    /// <summary>
    /// Kept so that EnterMatchingWaitWindow ends the same step that OnInit started.
    /// </summary>
    private TeachStepBase thisTeachStep;


    public UIMatching() : base(UI_main.CreateInstance)
    {
        UIManager.AddPackage("UIMatching");
    }


    protected override void OnInit()
    {
        base.OnInit();
        thisTeachStep = NFramework.TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.Matching);
        NFramework.TeachManager.TeachTrigger(E_TeachStepState.StartTeach, thisTeachStep, -1f);
        mainComp.m_c4.selectedIndex = NFramework.TeachManager.CheckIsTeach(thisTeachStep) ? 0 : 1;
        MessageCenter.AddMsgListener("MatchingWait", OnMatchingTopWindowCloseEvent);

        // Compares the name from UIManager.GetWindowName(true) with UIMatchingWait to set m_c3
        // correctly when the window reopens.
        if (!NFramework.UIManager.GetWindowName(true).Equals("UIMatchingWait"))
        {
            mainComp.m_c3.selectedIndex = 0;
        }
        else
        {
            mainComp.m_c3.selectedIndex = 1;
        }

        mainComp.m_matchingBtn.onClick.Add(() =>
        {
            // The m_c1 index is matched against GameType values. Only Single opens the wait window
            // before its request; Double and Multi only send; any other index does nothing.
            switch (mainComp.m_c1.selectedIndex)
            {
                case (int)GameType.Single:
                    EnterMatchingWaitWindow();

                    NNetLogic.MsgCloneScene.RequestStartMatch(NConst.CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE.EBeginMatchingParams.GAME_TYPE_SINGLE,true);
                    break;
                case (int)GameType.Double:
                    NNetLogic.MsgCloneScene.RequestStartMatch(NConst.CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE.EBeginMatchingParams.GAME_TYPE_DOUBLE, true);
                    break;
                case (int)GameType.Multi:
                    NNetLogic.MsgCloneScene.RequestStartMatch(NConst.CustomMsg.CLINET_CUSTOMMSG_CLONE_SCENE.EBeginMatchingParams.GAME_TYPE_MULTI,true);
                    break;
                default:
                    break;
            }

        });
    }

    private void InitButtonAudio()
    {
        // Sets the match button's click sound to the Close_Set clip from the basic package.
        mainComp.m_matchingBtn.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("basic", "Close_Set")) as AudioClip;
    }

    private void EnterMatchingWaitWindow()
    {
        // Opens UIMatchingWait as a top window, ends the teaching step and marks m_c3 as waiting.
        UIManager.ShowWindow(UIWindowTemplate<UIMatchingWait, NUIExport.UImatchingwait.UI_main>.CreateInstance(),UIManager.EWindowShowType.TopWindow);
        NFramework.TeachManager.TeachTrigger(E_TeachStepState.EndTeach, thisTeachStep, -1f);
        mainComp.m_c3.selectedIndex = 1;
    }

    protected override void OnDisposed()
    {
        base.OnDisposed();
        NEventSystem.UI.DelListener(OnEvent);
        // Removes the same handler added in OnInit so the message no longer reaches a disposed
        // window.
        MessageCenter.RemoveMsgListener("MatchingWait", OnMatchingTopWindowCloseEvent);
    }

    protected override void OnUpdate()
    {
    }

    /// <summary>
    /// Reached when UIMatchingWait hides after a cancel or a battle server disconnect.
    /// </summary>
    private void OnMatchingTopWindowCloseEvent(KeyValuesUpdate dv)
    {
        mainComp.m_c3.selectedIndex = 0;
    }

    private void OnEvent(EventKey key, params object[] event_data)
    {
    }
}
