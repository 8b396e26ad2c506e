/*
 * Carries a byte payload of up to 12800 bytes behind a 16-bit length, wLen. pack and unpack move
 * the length and then exactly wLen bytes, one at a time. load reads the length and then a fixed
 * block of all 12800 bytes, whatever wLen says. The byte[] overloads check the caller's array,
 * wrap it in a TDR read or write buffer and pass it to the buffer overloads. visualize prints the
 * length and the first wLen bytes as decimal numbers.
 */
using tsf4g_tdr_csharp;

namespace cs
{
	public class CSZalviniaC: tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public ushort wLen;
		/// <summary>
		/// Sized to the 12800-byte maximum, so pack can send any accepted wLen without
		/// reallocating.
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
			// Rejects a null or empty array, or a size larger than the array, before any write
			// buffer is built.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			// usedSize and buffer are updated only when packing succeeds.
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

			// cutVer values of 0 or above CURRVERSION become CURRVERSION, which is 1, the same as
			// BASEVERSION.
			if (0 == cutVer || CURRVERSION < cutVer)
				cutVer = CURRVERSION;
			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			// The layout is the 16-bit length followed by the raw bytes, so wLen = 5 produces 2 +
			// 5 = 7 bytes.
			iRet = destBuf.writeUInt16( this.wLen);
			if( (TdrError.ErrorType.TDR_NO_ERROR != iRet ))
			{
				return iRet;
			}


			// A length over 12800 fails. So does one longer than szData, if the array has been
			// replaced with a shorter one.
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
			// usedSize is reported even on failure and reflects the bytes consumed before the
			// error.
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
			// The array is reallocated to exactly wLen bytes only when it is too short; otherwise
			// bytes past wLen keep their previous values.
			if (this.szData.Length < this.wLen)
			 	this.szData = new byte[this.wLen];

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
			// load disables endian handling on the reader, which unpack does not.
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

			// load needs room for the full 12800-byte block, not just wLen bytes.
			if (this.szData.Length < 12800)
			 	this.szData = new byte[12800];

			// All 12800 bytes are always read. With wLen = 5 the input must still hold 2 + 12800
			// bytes, and szData keeps all of them.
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
			// printArray is given wLen as the element count. Each byte is then appended in
			// decimal, and one separator follows the last one.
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
			// Always returns the not-set error and leaves sizeInfo untouched.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}
}
