/*
 * Reads and writes one star record as TDR binary data and prints it as text. The record is an
 * int32 iID followed by exactly 37 int32 values in Attr, 38 int32 values in all, with no count on
 * the wire. pack writes them in order, and unpack and load read them back into the existing array.
 * load differs from unpack only in disabling endian handling on the read buffer first. Each byte[]
 * overload validates the array and delegates to the buffer overload, and every step returns the
 * first error it meets.
 */
using tsf4g_tdr_csharp;

namespace conf
{
public class ResTankRoleStarConf : tsf4g_csharp_interface, IPackable, IUnpackable
{
    /// <summary>
    /// Both versions are 1, so any cutVer of 0 or above 1 is clamped to 1 before the BASEVERSION
    /// check.
    /// </summary>
    public  static readonly uint BASEVERSION = 1;
    public  static readonly uint CURRVERSION = 1;
    public    int iID;
    /// <summary>
    /// Fixed at 37 values. Every loop below indexes all 37, so a replacement array must have at
    /// least 37 elements.
    /// </summary>
    public   int[] Attr;

    
    public ResTankRoleStarConf()
    {
        // All 37 values start at 0 until unpack or load fills them.
        Attr = new int[37];
    }

    
    public  TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Refuses a null or empty array, or a size beyond its length. buffer and usedSize are updated
    /// only after a successful pack.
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
 
        // Clamps the version, e.g. cutVer 0 becomes 1 and cutVer 4 becomes 1.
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
        // Writes Attr[0] through Attr[36] straight after iID, stopping at the first write that
        // fails.
        for( int i0 = 0; i0 < 37; ++i0 )
        {
            iRet = destBuf.writeInt32( Attr[i0]); 
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
        }  // for( int i0 = 0; i0 < 37
         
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
        for( int i0 = 0; i0 < 37; ++i0 )
        {
            // Reads straight into the existing elements, so Attr is never reallocated here.
            iRet = srcBuf.readInt32( ref Attr[i0]);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
        }  // for( int i0 = 0; i0 < 37
         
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
        // This is the only difference from unpack; after it, the same 38 int32 values are read in
        // the same order.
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
        for( int i0 = 0; i0 < 37; ++i0 )
        {
            iRet = srcBuf.readInt32( ref Attr[i0]);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
        }  // for( int i0 = 0; i0 < 37
         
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
 
        // printArray labels the array with its length, 37, and then each value is appended with
        // sprintf.
        iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[Attr]", 37);
        if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
        {
            return iRet;
        }
        for( int i0 = 0; i0 < 37; ++i0 )
        {
            iRet = destBuf.sprintf("{0:d}", Attr[i0]);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
        }  // for( int i0 = 0; i0 < 37
         
        // A single separator closes the whole array rather than following each value.
        iRet = destBuf.sprintf("{0}", separator);
        if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
        {
            return iRet;
        }
            
        return iRet;
    }
    /// <summary>
    /// Refuses an empty array or a size larger than the array before building the read buffer.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if ( buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        // Reports that no size info is set for this type and leaves sizeInfo unchanged.
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
