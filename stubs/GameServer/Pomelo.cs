// Stand-in for the game's server: Pomelo over TCP (framing, handshake, heartbeat, messages) and the HTTP server list.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Google.Protobuf;
using Pomelo.DotNetClient;

namespace GameServer
{
    /// <summary>One client socket (gate or connector).</summary>
    public class Conn
    {
        public TcpClient Client;
        public NetworkStream Stream;
        public User User;
        public DateTime LastRecv = DateTime.UtcNow;
    }

    public partial class Server
    {
        const int Heartbeat = 5; // seconds; idle connections close after 2x
        // Routes travel as strings: no route dictionary in the handshake.
        static readonly byte[] handshake = Encoding.UTF8.GetBytes("{\"code\":200,\"sys\":{\"heartbeat\":" + Heartbeat + "}}");

        readonly List<Conn> conns = new List<Conn>();
        readonly List<KeyValuePair<Conn, byte[]>> outbox = new List<KeyValuePair<Conn, byte[]>>();
        readonly string status;
        TcpListener tcp;
        HttpListener http;
        volatile bool running;

        public int HttpPort { get; private set; }
        public int PomeloPort { get; private set; }

        public Server(int httpPort, int pomeloPort, string status = "1", float matchWait = 3, int matchSeconds = 180)
        {
            HttpPort = httpPort > 0 ? httpPort : FreePort();
            PomeloPort = pomeloPort;
            this.status = status;
            this.matchWait = matchWait;
            this.matchSeconds = matchSeconds;
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Start()
        {
            LoadData();
            tcp = new TcpListener(IPAddress.Loopback, PomeloPort);
            tcp.Start();
            PomeloPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
            http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + HttpPort + "/");
            http.Start();
            running = true;
            Run(AcceptLoop);
            Run(HttpLoop);
            Run(TickLoop);
            Console.WriteLine("http://127.0.0.1:" + HttpPort + "/gravity.xml, pomelo 127.0.0.1:" + PomeloPort);
        }

        public void Stop()
        {
            if (!running)
                return;
            running = false;
            tcp.Stop();
            http.Close();
            Drop();
        }

        static void Run(ThreadStart loop)
        {
            new Thread(loop) { IsBackground = true }.Start();
        }

        // Closes every client socket; their readers then clean up.
        void Drop()
        {
            lock (this)
            {
                foreach (Conn c in conns)
                    c.Client.Close();
            }
        }

        void HttpLoop()
        {
            while (running)
            {
                HttpListenerContext ctx;
                try { ctx = http.GetContext(); }
                catch (Exception) { return; }
                byte[] body = new byte[0];
                if (ctx.Request.Url.AbsolutePath == "/gravity.xml")
                {
                    string desc = status == "0" ? "Server closed for maintenance" : "Local server";
                    body = Encoding.UTF8.GetBytes("<config>\n  <ServerStatus>" + status + "</ServerStatus>\n  <ServerDescription>" + desc +
                        "</ServerDescription>\n  <Servers><server Name=\"local\" Addr=\"127.0.0.1\" Port=\"" + PomeloPort + "\"/></Servers>\n</config>\n");
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                }
                else
                    ctx.Response.StatusCode = 404;
                Console.WriteLine("http " + ctx.Request.Url.AbsolutePath + " " + ctx.Response.StatusCode);
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        void AcceptLoop()
        {
            while (running)
            {
                TcpClient client;
                try { client = tcp.AcceptTcpClient(); }
                catch (Exception) { return; }
                var c = new Conn { Client = client, Stream = client.GetStream() };
                lock (this)
                    conns.Add(c);
                Run(() => ReadLoop(c));
            }
        }

        static bool ReadFull(Stream s, byte[] buf, int n)
        {
            for (int got = 0, r; got < n; got += r)
                if ((r = s.Read(buf, got, n - got)) <= 0)
                    return false;
            return true;
        }

        void ReadLoop(Conn c)
        {
            var head = new byte[4];
            try
            {
                while (ReadFull(c.Stream, head, 4))
                {
                    var body = new byte[head[1] << 16 | head[2] << 8 | head[3]];
                    if (!ReadFull(c.Stream, body, body.Length))
                        break;
                    c.LastRecv = DateTime.UtcNow;
                    if (head[0] == 1)
                    {
                        Console.WriteLine("handshake " + Encoding.UTF8.GetString(body));
                        Send(c, 1, handshake);
                    }
                    else if (head[0] == 3)
                        Send(c, 3, new byte[0]);
                    else if (head[0] == 4)
                        OnData(c, body);
                }
            }
            catch (Exception e)
            {
                if (!(e is IOException || e is ObjectDisposedException || e is SocketException))
                    Console.WriteLine("conn error: " + e.Message);
            }
            c.Client.Close();
            lock (this)
            {
                conns.Remove(c);
                Closed(c);
                Flush();
            }
        }

        // A DATA package: [flag][id varint if request][route length][route][body].
        void OnData(Conn c, byte[] b)
        {
            // The flag's low bit, which Pomelo uses to mark a route sent as a compressed code, is
            // never read here: the route is always taken as a one-byte length followed by UTF-8
            // text. This holds only because the handshake gives the client no route dictionary to
            // compress against.
            int type = (b[0] >> 1) & 7, n = 0;
            uint id = type == (int)MessageType.MSG_REQUEST ? Pomelo.Protobuf.Decoder.decodeUInt32(1, b, out n) : 0;
            int p = 1 + n;
            string route = Encoding.UTF8.GetString(b, p + 1, b[p]);
            p += 1 + b[p];
            var body = new byte[b.Length - p];
            Buffer.BlockCopy(b, p, body, 0, body.Length);
            lock (this)
            {
                uint err;
                IMessage reply;
                try { reply = Handle(c, route, body, out err); }
                catch (Exception e)
                {
                    Console.WriteLine(route + " failed: " + e.Message);
                    reply = null;
                    err = 500;
                }
                if (type == (int)MessageType.MSG_REQUEST)
                {
                    var m = new MemoryStream();
                    m.WriteByte((int)MessageType.MSG_RESPONSE << 1);
                    for (uint v = id; ; v >>= 7)
                    {
                        if (v < 0x80) { m.WriteByte((byte)v); break; }
                        m.WriteByte((byte)(v & 0x7f | 0x80));
                    }
                    byte[] env = Envelope(err, reply);
                    m.Write(env, 0, env.Length);
                    Send(c, 4, m.ToArray());
                }
                Flush();
            }
        }

        static byte[] Envelope(uint err, IMessage msg)
        {
            var r = new ResponseMsg { Err = err };
            if (msg != null)
                r.Msg = ByteString.CopyFrom(msg.ToByteArray());
            return r.ToByteArray();
        }

        /// <summary>Queues a push to the user's connection (sent by Flush, after any response).</summary>
        void Push(User u, string route, IMessage msg)
        {
            if (u == null || u.Conn == null)
                return;
            var m = new MemoryStream();
            byte[] r = Encoding.UTF8.GetBytes(route);
            m.WriteByte((int)MessageType.MSG_PUSH << 1);
            m.WriteByte((byte)r.Length);
            m.Write(r, 0, r.Length);
            byte[] env = Envelope(0, msg);
            m.Write(env, 0, env.Length);
            outbox.Add(new KeyValuePair<Conn, byte[]>(u.Conn, m.ToArray()));
            if (route != "onFrame")
                Console.WriteLine("push " + route + " uid=" + u.Uid);
        }

        void Flush()
        {
            foreach (var kv in outbox)
                Send(kv.Key, 4, kv.Value);
            outbox.Clear();
        }

        static void Send(Conn c, byte type, byte[] body)
        {
            var pkg = new byte[4 + body.Length];
            pkg[0] = type;
            pkg[1] = (byte)(body.Length >> 16);
            pkg[2] = (byte)(body.Length >> 8);
            pkg[3] = (byte)body.Length;
            Buffer.BlockCopy(body, 0, pkg, 4, body.Length);
            lock (c)
            {
                try { c.Stream.Write(pkg, 0, pkg.Length); }
                catch (Exception) { c.Client.Close(); }
            }
        }

        void TickLoop()
        {
            DateTime next = DateTime.UtcNow;
            while (running)
            {
                next = next.AddMilliseconds(100);
                TimeSpan wait = next - DateTime.UtcNow;
                if (wait > TimeSpan.Zero)
                    Thread.Sleep(wait);
                lock (this)
                {
                    foreach (Conn c in conns)
                        if ((DateTime.UtcNow - c.LastRecv).TotalSeconds > 2 * Heartbeat)
                            c.Client.Close();
                    Tick();
                    Flush();
                }
            }
        }
    }
}
