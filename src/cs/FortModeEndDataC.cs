/*
 * Holds the result of a fort-mode battle and converts it to and from TDR buffers, gated by cut
 * version. pack and unpack write and read the fields in one fixed order: progress, then the
 * dead-tank count and that many IDs, then the nested enemy data, then six selected tank IDs.
 * Fields added in later versions are skipped when the cut version is below their VERSION_
 * constant. load reads the same order but always takes all fifteen ID slots. visualize prints
 * every field whatever the version. The nested FortEnemyData receives the same, already-clamped
 * cut version at each step.
 */
using System;
using tsf4g_tdr_csharp;
namespace cs
{
/// <summary>
/// Instances are reused through BattleEndDataC.select, so a later unpack or load overwrites the
/// previous values in place.
/// </summary>
public class FortModeEndDataC: tsf4g_csharp_interface,IPackable,IUnpackable
{
	public uint dwProgress;
	/// <summary>
	/// Number of leading DieTankID entries that are meaningful. pack, unpack and visualize accept
	/// only 0 to 15 and reject any other value with an error.
	/// </summary>
	public int iDieTankNum;
	public int[] DieTankID;
	public FortEnemyData stEnemyData;
	public ushort[] SelectTanIDList;

 	/// <summary>
 	/// Allocates the fixed-capacity arrays and the nested enemy data, because the serializers index
 	/// and dereference them without checking for null.
 	/// </summary>
 	public FortModeEndDataC ()
	{
		DieTankID = new int[15];
		stEnemyData = new FortEnemyData();
		SelectTanIDList = new ushort[6];
	}
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 67;
	/// <summary>
	/// Fields whose VERSION_ value is above the effective cut version are neither written nor read.
	/// Example: at cut version 48 the count and IDs are present, but SelectTanIDList is not.
	/// </summary>
	public static readonly uint VERSION_iDieTankNum =  48 ;
	public static readonly uint VERSION_DieTankID =  48 ;
	public static readonly uint VERSION_SelectTanIDList =  49 ;
 	/// <summary>
 	/// Does nothing and leaves every field at its current value.
 	/// </summary>
 	public TdrError.ErrorType construct()
	{
	    return TdrError.ErrorType.TDR_NO_ERROR;
	}
	
	public  TdrError.ErrorType pack(ref  byte[] buffer, int size, ref int usedSize, uint cutVer)     
    {   
        // Also rejects a null buffer. buffer and usedSize are written back only on success.
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
        TdrError.ErrorType ret = pack(ref destBuf, cutVer);
        if (ret == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }    
        return ret;
    }

    public  TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)  
    {   
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		
        if( cutVer == 0 || CURRVERSION < cutVer )
        {
            cutVer = CURRVERSION;
        }
        
        if (BASEVERSION > cutVer) 
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }


        // dwProgress has no version gate and is always the first value in the stream.
        ret = destBuf.writeUInt32(dwProgress);

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
        	return ret;        	
        }

        if (VERSION_iDieTankNum <= cutVer)
        {
			ret = destBuf.writeInt32(iDieTankNum);

	        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	        	return ret;        	
	        }			
        }

        if (VERSION_DieTankID <= cutVer)
        {
			// The count is checked here and not at the point where it is written. A count outside
			// 0..15 can therefore abort after the progress value and the count have already gone
			// into the buffer.
			if (0 > iDieTankNum)
	        {
	        	return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	        }

	        if (15 < iDieTankNum)
	        {
	        	return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	        }

	        // A count larger than the array is treated as an error when packing, whereas unpack
	        // grows the array in that case.
	        if (DieTankID.Length < iDieTankNum)
	        {
	        	return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
	        }
			// Only the first iDieTankNum entries are written. Example: a count of 3 writes
			// DieTankID[0] to DieTankID[2] and omits the remaining twelve slots.
			for (int i0 = 0; i0 <iDieTankNum; ++i0)
			{
		        ret=destBuf.writeInt32(DieTankID[i0]);

		        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		        {
		        	return ret;
		        }
			}
        }

        ret = stEnemyData.pack(ref destBuf, cutVer);

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
        	return ret;        	
        }

        if (VERSION_SelectTanIDList <= cutVer)
        {
			// Always exactly six values, with no count field in front of them.
			for (int i0 = 0; i0 < 6; ++i0)
			{
		        ret=destBuf.writeUInt16(SelectTanIDList[i0]);

		        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		        {
		        	return ret;
		        }
			}
        }
        return ret;
    }
    
    
    public  TdrError.ErrorType unpack(ref  byte[] buffer, int size, ref int usedSize, uint cutVer)      
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
        // usedSize is set whether or not unpacking succeeded.
        usedSize = srcBuf.getUsedSize();
        return ret;
    }
    
    public  TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
	    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

        if( cutVer == 0 || CURRVERSION < cutVer )
        {
            cutVer = CURRVERSION;
        }
        
		if (BASEVERSION > cutVer) 
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        ret = srcBuf.readUInt32(ref dwProgress);

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
        	return ret;        	
        }

        if (VERSION_iDieTankNum <= cutVer)
        {
			ret = srcBuf.readInt32(ref iDieTankNum);

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }
        else
        {
            // Below version 48 the stream holds no count, so it is reset to 0 and no IDs are read
            // for this record.
            iDieTankNum = 0;
        }

        if (VERSION_DieTankID <= cutVer)
        {
			if (0 > iDieTankNum)
	        {
	        	return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	        }

	        if (15 < iDieTankNum)
	        {
	        	return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	        }

	        // The array is replaced only when it is too small and never shrunk. Slots past the
	        // count keep values from earlier use.
	        if (DieTankID.Length < iDieTankNum)
	        {
	        	DieTankID = new int[iDieTankNum];
	        }

			for (int i0 = 0; i0 < iDieTankNum; ++i0)
			{
		        ret=srcBuf.readInt32(ref DieTankID[i0]);

		        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		        {
		        	return ret;
		        }
			}
        }
        else
        {
			// With iDieTankNum forced to 0 just above, these checks pass whenever this branch is
			// reached.
			if (0 > iDieTankNum)
	        {
	        	return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	        }

	        if (15 < iDieTankNum)
	        {
	        	return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	        }
        }

        ret = stEnemyData.unpack(ref srcBuf, cutVer);

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
        	return ret;        	
        }

        if (VERSION_SelectTanIDList <= cutVer)
        {
			for (int i0 = 0; i0 < 6; ++i0)
			{
		        ret=srcBuf.readUInt16(ref SelectTanIDList[i0]);

		        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		        {
		        	return ret;
		        }
			}
        }
        return ret;
	}
    
    public  TdrError.ErrorType load(ref  byte[] buffer, int size, ref int usedSize, uint cutVer)     
    {   
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }   
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return ret;
    }

    public  TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)    
    {
    	// The endian setting is applied to the shared reader before the version checks, so it also
    	// covers stEnemyData.load further down.
    	srcBuf.disableEndian();
    	       
	    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

        if( cutVer == 0 || CURRVERSION < cutVer )
        {
            cutVer = CURRVERSION;
        }
        
		if (BASEVERSION > cutVer) 
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        ret = srcBuf.readUInt32(ref dwProgress);

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
        	return ret;        	
        }

        if (VERSION_iDieTankNum <= cutVer)
        {
			ret = srcBuf.readInt32(ref iDieTankNum);

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }
        else
        {
            iDieTankNum = 0;
        }

        // Unlike unpack, this reads all fifteen slots whatever iDieTankNum says and performs no
        // range check on the count. Data written by pack, which writes only iDieTankNum IDs,
        // therefore does not line up with this layout.
        if (VERSION_DieTankID <= cutVer)
        {
	        if (DieTankID.Length < 15)
	        {
	        	DieTankID = new int[15];
	        }

			for (int i1 = 0; i1 < 15; ++i1)
			{
		        ret=srcBuf.readInt32(ref DieTankID[i1]);

		        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		        {
		        	return ret;
		        }
			}
        }

        // stEnemyData.load reads from where the ID block ends, so the fixed fifteen-entry size
        // above determines its starting position.
        ret = stEnemyData.load(ref srcBuf, cutVer);

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
        	return ret;        	
        }

        if (VERSION_SelectTanIDList <= cutVer)
        {
			for (int i1 = 0; i1 < 6; ++i1)
			{
		        ret=srcBuf.readUInt16(ref SelectTanIDList[i1]);

		        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		        {
		        	return ret;
		        }
			}
        }
        return ret;
    }
    

    public TdrError.ErrorType visualize(ref string buffer,int indent, char separator)    
    {   
        TdrVisualBuf rbuf = new TdrVisualBuf();

        TdrError.ErrorType ret = visualize(ref rbuf, indent, separator);

        buffer = rbuf.getVisualBuf();
        
        return ret;
    }
    
    /// <summary>
    /// Prints every field, including those that a low cut version would leave out of the binary
    /// form. An out-of-range count stops output right after the count has been printed.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
	    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwProgress]", "{0:d}", dwProgress);

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
			return ret;        	
        }

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDieTankNum]", "{0:d}", iDieTankNum);

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
			return ret;        	
        }

        if (0 > iDieTankNum)
        {
        	return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (15 < iDieTankNum)
        {
        	return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // The array header is given the live count, so only the meaningful IDs are listed,
        // followed by a separator.
        ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[DieTankID]", iDieTankNum);

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
			return ret;        	
        }
		
		for (int i0 = 0; i0 < iDieTankNum; ++i0)
		{
	        ret = destBuf.sprintf("{0:d}",DieTankID[i0]);

	        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	        	return ret;
	        }
		}

        ret = destBuf.sprintf("{0}", separator);

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
        	return ret;
        }

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stEnemyData]", true);

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
			return ret;        	
        }

        // A negative indent is passed through unchanged to the nested data, while a non-negative
        // one is increased by one so its fields appear one level deeper.
        if (0 > indent)
        {
        	ret = stEnemyData.visualize(ref destBuf, indent, separator);
        }
        else
        {
        	ret = stEnemyData.visualize(ref destBuf,indent+1, separator);
        }

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
        	return ret;
        }

        // The header uses the fixed length 6, since this list has no count field.
        ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[SelectTanIDList]", 6);

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
			return ret;        	
        }
		
		for (int i0 = 0; i0 < 6; ++i0)
		{
	        ret = destBuf.sprintf("{0:d}",SelectTanIDList[i0]);

	        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	        	return ret;
	        }
		}

        ret = destBuf.sprintf("{0}", separator);

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
        	return ret;
        }
        return ret;
    }
    
	/// <summary>
	/// Checks the buffer arguments first, so an empty or undersized array reports
	/// TDR_ERR_INVALID_BUFFER_PARAMETER instead of the result of the overload below.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(srcBuf, ref sizeInfo);
	}

	/// <summary>
	/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, without reading srcBuf.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
        
}
}
