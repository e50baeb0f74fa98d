/*
 * Drives the whole game through GameHarness against a local game server and checks login, the
 * server clock and reconnection by polling the scene, the screen text, the log and the server
 * state. The tutorial test reuses one data path across two harnesses to model two launches on one
 * device. The last test replaces the server on the same port twice: once with a restarted server,
 * and once with a raw socket that answers the reconnect by hand.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

// Log in, clock sync and reconnect: the game's own login chain against the server stand-in.
public class LoginTests
{
    [Fact]
    public void FreshDeviceGetsTutorialThenLobbyOnNextLaunch()
    {
        // A unique temp folder for this run, shared by both harnesses so that the second launch
        // sees the same device data as the first.
        string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        try
        {
            uint uid;
            using (var h = new GameHarness(dataPath: data))
            {
                // A fresh data path lands in the novice scene, and the generated name is "player"
                // followed by the uid.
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
            // A predicate that never holds just runs the game for one more second, so a late login
            // would still show up in the checks below.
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
            // Both clocks must sit within 2 s of the host's UTC time. getCurrentTime is divided by
            // 1000 before the check, so it counts milliseconds.
            Assert.InRange(TimeTick.inst.getCurrentSeconds(), now - 2, now + 2);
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
            // The port is kept so that the client's reconnect reaches the new server.
            int port = h.Server.PomeloPort;
            h.Server.Stop();
            // The restarted server has lost the session: the reconnect token is refused (ERROR_TOKEN).
            h.Server = new GameServer.Server(0, port);
            h.Server.Start();
            Assert.True(h.RunUntil(() => h.Run("show").Contains("WindowManager/AlertLayer/Alert/message: 游戏已断开，需要重新登陆"), 10));
            Assert.Null(h.Run("click WindowManager/AlertLayer/Alert/button"));
            Assert.True(UnityEngine.EngineHost.QuitRequested);
        }
        using (var h = new GameHarness())
        {
            // A reconnect refused with another code raises the alert when the 30 s deadline passes.
            h.LoginToLobby();
            int port = h.Server.PomeloPort;
            h.Server.Stop();
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            new Thread(() =>
            {
                NetworkStream s = l.AcceptTcpClient().GetStream();
                var r = new BinaryReader(s);
                // Reads one package and returns only its body. The 4-byte head ends with a 24-bit
                // big-endian length, so a head of 04 00 01 02 gives a 258-byte body.
                Func<byte[]> read = () => { byte[] head = r.ReadBytes(4); return r.ReadBytes(head[1] << 16 | head[2] << 8 | head[3]); };
                read();
                byte[] shake = PomeloTests.Pkg(1, Encoding.UTF8.GetBytes("{\"code\":200,\"sys\":{\"heartbeat\":0}}"));
                s.Write(shake, 0, shake.Length);
                read();
                // The reconnect request's body starts with its flag byte and then its id. The
                // reply echoes that id under the response flag 0x04 and carries NO_SUCH_USER
                // rather than a token error.
                byte[] back = PomeloTests.Data(new byte[] { 0x04, read()[1] }, (uint)ERROR_CODE.NO_SUCH_USER, null);
                s.Write(back, 0, back.Length);
            }) { IsBackground = true }.Start();
            Assert.True(h.RunUntil(() => h.Run("show").Contains("WindowManager/AlertLayer/Alert/message: 游戏已断开，需要重新登陆"), 40));
            l.Stop();
        }
    }
}
