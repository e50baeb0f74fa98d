/*
 * Each test builds a GameHarness, enters a battle or the lobby, and drives the game either with
 * server commands ("eat", "kill", "exp", "over") or with clicks on hierarchy paths. It then steps
 * game time with h.RunUntil until a condition holds or a time limit passes, and checks UI labels,
 * player state and log lines. The game's singletons (GameData.inst, GameManager.inst,
 * BattleUI.inst) and EngineHost.Fast are shared across tests, so the assembly disables parallel
 * test runs. The rule tests call GameManager's private UpdateKillInfo by reflection, or
 * BattleCommandCtrl.Command directly, to feed exact kill and command cases.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Server;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The battle's events against the server stand-in, then the rules behind
// them: the kill radio, the revive timing, the skill limit and the command JSON.
public class BattleEventsTests
{
    /// <summary>
    /// The logged-in player's id, used as eater, killer and victim in the server commands below.
    /// </summary>
    static uint Uid => GameData.inst.CtxUser.UserId;
    static BattlePlayer Me => GameData.inst.me;
    /// <summary>
    /// A path that finds nothing gives null rather than throwing, so RunUntil conditions can poll
    /// labels that are not shown yet.
    /// </summary>
    static string Label(string path) => Commands.Find(path)?.GetComponent<Text>().text;
    static bool Logged(GameHarness h, string line) => h.Log.Exists(l => l.StartsWith(line));
    /// <summary>
    /// Fails the test unless the harness's click command returns null.
    /// </summary>
    static void Click(GameHarness h, string path) => Assert.Null(h.Run("click " + path));
    static void Click(GameObject go) => Assert.True(EngineHost.Click(go));

    static GameHarness Battle()
    {
        // If EnterBattle throws, the caller's using block never receives the harness, so it is
        // disposed here before rethrowing.
        var h = new GameHarness();
        try { h.EnterBattle(); }
        catch { h.Dispose(); throw; }
        return h;
    }

    // A player's overhead sign (its PlayerInfo is "id" + uid).
    static BattleMapSign Sign(uint uid) =>
        GameObject.Find("GameLayer").GetComponentsInChildren<BattlePlayerUI>().First(p => p.name == "id" + uid).sign;

    // A second player, as the onStart snapshot brings one (GameManager.CreatePlayer).
    static BattlePlayer Rival(uint uid, uint team)
    {
        // Update starts with 3 balloons at level 1; the team is the caller's, and the command test
        // gives 2, which its slot-0 attack then targets.
        var info = new PRO_UserInfo { Uid = uid, UserName = "Rival", Team = team, HeadId = 1, Update = new PRO_UserUpdate { BallNum = 3, Level = 1 } };
        info.Avatars[(uint)AvatarSlot.Main] = 1030001;
        return GameManager.inst.CreatePlayer(info);
    }

    // (GetComponent would grow one on a placeholder clone.)
    static bool Flying(GameObject go) => go.GetComponents<AutoFollowEndDestroy>().Length > 0;

    [Fact]
    public void EatenStarAndItemFlyIntoTheEaterAndScore()
    {
        using (var h = Battle())
        {
            NormalFoodItem star = GameManager.inst.GetFoodItem(1);
            // Single throws unless the starting item set holds exactly one fly item, one box
            // (930010) and one skill item (920010), so this also pins the spawn table.
            FlyFoodItem fly = GameManager.inst.items.Values.OfType<FlyFoodItem>().Single();
            Assert.IsType<BoxItem>(GameManager.inst.items.Values.Single(i => i.pp.Cfgid == 930010));
            Assert.IsType<SkillItem>(GameManager.inst.items.Values.Single(i => i.pp.Cfgid == 920010));
            GameObject starGo = star.GameObject, flyGo = fly.GameObject;
            Assert.True(starGo.activeInHierarchy && flyGo.activeInHierarchy);
            // Measured before eating, so the check after 0.1 s can show the star moving toward the
            // player.
            float starFar = Vector3.Distance(starGo.transform.position, Me.GameObject.transform.position);

            h.Server.Command("eat " + Uid + " 1");
            h.Server.Command("eat " + Uid + " " + fly.itemId);
            // Both fly into the eater (AutoFollowEndDestroy), then go back to the pool.
            Assert.True(h.RunUntil(() => Flying(starGo) && Flying(flyGo), 3));
            // The condition is always false; this only advances 0.1 s of game time.
            h.RunUntil(() => false, 0.1f);
            Assert.True(Vector3.Distance(starGo.transform.position, Me.GameObject.transform.position) < starFar);
            Assert.True(h.RunUntil(() => !starGo.activeSelf && !flyGo.activeSelf, 3));
            Assert.False(Flying(starGo) || Flying(flyGo));
            // Eaten items leave GameManager's tables as well as going back to the pool.
            Assert.Null(GameManager.inst.GetFoodItem(1));
            Assert.False(GameManager.inst.items.ContainsKey(fly.itemId));

            // A star: 1 point, 10 exp; an item: 10 points.
            Assert.True(h.RunUntil(() => Me.userInfo.Update.Score == 11, 2));
            Assert.Equal(10u, Me.userInfo.Update.Exp);
        }
    }

    [Fact]
    public void DeathNamesTheKillerAndRevivesAfterThreeSecondsNotBefore()
    {
        using (var h = Battle())
        {
            BattleReviveUI revive = BattleUI.inst.reviceUI;
            Assert.False(revive.gameObject.activeSelf);
            // On the ground first, where the body sinks from.
            Assert.True(h.RunUntil(() => (Me.userInfo.Update.State & 1u << (int)UserState.OnGround) != 0, 4));
            h.RunUntil(() => false, 0.4f);
            // A self-kill, so the killer named on the revive panel is the player's own name.
            h.Server.Command("kill " + Uid + " " + Uid);
            // Kept to check that the body sinks exactly 15 units before it hides.
            float y = Me.GameObject.transform.localPosition.y;
            Assert.True(h.RunUntil(() => !Me.enabled, 3));
            // Death time is taken when the disable is first seen, so the 2.95–3.2 s window below
            // allows for frame steps on either side of 3 s.
            float dead = Time.time;
            // Bit value 2 of State is set while dead; it is cleared again after revival.
            Assert.Equal(2u, Me.userInfo.Update.State & 2);
            Assert.Equal("1", Label("BattleUI/deathText"));
            Assert.True(revive.gameObject.activeSelf);
            Assert.Equal("你被 " + Me.userName + " 击落", revive.killer.text);
            Assert.Equal("你被击落了", revive.death.text);
            // The tip is one of the nine translated texts UI_BattleReviveUI_Tip0 to Tip8.
            Assert.Contains(revive.tps.text, Enumerable.Range(0, 9).Select(i => Lang.inst.trans("UI_BattleReviveUI_Tip" + i)));

            // The body sinks and hides; relive is asked 3 s after the panel showed, not before.
            Assert.True(h.RunUntil(() => !revive.gameObject.activeSelf, 5));
            Assert.InRange(Time.time - dead, 2.95f, 3.2f);
            Assert.False(Me.Player.activeSelf);
            Assert.Equal(y - 15, Me.GameObject.transform.localPosition.y, 2);
            Assert.True(h.RunUntil(() => Me.enabled, 2));
            Assert.True(Me.Player.activeSelf);
            Assert.Equal(0u, Me.userInfo.Update.State);
            // After revival the balloons are back to the 3 the player started with.
            Assert.Equal(3u, Me.userInfo.Update.BallNum);
        }
    }

    [Fact]
    public void LevelUpOffersSkillsUpToThreeEachWhilePointsAreUnspent()
    {
        using (var h = Battle())
        {
            BattleSkillUI skills = BattleUI.inst.skillUI;
            Text tip = BattleUI.inst.getSkillTipUI.tip;
            CustomLogger.EnableConsolePrint = true;
            Assert.False(skills.IsShow);
            // 400 exp takes the player from level 1 to 5.
            h.Server.Command("exp " + Uid + " 400");
            Assert.True(h.RunUntil(() => skills.IsShow, 3));
            Assert.Equal(5u, Me.userInfo.Update.Level);
            Assert.True(Logged(h, "[TDM] ReportUpgrade 5 战斗"));

            // Level 5: 4 points; skill 0 takes 3 (balloons 5, 7, 9), a 4th is refused with no request.
            for (uint lv = 1; lv <= 3; lv++)
            {
                Click(h, "BattleUI/skills/skill0");
                // LevelPoint packs spent points per skill, 3 bits each: skill 0 in bits 0–2, skill
                // 1 from bit 3. Each pick of skill 0 raises it by one, so it equals lv.
                Assert.True(h.RunUntil(() => Me.userInfo.Update.LevelPoint == lv, 3), "pick " + lv);
                Assert.Equal("气球上限提升至" + (lv * 2 + 3) + "个", tip.text);
                Assert.True(skills.IsShow);
            }
            Click(h, "BattleUI/skills/skill0");
            Assert.Equal("该技能已升到最高级", tip.text);
            h.RunUntil(() => false, 0.5f);
            Assert.Equal(3u, Me.userInfo.Update.LevelPoint);
            // No NO_SKILL error from the server is logged, so the refusal happened without an
            // answered request.
            Assert.False(h.Log.Exists(l => l.EndsWith("Error Code：" + (int)ERROR_CODE.NO_SKILL)));

            // The last point to skill 1: none left, the panel goes.
            Click(h, "BattleUI/skills/skill1");
            // Three points on skill 0 plus one on skill 1 give 3 + (1 << 3) = 11.
            Assert.True(h.RunUntil(() => Me.userInfo.Update.LevelPoint == (1 << 3 | 3), 3));
            Assert.Equal("移动速度提升至2级", tip.text);
            Assert.False(skills.IsShow);
        }
    }

    [Fact]
    public void GatherCommandShowsTheTipAndTheSignOnTheSender()
    {
        using (var h = Battle())
        {
            BattleCommandCtrl commands = BattleUI.inst.battleCommandCtrl;
            BattleMapSign sign = Sign(Uid);
            Assert.False(sign.sign.activeSelf);
            // Slot 2 is the gather command, as the command JSON test shows (type 1, own team).
            Click(h, "BattleUI/commands/command2");
            Assert.True(h.RunUntil(() => commands.commandTipLabel.text == "请求集合", 3));
            Assert.True(commands.animator.GetBool("TriggerShow"));
            Assert.True(sign.sign.activeSelf);
            Assert.Same(sign.signs[(int)SignType.Toggther], sign.icon.sprite);
            // The minimap point shows the sign too, not only the overhead one.
            Assert.True(Me.MapPoint.sign.activeSelf);
            // All three cool down on the reply.
            Assert.True(commands.commands.All(c => c.IsCd && !c.button.interactable));
            EngineHost.Fast = true; // the sign goes after 5 s
            Assert.True(h.RunUntil(() => !sign.sign.activeSelf, 6));
        }
    }

    [Fact]
    public void KillFeedPlaysFirstBloodThenTheNextKillWhenTheTipHides()
    {
        using (var h = Battle())
        {
            GameObject tip = BattleUI.inst.killTipUI.gameObject;
            Func<string> desc = () => Label("BattleUI/killTip/jishabg/desc");
            // Two self-kills back to back: the first gives the first-blood entry, and the second
            // waits for it.
            h.Server.Command("kill " + Uid + " " + Uid);
            Assert.True(h.RunUntil(() => desc() == "第一滴血", 3));
            float shown = Time.time;
            Assert.Equal(Me.userName + ">" + Me.userName, Label("BattleUI/killTip/killer/name") + ">" + Label("BattleUI/killTip/deather/name"));
            h.Server.Command("kill " + Uid + " " + Uid);
            Assert.True(h.RunUntil(() => desc() == "击落", 3));
            // The second entry appears about 2 s after the first, when the first tip hides rather
            // than replacing it at once.
            Assert.InRange(Time.time - shown, 1.95f, 2.2f);
            Assert.True(h.RunUntil(() => !tip.activeSelf, 2.2f));
        }
    }

    [Fact]
    public void GameOverShowsRewardsThenTheResultThenHome()
    {
        using (var h = Battle())
        {
            // The team voice room is joined on entering the battle; the same room is quit on going
            // home.
            Assert.True(Logged(h, "[GCloudVoice] JoinTeamRoom room1-1 10000"));
            GameRewardUI reward = BattleUI.inst.gameRewardUI;
            h.Server.Command("over");
            Assert.True(h.RunUntil(() => reward.gameObject.activeSelf, 3));
            Assert.True(GameData.inst.isGameOver);
            Assert.True(reward.hides.All(go => !go.activeSelf));
            ItemCell[] cells = reward.container.GetComponentsInChildren<ItemCell>();
            // Cells are in reward order, gold before diamonds; the report lines below name them by
            // item id 1020001 and 1010001.
            Assert.Equal(new[] { "金币 x100", "钻石 x2" }, cells.Select(c => c.itemName.text + " " + c.itemNum.text));
            Assert.True(Logged(h, "[TDM] ReportReward 1020001 100 -1 战斗结算"));
            Assert.True(Logged(h, "[TDM] ReportReward 1010001 2 -1 战斗结算"));
            // With only the player in the battle, the reported player count is 1.
            Assert.Contains("\"player-num\":\"1\"", h.Log.First(l => l.StartsWith("[TDM] ReportEvent battle-info")));
            // Rank 1: the gold medal, then the panel's show animation.
            var clip = typeof(DragonBones.Animation).GetField("state", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(reward.unityAramture.animation);
            Assert.Equal("gold01", ((DragonBones.AnimationState)clip).name);
            Assert.True(h.RunUntil(() => reward.animator.GetBool("triggerShow"), 2));

            Click(h, "BattleUI/gameReward/rewardBtn");
            // The reward panel hides at once on the click, with no time step.
            Assert.False(reward.gameObject.activeSelf);
            TeamRankListContainer list = UnityEngine.Object.FindObjectOfType<TeamRankListContainer>();
            // One row, as the player is the only one ranked.
            Assert.Equal(1, list.scrollRect.content.childCount);
            Assert.Equal(Me.userName, list.scrollRect.content.GetChild(0).GetComponent<TeamRankItem>().userName.text);
            Assert.Equal(Me.userName, list.myTeamRankItem.userName.text);
            Click(list.transform.parent.Find("Btn_HomePage").gameObject);
            Assert.True(h.RunUntil(() => h.Scene == Global.SCENE_MATCH && Commands.Find("Navigator/main") != null, 5));
            // Going home leaves isHandContinue false; Go On sets it true.
            Assert.False(GameData.inst.isHandContinue);
            Assert.False(WindowManager.instance.HasWindowOpenById(EWindowID.TEAM_GAME_OVER_WINDOW));
            Assert.True(Logged(h, "[GCloudVoice] QuitRoom room1-1 10000"));
        }
    }

    [Fact]
    public void GameOverGoOnMatchesAgain()
    {
        using (var h = Battle())
        {
            h.Server.Command("over");
            Assert.True(h.RunUntil(() => BattleUI.inst.gameRewardUI.gameObject.activeSelf, 3));
            Click(h, "BattleUI/gameReward/rewardBtn");
            TeamRankListContainer list = UnityEngine.Object.FindObjectOfType<TeamRankListContainer>();
            Click(list.transform.parent.Find("Btn_GoOn").gameObject);
            Assert.True(h.RunUntil(() => h.Scene == Global.SCENE_MATCH, 3));
            Assert.True(GameData.inst.isHandContinue);
            // Go On passes through the match scene into a new battle within 10 s; the voice room
            // name changes to room2-1.
            Assert.True(h.RunUntil(() => h.Scene == Global.SCENE_BATTLE && Me != null && Me.GameObject != null, 10));
            Assert.True(Logged(h, "[GCloudVoice] JoinTeamRoom room2-1"));
            // The new battle starts with the game-over flag cleared.
            Assert.False(GameData.inst.isGameOver);
        }
    }

    [Fact]
    public void TapInTheLobbyPlaysTheRippleUnderTheFinger()
    {
        using (var h = new GameHarness())
        {
            h.LoginToLobby();
            Assert.True(Logged(h, "[Bugly] InitWithAppId"));
            GameObject touch = UnityEngine.Object.FindObjectOfType<TouchManager>().touch;
            Assert.False(touch.activeSelf);
            // The ripple object starts hidden; the tap shows it at the finger and starts its
            // single particle system.
            Assert.Null(h.Run("tap 1200 700"));
            Assert.True(touch.activeSelf);
            Assert.Equal(new Vector3(240, 160, 0), touch.transform.localPosition);
            Assert.True(touch.GetComponentsInChildren<ParticleSystem>().Single().isPlaying);
        }
    }

    [Fact]
    public void ShareSendsTheScreenshotWithTheQrCode()
    {
        using (var h = Battle())
        {
            GameRewardCtrl share = BattleUI.inst.gameRewardUI.GetComponent<GameRewardCtrl>();
            // The reward must then create the diamond entry itself.
            GameData.inst.CtxUser.CurrentPackages.RemoveAll(p => p.Item.Id == 1010001); // no diamond entry yet
            h.Server.Command("over");
            Assert.True(h.RunUntil(() => share.gameObject.activeSelf, 3));
            // The 100-gold reward shows as 1100 here.
            Assert.True(h.RunUntil(() => GameData.inst.CtxUser.GoldQty() == 1100, 2));
            Assert.Equal(102u, GameData.inst.CtxUser.DiamondQty());
            Click(h, "BattleUI/gameReward/shareMenu/shareBtn");
            // While the screenshot is taken, the QR code shows and the share menu is scaled to
            // zero; both are restored after the share.
            Assert.True(share.qrcode.activeSelf);
            Assert.Equal(Vector3.zero, share.shareMenu.transform.localScale);
            Assert.True(h.RunUntil(() => File.Exists(Path.Combine(h.DataPath, "battle-share.png")), 1));
            Assert.True(h.RunUntil(() => GameData.inst.NeedPlayRewardAnima, 3));
            Assert.True(Logged(h, "[ShareSDK] share to WeChat: 尬飞噗噗小队：一款组队互踩的游戏"));
            Assert.False(share.qrcode.activeSelf);
            Assert.Equal(Vector3.one, share.shareMenu.transform.localScale);
            // 1100 becomes 1110, so the share itself grants 10 gold.
            Assert.True(h.RunUntil(() => GameData.inst.CtxUser.GoldQty() == 1110, 2));
            // Share rows with no Weibo battle title: the share still goes out.
            FieldInfo rows = typeof(GameRewardCtrl).GetField("shareContents", BindingFlags.Instance | BindingFlags.NonPublic);
            // The private shareContents field is replaced by a new empty instance of its own type,
            // so no share rows are found.
            rows.SetValue(share, Activator.CreateInstance(rows.FieldType));
            Click(h, "BattleUI/gameReward/shareMenu/shareBtn");
            // A second WeChat share line is logged despite the empty rows.
            Assert.True(h.RunUntil(() => h.Log.Count(l => l.StartsWith("[ShareSDK] share to WeChat")) == 2, 1));
        }
    }

    // ---------- rules ----------

    [Fact]
    public void KillRadioPicksFirstBloodThenShutDownThenTheLowerOrderOfRepeatAndNormal()
    {
        using (var h = Battle())
        {
            BattlePlayer rival = Rival(77, 2);
            // Private, so it is invoked by reflection with a hand-built onFrame, bypassing the
            // server.
            MethodInfo update = typeof(GameManager).GetMethod("UpdateKillInfo", BindingFlags.Instance | BindingFlags.NonPublic);
            GameObject tip = BattleUI.inst.killTipUI.gameObject;
            EngineHost.Fast = true;
            // Each frame gets the next index, starting with 100001.
            uint index = 100000;
            // One kill in a frame, once the tip is free; what the tip then says.
            Func<bool, uint, uint, uint, string> announce = (first, killer, inOnce, maxKill) =>
            {
                // Waiting for the previous tip to hide means each call sees its own announcement
                // rather than a queued one.
                Assert.True(h.RunUntil(() => !tip.activeSelf, 3));
                var frame = new onFrame { Index = ++index };
                // The victim is always the rival, 77, so its MaxKillOneLife drives the shut-down
                // cases.
                var kill = new PRO_Kill { IsFirstBlood = first, Death = new PRO_KillUnit { Id = 77 } };
                kill.Killer = new PRO_KillUnit { Id = killer, KillInOnce = inOnce, MaxKillOneLife = maxKill };
                frame.Kill.Add(kill);
                update.Invoke(GameManager.inst, new object[] { frame });
                // Null when the kill shows no tip.
                return tip.activeSelf ? Label("BattleUI/killTip/jishabg/desc") : null;
            };
            // The player's streak: first blood whatever the counts, then repeat (order 1) over normal (order 2).
            Assert.Equal("第一滴血", announce(true, Uid, 2, 2));
            Assert.Equal(Me.userName + ">Rival", Label("BattleUI/killTip/killer/name") + ">" + Label("BattleUI/killTip/deather/name"));
            // A kill count in one go above 1 picks the repeat row by that count (2, 3 and 6 give
            // 双杀, 三杀, 四杀). A count of 1 picks the normal row by the best streak (2, 3 and 6 give
            // 击落, 大杀特杀, 势不可挡).
            Assert.Equal("击落", announce(false, Uid, 1, 2));
            Assert.Equal("双杀", announce(false, Uid, 2, 2));
            Assert.Equal("三杀", announce(false, Uid, 3, 3));
            Assert.Equal("大杀特杀", announce(false, Uid, 1, 3));
            Assert.Equal("四杀", announce(false, Uid, 6, 6));
            Assert.Equal("势不可挡", announce(false, Uid, 1, 6));
            // Shut down goes by the victim's own best streak, from the row's threshold (3) up.
            rival.userInfo.Update.MaxKillOneLife = 2;
            // The victim's best streak of 2 is below the threshold of 3, so the killer's repeat
            // text stands.
            Assert.Equal("双杀", announce(false, Uid, 2, 2));
            rival.userInfo.Update.MaxKillOneLife = 3;
            // At 3 the shut-down text wins over the killer's repeat of 4.
            Assert.Equal("终结", announce(false, Uid, 4, 4));
            // An unknown killer is not announced.
            Assert.Null(announce(false, 78, 1, 1));
        }
    }

    [Fact]
    public void CommandJsonCarriesUidTypeTeamIndexThatPlayCommandReadsBack()
    {
        using (var h = Battle())
        {
            Rival(77, 2);
            BattleMapSign rivalSign = Sign(77);
            BattleCommandCtrl commands = BattleUI.inst.battleCommandCtrl;
            Func<int, string> send = slot =>
            {
                int before = h.Log.Count;
                commands.Command(slot);
                // Only log lines written during this call are searched; the 5-character "send："
                // prefix is cut off, and null means nothing was sent.
                string sent = h.Log.Skip(before).FirstOrDefault(l => l.StartsWith("send："));
                return sent == null ? null : sent.Substring(5);
            };
            // Slots 0 and 1 attack the other teams, ascending (the player's is 1).
            string json = "{\"uid\":" + Uid + ",\"type\":0,\"team\":2,\"index\":0}";
            Assert.Equal(json, send(0));
            // The same JSON comes back on a "revice：" line when the reply is played.
            Assert.True(h.RunUntil(() => Logged(h, "revice：" + json), 3));
            Assert.Equal("进攻绿队", commands.commandTipLabel.text);
            Assert.True(rivalSign.sign.activeSelf);
            // Still cooling down from slot 0, so slot 1 sends nothing.
            Assert.Null(send(1)); // cooling down
            EngineHost.Fast = true;
            // Fast is on only while waiting out the cooldown, then off again for the next send.
            Assert.True(h.RunUntil(() => !commands.commands[1].IsCd, 6));
            EngineHost.Fast = false;

            // Slot 1 targets team 3, the other opposing team after team 2.
            json = "{\"uid\":" + Uid + ",\"type\":0,\"team\":3,\"index\":1}";
            Assert.Equal(json, send(1));
            Assert.True(h.RunUntil(() => Logged(h, "revice：" + json), 3));
            Assert.Equal("进攻黄队", commands.commandTipLabel.text);
            Assert.False(rivalSign.sign.activeSelf); // the earlier target's signs go

            // Slot 2 gathers the player's own team; after game over nothing is sent.
            EngineHost.Fast = true;
            Assert.True(h.RunUntil(() => !commands.commands[2].IsCd, 6));
            EngineHost.Fast = false;
            // Type 1 gathers, with the player's own team, 1.
            json = "{\"uid\":" + Uid + ",\"type\":1,\"team\":1,\"index\":2}";
            Assert.Equal(json, send(2));
            Assert.True(h.RunUntil(() => Logged(h, "revice：" + json), 3));
            EngineHost.Fast = true;
            Assert.True(h.RunUntil(() => !commands.commands[2].IsCd, 6));
            GameData.inst.isGameOver = true;
            // With isGameOver set, a slot whose cooldown has ended still sends nothing.
            Assert.Null(send(2));
        }
    }
}
