/*
 * Reads and writes one rank-cost record as TDR binary data and prints it as text. The record is an
 * int32 iID followed by exactly 11 ResTankRoleAttrUp entries, with no count on the wire. pack
 * writes that record and unpack reads it back, and each hands the clamped cutVer down to every
 * nested entry in index order. load reads the same layout as unpack but first disables endian
 * handling on the read buffer. Each byte[] overload validates the array, wraps it in a TDR buffer
 * and delegates to the buffer overload. Every step stops at the first error and returns it.
 */
using tsf4g_tdr_csharp;

namespace conf
{
public class ResTankRoleRankCostConf : tsf4g_csharp_interface, IPackable, IUnpackable
{
    /// <summary>
    /// Both versions are 1, so a cutVer of 0 or anything above CURRVERSION is clamped to 1 by pack,
    /// unpack and load before it is compared with BASEVERSION.
    /// </summary>
    public  static readonly uint BASEVERSION = 1;
    public  static readonly uint CURRVERSION = 1;
    public    int iID;
    /// <summary>
    /// Always 11 entries, handled in index order by every loop below.
    /// </summary>
    public   ResTankRoleAttrUp[] astRankUpCost;

    
    /// <summary>
    /// Allocates all 11 entries up front because pack, unpack, load and visualize index every slot,
    /// and only visualize checks for null.
    /// </summary>
    public ResTankRoleRankCostConf()
    {
        astRankUpCost = new ResTankRoleAttrUp[11];
        for( int i = 0; i < 11; ++i )
        {
            astRankUpCost[i] = new ResTankRoleAttrUp();
        }
    }

    
    /// <summary>
    /// There is nothing to initialise here, so it just reports success.
    /// </summary>
    public  TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Refuses a null or empty array, or a size larger than the array, before anything is written.
    /// </summary>
    public   TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

        // buffer and usedSize are updated only when packing succeeds, so after a failure usedSize
        // keeps the caller's old value.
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
 
        // Clamps the version, e.g. cutVer 0 becomes 1 and cutVer 7 becomes 1.
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
   
        
        if( cutVer < BASEVERSION )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
   
        
        iRet = destBuf.writeInt32( iID); 
        if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
        {
            return iRet;
        }
        // The first nested entry that fails stops the loop, and its error becomes the result.
        for( int i0 = 0; i0 < 11; ++i0 )
        {
            iRet = astRankUpCost[i0].pack(ref destBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
        }  // for( int i0 = 0; i0 < 11
         
        return iRet;
    }

    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        // usedSize is set even when unpack fails.
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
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
   
        
        iRet = srcBuf.readInt32( ref iID);
        if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
        {
            return iRet;
        }
        for( int i0 = 0; i0 < 11; ++i0 )
        {
            // Fills the existing entry objects in place and does not reallocate them, so the
            // constructor's allocation must still be there.
            iRet = astRankUpCost[i0].unpack(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
        }  // for( int i0 = 0; i0 < 11
         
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

    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // This is the only difference from unpack. After it, the steps match unpack, except that
        // nested entries are read with load.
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
   
        
        iRet = srcBuf.readInt32( ref iID);
        if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
        {
            return iRet;
        }
        for( int i0 = 0; i0 < 11; ++i0 )
        {
            iRet = astRankUpCost[i0].load(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
        }  // for( int i0 = 0; i0 < 11
         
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
        
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID); 
        if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
        {
            return iRet;
        }
            
        for( int i0 = 0; i0 < 11; ++i0 )
        {
            // A null entry is skipped and prints nothing, not even its index label.
            if( astRankUpCost[i0]==null)
            {
                continue;
            }
                
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astRankUpCost]", i0, true);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
                
            // A negative indent is passed down unchanged; otherwise nested fields go one level
            // deeper, e.g. indent 2 becomes 3.
            if (indent < 0)
            {
                iRet = astRankUpCost[i0].visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = astRankUpCost[i0].visualize(ref destBuf, indent+1, separator);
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
        if ( buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Reports that no size info is set for this type and leaves sizeInfo unchanged. The byte[]
    /// overload only adds its buffer checks before reaching this point.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
