/*
 * Frames and unframes Pomelo traffic on a socket that is already connected. start sends the
 * handshake and begins the receive loop; the server's reply supplies the route dictionary and the
 * heartbeat interval and moves the state to working, and only then do the send methods put
 * anything on the wire. Received bytes are rebuilt into packages by readBytes and dispatched by
 * processPackage, and data packages are decoded and passed to the client. The state is read from
 * the socket thread, the heartbeat timer thread and callers, and the moves to working and to
 * closed are made under the instance lock so that each happens only once.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Google.Protobuf;
using SimpleJson;

namespace Pomelo.DotNetClient
{
    /// <summary>
    /// Pomelo over one connected socket: packages [type][length:3 BE][body], the JSON handshake,
    /// heartbeats and the coding of messages. Replies and pushes go to pc.processMessage on the
    /// socket thread. close() only stops this side; a lost connection calls pc.disconnect().
    /// </summary>
    public class Protocol
    {
        /// <summary>
        /// Package type bytes. processPackage acts only on handshake, data and kick, so a server
        /// heartbeat only refreshes lastReceive.
        /// </summary>
        private const int PKG_HANDSHAKE = 1;
        private const int PKG_HANDSHAKE_ACK = 2;
        private const int PKG_HEARTBEAT = 3;
        private const int PKG_DATA = 4;
        private const int PKG_KICK = 5;
        /// <summary>
        /// One type byte plus a 3-byte big-endian body length, so a body holds at most 16,777,215
        /// bytes.
        /// </summary>
        private const int HEAD_LENGTH = 4;

        /// <summary>
        /// Sent as sys.type and sys.version in the handshake JSON.
        /// </summary>
        private const string CLIENT_TYPE = "unity-socket";
        private const string CLIENT_VERSION = "0.3.0";

        /// <summary>
        /// start moves start to handshaking, onHandshake moves handshaking to working, and close
        /// moves any state to closed.
        /// </summary>
        private enum ProtocolState { start, handshaking, working, closed }

        private PomeloClient pc;
        private Socket socket;
        private Action<NetWorkState> onStateChanged;
        /// <summary>
        /// volatile so that each thread sees a state change made on another thread without taking
        /// the lock.
        /// </summary>
        private volatile ProtocolState state = ProtocolState.start;
        private Action<JsonObject> handshakeCallback;

        // route <-> code from the handshake dict; request id -> route until its response
        private Dictionary<string, ushort> routeToCode = new Dictionary<string, ushort>();
        /// <summary>
        /// Both route maps are written only during the handshake, before the state becomes working,
        /// and are then only read by send and decode.
        /// </summary>
        private Dictionary<ushort, string> codeToRoute = new Dictionary<ushort, string>();
        /// <summary>
        /// Has its own lock because callers add entries while decode removes them on the socket
        /// thread.
        /// </summary>
        private Dictionary<uint, string> routeMap = new Dictionary<uint, string>();

        // package reader: header bytes, then the body, across reads
        private byte[] buffer = new byte[4096];
        /// <summary>
        /// head holds the header of the package being read and headOffset counts the header bytes
        /// already in it; body stays null until the header is complete.
        /// </summary>
        private byte[] head = new byte[HEAD_LENGTH];
        private int headOffset;
        private byte[] body;
        private int bodyOffset;

        private Timer heartbeatTimer;
        /// <summary>
        /// heartbeatInterval is in milliseconds and stays 0 when the handshake gives none, in which
        /// case no timer runs; lastReceive is the Environment.TickCount of the last complete
        /// package.
        /// </summary>
        private int heartbeatInterval;
        private int lastReceive;

        public Protocol(PomeloClient pc, Socket socket, Action<NetWorkState> onStateChanged)
        {
            this.pc = pc;
            this.socket = socket;
            this.onStateChanged = onStateChanged;
        }

        /// <summary>
        /// Sends the handshake and starts reading. The callback gets the server's "user" object
        /// (an empty one if absent) once the handshake succeeds.
        /// </summary>
        public void start(JsonObject user, Action<JsonObject> callback)
        {
            // The callback is stored before reading begins, so onHandshake always finds it.
            handshakeCallback = callback;
            // Moving to handshaking first matters: send drops everything until working, and
            // processPackage accepts a handshake reply only in this state.
            state = ProtocolState.handshaking;
            JsonObject sys = new JsonObject();
            sys["type"] = CLIENT_TYPE;
            sys["version"] = CLIENT_VERSION;
            JsonObject msg = new JsonObject();
            msg["sys"] = sys;
            msg["user"] = user != null ? user : new JsonObject();
            // The handshake goes out directly through sendPackage, because send refuses anything
            // before the working state.
            sendPackage(PKG_HANDSHAKE, Encoding.UTF8.GetBytes(SimpleJson.SimpleJson.SerializeObject(msg)));
            // Only one receive is outstanding at a time; onReceive starts the next one into the
            // same buffer after handling the bytes.
            socket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, onReceive, null);
        }

        /// <summary>
        /// Request: the id's route is kept to name the response.
        /// </summary>
        public void send(string route, uint id, IMessage msg, Action errorAction)
        {
            lock (routeMap)
            {
                // The route is recorded before sending, so decode can name the response even if it
                // arrives at once; reusing an id overwrites the earlier route.
                routeMap[id] = route;
            }
            send(MessageType.MSG_REQUEST, id, route, msg, errorAction);
        }

        /// <summary>
        /// Notify: no id, no reply.
        /// </summary>
        public void send(string route, IMessage msg, Action errorAction)
        {
            // Id 0 is passed but never written, since only requests carry an id.
            send(MessageType.MSG_NOTIFY, 0, route, msg, errorAction);
        }

        /// <summary>
        /// Stops reading and heartbeats without raising DISCONNECTED; the owner closes the socket.
        /// </summary>
        public void close()
        {
            lock (this)
            {
                // Checking and setting under the lock makes a second close return here, and it
                // makes onHandshake's later check fail, so a handshake reply racing with close
                // cannot move the state back to working.
                if (state == ProtocolState.closed)
                {
                    return;
                }
                state = ProtocolState.closed;
            }
            if (heartbeatTimer != null)
            {
                // A timer callback that starts after this returns at its own state check.
                heartbeatTimer.Dispose();
                heartbeatTimer = null;
            }
            onStateChanged(NetWorkState.CLOSED);
        }

        // Messages are dropped unless the handshake is done and the connection is open.
        private void send(MessageType type, uint id, string route, IMessage msg, Action errorAction)
        {
            if (state != ProtocolState.working)
            {
                return;
            }
            List<byte> bytes = new List<byte>();
            ushort code;
            // A route found in the handshake dict is sent as its 2-byte code and flagged as
            // compressed; any other route is sent as UTF-8 text.
            bool compressed = routeToCode.TryGetValue(route, out code);
            // Flag byte: type in bits 1-3, compression in bit 0. A compressed request is (0 << 1)
            // | 1 = 0x01, and an uncompressed notify is 1 << 1 = 0x02.
            bytes.Add((byte)((int)type << 1 | (compressed ? 1 : 0)));
            if (type == MessageType.MSG_REQUEST)
            {
                // The request id is a base-128 varint, low 7 bits first, with the high bit set on
                // every byte but the last: id 300 gives 0xAC 0x02, and id 0 gives a single 0x00.
                do
                {
                    byte b = (byte)(id & 0x7f);
                    id >>= 7;
                    bytes.Add(id > 0 ? (byte)(b | 0x80) : b);
                } while (id > 0);
            }
            if (compressed)
            {
                // Big-endian, the same way decode reads it back: code 0x0102 is sent as 0x01 0x02.
                bytes.Add((byte)(code >> 8));
                bytes.Add((byte)code);
            }
            else
            {
                byte[] routeBytes = Encoding.UTF8.GetBytes(route);
                // A single byte holding the route's UTF-8 length comes before the text, which
                // decode's uncompressed branch reads back.
                bytes.Add((byte)routeBytes.Length);
                bytes.AddRange(routeBytes);
            }
            if (msg != null)
            {
                // The protobuf body follows with no length prefix; it fills the rest of the
                // package.
                bytes.AddRange(msg.ToByteArray());
            }
            // Only failures of the socket send reach errorAction; errors from encoding above
            // propagate to the caller.
            try
            {
                sendPackage(PKG_DATA, bytes.ToArray());
            }
            catch (Exception)
            {
                if (errorAction != null)
                {
                    errorAction();
                }
            }
        }

        private void sendPackage(int type, byte[] data)
        {
            // A data body of 300 bytes gives the header 0x04 0x00 0x01 0x2C.
            byte[] pkg = new byte[HEAD_LENGTH + data.Length];
            pkg[0] = (byte)type;
            pkg[1] = (byte)(data.Length >> 16);
            pkg[2] = (byte)(data.Length >> 8);
            pkg[3] = (byte)data.Length;
            Buffer.BlockCopy(data, 0, pkg, HEAD_LENGTH, data.Length);
            // The socket lock keeps whole packages from interleaving when callers, the socket
            // thread sending the handshake ack and the heartbeat timer all send at once.
            lock (socket)
            {
                socket.Send(pkg);
            }
        }

        private void onReceive(IAsyncResult result)
        {
            // A receive that completes after close is dropped without EndReceive and without being
            // reported.
            if (state == ProtocolState.closed)
            {
                return;
            }
            try
            {
                int length = socket.EndReceive(result);
                // Zero bytes means the peer ended the stream; raising it as a reset sends it
                // through the same catch as any socket failure.
                if (length <= 0)
                {
                    throw new SocketException((int)SocketError.ConnectionReset);
                }
                readBytes(length);
                // The next read starts only if the packages just handled left the protocol open.
                if (state != ProtocolState.closed)
                {
                    socket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, onReceive, null);
                }
            }
            catch (Exception e)
            {
                // Exceptions from decoding or from pc.processMessage also land here. They are
                // silent after an intentional close; otherwise they are logged and the client is
                // told the link is lost.
                if (state != ProtocolState.closed)
                {
                    CustomLogger.LogError(e);
                    pc.disconnect();
                }
            }
        }

        private void readBytes(int limit)
        {
            // One read may hold part of a package, one package or several, so the partial header
            // and body are carried across calls in headOffset, body and bodyOffset.
            int offset = 0;
            while (offset < limit && state != ProtocolState.closed)
            {
                if (body == null)
                {
                    // A read of 2 bytes copies 2 header bytes and stops; the next read supplies
                    // the other 2 before the body length is known.
                    int headBytes = Math.Min(HEAD_LENGTH - headOffset, limit - offset);
                    Buffer.BlockCopy(buffer, offset, head, headOffset, headBytes);
                    headOffset += headBytes;
                    offset += headBytes;
                    if (headOffset < HEAD_LENGTH)
                    {
                        break;
                    }
                    // Body length from the 3 big-endian bytes: 0x00 0x01 0x2C gives 300.
                    body = new byte[head[1] << 16 | head[2] << 8 | head[3]];
                    bodyOffset = 0;
                }
                // An empty body completes at once, with no bytes copied, in the same pass as its
                // header.
                int bodyBytes = Math.Min(body.Length - bodyOffset, limit - offset);
                Buffer.BlockCopy(buffer, offset, body, bodyOffset, bodyBytes);
                bodyOffset += bodyBytes;
                offset += bodyBytes;
                if (bodyOffset == body.Length)
                {
                    // The reader is reset before processPackage runs, so the next header starts
                    // fresh even if processing throws or closes; the loop checks for closed again
                    // after each package.
                    byte[] data = body;
                    body = null;
                    headOffset = 0;
                    processPackage(head[0], data);
                }
            }
        }

        private void processPackage(int type, byte[] data)
        {
            // Every package counts as a sign of life for onHeartbeat, including heartbeats that
            // match no case below.
            lastReceive = Environment.TickCount;
            switch (type)
            {
                case PKG_HANDSHAKE:
                    // A handshake outside handshaking, and data before working, are ignored.
                    if (state == ProtocolState.handshaking)
                    {
                        onHandshake(data);
                    }
                    break;
                case PKG_DATA:
                    if (state == ProtocolState.working)
                    {
                        Message msg = decode(data);
                        // A response whose request id is unknown decodes to null and is dropped.
                        if (msg != null)
                        {
                            pc.processMessage(msg);
                        }
                    }
                    break;
                case PKG_KICK:
                    // A kick is acted on in any state.
                    pc.disconnect();
                    break;
            }
        }

        private void onHandshake(byte[] data)
        {
            // The reply is JSON. A missing code or any code other than 200 reports CONNECT_ERROR
            // and returns without an ack, so the state stays at handshaking.
            JsonObject msg = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(Encoding.UTF8.GetString(data));
            object code;
            if (!msg.TryGetValue("code", out code) || Convert.ToInt32(code) != 200)
            {
                onStateChanged(NetWorkState.CONNECT_ERROR);
                return;
            }
            object value;
            JsonObject sys = msg.TryGetValue("sys", out value) ? value as JsonObject : null;
            if (sys != null)
            {
                if (sys.TryGetValue("dict", out value) && value is JsonObject)
                {
                    foreach (KeyValuePair<string, object> pair in (JsonObject)value)
                    {
                        // Each dict entry maps a route string to its numeric code, and both
                        // directions are filled.
                        ushort routeCode = Convert.ToUInt16(pair.Value);
                        routeToCode[pair.Key] = routeCode;
                        codeToRoute[routeCode] = pair.Key;
                    }
                }
                if (sys.TryGetValue("heartbeat", out value))
                {
                    // The server gives seconds: 3 becomes 3000 ms.
                    heartbeatInterval = Convert.ToInt32(value) * 1000;
                }
            }
            // The ack goes out while the state is still handshaking; send refuses data until the
            // switch below.
            sendPackage(PKG_HANDSHAKE_ACK, new byte[0]);
            lock (this)
            {
                // A close that happened in the meantime wins, and the timer and callback are
                // skipped.
                if (state != ProtocolState.handshaking)
                {
                    return;
                }
                state = ProtocolState.working;
            }
            if (heartbeatInterval > 0)
            {
                // The first heartbeat fires one interval from now and then every interval, on a
                // thread-pool thread.
                heartbeatTimer = new Timer(onHeartbeat, null, heartbeatInterval, heartbeatInterval);
            }
            JsonObject user = msg.TryGetValue("user", out value) ? value as JsonObject : null;
            if (handshakeCallback != null)
            {
                // Runs on the socket thread with the state already working, so the callback can
                // send requests.
                handshakeCallback(user != null ? user : new JsonObject());
            }
        }

        // Sends a heartbeat; more than two intervals without any package means the link is lost.
        private void onHeartbeat(object o)
        {
            if (state != ProtocolState.working)
            {
                return;
            }
            try
            {
                // Subtracting TickCount values stays correct across the counter's wrap-around.
                // With a 3000 ms interval, a gap of 6001 ms since the last package times out, and
                // the timeout takes the same path as a failed send.
                if (Environment.TickCount - lastReceive > 2 * heartbeatInterval)
                {
                    throw new TimeoutException();
                }
                sendPackage(PKG_HEARTBEAT, new byte[0]);
            }
            catch (Exception e)
            {
                if (state != ProtocolState.closed)
                {
                    CustomLogger.LogError(e);
                    pc.disconnect();
                }
            }
        }

        /// <summary>
        /// [flag][id varint][route][body]. The body of every reply and push is a ResponseMsg:
        /// errcode = err, data = the route's decoder parsing msg (null without a decoder).
        /// Null for a response whose id is unknown.
        /// </summary>
        private Message decode(byte[] data)
        {
            int offset = 0;
            byte flag = data[offset++];
            // Type from bits 1-3; bit 0 says whether a push carries a route code or route text.
            MessageType type = (MessageType)((flag >> 1) & 0x07);
            uint id = 0;
            string route = null;
            if (type == MessageType.MSG_RESPONSE)
            {
                int length;
                // Responses carry an id but no route; the route comes from the entry send recorded
                // for that id.
                id = Pomelo.Protobuf.Decoder.decodeUInt32(offset, data, out length);
                offset += length;
                lock (routeMap)
                {
                    if (!routeMap.TryGetValue(id, out route))
                    {
                        return null;
                    }
                    // Removing the entry means each id is answered once; a second response with
                    // that id returns null.
                    routeMap.Remove(id);
                }
            }
            else if ((flag & 1) == 1)
            {
                // Big-endian 2-byte code, matching send: bytes 0x01 0x02 give 0x0102.
                ushort routeCode = (ushort)(data[offset] << 8 | data[offset + 1]);
                offset += 2;
                if (!codeToRoute.TryGetValue(routeCode, out route))
                {
                    // An unknown code gets an empty route, which finds no decoder, so data stays
                    // null.
                    route = string.Empty;
                }
            }
            else
            {
                // One length byte, then that many UTF-8 bytes of route text.
                int length = data[offset++];
                route = Encoding.UTF8.GetString(data, offset, length);
                offset += length;
            }
            // Whatever follows the header is the ResponseMsg envelope.
            ResponseMsg res = ResponseMsg.Parser.ParseFrom(data, offset, data.Length - offset);
            MessageParser parser;
            // The envelope's inner bytes are parsed a second time with the parser registered for
            // the route.
            IMessage body = Route.Decoders.TryGetValue(route, out parser) ? parser.ParseFrom(res.Msg) : null;
            return new Message(type, id, route, (int)res.Err, body);
        }
    }
}
