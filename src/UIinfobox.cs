/*
 * Shows a two-button message box. A UIinfoBoxData object carries the title, content, button
 * titles, callbacks and a state. OnShown takes it from the first show parameter and fills the
 * widgets. A button click calls the matching callback when one is set, so the data must be shown
 * before either button is used.
 */
using FairyGUI;
using NFramework;
using NUIExport.UIinfobox;
using UnityEngine;

public class UIinfoBoxData
{
	public string title;
	public string content;
	public string leftBtnTitle;
	public string rightBtnTitle;

	/// <summary>
	/// Either callback may be null; its button then does nothing.
	/// </summary>
	public delegate_void_void leftCallback;
	public delegate_void_void rightCallback;
    
    public int state;//1是红色的错误弹窗 其他都是黄色警告框
}


public class UIinfobox : UIWindowTemplate<UIinfobox, NUIExport.UIinfobox.UI_main>
{
    private UIinfoBoxData m_infoData;


    public UIinfobox() : base(UI_main.CreateInstance)
    {
        UIManager.AddPackage("UIinfobox");
    }
    protected override void OnInit()
    {
        base.OnInit();

        NEventSystem.UI.AddListener(OnEvent);

        //按钮点击回调
        mainComp.m_leftBtn.onClick.Add(() =>
        {
            // Reads m_infoData at click time, so the data from the latest OnShown is used.
            if(m_infoData.leftCallback!=null)
            {
                m_infoData.leftCallback();
            }
        });
        mainComp.m_rightBtn.onClick.Add(() =>
        {
            if (m_infoData.rightCallback != null)
            {
                m_infoData.rightCallback();
            }
        });
    }

    protected override void OnDisposed()
    {
        base.OnDisposed();
        NEventSystem.UI.DelListener(OnEvent);
    }

    protected override void OnShown()
    {
        base.OnShown();
        // The first show parameter must be a UIinfoBoxData, or the cast throws.
        var data = (UIinfoBoxData)showParamsData[0];
        m_infoData = data;
        // state is used directly as the controller index.
        mainComp.m_c1.selectedIndex = m_infoData.state;
        mainComp.m_title.text = m_infoData.title;
        mainComp.m_content.text = m_infoData.content;
        mainComp.m_leftBtn.title = m_infoData.leftBtnTitle;
        mainComp.m_rightBtn.title = m_infoData.rightBtnTitle;
    }

    
    private void OnEvent(EventKey key, params object[] event_data)
    {
       
    }


}
