using Google.Protobuf;

namespace Pomelo.DotNetClient
{
    /// <summary>
    /// A decoded reply or push. errcode comes from the ResponseMsg envelope; data is the body parsed
    /// by Route.Decoders, or null for routes without a decoder.
    /// </summary>
    public class Message
    {
        public MessageType type;
        public string route;
        public uint id;
        public int errcode;
        public IMessage data;

        public Message(MessageType type, uint id, string route, int errcode, IMessage data)
        {
            this.type = type;
            this.id = id;
            this.route = route;
            this.errcode = errcode;
            this.data = data;
        }
    }
}
