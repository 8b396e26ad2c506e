/*
 * Keeps up to 100 NUL-terminated byte strings of at most 64 bytes each, plus a count iNum, and
 * converts them to and from bytes. pack and unpack use a counted layout: a four-byte count, then,
 * for each of the first iNum strings, a four-byte length followed by the bytes, terminator
 * included. load uses a fixed layout: the count, then all 100 slots of 64 bytes each. visualize
 * prints the count and the first iNum strings. The byte-array overloads wrap the array and
 * delegate, and every step returns the first error met.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
	/// <summary>
	/// Up to 100 open ids; only the first iNum travel.
	/// </summary>
	public class OpenIdsList : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Number of leading entries of aszOpenIds that pack, unpack and visualize handle; they
		/// refuse values below 0 or above 100.
		/// </summary>
		public int iNum;
		/// <summary>
		/// Slot size per id, terminator included; the methods below use the literal 64 directly.
		/// </summary>
		public static readonly uint LENGTH_aszOpenIds = 64;
		/// <summary>
		/// 100 slots of 64 bytes from the constructor; each slot is treated as text up to its first
		/// zero byte.
		/// </summary>
		public byte[][] aszOpenIds;

		public static readonly uint BASEVERSION = 1;
		/// <summary>The protocol version (metalib "cs" 79); cutVer is passed on unchanged to the members, which clamp it to their own.</summary>
		public static readonly uint CURRVERSION = 79;

		public OpenIdsList()
		{
			aszOpenIds = new byte[100][];
			for (int i = 0; i < 100; i++)
			{
				aszOpenIds[i] = new byte[64];
			}
		}

		/// <summary>
		/// Clears only the count; the string bytes keep whatever they held, and pack skips slots at
		/// or after iNum.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			iNum = 0;
			return ret;
		}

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
		/// For each id, this remembers the position, reserves four bytes, writes the characters and
		/// a zero byte, then writes the byte count into the reserved slot. For "abc" strLen is 3,
		/// four string bytes are written and the length field is 4. With ids "abc" and "xy" the
		/// whole output is 4 + (4 + 4) + (4 + 3) = 19 bytes.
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
			ret = destBuf.writeInt32(iNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// iNum has already been written when these checks run; a failure returns before the
			// caller's buffer and usedSize are updated.
			if (0 > iNum) { return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (100 < iNum) { return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			if (aszOpenIds.Length < iNum) { return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT; }
			for (int i = 0; i < iNum; i++)
			{
				int sizePos = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				int beginPos = destBuf.getUsedSize();
				int strLen = TdrTypeUtil.cstrlen(aszOpenIds[i]);
				// The longest accepted id is 63 characters, which with its terminator fills a
				// 64-byte slot.
				if (strLen >= 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				ret = destBuf.writeCString(aszOpenIds[i], strLen);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt8((byte)'\0');
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// Back-fills the slot at sizePos with the bytes written since beginPos, that is,
				// the characters plus the terminator.
				ret = destBuf.writeUInt32((UInt32)(destBuf.getUsedSize() - beginPos), sizePos);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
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
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		/// <summary>
		/// Accepts only a layout that pack produces: each length must be 1 to 64, fit in the bytes
		/// left, end in a zero byte and equal cstrlen + 1.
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
			ret = srcBuf.readInt32(ref iNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			if (0 > iNum) { return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (100 < iNum) { return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			// A newly created array has only null entries; the loop allocates each slot before
			// reading into it.
			if (aszOpenIds.Length < iNum)
			{
				aszOpenIds = new byte[iNum][];
			}
			for (int i = 0; i < iNum; i++)
			{
				if (aszOpenIds[i] == null) { aszOpenIds[i] = new byte[64]; }
				UInt32 strSize = 0;
				ret = srcBuf.readUInt32(ref strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// Checked before the string read, so a length larger than the remaining input
				// fails with TDR_ERR_SHORT_BUF_FOR_READ.
				if ((int)strSize > srcBuf.getLeftSize()) { return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }
				if (strSize > 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				// A length of 0 is refused so that the terminator check below has a last byte to
				// test.
				if (strSize < 1) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL; }
				ret = srcBuf.readCString(ref aszOpenIds[i], (int)strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				if (aszOpenIds[i][strSize - 1] != '\0') { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
				// For a length of 4 the bytes must be three non-zero characters and then zero;
				// "a", zero, "b", zero fails because cstrlen gives 1, so 1 + 1 does not equal 4.
				if (TdrTypeUtil.cstrlen(aszOpenIds[i]) + 1 != strSize) { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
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

		/// <summary>
		/// Reads the count and then exactly 100 slots of 64 bytes, 6404 bytes in all; unlike
		/// unpack, it never checks iNum.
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
			ret = srcBuf.readInt32(ref iNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// Rebuilds the outer array at 100 slots if it holds fewer, so the fixed loop has a
			// slot for every read.
			if (aszOpenIds.Length < 100)
			{
				aszOpenIds = new byte[100][];
			}
			for (int i = 0; i < 100; i++)
			{
				if (aszOpenIds[i] == null) { aszOpenIds[i] = new byte[64]; }
				ret = srcBuf.readCString(ref aszOpenIds[i], 64);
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
		/// Prints the count first, then each of the first iNum ids as an indexed string at the same
		/// indent.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			int subIndent = (0 > indent) ? indent : indent + 1;
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNum]", "{0:d}", iNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// An out-of-range count has already been printed when the error is returned.
			if (0 > iNum) { return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (100 < iNum) { return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			for (int i = 0; i < iNum; i++)
			{
				ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[aszOpenIds]", i, aszOpenIds[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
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
		/// No size field is defined for this type, so this returns TDR_ERR_HAVE_NOT_SET_SIZEINFO
		/// and leaves sizeInfo unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
