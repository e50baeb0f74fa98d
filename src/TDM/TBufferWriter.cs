/*
 * Serializes values into an in-memory byte buffer that TBufferBase subclasses fill through
 * WriteTo. Numbers pass through ByteConverter.ReverseEndian before BinaryWriter writes them. Byte
 * arrays, strings, lists and dictionaries are prefixed by a 4-byte int count, and nested
 * TBufferBase objects encode straight into the same stream. The Write(System.Object) overload
 * picks the encoding by runtime type, which is also the path that every list element and
 * dictionary entry takes.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace TDM
{
    public class TBufferWriter
    {
        private MemoryStream stream;
        private BinaryWriter writer;

        public TBufferWriter()
        {
            stream = new MemoryStream(128);
            // The encoding affects only BinaryWriter's own string and char writes, which this
            // class never calls; strings go through ByteConverter.String2Bytes instead.
            writer = new BinaryWriter(stream, Encoding.BigEndianUnicode);
        }

        public TBufferWriter(int capacity)
        {
            stream = new MemoryStream(capacity);
            writer = new BinaryWriter(stream, Encoding.BigEndianUnicode);
        }

        public TBufferWriter(MemoryStream ms)
        {
            stream = ms;
            writer = new BinaryWriter(stream, Encoding.BigEndianUnicode);
        }


        /// <summary>
        /// A bool is stored as one byte, 1 or 0.
        /// </summary>
        public void Write(bool b)
        {
            Write((byte)(b ? 1 : 0));
        }
        public void Write(byte c)
        {
            Reserve(1);
            writer.Write(c);
        }

        public void Write(short s)
        {
            Reserve(2);
            writer.Write(ByteConverter.ReverseEndian(s));
        }
        /// <summary>
        /// The cast keeps the bits, so 65535 becomes -1 and writes the same two bytes.
        /// </summary>
        public void Write(ushort s)
        {
            Reserve(2);
            writer.Write(ByteConverter.ReverseEndian((short)s));
        }


        public void Write(int i)
        {
            Reserve(4);
            writer.Write(ByteConverter.ReverseEndian(i));
        }


        public void Write(uint i)
        {
            Reserve(4);
            writer.Write(ByteConverter.ReverseEndian(i));
        }


        public void Write(long l)
        {
            Reserve(8);
            writer.Write(ByteConverter.ReverseEndian(l));
        }


        public void Write(ulong l)
        {
            Reserve(8);
            writer.Write(ByteConverter.ReverseEndian(l));
        }


        /// <summary>
        /// The layout is a 4-byte length followed by the raw bytes; null writes length 0, the same
        /// as an empty array.
        /// </summary>
        public void Write(byte[] buffer)
        {
            if (buffer != null)
            {
                Write(buffer.Length);
                writer.Write(buffer);
            }
            else
            {
                Write(0);
            }
        }


        public void Write(string s)
        {
            byte[] tmpBytes = ByteConverter.String2Bytes(s);

            // A null result from String2Bytes is written as length 0 with no text bytes.
            if (tmpBytes == null)
            {
                tmpBytes = new byte[0];
            }
            int len = tmpBytes.Length;
            // Reserve covers both the 4-byte length and the text, so the stream grows at most once
            // here.
            Reserve(len + 4);
            Write(len);

            if (tmpBytes.Length > 0)
            {
                writer.Write(tmpBytes);
            }
        }


        public void Write<T>(List<T> v)
        {
            // A null list writes count 0 and cannot be told apart from an empty one.
            int count = v != null ? v.Count : 0;
            Write(count);

            if (v != null)
            {
                for (int i = 0; i < v.Count; i++)
                {
                    // T is unconstrained, so this call binds to Write(System.Object), and each
                    // element is encoded by its runtime type.
                    Write(v[i]);
                }
            }
        }

        public void Write<K, V>(Dictionary<K, V> d)
        {
            if (d != null)
            {
                int count = d.Count;
                Write(count);

                // Keys and values alternate after the count, each going through the runtime-type
                // dispatch in the dictionary's enumeration order.
                foreach (KeyValuePair<K, V> i in d)
                {
                    Write(i.Key);
                    Write(i.Value);
                }
            }
            else
            {
                Write(0);
            }
        }


        public void Write(TBufferBase ab)
        {
            // A null object writes nothing at all, with no marker, so the reader must know whether
            // to expect it. A failed object fails the whole write.
            if (ab != null && !ab.Encode(this))
                throw new Exception(string.Concat("write object error: encode failed. ", ab.ToString(), "\n"));
        }

        public void Write(System.Object o)
        {
            if (o is Byte)
            {
                Write((byte)o);
            }
            else if (o is Boolean)
            {
                Write((bool)o);
            }
            else if (o is Int16)
            {
                Write((Int16)o);
            }
            else if (o is UInt16)
            {
                // Unsigned values widen: a UInt16 is written as a 4-byte int and a UInt32 as an
                // 8-byte long.
                Write((int)(UInt16)o);
            }
            else if (o is Int32)
            {
                Write((Int32)o);
            }
            else if (o is UInt32)
            {
                Write((Int64)(UInt32)o);
            }
            else if (o is Int64)
            {
                Write((Int64)o);
            }
            else if (o is UInt64)
            {
                // A UInt64 above long.MaxValue is cast unchecked and written as a negative long
                // with the same bits.
                Write((Int64)(UInt64)o);
            }
            else if (o is Single)
            {
                Write((float)o);
            }
            else if (o is Double)
            {
                Write((double)o);
            }
            else if (o is String)
            {
                string s = o as String;
                Write(s);
            }
            else if (o is TBufferBase)
            {
                Write((TBufferBase)o);
            }
            else if (o is Byte[])
            {
                Write((Byte[])o);
            }
            else if (o is Boolean[])
            {
                Write((Boolean[])o);
            }
            else if (o is Int16[])
            {
                Write((Int16[])o);
            }
            else if (o is Int32[])
            {
                Write((Int32[])o);
            }
            else if (o is Int64[])
            {
                Write((Int64[])o);
            }
            else if (o is Single[])
            {
                Write((Single[])o);
            }
            else if (o is Double[])
            {
                Write((Double[])o);
            }
            else if (o.GetType().IsArray)
            {
                Write((System.Object[])o);
            }
            else if (o is IList)
            {
                Write((IList)o);
            }
            else if (o is IDictionary)
            {
                Write((IDictionary)o);
            }
            else if (o is Enum)
            {
                // An enum is written as its int value.
                Write((int)o);
            }
            else
            {
                // Any type not matched above, such as a DateTime, throws here.
                throw new Exception(
                    string.Concat("write object error: unsupport type. ", o.ToString(), "\n"));
            }
        }


        /// <summary>
        /// Capacity grows to twice the old capacity plus the request. For example, at capacity 128
        /// with 126 bytes written, reserving 4 gives (128 + 4) &lt;&lt; 1 = 264.
        /// </summary>
        private void Reserve(int len)
        {
            int remainSize = stream.Capacity - (int)stream.Length;
            if (remainSize < len)
                stream.Capacity = (stream.Capacity + len) << 1;
        }

        public void Reset()
        {
            // Reset drops the written bytes but keeps the capacity, so the writer can be reused.
            stream.SetLength(0);
        }

        public byte[] GetBufferData()
        {
            // GetBuffer returns the whole backing array, which may be larger than what was
            // written, so only Length bytes are copied.
            byte[] buffer = new byte[stream.Length];
            Array.Copy(stream.GetBuffer(), 0, buffer, 0, stream.Length);
            return buffer;
        }

        public int GetBufferData(byte[] buffer)
        {
            // Returns -1 without copying if the target is too small; otherwise returns the number
            // of bytes copied.
            if (buffer.Length < stream.Length)
                return -1;

            Array.Copy(stream.GetBuffer(), 0, buffer, 0, stream.Length);
            return (int)stream.Length;
        }
    }
}
