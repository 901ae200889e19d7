extern alias server;
using System;
using System.IO;
using System.Linq;
using FairyGUI;
using NBattle;
using NFramework;
using Xunit;

[Collection("Game")]
public class BattleTests
{
    static T Window<T>() where T : GObject
    {
        return GRoot.inst.GetChildren().OfType<T>().FirstOrDefault();
    }

    [Fact]
    public void MatchingEntersTheBattleWithTheLocalCharacterTheClockAndTheHud()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            gameServer.Start();
            Boot.Start();
            Assert.True(Boot.Until(() => Window<UIHudLogin>() != null));
            UIHudLogin login = Window<UIHudLogin>();
            login.mainComp.m_channel.text = string.Format("Channel_None|Editor|127.0.0.1|{0}|1|http://127.0.0.1:{1}/login", gameServer.TcpPort, gameServer.HttpPort);
            login.mainComp.m_account.text = "battletest";
            Assert.True(Stage.inst.Click(login.mainComp.m_login));
            Assert.True(Boot.Until(() => !string.IsNullOrEmpty(StorageManager.Account.LoginToken)));
            Assert.True(Stage.inst.Click(login.mainComp.m_enter));
            Assert.True(Boot.Until(() => Window<UISelectRoles>() != null));
            Window<UISelectRoles>().mainComp.m_NickName.text = "Fighter";
            Assert.True(Stage.inst.Click(Window<UISelectRoles>().mainComp.m_BtnSubmit));
            Assert.True(Boot.Until(() => Window<UITeaching>() != null));
            Assert.True(Stage.inst.Click(Window<UITeaching>().mainComp.m_oldPeopleBtn1));
            Assert.True(Stage.inst.Click(Window<UITeaching>().mainComp.m_btn_Confirm));
            Assert.True(Boot.Until(() => Window<UIhudHomematching>() != null));

            StringWriter log = new StringWriter();
            TextWriter console = Console.Error;
            Console.SetError(log);
            try
            {
                Assert.True(Stage.inst.Click(Window<UIhudHomematching>().mainComp.m_pvp1Btn));
                Assert.True(Boot.Until(() => Window<UIHudBattlePVP1>() != null && Window<UIHudBattlePVP1>().mainComp != null, 20f));
                Boot.Until(() => false, 1f);
            }
            finally
            {
                Console.SetError(console);
            }

            Assert.IsType<NGame.GameTypePVP1>(GameManager.GameType);
            SceneObjectCharacter player = SceneObjectManager.LocalPlayer;
            Assert.Equal(NetworkManager.GameClient.PlayerIdent(), player.Ident);
            Assert.NotNull(player.m_CompMotor);
            Assert.NotNull(player.m_CompInput);
            Assert.NotNull(player.IKComp);
            // The clock counts from the scene's creation time, which the server gave.
            Assert.InRange(BattleWorldEngine.TimeSinceLastOnTime, 1, 60000);
            Assert.DoesNotContain("Exception", log.ToString());
        }
    }
}
