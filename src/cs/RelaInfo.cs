/*
 * Converts one relation record between its fields and the TDR binary form. pack writes ullGID,
 * szOpenID, szNickName, szPicUrl and chGender in that order, with each string as a four-byte
 * length, its bytes and a NUL. unpack reads that layout back and checks every length. load reads a
 * fixed-width layout in which each string fills its whole array. The byte[] overloads check the
 * array, wrap it in a TdrWriteBuf or TdrReadBuf and call the buffer overloads, so the field order
 * in pack and unpack must stay the same. visualize prints the fields as text.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
	/// <summary>
	/// One relation (friend): id, open id, nickname, picture url and gender.
	/// </summary>
	public class RelaInfo : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Written first as eight bytes by pack, and read first by unpack and load.
		/// </summary>
		public ulong ullGID;
		public static readonly uint LENGTH_szOpenID = 64;
		/// <summary>
		/// NUL-terminated byte string in a 64-byte array. pack accepts at most 63 characters so the
		/// terminator fits, and unpack accepts a length prefix of 1 to 64 that counts the
		/// terminator.
		/// </summary>
		public byte[] szOpenID;
		public static readonly uint LENGTH_szNickName = 64;
		public byte[] szNickName;
		public static readonly uint LENGTH_szPicUrl = 256;
		/// <summary>
		/// Same form as szOpenID with a 256-byte array: pack takes at most 255 characters, and
		/// unpack takes a prefix of 1 to 256.
		/// </summary>
		public byte[] szPicUrl;
		/// <summary>
		/// Signed byte written last, so a packed record ends right after it.
		/// </summary>
		public sbyte chGender;

		/// <summary>
		/// The lowest cutVer accepted. After a cutVer of 0, or one above CURRVERSION, has been
		/// replaced by CURRVERSION, a value below this one makes pack, unpack and load return
		/// TDR_ERR_CUTVER_TOO_SMALL.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		/// <summary>The protocol version (metalib "cs" 79); cutVer is passed on unchanged to the members, which clamp it to their own.</summary>
		public static readonly uint CURRVERSION = 79;

		/// <summary>
		/// Allocates the three string arrays at the LENGTH_ sizes. The limits in pack, unpack and
		/// load are written as the literals 64, 64 and 256, so changing a size means changing it in
		/// every one of those places.
		/// </summary>
		public RelaInfo()
		{
			szOpenID = new byte[64];
			szNickName = new byte[64];
			szPicUrl = new byte[256];
		}

		/// <summary>
		/// Resets ullGID and chGender to zero and returns TDR_NO_ERROR; the string arrays keep
		/// whatever bytes they already hold.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			ullGID = 0;
			chGender = 0;
			return ret;
		}

		/// <summary>
		/// Checks that the array is non-null and non-empty and that size does not run past its end,
		/// then packs into a TdrWriteBuf over the first size bytes. Only on success does it hand
		/// back the buffer and the byte count; on any error, buffer and usedSize stay as passed.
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
			// A cutVer of 0 or above 79 becomes 79, and 5 stays 5. The layout written below is the
			// same for every accepted cutVer.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = destBuf.writeUInt64(ullGID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			{
				// Reserves four bytes for the length, writes the string and its NUL, then goes
				// back to sizePos to store the number of bytes written since beginPos, which is
				// the string length plus one.
				int sizePos = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				int beginPos = destBuf.getUsedSize();
				int strLen = TdrTypeUtil.cstrlen(szOpenID);
				// Refused at 64 so that the characters plus the NUL fit the 64-byte array that
				// unpack reads into.
				if (strLen >= 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				ret = destBuf.writeCString(szOpenID, strLen);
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
				int strLen = TdrTypeUtil.cstrlen(szNickName);
				if (strLen >= 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				ret = destBuf.writeCString(szNickName, strLen);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt8((byte)'\0');
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// Example: for the nickname "abc", strLen is 3, four bytes (a, b, c, NUL) are
				// written and 4 goes into the prefix, so the field takes 8 bytes. A record with a
				// 10-character open id, that nickname and an empty url packs to 8 + 15 + 8 + 5 + 1
				// = 37 bytes.
				ret = destBuf.writeUInt32((UInt32)(destBuf.getUsedSize() - beginPos), sizePos);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				int sizePos = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				int beginPos = destBuf.getUsedSize();
				int strLen = TdrTypeUtil.cstrlen(szPicUrl);
				// The url limit is 256 because its array is 256 bytes; 255 characters plus the NUL
				// is the longest that fits.
				if (strLen >= 256) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				ret = destBuf.writeCString(szPicUrl, strLen);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt8((byte)'\0');
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt32((UInt32)(destBuf.getUsedSize() - beginPos), sizePos);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			ret = destBuf.writeInt8(chGender);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			return ret;
		}

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
			// usedSize is set even when unpack fails, so it shows how far reading got before the
			// error.
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// The same clamping as in pack; the layout read below does not depend on cutVer.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readUInt64(ref ullGID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			{
				UInt32 strSize = 0;
				ret = srcBuf.readUInt32(ref strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// The prefix is checked against the bytes left before the array bound, so a
				// truncated buffer reports TDR_ERR_SHORT_BUF_FOR_READ rather than a length error.
				if ((int)strSize > srcBuf.getLeftSize()) { return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }
				if (strSize > 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				// A prefix of 0 is refused because even an empty string carries its NUL, so the
				// smallest valid field is a prefix of 1 followed by one zero byte.
				if (strSize < 1) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL; }
				ret = srcBuf.readCString(ref szOpenID, (int)strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// The last counted byte must be the NUL, and the next check requires the first NUL
				// to be there too. Prefix 4 with a, b, c, NUL passes; a, NUL, c, NUL fails, since
				// cstrlen gives 1 and 1 + 1 is not 4.
				if (szOpenID[strSize - 1] != '\0') { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
				if (TdrTypeUtil.cstrlen(szOpenID) + 1 != strSize) { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
			}
			{
				UInt32 strSize = 0;
				ret = srcBuf.readUInt32(ref strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				if ((int)strSize > srcBuf.getLeftSize()) { return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }
				if (strSize > 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				if (strSize < 1) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL; }
				ret = srcBuf.readCString(ref szNickName, (int)strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				if (szNickName[strSize - 1] != '\0') { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
				if (TdrTypeUtil.cstrlen(szNickName) + 1 != strSize) { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
			}
			{
				UInt32 strSize = 0;
				ret = srcBuf.readUInt32(ref strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				if ((int)strSize > srcBuf.getLeftSize()) { return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }
				if (strSize > 256) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				if (strSize < 1) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL; }
				ret = srcBuf.readCString(ref szPicUrl, (int)strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				if (szPicUrl[strSize - 1] != '\0') { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
				if (TdrTypeUtil.cstrlen(szPicUrl) + 1 != strSize) { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
			}
			ret = srcBuf.readInt8(ref chGender);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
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

		/// <summary>
		/// Reads the fixed-width form. After calling disableEndian on the buffer, it takes the
		/// eight-byte id, then each string as a block of its full array length (64, 64 and 256
		/// bytes) with no length prefix and none of unpack's checks, then the gender byte: 393
		/// bytes in all.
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
			ret = srcBuf.readUInt64(ref ullGID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			{
				ret = srcBuf.readCString(ref szOpenID, 64);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				ret = srcBuf.readCString(ref szNickName, 64);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				ret = srcBuf.readCString(ref szPicUrl, 256);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			ret = srcBuf.readInt8(ref chGender);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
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
		/// Prints one line per field in declaration order, all at the same indent, and stops at the
		/// first error. The string overload above still returns the text built up to that point.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			int subIndent = (0 > indent) ? indent : indent + 1;
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullGID]", "{0:d}", ullGID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenID]", szOpenID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szNickName]", szNickName);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szPicUrl]", szPicUrl);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGender]", "{0:d}", chGender);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			return ret;
		}

		/// <summary>
		/// An empty array or a size past its end gives TDR_ERR_INVALID_BUFFER_PARAMETER; otherwise
		/// the overload below decides the result.
		/// </summary>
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
		/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
