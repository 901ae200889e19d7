using FairyGUI;
using NameObjectPool;
using NFramework;
using NNet;
using WelvoLor;
using NUIExport;
using NUIExport.hudHome;
using UnityEngine;
using NEventSystem;
using static NFramework.UIManager;

public class UIHudHome : UIWindowTemplate<UIHudHome, UI_main>
{
    #region 界面元素声明
    private NUIInternal.UI_PhoneState ui_PhoneState;
    #endregion
    #region 指引相关

    TeachStepBase thisTeachStep;
    #endregion
    public UIHudHome() :
        base(UI_main.CreateInstance, ELifeScope.Scene)
    {
        UIManager.AddPackage("hudHome", ELifeScope.Scene);
    }

    protected override void OnInit()
    {
        base.OnInit();
        DefaultTeaching();
        thisTeachStep = TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.HudHome);
        TeachManager.AddTeachListener("StartTeach", TeachEventType.EnterOnceTrigger, thisTeachStep, HudHomeTeaching);
        TeachManager.AddTeachListener("EndTeach", TeachEventType.EnterOnceTrigger, thisTeachStep, DefaultTeaching);
        TeachManager.TeachTrigger(E_TeachStepState.StartTeach, thisTeachStep, -1f);
        NEventSystem.UI.AddListener(OnEvent);
        InitButtonAudio();
        mainComp.m_pvp1Btn.onClick.Add(this.OnClickPlayBtn);
        mainComp.m_Setup.onClick.Add(() => { ShowWindow(UISetup.CreateInstance()); });
        mainComp.m_banner.SetVirtualAndLoop();
        mainComp.m_banner.itemRenderer = (index, obj) =>
        {
            GButton a = obj as GButton;
            a.icon = UIPackage.GetItemURL("hudHome", "AD_Picture_0" + (index + 1));
        };
        mainComp.m_banner.numItems = 3;

        mainComp.m_banner.scrollPane.onScrollEnd.Add(() =>
        {
            this.mainComp.m_c1.selectedIndex = this.mainComp.m_banner.scrollPane.currentPageX % 3;
        });
    }
    void InitButtonAudio()
    {
        mainComp.m_Setup.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHome", "Alt_Set")) as AudioClip;
        mainComp.m_chengjiu.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHome", "Alt_Set")) as AudioClip;
        mainComp.m_mail.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHome", "Alt_Set")) as AudioClip;
        mainComp.m_huodong.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHome", "Alt_Set")) as AudioClip;
        mainComp.m_gonggao.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHome", "Alt_Set")) as AudioClip;
        mainComp.m_zuanshi.m_addbtn.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHome", "Alt_Set")) as AudioClip;
        mainComp.m_haoyou.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHome", "Alt_Set")) as AudioClip;
        mainComp.m_rangking.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHome", "Alt_Set")) as AudioClip;
        mainComp.m_taikbtn.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHome", "Alt_Set")) as AudioClip;
        mainComp.m_xingxiang.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHome", "Alt_Set")) as AudioClip;
        mainComp.m_zhibo.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHome", "Alt_Set")) as AudioClip;
        mainComp.m_pvp1Btn.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHome", "Alt_Set")) as AudioClip;
        foreach (var item in mainComp.m_banner.GetChildren())
        {
            item.asButton.sound = UIPackage.GetItemAssetByURL(UIPackage.GetItemURL("hudHome", "Alt_Set")) as AudioClip;
        }
    }
    void DefaultTeaching()
    {
        mainComp.m_c2.selectedIndex = 1;
        mainComp.m_t2.Stop();
    }
    void HudHomeTeaching()
    {
        mainComp.m_c2.selectedIndex = 0;
        mainComp.m_t2.Play();
    }
    public override void OnBackToWindowStackTop()
    {
        base.OnBackToWindowStackTop();
        DefaultTeaching();
    }
    protected override void OnDisposed()
    {
        DefaultTeaching();
        base.OnDisposed();
        NEventSystem.UI.DelListener(OnEvent);
    }

    private void OnClickBtnBag(EventContext context)
    {
        ShowWindow(UIfuncBag.CreateInstance(), EWindowShowType.HideTopShow);
    }

    private void OnClickPlayBtn(EventContext c)
    {
        ShowWindow(UIMatching.CreateInstance(), EWindowShowType.HideTopShow);
        TeachManager.TeachTrigger(E_TeachStepState.EndTeach, thisTeachStep);
    }

    private void OnEvent(EventKey key, params object[] event_data)
    {
        if (key.Equal(EventKeyUI.StartReadyResult))
        {
            WelvoLor.LogManager.LogDebugFormat("{0} {1}", key, event_data[0]);
            if (event_data[0].ToString() == true.ToString())
            {
            }
        }
        else if (key.Equal(EventKeyUI.CancelReadyResult))
        {
            WelvoLor.LogManager.LogDebugFormat("{0} {1}", key, event_data[0]);
            if (event_data[0].ToString() == true.ToString())
            {
            }
        }
        else if (key.Equal(EventKeyUI.MatchResultSuccess))
        {
            WelvoLor.LogManager.LogDebugFormat("{0} {1}", key, event_data);
        }
        else if (key.Equal(EventKeyUI.MatchResultCancel))
        {
            WelvoLor.LogManager.LogDebugFormat("{0} {1}", key, event_data);
        }
    }

}
