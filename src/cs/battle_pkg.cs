/*
 * Defines three battle message structures, each able to write its fields to a byte buffer (pack),
 * read them back (unpack or load) and render them as text (visualize). Every entry point that
 * takes a raw byte array first validates it. It then wraps the array in a TDR read or write buffer
 * and delegates to the overload that works on that wrapper. That overload walks the fields in a
 * fixed order and stops at the first error code other than TDR_NO_ERROR. A cut version decides
 * which fields take part: 0 or anything above CURRVERSION means the current version, and a field
 * guarded by a VERSION_ constant is skipped when writing, and set to 0 when reading, if the cut
 * version is below it. CSBattleBeginS holds a counted array of CSBuff entries and calls their
 * matching methods with the same buffer and cut version, so the entries' bytes sit between its
 * count and its last field.
 */
using System.Xml.Serialization;

namespace cs {
/// <summary>
/// Carries two 32-bit integers, a buff ID and a level. The level is part of the wire format only
/// from version 35, so at an older cut version only the ID is carried.
/// </summary>
public class CSBuff : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
	public CSBuff()
	{
	}

	/// <summary>
	/// Lowest and current supported cut versions. Every pack, unpack and load clamps its cut
	/// version against these two before touching any field.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 35;

	public int iBuffID;
	/// <summary>
	/// Cut version from which iLevel is written and read. It equals CURRVERSION, so only a request
	/// for the current version, or 0, includes the level.
	/// </summary>
	public static readonly uint VERSION_iLevel = 35;
	public int iLevel;

	/// <summary>
	/// Does no work and reports success; the fields keep the default values C# gives them.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	}

	/// <summary>
	/// Fails with TDR_ERR_INVALID_BUFFER_PARAMETER for a null or empty array or for a size larger
	/// than the array. buffer and usedSize are assigned only when packing succeeds; on an error
	/// both keep the caller's values even if some bytes were already written.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((buffer == null) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrWriteBuf auto_tdrbuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref auto_tdrbuf, cutVer);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
			// Takes the array back from the write buffer, which received it by ref, and reports
			// how many bytes the fields took.
			buffer = auto_tdrbuf.getBeginPtr();
			usedSize = auto_tdrbuf.getUsedSize();
		}

		return iRet;

	}

	/// <summary>
	/// Example: cutVer 0 becomes 35, so iBuffID and then iLevel are written. cutVer 20 stays 20,
	/// which is below VERSION_iLevel, so only iBuffID is written. The reader must use the same cut
	/// version, or the field boundaries shift.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		// Both 0 and any value above the current version mean that the current version is used.
		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// iBuffID is always first on the wire and is present at every cut version.
		iRet = destBuf.writeInt32(iBuffID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (VERSION_iLevel <= cutVer)
		{
			iRet = destBuf.writeInt32(iLevel);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}

		return iRet;
	}

	/// <summary>
	/// usedSize is set even when unpacking fails, so it shows how far reading got before the error.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((buffer == null) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf auto_tdrbuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref auto_tdrbuf, cutVer);
		usedSize = auto_tdrbuf.getUsedSize();
		return iRet;

	}

	/// <summary>
	/// Reads the fields in the same order that pack writes them, under the same version rules.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt32(ref iBuffID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (VERSION_iLevel <= cutVer)
		{
			iRet = srcBuf.readInt32(ref iLevel);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			// A field that is absent at this cut version is reset to 0, so no value from an
			// earlier read stays in the object.
			iLevel = 0;
		}

		return iRet;
	}

	/// <summary>
	/// Wraps the array in the same way as unpack but routes to load. usedSize is likewise set even
	/// when the result is an error.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((buffer == null) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf auto_tdrbuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref auto_tdrbuf, cutVer);
		usedSize = auto_tdrbuf.getUsedSize();
		return iRet;
	}

	/// <summary>
	/// Differs from unpack only in calling disableEndian on the read buffer before reading. The
	/// field order, the version rules and the setting of absent fields to 0 are the same.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		srcBuf.disableEndian();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt32(ref iBuffID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (VERSION_iLevel <= cutVer)
		{
			iRet = srcBuf.readInt32(ref iLevel);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			iLevel = 0;
		}

		return iRet;
	}

	/// <summary>
	/// Builds a fresh visual buffer, fills it, and returns its text in buffer even if printing
	/// stopped early with an error.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf auto_vbuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref auto_vbuf, indent, separator);
		buffer = auto_vbuf.getVisualBuf();
		return iRet;

	}

	/// <summary>
	/// Prints both fields whatever the cut version used to read them, so a level set to 0 by an
	/// old-version read shows as 0.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBuffID]", "{0:d}", iBuffID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLevel]", "{0:d}", iLevel);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	/// <summary>
	/// Checks the array's length against the requested size, then wraps the array and defers to the
	/// other overload.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf auto_tdrbuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		return getSizeInfo(auto_tdrbuf, ref sizeInfo);
	}

	/// <summary>
	/// Does not read the buffer; it always reports that no size information is defined for this
	/// type.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
};

/// <summary>
/// Holds a pass ID, a buff count, up to 32 CSBuff entries and a trailing factor value. They are
/// serialized in that order, with the entries placed inline between the count and the factor.
/// </summary>
public class CSBattleBeginS : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
	/// <summary>
	/// Preallocates the 32 entries that the format allows, so every slot up to the maximum count
	/// holds an object.
	/// </summary>
	public CSBattleBeginS()
	{
		astGetBuffList = new CSBuff[32];
		for (int i = 0; i < 32; i++)
		{
			astGetBuffList[i] = new CSBuff();
		}
	}

	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 35;

	public int iPassID;
	/// <summary>
	/// Number of leading astGetBuffList entries that pack, unpack and visualize process. pack and
	/// unpack accept only values from 0 to 32.
	/// </summary>
	public short nBuffCount;
	/// <summary>
	/// May be longer than nBuffCount. pack, unpack and visualize ignore slots past the count, but
	/// load reads all 32.
	/// </summary>
	public CSBuff[] astGetBuffList;
	public short nFactorValue;

	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((buffer == null) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrWriteBuf auto_tdrbuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref auto_tdrbuf, cutVer);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
			buffer = auto_tdrbuf.getBeginPtr();
			usedSize = auto_tdrbuf.getUsedSize();
		}

		return iRet;

	}

	/// <summary>
	/// Writes iPassID, then nBuffCount, then nBuffCount entries at the same cut version, then
	/// nFactorValue. Example: with a count of 3 at cut version 35, the ID, the count, three
	/// ID/level pairs and the factor are written; at cut version 20, each entry contributes only
	/// its ID.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = destBuf.writeInt32(iPassID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt16(nBuffCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// The count is range-checked after it has been written, so these errors leave the pass ID
		// and the count already in destBuf.
		if (0 > nBuffCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if (32 < nBuffCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// pack does not grow the list; a count above the list's length is reported as a conflict.
		if (astGetBuffList.Length < nBuffCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}
		for (int i = 0; i < nBuffCount; i++)
		{
			iRet = astGetBuffList[i].pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

		}

		iRet = destBuf.writeInt16(nFactorValue);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((buffer == null) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf auto_tdrbuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref auto_tdrbuf, cutVer);
		usedSize = auto_tdrbuf.getUsedSize();
		return iRet;

	}

	/// <summary>
	/// Reads the same sequence that pack writes and applies the same count limits, but grows the
	/// list on demand instead of failing.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt32(ref iPassID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt16(ref nBuffCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// A negative count, or one above 32, read from the stream stops the method before any
		// entry is read; nBuffCount keeps the bad value.
		if (0 > nBuffCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if (32 < nBuffCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// Replaces the list with exactly nBuffCount fresh entries only when the list is too short.
		// Otherwise the existing entries are reused, and those past the count keep their previous
		// contents.
		if (astGetBuffList.Length < nBuffCount)
		{
			astGetBuffList = new CSBuff[nBuffCount];
			for (int i = 0; i < nBuffCount; i++)
			{
				astGetBuffList[i] = new CSBuff();
			}
		}
		for (int i = 0; i < nBuffCount; i++)
		{
			iRet = astGetBuffList[i].unpack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

		}

		// nFactorValue follows the last counted entry, so a count that disagrees with the writer's
		// misaligns this read.
		iRet = srcBuf.readInt16(ref nFactorValue);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((buffer == null) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf auto_tdrbuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref auto_tdrbuf, cutVer);
		usedSize = auto_tdrbuf.getUsedSize();
		return iRet;
	}

	/// <summary>
	/// Unlike unpack, load does not range-check nBuffCount and always reads 32 entries, so the
	/// stream must hold all 32 slots whatever the count says.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		srcBuf.disableEndian();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt32(ref iPassID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt16(ref nBuffCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Makes sure 32 slots exist before the fixed-length read below.
		if (astGetBuffList.Length < 32)
		{
			astGetBuffList = new CSBuff[32];
			for (int i = 0; i < 32; i++)
			{
				astGetBuffList[i] = new CSBuff();
			}
		}
		// Each entry's load calls disableEndian again on the same read buffer before reading its
		// fields.
		for (int i = 0; i < 32; i++)
		{
			iRet = astGetBuffList[i].load(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

		}

		iRet = srcBuf.readInt16(ref nFactorValue);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf auto_vbuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref auto_vbuf, indent, separator);
		buffer = auto_vbuf.getVisualBuf();
		return iRet;

	}

	/// <summary>
	/// Prints the pass ID and the count, then each non-null entry among the first nBuffCount under
	/// an index header, then the factor.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPassID]", "{0:d}", iPassID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nBuffCount]", "{0:d}", nBuffCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Applies the same range rules as pack; an out-of-range count stops the output after the
		// count line.
		if (0 > nBuffCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if (32 < nBuffCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for (int i = 0; i < nBuffCount; i++)
		{
			// A null slot is skipped without printing its index header.
			if (null == astGetBuffList[i])
			{
				continue;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astGetBuffList]", i, true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// A negative indent is passed to the entries unchanged; otherwise the entries are
			// printed one level deeper.
			if (0 > indent)
			{
				iRet = astGetBuffList[i].visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = astGetBuffList[i].visualize(ref destBuf, indent + 1, separator);
			}

			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}

		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFactorValue]", "{0:d}", nFactorValue);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf auto_tdrbuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		return getSizeInfo(auto_tdrbuf, ref sizeInfo);
	}

	/// <summary>
	/// Always reports that no size information is set, without reading srcBuf.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
};

/// <summary>
/// Carries four unsigned 32-bit counters: total HP, remaining HP, total enemies and killed enemies.
/// The last three are part of the format only from version 79.
/// </summary>
public class NormalModeEndDataC : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
	public NormalModeEndDataC()
	{
	}

	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 79;

	public uint dwTotalHp;
	/// <summary>
	/// All three later fields share version 79, which equals CURRVERSION, so they are written or
	/// read together or not at all.
	/// </summary>
	public static readonly uint VERSION_dwLeftHp = 79;
	public uint dwLeftHp;
	public static readonly uint VERSION_dwTotalEnemy = 79;
	public uint dwTotalEnemy;
	public static readonly uint VERSION_dwKilledEnemy = 79;
	public uint dwKilledEnemy;

	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((buffer == null) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrWriteBuf auto_tdrbuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref auto_tdrbuf, cutVer);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
			buffer = auto_tdrbuf.getBeginPtr();
			usedSize = auto_tdrbuf.getUsedSize();
		}

		return iRet;

	}

	/// <summary>
	/// Example: cutVer 50 writes only dwTotalHp, while cutVer 0 or 79 writes all four fields in
	/// declaration order.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// dwTotalHp is present at every cut version and always comes first.
		iRet = destBuf.writeUInt32(dwTotalHp);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (VERSION_dwLeftHp <= cutVer)
		{
			iRet = destBuf.writeUInt32(dwLeftHp);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}

		if (VERSION_dwTotalEnemy <= cutVer)
		{
			iRet = destBuf.writeUInt32(dwTotalEnemy);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}

		if (VERSION_dwKilledEnemy <= cutVer)
		{
			iRet = destBuf.writeUInt32(dwKilledEnemy);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}

		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((buffer == null) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf auto_tdrbuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref auto_tdrbuf, cutVer);
		usedSize = auto_tdrbuf.getUsedSize();
		return iRet;

	}

	/// <summary>
	/// Fields above the cut version are set to 0 rather than left unchanged, which matches what
	/// pack omitted.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readUInt32(ref dwTotalHp);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (VERSION_dwLeftHp <= cutVer)
		{
			iRet = srcBuf.readUInt32(ref dwLeftHp);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			dwLeftHp = 0;
		}

		if (VERSION_dwTotalEnemy <= cutVer)
		{
			iRet = srcBuf.readUInt32(ref dwTotalEnemy);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			dwTotalEnemy = 0;
		}

		if (VERSION_dwKilledEnemy <= cutVer)
		{
			iRet = srcBuf.readUInt32(ref dwKilledEnemy);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			dwKilledEnemy = 0;
		}

		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((buffer == null) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf auto_tdrbuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref auto_tdrbuf, cutVer);
		usedSize = auto_tdrbuf.getUsedSize();
		return iRet;
	}

	/// <summary>
	/// Same as unpack, except that disableEndian is called on the read buffer first.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		srcBuf.disableEndian();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readUInt32(ref dwTotalHp);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (VERSION_dwLeftHp <= cutVer)
		{
			iRet = srcBuf.readUInt32(ref dwLeftHp);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			dwLeftHp = 0;
		}

		if (VERSION_dwTotalEnemy <= cutVer)
		{
			iRet = srcBuf.readUInt32(ref dwTotalEnemy);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			dwTotalEnemy = 0;
		}

		if (VERSION_dwKilledEnemy <= cutVer)
		{
			iRet = srcBuf.readUInt32(ref dwKilledEnemy);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		else
		{
			dwKilledEnemy = 0;
		}

		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf auto_vbuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref auto_vbuf, indent, separator);
		buffer = auto_vbuf.getVisualBuf();
		return iRet;

	}

	/// <summary>
	/// Prints all four counters whatever cut version filled them, so fields set to 0 by an
	/// old-version read show as 0.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwTotalHp]", "{0:d}", dwTotalHp);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwLeftHp]", "{0:d}", dwLeftHp);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwTotalEnemy]", "{0:d}", dwTotalEnemy);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwKilledEnemy]", "{0:d}", dwKilledEnemy);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	/// <summary>
	/// The array length and size check runs first, so an invalid buffer returns
	/// TDR_ERR_INVALID_BUFFER_PARAMETER instead of the size-information error.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf auto_tdrbuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		return getSizeInfo(auto_tdrbuf, ref sizeInfo);
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
};

}
