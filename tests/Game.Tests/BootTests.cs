/*
 * Boots the game with no server behind the server-list URL, waits for the Login scene, and checks
 * the frame rate, a translated string and a global setting loaded on the way. It then expects the
 * cannot-run message, a WebException in the log, no scene change and no quit request.
 */
using Xunit;

// The boot scene through the example's scene table to the Login scene.
public class BootTests
{
    [Fact]
    public void BootReachesLoginAndShowsCannotRunWithoutServerList()
    {
        using (var h = new GameHarness(server: false))
        {
            Assert.True(h.RunUntil(() => Global.inst != null && Global.inst.CurrentSceneName == Global.SCENE_LOGIN, 5));
            Assert.Equal(45, UnityEngine.Application.targetFrameRate);
            Assert.Equal("双杀", Lang.inst.trans("KR_DOUBLE_KILL"));
            Assert.Equal(2000, GlobalSettingManager.inst.GetIntValueByKey("winScore"));
            // Half a second of frames lets the refused server-list request fail before the message
            // is read.
            h.RunUntil(() => false, 0.5f);
            Assert.Contains("很抱歉,游戏无法运行", h.Run("show"));
            Assert.Contains(h.Log, l => l.Contains("WebException"));
            Assert.Equal(Global.SCENE_LOGIN, h.Scene);
            Assert.False(UnityEngine.EngineHost.QuitRequested);
        }
    }
}
