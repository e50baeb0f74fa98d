/*
 * Keeps one shared Pomelo client connection and turns its replies into work done when update()
 * runs. Login goes in a set order: connect() to the gate, then login(), which asks the gate for an
 * entry. onQueryEntry then drops the gate, connects to the game server held in loginData, and
 * sends the login request; onLogin finishes the login. Each reply and push is wrapped in a pooled
 * ServiceMessageData and queued. The StartReceive coroutine takes entries off that queue, handles
 * error codes in one place and calls the callbacks. Network state events, a one-shot 30 s timer
 * and the reconnect loop all work on the same flags and send UI work through InvokeFunc.
 */
using Client.Connector.Handler;
using Client.Gate.Handler;
using SimpleJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Pomelo.DotNetClient;
using System.Threading;
using UnityEngine.SceneManagement;
using System.Timers;

/// <summary>
/// Game-server address and credentials from the gate's query-entry reply; the reconnect path reuses
/// them to reach and log in to the same server.
/// </summary>
public class LoginData
{
    public string token;
    public uint uid;
    public string ip;
    public int port;
}

public class Service
{
    public static int REQUEST = 1;
    public static int NOTIFY = 2;
    public static int ON = 3;

    /// <summary>
    /// Created lazily by inst on first access; clear() resets its state but keeps the same object.
    /// </summary>
    private static Service _instance;


    /// <summary>
    /// Set by connect() and reset to empty by init().
    /// </summary>
    public string gateIp;
    private int gatePort;

    private string userName;

    /// <summary>
    /// The enumerator made by StartReceive; update() advances it one pass at a time, and init()
    /// makes a fresh one.
    /// </summary>
    private IEnumerator _startReceive;
    /// <summary>
    /// Holds one callback per push route: on() keeps the first callback registered for a route and
    /// ignores later ones for it.
    /// </summary>
    private Dictionary<string, Action<Message>> responseMap;
    private PomeloClient pc;
    /// <summary>
    /// Filled by addResponse from client callbacks and emptied by StartReceive; access is guarded
    /// by the msgObjPool lock.
    /// </summary>
    private Queue<ServiceMessageData> messages;
    /// <summary>
    /// The callback passed to login(); onLogin calls it once and then clears it, so a reconnect
    /// does not run it again.
    /// </summary>
    private Action onConnectedCallback;

    private LoginData loginData;
    /// <summary>
    /// Set true only by a successful onLogin; connecting, reconnecting and any alert set it back to
    /// false.
    /// </summary>
    public bool isConnected;


    /// <summary>
    /// One-shot 30 s deadline; at most one exists, since StartTimerOut does nothing while it is
    /// set.
    /// </summary>
    private System.Timers.Timer timer;
    //缓存对象池
    private Stack<ServiceMessageData> msgObjPool = new Stack<ServiceMessageData>();

    //重连计次
    int conncetCur;
    //最大重连次数
    int conncetMax = 6;

    /// <summary>
    /// Guards StartReconnect so that only one retry loop runs; cleared by login(), a successful
    /// reconnect, or the match-scene alert button.
    /// </summary>
    bool isReconnect = false;

    /// <summary>
    /// Keeps the retry loop going; cleared when the game-server connect callback fires or when the
    /// reconnect reply succeeds.
    /// </summary>
    bool isReConnceting;

    /// <summary>
    /// Cleared by OpenAlertToScene, so an alert shown during retries stops the loop at its next
    /// pass.
    /// </summary>
    bool canReconncet;


    public Service()
    {
        init();
    }

    public static Service inst
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Service();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Arms the deadline only if no timer exists, so a running deadline is never pushed back. With
    /// AutoReset false it fires once, 30 s later, on a thread-pool thread.
    /// </summary>
    private void StartTimerOut()
    {
        if (timer == null)
        {
            timer = new System.Timers.Timer(30000);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(TimoutHandler);
            timer.AutoReset = false;
            timer.Enabled = true;
        }
    }

    /// <summary>
    /// Disposing the timer and nulling it lets the next StartTimerOut create a new one.
    /// </summary>
    private void StopTimerOut()
    {
        if(timer != null)
        {
            timer.Dispose();
            timer = null;
        }
    }

    //超时处理函数
    private void TimoutHandler(object sender, ElapsedEventArgs e)
    {
        CustomLogger.LogInfo("error");
        // Relogin is forced only if neither a login nor a reconnect succeeded before the deadline.
        if (!isConnected)
        {
            NetWorkErrorReLogin();
        }

        // The handler drops the timer itself so that a later StartTimerOut can arm a new deadline.
        StopTimerOut();
    }

    /// <summary>
    /// Builds a new client and subscribes to its state events, then creates a fresh route map,
    /// queue, LoginData and coroutine. msgObjPool is not recreated, so pooled entries survive
    /// clear().
    /// </summary>
    private void init()
    {
        pc = new PomeloClient();
        pc.NetWorkChangedEvent += NetWorkChangedHandler;
        responseMap = new Dictionary<string, Action<Message>>();
        messages = new Queue<ServiceMessageData>();

        gateIp = string.Empty;
        loginData = new LoginData();
        _startReceive = StartReceive();
    }

    /// <summary>
    /// ServiceUpdate calls this on every FixedUpdate; each call runs exactly one pass of the drain
    /// loop.
    /// </summary>
    public void update()
    {
        if (_startReceive != null)
        {
            _startReceive.MoveNext();
        }
    }

    IEnumerator StartReceive()
    {
        while (true)
        {
            ServiceMessageData msgData = null;
            if (messages != null)
            {
                // Snapshot of the count. If 3 entries are queued, exactly 3 are taken in this
                // pass; entries that callbacks queue during the pass wait for the next update().
                int maxReceiveMessageCount = messages.Count;
                while (maxReceiveMessageCount-- > 0)
                {
                    // This lock also guards messages, because addResponse enqueues under the same
                    // lock.
                    lock (msgObjPool)
                    {
                        msgData = messages.Dequeue();
                    }
                    if (msgData != null)
                    {
                        if (msgData.messageCallback != null)
                        {
                            // A nonzero code is handled centrally first, and the callback still
                            // runs afterwards.
                            if (msgData.message.errcode != 0)
                            {
                                CustomLogger.LogInfo("Error Code：" + msgData.message.errcode);
                                //代表出错  
                                switch ((ERROR_CODE)msgData.message.errcode)
                                {
                                    // These codes go to ReMatch, which shows the game-over alert
                                    // after 3 s unless the game is already over.
                                    case ERROR_CODE.GAME_OVER:
                                    case ERROR_CODE.NO_ARENA_ROOM:
                                        ReMatch();
                                        break;
                                    // A token error disposes the client and shows the relogin
                                    // alert.
                                    case ERROR_CODE.ERROR_TOKEN:
                                        NetWorkErrorReLogin();
                                        break;
                                    // These codes pass silently, with no tip; only the callback
                                    // sees them.
                                    case ERROR_CODE.ILLEGAL_CONTROL:
                                    case ERROR_CODE.THE_QUICK_CONTROL_NOT_END:
                                    case ERROR_CODE.CONTROL_IN_CCD:
                                    case ERROR_CODE.NO_SKILL:
                                    case ERROR_CODE.MATCH_ERROR:
                                        break;
                                    case ERROR_CODE.NO_SHARE_COUNT:
                                        // 这个错误码的机制被设为，当前无剩余补偿分享次数
                                        // 并不需要弹出提示
                                        break;
                                    // Any other code shows a floating error tip with the code.
                                    default:
                                        FloatTips.inst.ShowErrorMessage(msgData.message.errcode);
                                        break;
                                }
                            }
                            // The callback runs for error replies as well, so callers must check
                            // errcode themselves, as QuickBuy and DressUpItem do.
                            msgData.messageCallback(msgData.message);
                        }
                        else if (msgData.jsonCallback != null)
                        {
                            // addResponse fills only one callback slot, so each entry takes
                            // exactly one of these two paths.
                            msgData.jsonCallback(msgData.json);
                        }

                        // Both slots are reset before pooling so a reused entry carries no stale
                        // callback. clear() also empties json, the same JsonObject the callback
                        // just got, so callbacks must not keep it.
                        msgData.clear();
                        msgData.messageCallback = null;
                        msgData.message = null;
                        msgData.jsonCallback = null;
                        msgData.json = null;
                        lock (msgObjPool)
                        {
                            msgObjPool.Push(msgData);
                        }
                    }
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// 网络超时处理
    /// </summary>
    void NetWorkTimeOutReLogin()
    {
        // Disposes the client, then shows an alert aimed at the login scene; its button quits the
        // app.
        pc.Dispose();
        OpenAlertToScene("请求超时，请稍后重试", Global.SCENE_LOGIN);
    }

    public void NetWorkErrorReLogin()
    {
        // Shared end point for token errors, send failures, connect errors, exhausted retries and
        // an expired deadline. It disposes the client and shows the quit alert.
        pc.Dispose();
        OpenAlertToScene("游戏已断开，需要重新登陆", Global.SCENE_LOGIN);
    }

    void GameOverReMatch()
    {
        // Leaves the client open; the alert's button reloads the match scene instead of quitting.
        OpenAlertToScene("当前游戏已结束", Global.SCENE_MATCH);
    }

    //公共弹窗内容
    void OpenAlertToScene(string message, string sceneName)
    {
        // Clearing canReconncet makes a running retry loop stop at its next pass.
        canReconncet = false;
        isConnected = false;
        // The UI work is deferred through InvokeFunc, because callers include the timer thread and
        // client callbacks.
        InvokeFunc(delegate ()
        {
            CloseConnectWindow();
            WindowManager.instance.OpenAlertCenter(message, "退出", () =>
            {
                // Only the match scene is reloaded, with isReconnect cleared; any other target
                // quits the application.
                if (Global.SCENE_MATCH == sceneName)
                {
                    isReconnect = false;
                    SceneManager.LoadScene(sceneName);
                }
                else
                {
                    Application.Quit();
                }

            });
            WindowManager.instance.HideLoading();
        });
    }

    //网络状态变化
    void NetWorkChangedHandler(NetWorkState state)
    {
        CustomLogger.LogInfo("网络状态变化： " + state);
        // CLOSED, CONNECTING and CONNECTED need no action. TIMEOUT shows the timeout alert,
        // DISCONNECTED and ERROR start the retry loop, and CONNECT_ERROR shows the relogin alert.
        switch(state)
        {
            case NetWorkState.CLOSED:
                break;
            case NetWorkState.CONNECTING:
                break;
            case NetWorkState.CONNECTED:
                break;
            case NetWorkState.TIMEOUT:
                NetWorkTimeOutReLogin();
                break;
            case NetWorkState.DISCONNECTED:
            case NetWorkState.ERROR:
                //开始重连
                StartReconnect();
                
                break;
            case NetWorkState.CONNECT_ERROR:
                NetWorkErrorReLogin();
                break;
        }
    }

    /// <summary>
    /// 开始重连
    /// </summary>
    void StartReconnect()
    {
        CustomLogger.LogInfo("开始重连" +isReconnect);
        // Later disconnect events that arrive while a loop is running return here at once.
        if (!isReconnect)
        {
            //如果是登陆场景下直接弹出重复登陆
            if (Global.inst.CurrentSceneName == Global.SCENE_LOGIN)
            {
                NetWorkErrorReLogin();
                return;
            }

            isReconnect = true;
            isReConnceting = true;
            canReconncet = true;
            conncetCur = 0;
            CustomLogger.LogInfo("进入开始重连" + isReconnect);
            // Runs on the calling thread and sleeps 5 s between attempts, queuing one
            // ShowReconncetWindow each time. Attempts 1 to 6 are queued at about 0, 5, …, 25 s. At
            // about 30 s the count reaches 7, which is over the limit of 6, so the loop closes the
            // window and shows the relogin alert.
            while (isReConnceting)
            {
                conncetCur++;
                string date = System.DateTime.Now.ToLocalTime().ToString();
                if (conncetCur > conncetMax)
                {
                    InvokeFunc(CloseConnectWindow);
                    CustomLogger.LogInfo("当前时间：" + date + "关闭连接：" + conncetCur);
                    CustomLogger.LogInfo("连接超过最大次数");
                    NetWorkErrorReLogin();
                    break;
                }else
                {
                    // canReconncet is false only after an alert was opened, so the loop stops
                    // instead of queuing another attempt.
                    if (canReconncet)
                    {
                        InvokeFunc(ShowReconncetWindow);
                    }
                    else
                    {
                        break;
                    }
                    CustomLogger.LogInfo("当前时间：" + date + "重新连接：" + conncetCur);
                    Thread.Sleep(5000);
                }
            }
        }
    }

    /// <summary>
    /// Work is not run here; it is queued on Global.inst.AsyncOperations.
    /// </summary>
    void InvokeFunc(UnityAction func)
    {
        Global.inst.AsyncOperations.Enqueue(func);
    }

    //显示重连窗口
    void ShowReconncetWindow()
    {
        // The body is queued through InvokeFunc once more, so it runs one step after
        // StartReconnect queued it. It arms the deadline, which does nothing if one is already
        // running, and reconnects the client to the loginData address.
        InvokeFunc(delegate () {
            if (Global.inst.CurrentSceneName != Global.SCENE_LOGIN && !WindowManager.instance.HasWindowOpenById(EWindowID.CONNECT_LOADING_WINDOW))
            {
                WindowManager.instance.OpenWindow(EWindowID.CONNECT_LOADING_WINDOW, null);
            }
            StartTimerOut();
            string ip = loginData.ip;
            int port = loginData.port;
            string token = loginData.token;
            uint uid = loginData.uid;
            CustomLogger.LogInfo("开始重新连接游戏服 ip:" + ip + "port:" + port);
            isConnected = false;
            pc.initClient(ip, port, delegate () {
                pc.connect(null, delegate (JsonObject result) {
                    isReConnceting = false;
                    // uid and token travel in the handshake JsonObject. OnGameReconnected must
                    // read them synchronously, because the drain loop empties that object right
                    // after the callback.
                    result["uid"] = uid;
                    result["token"] = token;
                    CustomLogger.LogInfo("重新连接游戏服成功 ip:" + ip + "port:" + port);
                    CustomLogger.LogInfo("uid:" + uid);
                    addResponse(OnGameReconnected, result);
                });

            });
        });
    }

    //连接游戏服重连重新登录
    void OnGameReconnected(JsonObject data)
    {
        // Builds the reconnect request from the uid and token added to the handshake result and
        // sends it; the reply goes to onReconnectBack.
        reconnect reconn = new reconnect();
        reconn.Uid = Convert.ToUInt32(data["uid"]);
        reconn.Token = Convert.ToString(data["token"]);
        CustomLogger.LogInfo("请求断线重连接口");
        request(Route.RECONNECT, reconn, onReconnectBack);
    }

    /// <summary>
    /// 关闭连接窗口
    /// </summary>
    void CloseConnectWindow()
    {
        // Queued, and closes the loading window only if it is open; calls that are already inside
        // InvokeFunc run it one step later.
        InvokeFunc(delegate () {
            if (WindowManager.instance.HasWindowOpenById(EWindowID.CONNECT_LOADING_WINDOW))
            {
                WindowManager.instance.CloseWindow(EWindowID.CONNECT_LOADING_WINDOW);
            }
        });
    }

    //重连回调
    void onReconnectBack(Message msg)
    {
        // Nonzero codes get the central handling in StartReceive, and the running timer forces a
        // relogin at its deadline.
        Server.Connector.Handler.reconnect result = msg.data as Server.Connector.Handler.reconnect;
        // On success the deadline is stopped, so the timer cannot force a relogin, and the retry
        // loop is ended.
        if (msg.errcode == 0)
        {
            StopTimerOut();
            //关闭连接窗口
            isReConnceting = false;
            CloseConnectWindow();
            FloatTips.inst.ShowMessage("连接成功", true);
            if (result!= null)
            {
                // Both cases act only in the battle scene: Inroom clears the game's frames, and
                // Ingame goes to ReMatch, whose 3 s delayed check may show the game-over alert.
                switch ((ReconnectType)result.State)
                {
                    case ReconnectType.Inroom:
                        if(Global.inst.CurrentSceneName == Global.SCENE_BATTLE)
                        {
                            GameManager.inst.ClearFrames = true;
                        }
                        break;
                    case ReconnectType.Ingame:
                        if (Global.inst.CurrentSceneName == Global.SCENE_BATTLE)
                        {
                            CustomLogger.LogInfo("结束游戏");
                            ReMatch();
                        }
                        break;
                }
                CustomLogger.LogInfo("State：" + result.State);
            }

            Debug.Log("重连后的数据：" + result);
            

            CustomLogger.LogInfo("重连成功");
            // Closes any alert that was left open, such as one shown while disconnected.
            InvokeFunc(delegate () {
                if (WindowManager.instance.HasWindowOpenById(EWindowID.Alert))
                {
                    WindowManager.instance.CloseWindow(EWindowID.Alert);
                }
            });
                //如果是如果重连前是匹配状态，那么需要重新匹配
               

            if (GameData.inst.isMatch)
            {
                // If a match was in progress before the disconnect, matching is requested again.
                BattleProxy.inst.Match(delegate (Message matchMsg){
                    CustomLogger.LogInfo("重新匹配成功");
                     });
            }
            
                GameProxy.inst.startSyncTime();

            // Cleared last, so a later disconnect can start a new retry loop.
            isReconnect = false;
        }
    }




    /// <summary>
    /// Waits 3000 ms, then shows the game-over alert only if GameData still says the game is not
    /// over.
    /// </summary>
    void ReMatch()
    {
        CustomLogger.LogInfo("重新匹配" + GameData.inst.isGameOver);
        TimerManager.setTimeout(delegate () {
            CustomLogger.LogInfo("重新匹配开始" + GameData.inst.isGameOver);
            if (!GameData.inst.isGameOver)
            {
                GameOverReMatch();
            }
        },3000);
    }

    public void connect(string ip, int port, Action<JsonObject> callback)
    {
        // With no network it returns without connecting in any scene. Only in the login scene does
        // it also hide loading, show a tip and open the relogin alert.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            CustomLogger.LogInfo("网络不通"+Application.internetReachability);
            InvokeFunc(delegate () {
                if (Global.inst.CurrentSceneName == Global.SCENE_LOGIN)
                {
                    WindowManager.instance.HideLoading();
                    FloatTips.inst.ShowMessage("网络连接失败", false);
                    NetWorkErrorReLogin();
                }
            });
            
            return;
        }else
        {
            CustomLogger.LogInfo("网络畅通，网络类型：" + Application.internetReachability);
        }

        CustomLogger.LogInfo("连接网关 ip：" + ip + " 端口：" + port);
        gateIp = ip;
        gatePort = port;
        isConnected = false;

        // The deadline is armed before connecting; if onLogin does not succeed within 30 s, the
        // timer forces a relogin.
        StartTimerOut();
        pc.initClient(ip, port, delegate () {
            CustomLogger.LogInfo("initClient:line = 469");
            pc.connect(null, delegate (JsonObject result) {
                CustomLogger.LogInfo("connect:line = 472");
                // The handshake result reaches the caller's callback through the queue, when
                // update() runs.
                addResponse(callback, result);
            });

        });
    }

    /// <summary>
    /// Needs connect() to the gate to have finished first, because the query-entry request goes
    /// over the current client. The user name is sent as the device id.
    /// </summary>
    public void login(string userName, Action callback)
    {
        this.userName = userName;
        this.onConnectedCallback = callback;

        isReconnect = false;
        queryEntry query = new queryEntry();
        query.DeviceId = userName;
        request(Route.QUERY_ENTRY, query, onQueryEntry);
    }

    void onQueryEntry(Message msg)
    {
        if(msg.errcode == 0)
        {
            // The gate connection is disposed before the same client object is re-initialised for
            // the game server.
            pc.Dispose();
            Server.Gate.Handler.queryEntry result = (Server.Gate.Handler.queryEntry)msg.data;

            if (result != null)
            {
                string ip = result.Host;
                int port = (int)result.Port;
                uint uid = result.Uid;
                string token = result.Token;

                // Saved so that the reconnect path can reach and authenticate with the same game
                // server.
                loginData.uid = uid;
                loginData.token = token;
                loginData.ip = ip;
                loginData.port = port;

                CustomLogger.LogInfo("断开网关, 连接游戏服 " + ip + ":" + port);
                pc.initClient(ip, port, delegate () {
                    CustomLogger.LogInfo("initClient");
                    pc.connect(null, delegate (JsonObject resultJ) {
                        CustomLogger.LogInfo("游戏服连接成功");
                        login loginReq = new login();
                        loginReq.Uid = uid;
                        loginReq.Token = token;
                        CustomLogger.LogInfo("开始登录");
                        request(Route.LOGIN, loginReq, onLogin);
                    });

                });
            }

        }
        else
        {
            //未找到服务器
            InvokeFunc(delegate () {
                // If the gate finds no server, only the loading UI is hidden; the running deadline
                // later forces the relogin.
                WindowManager.instance.HideLoading();
            });
            
        }
    }

    void onLogin(Message msg)
    {
        CustomLogger.LogInfo("----------OnLogin-----------");
        Server.Connector.Handler.login result = (Server.Connector.Handler.login)msg.data;
        PRO_LoginUser user = result.Self;
        // A null Self means the login was refused; in that case nothing below runs.
        if (user != null)
        {
            // A refused login keeps the timer, which forces a relogin at its deadline.
            StopTimerOut();
            // The order is: map the user, send analytics, start the voice engine, then call the
            // login callback, and finally mark the client connected and start time sync.
            GameData.inst.CtxUser = Extension.EntityMapping.MapContextUser(user);
            TDM.UserInfo info = new TDM.UserInfo();
            info.UserID = user.Uid.ToString();
            info.NickName = user.UserName;
            info.Region = "正式服";
            info.AccountType = 0;
            TDM.ITDataMaster.Instance.ReportLogin(info);

            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("user-id", user.Uid.ToString());
            dictionary.Add("user-name", user.UserName);
            dictionary.Add("device-id", SystemInfo.deviceUniqueIdentifier);
            dictionary.Add("device-model", SystemInfo.deviceModel);
            dictionary.Add("device-type", SystemInfo.deviceType.ToString());
            dictionary.Add("os", SystemInfo.operatingSystem);
            dictionary.Add("battery-lvl", SystemInfo.batteryLevel.ToString());
            dictionary.Add("login-time", System.DateTime.Now.ToString());
            // Labels the connection type; any other reachability value adds no network entry.
            switch (Application.internetReachability)
            {
                case NetworkReachability.NotReachable:
                    dictionary.Add("user-network", "Offline");
                    break;
                case NetworkReachability.ReachableViaCarrierDataNetwork:
                    dictionary.Add("user-network", "3G/4G");
                    break;
                case NetworkReachability.ReachableViaLocalAreaNetwork:
                    dictionary.Add("user-network", "Wifi");
                    break;
                default:
                    break;
            }
            TDM.CustomInfo customInfo = new TDM.CustomInfo(dictionary);
            TDM.ITDataMaster.Instance.ReportEvent("user-additional-info", customInfo);

            gcloud_voice.IGCloudVoice gCloudVoice = gcloud_voice.GCloudVoice.GetEngine();
            gCloudVoice.SetAppInfo("YOUR_GCLOUD_VOICE_APP_ID", "YOUR_GCLOUD_VOICE_APP_KEY", user.Uid.ToString());
            gCloudVoice.SetServerInfo("udp://cn.voice.gcloudcs.com:10001");
            gCloudVoice.Init();
            // Removing the handler before adding it leaves exactly one subscription after repeated
            // logins.
            gCloudVoice.OnJoinRoomComplete -= OnJoinRoomComplete;
            gCloudVoice.OnJoinRoomComplete += OnJoinRoomComplete;
            gCloudVoice.SetMode(gcloud_voice.GCloudVoiceMode.RealTime);


            if (onConnectedCallback != null)
            {
                onConnectedCallback();
                onConnectedCallback = null;
            }
            isConnected = true;
            GameProxy.inst.startSyncTime();
        }
    }

    private void OnJoinRoomComplete(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode code, string roomName, int memberID)
    {
        // Once a room is joined, the mic and speaker are both closed, so voice starts muted in
        // both directions.
        gcloud_voice.GCloudVoice.GetEngine().CloseMic();
        gcloud_voice.GCloudVoice.GetEngine().CloseSpeaker();
    }

    public void notify(string route, Google.Protobuf.IMessage msg)
    {
        // Sends a notify, which gets no reply; a send failure shows the relogin alert.
        pc.notify(route, msg,SendErrorCallBack);
    }

    void SendErrorCallBack()
    {
        NetWorkErrorReLogin();
    }

    public void request(string route, Google.Protobuf.IMessage msg, Action<Message> callback)
    {
        // The reply is queued for update(); with a null callback it is dropped, and a send failure
        // shows the relogin alert.
        pc.request(route, msg, delegate (Message result) {
            if (callback != null)
            {
                addResponse(callback, result);
            }

        },SendErrorCallBack);
    }

    public void on(string route, Action<Message> callback)
    {
        // The route map keeps the first callback for a route, but the client listener is added on
        // every call.
        if (!responseMap.ContainsKey(route))
        {
            responseMap.Add(route, callback);
        }

        pc.on(route, onResponse);
    }

    public void RemoveOn(string route, Action<Message> callback)
    {
        // Removal is by route, so whichever callback was stored for that route is dropped.
        if (responseMap.ContainsKey(route))
        {
            responseMap.Remove(route);
        }

        pc.RemoveOn(route, onResponse);
    }

    private void onResponse(Message result)
    {
        // Push messages for routes that are not in responseMap are ignored.
        if (responseMap.ContainsKey(result.route))
        {
            Action<Message> callback = responseMap[result.route];
            addResponse(callback, result);
        }
    }

    /// <summary>
    /// Entries come from the pool when possible. messageCallback is set and jsonCallback cleared so
    /// the drain loop takes the Message path.
    /// </summary>
    private void addResponse(Action<Message> callback, Message param)
    {
        // A null callback returns before taking a pool entry, so nothing is queued.
        if (callback == null)
        {
            return;
        }
        ServiceMessageData msgData;
        lock (msgObjPool)
        {
            if (msgObjPool.Count != 0)
            {
                msgData = msgObjPool.Pop();
            }else
            {
                msgData = new ServiceMessageData();
            }
        }

        msgData.messageCallback = callback;
        msgData.message = param;

        msgData.jsonCallback = null;
        msgData.json = null;

        lock (msgObjPool)
        {
            messages.Enqueue(msgData);
        }
    }

    /// <summary>
    /// JSON counterpart, used for handshake results: it fills the JSON slot and clears the Message
    /// slot.
    /// </summary>
    private void addResponse(Action<JsonObject> callback, JsonObject param)
    {
        if (callback == null)
        {
            return;
        }
        ServiceMessageData msgData;
        lock (msgObjPool)
        {
            if (msgObjPool.Count != 0)
            {
                msgData = msgObjPool.Pop();
            }
            else
            {
                msgData = new ServiceMessageData();
            }
        }

        msgData.messageCallback = null;
        msgData.message = null;

        msgData.jsonCallback = callback;
        msgData.json = param;

        lock (msgObjPool)
        {
            messages.Enqueue(msgData);
        }
    }

    public void clear()
    {
        // Disposes the client and unsubscribes from it, then rebuilds everything through init().
        // Queued entries and every on() registration are dropped.
        CustomLogger.LogInfo("清空service");
        if (pc != null)
        {
            pc.Dispose();
            pc.NetWorkChangedEvent -= NetWorkChangedHandler;
            pc = null;
        }

        init();
    }

}
