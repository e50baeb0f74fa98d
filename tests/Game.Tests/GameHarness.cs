// The game as the player runs it (example/Player's scene table and commands) against an in-process server stand-in.
// Usage:
//   using (var h = new GameHarness())          // server on free loopback ports, fresh data folder, "Boot" loaded
//   {
//       h.LoginToLobby();                       // boot -> login -> (tutorial pref set) -> "Navigator"
//       h.Run("click Navigator/main/luandou");  // Commands.Run: click/type/send/tap/wait/show
//       Assert.True(h.RunUntil(() => h.Scene == "Battle"));
//   }
// h.EnterBattle() logs in and rides the lobby's quick match into the Battle scene until the player has spawned.
// new GameHarness(status: "0") serves a closed server list; new GameHarness(server: false) has none (the list URL
// refuses); new GameHarness(dataPath: dir) reuses a data folder (the same device), which is then left in place.
// Frames are paced to real time; every harness boots anew, as a fresh process would (the game's singletons dropped).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public sealed class GameHarness : IDisposable
{
    public GameServer.Server Server;
    public readonly string DataPath;
    public readonly List<string> Log = new List<string>();
    readonly bool ownData;

    public GameHarness(string status = "1", bool server = true, string dataPath = null)
    {
        EngineHost.Reset();
        DropSingletons();
        EngineHost.Fast = false;
        ownData = dataPath == null;
        DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        EngineHost.DataPath = DataPath;
        string url = "http://127.0.0.1:" + GameServer.Server.FreePort() + "/gravity.xml";
        if (server)
        {
            Server = new GameServer.Server(0, 0, status);
            Server.Start();
            url = "http://127.0.0.1:" + Server.HttpPort + "/gravity.xml";
        }
        Application.logMessageReceived += (text, stack, type) => Log.Add(type == LogType.Log ? text : type + ": " + text);
        Scenes.ServerListUrl = url;
        Scenes.Register();
        EngineHost.Start("Boot");
    }

    public string Scene { get { return SceneManager.GetActiveScene().name; } }

    public bool RunUntil(Func<bool> done, float seconds = 20) { return EngineHost.RunUntil(done, seconds); }

    public string Run(string command) { return Commands.Run(command); }

    /// <summary>Boots and logs in with the tutorial marked done; fails the test unless the lobby is up.</summary>
    public void LoginToLobby()
    {
        PlayerPrefs.SetInt(SystemInfo.deviceUniqueIdentifier, 1);
        Assert.True(RunUntil(() => Scene == Global.SCENE_MATCH && GameData.inst.CtxUser != null),
            "no lobby; log tail:\n" + string.Join("\n", Log.Skip(Math.Max(0, Log.Count - 15))));
        RunUntil(() => false, 0.2f);
    }

    /// <summary>Logs in and lets the lobby's quick match take the player into battle, up to its own spawn.</summary>
    public void EnterBattle()
    {
        LoginToLobby();
        Assert.True(RunUntil(() => Scene == Global.SCENE_BATTLE && GameData.inst.me != null && GameData.inst.me.GameObject != null),
            "no battle; log tail:\n" + string.Join("\n", Log.Skip(Math.Max(0, Log.Count - 15))));
    }

    public void Dispose()
    {
        EngineHost.Reset();
        if (Server != null) Server.Stop();
        if (ownData)
        {
            try { Directory.Delete(DataPath, true); }
            catch (IOException) { }
        }
    }

    // A fresh process has none of the game's plain singletons (settings load once, server list, Service, proxies).
    static void DropSingletons()
    {
        foreach (Type t in typeof(Global).Assembly.GetTypes())
        {
            if (t.ContainsGenericParameters || typeof(UnityEngine.Object).IsAssignableFrom(t)) continue;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (f.FieldType == t && !f.IsInitOnly && !f.IsLiteral) f.SetValue(null, null);
        }
    }
}
