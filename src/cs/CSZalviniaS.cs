/*
 * Stores a length-prefixed byte payload and moves it between objects and TDR buffers. pack and
 * unpack transfer wLen and then exactly wLen single bytes. load reads the length followed by a
 * fixed 12800-byte block. The byte[] overloads check the caller's array, wrap it in a TDR buffer
 * and pass it to the buffer overloads. visualize prints the length and the bytes in decimal.
 */
using tsf4g_tdr_csharp;

namespace cs
{
	/// <summary>
	/// Same layout and rules as CSZalviniaC for the other direction: a 16-bit length then up to 12800
	/// data bytes.
	/// </summary>
	public class CSZalviniaS: tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public ushort wLen;
		/// <summary>
		/// Starts at the 12800-byte maximum, so any length that passes the bound check fits without
		/// reallocation when packing.
		/// </summary>
		public byte[] szData = new byte[12800];
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}



		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// A null or empty array, or a size beyond the array's length, fails before a write
			// buffer is made.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			// The caller's buffer and usedSize are replaced only on success, so a failed pack
			// leaves usedSize unchanged.
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// With BASEVERSION and CURRVERSION both 1, every cutVer is normalized to 1. For
			// example, 0 and 7 both become 1.
			if (0 == cutVer || CURRVERSION < cutVer)
				cutVer = CURRVERSION;
			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			// The length is written first, then wLen bytes. For wLen = 300 the output is 302
			// bytes.
			iRet = destBuf.writeUInt16( this.wLen);
			if( (TdrError.ErrorType.TDR_NO_ERROR != iRet ))
			{
				return iRet;
			}


			// Lengths above 12800 fail, as do lengths beyond a replaced, shorter szData.
			if (12800 < this.wLen)
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			if (this.szData.Length < this.wLen)
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;

			for (int i = 0; i < this.wLen; ++i)
			{
				iRet = destBuf.writeUInt8(this.szData[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}



			return iRet;
		}


		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
			// usedSize is assigned whether or not unpacking succeeded.
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
				cutVer = CURRVERSION;
			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			iRet = srcBuf.readUInt16(ref this.wLen);
			if( (TdrError.ErrorType.TDR_NO_ERROR != iRet ))
			{
				return iRet;
			}


			if (12800 < this.wLen)
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			// szData is reallocated to exactly wLen bytes only when it is too short. A longer
			// array is reused, and its tail past wLen is left as it was.
			if (this.szData.Length < this.wLen)
			 	this.szData = new byte[this.wLen];

			// A read error stops the loop, leaving the bytes read so far in szData and the new
			// wLen in place.
			for (int i = 0; i < this.wLen; ++i)
			{
				 iRet = srcBuf.readUInt8(ref this.szData[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}



			return iRet;
		}


		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}


		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Endian handling is switched off before any read here; unpack leaves it as it is.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
				cutVer = CURRVERSION;
			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			iRet = srcBuf.readUInt16(ref this.wLen);
			if( (TdrError.ErrorType.TDR_NO_ERROR != iRet ))
			{
				return iRet;
			}

			// The fixed-size read below needs at least 12800 slots, so a shorter array is
			// replaced.
			if (this.szData.Length < 12800)
			 	this.szData = new byte[12800];

			// All 12800 bytes are read regardless of wLen, so the input must be 2 + 12800 bytes
			// long even for a short payload.
			for (int i = 0; i < 12800; ++i)
			{
				 iRet = srcBuf.readUInt8(ref this.szData[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}



			return iRet;
		}


		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wLen]", "{0:d}", this.wLen);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			if (12800 < this.wLen)
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			// The array header receives wLen as its count. Each of the first wLen bytes follows in
			// decimal, and a single separator ends the line.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szData]", this.wLen);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			for (int i = 0; i < this.wLen; ++i)
			{
				iRet = destBuf.sprintf("{0:d}", this.szData[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;

			}
			iRet = destBuf.sprintf("{0}", separator);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Always returns the not-set error and never writes sizeInfo.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}
}
