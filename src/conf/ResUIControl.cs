/*
 * Converts three configuration record types to and from bytes with the tsf4g TDR buffer classes,
 * and formats them as text. pack and unpack share one wire layout, in which each string is
 * preceded by a UInt32 byte count that includes its terminating zero. load reads a different
 * layout: strings fill fixed 64- and 256-byte slots with no count, and disableEndian is called on
 * the reader first. ResUIControlTab writes a leading count followed by that many ResUIControl
 * records. Its load instead always reads all 100 slots, whatever the count says.
 */
using System;
using tsf4g_tdr_csharp;
namespace conf{
// begin of struct ResUIControl
public class ResUIControl : tsf4g_csharp_interface, IPackable, IUnpackable
{
	/// <summary>
	/// cutVer handling in pack, unpack and load: 0 or any value above CURRVERSION is replaced by
	/// CURRVERSION, and a value below BASEVERSION is refused. With both constants at 1, every
	/// cutVer ends up as 1.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	public Int32 iId;	// 界面 ID

	/// <summary>
	/// Capacity of szName including the terminator, so pack accepts at most 63 bytes of text.
	/// </summary>
	public static readonly uint LENGTH_szName = 64;
	/// <summary>
	/// Holds a zero-terminated byte string, not a .NET string; the bytes after the first zero are
	/// ignored by pack and by the length checks.
	/// </summary>
	public byte[]	szName;	// 界面名称，用于逻辑代码查询相应 UI

	public Byte bMutexType1;	// 界面互斥类型 1

	public Byte bMutexType2;	// 界面互斥类型 2

	/// <summary>
	/// Capacity of szPrefabPath including the terminator, so pack accepts at most 255 bytes of
	/// text.
	/// </summary>
	public static readonly uint LENGTH_szPrefabPath = 256;
	public byte[]	szPrefabPath;

	public Byte bIsPreload;	// 是否预加载

	public Byte bIsBtnBack;	// 是否接受返回按键

	public Byte bIsPopWgt;	// 弹出窗口

	/// <summary>
	/// Allocates both strings at full capacity, so load can read its fixed-width slots into them
	/// without reallocating.
	/// </summary>
	public ResUIControl()
	{
		szName = new byte[64];
		szPrefabPath = new byte[256];
	}

	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	/// <summary>
	/// Checks that size does not exceed the array's length, then packs into a TdrWriteBuf over it.
	/// buffer and usedSize are replaced only on success; on any error both are left as passed.
	/// </summary>
	public TdrError.ErrorType pack(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}

		return iRet;
	}

	/// <summary>
	/// Wire order: iId, counted szName, bMutexType1, bMutexType2, counted szPrefabPath, bIsPreload,
	/// bIsBtnBack, bIsPopWgt. unpack must read fields in exactly this order.
	/// </summary>
	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if(BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		ret = destBuf.writeInt32(iId);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		// Remembers where the count goes and reserves four bytes for it, because the count is only
		// known after the string is written.
		int pos1 = destBuf.getUsedSize();
		ret = destBuf.reserve(sizeof(UInt32));
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		int beginUsedSize1 = destBuf.getUsedSize();

		// For example, if szName holds "Main" followed by zeros, iLen is 4. If no zero appears in
		// the first 64 bytes, iLen reaches 64 and the record is refused.
		int iLen = TdrTypeUtil.cstrlen(szName);
		if(iLen >= 64)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		ret = destBuf.writeCString(szName, iLen);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		// writeCString is given only iLen bytes, so the terminator is appended separately and is
		// included in the count.
		ret = destBuf.writeUInt8(0);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		// For "Main" this gives 4 text bytes plus 1 terminator, so 5 is written into the four
		// bytes reserved at pos1.
		int pos1Len = destBuf.getUsedSize() - beginUsedSize1;
		ret = destBuf.writeUInt32((UInt32)pos1Len, pos1);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		ret = destBuf.writeUInt8(bMutexType1);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = destBuf.writeUInt8(bMutexType2);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		// Same reserve-and-backfill scheme as for szName, with a 256-byte limit.
		int pos2 = destBuf.getUsedSize();
		ret = destBuf.reserve(sizeof(UInt32));
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		int beginUsedSize2 = destBuf.getUsedSize();

		int iLen2 = TdrTypeUtil.cstrlen(szPrefabPath);
		if(iLen2 >= 256)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		ret = destBuf.writeCString(szPrefabPath, iLen2);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = destBuf.writeUInt8(0);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		int pos2Len = destBuf.getUsedSize() - beginUsedSize2;
		ret = destBuf.writeUInt32((UInt32)pos2Len, pos2);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		ret = destBuf.writeUInt8(bIsPreload);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = destBuf.writeUInt8(bIsBtnBack);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = destBuf.writeUInt8(bIsPopWgt);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		return ret;
	}

	/// <summary>
	/// Unlike pack, this sets usedSize even when unpacking fails, so it reports how far reading
	/// got.
	/// </summary>
	public TdrError.ErrorType unpack(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	/// <summary>
	/// Reads the layout written by pack and checks each counted string: it must fit the remaining
	/// input, fit its capacity, be at least one byte, end in zero and contain no earlier zero.
	/// </summary>
	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if(BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		ret = srcBuf.readInt32(ref iId);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		UInt32 pos1 = (uint)0; 
		ret = srcBuf.readUInt32(ref pos1);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		// The count is checked against the unread input before any array is allocated or any bytes
		// are copied.
		if(pos1 > srcBuf.getLeftSize())
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		// The array is enlarged only up to LENGTH_szName; a larger count is refused. A smaller
		// count leaves the existing array and the bytes past the count in place.
		if(pos1 > szName.GetLength(0))
		{
			if(pos1 <= LENGTH_szName)
			{
				szName = new byte[pos1];
			}
			else
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
		}

		// A count of 0 is refused because even an empty string occupies one terminator byte.
		if(1 > pos1)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		ret = srcBuf.readCString(ref szName, (int)pos1);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		// The last counted byte must be the terminator.
		if(szName[pos1 - 1] != (byte)0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		// Detects an earlier zero inside the counted bytes. For bytes "Ma\0n\0" with count 5,
		// cstrlen gives 2, so 3 does not equal 5 and the record is refused.
		int cStrActLen = TdrTypeUtil.cstrlen(szName) + 1;
		if(pos1 != (uint)cStrActLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}


		ret = srcBuf.readUInt8(ref bMutexType1);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = srcBuf.readUInt8(ref bMutexType2);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		UInt32 pos2 = (uint)0; 
		ret = srcBuf.readUInt32(ref pos2);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		if(pos2 > srcBuf.getLeftSize())
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		// Same bounds and terminator checks as for szName, using LENGTH_szPrefabPath.
		if(pos2 > szPrefabPath.GetLength(0))
		{
			if(pos2 <= LENGTH_szPrefabPath)
			{
				szPrefabPath = new byte[pos2];
			}
			else
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
		}

		if(1 > pos2)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		ret = srcBuf.readCString(ref szPrefabPath, (int)pos2);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		if(szPrefabPath[pos2 - 1] != (byte)0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		int cStrActLen2 = TdrTypeUtil.cstrlen(szPrefabPath) + 1;
		if(pos2 != (uint)cStrActLen2)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}


		ret = srcBuf.readUInt8(ref bIsPreload);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = srcBuf.readUInt8(ref bIsBtnBack);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = srcBuf.readUInt8(ref bIsPopWgt);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		return ret;
	}

	/// <summary>
	/// Same wrapper as unpack, but it reads the fixed-width layout through load. usedSize is also
	/// set on failure.
	/// </summary>
	public TdrError.ErrorType load(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	/// <summary>
	/// Fixed layout: iId, 64 bytes of name, two mutex bytes, 256 bytes of path, then three flag
	/// bytes. That makes 4+64+1+1+256+1+1+1 = 329 bytes per record. Unlike unpack, the strings have
	/// no count and their terminators are not checked.
	/// </summary>
	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		srcBuf.disableEndian();
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if(BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		ret = srcBuf.readInt32(ref iId);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		// If the array was replaced with a shorter one, a full 64-byte array is allocated so the
		// fixed-size read fits.
		int nPkgLen1 = 64;
		if(szName.GetLength(0) < nPkgLen1)
		{
			szName = new byte[LENGTH_szName];
		}

		ret = srcBuf.readCString(ref szName, nPkgLen1);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		ret = srcBuf.readUInt8(ref bMutexType1);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = srcBuf.readUInt8(ref bMutexType2);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		// The path slot is always 256 bytes, whatever the text length.
		int nPkgLen2 = 256;
		if(szPrefabPath.GetLength(0) < nPkgLen2)
		{
			szPrefabPath = new byte[LENGTH_szPrefabPath];
		}

		ret = srcBuf.readCString(ref szPrefabPath, nPkgLen2);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		ret = srcBuf.readUInt8(ref bIsPreload);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = srcBuf.readUInt8(ref bIsBtnBack);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = srcBuf.readUInt8(ref bIsPopWgt);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		return ret;
	}

	/// <summary>
	/// Formats the record into a fresh TdrVisualBuf and returns its text. buffer is assigned even
	/// if formatting stopped early on an error.
	/// </summary>
	public TdrError.ErrorType visualize(ref String buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return ret;
	}


	/// <summary>
	/// Prints each field under its bracketed name in wire order. The int is printed in decimal and
	/// each byte as two hex digits, so 1 prints as 0x01. The byte strings go through printString.
	/// </summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iId]", "{0:d}", iId);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szName]", szName);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bMutexType1]", "0x{0:x2}", bMutexType1);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bMutexType2]", "0x{0:x2}", bMutexType2);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szPrefabPath]", szPrefabPath);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsPreload]", "0x{0:x2}", bIsPreload);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsBtnBack]", "0x{0:x2}", bIsBtnBack);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsPopWgt]", "0x{0:x2}", bIsPopWgt);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		return ret;
	}

	/// <summary>
	/// After checking that size does not exceed the array's length, this delegates to the overload
	/// below, so the result is always an error and sizeInfo is never written.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref UInt32 sizeInfo)
	{
		if((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(srcBuf, ref sizeInfo);
	}

	/// <summary>
	/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO unconditionally.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
};
// end of struct ResUIControl


// begin of struct ResUIControlTab
public class ResUIControlTab : tsf4g_csharp_interface, IPackable, IUnpackable
{
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	/// <summary>
	/// Number of leading astData entries that pack and unpack process; it must be between 0 and
	/// 100.
	/// </summary>
	public Int32 iTotal;	// 界面文件数量
	/// <summary>
	/// Has 100 preallocated entries after construction; unpack enlarges it when it is shorter than
	/// iTotal.
	/// </summary>
	public ResUIControl[]	astData;	// 控件界面模型

	/// <summary>
	/// Fills all 100 slots with empty records, so pack, load and visualize can index any of them
	/// without a null check.
	/// </summary>
	public ResUIControlTab()
	{
		astData = new ResUIControl[100];
		for(int i = 0; i < 100; i++)
		{
			astData[i] = new ResUIControl();
		}
	}

	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	public TdrError.ErrorType pack(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}

		return iRet;
	}

	/// <summary>
	/// iTotal is written before it is range-checked, so on a bad count four bytes are already in
	/// destBuf; the array wrapper then leaves the caller's buffer as it was.
	/// </summary>
	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if(BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		ret = destBuf.writeInt32(iTotal);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		if(0 > iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		// The bound is 100, matching the size allocated in the constructor, and not
		// astData.Length.
		if(100 < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// Guards against astData having been replaced with a shorter array. For example, iTotal 10
		// with 5 entries is refused instead of indexing past the end.
		if(astData.Length < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}

		// Only the first iTotal records are written, each in the counted-string layout. Nothing
		// separates the records, so unpack must read them in sequence.
		for(int i = 0; i < iTotal; i++)
		{
			ret = astData[i].pack(ref destBuf, cutVer);

			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
		}

		return ret;
	}

	public TdrError.ErrorType unpack(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	/// <summary>
	/// The count is validated to 0..100 before any record is read, so it cannot drive an unbounded
	/// allocation.
	/// </summary>
	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if(BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		ret = srcBuf.readInt32(ref iTotal);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		if(0 > iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if(100 < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// Replaces the array only when it is too short, with exactly iTotal new records. Entries
		// past iTotal in a larger array keep their previous contents.
		if(astData.Length < iTotal)
		{
			astData = new ResUIControl[iTotal];
			for(int i = 0; i < iTotal; i++)
			{
				astData[i] = new ResUIControl();
			}
		}

		for(int i = 0; i < iTotal; i++)
		{
			ret = astData[i].unpack(ref srcBuf, cutVer);

			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
		}

		return ret;
	}

	public TdrError.ErrorType load(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	/// <summary>
	/// Reads iTotal but does not range-check it or use it to limit reading. All 100 fixed-width
	/// records are read, which is 4 + 100 × 329 = 32904 bytes in total.
	/// </summary>
	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		srcBuf.disableEndian();
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if(BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		ret = srcBuf.readInt32(ref iTotal);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		// Ensures 100 slots exist, because the loop below always reads 100 records.
		if(astData.Length < 100)
		{
			astData = new ResUIControl[100];
			for(int i = 0; i < 100; i++)
			{
				astData[i] = new ResUIControl();
			}
		}

		for(int i = 0; i < 100; i++)
		{
			// Each record's load calls disableEndian on the same reader again before reading its
			// own fields.
			ret = astData[i].load(ref srcBuf, cutVer);

			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
		}

		return ret;
	}

	public TdrError.ErrorType visualize(ref String buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return ret;
	}


	/// <summary>
	/// Applies the same 0..100 range check as pack, then prints iTotal and the first iTotal
	/// records.
	/// </summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		if(0 > iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if(100 < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		for(int i = 0; i < iTotal; i++)
		{
			// A null slot is skipped without output, so the printed record indices can have gaps.
			if(null == astData[i])
			{
				continue;
			}

			// Prints an indexed header for the entry, for example "[astData]" with index 3, before
			// its fields.
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}

			// A negative indent is passed through unchanged; otherwise nested fields are indented
			// one level deeper.
			if(0 > indent)
			{
				ret = astData[i].visualize(ref destBuf, indent, separator);
			}
			else
			{
				ret = astData[i].visualize(ref destBuf, indent + 1, separator);
			}

			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
		}

		return ret;
	}

	public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref UInt32 sizeInfo)
	{
		if((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(srcBuf, ref sizeInfo);
	}

	/// <summary>
	/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO unconditionally, as in ResUIControl.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
};
// end of struct ResUIControlTab


// begin of struct ResAddTiliCost
public class ResAddTiliCost : tsf4g_csharp_interface, IPackable, IUnpackable
{
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	/// <summary>
	/// Together with iCost, forms an 8-byte record written as iID then iCost. pack, unpack and load
	/// all use this same order.
	/// </summary>
	public Int32 iID;

	public Int32 iCost;

	public ResAddTiliCost()
	{
	}

	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	public TdrError.ErrorType pack(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}

		return iRet;
	}

	/// <summary>
	/// The only steps are clamping cutVer and writing two Int32 values; a failed second write
	/// leaves the first one already in destBuf.
	/// </summary>
	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if(BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		ret = destBuf.writeInt32(iID);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = destBuf.writeInt32(iCost);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		return ret;
	}

	public TdrError.ErrorType unpack(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	/// <summary>
	/// Reads iID then iCost. If the second read fails, iID has already been overwritten.
	/// </summary>
	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if(BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		ret = srcBuf.readInt32(ref iID);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		ret = srcBuf.readInt32(ref iCost);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		return ret;
	}

	public TdrError.ErrorType load(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	/// <summary>
	/// Reads the same 8 bytes as unpack, after calling disableEndian on the reader.
	/// </summary>
	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		srcBuf.disableEndian();
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if(BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		ret = srcBuf.readInt32(ref iID);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		ret = srcBuf.readInt32(ref iCost);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		return ret;
	}

	public TdrError.ErrorType visualize(ref String buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return ret;
	}


	/// <summary>
	/// Prints both ints in decimal under their bracketed names.
	/// </summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCost]", "{0:d}", iCost);
		if(TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		return ret;
	}

	public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref UInt32 sizeInfo)
	{
		if((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(srcBuf, ref sizeInfo);
	}

	/// <summary>
	/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO unconditionally, so no size is ever reported for this
	/// record.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
};
// end of struct ResAddTiliCost

} // end of namespace conf
