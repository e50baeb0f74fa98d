/*
 * Checks the generated protobuf code and the TDM buffer encoder. Every file descriptor in the
 * message assembly must build, each route decoder must parse its server message type, and a nested
 * TDM object that fails to encode must make its parent fail.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Pomelo.DotNetClient;
using Server;
using Xunit;

public class ProtobufTests
{
    [Fact]
    public void EveryDescriptorBuildsWithItsDependencies()
    {
        // Collects every public static Descriptor property of type FileDescriptor, keyed by the
        // declaring type's name. Reading each value builds that file.
        var files = typeof(SharedReflection).Assembly.GetTypes()
            .Select(t => t.GetProperty("Descriptor", BindingFlags.Public | BindingFlags.Static))
            .Where(p => p != null && p.PropertyType == typeof(FileDescriptor))
            .ToDictionary(p => p.DeclaringType.Name, p => (FileDescriptor)p.GetValue(null));
        var expected = new[] { "SharedReflection", "RpcReflection", "ErrorReflection", "ServerGameReflection",
            "ServerAreaReflection", "ConfigReflection", "ServerReflection", "ServerConnectorReflection",
            "ServerGateReflection", "ClientGateReflection", "ClientConnectorReflection", "ClientGameReflection",
            "ClientAreaReflection" };
        // This is only a lower bound: all 13 expected files must be present, and extra ones are
        // allowed.
        Assert.Empty(expected.Except(files.Keys));
        var messages = new Stack<MessageDescriptor>();
        // Reading Descriptor builds the file from its bytes and its dependencies' descriptors.
        foreach (MessageDescriptor m in files.Values.SelectMany(f => f.MessageTypes)) messages.Push(m);
        // A depth-first walk over every message and its nested types. Map entry messages are
        // skipped, since they have no generated class of their own.
        while (messages.Count > 0)
        {
            MessageDescriptor m = messages.Pop();
            foreach (MessageDescriptor n in m.NestedTypes) messages.Push(n);
            if (m.GetOptions() != null && m.GetOptions().MapEntry) continue;
            Assert.True(m.ClrType != null && m.Parser != null, m.FullName);
        }
    }

    [Fact]
    public void RouteDecodersParseWhatTheServerTypesWrite()
    {
        foreach (var pair in Route.Decoders)
            Assert.Equal("server." + pair.Key, pair.Value.ParseFrom(ByteString.Empty).Descriptor.FullName);

        var user = new PRO_UserInfo { Uid = 7, UserName = "名字", Team = 2, BornForce = new PRO_Vector2D { X = 1.5f, Y = -2 },
            Update = new PRO_UserUpdate { Pos = new PRO_Vector2D { X = 3 }, KillInOnce = 2, MaxKillOneLife = 4, EatenExpFoods = { 5, 300 } } };
        // Maps, repeated fields, nested messages and non-ASCII text all go through the round trip.
        user.Avatars.Add(1, 1);
        user.Buff.Add(3, 9000);
        var frame = new onFrame { Index = 12, Update = { user }, TeamScore = { 0, 40 },
            Kill = { new PRO_Kill { Killer = new PRO_KillUnit { Id = 7, KillInOnce = 2 }, Death = new PRO_KillUnit { Id = 8 }, IsFirstBlood = true } } };
        var parsed = (onFrame)Route.Decoders[Route.ON_FRAME].ParseFrom(frame.ToByteString());
        Assert.Equal(frame, parsed);
        Assert.Equal(9000u, parsed.Update[0].Buff[3]);

        var login = new Server.Connector.Handler.login { Self = new PRO_LoginUser { Uid = 7, HeadId = 3, KillLog = new PRO_KillLog { FirstBlood = 1 } } };
        login.Self.Item.Add(1, 250);
        // A map entry whose value is 0 still survives the round trip, so both keys come back.
        login.Self.Item.Add(2, 0);
        var back = (Server.Connector.Handler.login)Route.Decoders[Route.LOGIN].ParseFrom(login.ToByteString());
        Assert.Equal(login, back);
        Assert.Equal(new uint[] { 1, 2 }, back.Self.Item.Keys.OrderBy(k => k));
    }

    // A char is no type the TDM writer knows, so the inner object fails and the outer one must too.
    class Inner : TDM.TBufferBase
    {
        /// <summary>
        /// Writes an int, then a boxed char.
        /// </summary>
        public override void WriteTo(TDM.TBufferWriter w) { w.Write(7); w.Write((object)'c'); }
        public override void ReadFrom(TDM.TBufferReader r) { }
    }

    class Outer : TDM.TBufferBase
    {
        public override void WriteTo(TDM.TBufferWriter w) { w.Write(new Inner()); }
        public override void ReadFrom(TDM.TBufferReader r) { }
    }

    [Fact]
    public void TdmEncodeFailsWhenANestedObjectFails()
    {
        byte[] buffer;
        // Encode reports false and hands back no buffer.
        Assert.False(new Outer().Encode(out buffer));
        Assert.Null(buffer);
    }
}
