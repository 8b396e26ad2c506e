/*
 * Reads and writes a table of up to 10 ResTankRoleRankCostConf records as TDR binary data, and
 * prints it as text. The table is an int32 count, iTotal, followed by the entries. pack and unpack
 * handle only the first iTotal entries and reject a count below 0 or above 10. load reads the
 * count and then always reads 10 entries, whatever the count says. visualize prints the count and
 * then the first iTotal entries. Each byte[] overload validates the array and delegates to the
 * matching buffer overload.
 */
using tsf4g_tdr_csharp;

namespace conf
{
public class ResTankRoleRankCostConfTab : tsf4g_csharp_interface, IPackable, IUnpackable
{
    public  static readonly uint BASEVERSION = 1;
    public  static readonly uint CURRVERSION = 1;
    /// <summary>
    /// Number of leading astData entries that pack, unpack and visualize act on. The accepted range
    /// is 0 to 10.
    /// </summary>
    public    int iTotal;
    /// <summary>
    /// Holds 10 slots by default. Entries past iTotal are kept in memory but are neither written
    /// nor read by pack and unpack.
    /// </summary>
    public   ResTankRoleRankCostConf[] astData;

    
    /// <summary>
    /// Preallocates all 10 entries so that load, which reads every slot, and pack, which reads the
    /// first iTotal, have objects to work on.
    /// </summary>
    public ResTankRoleRankCostConfTab()
    {
        astData = new ResTankRoleRankCostConf[10];
        for( int i = 0; i < 10; ++i )
        {
            astData[i] = new ResTankRoleRankCostConf();
        }
    }

    
    public  TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Refuses a null or empty array, or a size beyond its length. buffer and usedSize change only
    /// when packing succeeds.
    /// </summary>
    public   TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

        if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }

    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
 
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
   
        
        if( cutVer < BASEVERSION )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
   
        
        // The count goes out ahead of the entries, and unpack reads it back first to learn how
        // many entries follow.
        iRet = destBuf.writeInt32( iTotal); 
        if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
        {
            return iRet;
        }
        // Range checks on the count, e.g. iTotal -1 returns TDR_ERR_MINUS_REFER_VALUE and iTotal
        // 11 returns TDR_ERR_REFER_SURPASS_COUNT, in both cases before any entry is written.
        if( iTotal < 0 )
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }
        
        if( 10 < iTotal )
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        
        // Also refused when astData has been replaced by a shorter array, e.g. 4 slots with iTotal
        // 6.
        if (astData.Length < iTotal)
        {
            return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }
        
        // With iTotal 3, only astData[0], [1] and [2] are written, each with the same clamped
        // cutVer.
        for( int i0 = 0; i0 < iTotal; ++i0 )
        {
            iRet = astData[i0].pack(ref destBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
        }  // for( int i0 = 0; i0 < iTotal
         
        return iRet;
    }

    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        // usedSize is set even when unpack fails.
        TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
 
        // Clamps the version, e.g. cutVer 0 becomes 1 and cutVer 9 becomes 1.
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
   
        
        if( cutVer < BASEVERSION )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
   
        
        iRet = srcBuf.readInt32( ref iTotal);
        if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
        {
            return iRet;
        }
        // The same count limits as pack, checked before any entry is read.
        if( iTotal < 0 )
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }
        
        if( 10 < iTotal )
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        
        // Replaces astData only when it is shorter than the count read, e.g. a 2-slot array with
        // iTotal 5 becomes 5 fresh entries. Otherwise the existing objects are refilled, and slots
        // past iTotal keep whatever they already held.
        if( astData.Length < iTotal )
        {
            astData = new ResTankRoleRankCostConf[iTotal];
            for( int i = 0; i < iTotal; ++i )
            {
                astData[i] = new ResTankRoleRankCostConf();
            }
        }
        
        // Stops at the first entry that fails to unpack. Earlier entries keep their newly read
        // values.
        for( int i0 = 0; i0 < iTotal; ++i0 )
        {
            iRet = astData[i0].unpack(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
        }  // for( int i0 = 0; i0 < iTotal
         
        return iRet;
    }
    
    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Unlike unpack, load does not range-check iTotal. Its input is the count followed by a fixed
    /// block of 10 records.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // Endian handling is disabled on srcBuf before anything is read. Each nested load disables
        // it on the same buffer again.
        srcBuf.disableEndian();
        
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
 
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
   
        
        if( cutVer < BASEVERSION )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
   
        
        iRet = srcBuf.readInt32( ref iTotal);
        if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
        {
            return iRet;
        }
        // Makes sure at least 10 slots exist before the fixed 10-entry loop. An array shorter than
        // 10 is replaced by 10 fresh entries.
        if( astData.Length < 10 )
        {
            astData = new ResTankRoleRankCostConf[10];
            for( int i = 0; i < 10; ++i )
            {
                astData[i] = new ResTankRoleRankCostConf();
            }
        }
        
        for( int i0 = 0; i0 < 10; ++i0 )
        {
            iRet = astData[i0].load(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
        }  // for( int i0 = 0; i0 < 10
         
        return iRet;
    }

    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal); 
        if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
        {
            return iRet;
        }
        
        // The count is printed before it is checked, so an out-of-range iTotal still shows in the
        // output before the error is returned.
        if( iTotal < 0 )
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }
        
        if( 10 < iTotal )
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        
        // Shows only the first iTotal entries and skips null ones. Nested fields are indented one
        // level deeper unless indent is negative.
        for( int i0 = 0; i0 < iTotal; ++i0 )
        {
            if( astData[i0]==null)
            {
                continue;
            }
                
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i0, true);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
                
            if (indent < 0)
            {
                iRet = astData[i0].visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = astData[i0].visualize(ref destBuf, indent+1, separator);
            }
             
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
        }
            
        return iRet;
    }

    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        // Refuses an empty array or a size larger than the array. The buffer overload then reports
        // that no size info is set.
        if ( buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
