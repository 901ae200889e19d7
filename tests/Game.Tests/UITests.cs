/*
 * Checks that the login screen refuses an account name with a space and a punctuation mark. After
 * onChanged and a click on login, the tip shows the Account_invalid text from the language table.
 */
using System.Linq;
using FairyGUI;
using NConfig;
using NFramework;
using Xunit;

[Collection("Game")]
public class UITests
{
    [Fact]
    public void LoginScreenRejectsABadAccountName()
    {
        Boot.Start();
        Assert.True(Boot.Until(() => UIManager.GetWindowName(false) == "UIHudLogin"));
        UIHudLogin login = GRoot.inst.GetChildren().OfType<UIHudLogin>().Single();

        login.mainComp.m_account.text = "no spaces!";
        login.mainComp.m_account.onChanged.Call();
        Assert.True(Stage.inst.Click(login.mainComp.m_login));

        Assert.Equal(Helper.Language("Account_invalid"), login.mainComp.m_tip.text);
    }
}
