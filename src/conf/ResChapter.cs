/*
 * Holds one chapter record and converts it between fields and bytes in two forms. pack and unpack
 * use a length-prefixed form: an int32 ID, then four strings, each written as a uint32 byte count
 * followed by its bytes and a zero terminator. load reads a fixed form in which every string takes
 * its full declared width. The byte[] overloads check the buffer, wrap it in a writer or reader
 * and hand off to the buffer overloads, and visualize prints the fields as text. pack, unpack and
 * load must keep the same field order, since nothing in the stream names a field.
 */
using System;
using tsf4g_tdr_csharp;

namespace conf
{
	/// <summary>
	/// A story chapter: number text, name, era and description.
	/// </summary>
	public class ResChapter : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public int iChapterID;
		/// <summary>
		/// Byte capacity of szChapter, terminator included: pack refuses text of 32 or more bytes
		/// and unpack refuses a prefix above 32. The other LENGTH_ constants play the same role for
		/// their arrays.
		/// </summary>
		public static readonly uint LENGTH_szChapter = 32;
		public byte[] szChapter;
		public static readonly uint LENGTH_szChapterName = 64;
		public byte[] szChapterName;
		public static readonly uint LENGTH_szEra = 64;
		public byte[] szEra;
		public static readonly uint LENGTH_szDesc = 256;
		public byte[] szDesc;

		/// <summary>
		/// With both versions at 1, every cutVer a caller passes ends up as 1 after the clamp in
		/// pack, unpack and load.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Sizes each array to its LENGTH_ constant; the literal sizes here and in the pack and
		/// unpack checks must change together with those constants.
		/// </summary>
		public ResChapter()
		{
			szChapter = new byte[32];
			szChapterName = new byte[64];
			szEra = new byte[64];
			szDesc = new byte[256];
		}

		/// <summary>
		/// Resets only iChapterID; the string arrays keep whatever bytes they hold, and the result
		/// is always TDR_NO_ERROR.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			iChapterID = 0;
			return ret;
		}

		/// <summary>
		/// A null or empty buffer, or a size larger than the array, is refused before anything is
		/// written. Only on success are buffer and usedSize replaced from the writer, so after a
		/// failure the caller's usedSize is untouched.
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

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0, or one above CURRVERSION, means the current version: 0 becomes 1 and
			// 5 becomes 1.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = destBuf.writeInt32(iChapterID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			{
				// The length prefix is filled in after the string: its position is remembered,
				// four bytes are reserved, and at the end the count of bytes written since
				// beginPos is stored at that position.
				int sizePos = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				int beginPos = destBuf.getUsedSize();
				int strLen = TdrTypeUtil.cstrlen(szChapter);
				// The array must hold a terminator within its 32 bytes, so text of 32 bytes or
				// more is refused. For the text "Ch1", strLen is 3, the string and a zero byte are
				// written, and the prefix becomes 4.
				if (strLen >= 32) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				ret = destBuf.writeCString(szChapter, strLen);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt8((byte)'\0');
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt32((UInt32)(destBuf.getUsedSize() - beginPos), sizePos);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				// The next three blocks repeat the prefix-and-terminator steps for szChapterName,
				// szEra and szDesc, with limits of 64, 64 and 256.
				int sizePos = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				int beginPos = destBuf.getUsedSize();
				int strLen = TdrTypeUtil.cstrlen(szChapterName);
				if (strLen >= 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				ret = destBuf.writeCString(szChapterName, strLen);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt8((byte)'\0');
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt32((UInt32)(destBuf.getUsedSize() - beginPos), sizePos);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				int sizePos = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				int beginPos = destBuf.getUsedSize();
				int strLen = TdrTypeUtil.cstrlen(szEra);
				if (strLen >= 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				ret = destBuf.writeCString(szEra, strLen);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt8((byte)'\0');
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt32((UInt32)(destBuf.getUsedSize() - beginPos), sizePos);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				int sizePos = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				int beginPos = destBuf.getUsedSize();
				int strLen = TdrTypeUtil.cstrlen(szDesc);
				if (strLen >= 256) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				ret = destBuf.writeCString(szDesc, strLen);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt8((byte)'\0');
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt32((UInt32)(destBuf.getUsedSize() - beginPos), sizePos);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			return ret;
		}

		/// <summary>
		/// Unlike pack, this sets usedSize even when unpacking fails, so the caller sees how many
		/// bytes were read before the error.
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
			ret = srcBuf.readInt32(ref iChapterID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			{
				UInt32 strSize = 0;
				ret = srcBuf.readUInt32(ref strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// The prefix is checked before any string bytes are read. It must fit in the
				// remaining input, be no larger than the array, and be at least 1, because even an
				// empty stored string carries its terminator.
				if ((int)strSize > srcBuf.getLeftSize()) { return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }
				if (strSize > 32) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				if (strSize < 1) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL; }
				ret = srcBuf.readCString(ref szChapter, (int)strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// The last counted byte must be zero, and the length TdrTypeUtil.cstrlen reports
				// plus one must equal the prefix: a prefix of 4 requires a reported length of 3.
				if (szChapter[strSize - 1] != '\0') { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
				if (TdrTypeUtil.cstrlen(szChapter) + 1 != strSize) { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
			}
			{
				UInt32 strSize = 0;
				ret = srcBuf.readUInt32(ref strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				if ((int)strSize > srcBuf.getLeftSize()) { return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }
				if (strSize > 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				if (strSize < 1) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL; }
				ret = srcBuf.readCString(ref szChapterName, (int)strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				if (szChapterName[strSize - 1] != '\0') { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
				if (TdrTypeUtil.cstrlen(szChapterName) + 1 != strSize) { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
			}
			{
				UInt32 strSize = 0;
				ret = srcBuf.readUInt32(ref strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				if ((int)strSize > srcBuf.getLeftSize()) { return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }
				if (strSize > 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				if (strSize < 1) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL; }
				ret = srcBuf.readCString(ref szEra, (int)strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				if (szEra[strSize - 1] != '\0') { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
				if (TdrTypeUtil.cstrlen(szEra) + 1 != strSize) { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
			}
			{
				UInt32 strSize = 0;
				ret = srcBuf.readUInt32(ref strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				if ((int)strSize > srcBuf.getLeftSize()) { return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }
				if (strSize > 256) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				if (strSize < 1) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL; }
				ret = srcBuf.readCString(ref szDesc, (int)strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				if (szDesc[strSize - 1] != '\0') { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
				if (TdrTypeUtil.cstrlen(szDesc) + 1 != strSize) { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
			}
			return ret;
		}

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

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// load calls disableEndian on the reader before any read; unpack never makes this
			// call.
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
			ret = srcBuf.readInt32(ref iChapterID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			{
				// Each string is read with its full declared width as the count, with no length
				// prefix and no terminator check: 32, 64, 64 and 256 after the 4-byte ID.
				ret = srcBuf.readCString(ref szChapter, 32);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				ret = srcBuf.readCString(ref szChapterName, 64);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				ret = srcBuf.readCString(ref szEra, 64);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				ret = srcBuf.readCString(ref szDesc, 256);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			return ret;
		}

		/// <summary>
		/// buffer receives the text built so far even when a field fails to print.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			int subIndent = (0 > indent) ? indent : indent + 1;
			// Fields print in declaration order at the same indent, and the first failing print
			// ends the method. The integer uses the "{0:d}" decimal format and the byte arrays go
			// through printString.
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iChapterID]", "{0:d}", iChapterID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szChapter]", szChapter);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szChapterName]", szChapterName);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szEra]", szEra);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szDesc]", szDesc);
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
		/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any reader and never sets sizeInfo, so the
		/// byte[] overload yields either that code or TDR_ERR_INVALID_BUFFER_PARAMETER.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
