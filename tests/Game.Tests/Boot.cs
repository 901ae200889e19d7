extern alias server;
using System;
using System.IO;
using System.Linq;
using FairyGUI;
using NFramework;
using System.Threading;
using UnityEngine;
using Xunit;

[CollectionDefinition("Game", DisableParallelization = true)]
public class GameCollection { }

/// <summary>Boots the program as the host does: the start object on a new GameObject, then frames.</summary>
static class Boot
{
    /// <summary>A fresh engine and save folder, then the start.</summary>
    public static GameObject Start()
    {
        EngineHost.Reset();
        FairyGUI.GRoot.inst.RemoveChildren(0, -1, true);
        string saves = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(saves);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_PATH", saves);
        GameObject app = new GameObject("Application");
        app.AddComponent<NFramework.Application>();
        return app;
    }

    /// <summary>Runs frames, in real time so that network replies arrive, until done or the time is out.</summary>
    public static bool Until(Func<bool> done, float seconds = 10f)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(seconds);
        while (DateTime.UtcNow < end)
        {
            EngineHost.RunFrame();
            if (done()) return true;
            Thread.Sleep(2);
        }
        return false;
    }

    /// <summary>The shown window of the given class.</summary>
    public static T Window<T>() where T : GObject
    {
        return GRoot.inst.GetChildren().OfType<T>().FirstOrDefault();
    }

    /// <summary>The start, then the login screen pointed at the stand-in server; signs in the account and presses enter.</summary>
    public static void Enter(server::GameServer.Server gameServer, string account)
    {
        Start();
        Assert.True(Until(() => Window<UIHudLogin>() != null));
        UIHudLogin login = Window<UIHudLogin>();
        login.mainComp.m_channel.text = string.Format("Channel_None|Editor|127.0.0.1|{0}|1|http://127.0.0.1:{1}/login", gameServer.TcpPort, gameServer.HttpPort);
        login.mainComp.m_account.text = account;
        Assert.True(Stage.inst.Click(login.mainComp.m_login));
        Assert.True(Until(() => !string.IsNullOrEmpty(StorageManager.Account.LoginToken)));
        Assert.True(Stage.inst.Click(login.mainComp.m_enter));
    }

    /// <summary>Enter, create the role and choose the veteran start: the lobby is open.</summary>
    public static void Home(server::GameServer.Server gameServer, string account)
    {
        Enter(gameServer, account);
        Assert.True(Until(() => Window<UISelectRoles>() != null));
        Window<UISelectRoles>().mainComp.m_NickName.text = account;
        Assert.True(Stage.inst.Click(Window<UISelectRoles>().mainComp.m_BtnSubmit));
        Assert.True(Until(() => Window<UITeaching>() != null));
        Assert.True(Stage.inst.Click(Window<UITeaching>().mainComp.m_oldPeopleBtn1));
        Assert.True(Stage.inst.Click(Window<UITeaching>().mainComp.m_btn_Confirm));
        Assert.True(Until(() => Window<UIhudHomematching>() != null));
    }
}
