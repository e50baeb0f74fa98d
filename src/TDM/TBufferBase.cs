/*
 * Serves as the base for objects that serialize themselves through TBufferWriter and
 * TBufferReader. Each Encode and Decode overload runs the optional Before hook, then the
 * subclass's WriteTo or ReadFrom, and reports any exception as false instead of throwing.
 */
using System;

namespace TDM
{
    /// <summary>
    /// Base class for serialization
    /// </summary>
    public abstract class TBufferBase
    {
        /// <summary>
        /// This overload builds a fresh writer and returns a copy of its bytes; on failure buffer
        /// is set to null.
        /// </summary>
        public bool Encode(out byte[] buffer)
        {
            try
            {
                // use TBufferWriter as a buffer for get data.
                TBufferWriter writer = new TBufferWriter();

                BeforeEncode(writer);
                // call to subclasses 
                WriteTo(writer);

                buffer = writer.GetBufferData();

                return true;
            }
            catch (Exception)
            {
                buffer = null;
                return false;
            }
        }

        /// <summary>
        /// This overload writes into a shared writer, which is how TBufferWriter nests objects; on
        /// failure, bytes already written stay in that writer.
        /// </summary>
        public bool Encode(TBufferWriter writer)
        {
            if (writer == null)
                return false;

            try
            {
                BeforeEncode(writer);
                // call to subclasses 
                WriteTo(writer);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        public bool Decode(byte[] data)
        {
            if (data == null)
                return false;
            try
            {
                TBufferReader reader = new TBufferReader(data);
                BeforeDecode(reader);
                ReadFrom(reader);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Decode(TBufferReader reader)
        {
            if (reader == null)
                return false;
            try
            {
                BeforeDecode(reader);
                ReadFrom(reader);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected virtual void BeforeEncode(TBufferWriter writer)
        {

        }

        protected virtual void BeforeDecode(TBufferReader reader)
        {

        }

        /// <summary>
        /// The writer adds no type or field markers, so ReadFrom must read the same types in the
        /// same order that WriteTo wrote them.
        /// </summary>
        public abstract void WriteTo(TBufferWriter writer);
        public abstract void ReadFrom(TBufferReader reader);
    }
}
