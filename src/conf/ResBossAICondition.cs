/*
 * Holds one boss AI condition: an integer type and three text parameters stored as NUL-terminated
 * byte strings in 64-byte arrays. pack and unpack use a length-prefixed layout for messages. Each
 * string is preceded by a uint32 byte count that includes its terminating NUL, and unpack checks
 * that count against the bytes it reads. load reads the table layout instead, where each string
 * fills a fixed 64-byte slot with no prefix. The byte[] overloads wrap the array in a TdrReadBuf
 * or TdrWriteBuf and pass it to the overload of the same name. visualize prints the type and the
 * three strings.
 */
using System;
using tsf4g_tdr_csharp;

namespace conf
{
	/// <summary>
	/// A boss AI condition: its type and up to three parameters.
	/// </summary>
	public class ResBossAICondition : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public int iType;
		/// <summary>
		/// Capacity of each parameter in bytes, counting the terminating NUL, so a packed parameter
		/// holds at most 63 characters.
		/// </summary>
		public static readonly uint LENGTH_szParam1 = 64;
		public byte[] szParam1;
		public static readonly uint LENGTH_szParam2 = 64;
		public byte[] szParam2;
		public static readonly uint LENGTH_szParam3 = 64;
		public byte[] szParam3;

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Every parameter gets its full 64-byte array up front. pack's length limit, unpack's size
		/// check and load's fixed slots are all measured against that size.
		/// </summary>
		public ResBossAICondition()
		{
			szParam1 = new byte[64];
			szParam2 = new byte[64];
			szParam3 = new byte[64];
		}

		/// <summary>
		/// Resets only iType; the three parameter arrays keep whatever bytes they hold.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			iType = 0;
			return ret;
		}

		/// <summary>
		/// Rejects a null or empty buffer or an oversized size. buffer and usedSize change only
		/// when packing succeeds.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return ret;
		}

		/// <summary>
		/// Uses the same version clamp as the other records: with both versions 1, every cutVer,
		/// including 0, ends up as 1.
		/// </summary>
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = destBuf.writeInt32(iType);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			{
				// Reserves four bytes for the string's size before its length is known, then fills
				// them in at sizePos once the string and its NUL are written.
				int sizePos = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				int beginPos = destBuf.getUsedSize();
				int strLen = TdrTypeUtil.cstrlen(szParam1);
				// A string of 64 or more characters leaves no room for the NUL in a 64-byte array,
				// so it is refused before anything is written for it.
				if (strLen >= 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				ret = destBuf.writeCString(szParam1, strLen);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt8((byte)'\0');
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// The size written back counts the bytes after the placeholder. For "abc" that is
				// 3 characters plus the NUL, so 4, and the whole entry takes 8 bytes.
				ret = destBuf.writeUInt32((UInt32)(destBuf.getUsedSize() - beginPos), sizePos);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				// szParam2 goes through the same reserve, write and backfill steps as szParam1.
				int sizePos = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				int beginPos = destBuf.getUsedSize();
				int strLen = TdrTypeUtil.cstrlen(szParam2);
				if (strLen >= 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				ret = destBuf.writeCString(szParam2, strLen);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt8((byte)'\0');
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt32((UInt32)(destBuf.getUsedSize() - beginPos), sizePos);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				// szParam3 is written the same way, so a packed condition is 4 bytes plus, for
				// each parameter, 4 + its length + 1.
				int sizePos = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				int beginPos = destBuf.getUsedSize();
				int strLen = TdrTypeUtil.cstrlen(szParam3);
				if (strLen >= 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				ret = destBuf.writeCString(szParam3, strLen);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt8((byte)'\0');
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt32((UInt32)(destBuf.getUsedSize() - beginPos), sizePos);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			return ret;
		}

		/// <summary>
		/// usedSize is set even when unpacking fails, unlike pack, so the caller sees how far
		/// reading got.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		/// <summary>
		/// Reads what pack writes, in the same order, and returns at the first error.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readInt32(ref iType);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			{
				UInt32 strSize = 0;
				ret = srcBuf.readUInt32(ref strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// The size is checked against the bytes left before anything is copied. Then it
				// must lie in 1 to 64, the array's capacity including the NUL; 0 is refused
				// because even an empty string carries its NUL.
				if ((int)strSize > srcBuf.getLeftSize()) { return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }
				if (strSize > 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				if (strSize < 1) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL; }
				ret = srcBuf.readCString(ref szParam1, (int)strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// The last byte read must be the NUL, and no NUL may come earlier. A size of 4
				// with bytes 'a', NUL, 'c', NUL has cstrlen 1, and 1 + 1 ≠ 4 gives
				// TDR_ERR_STR_LEN_CONFLICT.
				if (szParam1[strSize - 1] != '\0') { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
				if (TdrTypeUtil.cstrlen(szParam1) + 1 != strSize) { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
			}
			{
				UInt32 strSize = 0;
				ret = srcBuf.readUInt32(ref strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				if ((int)strSize > srcBuf.getLeftSize()) { return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }
				if (strSize > 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				if (strSize < 1) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL; }
				ret = srcBuf.readCString(ref szParam2, (int)strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// Same two NUL checks as for szParam1, applied to szParam2.
				if (szParam2[strSize - 1] != '\0') { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
				if (TdrTypeUtil.cstrlen(szParam2) + 1 != strSize) { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
			}
			{
				UInt32 strSize = 0;
				ret = srcBuf.readUInt32(ref strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				if ((int)strSize > srcBuf.getLeftSize()) { return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }
				if (strSize > 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				if (strSize < 1) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL; }
				ret = srcBuf.readCString(ref szParam3, (int)strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// Same NUL checks for szParam3. After this the whole length-prefixed record has
				// been read.
				if (szParam3[strSize - 1] != '\0') { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
				if (TdrTypeUtil.cstrlen(szParam3) + 1 != strSize) { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
			}
			return ret;
		}

		/// <summary>
		/// Sets usedSize whether or not loading succeeds.
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		/// <summary>
		/// Reads the table layout: iType, then the three strings as fixed 64-byte slots with no
		/// size prefix, so a row takes 4 + 3 × 64 = 196 bytes. disableEndian is called first, as
		/// RecordTableData.Load does before reading its row count.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readInt32(ref iType);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			{
				// Passes the full 64 bytes of the slot instead of a size read from the buffer. The
				// length checks that unpack makes are not repeated here.
				ret = srcBuf.readCString(ref szParam1, 64);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				ret = srcBuf.readCString(ref szParam2, 64);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				ret = srcBuf.readCString(ref szParam3, 64);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			return ret;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}

		/// <summary>
		/// Prints iType in decimal and the three parameters as strings at the given indent,
		/// stopping at the first print error.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			int subIndent = (0 > indent) ? indent : indent + 1;
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iType]", "{0:d}", iType);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szParam1]", szParam1);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szParam2]", szParam2);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szParam3]", szParam3);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			return ret;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for this type. The byte[] overload can
		/// still return the buffer-parameter error first.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
