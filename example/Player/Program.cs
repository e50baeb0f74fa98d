// The host's part: starts the game as the Unity player does and runs its frame loop; typed commands
// (stdin, or --script FILE first) act as the user's input between frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using HedgehogTeam.EasyTouch;

public static class Program
{
    public static void Main(string[] args)
    {
        string data = Environment.GetEnvironmentVariable("PLAYER_DATA");
        string server = Environment.GetEnvironmentVariable("GAME_SERVER_LIST");
        string script = null;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--data": data = args[++i]; break;
                case "--server": server = args[++i]; break;
                case "--script": script = args[++i]; break;
                case "--fast": EngineHost.Fast = true; break;
            }
        }
        if (!string.IsNullOrEmpty(data))
        {
            EngineHost.DataPath = Path.GetFullPath(data);
        }
        if (!string.IsNullOrEmpty(server))
        {
            Scenes.ServerListUrl = server;
        }

        Queue<string> lines = new Queue<string>(script != null ? File.ReadAllLines(script) : new string[0]);
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lock (lines) lines.Enqueue(line);
            }
        });
        reader.IsBackground = true;
        reader.Start();

        Scenes.Register();
        EngineHost.Start("Boot");
        // One command per frame; at the end of stdin the game keeps running until it quits.
        while (!EngineHost.QuitRequested)
        {
            string line = null;
            lock (lines)
            {
                if (lines.Count > 0) line = lines.Dequeue();
            }
            if (line != null)
            {
                string output;
                try { output = Commands.Run(line); }
                catch (Exception e) { output = e.Message; }
                if (output != null) Console.WriteLine(output);
            }
            EngineHost.Step();
        }
    }
}

/// <summary>
/// The typed commands: click PATH, type PATH TEXT, send PATH METHOD [ARG], tap X Y, wait SECONDS,
/// show, quit. PATH is a root object's name then child names ("Navigator/main/luandou"); a segment
/// "#N" is the N-th child. Run returns what the command prints (null for nothing).
/// </summary>
public static class Commands
{
    public static string Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return null;
        GameObject go = words.Length > 1 ? Find(words[1]) : null;
        switch (words[0])
        {
            case "click":
                if (go == null) return "not found: " + Arg(words, 1);
                return EngineHost.Click(go) ? null : "not clickable: " + words[1];
            case "type":
                if (go == null) return "not found: " + Arg(words, 1);
                return EngineHost.Type(go, Arg(words, 2)) ? null : "no InputField: " + words[1];
            case "send":
                if (go == null || words.Length < 3) return "not found: " + Arg(words, 1);
                string[] call = words[2].Split(new[] { ' ' }, 2);
                int n;
                if (call.Length == 1) go.SendMessage(call[0]);
                else if (int.TryParse(call[1], out n)) go.SendMessage(call[0], n);
                else go.SendMessage(call[0], call[1]);
                return null;
            case "tap":
                EasyTouch.Tap(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                return null;
            case "wait":
                EngineHost.RunUntil(() => false, float.Parse(Arg(words, 1), CultureInfo.InvariantCulture));
                return null;
            case "show":
                return Show();
            case "quit":
                Application.Quit();
                return null;
        }
        return "unknown command: " + words[0];
    }

    static string Arg(string[] words, int i)
    {
        return i < words.Length ? words[i] : string.Empty;
    }

    /// <summary>
    /// The active object at PATH, or null.
    /// </summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        GameObject root = GameObject.Find("/" + names[0]);
        Transform t = root != null ? root.transform : null;
        for (int i = 1; i < names.Length && t != null; i++)
        {
            int n;
            if (names[i].StartsWith("#") && int.TryParse(names[i].Substring(1), out n))
                t = n < t.childCount ? t.GetChild(n) : null;
            else
                t = t.Find(names[i]);
        }
        return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
    }

    // The roots that hold the UI: the persistent window layers, the scenes' UI, the loading bar and the battle field.
    static readonly string[] uiRoots = { "WindowManager", "LoginUI", "Guide", "Navigator", "loadingbar", "BattleUI", "GameLayer" };

    // Every active Text (and TextMesh) under those roots, with its path; where each player stands.
    static string Show()
    {
        StringBuilder sb = new StringBuilder();
        foreach (string name in uiRoots)
        {
            GameObject root = GameObject.Find("/" + name);
            if (root == null) continue;
            foreach (Text t in root.GetComponentsInChildren<Text>())
                sb.AppendLine(PathOf(t.transform) + ": " + OneLine(t.text));
            foreach (TextMesh t in root.GetComponentsInChildren<TextMesh>())
                sb.AppendLine(PathOf(t.transform) + ": " + OneLine(t.text));
            foreach (BattlePlayerUI p in root.GetComponentsInChildren<BattlePlayerUI>())
                sb.AppendLine(PathOf(p.transform) + " at " + p.transform.parent.localPosition);
        }
        return sb.ToString().TrimEnd();
    }

    static string OneLine(string text)
    {
        return text == null ? string.Empty : text.Replace("\n", "\\n");
    }

    static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }
}
