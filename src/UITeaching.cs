using NFramework;
using NUIExport.UITeaching;

/// <summary>
/// First-run choice between the new-player tutorial and the veteran hints; Confirm keeps the
/// choice in TeachManager and opens the lobby.
/// </summary>
public class UITeaching : UIWindowTemplate<UITeaching, NUIExport.UITeaching.UI_main>
{
    public UITeaching() : base(UI_main.CreateInstance, ELifeScope.Scene)
    {
        UIManager.AddPackage("UITeaching", ELifeScope.Scene);
    }

    protected override void OnInit()
    {
        base.OnInit();
        mainComp.m_newPeopleBtn1.onClick.Add(() => Choose(0));
        mainComp.m_oldPeopleBtn1.onClick.Add(() => Choose(1));
        mainComp.m_btn_Confirm.onClick.Add(() =>
        {
            TeachManager.SelectTeachState(mainComp.m_LP.selectedIndex == 0 ? TeachPlayerType.NewPlayerTeach : TeachPlayerType.OldPlayerTeach);
            UIManager.ShowHUD(UIhudHomematching.CreateInstance(), UIManager.EWindowShowType.Show);
        });
        Choose(mainComp.m_LP.selectedIndex);
        mainComp.m_teach_ani1.Play();
    }

    /// <summary>
    /// Page 0 of LP is the new player, page 1 the veteran; the chosen frame is highlighted.
    /// </summary>
    private void Choose(int index)
    {
        mainComp.m_LP.selectedIndex = index;
        mainComp.m_newPeopleBtn1.m_color_change.selectedIndex = index == 0 ? 1 : 0;
        mainComp.m_oldPeopleBtn1.m_color_change.selectedIndex = index == 1 ? 1 : 0;
    }
}
