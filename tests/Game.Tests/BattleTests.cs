using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Script.battle.common;
using DG.Tweening;
using Google.Protobuf.Collections;
using Server;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Matchmaking and battle against the server stand-in; the rules under them.
public class BattleTests
{
    static GameObject Find(string path) { return Commands.Find(path); }
    static string Label(string path) { return Find(path).GetComponent<Text>().text; }
    static BattlePlayer Me { get { return GameData.inst.me; } }
    static float X { get { return Me.GameObject.transform.localPosition.x; } }

    static T ServerField<T>(GameHarness h, string name)
    {
        return (T)typeof(GameServer.Server).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(h.Server);
    }

    // The server's record of the local user, and its player in the room (null outside one).
    static GameServer.User ServerUser(GameHarness h)
    {
        lock (h.Server) return ServerField<Dictionary<uint, GameServer.User>>(h, "byUid")[GameData.inst.CtxUser.UserId];
    }

    static GameServer.Player ServerPlayer(GameHarness h)
    {
        GameServer.User u = ServerUser(h);
        lock (h.Server) return u.Room == null ? null : u.Room.Players.FirstOrDefault(p => p.User == u);
    }

    // How many wait for a match (the one user here).
    static int Waiting(GameHarness h)
    {
        lock (h.Server) return ServerField<System.Collections.ICollection>(h, "waiting").Count;
    }

    [Fact]
    public void MatchmakingQueuesShowsTheTipCancelsAndLoadsTheBattle()
    {
        using (var h = new GameHarness())
        {
            // The lobby queues a quick match (type 0) without the tip and keeps type 3 as the last room type.
            h.LoginToLobby();
            Assert.Equal(1, Waiting(h));
            Assert.Equal(3u, GameData.inst.lastRoomType);
            Assert.Null(Find("Navigator/matchTipWindow"));

            // Another mode shows the tip: a count-up timer and my head.
            Assert.Null(h.Run("click Navigator/main/luandou"));
            Assert.True(h.RunUntil(() => Find("Navigator/matchTipWindow") != null, 2));
            Assert.Equal("00:00", Label("Navigator/matchTipWindow/timeLab"));
            Assert.Equal(GameData.inst.CtxUser.UserName, Label("Navigator/matchTipWindow/container/#0/userName"));
            Assert.True(GameData.inst.isMatch);
            Assert.True(h.RunUntil(() => Label("Navigator/matchTipWindow/timeLab") == "00:01", 2));

            // Cancel leaves the queue.
            Assert.Null(h.Run("click Navigator/matchTipWindow/close"));
            Assert.Null(Find("Navigator/matchTipWindow"));
            Assert.False(GameData.inst.isMatch);
            Assert.True(h.RunUntil(() => Waiting(h) == 0 && h.Log.Any(l => l.Contains("match-time") && l.Contains("\"issuccess\":\"0\"")), 2));

            // Matched: the tip window goes; the loading bar shows a tip and half the progress.
            Assert.Null(h.Run("click Navigator/main/luandou"));
            TextMesh tip = null, progress = null;
            bool tipWindow = true;
            Assert.True(h.RunUntil(() =>
            {
                if (tip == null && Find("loadingbar") != null)
                {
                    tip = Find("loadingbar/txtTips").GetComponent<TextMesh>();
                    progress = Find("loadingbar/txtProgress").GetComponent<TextMesh>();
                    tipWindow = Find("Navigator/matchTipWindow") != null;
                }
                return h.Scene == Global.SCENE_BATTLE;
            }, 6));
            // What the bar showed on the lobby's last frame.
            Assert.False(tipWindow);
            Assert.StartsWith("提示：", tip.text);
            Assert.NotEqual("提示：策划很懒没有配提示信息", tip.text);
            Assert.Equal("45 %", progress.text);
            Assert.Contains(h.Log, l => l.Contains("match-time") && l.Contains("\"issuccess\":\"1\""));
        }
    }

    [Fact]
    public void EnterBuildsMapPlayerItemsStarsTeamVoiceAndDropsTheLoadingBar()
    {
        using (var h = new GameHarness())
        {
            // The lobby's bar goes on from where the scene load left it to 100 while my avatar is pooled,
            // and my player takes that instance from the pool.
            h.LoginToLobby();
            LoadingCtrl bar = null;
            GameObject pooled = null;
            FieldInfo pool = typeof(SimpleObjectPool).GetField("inactiveInstances", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.True(h.RunUntil(() =>
            {
                bar = bar ?? UnityEngine.Object.FindObjectOfType<LoadingCtrl>();
                Stack<GameObject> stack;
                if (pooled == null && h.Scene == Global.SCENE_BATTLE &&
                    ((Dictionary<string, Stack<GameObject>>)pool.GetValue(SimpleObjectPool.Instance)).TryGetValue("hero_01", out stack))
                    pooled = stack.Peek();
                return Me != null && Me.GameObject != null;
            }));
            Assert.Equal(100, bar.Progress());
            Assert.Equal(100, bar.slider.value);
            Assert.Same(pooled, Me.Player);
            GameServer.Room room = ServerUser(h).Room;

            // The pooled map's settings; its layers under GameLayer.
            Assert.NotNull(GameData.inst.settings);
            Assert.NotNull(Find("GameLayer/SceneItems"));
            Assert.NotNull(Find("GameLayer/SpineGameObject"));

            // My player: a container under GameLayer with the avatar's prefab and the overhead UI.
            Assert.Same(Me.Player, Find("GameLayer/container/hero_01(Clone)"));
            Assert.Equal(GameData.inst.CtxUser.UserName, Label("GameLayer/container/id" + Me.uid + "/NameLabel"));
            // A player with no team (0) keeps the bar's sprite and takes its name.
            BattlePlayerUI ui = Find("GameLayer/container/id" + Me.uid).GetComponent<BattlePlayerUI>();
            ui.UserInfo = new PRO_UserInfo { UserName = "solo" };
            Assert.Equal("solo", ui.NameLabel.text);

            // The snapshot's items and stars, the team, the end time, the team's voice room.
            Assert.Equal(room.Items.Select(i => i.ItemId).OrderBy(i => i), GameManager.inst.items.Keys.OrderBy(i => i));
            Assert.All(room.Foods, cell => Assert.NotNull(GameManager.inst.GetFoodItem((int)cell)));
            Assert.Equal(ServerPlayer(h).Info.Team, GameData.inst.myTeam);
            Assert.Equal(room.EndTime, GameData.inst.gameEndTime);
            Assert.Contains("[GCloudVoice] JoinTeamRoom " + room.Key + "-" + GameData.inst.myTeam + " 10000", h.Log);

            Assert.True(h.RunUntil(() => bar == null, 0.1f));

            // A start push without match data still marks the players loaded.
            GameManager.inst.loadUserInfos = false;
            lock (h.Server)
            {
                typeof(GameServer.Server).GetMethod("Push", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(h.Server, new object[] { ServerUser(h), "onStart", new onStart() });
                typeof(GameServer.Server).GetMethod("Flush", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(h.Server, null);
            }
            Assert.True(h.RunUntil(() => GameManager.inst.loadUserInfos, 2));
        }
    }

    [Fact]
    public void ControlBitsReachTheServerAndFramesMoveThePlayer()
    {
        using (var h = new GameHarness())
        {
            h.EnterBattle();
            // Idle, the player sinks to the ground and stands there; Right then walks.
            Assert.True(h.RunUntil(() => (Me.userInfo.Update.State & 1u << (int)UserState.OnGround) != 0, 4));
            FieldInfo tweener = typeof(GameItem).GetField("tweener", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.True(h.RunUntil(() => !((Tweener)tweener.GetValue(Me)).IsPlaying(), 2));
            Tweener ended = (Tweener)tweener.GetValue(Me);
            float x0 = X;
            Assert.Null(h.Run("send BattleUI/Controller Right"));
            Assert.True(h.RunUntil(() => ServerPlayer(h).Info.Update.Control == 2, 2));
            Assert.True(h.RunUntil(() => X > x0 + 2, 3));
            // The move's tween took the place of the ended one, which is killed.
            Assert.False(ended.IsActive());
            Assert.Equal(SoldierAvatar.WALK_RIGHT, Me.Player.GetComponent<SoldierAvatar>().actionName);

            Assert.Null(h.Run("send BattleUI/Controller CancleRight"));
            Assert.True(h.RunUntil(() => ServerPlayer(h).Info.Update.Control == 0, 2));
            h.RunUntil(() => false, 0.5f);
            float x1 = X;
            h.RunUntil(() => false, 0.5f);
            Assert.Equal(x1, X);
            Assert.Equal(ServerPlayer(h).Info.Update.Pos.X / Global.step, x1, 2);
        }
    }

    [Fact]
    public void FramesApplyMaskedUpdatesAndAGapResyncsFromASnapshot()
    {
        using (var h = new GameHarness())
        {
            h.EnterBattle();
            // A star eaten on the server: score and exp come by their mask bits, the star leaves.
            h.Server.Command("eat " + Me.uid + " 1");
            Assert.True(h.RunUntil(() => Me.userInfo.Update.Score == 1, 2));
            Assert.Equal(10u, Me.userInfo.Update.Exp);
            Assert.True(h.RunUntil(() => GameManager.inst.GetFoodItem(1) == null, 3));

            // A lost index: the snapshot brings back a star dropped here; moving goes on.
            GameManager.inst.RemoveFoodItem(2);
            Assert.Null(h.Run("send BattleUI/Controller Right"));
            Assert.True(h.RunUntil(() => ServerPlayer(h).Info.Update.Control == 2, 2));
            h.Server.Command("skip");
            Assert.True(h.RunUntil(() => GameManager.inst.GetFoodItem(2) != null, 3));
            float x = X;
            Assert.True(h.RunUntil(() => X > x + 1, 2));
        }
    }

    [Fact]
    public void HudCountsDownAndShowsTeamScoreWifiAndMinimap()
    {
        using (var h = new GameHarness())
        {
            h.EnterBattle();
            Assert.True(h.RunUntil(() => Label("BattleUI/CountDown/Text") != "", 1));
            string start = Label("BattleUI/CountDown/Text");
            Assert.Matches(@"^0[23]:[0-5]\d$", start);

            // My team's score in the first bar.
            h.Server.Command("eat " + Me.uid + " 3");
            Assert.True(h.RunUntil(() => Label("BattleUI/Teamscore/score/team1/currentScore") == "1", 2));
            Assert.Equal("0", Label("BattleUI/Teamscore/score/team2/currentScore"));

            // Frames every 100 ms on loopback: the best wifi icon once the gaps are measured.
            Image wifi = Find("BattleUI/info/wifi").GetComponent<Image>();
            Assert.True(h.RunUntil(() => wifi.sprite == BattleUI.inst.wifis[2], 5));
            Assert.True(string.CompareOrdinal(Label("BattleUI/CountDown/Text"), start) < 0);

            // One minimap point: my position scaled into the map, marked first of my team.
            Transform map = Find("BattleUI/miniMap").transform;
            Assert.Equal(1, map.childCount);
            BattleMapPoint point = map.GetChild(0).GetComponent<BattleMapPoint>();
            Assert.True(point.gameObject.activeSelf);
            Assert.Equal((float)Mathf.FloorToInt(X * 320 / GameData.inst.sceneSize.x), point.transform.localPosition.x);
            Assert.Same(point.firstSigns[(int)GameData.inst.PopTeamId(Me.team) - 1], point.icon.sprite);
        }
    }

    [Fact]
    public void QuitMatchReturnsToTheLobbyAndLeavesTheRoom()
    {
        using (var h = new GameHarness())
        {
            h.EnterBattle();
            GameServer.Room room = ServerUser(h).Room;

            // A rival who leaves: the server's onLeave takes his player and his minimap dot.
            var rival = new PRO_UserInfo { Uid = 77, UserName = "Rival", Team = 2, HeadId = 1, Update = new PRO_UserUpdate { BallNum = 3, Level = 1 } };
            rival.Avatars[(uint)AvatarSlot.Main] = 1030001;
            GameManager.inst.CreatePlayer(rival);
            Transform map = Find("BattleUI/miniMap").transform;
            Assert.Equal(2, map.childCount);
            lock (h.Server)
            {
                typeof(GameServer.Server).GetMethod("Push", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(h.Server, new object[] { ServerUser(h), "onLeave", new onLeave { Uid = 77 } });
                typeof(GameServer.Server).GetMethod("Flush", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(h.Server, null);
            }
            Assert.True(h.RunUntil(() => map.childCount == 1, 2));
            Assert.Null(GameManager.inst.GetPlayer(77));

            Assert.Null(h.Run("send BattleIndex QuitMatch"));
            Assert.True(h.RunUntil(() => h.Scene == Global.SCENE_MATCH && Find("Navigator/main") != null, 2));
            Assert.Equal(0u, GameData.inst.gameEndTime);
            Assert.Empty(GameManager.inst.players);
            Assert.Contains(h.Log, l => l.StartsWith("[GCloudVoice] QuitRoom " + room.Key));
            Assert.True(h.RunUntil(() => ServerUser(h).Room == null, 2));
        }
    }

    // The game's frame path with frames built here: masked copies, eaten stars, and the index rule.
    [Fact]
    public void FramesCopyOnlyMaskedFieldsAndAnIndexGapAsksForASnapshot()
    {
        using (var h = new GameHarness())
        {
            h.EnterBattle();
            CustomLogger.EnableConsolePrint = true;
            Func<int> queries = () => h.Log.Count(l => l.EndsWith("请求所有玩家数据"));
            int asked = queries();
            FieldInfo last = typeof(GameManager).GetField("preFrame", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.True(h.RunUntil(() => last.GetValue(GameManager.inst) != null, 2));
            uint index = ((onFrame)last.GetValue(GameManager.inst)).Index;
            PRO_Vector2D pos = Me.userInfo.Update.Pos;
            Func<uint, uint, onFrame> frame = (i, mask) =>
            {
                var f = new onFrame { Index = i };
                var u = new PRO_UserUpdate { Mask = mask, Score = 42, Kills = 5, Deads = 2, BallNum = 5, Level = 7, Exp = 700 };
                u.Pos = new PRO_Vector2D { X = 900 };
                f.Update.Add(new PRO_UserInfo { Uid = Me.uid, Update = u });
                return f;
            };

            GameManager.inst.AddOnFrameData(frame(index + 1, 16));
            PRO_UserUpdate up = Me.userInfo.Update;
            Assert.Equal(new uint[] { 42, 0, 0, 3, 1, 0 }, new[] { up.Score, up.Kills, up.Deads, up.BallNum, up.Level, up.Exp });
            Assert.Same(pos, up.Pos);

            GameManager.inst.AddOnFrameData(frame(index + 2, 64 | 128 | 1));
            Assert.Equal(new uint[] { 42, 5, 2, 3, 1 }, new[] { up.Score, up.Kills, up.Deads, up.BallNum, up.Level });
            Assert.Equal(900f, up.Pos.X);
            Assert.Equal("5", Label("BattleUI/killText"));
            Assert.Equal("2", Label("BattleUI/deathText"));

            // Neither a repeated index nor the next one asks for a snapshot; a skipped index does.
            GameManager.inst.AddOnFrameData(frame(index + 2, 0));
            GameManager.inst.AddOnFrameData(frame(index + 3, 0));
            Assert.Equal(asked, queries());
            GameManager.inst.AddOnFrameData(frame(index + 5, 0));
            Assert.Equal(asked + 1, queries());

            // Eaten stars go whatever the mask.
            onFrame eat = frame(index + 6, 0);
            eat.Update[0].Update.EatenExpFoods.Add(4);
            GameManager.inst.AddOnFrameData(eat);
            Assert.Equal(42u, up.Score);
            Assert.True(h.RunUntil(() => GameManager.inst.GetFoodItem(4) == null, 3));

            // A frame user with no update is passed over, known or new.
            GameManager.inst.UpdatePlayerInfos(new RepeatedField<PRO_UserInfo> { new PRO_UserInfo { Uid = Me.uid }, new PRO_UserInfo { Uid = 999 } });
            Assert.Null(GameManager.inst.GetPlayer(999));

            // A snapshot without my player clears it from the scene.
            BattlePlayer me = Me;
            GameManager.inst.UpdateQueryAll(new AllGameInfo());
            Assert.Null(me.GameObject);
        }
    }

    static BattlePlayer Player(string name, uint team, uint score, uint kills = 0, uint deads = 0, uint frame = 0)
    {
        return new BattlePlayer
        {
            userName = name, changeFrame = frame,
            userInfo = new PRO_UserInfo { Team = team, Update = new PRO_UserUpdate { Score = score, Kills = kills, Deads = deads } }
        };
    }

    // Within a team: score, more kills, fewer deaths, then the later score change (teamRank 1: the minimap's first sign).
    [Fact]
    public void TeamRankOrdersScoreKillsDeathsThenLatestChange()
    {
        BattlePlayer[] team1 =
        {
            Player("a", 1, 10, kills: 1), Player("b", 1, 10, kills: 3), Player("c", 1, 10, 3, deads: 2, frame: 10),
            Player("d", 1, 10, 3, deads: 2, frame: 50), Player("e", 1, 20),
        };
        var cmp = new BattleTeamRankCompare();
        foreach (BattlePlayer x in team1)
            foreach (BattlePlayer y in team1)
                Assert.Equal(Math.Sign(cmp.Compare(x, y)), -Math.Sign(cmp.Compare(y, x)));

        var gm = new GameManager();
        uint uid = 1;
        foreach (BattlePlayer p in team1.Concat(new[] { Player("f", 2, 5), Player("g", 2, 7) }))
            gm.players.Add(uid++, p);
        GameData.inst.lastRoomType = 3;
        gm.SortScoreRank();
        Assert.Equal("ebdca", string.Concat(team1.OrderBy(p => p.teamRank).Select(p => p.userName)));
        Assert.Equal(new uint[] { 2, 1 }, gm.players.Values.Where(p => p.userInfo.Team == 2).Select(p => p.teamRank));
    }

    // The HUD's countdown: updates each second while a second or more is left, then completes.
    [Fact]
    public void CountdownTicksEachSecondAsZeroPaddedMinutesAndSeconds()
    {
        Assert.Equal(new[] { "00:00", "00:09", "01:01", "10:00", "66:40" }, new[] { 0, 9, 61, 600, 4000 }.Select(TimeFormat.getStringMinuteSecond));

        EngineHost.Reset();
        EngineHost.Fast = true;
        new GameObject().AddComponent<TimerManager>();
        TimeTick.inst.clear();
        var remain = new List<long>();
        long left = -1;
        TimeTick.inst.addListener(new TimeTickData(3, d => remain.Add(d.remainTime), d => left = d.remainTime));
        Assert.Equal(new long[] { 3000 }, remain);
        Assert.True(EngineHost.RunUntil(() => left >= 0, 4));
        Assert.Equal(2, remain.Count);
        Assert.InRange(remain[1], 1900, 2000);
        Assert.InRange(left, 0, 999);
        Assert.False(TimeTick.inst.running);
        // Two countdowns ending in one tick beside a longer one complete once each.
        int done = 0;
        TimeTick.inst.addListener(new TimeTickData(3, null, null));
        TimeTick.inst.addListener(new TimeTickData(1, null, d => done++));
        TimeTick.inst.addListener(new TimeTickData(1, null, d => done++));
        Assert.True(EngineHost.RunUntil(() => done >= 2, 2));
        EngineHost.Step();
        Assert.Equal(2, done);
    }
}
