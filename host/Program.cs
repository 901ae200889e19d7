// Plays Unity's part: boots the start object (NFramework.Application) on a new GameObject, runs frames in real
// time (about 30 a second, each advancing game time by the real time since the last, also while no line comes),
// and turns typed lines into touches on the FairyGUI screen stand-in. Commands (one a line, from stdin):
//   show | click <path> | type <path> <text> | select <path> <index or value> | touch <path> begin|end
//   move <dx> <dy> | drag <path> <dx> <dy> | add <ComponentType> | wait <seconds> | quit
// A path names FairyGUI children by name from a window down, e.g. hudLogin/login, list items by index, unnamed
// children by #index; the window is named by its package or its class. The press of `touch` is the first touch,
// which the engine also reports as mouse button 0; `move` moves it. `add` puts a new GameObject with that component
// (a type of the game's, by name or full name) in the current scene, as a designer would have placed it.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using FairyGUI;
using UnityEngine;

static class Program
{
    const float FrameTime = 1f / 30f;

    static Stopwatch s_Clock;
    static double s_LastFrame;

    static void Main()
    {
        new GameObject("Application").AddComponent<NFramework.Application>();
        // Lines are read on their own thread, so that frames go on while none comes.
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string read;
            while ((read = Console.ReadLine()) != null) lines.Add(read);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();
        s_Clock = Stopwatch.StartNew();
        Run(1f);
        while (!lines.IsCompleted)
        {
            if (!lines.TryTake(out string line))
            {
                Run(0f);
                continue;
            }
            string[] args = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (args.Length == 0) continue;
            if (args[0] == "quit") break;
            try
            {
                Execute(args);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
                Console.Error.WriteLine(e);
            }
            Run(0.2f);
        }
    }

    static void Execute(string[] args)
    {
        switch (args[0])
        {
            case "show":
                foreach (GObject child in GRoot.inst.GetChildren()) Show(child, WindowName(child), 0);
                return;
            case "wait":
                Run(float.Parse(args[1]));
                return;
            case "move":
                Stage.inst.TouchMove(float.Parse(args[1]), float.Parse(args[2]));
                return;
            case "add":
                Type type = typeof(NFramework.Application).Assembly.GetTypes().FirstOrDefault(t => (t.Name == args[1] || t.FullName == args[1])
                    && t.IsSubclassOf(typeof(Component)) && !t.IsAbstract);
                if (type == null) Console.WriteLine("error: no component type " + args[1]);
                else new GameObject(type.Name).AddComponent(type);
                return;
        }
        GObject target = Find(args[1]);
        string rest = args.Length > 2 ? args[2] : "";
        switch (args[0])
        {
            case "click":
                if (!Stage.inst.Click(target)) Console.WriteLine("error: cannot touch " + args[1]);
                break;
            case "type":
                GTextInput input = target as GTextInput ?? target.asCom?.GetChild("title") as GTextInput;
                input.text = rest;
                input.onChanged.Call();
                break;
            case "select":
                int index;
                if (target is GComboBox combo)
                {
                    if (int.TryParse(rest, out index)) combo.selectedIndex = index;
                    else combo.value = rest;
                    combo.onChanged.Call();
                }
                else if (target is GSlider slider)
                {
                    slider.value = double.Parse(rest);
                    slider.onChanged.Call();
                }
                else
                {
                    GButton button = (GButton)target;
                    button.selected = rest != "0" && rest != "false";
                    button.onChanged.Call();
                }
                break;
            case "touch":
                if (rest == "end") Stage.inst.TouchEnd();
                else if (!Stage.inst.TouchBegin(target)) Console.WriteLine("error: cannot touch " + args[1]);
                break;
            case "drag":
                string[] delta = rest.Split(' ');
                if (!Stage.inst.TouchBegin(target)) { Console.WriteLine("error: cannot touch " + args[1]); break; }
                Stage.inst.TouchMove(float.Parse(delta[0]), float.Parse(delta[1]));
                Run(0.1f);
                Stage.inst.TouchEnd();
                break;
            default:
                Console.WriteLine("error: unknown command " + args[0]);
                break;
        }
    }

    /// <summary>Runs frames for the given seconds of real time (at least one), a frame time after the last; each
    /// frame's delta is the real time since the last frame.</summary>
    static void Run(float seconds)
    {
        double end = s_Clock.Elapsed.TotalSeconds + seconds;
        do
        {
            double wait = s_LastFrame + FrameTime - s_Clock.Elapsed.TotalSeconds;
            if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
            double now = s_Clock.Elapsed.TotalSeconds;
            EngineHost.RunFrame((float)(now - s_LastFrame));
            s_LastFrame = now;
        } while (s_Clock.Elapsed.TotalSeconds < end);
    }

    static string WindowName(GObject obj)
    {
        Window window = obj as Window;
        GObject pane = window != null ? window.contentPane : obj;
        if (pane != null && pane.packageItem != null) return pane.packageItem.owner.name;
        return string.IsNullOrEmpty(obj.name) ? obj.GetType().Name : obj.name;
    }

    // The path from the topmost shown window of that name in which it leads somewhere.
    static GObject Find(string path)
    {
        string[] names = path.Split('/');
        for (int w = GRoot.inst.numChildren - 1; w >= 0; --w)
        {
            GObject obj = GRoot.inst.GetChildAt(w);
            if (!obj.visible || (WindowName(obj) != names[0] && obj.GetType().Name != names[0])) continue;
            for (int i = 1; obj != null && i < names.Length; ++i)
            {
                GComponent com = obj is Window ? ((Window)obj).contentPane : obj.asCom;
                bool byIndex = names[i].StartsWith('#') || com is GList;
                obj = com?.GetChild(names[i]) ?? (com != null && byIndex && int.TryParse(names[i].TrimStart('#'), out int n) && n >= 0
                    && n < com.numChildren ? com.GetChildAt(n) : null);
            }
            if (obj != null) return obj;
        }
        throw new Exception("no " + path);
    }

    static void Show(GObject obj, string name, int depth)
    {
        string line = new string(' ', depth * 2) + name + " (" + obj.GetType().Name + ")";
        if (!obj.visible) line += " hidden";
        if (!string.IsNullOrEmpty(obj.text)) line += " \"" + obj.text + "\"";
        if (obj is GButton) line += ((GButton)obj).selected ? " selected" : "";
        if (obj is GComboBox) line += " [" + ((GComboBox)obj).selectedIndex + "]";
        GComponent com = obj is Window ? ((Window)obj).contentPane : obj.asCom;
        if (com == null) { Console.WriteLine(line); return; }
        foreach (Controller c in com.Controllers) line += " " + c.name + "=" + c.selectedPage;
        Console.WriteLine(line);
        foreach (GObject child in com.GetChildren())
        {
            if (!string.IsNullOrEmpty(child.name)) Show(child, child.name, depth + 1);
            else Show(child, (com is GList ? "" : "#") + com.GetChildIndex(child), depth + 1);
        }
    }
}
