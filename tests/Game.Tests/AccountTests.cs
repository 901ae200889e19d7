/*
 * Runs the login screen's account handling end to end against an in-process game server: a
 * returning account is greeted, a reset forgets it, a platform sign-in is kept and switched, a
 * lost connection counts down and reconnects, and a role is created or reused. Restarts are
 * simulated by resetting the engine host, clearing the cached account and booting the application
 * again on the same save folder. ChannelFile points resources at a temporary copy whose channel
 * file names the test server's ports. Each test drives the UI with Stage clicks and asserts that
 * Boot.Until met its condition. ResourcesRoot and the sign-in environment variable are
 * process-wide, so tests that change them restore them in finally blocks.
 */
extern alias server;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using FairyGUI;
using GooglePlayGames;
using NConfig;
using NFramework;
using NUIInternal;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs tests in the same collection one after another, which these tests need because they
/// share the engine host, GRoot and the static managers.
/// </summary>
[Collection("Game")]
public class AccountTests
{
    /// <summary>
    /// The placeholders are {0} for the channel name, {1} for the server's TCP port and {2} for its
    /// HTTP port in the login URL. ChannelFile writes the result to the channel file, and two tests
    /// type it into the channel field instead.
    /// </summary>
    const string Channel = "Channel_None|{0}|127.0.0.1|{1}|1|http://127.0.0.1:{2}/login";

    /// <summary>Quits; the account is then read again from the save folder, as in a new run of the program.</summary>
    static void Quit()
    {
        EngineHost.Reset();
        // Nulls StorageManager's private static s_Account by reflection, so the account object
        // from the run that just quit does not carry over into the next one.
        typeof(StorageManager).GetField("s_Account", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>The login screen, once a stage switch that an earlier test left running is over.</summary>
    static UIHudLogin LoginScreen()
    {
        Assert.True(Boot.Until(() => Boot.Window<UIHudLogin>()?.mainComp != null));
        // Once mainComp exists, 20 more frames give any running stage switch time to end, and the
        // window is looked up again afterwards instead of being kept from the wait.
        for (int i = 0; i < 20; ++i)
        {
            EngineHost.RunFrame();
        }
        return Boot.Window<UIHudLogin>();
    }

    /// <summary>Home has started: the stage switch is over and the tutorial choice or the lobby is open.</summary>
    static bool AtHome()
    {
        // Either window counts as home; tests pass this to Boot.Until after submitting a role or
        // entering with a stored one.
        return Boot.Window<UITeaching>() != null || Boot.Window<UIhudHomematching>() != null;
    }

    /// <summary>Quits and starts again on the same save folder.</summary>
    static UIHudLogin Restart()
    {
        Quit();
        // Removes and disposes every GRoot child, so windows from the old run cannot be found by
        // Boot.Window or Alert after the restart.
        GRoot.inst.RemoveChildren(0, -1, true);
        new GameObject("Application").AddComponent<NFramework.Application>();
        return LoginScreen();
    }

    /// <summary>A copy of the resources whose channel file names the given channel and server.</summary>
    static void ChannelFile(string name, server::GameServer.Server gameServer)
    {
        // The GUID in "N" form gives each call its own folder, so copies made for different tests
        // never collide.
        string source = EngineHost.ResourcesRoot, copy = Path.Combine(Path.GetTempPath(), "account-res-" + Guid.NewGuid().ToString("N"));
        foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
        {
            // The relative path keeps the folder structure of the original resources inside the
            // copy.
            string target = Path.Combine(copy, Path.GetRelativePath(source, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        File.WriteAllText(Path.Combine(copy, "Data", "channel-LinuxPlayer.txt"), string.Format(Channel, name, gameServer.TcpPort, gameServer.HttpPort));
        // Later starts read resources from the copy until a caller sets ResourcesRoot back to
        // null.
        EngineHost.ResourcesRoot = copy;
    }

    static UIMessageBox Alert()
    {
        // Returns the last window in GRoot's child order whose content pane is a UIMessageBox. It
        // returns null when there is none, which lets it serve directly as a Boot.Until condition.
        return GRoot.inst.GetChildren().OfType<Window>().Select(w => w.contentPane).OfType<UIMessageBox>().LastOrDefault();
    }

    static int FreePort()
    {
        // Binding port 0 makes the OS choose a free port, which is read back and released. The
        // reconnect test needs fixed ports so that the server, started a second time, listens
        // where the client last connected.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    [Fact]
    public void ComingBackGreetsTheAccountAndResetForgetsIt()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            gameServer.Start();
            // Boot.Enter logs back1 in on a fresh run, so the restart below finds that account in
            // the save folder.
            Quit();
            Boot.Enter(gameServer, "back1");
            try
            {
                ChannelFile("Editor", gameServer);
                UIHudLogin login = Restart();
                // Page 1 is the returning-account page, with the greeting tip and the enter
                // button. Page 0, shown after a reset, is the first login page.
                Assert.Equal(1, login.mainComp.m_page.selectedIndex);
                Assert.Equal(Helper.Language("Welcome_back", "back1"), login.mainComp.m_tip.text);
                Assert.True(Stage.inst.Click(login.mainComp.m_enter));
                Assert.True(Boot.Until(() => Boot.Window<UISelectRoles>() != null));

                login = Restart();
                Assert.True(Stage.inst.Click(login.mainComp.m_resetAccount));
                Assert.Equal(0, login.mainComp.m_page.selectedIndex);
                // One more restart still shows page 0, so the reset is written to the save folder
                // and not only to the screen.
                Assert.Equal(0, Restart().mainComp.m_page.selectedIndex);
            }
            finally
            {
                EngineHost.ResourcesRoot = null;
            }
        }
    }

    [Fact]
    public void SavedPlatformSignsInAgainAndSwitchAccountSignsOut()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            gameServer.Start();
            // The value is an id and a display name separated by a colon. The saved account takes
            // the id "sw1", and the greeting after the restart uses the name "Sam".
            Environment.SetEnvironmentVariable("GAME_SIGNIN_USER", "sw1:Sam");
            try
            {
                ChannelFile("Release", gameServer);
                Quit();
                Boot.Start();
                Assert.True(Stage.inst.Click(LoginScreen().mainComp.m_gamecenter_button));
                Assert.True(Boot.Until(() => StorageManager.Account.LoginAccount == "sw1"));

                UIHudLogin login = Restart();
                Assert.True(Boot.Until(() => login.mainComp.m_tip.text == Helper.Language("Welcome_back", "Sam")));
                // The change button signs out of Play Games and sets the login type back to
                // Standard, and both are checked immediately after the click.
                Assert.True(Stage.inst.Click(login.mainComp.m_change_button));
                Assert.False(PlayGamesPlatform.Instance.IsAuthenticated());
                Assert.Equal(ElmeLor.LoginType.Standard, LoginManager.CurrentLogin);

                // The login page of this channel: another account logs in and enters.
                Assert.Equal("platform", login.mainComp.m_page.selectedPage);
                login.mainComp.m_account.text = "sw2";
                Assert.True(Stage.inst.Click(login.mainComp.m_login));
                Assert.True(Boot.Until(() => login.mainComp.m_page.selectedPage == "enter"));
                Assert.True(Stage.inst.Click(login.mainComp.m_enter));
                Assert.True(Boot.Until(() => Boot.Window<UISelectRoles>() != null));
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAME_SIGNIN_USER", null);
                EngineHost.ResourcesRoot = null;
            }
        }
    }

    [Fact]
    public void GooglePlayAndFacebookSignInShowTheEnterPage()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            gameServer.Start();
            Quit();
            Boot.Start();
            UIHudLogin login = LoginScreen();
            login.mainComp.m_channel.text = string.Format(Channel, "Editor", gameServer.TcpPort, gameServer.HttpPort);
            Assert.True(Stage.inst.Click(login.mainComp.m_login));
            try
            {
                Assert.True(Stage.inst.Click(login.mainComp.m_gamecenter_button));
                // With no sign-in user set, the Game Center button leaves page 0 for at least half
                // a second, so a sign-in without a user does not log in.
                Boot.Until(() => false, 0.5f);
                Assert.Equal(0, login.mainComp.m_page.selectedIndex);

                Environment.SetEnvironmentVariable("GAME_SIGNIN_USER", "p1:Pat");
                Assert.True(Stage.inst.Click(login.mainComp.m_facebook_button));
                Assert.True(Boot.Until(() => login.mainComp.m_page.selectedIndex == 1));
                // After the Facebook sign-in the greeting shows the id "p1" and LoginPlatform is
                // 2. After the Game Center sign-in below it shows the name "Pat" and LoginPlatform
                // is 3.
                Assert.Equal(Helper.Language("Welcome_back", "p1"), login.mainComp.m_tip.text);
                Assert.Equal(2, PlayerPrefs.GetInt("LoginPlatform"));

                Assert.True(Stage.inst.Click(login.mainComp.m_gamecenter_button));
                Assert.True(Boot.Until(() => login.mainComp.m_tip.text == Helper.Language("Welcome_back", "Pat")));
                Assert.Equal(3, PlayerPrefs.GetInt("LoginPlatform"));
                Assert.True(Stage.inst.Click(login.mainComp.m_enter));
                Assert.True(Boot.Until(() => Boot.Window<UISelectRoles>() != null));
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAME_SIGNIN_USER", null);
            }
        }
    }

    [Fact]
    public void RefusedConnectionCountsDownAndReconnectsAndALostOneAlerts()
    {
        // Fixed free ports, unlike the 0 used elsewhere, let the same server object be disposed
        // and started again on the ports the client already knows.
        using (var gameServer = new server::GameServer.Server("127.0.0.1", FreePort(), FreePort()))
        {
            gameServer.Start();
            Quit();
            Boot.Start();
            UIHudLogin login = LoginScreen();
            login.mainComp.m_channel.text = string.Format(Channel, "Editor", gameServer.TcpPort, gameServer.HttpPort);
            login.mainComp.m_account.text = "lost1";
            Assert.True(Stage.inst.Click(login.mainComp.m_login));
            Assert.True(Boot.Until(() => login.mainComp.m_page.selectedIndex == 1));
            // The server is stopped after the enter page is reached, so entering finds no server
            // and the tip counts down from 3.
            gameServer.Dispose();
            Assert.True(Stage.inst.Click(login.mainComp.m_enter));
            Assert.True(Boot.Until(() => login.mainComp.m_tip.text == Helper.Language("Service_fail", 3)));
            Assert.True(Boot.Until(() => login.mainComp.m_tip.text == Helper.Language("Service_fail", 2)));

            // Starting the server again mid-countdown lets the client reconnect and reach role
            // selection. Losing the connection there raises the Relogged_in alert instead of the
            // countdown.
            gameServer.Start();
            Assert.True(Boot.Until(() => Boot.Window<UISelectRoles>() != null));
            gameServer.Dispose();
            Assert.True(Boot.Until(() => Alert() != null));
            Assert.Equal(Helper.Language("Relogged_in"), Alert().m_content.text);
        }
    }

    [Fact]
    public void CreateRoleShowsTheServersNameErrorThenTakesARandomName()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            gameServer.Start();
            Boot.Enter(gameServer, "maker1");
            Assert.True(Boot.Until(() => Boot.Window<UISelectRoles>() != null));
            UISelectRoles roles = Boot.Window<UISelectRoles>();

            // The server rejects this name, and the alert shows the CreateRoleTips_04 text. Its OK
            // button is clicked so the alert does not remain as the result of Alert later.
            roles.mainComp.m_NickName.text = "AMuchTooLongRoleName";
            Assert.True(Stage.inst.Click(roles.mainComp.m_BtnSubmit));
            Assert.True(Boot.Until(() => Alert() != null));
            Assert.Equal(Helper.Language("CreateRoleTips_04"), Alert().m_content.text);
            Assert.True(Stage.inst.Click(Alert().m_btnOk));

            Assert.True(Stage.inst.Click(roles.mainComp.m_BtnRandom));
            string name = roles.mainComp.m_NickName.text;
            // A random name must begin with the CN text of one of LanguageReader.NickNameA's
            // entries.
            Assert.Contains(LanguageReader.NickNameA, a => name.StartsWith(a.CN));
            Assert.True(Stage.inst.Click(roles.mainComp.m_BtnSubmit));
            Assert.True(Boot.Until(AtHome));
            // The name read from the server-side player proves the random name was the one
            // submitted.
            Assert.Equal(name, NetworkManager.GameClient.GetCurrentPlayer().QueryPropString(NConst.RoleProperty.Name));
        }
    }

    [Fact]
    public void AStoredRoleIsChosen()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            gameServer.Start();
            Boot.Enter(gameServer, "again1");
            Assert.True(Boot.Until(() => Boot.Window<UISelectRoles>() != null));
            Boot.Window<UISelectRoles>().mainComp.m_NickName.text = "Again";
            Assert.True(Stage.inst.Click(Boot.Window<UISelectRoles>().mainComp.m_BtnSubmit));
            Assert.True(Boot.Until(AtHome));

            // The same server still holds the role "Again", so this second entry goes straight
            // home and the role screen never opens.
            Boot.Enter(gameServer, "again1");
            Assert.True(Boot.Until(AtHome));
            Assert.Null(Boot.Window<UISelectRoles>());
            Assert.Equal("Again", NetworkManager.GameClient.GetCurrentPlayer().QueryPropString(NConst.RoleProperty.Name));
        }
    }
}
