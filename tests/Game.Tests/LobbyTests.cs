using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Pomelo.DotNetClient;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tutorial and the lobby through the example's scene table against the server stand-in.
public class LobbyTests
{
    /// <summary>
    /// Avatar2 must be on sale, since it is found in the store list and bought; ExpCard is expected
    /// to be refused by both QuickBuy and DressUpItem.
    /// </summary>
    const uint Avatar2 = 1030002, ExpCard = 1040001;

    static GameObject Find(string path) { return Commands.Find(path); }
    static string Label(string path) { return Find(path).GetComponent<Text>().text; }

    // The floating tip on screen (its Text under the scene's FloatTips), or null.
    static string Tip()
    {
        // The tips child is looked up by name on each call, and an inactive one counts as no tip,
        // so a hidden tip reads as null.
        Transform t = FloatTips.inst.transform.Find("tips");
        return t != null && t.gameObject.activeInHierarchy ? t.GetComponent<Text>().text : null;
    }

    /// <summary>
    /// Polls up to five seconds for the exact message and returns false instead of failing, so
    /// callers wrap it in Assert.True.
    /// </summary>
    static bool TipShows(GameHarness h, string msg) { return h.RunUntil(() => Tip() == msg, 5); }

    // The server's user record (its users are private to the stand-in).
    static GameServer.User ServerUser(GameHarness h, uint uid)
    {
        var users = (Dictionary<uint, GameServer.User>)typeof(GameServer.Server)
            .GetField("byUid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(h.Server);
        // The lookup and insert run under the same lock on the server object that the battle
        // tests' helpers use.
        lock (h.Server)
        {
            GameServer.User u;
            // A uid the server has never seen gets a bare record, which lets a test plant data,
            // such as the name Taken under uid 99, before any client asks.
            if (!users.TryGetValue(uid, out u)) users[uid] = u = new GameServer.User { Uid = uid };
            return u;
        }
    }

    // In the lobby, with the quick match it asks for on entry called off (it would start a battle).
    static GameHarness Lobby()
    {
        var h = new GameHarness();
        // If login fails, the harness is disposed before rethrowing, because the caller's using
        // block never receives it and would leave its server and data folder behind.
        try
        {
            h.LoginToLobby();
            BattleProxy.inst.CanCelMatch();
        }
        catch
        {
            h.Dispose();
            throw;
        }
        return h;
    }

    static void Click(GameHarness h, string path)
    {
        // Asserts that the command returned no error, then runs frames for a tenth of a second so
        // the click's effects are in the scene before the next Find.
        Assert.Null(h.Run("click " + path));
        h.RunUntil(() => false, 0.1f);
    }

    [Fact]
    public void TutorialPlaysFourStepsThenOpensTheLobby()
    {
        using (var h = new GameHarness())
        {
            // A fresh harness has no tutorial pref, unlike LoginToLobby, which sets it first, so
            // boot leads to the novice scene and the pref is 1 by then.
            Assert.True(h.RunUntil(() => h.Scene == Global.SCENE_NOVICE));
            Assert.Equal(1, PlayerPrefs.GetInt(Global.inst.DeviceName));
            for (int step = 1; step <= 4; step++)
            {
                // Each step's caption shows when its clip completes.
                Assert.Null(Find("Guide/text"));
                Assert.True(h.RunUntil(() => Find("Guide/text") != null, 3), "step " + step);
                Click(h, "Guide/nextBtn");
            }
            Assert.True(h.RunUntil(() => h.Scene == Global.SCENE_MATCH && Find("Navigator/main") != null));
        }
    }

    [Fact]
    public void LobbyHomePagesMailboxAndSettings()
    {
        using (var h = Lobby())
        {
            // The home labels from CtxUser.
            Assert.Equal(GameData.inst.CtxUser.UserName, Label("Navigator/main/userName"));
            // The rename test relies on the same player prefix for the name before a rename
            // succeeds.
            Assert.StartsWith("player", Label("Navigator/main/userName"));
            // 1000 gold and 100 diamonds are the starting amounts that the store and share tests
            // also assume.
            Assert.Equal("1000", Label("Navigator/main/goldQty"));
            Assert.Equal("100", Label("Navigator/main/diamondQty"));

            // One page at a time.
            string[] pages = { "main", "store", "email", "detail" };
            // Checks that exactly the named page exists and the other three are absent, so each
            // click both opens one page and closes the last.
            Action<string> only = page =>
            {
                foreach (string p in pages)
                    Assert.Equal(p == page, Find("Navigator/" + p) != null);
            };
            Click(h, "Navigator/main/btnStore");
            only("store");
            Click(h, "Navigator/store/back");
            only("main");
            Click(h, "Navigator/main/btnDetail");
            only("detail");
            Click(h, "Navigator/detail/back");
            only("main");
            Click(h, "Navigator/main/btnFeedback");
            // The feedback button's effect is checked through the logged OpenURL call.
            Assert.Contains("Application.OpenURL: https://www.wjx.cn/jq/17247625.aspx", h.Log);
            Click(h, "Navigator/main/btnRank");
            // The rank button opens no page and shows a floating tip instead.
            Assert.True(TipShows(h, "功能尚未开启!"));

            // Five mails; a mail opens the viewer.
            Click(h, "Navigator/main/btnEmail");
            only("email");
            Transform mails = Find("Navigator/email/emailContainer").transform;
            Assert.Equal(5, mails.childCount);
            Assert.Null(Find("Navigator/email/emailView"));
            // ViewEmail is sent to the fourth entry, because # indexes children from zero, rather
            // than clicking it.
            Assert.Null(h.Run("send Navigator/email/emailContainer/#3 ViewEmail"));
            Assert.NotNull(Find("Navigator/email/emailView"));
            Click(h, "Navigator/email/back");
            only("main");

            // The toggles start from the defaults and write PlayerPrefs and Global's flags.
            Click(h, "Navigator/main/btnSet");
            string w = "Navigator/gameSettingWindow/";
            Assert.True(Find(w + "sound").GetComponent<Toggle>().isOn && Find(w + "music").GetComponent<Toggle>().isOn);
            Assert.False(Find(w + "recode").GetComponent<Toggle>().isOn);
            // Sound and music start on, recording starts off, and no save button shows before any
            // toggle has changed.
            Assert.Null(Find(w + "saveBtn"));
            Click(h, w + "sound");
            Click(h, w + "music");
            Click(h, w + "recode");
            // Each toggle writes its pref at once, before save is pressed.
            Assert.Equal(0, PlayerPrefs.GetInt(Global.SOUND_KEY));
            Assert.Equal(0, PlayerPrefs.GetInt(Global.MUSIC_KEY));
            Assert.Equal(1, PlayerPrefs.GetInt(Global.RECODE_LOG_KEY));
            // Turning recording on also turns on console printing through CustomLogger.
            Assert.True(!Global.isSound && !Global.isMusic && Global.isRecode && CustomLogger.EnableConsolePrint);
            Click(h, w + "saveBtn");
            Assert.True(TipShows(h, "保存成功"));
            // After saving, the record file in the harness's data folder holds an
            // Application.OpenURL line.
            string log = Path.Combine(h.DataPath, "iooutLog.txt");
            Assert.Contains("Application.OpenURL", File.ReadAllText(log));
            Click(h, w + "close");
            // Reopening the window shows the changed state rather than the defaults.
            Click(h, "Navigator/main/btnSet");
            Assert.False(Find(w + "sound").GetComponent<Toggle>().isOn);
            Assert.True(Find(w + "recode").GetComponent<Toggle>().isOn);
        }
    }

    [Fact]
    public void ProfileRenameAndHeadChange()
    {
        using (var h = Lobby())
        {
            uint uid = GameData.inst.CtxUser.UserId;
            // The battle log is the server's own record object, so the fields set here are what
            // getUserLog returns.
            PRO_BattleLog record = ServerUser(h, uid).Log;
            record.Win = 3; record.Mvp = 2; record.MaxScore = 120; record.MaxKill = 4; record.TotalScore = 300; record.TotalBatlle = 7; record.TotalKill = 9;
            // Uid 99 is a record made up here to hold the name Taken for the duplicate-name check.
            ServerUser(h, 99).Name = "Taken";

            // getUserLog fills the team record.
            Click(h, "Navigator/main/btnDetail");
            string d = "Navigator/detail/";
            // The default wait covers the getUserLog round trip; the other labels are read once
            // the first has filled.
            Assert.True(h.RunUntil(() => Label(d + "panel_team/twin") == "3"));
            Assert.Equal(new[] { "2", "120", "4", "300", "7", "9" },
                new[] { "tmvp", "tmaxScore", "tmaxKills", "tScore", "tMatchs", "tkills" }.Select(n => Label(d + "panel_team/" + n)));
            Assert.Equal("用户id:" + uid, Label(d + "userId"));
            Assert.Equal("1000", Label(d + "goldQuantity"));

            // Empty, forbidden, taken, then a free name.
            Click(h, d + "btnChangeName");
            string r = "Navigator/renameWindow/";
            // Each refusal shows as a tip; after the taken-name refusal, the window is still open
            // and the user keeps the player name.
            Click(h, r + "sure");
            Assert.True(TipShows(h, "名字不能为空！"));
            Assert.Null(h.Run("type " + r + "input 大gm王"));
            Click(h, r + "sure");
            Assert.True(TipShows(h, "名字中含有非法字符！"));
            Assert.Null(h.Run("type " + r + "input Taken"));
            Click(h, r + "sure");
            Assert.True(TipShows(h, "该名字已被使用"));
            Assert.NotNull(Find("Navigator/renameWindow"));
            Assert.StartsWith("player", GameData.inst.CtxUser.UserName);
            // Hero7 is within the 14-weight limit and is not held by any record.
            Assert.Null(h.Run("type " + r + "input Hero7"));
            Click(h, r + "sure");
            Assert.True(TipShows(h, "改名成功！"));
            Assert.Null(Find("Navigator/renameWindow"));
            Assert.Equal("Hero7", GameData.inst.CtxUser.UserName);
            Assert.Equal("Hero7", Label(d + "teamhead/userName"));

            // The third head of the grid.
            Click(h, d + "btnChangeIcon");
            // Four heads are in the grid; #2 is the third child counting from zero, which sets
            // HeadId 3.
            Assert.Equal(4, Find("Navigator/myHeadWindow/scroll/content").transform.childCount);
            Click(h, "Navigator/myHeadWindow/scroll/content/#2");
            Assert.True(TipShows(h, "修改成功"));
            Assert.Equal(3u, GameData.inst.CtxUser.HeadId);
            Assert.Null(Find("Navigator/myHeadWindow"));
            HeadIcon head = Find(d + "teamhead/headIcon").GetComponent<HeadIcon>();
            // Comparing against head 1's sprite as well makes the test fail if the icon never
            // changed.
            Assert.Same(head.GetHeadDataById(3).sprite, head.icon.sprite);
            Assert.NotSame(head.GetHeadDataById(1).sprite, head.icon.sprite);

            // Back home: the new name and head.
            Click(h, d + "back");
            Assert.Equal("Hero7", Label("Navigator/main/userName"));
            // The home page's head icon is a separate HeadIcon and is checked on its own.
            head = Find("Navigator/main/headicon").GetComponent<HeadIcon>();
            Assert.Same(head.GetHeadDataById(3).sprite, head.icon.sprite);
        }
    }

    [Fact]
    public void ShareForRewardRaisesGoldAndShowsTheReward()
    {
        using (var h = Lobby())
        {
            Click(h, "Navigator/main/btnShare");
            // 0/5 is today's count against a limit of five; no cooldown label shows before the
            // first share.
            Assert.True(h.RunUntil(() => Label("Navigator/sharePanel/rewardInfo") == "今日已获取(0/5)"));
            Assert.Equal("0", Label("Navigator/sharePanel/todayRewards"));
            Assert.Null(Find("Navigator/sharePanel/timeInfo"));
            Click(h, "Navigator/sharePanel/btnShare");
            Assert.True(h.RunUntil(() => Find("Navigator/main/rewardWindow") != null));
            // One rewarded share pays 10 gold, so 1000 becomes 1010 on both the label and the
            // cached user.
            Assert.True(h.RunUntil(() => Label("Navigator/main/goldQty") == "1010"));
            Assert.Equal(1010u, GameData.inst.CtxUser.GoldQty());
            Click(h, "Navigator/main/btnShare");
            Assert.True(h.RunUntil(() => Label("Navigator/sharePanel/rewardInfo") == "今日已获取(1/5)"));
            // todayRewards sums the day's pay, which is 10 after one share.
            Assert.Equal("10", Label("Navigator/sharePanel/todayRewards"));
            // The cooldown after a rewarded share counts down as mm:ss.
            Assert.True(h.RunUntil(() => Find("Navigator/sharePanel/timeInfo") != null, 1));
            // The pattern allows minutes 00 to 04, so the cooldown left is under five minutes.
            Assert.Matches(@"^0[0-4]:[0-5]\d$", Label("Navigator/sharePanel/timeInfo"));
        }
    }

    [Fact]
    public void ShareBeyondTheDailyLimitIsSilentAndPaysNothing()
    {
        using (var h = Lobby())
        {
            GameServer.User u = ServerUser(h, GameData.inst.CtxUser.UserId);
            // A share day of today with count 5 makes the server treat the daily limit as used up
            // without sharing five times.
            u.ShareDay = DateTime.Today;
            u.ShareCount = 5;
            // Console printing is turned on so the client's error-code line reaches the harness
            // log.
            CustomLogger.EnableConsolePrint = true;
            Click(h, "Navigator/main/btnShare");
            Assert.True(h.RunUntil(() => Label("Navigator/sharePanel/rewardInfo") == "今日已获取(5/5)"));
            Click(h, "Navigator/sharePanel/btnShare");
            // The refusal is visible through the logged NO_SHARE_COUNT code; the half second after
            // gives any tip or reward window time to appear before checking that none did.
            Assert.True(h.RunUntil(() => h.Log.Exists(l => l.EndsWith("Error Code：" + (int)ERROR_CODE.NO_SHARE_COUNT))));
            h.RunUntil(() => false, 0.5f);
            Assert.Null(Tip());
            Assert.Null(Find("Navigator/main/rewardWindow"));
            Assert.Equal("1000", Label("Navigator/main/goldQty"));
            Assert.Equal(1000u, GameData.inst.CtxUser.GoldQty());
        }
    }

    [Fact]
    public void StoreCallsReachTheServer()
    {
        using (var h = Lobby())
        {
            Server.Game.Handler.queryItem list = null;
            StoreProxy.Instance.ListStoreItems(StoreType.Normal, m => list = m);
            Assert.True(h.RunUntil(() => list != null));
            // Picks the offer whose first item is Avatar2.
            ShopItem offer = list.Item.First(i => i.Item[0].ConfigId == Avatar2);

            // By its shop index, paid in diamonds.
            StoreProxy.Instance.BuyItem((uint)list.Item.IndexOf(offer), 2);
            // Expected diamonds are the starting 100 minus the first Cost2 entry; a price of 30
            // would leave the label at 70.
            uint diamond = 100 - offer.Cost2[0].Num;
            Assert.True(h.RunUntil(() => Label("Navigator/main/diamondQty") == diamond.ToString()));
            Assert.Equal(diamond, GameData.inst.CtxUser.DiamondQty());

            // An avatar already held, and a card the shop doesn't sell, are refused; gold stays.
            var done = new List<string>();
            // Both calls are queued before waiting, and the callbacks are expected in call order.
            StoreProxy.Instance.QuickBuy(Avatar2, 1, () => done.Add("bought"), () => done.Add("buy failed"));
            StoreProxy.Instance.QuickBuy(ExpCard, 1, () => done.Add("bought card"), () => done.Add("card refused"));
            Assert.True(h.RunUntil(() => done.Count == 2));
            Assert.Equal(new[] { "buy failed", "card refused" }, done);
            // Gold stays at the starting 1000 after both refusals.
            Assert.Equal(1000u, GameData.inst.CtxUser.GoldQty());

            done.Clear();
            // Dressing succeeds for the avatar bought above and fails for the card.
            StoreProxy.Instance.DressUpItem(Avatar2, () => done.Add("dressed"), () => done.Add("dress failed"));
            StoreProxy.Instance.DressUpItem(ExpCard, () => done.Add("card dressed"), () => done.Add("card not dressable"));
            Assert.True(h.RunUntil(() => done.Count == 2));
            Assert.Equal(new[] { "dressed", "card not dressable" }, done);
        }
    }

    [Fact]
    public void ItemUpdateReachesEachRegisteredHandlerOnce()
    {
        using (var h = Lobby())
        {
            int a = 0, b = 0, gone = 0;
            Action<Message> ha = m => a++, hb = m => b++, hgone = m => gone++;
            StoreProxy.Instance.RegisterUpdateItemHandler(ha);
            StoreProxy.Instance.RegisterUpdateItemHandler(hb);
            // ha is registered twice and still counted once; hgone is removed before the update
            // and never runs.
            StoreProxy.Instance.RegisterUpdateItemHandler(ha);
            StoreProxy.Instance.RegisterUpdateItemHandler(hgone);
            StoreProxy.Instance.UnRegisterUpdateItemHandler(hgone);
            // A currency the cached bag has no entry for yet.
            GameData.inst.CtxUser.CurrentPackages.RemoveAll(p => p.Item.Id == 1010001);
            // QuickBuy gets no callbacks, so the effect is observed through the handlers and the
            // diamond label.
            StoreProxy.Instance.QuickBuy(Avatar2, 2, null, null);
            Assert.True(h.RunUntil(() => Label("Navigator/main/diamondQty") != "100"));
            // Extra frames give a duplicate or late dispatch time to show before the counts are
            // read.
            h.RunUntil(() => false, 0.3f);
            Assert.Equal(new[] { 1, 1, 0 }, new[] { a, b, gone });
            // The label matches the cached amount even though the bag lacked the entry before the
            // update.
            Assert.Equal(Label("Navigator/main/diamondQty"), GameData.inst.CtxUser.DiamondQty().ToString());
        }
    }

    // The rename limit as typing meets it: letters and digits weigh 1, anything else 2, 14 in all.
    [Theory]
    [InlineData("abcdefghij12345", "abcdefghij1234")]
    [InlineData("中文名字八个字呀", "中文名字八个字")]
    [InlineData("abcdefghijklm中", "abcdefghijklm")]
    [InlineData("abcdefghijkl中x", "abcdefghijkl中")]
    [InlineData("abcdefghijklm n", "abcdefghijklmn")]
    public void RenameInputKeepsTheWeightedLimit(string typed, string kept)
    {
        EngineHost.Reset();
        GameData.inst.CtxUser = new Entity.ContextUser();
        var go = new GameObject("renameWindow");
        // Adding components while inactive defers their Awake until SetActive(true), so
        // window.input is set before the window starts.
        go.SetActive(false);
        GameRenameWindow window = go.AddComponent<GameRenameWindow>();
        window.input = go.AddComponent<InputField>();
        go.SetActive(true);
        // Traced: abcdefghij12345 weighs 15, so the final 5 is dropped. Eight Chinese characters
        // weigh 16, so seven (14) stay. abcdefghijklm中 would be 13+2, so 中 is dropped.
        // abcdefghijkl中 reaches 14, so x is dropped. In abcdefghijklm n, the space would make 15
        // and is dropped, then n (weight 1) still fits at 14.
        Assert.True(EngineHost.Type(go, typed));
        Assert.Equal(kept, window.input.text);
    }
}
