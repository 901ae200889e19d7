// Plays Unity's part: boots the start object (NFramework.Application) on a new GameObject, runs frames in real
// time, and turns typed lines into touches on the FairyGUI screen stand-in. Commands (one a line, from stdin):
//   show | click <path> | type <path> <text> | select <path> <index or value> | touch <path> begin|end
//   drag <path> <dx> <dy> | wait <seconds> | quit
// A path names FairyGUI children by name from a window down, e.g. hudLogin/main/login, list items by index; the window
// is named by its package or its class.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using FairyGUI;
using UnityEngine;

static class Program
{
    const float FrameTime = 1f / 30f;

    static void Main()
    {
        new GameObject("Application").AddComponent<NFramework.Application>();
        Run(1f);
        // Lines are read on their own thread: as in Unity, frames run on in real time while nothing is typed.
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            for (string read; (read = Console.ReadLine()) != null; ) lines.Add(read);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();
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

    /// <summary>Runs frames for the given seconds of real time.</summary>
    static void Run(float seconds)
    {
        Stopwatch clock = Stopwatch.StartNew();
        do
        {
            EngineHost.RunFrame(FrameTime);
            int left = (int)(FrameTime * 1000 - clock.ElapsedMilliseconds % (FrameTime * 1000));
            Thread.Sleep(Math.Max(1, left));
        } while (clock.Elapsed.TotalSeconds < seconds);
    }

    static string WindowName(GObject obj)
    {
        Window window = obj as Window;
        GObject pane = window != null ? window.contentPane : obj;
        if (pane != null && pane.packageItem != null) return pane.packageItem.owner.name;
        return string.IsNullOrEmpty(obj.name) ? obj.GetType().Name : obj.name;
    }

    static GObject Find(string path)
    {
        string[] names = path.Split('/');
        GObject obj = null;
        foreach (GObject child in GRoot.inst.GetChildren())
        {
            if (child.visible && (WindowName(child) == names[0] || child.GetType().Name == names[0])) obj = child;
        }
        for (int i = 1; obj != null && i < names.Length; ++i)
        {
            GComponent com = obj is Window ? ((Window)obj).contentPane : obj.asCom;
            obj = com?.GetChild(names[i]) ?? (com is GList && int.TryParse(names[i], out int n) && n < com.numChildren ? com.GetChildAt(n) : null);
        }
        if (obj == null) throw new Exception("no " + path);
        return obj;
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
            else if (com is GList) Show(child, com.GetChildIndex(child).ToString(), depth + 1);
        }
    }
}
