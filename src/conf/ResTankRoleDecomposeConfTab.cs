/*
 * Holds a table of up to 500 ResTankRoleDecomposeConf records, of which the first iTotal are in
 * use, and serialises it with the same TDR pattern as its element type. pack and unpack write or
 * read iTotal followed by only that many records, checking that the count lies between 0 and 500.
 * load instead reads iTotal and then all 500 records regardless of the count, so it expects a full
 * fixed-size table. visualize prints the count and then the used records, each one indent level
 * deeper.
 */
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;
namespace conf
{
/**
 * @see ResTankRoleDecomposeConf
**/
public class ResTankRoleDecomposeConfTab : tsf4g_csharp_interface, IPackable, IUnpackable
{
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	/// <summary>
	/// Number of leading astData entries in use; pack, unpack and visualize reject values outside 0
	/// to 500, but load stores whatever it reads.
	/// </summary>
	public int iTotal;	// [0, 500] 
	public ResTankRoleDecomposeConf[] astData = new ResTankRoleDecomposeConf[500]; 
	/// <summary>
	/// Preallocates all 500 records so any in-range iTotal can be packed or unpacked without
	/// allocating, and load finds 500 slots ready.
	/// </summary>
	public ResTankRoleDecomposeConfTab()
	{
		ResTankRoleDecomposeConf tAstData;
		for (int i=0; i<500;i++)
		{
			tAstData = new ResTankRoleDecomposeConf();
			astData[i] = tAstData; 
		}
	}
	public ErrorType construct()
	{
		return ErrorType.TDR_NO_ERROR;
	}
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
		
		if ( 0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		} 
		
		// Compatible to all history version! 
		if (BASEVERSION > cutVer)
		{
			return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		} 
		
		// Pack member: 'iTotal'
		tRet = destBuf.writeInt32 (iTotal);
		
		// iTotal is already in destBuf when the range checks below run, so a rejected count is
		// still written before the error is returned.
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}
		// iTotal
		if (0 > iTotal)
		{
			return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}  
		
		if (500 < iTotal)
		{
			return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		} 
		
		// Guards against astData having been replaced by a shorter array: iTotal 20 with a
		// 10-element astData fails here instead of indexing past the end.
		if (astData.Length < iTotal)
		{
			return ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		} 

		// Only the first iTotal records are written. With iTotal 3, the output is the count
		// followed by records 0, 1 and 2, and slots 3 to 499 are ignored.
		for (int i=0; i<iTotal; i++)
		{
			// Pack member: 'astData'
			TdrError.ErrorType iRet = astData[i].pack(ref destBuf, cutVer);
		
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
		
		// Unpack member: 'iTotal'
		tRet = srcBuf.readInt32 (ref iTotal);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}
		// iTotal
		if (0 > iTotal)
		{
			return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}  
		
		if (500 < iTotal)
		{
			return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		} 
		
		// A too-short array is replaced by one of exactly iTotal fresh records, so 20 slots
		// replace 10 and the old entries are dropped. An array that is long enough is reused as
		// is.
		if (astData.Length < iTotal)
		{
			astData = new ResTankRoleDecomposeConf[iTotal];
			for (int i=0;i<iTotal;i++)
			{
				astData[i] = new ResTankRoleDecomposeConf();
			}	
		} 

		// Entries from iTotal onward are not touched, so after reading a smaller table they keep
		// values from any earlier read.
		for (int i=0; i<iTotal; i++)
		{
			// Unpack member: 'astData'
			TdrError.ErrorType iRet = astData[i].unpack(ref srcBuf, cutVer);
		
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
		
		// Unpack member: 'iTotal'
		tRet = srcBuf.readInt32 (ref iTotal);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		// load does not range-check iTotal. It only makes sure 500 slots exist, because the loop
		// below always reads 500 records; even with iTotal 3 it consumes 500 records from srcBuf.
		if (astData.Length < 500)
		{
			astData = new ResTankRoleDecomposeConf[500];
			for (int i=0;i<500;i++)
			{
				astData[i] = new ResTankRoleDecomposeConf();
			}	
		} 

		for (int i=0; i<500; i++)
		{
			// Unpack member: 'astData'
			TdrError.ErrorType iRet = astData[i].load(ref srcBuf, cutVer);
		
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
		
		// Loop Visual member: 'iTotal'
		tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
		    return tRet;   
        }

		// These checks run after iTotal is printed, so an out-of-range count appears in the output
		// before the error is returned.
		if (0 > iTotal)
		{
			return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}  
		
		if (500 < iTotal)
		{
			return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		} 
        
		for (int i=0; i<iTotal; i++)
		{
		    if (null == astData[i])
		    {
		        continue;
		    }
		
		tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);

		if (ErrorType.TDR_NO_ERROR != tRet)
		{
		    return tRet;   
		}
			if (0 > indent)
			{
				// Loop Visual member: 'astData'
				tRet = astData[i].visualize(ref destBuf, indent, separator);
			}
			else
			{
				// Loop Visual member: 'astData'
				tRet = astData[i].visualize(ref destBuf, indent + 1, separator);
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
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without writing sizeInfo.
	/// </summary>
	public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
