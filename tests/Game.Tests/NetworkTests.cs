extern alias server;
using FairyGUI;
using NFramework;
using Xunit;

[Collection("Game")]
public class NetworkTests
{
    /// <summary>The named child of the shown window of a package, as the host's paths name it.</summary>
    static GObject Child(string package, string name)
    {
        foreach (GObject child in GRoot.inst.GetChildren())
        {
            GComponent pane = child is Window ? ((Window)child).contentPane : child.asCom;
            if (child.visible && pane != null && pane.packageItem != null && pane.packageItem.owner.name == package)
            {
                return pane.GetChild(name);
            }
        }
        return null;
    }

    [Fact]
    public void LoginCreatesTheRoleAndEntersHome()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            gameServer.Start();
            Boot.Start();
            Assert.True(Boot.Until(() => Stage.inst.CanTouch(Child("hudLogin", "login"))));

            Child("hudLogin", "channel").text = string.Format("Channel_None|Editor|127.0.0.1|{0}|1|http://127.0.0.1:{1}/login", gameServer.TcpPort, gameServer.HttpPort);
            Child("hudLogin", "account").text = "nettest";
            Assert.True(Stage.inst.Click(Child("hudLogin", "login")));
            Assert.True(Boot.Until(() => !string.IsNullOrEmpty(StorageManager.Account.LoginToken) && Stage.inst.CanTouch(Child("hudLogin", "enter"))));
            Assert.True(Stage.inst.Click(Child("hudLogin", "enter")));

            Assert.True(Boot.Until(() => Stage.inst.CanTouch(Child("UISelectRoles", "BtnSubmit"))));
            Child("UISelectRoles", "NickName").text = "NetTester";
            Assert.True(Stage.inst.Click(Child("UISelectRoles", "BtnSubmit")));

            Assert.True(Boot.Until(() => GameManager.GameType is NGame.GameTypeHome));
            Assert.True(NetworkManager.GameClient.GetCurrentScene().GetConfigID() < 100);
            Assert.Equal("NetTester", NetworkManager.GameClient.GetCurrentPlayer().QueryPropString(NConst.RoleProperty.Name));
        }
    }
}
