/*
 * Serializes one buff record (integers, bytes, zero-terminated byte strings and nested ResBuffFunc
 * and ResOverlay entries) to and from TDR buffers. pack and unpack use a prefixed layout: each
 * string is written as a 4-byte length that counts its terminator, then the bytes and a zero. load
 * reads a layout in which each string takes its full declared width with no prefix. Every path
 * visits the fields in the same order and hands the same buffer object down to the nested entries,
 * so that order is the wire format; each byte[]-taking overload only wraps the array in a buffer
 * object and delegates.
 */
using tsf4g_tdr_csharp;

namespace conf
{
/// <summary>
/// All state lives in the public fields at the end. Each method reports failure as a
/// TdrError.ErrorType value and stops at the first error, leaving whatever was already written or
/// read in place.
/// </summary>
public class ResBuff : tsf4g_csharp_interface, IPackable, IUnpackable
{
	/// <summary>
	/// Allocates every array at its declared width and fills the nested arrays with fresh
	/// instances. pack, unpack and load index each element and call into it without null checks, so
	/// a null element would throw there.
	/// </summary>
	public ResBuff()
	{
		szDesc = new byte[256];
		szEffectName = new byte[64];
		szBeginEffectName = new byte[64];
		szEndEffectName = new byte[64];
		szIconName = new byte[64];
		astBuffFunc = new ResBuffFunc[2];
		for (int i = 0; i < 2; i++)
		{
			astBuffFunc[i] = new ResBuffFunc();
		}
		astOverlay = new ResOverlay[2];
		for (int i = 0; i < 2; i++)
		{
			astOverlay[i] = new ResOverlay();
		}
		ReferBuffList = new int[3];
	}

	/// <summary>
	/// Does no work and always reports success; the values set by the constructor stand.
	/// </summary>
	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	/// <summary>
	/// Version bounds used to clamp cutVer: a cutVer of 0 or above CURRVERSION is treated as
	/// CURRVERSION, and one below BASEVERSION is rejected.
	/// </summary>
	public readonly static uint BASEVERSION = 1;
	public readonly static uint CURRVERSION = 1;
	/// <summary>
	/// Declared byte widths of the string fields. pack needs the content to be at least one byte
	/// shorter than this so the terminator fits, unpack rejects a prefix above it, and load reads
	/// exactly this many bytes.
	/// </summary>
	public readonly static uint LENGTH_szDesc = 256;
	public readonly static uint LENGTH_szEffectName = 64;
	public readonly static uint LENGTH_szBeginEffectName = 64;
	public readonly static uint LENGTH_szEndEffectName = 64;
	public readonly static uint LENGTH_szIconName = 64;

	/// <summary>
	/// Validates the array, wraps it in a TdrWriteBuf limited to size bytes and packs into it. Only
	/// on success are buffer replaced by the write buffer's begin pointer and usedSize set, so on
	/// failure usedSize keeps the caller's earlier value.
	/// </summary>
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// A null or empty array, or a size larger than the array, is rejected before anything is
		// written.
		if(null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

		TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
		if(ret == TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return ret;
	}

	/// <summary>
	/// Writes the prefixed layout field by field; each string gets a 4-byte length slot that is
	/// reserved first and filled in once the string and its terminator are written.
	/// </summary>
	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		uint iCurUsedSize = 0;
		// Example: a cutVer of 0 or 5 becomes 1, and 1 is kept; the same clamped value is passed
		// to every nested pack.
		if(cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if(BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}




		// iID goes first, with no prefix; every later field follows in declaration order.
		ret = destBuf.writeInt32(iID);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		// The length of szDesc is only known after it is written, so 4 bytes are reserved here and
		// their offset kept; writeUInt32 with that offset patches the length in afterwards.
		int iLenOffset = destBuf.getUsedSize();
		ret = destBuf.reserve(4);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		int iDataBegin = destBuf.getUsedSize();
		// Example: szDesc holding 'abc' then zeros gives 3, which passes the check against 256;
		// three bytes and a zero are written, so iLen is 4 and the stream carries 4 followed by a
		// b c 0.
		iCurUsedSize = (uint)TdrTypeUtil.cstrlen(szDesc);
		// A length of 256 or more is refused because content plus terminator would exceed the
		// declared width, so szDesc content can be at most 255 bytes.
		if(iCurUsedSize >= LENGTH_szDesc)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		ret = destBuf.writeCString(szDesc, (int)iCurUsedSize);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		// The explicit terminator is counted in the patched length, which unpack relies on when it
		// requires the last byte of each string to be zero.
		ret = destBuf.writeUInt8(0);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		int iLen = destBuf.getUsedSize() - iDataBegin;
		ret = destBuf.writeUInt32((uint)iLen, iLenOffset);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(iBirthOwnObj);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(iAffectObj);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		// Same reserve, write, terminate and patch sequence as szDesc, with a limit of 64, so
		// effect name content can be at most 63 bytes; the three strings below repeat it.
		int iLenOffset1 = destBuf.getUsedSize();
		ret = destBuf.reserve(4);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		int iDataBegin1 = destBuf.getUsedSize();
		iCurUsedSize = (uint)TdrTypeUtil.cstrlen(szEffectName);
		if(iCurUsedSize >= LENGTH_szEffectName)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		ret = destBuf.writeCString(szEffectName, (int)iCurUsedSize);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = destBuf.writeUInt8(0);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		int iLen1 = destBuf.getUsedSize() - iDataBegin1;
		ret = destBuf.writeUInt32((uint)iLen1, iLenOffset1);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeUInt8(bEffectNum);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		int iLenOffset2 = destBuf.getUsedSize();
		ret = destBuf.reserve(4);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		int iDataBegin2 = destBuf.getUsedSize();
		iCurUsedSize = (uint)TdrTypeUtil.cstrlen(szBeginEffectName);
		if(iCurUsedSize >= LENGTH_szBeginEffectName)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		ret = destBuf.writeCString(szBeginEffectName, (int)iCurUsedSize);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = destBuf.writeUInt8(0);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		int iLen2 = destBuf.getUsedSize() - iDataBegin2;
		ret = destBuf.writeUInt32((uint)iLen2, iLenOffset2);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		int iLenOffset3 = destBuf.getUsedSize();
		ret = destBuf.reserve(4);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		int iDataBegin3 = destBuf.getUsedSize();
		iCurUsedSize = (uint)TdrTypeUtil.cstrlen(szEndEffectName);
		if(iCurUsedSize >= LENGTH_szEndEffectName)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		ret = destBuf.writeCString(szEndEffectName, (int)iCurUsedSize);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = destBuf.writeUInt8(0);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		int iLen3 = destBuf.getUsedSize() - iDataBegin3;
		ret = destBuf.writeUInt32((uint)iLen3, iLenOffset3);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(iPlayTime);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(iSwitchTime);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		int iLenOffset4 = destBuf.getUsedSize();
		ret = destBuf.reserve(4);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		int iDataBegin4 = destBuf.getUsedSize();
		iCurUsedSize = (uint)TdrTypeUtil.cstrlen(szIconName);
		if(iCurUsedSize >= LENGTH_szIconName)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		ret = destBuf.writeCString(szIconName, (int)iCurUsedSize);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = destBuf.writeUInt8(0);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		int iLen4 = destBuf.getUsedSize() - iDataBegin4;
		ret = destBuf.writeUInt32((uint)iLen4, iLenOffset4);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeInt32(iDuration);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = destBuf.writeUInt8(bIsTankDieDisappear);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		// Nested entries are packed in index order with the clamped cutVer, each writing its own
		// fields into destBuf right after bIsTankDieDisappear.
		for (int i_0 = 0; i_0 < 2; i_0++)
		{
			ret = astBuffFunc[i_0].pack(ref destBuf, cutVer);
			if(ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		for (int i_0 = 0; i_0 < 2; i_0++)
		{
			ret = astOverlay[i_0].pack(ref destBuf, cutVer);
			if(ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		// The three ReferBuffList values are written as plain 4-byte integers with no count,
		// because both sides use the fixed count 3.
		for (int i_0 = 0; i_0 < 3; i_0++)
		{
			ret = destBuf.writeInt32(ReferBuffList[i_0]);
			if(ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		return ret;
	}

	/// <summary>
	/// usedSize is set whether or not unpacking succeeds, so on failure it tells how many bytes
	/// were consumed before the error.
	/// </summary>
	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if(null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return ret;
	}

	/// <summary>
	/// Reads the layout written by pack in the same order, checking each string's length prefix
	/// before reading it. Fields read before an error keep their new values, so a failed unpack can
	/// leave the object partly overwritten.
	/// </summary>
	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		uint iCurUsedSize = 0;
		if(cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if(BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}




		ret = srcBuf.readInt32(ref iID);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		uint iLen = 0;
		ret = srcBuf.readUInt32(ref iLen);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		// The prefix must not exceed the unread bytes; for example, a prefix of 10 with 6 bytes
		// left fails here before any allocation.
		if(iLen > (uint)srcBuf.getLeftSize())
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		// The string array only grows. A prefix larger than the current array but within 256 gets
		// an array of exactly that size, a prefix above 256 is rejected, and a smaller prefix
		// reuses the existing array.
		if (iLen > szDesc.GetLength(0))
		{
			if (iLen <= LENGTH_szDesc)
			{
				szDesc = new byte[iLen];
			}
			else
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
		}
		// A prefix of 0 is rejected: every packed string carries at least its terminator, so the
		// smallest valid length is 1.
		if(1 > iLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}
		ret = srcBuf.readCString(ref szDesc, (int)iLen);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		// Together with the next test, this requires the zero to be the last byte and the first:
		// 'ab' plus a zero needs a prefix of exactly 3. A field whose last byte is not zero fails
		// here; one holding a zero earlier fails below, because the measured string is then
		// shorter than iLen minus one.
		if(szDesc[iLen - 1] != 0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		iCurUsedSize = (uint)TdrTypeUtil.cstrlen(szDesc) + 1;
		if(iLen != iCurUsedSize)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		ret = srcBuf.readInt32(ref iBirthOwnObj);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref iAffectObj);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		// The effect name and the other strings below go through the same prefix, size, terminator
		// and length checks as szDesc, each against its own 64-byte limit.
		uint iLen1 = 0;
		ret = srcBuf.readUInt32(ref iLen1);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		if(iLen1 > (uint)srcBuf.getLeftSize())
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		if (iLen1 > szEffectName.GetLength(0))
		{
			if (iLen1 <= LENGTH_szEffectName)
			{
				szEffectName = new byte[iLen1];
			}
			else
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
		}
		if(1 > iLen1)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}
		ret = srcBuf.readCString(ref szEffectName, (int)iLen1);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		if(szEffectName[iLen1 - 1] != 0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		iCurUsedSize = (uint)TdrTypeUtil.cstrlen(szEffectName) + 1;
		if(iLen1 != iCurUsedSize)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		ret = srcBuf.readUInt8(ref bEffectNum);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		uint iLen2 = 0;
		ret = srcBuf.readUInt32(ref iLen2);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		if(iLen2 > (uint)srcBuf.getLeftSize())
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		if (iLen2 > szBeginEffectName.GetLength(0))
		{
			if (iLen2 <= LENGTH_szBeginEffectName)
			{
				szBeginEffectName = new byte[iLen2];
			}
			else
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
		}
		if(1 > iLen2)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}
		ret = srcBuf.readCString(ref szBeginEffectName, (int)iLen2);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		if(szBeginEffectName[iLen2 - 1] != 0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		iCurUsedSize = (uint)TdrTypeUtil.cstrlen(szBeginEffectName) + 1;
		if(iLen2 != iCurUsedSize)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		uint iLen3 = 0;
		ret = srcBuf.readUInt32(ref iLen3);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		if(iLen3 > (uint)srcBuf.getLeftSize())
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		if (iLen3 > szEndEffectName.GetLength(0))
		{
			if (iLen3 <= LENGTH_szEndEffectName)
			{
				szEndEffectName = new byte[iLen3];
			}
			else
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
		}
		if(1 > iLen3)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}
		ret = srcBuf.readCString(ref szEndEffectName, (int)iLen3);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		if(szEndEffectName[iLen3 - 1] != 0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		iCurUsedSize = (uint)TdrTypeUtil.cstrlen(szEndEffectName) + 1;
		if(iLen3 != iCurUsedSize)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		ret = srcBuf.readInt32(ref iPlayTime);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref iSwitchTime);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		uint iLen4 = 0;
		ret = srcBuf.readUInt32(ref iLen4);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		if(iLen4 > (uint)srcBuf.getLeftSize())
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		if (iLen4 > szIconName.GetLength(0))
		{
			if (iLen4 <= LENGTH_szIconName)
			{
				szIconName = new byte[iLen4];
			}
			else
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
		}
		if(1 > iLen4)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}
		ret = srcBuf.readCString(ref szIconName, (int)iLen4);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		if(szIconName[iLen4 - 1] != 0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		iCurUsedSize = (uint)TdrTypeUtil.cstrlen(szIconName) + 1;
		if(iLen4 != iCurUsedSize)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		ret = srcBuf.readInt32(ref iDuration);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readUInt8(ref bIsTankDieDisappear);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		// Nested entries are unpacked into the instances created by the constructor, reading from
		// the same srcBuf position by position.
		for (int i_0 = 0; i_0 < 2; i_0++)
		{
			ret = astBuffFunc[i_0].unpack(ref srcBuf, cutVer);
			if(ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		for (int i_0 = 0; i_0 < 2; i_0++)
		{
			ret = astOverlay[i_0].unpack(ref srcBuf, cutVer);
			if(ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		for (int i_0 = 0; i_0 < 3; i_0++)
		{
			ret = srcBuf.readInt32(ref ReferBuffList[i_0]);
			if(ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		return ret;
	}

	/// <summary>
	/// Like the unpack wrapper, usedSize is reported even when load fails.
	/// </summary>
	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if(null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return ret;
	}

	/// <summary>
	/// Reads a fixed-width layout. Each string takes exactly its declared width with no length
	/// prefix, and unlike unpack, no terminator or length checks are made.
	/// </summary>
	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// disableEndian is called on srcBuf before any read; the same srcBuf is passed to the
		// nested load calls, so it applies to them as well.
		srcBuf.disableEndian();
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if(cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if(BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}




		// With 4-byte integers and 1-byte bytes, offsets run: iID 0, szDesc 4, iBirthOwnObj 260,
		// iAffectObj 264, szEffectName 268, bEffectNum 332, szBeginEffectName 333, szEndEffectName
		// 397, iPlayTime 461, iSwitchTime 465, szIconName 469, iDuration 533, bIsTankDieDisappear
		// 537. The nested entries start at 538.
		ret = srcBuf.readInt32(ref iID);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		// If szDesc was replaced by a shorter array, it is reallocated to the full 256 bytes so
		// the fixed-width read fits; a longer array is kept as is.
		int iLen = 256;
		if (szDesc.GetLength(0) < iLen)
		{
			szDesc = new byte[LENGTH_szDesc];
		}
		ret = srcBuf.readCString(ref szDesc, iLen);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref iBirthOwnObj);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref iAffectObj);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		int iLen1 = 64;
		if (szEffectName.GetLength(0) < iLen1)
		{
			szEffectName = new byte[LENGTH_szEffectName];
		}
		ret = srcBuf.readCString(ref szEffectName, iLen1);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readUInt8(ref bEffectNum);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		int iLen2 = 64;
		if (szBeginEffectName.GetLength(0) < iLen2)
		{
			szBeginEffectName = new byte[LENGTH_szBeginEffectName];
		}
		ret = srcBuf.readCString(ref szBeginEffectName, iLen2);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		int iLen3 = 64;
		if (szEndEffectName.GetLength(0) < iLen3)
		{
			szEndEffectName = new byte[LENGTH_szEndEffectName];
		}
		ret = srcBuf.readCString(ref szEndEffectName, iLen3);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref iPlayTime);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref iSwitchTime);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		int iLen4 = 64;
		if (szIconName.GetLength(0) < iLen4)
		{
			szIconName = new byte[LENGTH_szIconName];
		}
		ret = srcBuf.readCString(ref szIconName, iLen4);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readInt32(ref iDuration);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = srcBuf.readUInt8(ref bIsTankDieDisappear);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		// Nested entries load in the same index order as pack and unpack, continuing at the byte
		// after bIsTankDieDisappear.
		for (int i_0 = 0; i_0 < 2; i_0++)
		{
			ret = astBuffFunc[i_0].load(ref srcBuf, cutVer);
			if(ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		for (int i_0 = 0; i_0 < 2; i_0++)
		{
			ret = astOverlay[i_0].load(ref srcBuf, cutVer);
			if(ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		for (int i_0 = 0; i_0 < 3; i_0++)
		{
			ret = srcBuf.readInt32(ref ReferBuffList[i_0]);
			if(ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}

		return ret;
	}


	/// <summary>
	/// Renders into a fresh TdrVisualBuf and hands back its text even when rendering stopped early,
	/// so the string may be partial on error.
	/// </summary>
	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();

		TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return ret;
	}

	/// <summary>
	/// Prints scalars and strings in wire order, with integers in decimal and bytes as two-digit
	/// hex (a bEffectNum of 10 prints as 0x0a), then the nested entries and the ReferBuffList
	/// values.
	/// </summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szDesc]", szDesc);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBirthOwnObj]", "{0:d}", iBirthOwnObj);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAffectObj]", "{0:d}", iAffectObj);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szEffectName]", szEffectName);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bEffectNum]", "0x{0:x2}", bEffectNum);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szBeginEffectName]", szBeginEffectName);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szEndEffectName]", szEndEffectName);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPlayTime]", "{0:d}", iPlayTime);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSwitchTime]", "{0:d}", iSwitchTime);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szIconName]", szIconName);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDuration]", "{0:d}", iDuration);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsTankDieDisappear]", "0x{0:x2}", bIsTankDieDisappear);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		for (int i_0 = 0; i_0 < 2; i_0++)
		{
			// Null entries are skipped here, while pack, unpack and load call into every element.
			if(astBuffFunc[i_0] == null)
			{
				continue;
			}
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astBuffFunc]", i_0, true);
			if(ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// A negative indent is passed to nested entries unchanged; otherwise it grows by one
			// per level, so an entry listed at indent 2 renders its fields at 3.
			if(0 > indent)
			{
				ret = astBuffFunc[i_0].visualize(ref destBuf, indent, separator);
			}
			else
			{
				ret = astBuffFunc[i_0].visualize(ref destBuf, indent + 1, separator);
			}
			if(ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		for (int i_0 = 0; i_0 < 2; i_0++)
		{
			if(astOverlay[i_0] == null)
			{
				continue;
			}
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astOverlay]", i_0, true);
			if(ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			if(0 > indent)
			{
				ret = astOverlay[i_0].visualize(ref destBuf, indent, separator);
			}
			else
			{
				ret = astOverlay[i_0].visualize(ref destBuf, indent + 1, separator);
			}
			if(ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		// printArray writes the header with the fixed count 3, each element is then appended with
		// sprintf, and a single separator closes the list.
		ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[ReferBuffList]", (long)3);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		for (int i_0 = 0; i_0 < 3; i_0++)
		{
			ret = destBuf.sprintf("{0:d}", ReferBuffList[i_0]);
			if(ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		ret = destBuf.sprintf("{0}", separator);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		return ret;
	}

	/// <summary>
	/// Checks the array, wraps it and delegates, so the result is whatever the overload below
	/// returns.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		return this.getSizeInfo(srcBuf, ref sizeInfo);
	}

	/// <summary>
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, so no size can
	/// be read from a buffer for this record.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
	/// <summary>
	/// Field order here matches the order used by pack, unpack, load and visualize.
	/// </summary>
	public int	iID;
	/// <summary>
	/// Zero-terminated byte string; pack accepts up to 255 bytes of content, and the other byte[]
	/// fields up to 63.
	/// </summary>
	public byte[]	szDesc;
	public int	iBirthOwnObj;
	public int	iAffectObj;
	public byte[]	szEffectName;
	public byte	bEffectNum;
	public byte[]	szBeginEffectName;
	public byte[]	szEndEffectName;
	public int	iPlayTime;
	public int	iSwitchTime;
	public byte[]	szIconName;
	public int	iDuration;
	public byte	bIsTankDieDisappear;
	/// <summary>
	/// Fixed at two, two and three entries: every loop uses these literal counts rather than the
	/// array lengths, so a shorter array makes them throw and extra entries are ignored.
	/// </summary>
	public ResBuffFunc[]	astBuffFunc;
	public ResOverlay[]	astOverlay;
	public int[]	ReferBuffList;
};
}
