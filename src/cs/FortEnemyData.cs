/*
 * Holds one opponent record and moves it between its fields and a TDR byte buffer in three forms.
 * pack and unpack use a length-prefixed layout: each string as a 4-byte size followed by its bytes
 * and a closing NUL, then the level byte, the 16-bit tank count and only that many tank records,
 * each handled by TankRoleDB. load reads a fixed layout instead, with the strings at full width
 * and all five tank slots, whatever the count says. visualize prints the same fields as text and
 * nests each tank one level deeper. Each method stops at the first error from the buffer or a tank
 * and returns it.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
	/// <summary>
	/// The opponent of a fort: name, picture, level and its tanks (the first wTankNum).
	/// </summary>
	public class FortEnemyData : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Capacity of szNickName including its closing NUL. pack accepts at most 63 characters,
		/// and unpack accepts a size prefix of at most 64.
		/// </summary>
		public static readonly uint LENGTH_szNickName = 64;
		public byte[] szNickName;
		/// <summary>
		/// The same rule for szPicUrl: at most 255 characters plus the NUL, so a size prefix from 1
		/// to 256.
		/// </summary>
		public static readonly uint LENGTH_szPicUrl = 256;
		public byte[] szPicUrl;
		public byte bCommanderLevel;
		/// <summary>
		/// Number of used entries at the front of astTankList; pack, unpack and visualize return an
		/// error for any value above 5.
		/// </summary>
		public ushort wTankNum;
		public TankRoleDB[] astTankList;

		public static readonly uint BASEVERSION = 1;
		/// <summary>The protocol version (metalib "cs" 79); cutVer is passed on unchanged to the members, which clamp it to their own.</summary>
		public static readonly uint CURRVERSION = 79;

		/// <summary>
		/// Allocates the fixed capacities up front: 64 name bytes, 256 picture bytes and five tank
		/// slots, each holding its own TankRoleDB.
		/// </summary>
		public FortEnemyData()
		{
			szNickName = new byte[64];
			szPicUrl = new byte[256];
			astTankList = new TankRoleDB[5];
			for (int i = 0; i < 5; i++)
			{
				astTankList[i] = new TankRoleDB();
			}
		}

		/// <summary>
		/// Zeroes the level and the tank count and resets all five tank slots, returning the first
		/// tank error. The name and picture bytes are left as they are.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			bCommanderLevel = 0;
			wTankNum = 0;
			for (int i = 0; i < 5; i++)
			{
				ret = astTankList[i].construct();
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			return ret;
		}

		/// <summary>
		/// Wraps the caller's array in a write buffer of size bytes. The buffer start and usedSize
		/// are handed back only on success, so a failed pack leaves usedSize untouched.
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
			// A cutVer of 0, or one above this type's version, means "use the current version".
			// The tank records receive this clamped value.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			{
				// Reserves 4 bytes for the size, writes the text and a NUL, then fills the
				// reserved slot with the number of bytes written after it. For "abc" that is 3 +
				// 1, so the prefix holds 4.
				int sizePos = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				int beginPos = destBuf.getUsedSize();
				int strLen = TdrTypeUtil.cstrlen(szNickName);
				// A name with no NUL in its first 63 bytes is rejected, because the NUL must also
				// fit within the 64-byte limit.
				if (strLen >= 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				ret = destBuf.writeCString(szNickName, strLen);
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
				int strLen = TdrTypeUtil.cstrlen(szPicUrl);
				if (strLen >= 256) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				ret = destBuf.writeCString(szPicUrl, strLen);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt8((byte)'\0');
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt32((UInt32)(destBuf.getUsedSize() - beginPos), sizePos);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			ret = destBuf.writeUInt8(bCommanderLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeUInt16(wTankNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// Only the first wTankNum slots are written. A count of 2 emits two TankRoleDB
			// records, and the other three slots are not serialized.
			if (0 > wTankNum) { return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (5 < wTankNum) { return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			// If astTankList was replaced by an array shorter than the count, this returns an
			// error instead of reading past its end.
			if (astTankList.Length < wTankNum) { return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT; }
			for (int i = 0; i < wTankNum; i++)
			{
				ret = astTankList[i].pack(ref destBuf, cutVer);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			return ret;
		}

		/// <summary>
		/// Unlike the pack wrapper, this sets usedSize from the read buffer even when unpack fails.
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
			{
				UInt32 strSize = 0;
				ret = srcBuf.readUInt32(ref strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// The prefix is first checked against the bytes still unread, then against the
				// 1..64 range. An empty or oversized prefix therefore never reaches readCString.
				if ((int)strSize > srcBuf.getLeftSize()) { return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }
				if (strSize > 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				if (strSize < 1) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL; }
				ret = srcBuf.readCString(ref szNickName, (int)strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// The last byte copied must be NUL, and the first NUL must be that byte. A prefix
				// of 4 with "ab\0\0" fails: cstrlen gives 2, and 2 + 1 is not 4.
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
			ret = srcBuf.readUInt8(ref bCommanderLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt16(ref wTankNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			if (0 > wTankNum) { return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (5 < wTankNum) { return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			// Grows the array only when it has fewer slots than the count. Slots past the count
			// keep their old contents.
			if (astTankList.Length < wTankNum)
			{
				astTankList = new TankRoleDB[wTankNum];
				for (int k = 0; k < wTankNum; k++)
				{
					astTankList[k] = new TankRoleDB();
				}
			}
			for (int i = 0; i < wTankNum; i++)
			{
				ret = astTankList[i].unpack(ref srcBuf, cutVer);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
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
		/// Reads the fixed layout: 64 name bytes and 256 picture bytes with no prefixes or length
		/// checks, then the level and the count. It then reads five tank records through
		/// TankRoleDB.load, whatever wTankNum holds.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// disableEndian is called on the read buffer before any field is read. The nested tank
			// loads then run on that same buffer.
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
			{
				ret = srcBuf.readCString(ref szNickName, 64);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				ret = srcBuf.readCString(ref szPicUrl, 256);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			ret = srcBuf.readUInt8(ref bCommanderLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt16(ref wTankNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			if (astTankList.Length < 5)
			{
				astTankList = new TankRoleDB[5];
				for (int k = 0; k < 5; k++)
				{
					astTankList[k] = new TankRoleDB();
				}
			}
			for (int i = 0; i < 5; i++)
			{
				ret = astTankList[i].load(ref srcBuf, cutVer);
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

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// Tanks print one indent level deeper. A negative indent is kept as given instead of
			// being increased.
			int subIndent = (0 > indent) ? indent : indent + 1;
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szNickName]", szNickName);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szPicUrl]", szPicUrl);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCommanderLevel]", "{0:d}", bCommanderLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wTankNum]", "{0:d}", wTankNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			if (0 > wTankNum) { return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (5 < wTankNum) { return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			// Each tank gets a label line with its index, followed by its own fields from
			// TankRoleDB.visualize.
			for (int i = 0; i < wTankNum; i++)
			{
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astTankList]", i, true);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = astTankList[i].visualize(ref destBuf, subIndent, separator);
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
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged. The
		/// byte-array overload above only checks its arguments before calling this.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
