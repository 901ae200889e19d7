extern alias server;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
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
        // The program keeps these in statics, set once a process; a start in the same test process begins anew.
        SelleRia.FileTool.ConfigFileBasicPath = UnityEngine.Application.persistentDataPath + "/Resources/DataFiles/";
        BindingFlags statics = BindingFlags.NonPublic | BindingFlags.Static;
        Type teach = typeof(TeachManager);
        ((System.Collections.IDictionary)teach.GetField("teachDict", statics).GetValue(null)).Clear();
        ((System.Collections.IList)teach.GetField("CurPlayTriggerTeach", statics).GetValue(null)).Clear();
        ((System.Collections.IList)teach.GetField("CurCheckPlayTeach", statics).GetValue(null)).Clear();
        teach.GetField("CurForceTeachStep", statics).SetValue(null, null);
        teach.GetField("isRuningTeach", statics).SetValue(null, false);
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

    /// <summary>Enter, create the role and choose the veteran (or new player's) start: the lobby is open.</summary>
    public static void Home(server::GameServer.Server gameServer, string account, bool newPlayer = false)
    {
        Enter(gameServer, account);
        Assert.True(Until(() => Window<UISelectRoles>() != null));
        Window<UISelectRoles>().mainComp.m_NickName.text = account;
        Assert.True(Stage.inst.Click(Window<UISelectRoles>().mainComp.m_BtnSubmit));
        Assert.True(Until(() => Window<UITeaching>() != null));
        Assert.True(Stage.inst.Click(newPlayer ? Window<UITeaching>().mainComp.m_newPeopleBtn1 : Window<UITeaching>().mainComp.m_oldPeopleBtn1));
        Assert.True(Stage.inst.Click(Window<UITeaching>().mainComp.m_btn_Confirm));
        Assert.True(Until(() => Window<UIhudHomematching>() != null));
    }

    /// <summary>From the lobby: the team mode picked in its box (if given), then start: the battle HUD is up.</summary>
    public static NUIExport.hudBattlePVP1.UI_main Battle(string mode = null)
    {
        UIhudHomematching home = Window<UIhudHomematching>();
        if (mode != null)
        {
            home.mainComp.m_teamModelChoose.value = mode;
            home.mainComp.m_teamModelChoose.onChanged.Call();
        }
        Assert.True(Stage.inst.Click(home.mainComp.m_pvp1Btn));
        Assert.True(Until(() => Window<UIHudBattlePVP1>() != null && Window<UIHudBattlePVP1>().mainComp != null && NBattle.SceneObjectManager.LocalPlayer != null, 20f));
        return Window<UIHudBattlePVP1>().mainComp;
    }

    /// <summary>Runs the job with the error console caught, then checks that nothing was thrown on the way.</summary>
    public static void NoExceptions(Action job)
    {
        StringWriter log = new StringWriter();
        TextWriter console = Console.Error;
        Console.SetError(log);
        try
        {
            job();
        }
        finally
        {
            Console.SetError(console);
        }
        Assert.DoesNotContain("Exception", log.ToString());
    }
}
