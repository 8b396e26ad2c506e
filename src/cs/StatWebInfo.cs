/*
 * Three record types (DBRankData, DBBlockProfit and DBAQBlockItem) convert their public fields to
 * and from tsf4g TDR byte buffers. Each type follows the same call path: the byte[] overloads of
 * pack, unpack and load check the array, wrap it in a TdrWriteBuf or TdrReadBuf, and delegate to
 * the buffer overload, which reads or writes every field in declaration order and stops at the
 * first error code. pack and unpack must keep the same field order and widths, because nothing on
 * the wire marks field boundaries. load reads the same fields as unpack but calls disableEndian on
 * the buffer first. visualize renders the fields as labelled text, and getSizeInfo only reports an
 * error code.
 */
namespace cs
{
/// <summary>
/// The wire layout is iAchievements (Int32), then nRank (Int16), then iPayTime (Int32).
/// </summary>
public class DBRankData : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
	public DBRankData()
	{
	}


	/// <summary>
	/// CURRVERSION and BASEVERSION are both 1, so every pack, unpack and load that gets past the
	/// version check runs with an effective cutVer of 1.
	/// </summary>
	public static readonly uint CURRVERSION = 1;
	public static readonly uint BASEVERSION = 1;
	public int iAchievements;
	public short nRank;
	public int iPayTime;

	/// <summary>
	/// Resets the fields to their defaults, with nRank starting at 1 rather than 0. The constructor
	/// does not call this, so a freshly built instance has nRank 0 until construct runs.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		tsf4g_tdr_csharp.TdrError.ErrorType eRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;


		iAchievements = 0;
		nRank = 1;
		iPayTime = 0;

		return eRet;
	}


	/// <summary>
	/// Rejects a null or empty array and a size larger than the array. On success it assigns buffer
	/// from srcBuf.getBeginPtr() and sets usedSize to the bytes written; on any error, buffer and
	/// usedSize keep the caller's values.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref srcBuf, cutVer);

		if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = srcBuf.getBeginPtr();
			usedSize = srcBuf.getUsedSize();
		}

		return iRet;
	}


	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType eRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		// A cutVer of 0, or one above CURRVERSION, falls back to CURRVERSION. For example, cutVer
		// 0 and cutVer 7 both become 1 here and then pass the BASEVERSION check.
		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		// Each write returns at once on failure, so bytes already written stay in destBuf and
		// later fields are skipped.
		eRet = destBuf.writeInt32(iAchievements);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		eRet = destBuf.writeInt16(nRank);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		eRet = destBuf.writeInt32(iPayTime);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		return eRet;
	}


	/// <summary>
	/// Unlike pack, this sets usedSize even when unpacking fails, so it shows how far the reader
	/// got.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

		usedSize = srcBuf.getUsedSize();

		return iRet;
	}


	/// <summary>
	/// Reads the fields in the same order and widths that pack writes them. If a read fails, the
	/// fields read before it already hold new values and the rest keep their old ones.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType eRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		eRet = srcBuf.readInt32(ref iAchievements);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		eRet = srcBuf.readInt16(ref nRank);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		eRet = srcBuf.readInt32(ref iPayTime);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		return eRet;
	}


	/// <summary>
	/// Same wrapper as unpack, but it routes to load; usedSize is set whether or not load succeeds.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

		usedSize = srcBuf.getUsedSize();

		return iRet;
	}


	/// <summary>
	/// Runs the same reads as unpack. The one difference is the disableEndian call on the buffer
	/// before any read.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		srcBuf.disableEndian();

		tsf4g_tdr_csharp.TdrError.ErrorType eRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		eRet = srcBuf.readInt32(ref iAchievements);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		eRet = srcBuf.readInt16(ref nRank);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		eRet = srcBuf.readInt32(ref iPayTime);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		return eRet;
	}


	/// <summary>
	/// Builds a fresh TdrVisualBuf and copies its text into buffer even when a field fails to
	/// print, so a partial rendering can come back with an error code.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref visualBuf, indent, separator);

		buffer = visualBuf.getVisualBuf();

		return iRet;
	}


	/// <summary>
	/// Prints each field under its bracketed name in decimal, in declaration order, and stops at
	/// the first failing print.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType eRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		eRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAchievements]", "{0:d}", iAchievements);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		eRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRank]", "{0:d}", nRank);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		eRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPayTime]", "{0:d}", iPayTime);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		return eRet;
	}


	/// <summary>
	/// Checks the array and wraps it, but the result comes only from the overload below.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		return getSizeInfo(srcBuf, ref sizeInfo);
	}

	/// <summary>
	/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO unconditionally and never writes sizeInfo, so callers
	/// of either overload never get a size.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}



}
/// <summary>
/// Holds a single 64-bit value, which is its whole wire form.
/// </summary>
public class DBBlockProfit : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
	public DBBlockProfit()
	{
	}


	public static readonly uint CURRVERSION = 1;
	public static readonly uint BASEVERSION = 1;
	public long llBlockEnd;

	/// <summary>
	/// Unlike DBRankData.construct, this resets nothing; llBlockEnd keeps whatever value it already
	/// had.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	}


	/// <summary>
	/// On success it replaces buffer and sets usedSize; on error both keep the caller's values.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref srcBuf, cutVer);

		if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = srcBuf.getBeginPtr();
			usedSize = srcBuf.getUsedSize();
		}

		return iRet;
	}


	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType eRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		// llBlockEnd is the only field, so this one Int64 write is the entire packed record.
		eRet = destBuf.writeInt64(llBlockEnd);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		return eRet;
	}


	/// <summary>
	/// usedSize is set even when unpacking fails.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

		usedSize = srcBuf.getUsedSize();

		return iRet;
	}


	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType eRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		// Must stay in step with the single Int64 write in pack.
		eRet = srcBuf.readInt64(ref llBlockEnd);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		return eRet;
	}


	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

		usedSize = srcBuf.getUsedSize();

		return iRet;
	}


	/// <summary>
	/// Identical to unpack apart from the disableEndian call before reading.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		srcBuf.disableEndian();

		tsf4g_tdr_csharp.TdrError.ErrorType eRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		eRet = srcBuf.readInt64(ref llBlockEnd);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		return eRet;
	}


	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref visualBuf, indent, separator);

		buffer = visualBuf.getVisualBuf();

		return iRet;
	}


	/// <summary>
	/// Prints llBlockEnd in decimal under its bracketed name.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType eRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		eRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llBlockEnd]", "{0:d}", llBlockEnd);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		return eRet;
	}


	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		// Always ends in TDR_ERR_HAVE_NOT_SET_SIZEINFO, returned by the overload below.
		return getSizeInfo(srcBuf, ref sizeInfo);
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}



}
/// <summary>
/// pack and unpack use this wire layout: bType (UInt8), llEndTime (Int64), a UInt32 byte count,
/// then the szTip text and a zero terminator. load instead reads a fixed 180-byte text block with
/// no count.
/// </summary>
public class DBAQBlockItem : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
	public DBAQBlockItem()
	{
		// Every instance starts with a zero-filled szTip of LENGTH_szTip bytes, which is what load
		// and unpack expect to reuse.
		szTip = new byte[LENGTH_szTip];


	}


	public static readonly uint CURRVERSION = 1;
	public static readonly uint BASEVERSION = 1;
	public byte bType;
	public long llEndTime;
	/// <summary>
	/// The capacity includes the terminator, so pack accepts at most 179 text bytes.
	/// </summary>
	public static readonly uint LENGTH_szTip = 180;
	public byte[] szTip;

	/// <summary>
	/// Leaves bType, llEndTime and szTip untouched.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	}


	/// <summary>
	/// On success it replaces buffer and sets usedSize; on error both keep the caller's values.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref srcBuf, cutVer);

		if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = srcBuf.getBeginPtr();
			usedSize = srcBuf.getUsedSize();
		}

		return iRet;
	}


	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType eRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		eRet = destBuf.writeUInt8(bType);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		eRet = destBuf.writeInt64(llEndTime);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		// The string count is written after the text. pack remembers the offset, reserves 4 bytes,
		// writes the text and terminator, and then fills the count into the reserved slot.
		int nLenOfText124 = 0;
		int nAvailByteText124 = 0;
		int nUsedSizeBeforeText124 = 0;
		int nUsedSizeAfterText124 = 0;

		nUsedSizeBeforeText124 = destBuf.getUsedSize();

		// The placeholder must come before the text so the count sits ahead of the string bytes
		// that unpack reads next.
		eRet = destBuf.reserve(4);
  
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}

		nUsedSizeAfterText124 = destBuf.getUsedSize();

		// Measures the text up to its first zero byte. A result of 180 or more is rejected because
		// no room would remain for the terminator.
		nLenOfText124 = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szTip);

		if (nLenOfText124 >= LENGTH_szTip)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		eRet = destBuf.writeCString(szTip, nLenOfText124);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		// The terminator is written separately, because writeCString gets only the text length.
		eRet = destBuf.writeUInt8(0);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}

		// Counts the text plus its terminator. For szTip holding "hi", the text is 2 bytes and
		// this gives 3.
		nAvailByteText124 = destBuf.getUsedSize() - nUsedSizeAfterText124;

		// Writes the count at the offset saved before the reservation, over the placeholder,
		// instead of at the end of the buffer.
		eRet = destBuf.writeUInt32((uint)nAvailByteText124, nUsedSizeBeforeText124);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		return eRet;
	}


	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

		usedSize = srcBuf.getUsedSize();

		return iRet;
	}


	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType eRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		eRet = srcBuf.readUInt8(ref bType);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		eRet = srcBuf.readInt64(ref llEndTime);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		// Reads the count that pack placed ahead of the text.
		uint unCountOfText124 = 0;

		eRet = srcBuf.readUInt32(ref unCountOfText124);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}

		// Fails before any allocation when the count is larger than the bytes left to read.
		if ((int)unCountOfText124 > srcBuf.getLeftSize())
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}

		// szTip is replaced only when it is shorter than the count. A count above 180 is rejected,
		// so with the 180-byte array from the constructor, any accepted count reuses the existing
		// array.
		if ((int)unCountOfText124 > szTip.GetLength(0))
		{
			if (unCountOfText124 <= LENGTH_szTip)
			{
				szTip = new byte[unCountOfText124];
			}
			else
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
		}

		// A count of 0 is rejected, since even an empty string carries its terminator.
		if (unCountOfText124 < 1)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}
   
		eRet = srcBuf.readCString(ref szTip, (int)unCountOfText124);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}

		// The last byte covered by the count must be the zero terminator.
		if (szTip[unCountOfText124 - 1] != 0)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
     
		// The text must not contain an earlier zero. Count 3 with bytes 'h','i',0 gives 2+1=3 and
		// passes; 'h',0,0 gives 1+1=2 and fails.
		int nLenOfText124 = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szTip) + 1;

		if (unCountOfText124 != nLenOfText124)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}


		return eRet;
	}


	/// <summary>
	/// usedSize is set even when load fails.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

		usedSize = srcBuf.getUsedSize();

		return iRet;
	}


	/// <summary>
	/// Unlike unpack, this reads no count prefix and instead reads the text as a fixed 180-byte
	/// block after llEndTime. Data written by pack therefore cannot be read back through load.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		srcBuf.disableEndian();

		tsf4g_tdr_csharp.TdrError.ErrorType eRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		eRet = srcBuf.readUInt8(ref bType);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		eRet = srcBuf.readInt64(ref llEndTime);
   
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		// 180 matches LENGTH_szTip. The array is regrown only when szTip is shorter than that,
		// such as after code outside these methods assigns a smaller one.
		int nCountOfszTip = 180;

		if (szTip.GetLength(0) < nCountOfszTip)
		{
			szTip = new byte[LENGTH_szTip];
		}
		// The 180 bytes are taken as they come, with no terminator or length check afterwards,
		// unlike unpack.
		eRet = srcBuf.readCString(ref szTip, nCountOfszTip);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		return eRet;
	}


	/// <summary>
	/// The text is assigned to buffer even when printing fails partway.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref visualBuf, indent, separator);

		buffer = visualBuf.getVisualBuf();

		return iRet;
	}


	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType eRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		// bType prints as two hex digits, so a value of 10 appears as 0x0a; llEndTime prints in
		// decimal and szTip as a string.
		eRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bType]", "0x{0:x2}", bType);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		eRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[llEndTime]", "{0:d}", llEndTime);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		eRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szTip]", szTip);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != eRet)
		{
			return eRet;
		}


		return eRet;
	}


	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		return getSizeInfo(srcBuf, ref sizeInfo);
	}

	/// <summary>
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}



}


}
