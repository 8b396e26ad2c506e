/*
 * Converts a record between objects and byte buffers through the TDR library. The record holds a
 * begin time, a pass ID, an account key, two C strings, up to 15 enemy entries, and later fields
 * tied to a version. pack and unpack use a compact layout: each string carries a 4-byte length
 * prefix, and only the counted array entries are written or read. load calls disableEndian on its
 * read buffer and reads a fixed layout that has no prefixes and always spans every array slot.
 * cutVer decides which version-tagged fields take part, visualize renders the record as text, and
 * getSizeInfo only reports that no size info is set.
 */
using tsf4g_tdr_csharp;

namespace cs
{
public class FortDataDB : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
	/// <summary>
	/// cutVer values of 0 or above CURRVERSION are clamped to 67, and values below BASEVERSION are
	/// rejected. Each VERSION_ constant is the lowest cutVer at which its field is serialized. For
	/// example, cutVer 50 includes bCommanderLevel, bProgress and bStatus (47) but not
	/// bSelectTankCount or SelectTankIDList (61).
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 67;
	public static readonly uint VERSION_bCommanderLevel = 47;
	public static readonly uint VERSION_bProgress = 47;
	public static readonly uint VERSION_bStatus = 47;
	public static readonly uint VERSION_bSelectTankCount = 61;
	public static readonly uint VERSION_SelectTankIDList = 61;
	/// <summary>
	/// Capacities include the terminating NUL, so pack accepts at most 31 nickname bytes and 255
	/// URL bytes before the terminator.
	/// </summary>
	public static readonly uint LENGTH_szNickName = 32;
	public static readonly uint LENGTH_szPicUrl = 256;

	public uint dwBeginTime;
	public uint dwPassID;
	public AccountKey stAccountKey;
	public byte[] szNickName;
	public byte bGender;
	public byte[] szPicUrl;
	/// <summary>
	/// Number of meaningful entries at the front of astEnemyList; pack, unpack and visualize reject
	/// values above 15.
	/// </summary>
	public byte bCount;
	public TankRoleDB[] astEnemyList;
	public byte bCommanderLevel;
	public byte bProgress;
	public byte bStatus;
	/// <summary>
	/// Number of meaningful IDs at the front of SelectTankIDList; values above 6 are rejected
	/// wherever the list is processed.
	/// </summary>
	public byte bSelectTankCount;
	public ushort[] SelectTankIDList;
	/// <summary>
	/// Every array is preallocated at full capacity, so pack's length checks pass and load need not
	/// reallocate unless a caller swaps in shorter arrays.
	/// </summary>
	public FortDataDB () {
		stAccountKey = new AccountKey();
		szNickName = new byte[32];
		szPicUrl = new byte[256];
		astEnemyList = new TankRoleDB[15];
		for (int i=0; i<15; ++i) {
			astEnemyList[i] = new TankRoleDB();
		}
		SelectTankIDList = new ushort[6];
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	}

	/// <summary>
	/// Validates the raw buffer and wraps the first size bytes in a TdrWriteBuf. buffer and
	/// usedSize are written back only on success; on any error usedSize keeps its old value.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == ret) {
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return ret;
	}

	/// <summary>
	/// Writes fields in a fixed order that unpack reads back in the same order, returning the first
	/// error from any write or nested pack. The buffer may then hold a partial record.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		// Clamps cutVer, so 0 or 100 both become 67, while a nonzero value such as 50 is kept as
		// given.
		if (0 == cutVer || CURRVERSION < cutVer) {
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = destBuf.writeUInt32(this.dwBeginTime);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = destBuf.writeUInt32(this.dwPassID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = stAccountKey.pack(ref destBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		// Reserves a 4-byte slot for the nickname length. It records the position before the slot
		// (where the length is later written) and after it (where the string bytes start).
		int iUsedSize_32 = destBuf.getUsedSize();
		ret = destBuf.reserve(4);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		int iUsedSize_33 = destBuf.getUsedSize();

		// cstrlen counts bytes up to the first NUL. A count of 32 or more leaves no room for the
		// terminator within LENGTH_szNickName, so it is rejected.
		int iLen = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(this.szNickName);
		if (iLen >= 32) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		ret = destBuf.writeCString(this.szNickName, iLen);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		// The NUL terminator is written explicitly and counted in the prefix: a nickname "abc"
		// writes 3 bytes plus the NUL, so the prefix holds 4.
		ret = destBuf.writeUInt8(0);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		uint unPackLen_32 = (uint)(destBuf.getUsedSize() - iUsedSize_33);
		// Overload with an offset: overwrites the reserved slot at iUsedSize_32 with the measured
		// length instead of appending.
		ret = destBuf.writeUInt32(unPackLen_32, iUsedSize_32);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = destBuf.writeUInt8(this.bGender);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		// Same reserve-then-backpatch scheme as the nickname, with a 256-byte capacity.
		int iUsedSize_34 = destBuf.getUsedSize();
		ret = destBuf.reserve(4);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		int iUsedSize_35 = destBuf.getUsedSize();

		iLen = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(this.szPicUrl);
		if (iLen >= 256) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		ret = destBuf.writeCString(this.szPicUrl, iLen);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = destBuf.writeUInt8(0);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		uint unPackLen_33 = (uint)(destBuf.getUsedSize() - iUsedSize_35);
		ret = destBuf.writeUInt32(unPackLen_33, iUsedSize_34);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		// The count byte goes out before its range checks, and only entries 0..bCount-1 are
		// packed; later slots are not written at all.
		ret = destBuf.writeUInt8(this.bCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		if (15 < this.bCount) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		if (this.astEnemyList.Length < this.bCount) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}

		// Each enemy entry is packed with the same cutVer, so nested records drop their own newer
		// fields consistently.
		for (int i=0; i<this.bCount; ++i) {
			ret = this.astEnemyList[i].pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		}

		// These trailing bytes are appended only when cutVer reaches their version. A reader must
		// use the same cutVer to find the end of the record.
		if (FortDataDB.VERSION_bCommanderLevel <= cutVer) {
			ret = destBuf.writeUInt8(this.bCommanderLevel);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		}

		if (FortDataDB.VERSION_bProgress <= cutVer) {
			ret = destBuf.writeUInt8(this.bProgress);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		}

		if (FortDataDB.VERSION_bStatus <= cutVer) {
			ret = destBuf.writeUInt8(this.bStatus);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		}

		if (FortDataDB.VERSION_bSelectTankCount <= cutVer) {
			ret = destBuf.writeUInt8(this.bSelectTankCount);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		}

		// Each ID takes 2 bytes, so three selected tanks add 6 bytes after the count byte.
		if (FortDataDB.VERSION_SelectTankIDList <= cutVer) {
			if (6 < this.bSelectTankCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			if (this.SelectTankIDList.Length < this.bSelectTankCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}

			for (int i=0; i<this.bSelectTankCount; ++i) {
				ret = destBuf.writeUInt16(this.SelectTankIDList[i]);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
		}

		return ret;
	}

	/// <summary>
	/// Wraps the first size bytes in a TdrReadBuf. Unlike pack's wrapper, it sets usedSize even
	/// when unpacking fails, reporting how far reading got.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return ret;
	}

	/// <summary>
	/// Mirrors pack's order and version gates exactly. Fields already read keep their new values if
	/// a later step fails.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if (0 == cutVer || CURRVERSION < cutVer) {
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readUInt32(ref this.dwBeginTime);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = srcBuf.readUInt32(ref this.dwPassID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = stAccountKey.unpack(ref srcBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		// Reads the length prefix that pack backpatched. It is checked against the remaining bytes
		// before any allocation or copy.
		uint unPackLen_32 = 0;
		ret = srcBuf.readUInt32(ref unPackLen_32);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		if ((int)unPackLen_32 > srcBuf.getLeftSize()) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		// A target array is replaced only when the incoming length exceeds its size and still fits
		// LENGTH_szNickName. Arrays grow but never shrink here.
		if ((int)unPackLen_32 > this.szNickName.GetLength(0)) {
			if (unPackLen_32 <= FortDataDB.LENGTH_szNickName) {
				this.szNickName = new byte[unPackLen_32];
			} else {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
		}

		// A length of zero cannot hold even the terminator, so it is rejected.
		if (1 > unPackLen_32) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		ret = srcBuf.readCString(ref this.szNickName, (int)unPackLen_32);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		// Two checks enforce a single terminated string: the last byte must be NUL, and cstrlen
		// plus one must equal the prefix. For example, prefix 4 with bytes "ab\0\0" gives 2+1=3,
		// which does not match, so it fails.
		if (this.szNickName[unPackLen_32-1] != 0) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		int iStrLen = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(this.szNickName) + 1;
		if (unPackLen_32 != iStrLen) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		ret = srcBuf.readUInt8(ref this.bGender);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		// Same prefix validation and string checks as the nickname, bounded by LENGTH_szPicUrl.
		uint unPackLen_33 = 0;
		ret = srcBuf.readUInt32(ref unPackLen_33);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		if ((int)unPackLen_33 > srcBuf.getLeftSize()) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		if ((int)unPackLen_33 > this.szPicUrl.GetLength(0)) {
			if (unPackLen_33 <= FortDataDB.LENGTH_szPicUrl) {
				this.szPicUrl = new byte[unPackLen_33];
			} else {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
		}

		if (1 > unPackLen_33) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		ret = srcBuf.readCString(ref this.szPicUrl, (int)unPackLen_33);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		if (this.szPicUrl[unPackLen_33-1] != 0) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		iStrLen = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(this.szPicUrl) + 1;
		if (unPackLen_33 != iStrLen) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		ret = srcBuf.readUInt8(ref this.bCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		// Counts above 15 are rejected before any entry is touched. A shorter array is replaced by
		// exactly bCount fresh entries.
		if (15 < this.bCount) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		if (this.astEnemyList.Length < this.bCount) {
			this.astEnemyList = new TankRoleDB[this.bCount];
			for (int i=0; i<this.bCount; ++i) {
				this.astEnemyList[i] = new TankRoleDB();
			}
		}
		// Only the first bCount entries are overwritten; entries past the count keep whatever they
		// held before.
		for (int i=0; i<this.bCount; ++i) {
			ret = this.astEnemyList[i].unpack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		}

		// When the data predates a field's version, the field is reset to 0 rather than left with
		// an older value.
		if (FortDataDB.VERSION_bCommanderLevel <= cutVer) {
			ret = srcBuf.readUInt8(ref this.bCommanderLevel);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		} else {
			this.bCommanderLevel = 0;
		}

		if (FortDataDB.VERSION_bProgress <= cutVer) {
			ret = srcBuf.readUInt8(ref this.bProgress);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		} else {
			this.bProgress = 0;
		}

		if (FortDataDB.VERSION_bStatus <= cutVer) {
			ret = srcBuf.readUInt8(ref this.bStatus);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		} else {
			this.bStatus = 0;
		}

		if (FortDataDB.VERSION_bSelectTankCount <= cutVer) {
			ret = srcBuf.readUInt8(ref this.bSelectTankCount);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		} else {
			this.bSelectTankCount = 0;
		}

		// Reallocates only when the existing list is shorter than the incoming count, then reads 2
		// bytes per ID.
		if (FortDataDB.VERSION_SelectTankIDList <= cutVer) {
			if (6 < this.bSelectTankCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			if (this.SelectTankIDList.Length < this.bSelectTankCount) {
				this.SelectTankIDList = new ushort[this.bSelectTankCount];
			}
			for (int i=0; i<this.bSelectTankCount; ++i) {
				ret = srcBuf.readUInt16(ref this.SelectTankIDList[i]);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
		} else {
			if (6 < this.bSelectTankCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

		}

		return ret;
	}

	/// <summary>
	/// Same wrapper shape as unpack: validates the buffer, delegates, and reports bytes consumed
	/// even on error.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return ret;
	}

	/// <summary>
	/// Reads the fixed layout. Strings occupy their full capacity with no prefix, and all 15 enemy
	/// slots and all 6 ID slots are read whatever the counts say. disableEndian is called first.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
		srcBuf.disableEndian();
	
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if (0 == cutVer || CURRVERSION < cutVer) {
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readUInt32(ref this.dwBeginTime);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = srcBuf.readUInt32(ref this.dwPassID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = stAccountKey.load(ref srcBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		// Always consumes exactly 32 bytes for the nickname, including any padding after its
		// terminator.
		int unPackLen_32 = 32;
		if (this.szNickName.GetLength(0) < unPackLen_32) {
			this.szNickName = new byte[FortDataDB.LENGTH_szNickName];
		}

		ret = srcBuf.readCString(ref this.szNickName, unPackLen_32);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = srcBuf.readUInt8(ref this.bGender);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		// Always consumes exactly 256 bytes for the URL.
		int unPackLen_33 = 256;
		if (this.szPicUrl.GetLength(0) < unPackLen_33) {
			this.szPicUrl = new byte[FortDataDB.LENGTH_szPicUrl];
		}

		ret = srcBuf.readCString(ref this.szPicUrl, unPackLen_33);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		// bCount is stored but does not limit the loop below, which loads all 15 entries.
		ret = srcBuf.readUInt8(ref this.bCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		// Rebuilds the enemy array at full capacity if it is shorter, since load indexes all 15
		// slots.
		if (this.astEnemyList.Length < 15) {
			this.astEnemyList = new TankRoleDB[15];
			for (int i=0; i<15; ++i) {
				this.astEnemyList[i] = new TankRoleDB();
			}
		}
		for (int i=0; i<15; ++i) {
			ret = this.astEnemyList[i].load(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		}

		if (FortDataDB.VERSION_bCommanderLevel <= cutVer) {
			ret = srcBuf.readUInt8(ref this.bCommanderLevel);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		} else {
			this.bCommanderLevel = 0;
		}

		if (FortDataDB.VERSION_bProgress <= cutVer) {
			ret = srcBuf.readUInt8(ref this.bProgress);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		} else {
			this.bProgress = 0;
		}

		if (FortDataDB.VERSION_bStatus <= cutVer) {
			ret = srcBuf.readUInt8(ref this.bStatus);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		} else {
			this.bStatus = 0;
		}

		if (FortDataDB.VERSION_bSelectTankCount <= cutVer) {
			ret = srcBuf.readUInt8(ref this.bSelectTankCount);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		} else {
			this.bSelectTankCount = 0;
		}

		// When present, the list is always 6 IDs, or 12 bytes, independent of bSelectTankCount.
		if (FortDataDB.VERSION_SelectTankIDList <= cutVer) {
			if (this.SelectTankIDList.Length < 6) {
				this.SelectTankIDList = new ushort[6];
			}
			for (int i=0; i<6; ++i) {
				ret = srcBuf.readUInt16(ref this.SelectTankIDList[i]);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
					return ret;
				}
			}
		} else {
		}
		return ret;
	}

	/// <summary>
	/// Renders into a fresh TdrVisualBuf and copies its text out even on error, so a failed call
	/// can return partial output.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
		tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return ret;
	}

	/// <summary>
	/// Prints each field by name in serialization order. Nested records get indent+1, except when
	/// indent is negative, where it is passed unchanged.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwBeginTime]", "{0:d}", this.dwBeginTime);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwPassID]", "{0:d}", this.dwPassID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stAccountKey]", true);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		if (0 > indent) {
			ret = stAccountKey.visualize(ref destBuf, indent, separator);
		} else {
			ret = stAccountKey.visualize(ref destBuf, indent+1, separator);
		}
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szNickName]", this.szNickName);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bGender]", "0x{0:x2}", this.bGender);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szPicUrl]", this.szPicUrl);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCount]", "0x{0:x2}", this.bCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		// The count is printed first, then validated. A count above 15 stops the output before any
		// enemy entry appears.
		if (15 < this.bCount) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		for (int i=0; i<this.bCount; ++i) {
			// Null slots among the counted entries are skipped without output instead of failing.
			if (null == this.astEnemyList[i]) {
				continue;
			}
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astEnemyList]", i, true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}

			if (0 > indent) {
				ret = this.astEnemyList[i].visualize(ref destBuf, indent, separator);
			} else {
				ret = this.astEnemyList[i].visualize(ref destBuf, indent+1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCommanderLevel]", "0x{0:x2}", this.bCommanderLevel);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bProgress]", "0x{0:x2}", this.bProgress);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bStatus]", "0x{0:x2}", this.bStatus);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bSelectTankCount]", "0x{0:x2}", this.bSelectTankCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		// The same 6-entry limit as pack applies before the ID list is printed.
		if (6 < this.bSelectTankCount) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// Prints a header carrying the count, then each ID in decimal, then a final separator that
		// ends the list line.
		ret = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[SelectTankIDList]", this.bSelectTankCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		for (int i=0; i<this.bSelectTankCount; ++i) {
			ret = destBuf.sprintf("{0:d}", this.SelectTankIDList[i]);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
				return ret;
			}
		}

		ret = destBuf.sprintf("{0}", separator);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		}

		return ret;
	}

	/// <summary>
	/// Validates the length and size, wraps the bytes, and delegates to the reader overload.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
		if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		return this.getSizeInfo(srcBuf, ref sizeInfo);
	}

	/// <summary>
	/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input and leaves sizeInfo unchanged.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}


}

}
