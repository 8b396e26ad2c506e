using System;

namespace tsf4g_tdr_csharp
{
	/// <summary>
	/// Reads from the first size bytes of a byte array, from offset 0 on. Multi-byte values are read in
	/// network (big-endian) order until disableEndian is called; from then on, for the rest of this buffer's
	/// life, they are read in host order (the order the generated load of table images expects).
	/// </summary>
	public class TdrReadBuf
	{
		private byte[] beginPtr;
		private int length;
		private int position;
		private bool isNetEndian = true;

		public TdrReadBuf(ref byte[] buffer, int size)
		{
			beginPtr = buffer;
			length = (buffer == null) ? 0 : Math.Max(0, Math.Min(size, buffer.Length));
			position = 0;
		}

		public void disableEndian()
		{
			isNetEndian = false;
		}

		public int getUsedSize()
		{
			return position;
		}

		public int getLeftSize()
		{
			return length - position;
		}

		// Reads n bytes at pos as an unsigned value in this buffer's byte order.
		private TdrError.ErrorType peek(int pos, int n, out ulong value)
		{
			value = 0;
			if (pos < 0 || pos > length - n)
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			bool bigEndian = isNetEndian || !BitConverter.IsLittleEndian;
			for (int i = 0; i < n; i++)
			{
				byte b = beginPtr[pos + (bigEndian ? i : n - 1 - i)];
				value = (value << 8) | b;
			}
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		private TdrError.ErrorType read(int n, out ulong value)
		{
			TdrError.ErrorType ret = peek(position, n, out value);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
				position += n;
			}
			return ret;
		}

		public TdrError.ErrorType readInt8(ref sbyte dest)
		{
			ulong v;
			TdrError.ErrorType ret = read(1, out v);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR) dest = (sbyte)(byte)v;
			return ret;
		}

		public TdrError.ErrorType readUInt8(ref byte dest)
		{
			ulong v;
			TdrError.ErrorType ret = read(1, out v);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR) dest = (byte)v;
			return ret;
		}

		public TdrError.ErrorType readInt16(ref short dest)
		{
			ulong v;
			TdrError.ErrorType ret = read(2, out v);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR) dest = (short)(ushort)v;
			return ret;
		}

		public TdrError.ErrorType readUInt16(ref ushort dest)
		{
			ulong v;
			TdrError.ErrorType ret = read(2, out v);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR) dest = (ushort)v;
			return ret;
		}

		/// <summary>Reads at the absolute offset pos; the read position does not move.</summary>
		public TdrError.ErrorType readUInt16(ref ushort dest, int pos)
		{
			ulong v;
			TdrError.ErrorType ret = peek(pos, 2, out v);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR) dest = (ushort)v;
			return ret;
		}

		public TdrError.ErrorType readInt32(ref int dest)
		{
			ulong v;
			TdrError.ErrorType ret = read(4, out v);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR) dest = (int)(uint)v;
			return ret;
		}

		public TdrError.ErrorType readUInt32(ref uint dest)
		{
			ulong v;
			TdrError.ErrorType ret = read(4, out v);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR) dest = (uint)v;
			return ret;
		}

		public TdrError.ErrorType readInt64(ref long dest)
		{
			ulong v;
			TdrError.ErrorType ret = read(8, out v);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR) dest = (long)v;
			return ret;
		}

		public TdrError.ErrorType readUInt64(ref ulong dest)
		{
			ulong v;
			TdrError.ErrorType ret = read(8, out v);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR) dest = v;
			return ret;
		}

		public TdrError.ErrorType readFloat(ref float dest)
		{
			ulong v;
			TdrError.ErrorType ret = read(4, out v);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR) dest = BitConverter.Int32BitsToSingle((int)(uint)v);
			return ret;
		}

		/// <summary>
		/// Copies count raw bytes into dest from its start (no terminator is added or looked for). A dest
		/// shorter than count is replaced by a new array of count bytes.
		/// </summary>
		public TdrError.ErrorType readCString(ref byte[] dest, int count)
		{
			if (count < 0 || count > length - position)
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			if (dest == null || dest.Length < count)
			{
				dest = new byte[count];
			}
			Array.Copy(beginPtr, position, dest, 0, count);
			position += count;
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
	}
}
