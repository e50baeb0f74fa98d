/*
 * Connects to the gate server at the given address, logs in with the user name once the connection
 * callback fires, and runs the caller's callback after login.
 */
using System;
using Client.Connector.Handler;
using Pomelo.DotNetClient;
using Server.Connector.Handler;
using SimpleJson;

public class LoginProxy
{
    private static LoginProxy _instance;
    Service service;

    Action onLoginCallback;
    public LoginProxy()
    {
        service = Service.inst;
    }
    public static LoginProxy inst
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LoginProxy();
            }
            return _instance;
        }
    }
    /// <summary>
    /// 连接Gate服务
    /// </summary>
    public void ConnectServer(string userName, string ip, int port, Action callback)
    {
        // Only the latest callback is kept; a second ConnectServer before login finishes replaces
        // the first.
        onLoginCallback = callback;
        service.gateIp = ip;
        service.connect(ip, port, (JsonObject data) =>
        {
            CustomLogger.LogInfo("可以开始登录了");
            service.login(userName, onLogin);
        });

    }
      
    
    void onLogin()
    {
        if (onLoginCallback != null)
        {
            onLoginCallback();
            // Cleared after running, so a repeated login reply does not invoke it again.
            onLoginCallback = null;
        }
    }
}
