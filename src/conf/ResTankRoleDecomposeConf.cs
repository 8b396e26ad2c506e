/*
 * Holds one decomposition config record and moves it between memory and a byte buffer through the
 * tsf4g TDR library. Each of pack, unpack and load has a byte-array overload that checks the
 * buffer, wraps it in a TdrWriteBuf or TdrReadBuf and calls the buffer overload. The buffer
 * overload handles the fields in one fixed order: iID, iStarDecomposeObjID, the five
 * StarDecomposeObjNum values, then the eleven nested ResTankRoleDecompose records, each given the
 * same buffer and version. The reading side must follow the writing side's order exactly, since
 * these fields are written with no names or markers between them. visualize renders the same
 * fields as text.
 */
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;
namespace conf
{
/**
 * @see ResTankRoleDecompose
**/
public class ResTankRoleDecomposeConf : tsf4g_csharp_interface, IPackable, IUnpackable
{
	/// <summary>
	/// BASEVERSION and CURRVERSION are both 1, so every cutVer passed to pack, unpack or load is
	/// normalised to 1 before any field is touched.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	public int iID;	//数据ID
	public int iStarDecomposeObjID;	//飞升分解物品ID
	/**
	 * 飞升分解物品数量
	**/
	public int[] StarDecomposeObjNum = new int[5]; 
	/**
	 * RANK1分解物品数目
	**/
	public ResTankRoleDecompose[] astRankDecomposeObj = new ResTankRoleDecompose[11]; 
	/// <summary>
	/// Fills all eleven astRankDecomposeObj slots so pack, unpack and load can call into each entry
	/// without a null check; StarDecomposeObjNum needs no such step because its int elements start
	/// at 0.
	/// </summary>
	public ResTankRoleDecomposeConf()
	{
		ResTankRoleDecompose tAstRankDecomposeObj;
		for (int i=0; i<11;i++)
		{
			tAstRankDecomposeObj = new ResTankRoleDecompose();
			astRankDecomposeObj[i] = tAstRankDecomposeObj; 
		}
	}
	public ErrorType construct()
	{
		return ErrorType.TDR_NO_ERROR;
	}
	/// <summary>
	/// On success the caller's buffer is reassigned from destBuf.getBeginPtr() and usedSize
	/// receives the used size; on any error neither ref is updated.
	/// </summary>
	public ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		
		ErrorType tRet = pack(ref destBuf, cutVer);
		
		if (ErrorType.TDR_NO_ERROR == tRet)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}

		return tRet;
	}
	public ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		ErrorType tRet = ErrorType.TDR_NO_ERROR;
		
		// A cutVer of 0 or above CURRVERSION means the current version: 0 becomes 1, 7 becomes 1
		// and 1 stays 1. Only a value below BASEVERSION is rejected.
		if ( 0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		} 
		
		// Compatible to all history version! 
		if (BASEVERSION > cutVer)
		{
			return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		} 
		
		// Pack member: 'iID'
		tRet = destBuf.writeInt32 (iID);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		// Pack member: 'iStarDecomposeObjID'
		tRet = destBuf.writeInt32 (iStarDecomposeObjID);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		// The literal bounds 5 and 11 require both arrays to keep at least that many entries. No
		// counts are written for them, so changing either bound changes the layout for writer and
		// reader alike.
		for (int i=0; i<5; i++)
		{
			// Pack member: 'StarDecomposeObjNum'
			tRet = destBuf.writeInt32 (StarDecomposeObjNum[i]);
		
			if (ErrorType.TDR_NO_ERROR != tRet)
			{
				return tRet;
			}
		}

		// Each nested record writes into the same destBuf with the already normalised cutVer, and
		// the first failing entry ends the pack with its code.
		for (int i=0; i<11; i++)
		{
			// Pack member: 'astRankDecomposeObj'
			TdrError.ErrorType iRet = astRankDecomposeObj[i].pack(ref destBuf, cutVer);
		
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}

		
		return tRet;
	}
	public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		
		ErrorType tRet = unpack(ref srcBuf, cutVer);
		
		// Unlike pack, this sets usedSize even when unpack fails, so the caller sees the used size
		// at the point of the error.
		usedSize = srcBuf.getUsedSize();

		return tRet;
	}
	public ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		ErrorType tRet = ErrorType.TDR_NO_ERROR;
		
		if ( 0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		} 
		
		// Compatible to all history version! 
		if (BASEVERSION > cutVer)
		{
			return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		} 
		
		// Unpack member: 'iID'
		tRet = srcBuf.readInt32 (ref iID);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		// Unpack member: 'iStarDecomposeObjID'
		tRet = srcBuf.readInt32 (ref iStarDecomposeObjID);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		for (int i=0; i<5; i++)
		{
			// Unpack member: 'StarDecomposeObjNum'
			tRet = srcBuf.readInt32 (ref StarDecomposeObjNum[i]);
		
			if (ErrorType.TDR_NO_ERROR != tRet)
			{
				return tRet;
			}
		}

		for (int i=0; i<11; i++)
		{
			// Unpack member: 'astRankDecomposeObj'
			TdrError.ErrorType iRet = astRankDecomposeObj[i].unpack(ref srcBuf, cutVer);
		
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}

		return tRet;
	}
	public ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		ErrorType tRet = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();

	    return tRet;
	}
	public ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// Reads the same layout as unpack but first calls srcBuf.disableEndian() and hands the
		// nested records to their load rather than unpack. A layout change has to be made in pack,
		// unpack and load together.
		srcBuf.disableEndian();
		ErrorType tRet = ErrorType.TDR_NO_ERROR;

		if ( 0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		} 
		
		// Compatible to all history version! 
		if (BASEVERSION > cutVer)
		{
			return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		} 
		
		// Unpack member: 'iID'
		tRet = srcBuf.readInt32 (ref iID);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		// Unpack member: 'iStarDecomposeObjID'
		tRet = srcBuf.readInt32 (ref iStarDecomposeObjID);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		for (int i=0; i<5; i++)
		{
			// Unpack member: 'StarDecomposeObjNum'
			tRet = srcBuf.readInt32 (ref StarDecomposeObjNum[i]);
		
			if (ErrorType.TDR_NO_ERROR != tRet)
			{
				return tRet;
			}
		}

		for (int i=0; i<11; i++)
		{
			// Unpack member: 'astRankDecomposeObj'
			TdrError.ErrorType iRet = astRankDecomposeObj[i].load(ref srcBuf, cutVer);
		
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}

		return tRet;
	}
	public ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();
		
		ErrorType tRet = visualize(ref destBuf, indent, separator);
		
		buffer = destBuf.getVisualBuf();

		return tRet;
	}
	public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		ErrorType tRet = ErrorType.TDR_NO_ERROR;
		
		// Loop Visual member: 'iID'
		tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
		    return tRet;   
        }
		
		// Loop Visual member: 'iStarDecomposeObjID'
		tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iStarDecomposeObjID]", "{0:d}", iStarDecomposeObjID);
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
		    return tRet;   
        }
		
		// Loop Visual member: 'StarDecomposeObjNum'
		tRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[StarDecomposeObjNum]", 5);
		// The array is printed as a header carrying its length 5, then each element in decimal,
		// then one separator.
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
		    return tRet;   
		}

		for (int i=0; i<5; i++)
		{
		// Loop Visual member: 'StarDecomposeObjNum'
		tRet = destBuf.sprintf ("{0:d}", StarDecomposeObjNum[i]);
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
		    return tRet;   
		}
		}

		// visual separator!
		tRet = destBuf.sprintf ("{0}", separator);
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
		    return tRet;   
        }
        
		for (int i=0; i<11; i++)
		{
		    // A null slot is skipped entirely, with no index header printed for it.
		    if (null == astRankDecomposeObj[i])
		    {
		        continue;
		    }
		
		tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astRankDecomposeObj]", i, true);

		if (ErrorType.TDR_NO_ERROR != tRet)
		{
		    return tRet;   
		}
			// A negative indent is passed to nested records unchanged (-1 stays -1), while 0 or
			// more grows by one level (2 becomes 3).
			if (0 > indent)
			{
				// Loop Visual member: 'astRankDecomposeObj'
				tRet = astRankDecomposeObj[i].visualize(ref destBuf, indent, separator);
			}
			else
			{
				// Loop Visual member: 'astRankDecomposeObj'
				tRet = astRankDecomposeObj[i].visualize(ref destBuf, indent + 1, separator);
			}
			if (ErrorType.TDR_NO_ERROR != tRet)
			{
				return tRet;
			}
		}
		return tRet;
	}
	public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo (srcBuf, ref sizeInfo);
	}
	/// <summary>
	/// Both getSizeInfo overloads end here, which always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
	/// leaves sizeInfo unchanged.
	/// </summary>
	public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
