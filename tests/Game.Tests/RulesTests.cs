/*
 * Checks engine-side game services under the test engine host: the settings flags and sound
 * playback, the millisecond timers, and the object pool. NewEngine resets EngineHost and gives it
 * a fresh temp data folder at the start of each test. Step advances one frame, and RunUntil runs
 * frames until a condition holds or the given seconds pass.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class RulesTests
{
    static void NewEngine()
    {
        EngineHost.Reset();
        EngineHost.DataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        EngineHost.Fast = true;
    }

    [Fact]
    public void GlobalFlagsComeFromPlayerPrefsAndUpdateKey()
    {
        NewEngine();
        // Set before Global exists, so the first step reads sound as off while music and the log
        // flag keep the values asserted below.
        PlayerPrefs.SetInt(Global.SOUND_KEY, 0);
        new GameObject().AddComponent<SoundController>();
        Global g = new GameObject().AddComponent<Global>();
        EngineHost.Step();
        Assert.False(Global.isSound);
        Assert.True(Global.isMusic);
        Assert.False(Global.isRecode);
        g.UpdateKey(Global.SOUND_KEY, true);
        // Music started before any track leaves a clipless source: effects still play, StopAndPlay replaces one.
        SettingsTests.Load();
        Assert.Equal("ButtonClick", SoundController.inst.PlayAudio("ButtonClick", null).clip.name);
        var avatar = new GameObject();
        avatar.AddComponent<AudioSource>();
        SoundController.inst.StopAndPlay("fly", avatar);
        EngineHost.Step();
        // StopAndPlay leaves the avatar with a single source playing fly, rather than adding a
        // second source.
        Assert.Equal("fly", Assert.Single(avatar.GetComponents<AudioSource>()).clip.name);
        g.UpdateKey(Global.MUSIC_KEY, false);
        g.UpdateKey(Global.RECODE_LOG_KEY, true);
        Assert.True(Global.isSound && !Global.isMusic && CustomLogger.EnableConsolePrint);
        Assert.Equal(0, g.GetPlayerPrefsValue(Global.MUSIC_KEY));
        Assert.Equal(1, g.GetPlayerPrefsValue(Global.RECODE_LOG_KEY));
        g.UpdateKey(Global.RECODE_LOG_KEY, false);
        Assert.False(CustomLogger.EnableConsolePrint);
    }

    [Fact]
    public void TimersFireByTheirMilliseconds()
    {
        NewEngine();
        new GameObject().AddComponent<TimerManager>();
        int once = 0, every = 0, cleared = 0;
        TimerManager.setTimeout(() => once++, 100);
        uint interval = TimerManager.setInterval(() => every++, 100);
        TimerManager.clearTimeout(TimerManager.setTimeout(() => cleared++, 30));
        for (int i = 0; i < 3; i++) EngineHost.Step(); // 3 frames of 33 ms
        // 99 ms is short of 100 ms, so neither the timeout nor the interval has fired yet.
        Assert.Equal(0, once + every);
        Assert.True(EngineHost.RunUntil(() => every == 3, 2));
        Assert.Equal(1, once);
        TimerManager.clearInterval(interval);
        // After clearing the interval, half a second more must leave the count at 3.
        EngineHost.RunUntil(() => false, 0.5f);
        Assert.Equal(3, every);
        Assert.Equal(0, cleared);
        // Whichever of two due timers runs first clears the other and sets a timer that takes its id.
        uint a = 0, b = 0;
        int fresh = 0;
        // a and b are both assigned before either timer fires, so each callback clears the other's
        // real id.
        a = TimerManager.setTimeout(() => { TimerManager.clearTimeout(b); TimerManager.setTimeout(() => fresh++, 50); }, 50);
        b = TimerManager.setTimeout(() => { TimerManager.clearTimeout(a); TimerManager.setTimeout(() => fresh++, 50); }, 50);
        Assert.True(EngineHost.RunUntil(() => fresh == 1, 1));
    }

    [Fact]
    public void PoolGivesBackRecycledObjectsByKey()
    {
        NewEngine();
        SimpleObjectPool pool = SimpleObjectPool.Instance;
        var bomb = new GameObject("bomb");
        GameObject got;
        Assert.False(pool.TryGetObject("bomb", out got));
        pool.HandleObject("bomb", bomb);
        bomb.transform.localPosition = Vector3.one;
        pool.RecycleObject(bomb);
        Assert.False(bomb.activeSelf);
        // Recycling deactivates the object and parents it under the pool.
        Assert.True(bomb.transform.parent == pool.transform);
        Assert.False(pool.TryGetObject("food", out got));
        Assert.True(pool.TryGetObject("bomb", out got));
        Assert.Same(bomb, got);
        // Taking it back reactivates it, unparents it and resets its local position, so the
        // Vector3.one set earlier is gone.
        Assert.True(got.activeSelf && got.transform.parent == null && got.transform.localPosition == Vector3.zero);
        // The key held only one object, so a second take finds none.
        Assert.False(pool.TryGetObject("bomb", out got));
        var stray = new GameObject("stray");
        pool.RecycleObject(stray);
        EngineHost.Step();
        // An object recycled without being registered is destroyed instead, and its null check
        // turns true after the step.
        Assert.True(stray == null);
    }
}
