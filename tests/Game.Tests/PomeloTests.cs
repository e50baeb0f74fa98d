/*
 * Runs the real PomeloClient against a raw TcpListener on an ephemeral loopback port and checks
 * the wire bytes by hand. Connect plays the server side of the handshake and must come before any
 * request or push. Read and ReadN pull whole packages off the stream, while Pkg and Data build the
 * packages written back; LoginTests reuses those two builders. Callbacks feed the collection got,
 * which Next drains with a 5 s limit.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Google.Protobuf;
using Pomelo.DotNetClient;
using Xunit;

// The real PomeloClient against a raw socket that speaks the wire format byte by byte.
public class PomeloTests : IDisposable
{
    TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    PomeloClient pc = new PomeloClient();
    NetworkStream s;
    BlockingCollection<Message> got = new BlockingCollection<Message>();

    public void Dispose() { pc.RemoveOn(Route.ON_MATCH, got.Add); pc.RemoveOn(Route.ON_LEAVE, got.Add); pc.Dispose(); listener.Stop(); }

    void Connect(string dict)
    {
        listener.Start();
        var shaken = new ManualResetEvent(false);
        pc.NetWorkChangedEvent += st => { };
        // The connect callback sets shaken once the handshake finishes, so Connect returns only
        // with a ready client.
        pc.initClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, () => pc.connect(null, u => shaken.Set()));
        TcpClient c = listener.AcceptTcpClient();
        c.NoDelay = true; // each byte of a split package goes out alone
        s = c.GetStream();
        s.ReadTimeout = 5000;
        // The client's first package must be a handshake (type 1). The reply carries the route
        // dictionary, and the client must answer it with an empty type-2 ack.
        Assert.Equal(1, Read()[0]);
        Write(Pkg(1, Encoding.UTF8.GetBytes("{\"code\":200,\"sys\":{\"heartbeat\":0,\"dict\":{" + dict + "}}}")));
        Assert.Equal(new byte[] { 2, 0, 0, 0 }, Read());
        Assert.True(shaken.WaitOne(5000));
    }

    byte[] ReadN(int n) { var b = new byte[n]; for (int o = 0; o < n; ) { int r = s.Read(b, o, n - o); if (r <= 0) throw new IOException("eof"); o += r; } return b; }
    /// <summary>
    /// Returns the whole package with its head. The body length is the big-endian value in head
    /// bytes 1 to 3.
    /// </summary>
    byte[] Read() { var h = ReadN(4); return h.Concat(ReadN(h[1] << 16 | h[2] << 8 | h[3])).ToArray(); }
    void Write(byte[] b) { s.Write(b, 0, b.Length); }
    /// <summary>
    /// The head is the type and then the body length in three bytes; for example, type 1 with a
    /// 300-byte body gives 01 00 01 2C.
    /// </summary>
    internal static byte[] Pkg(int type, byte[] body) { return new byte[] { (byte)type, (byte)(body.Length >> 16), (byte)(body.Length >> 8), (byte)body.Length }.Concat(body).ToArray(); }
    // A DATA package: message head bytes, then the ResponseMsg envelope.
    internal static byte[] Data(byte[] head, uint err, IMessage m)
    {
        return Pkg(4, head.Concat(new ResponseMsg { Err = err, Msg = m == null ? ByteString.Empty : m.ToByteString() }.ToByteArray()).ToArray());
    }
    Message Next() { Message m; Assert.True(got.TryTake(out m, 5000)); return m; }

    [Fact]
    public void RoutesAreCompressedThroughTheHandshakeDict()
    {
        Connect("\"connector.handler.login\":7,\"onMatch\":9");
        pc.on(Route.ON_MATCH, got.Add);
        pc.on(Route.ON_LEAVE, got.Add);
        pc.request(Route.LOGIN, new Client.Connector.Handler.login { Uid = 5, Token = "t" }, got.Add, null);
        byte[] req = Read();
        // Byte 0 is package type 4. The body bytes are flag 0x01 (a request with a compressed
        // route), id 1, and then the two-byte route code 7 from the dictionary, so the protobuf
        // body starts at offset 8.
        Assert.Equal(new byte[] { 4, 0x01, 1, 0, 7 }, req.Take(1).Concat(req.Skip(4).Take(4)));
        Assert.Equal("t", Client.Connector.Handler.login.Parser.ParseFrom(req.Skip(8).ToArray()).Token);

        var match = new Server.onMatch { UserList = { new PRO_UserInfo { Uid = 5 } } };
        // Two pushes go out in one write: one with compressed route code 9, and one with flag 0x06
        // and "onLeave" spelled out after its length byte 7. The client must split them apart.
        byte[] both = Data(new byte[] { 0x07, 0, 9 }, 0, match)
            .Concat(Data(new byte[] { 0x06, 7 }.Concat(Encoding.UTF8.GetBytes("onLeave")).ToArray(), 0, new Server.onLeave { Uid = 6 })).ToArray();
        Write(both);
        Message m = Next();
        Assert.Equal(Route.ON_MATCH, m.route);
        Assert.Equal(match, m.data);
        m = Next();
        Assert.Equal(MessageType.MSG_PUSH, m.type);
        Assert.Equal(6u, ((Server.onLeave)m.data).Uid);
    }

    [Fact]
    public void ResponsesFindTheirRequestById()
    {
        Connect("");
        Message items = null, rename = null;
        var done = new CountdownEvent(2);
        pc.request(Route.QUERY_ITEM, new Client.Game.Handler.queryItem { ShopType = 1 }, r => { items = r; done.Signal(); }, null);
        pc.request(Route.RENAME, new Client.Game.Handler.rename { Name = "n" }, r => { rename = r; done.Signal(); }, null);
        byte[] first = Read(), second = Read();
        byte[] route = Encoding.UTF8.GetBytes(Route.QUERY_ITEM);
        // With an empty dictionary the route goes uncompressed: flag 0x00, id 1, the route's
        // length byte, then its text. Byte 5 of the second package is that request's id, 2.
        Assert.Equal(new byte[] { 0x00, 1, (byte)route.Length }.Concat(route), first.Skip(4).Take(3 + route.Length));
        Assert.Equal(2, second[5]);

        // The replies arrive in reverse order, and the first one carries only an error with an
        // empty body.
        Write(Data(new byte[] { 0x04, 2 }, (uint)ERROR_CODE.REPETED_NAME, null));
        var reply = new Server.Game.Handler.queryItem { Item = { new ShopItem { Item = { new ItemNum() } } } };
        // This reply goes out one byte per write with NoDelay on. The client must rebuild it from
        // many reads and still match it to request 1 by id.
        foreach (byte b in Data(new byte[] { 0x04, 1 }, 0, reply)) { s.WriteByte(b); Thread.Sleep(1); }
        Assert.True(done.Wait(5000));
        Assert.Equal((int)ERROR_CODE.REPETED_NAME, rename.errcode);
        Assert.Null(rename.data);
        Assert.Equal(Route.QUERY_ITEM, items.route);
        Assert.Equal(0, items.errcode);
        Assert.Equal(reply, items.data);
    }

    [Fact]
    public void ConnectTimeoutDropsTheUnansweredConnect()
    {
        // A full backlog leaves the connect unanswered until the listener accepts again.
        listener.Start(0);
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        // Three pending connects fill the backlog, and the sleep lets them queue before the client
        // tries to connect.
        foreach (int i in Enumerable.Range(0, 3)) new TcpClient().ConnectAsync(IPAddress.Loopback, port);
        Thread.Sleep(200);
        var states = new BlockingCollection<NetWorkState>();
        pc.NetWorkChangedEvent += states.Add;
        // Sets the client's private connect timeout to 500 ms so that the timeout lands inside the
        // 2 s waits.
        typeof(PomeloClient).GetField("timeoutMSec", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(pc, 500);
        pc.initClient("127.0.0.1", port);
        NetWorkState st;
        Assert.True(states.TryTake(out st, 2000) && states.TryTake(out st, 2000));
        Assert.Equal(NetWorkState.TIMEOUT, st);
        // Accepting the queued connects for 3 s would let a still-live client socket complete, yet
        // no CONNECTED state may follow.
        for (var until = DateTime.Now.AddSeconds(3); DateTime.Now < until; Thread.Sleep(20))
            while (listener.Pending()) listener.AcceptTcpClient();
        Assert.DoesNotContain(NetWorkState.CONNECTED, states);
    }

    [Fact]
    public void ServiceRunsEveryPushQueuedFromTheSocketThread()
    {
        var sv = new Service();
        // The test's own client is swapped for the one inside Service, so Connect handshakes the
        // Service's client and Dispose closes it.
        pc = (PomeloClient)typeof(Service).GetField("pc", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sv);
        Connect("");
        int n = 0;
        sv.on(Route.ON_LEAVE, m => n++);
        byte[] push = Data(new byte[] { 0x06, 7 }.Concat(Encoding.UTF8.GetBytes("onLeave")).ToArray(), 0, new Server.onLeave { Uid = 6 });
        new Thread(() => Write(Enumerable.Repeat(push, 200000).SelectMany(b => b).ToArray())).Start();
        // The main thread drains while the socket thread queues.
        for (var until = DateTime.Now.AddSeconds(10); n < 200000 && DateTime.Now < until; ) sv.update();
        Assert.Equal(200000, n);
    }
}
