using System;
using System.IO;
using Xunit;

// J2 log in, J3 clock sync, J15 reconnect: the game's own login chain against the server stand-in.
public class LoginTests
{
    [Fact]
    public void FreshDeviceGetsTutorialThenLobbyOnNextLaunch()
    {
        string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        try
        {
            uint uid;
            using (var h = new GameHarness(dataPath: data))
            {
                Assert.True(h.RunUntil(() => h.Scene == Global.SCENE_NOVICE));
                uid = GameData.inst.CtxUser.UserId;
                Assert.Equal("player" + uid, GameData.inst.CtxUser.UserName);
            }
            using (var h = new GameHarness(dataPath: data))
            {
                Assert.True(h.RunUntil(() => h.Scene == Global.SCENE_MATCH));
                Assert.NotNull(GameData.inst.CtxUser);
                Assert.True(Service.inst.isConnected);
            }
        }
        finally
        {
            Directory.Delete(data, true);
        }
    }

    [Fact]
    public void ClosedServerShowsItsDescriptionAndDoesNotLogIn()
    {
        using (var h = new GameHarness(status: "0"))
        {
            Assert.True(h.RunUntil(() => h.Run("show").Contains("Server closed for maintenance"), 5));
            h.RunUntil(() => false, 1);
            Assert.Equal(Global.SCENE_LOGIN, h.Scene);
            Assert.Null(GameData.inst.CtxUser);
            Assert.Equal(0, h.Server.Users);
        }
    }

    [Fact]
    public void LoginTakesTheServerClock()
    {
        using (var h = new GameHarness())
        {
            Assert.False(TimeTick.inst.hasServerTime);
            h.LoginToLobby();
            Assert.True(h.RunUntil(() => TimeTick.inst.hasServerTime, 2));
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Assert.InRange(TimeTick.inst.getCurrentTime2(), now - 2, now + 2);
            Assert.InRange(TimeTick.inst.getCurrentTime() / 1000, now - 2, now + 2);
        }
    }

    [Fact]
    public void DroppedConnectionReconnectsInLobby()
    {
        using (var h = new GameHarness())
        {
            h.LoginToLobby();
            h.Server.Command("drop");
            Assert.True(h.RunUntil(() => WindowManager.instance.HasWindowOpenById(EWindowID.CONNECT_LOADING_WINDOW), 3));
            Assert.True(h.RunUntil(() => h.Log.Contains("FloatTips: 连接成功")
                && !WindowManager.instance.HasWindowOpenById(EWindowID.CONNECT_LOADING_WINDOW), 5));
            Assert.Equal(Global.SCENE_MATCH, h.Scene);
        }
    }

    [Fact]
    public void ReconnectToRestartedServerRaisesReloginAlert()
    {
        using (var h = new GameHarness())
        {
            h.LoginToLobby();
            int port = h.Server.PomeloPort;
            h.Server.Stop();
            // The restarted server has lost the session: the reconnect token is refused (ERROR_TOKEN).
            h.Server = new GameServer.Server(0, port);
            h.Server.Start();
            Assert.True(h.RunUntil(() => h.Run("show").Contains("WindowManager/AlertLayer/Alert/message: 游戏已断开，需要重新登陆"), 10));
            Assert.Null(h.Run("click WindowManager/AlertLayer/Alert/button"));
            Assert.True(UnityEngine.EngineHost.QuitRequested);
        }
    }
}
