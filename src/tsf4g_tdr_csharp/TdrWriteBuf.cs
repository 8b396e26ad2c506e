using System;

namespace tsf4g_tdr_csharp
{
	/// <summary>
	/// Writes into the first size bytes of a byte array, from offset 0 on, always in network (big-endian)
	/// order. A write that would pass size fails with TDR_ERR_SHORT_BUF_FOR_WRITE and writes nothing.
	/// </summary>
	public class TdrWriteBuf
	{
		private byte[] beginPtr;
		private int length;
		private int position;

		public TdrWriteBuf(ref byte[] buffer, int size)
		{
			beginPtr = buffer;
			length = (buffer == null) ? 0 : Math.Max(0, Math.Min(size, buffer.Length));
			position = 0;
		}

		public byte[] getBeginPtr()
		{
			return beginPtr;
		}

		public int getUsedSize()
		{
			return position;
		}

		private TdrError.ErrorType poke(int pos, int n, ulong value)
		{
			if (pos < 0 || pos > length - n)
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
			}
			for (int i = n - 1; i >= 0; i--)
			{
				beginPtr[pos + i] = (byte)value;
				value >>= 8;
			}
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		private TdrError.ErrorType write(int n, ulong value)
		{
			TdrError.ErrorType ret = poke(position, n, value);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
				position += n;
			}
			return ret;
		}

		/// <summary>Skips n bytes (left as they are) to be filled later by a positioned write.</summary>
		public TdrError.ErrorType reserve(int n)
		{
			if (n < 0 || n > length - position)
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
			}
			position += n;
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType reserve(uint n)
		{
			if (n > (uint)(length - position))
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
			}
			return reserve((int)n);
		}

		public TdrError.ErrorType writeInt8(sbyte src) { return write(1, (byte)src); }

		public TdrError.ErrorType writeUInt8(byte src) { return write(1, src); }

		public TdrError.ErrorType writeInt16(short src) { return write(2, (ushort)src); }

		public TdrError.ErrorType writeUInt16(ushort src) { return write(2, src); }

		/// <summary>Writes at the absolute offset pos; the write position does not move.</summary>
		public TdrError.ErrorType writeUInt16(ushort src, int pos) { return poke(pos, 2, src); }

		public TdrError.ErrorType writeInt32(int src) { return write(4, (uint)src); }

		public TdrError.ErrorType writeUInt32(uint src) { return write(4, src); }

		/// <summary>Writes at the absolute offset pos; the write position does not move.</summary>
		public TdrError.ErrorType writeUInt32(uint src, int pos) { return poke(pos, 4, src); }

		public TdrError.ErrorType writeInt64(long src) { return write(8, (ulong)src); }

		public TdrError.ErrorType writeUInt64(ulong src) { return write(8, src); }

		public TdrError.ErrorType writeFloat(float src) { return write(4, (uint)BitConverter.SingleToInt32Bits(src)); }

		/// <summary>Writes the first count bytes of src, with no terminator.</summary>
		public TdrError.ErrorType writeCString(byte[] src, int count)
		{
			if (count < 0 || src == null || count > src.Length)
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			if (count > length - position)
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
			}
			Array.Copy(src, 0, beginPtr, position, count);
			position += count;
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
	}
}
