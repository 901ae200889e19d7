extern alias server;
using FairyGUI;
using NFramework;
using Xunit;

[Collection("Game")]
public class NetworkTests
{
    [Fact]
    public void LoginCreatesTheRoleAndEntersHome()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            gameServer.Start();
            Boot.Enter(gameServer, "nettest");

            Assert.True(Boot.Until(() => Boot.Window<UISelectRoles>() != null));
            Boot.Window<UISelectRoles>().mainComp.m_NickName.text = "NetTester";
            Assert.True(Stage.inst.Click(Boot.Window<UISelectRoles>().mainComp.m_BtnSubmit));

            Assert.True(Boot.Until(() => GameManager.GameType is NGame.GameTypeHome));
            Assert.True(NetworkManager.GameClient.GetCurrentScene().GetConfigID() < 100);
            Assert.Equal("NetTester", NetworkManager.GameClient.GetCurrentPlayer().QueryPropString(NConst.RoleProperty.Name));
        }
    }
}
