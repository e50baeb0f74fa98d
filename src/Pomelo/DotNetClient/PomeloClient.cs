using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using SimpleJson;
using Google.Protobuf;
using Server;

namespace Pomelo.DotNetClient
{
    /// <summary>
    /// Connects on a background thread, then sends requests (with ids matched to callbacks) and
    /// notifies. Replies and pushes are dispatched through EventManager.
    /// </summary>
    public class PomeloClient : System.IDisposable
	{
        //事件系统
        private EventManager eventManager;

		/// <summary>
		/// socket网络连接
		/// </summary>
		private Socket socket;

		private Protocol protocol;

		private bool disposed;

		private string host;

		private int port;

		private Thread thread;
        private ThreadStart threadStart;
		private bool isConnect = false;

		private Action callback;

        private IMessage emptyMsg;

        /// <summary>
        /// The connect callback sets this in every outcome. StartConnect waits on it for at most
        /// timeoutMSec.
        /// </summary>
        private ManualResetEvent timeoutEvent = new ManualResetEvent(false);
        private int timeoutMSec = 8000; /* timeout 8S */

		public DateTime lastOnFrame = new DateTime();
        public LinkedList<float> recentFrameGaps = new LinkedList<float>();
        /// <summary>
        /// Window size for frame gaps. More than maxSlowGaps gaps above maxDelayTime (ms)
        /// within it forces a disconnect.
        /// </summary>
        public const int maxGapSamples = 30;
        public const int maxSlowGaps = 12;
        public const int maxDelayTime = 350;
        /// <summary>
        /// 循环队列中的最大值
        /// </summary>
        public float curMax = 0f;
        
        /// <summary>
        /// 当前网络状态改变的时候调用，用于网络界面的显示(连接中，网络异常，连接超时)
        /// </summary>
        public event Action<NetWorkState> NetWorkChangedEvent;

        //网络状态
        private NetWorkState netWorkState;

        /// <summary>
        /// 初始化客户端
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port"></param>
        /// <param name="callback"></param>
        public void initClient(string host, int port, System.Action callback = null)
		{
			this.host = host;
			this.port = port;
			this.callback = callback;
			eventManager = EventManager.getInstance();
            //初始设为0
            timeoutEvent.Reset();
            threadStart = new ThreadStart(StartConnect);
            thread = new Thread(threadStart);
            thread.Start();
		}

        private void StartConnect()
        {
            //开始连接信号
            NetWorkChanged(NetWorkState.CONNECTING);

            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            //声明一个IP地址对象           
            IPAddress ip = IPAddress.Parse(host);
            //声明一个IP地址和端口号的对应
            IPEndPoint point = new IPEndPoint(ip, port);
            socket.BeginConnect(point, (result) =>
             {
                 try
                 {
                     socket.EndConnect(result);
                     protocol = new Protocol(this, socket, NetWorkChanged);
                     //连接成功
                     NetWorkChanged(NetWorkState.CONNECTED);                    
                     if (callback != null)
                     {
                         callback();
                     }
                 }
                 catch (SocketException)
                 {
                     // A failure that arrives after the wait already reported TIMEOUT keeps that
                     // state instead of overwriting it with ERROR.
                     if (netWorkState != NetWorkState.TIMEOUT)
                     {
                         //网络错误
                         NetWorkChanged(NetWorkState.ERROR);
                     }
                     this.Dispose();
                 }
                 catch (ObjectDisposedException)
                 {
                     // Closed while connecting, by the timeout below or a Dispose: already reported.
                 }
                 finally
                 {
                     this.timeoutEvent.Set();
                 }
             }, socket);

            // True means the callback ran, and the state check then catches a finish that was
            // neither success nor error. False means 8 s passed with no result.
            if (timeoutEvent.WaitOne(timeoutMSec, false))
            {
                if (netWorkState != NetWorkState.CONNECTED && netWorkState != NetWorkState.ERROR)
                {
                    CustomLogger.LogInfo("连接超时");
                    //连接结果为false
                    NetWorkChanged(NetWorkState.TIMEOUT);
                    //释放
                    this.Dispose();
                }
                thread.Abort();
            }
            else
            {
                CustomLogger.LogInfo("连接超时");
                NetWorkChanged(NetWorkState.TIMEOUT);
                //释放
                this.Dispose();
                thread.Abort();
            }

            this.disposed = false;
        }
        /// <summary>
        /// This runs on the connect thread or a socket callback thread, not Unity's main thread. At
        /// least one NetWorkChangedEvent handler must be attached beforehand, because the event is
        /// invoked without a null check.
        /// </summary>
        private void NetWorkChanged(NetWorkState state)
        {
            netWorkState = state;
            this.NetWorkChangedEvent(state);
            CustomLogger.LogInfo("NetWorkChanged"+ state.ToString());
            
        }

        /// <summary>
        /// 连接服务器
        /// </summary>
        /// <param name="user">握手时的user参数</param>
        /// <param name="handshakeCallback">握手的回调函数</param>
        /// <returns></returns>
        public bool connect(JsonObject user, Action<JsonObject> handshakeCallback)
        {
            try
            {
                // Before a successful connect, protocol is null. The resulting exception is caught
                // and reported as ERROR.
                protocol.start(user, handshakeCallback);
                return true;
            }
            catch (Exception)
            {
                NetWorkChanged(NetWorkState.ERROR);
                return false;
            }
        }
        /// <summary>
        /// Starts at 1 and rises by one per request. The callback is stored under the id before
        /// sending, so a fast reply finds it.
        /// </summary>
        uint reqId = 1;
		/// <summary>
		/// 发送请求
		/// </summary>
		/// <param name="route">协议号</param>
		/// <param name="msg">数据内容</param>
		/// <param name="action">回调函数</param>
		public void request(string route, IMessage msg, Action<Message> action, Action errorAction)
		{
			//发送请求 回调函数
			eventManager.AddCallBack(reqId, action);
			//发送请求消息 协议名 请求id 数据内容
			protocol.send(route, reqId, msg, errorAction);
			reqId++;
		}

		/// <summary>
		/// rpc通知 无回调
		/// </summary>
		/// <param name="route">Route.</param>
		/// <param name="msg">Message.</param>
		public void notify(string route, IMessage msg, Action errorAction)
		{
			// Sent without an id, so any answer from the server reaches no callback.
			protocol.send(route, msg, errorAction);
		}

		/// <summary>
		/// 开始监听
		/// </summary>
		/// <param name="eventName">Event name.</param>
		/// <param name="action">Action.</param>
		public void on(string eventName, Action<Message> action)
		{
			if(eventManager!=null)
			{
				eventManager.AddOnEvent(eventName, action);
			}
		}
        public void RemoveOn(string eventName, Action<Message> action)
        {
            if (eventManager != null)
            {
                eventManager.RemoveOnEvent(eventName, action);
            }
        }
        /// <summary>
        /// 处理收到的消息
        /// </summary>
        internal void processMessage(Message msg)
		{
            CustomLogger.LogInfo("---processMessage---");
			//响应
			if(msg.type == MessageType.MSG_RESPONSE)
			{
				eventManager.InvokeCallBack(msg);
			}
			//推送
			else if(msg.type == MessageType.MSG_PUSH)
			{
                //每次超过最大延时，计算lastOnFrame 与 DateTime.now 差值的绝对值，大于maxDelayTime的话加入循环队列
                if (msg.route == Route.ON_FRAME)
                {
                    // Drops the oldest gaps so the window holds at most maxGapSamples samples
                    // after the add.
                    while (recentFrameGaps.Count >= maxGapSamples)
                    {
                        recentFrameGaps.RemoveFirst();
                    }
                    DateTime now = DateTime.Now;
                    TimeSpan tspan = now - lastOnFrame;
                    float deltaTime = (float)tspan.TotalMilliseconds;
                    recentFrameGaps.AddLast(deltaTime);
                    // For example, 13 of the last 30 gaps above 350 ms exceeds 12 and triggers
                    // disconnect. This frame is still dispatched afterwards.
                    float slowGaps = recentFrameGaps.Count(gap => gap > maxDelayTime);
                    if (slowGaps > maxSlowGaps)
                    {
                        disconnect();
                        CustomLogger.LogInfo(string.Format("延时超过150，数量：{0}，开始断线重连", slowGaps));
                    }
                    lastOnFrame = now;
                    // The largest gap in the window is published as the displayed delay.
                    curMax = recentFrameGaps.Max();
                    GameData.inst.DelayTime = curMax;
                }
				eventManager.InvokeOnEvent(msg);
			}
		}

		/// <summary>
		/// Closes first, then reports DISCONNECTED.
		/// </summary>
		public void disconnect()
		{
			Dispose();
            this.NetWorkChanged(NetWorkState.DISCONNECTED);
        }


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// 关闭连接
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			//非托管资源
			if(disposing)
			{
				if(protocol!=null)
				{
					protocol.close();
				}
				GameProxy.inst.stopSyncTime();

				// Shutdown throws on an unconnected or closed socket, which is closed all the same,
				// and a second call meets a null socket. Swallowing both lets disposed be set and
				// keeps repeated calls from throwing.
				try
				{
					socket.Shutdown(SocketShutdown.Both);
					socket.Close();
					socket = null;
				}
				catch(Exception)
				{
					if (socket != null)
					{
						socket.Close();
					}
				}
				disposed = true;
			}
		}
    }
    //网络情况：连接中，连接超时，连接成功，有无网络，断开连接，连接错误
    public enum NetWorkState {CONNECTING, TIMEOUT, CONNECTED, NONE, DISCONNECTED, ERROR, RECONNECTING, RECONNECTED, CLOSED, CONNECT_ERROR };
}
