// Stand-in for the Apollo SDK's buffer-serialised records (ApolloBufferBase with its reader and writer).
using System;
using System.Collections.Generic;

namespace Apollo
{
    public abstract class ApolloBufferBase
    {
        public abstract void WriteTo(ApolloBufferWriter writer);

        public abstract void ReadFrom(ApolloBufferReader reader);
    }

    /// <summary>Appends values in network (big-endian) order.</summary>
    public class ApolloBufferWriter
    {
        private readonly List<byte> bytes = new List<byte>();

        public byte[] GetBufferData() => bytes.ToArray();

        public void Write(uint value)
        {
            bytes.Add((byte)(value >> 24));
            bytes.Add((byte)(value >> 16));
            bytes.Add((byte)(value >> 8));
            bytes.Add((byte)value);
        }

        public void Write(int value) => Write((uint)value);
    }

    public class ApolloBufferReader
    {
        private readonly byte[] data;
        private int position;

        public ApolloBufferReader(byte[] data)
        {
            this.data = data;
        }

        public void Read(ref uint value)
        {
            if (position + 4 > data.Length)
            {
                throw new InvalidOperationException("ApolloBufferReader: read past the end");
            }
            value = (uint)(data[position] << 24 | data[position + 1] << 16 | data[position + 2] << 8 | data[position + 3]);
            position += 4;
        }

        public void Read(ref int value)
        {
            uint u = 0;
            Read(ref u);
            value = (int)u;
        }
    }
}
