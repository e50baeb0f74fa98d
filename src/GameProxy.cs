/*
 * Keeps the client clock aligned with the server by sending the local time on a repeating timer
 * and storing the time the server replies with.
 */
using Client.Connector.Handler;
using Pomelo.DotNetClient;
using Server.Connector.Handler;

public class GameProxy
{
    private static GameProxy _instance;
    Service service;
    uint syncTimer = 0;
    public GameProxy()
    {
        service = Service.inst;
    }
    public static GameProxy inst
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameProxy();
            }
            return _instance;
        }
    }
    /// <summary>
    /// 开始同步时间
    /// </summary>
    public void startSyncTime()
    {
        // Any previous interval is cleared first, so calling this twice leaves a single timer; a
        // syncTimer of 0 means none is running.
        if (syncTimer > 0)
        {
            TimerManager.clearInterval(syncTimer);
        }
        syncTimer = TimerManager.setInterval(syncTime, 10 * 1000);
        // One sync is sent right away rather than waiting for the first 10 * 1000 interval.
        syncTime();
    }
    /// <summary>
    /// 停止同步
    /// </summary>
    public void stopSyncTime()
    {
        if (syncTimer > 0)
        {
            TimerManager.clearInterval(syncTimer);
            syncTimer = 0;
        }
    }
    public void syncTime()
    {
        Client.Connector.Handler.syncTime msg = new Client.Connector.Handler.syncTime();
        msg.Time = (uint)TimeTick.inst.getCurrentSeconds();
        service.request(Route.SYNC_TIME, msg, onSyncTime);
    }
    private void onSyncTime(Message msg)
    {
        // An error reply carries no server time.
        if (msg.errcode == 0)
        {
            var data = (Server.Connector.Handler.syncTime)msg.data;
            TimeTick.inst.setServerTime(data.Time);
        }
    }
}
