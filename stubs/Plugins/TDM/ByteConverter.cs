// Replacement of TDM's serialiser helpers missing from src/TDM: big-endian byte order and UTF-8 strings.
using System.Text;

namespace TDM
{
    public static class ByteConverter
    {
        public static short ReverseEndian(short value)
        {
            return (short)(((value & 0xFF) << 8) | ((value >> 8) & 0xFF));
        }

        public static int ReverseEndian(int value)
        {
            return (int)ReverseEndian((uint)value);
        }

        public static uint ReverseEndian(uint value)
        {
            return (value >> 24) | ((value >> 8) & 0xFF00u) | ((value << 8) & 0xFF0000u) | (value << 24);
        }

        public static long ReverseEndian(long value)
        {
            return (long)ReverseEndian((ulong)value);
        }

        public static ulong ReverseEndian(ulong value)
        {
            return ((ulong)ReverseEndian((uint)value) << 32) | ReverseEndian((uint)(value >> 32));
        }

        // Null stays null (TBufferWriter writes it as empty).
        public static byte[] String2Bytes(string value)
        {
            return value == null ? null : Encoding.UTF8.GetBytes(value);
        }
    }

    // Reads what TBufferWriter wrote; TBufferBase.Decode hands one to ReadFrom.
    public class TBufferReader
    {
        internal readonly byte[] data;

        public TBufferReader(byte[] data)
        {
            this.data = data;
        }
    }
}
