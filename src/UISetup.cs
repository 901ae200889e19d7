/*
 * OnInit moves values between the settings window's controls and the shared
 * SettingData.settingData instance, and Apply copies every control back into that instance before
 * saving it.
 */
using NConfig;
using NFramework;
using NUIExport.UISetup;

/// <summary>
/// Settings: the look sensitivities (free look, no scope and each scope), the zone guide and the
/// language. Apply keeps and saves them in SettingData, Reset shows the defaults again.
/// </summary>
public class UISetup : UIWindowTemplate<UISetup, NUIExport.UISetup.UI_main>
{
    public UISetup() : base(UI_main.CreateInstance)
    {
        // Adds the UISetup package, which UI_main.CreateInstance needs in order to find its
        // component.
        UIManager.AddPackage("UISetup");
    }

    protected override void OnInit()
    {
        base.OnInit();
        Fill(SettingData.settingData);
        mainComp.m_language.value = Helper.LanguageID;
        mainComp.m_btnApply.onClick.Add(Apply);
        // Reset only refills the controls from a fresh SettingData's defaults; nothing is stored
        // until Apply, and the language control keeps its value.
        mainComp.m_btnReset.onClick.Add(() => Fill(new SettingData()));
        mainComp.m_btnReturn.onClick.Add(() => UIManager.CloseWindow(this));
    }

    private void Fill(SettingData data)
    {
        // Pairs with Apply: m_alt is Alt, m_noscope is Camera and m_reddotscope is XR, so any new
        // setting must be added to both methods.
        mainComp.m_alt.Value = data.Alt;
        mainComp.m_noscope.Value = data.Camera;
        mainComp.m_1Xscope.Value = data.X1;
        mainComp.m_reddotscope.Value = data.XR;
        mainComp.m_4Xscope.Value = data.X4;
        mainComp.m_6Xscope.Value = data.X6;
        mainComp.m_8Xscope.Value = data.X8;
        mainComp.m_settingcircle.m_switch.selected = data.CircleGuide;
    }

    private void Apply()
    {
        SettingData data = SettingData.settingData;
        data.Alt = mainComp.m_alt.Value;
        data.Camera = mainComp.m_noscope.Value;
        data.X1 = mainComp.m_1Xscope.Value;
        data.XR = mainComp.m_reddotscope.Value;
        data.X4 = mainComp.m_4Xscope.Value;
        data.X6 = mainComp.m_6Xscope.Value;
        data.X8 = mainComp.m_8Xscope.Value;
        data.CircleGuide = mainComp.m_settingcircle.m_switch.selected;
        Helper.LanguageID = data.languageID = mainComp.m_language.value;
        data.SaveData();
        // Raised after saving, this event carries the new CircleGuide value to its listeners.
        NEventSystem.UI.Trigger(EventKeyUI.SettingCircleGuide, data.CircleGuide);
    }
}
