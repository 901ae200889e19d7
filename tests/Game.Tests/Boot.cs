using System;
using System.IO;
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
}
