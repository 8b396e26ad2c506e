/*
 * Serializes a record of four numeric fields (an id, two byte-sized levels and a money amount) to
 * and from TDR buffers, and prints it as text. Each public entry point on a byte array checks the
 * array, wraps it in a TdrWriteBuf or TdrReadBuf and calls the overload that works on that buffer
 * object. pack writes the fields, and unpack and load read them back, always in declaration order.
 * Every step stops at the first non-success error code and returns it. The version constants are
 * both 1, so every accepted version gives the same layout.
 */
namespace cs{
public class DBEquip:tsf4g_csharp_interface,tsf4g_tdr_csharp.IPackable,tsf4g_tdr_csharp.IUnpackable
{
    /// <summary>
    /// The wire order is the declaration order: iID and iStCostMoney as Int32, and bStrengthLv and
    /// bStarLv as UInt8. pack, unpack and load must list the fields in the same sequence, or
    /// buffers that already exist will be read into the wrong fields.
    /// </summary>
    public int iID;
    public byte bStrengthLv;
    public byte bStarLv;
    public int iStCostMoney;

    /// <summary>
    /// BASEVERSION and CURRVERSION are both 1. The clamp in pack, unpack and load turns a cutVer of
    /// 0 or 1 into 1, and a larger cutVer such as 5 also becomes 1. No field here is version-gated,
    /// so every field is present for every cutVer.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// Reports success and changes no field, so a new DBEquip that is never read keeps the C#
    /// defaults of zero.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }
    /// <summary>
    /// Rejects a null or empty array, and rejects a size larger than the array, before wrapping the
    /// first size bytes. buffer and usedSize are reassigned only when packing succeeds, so on
    /// failure usedSize keeps the value the caller passed in.
    /// </summary>
    public  tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if( buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrWriteBuf destBuf  = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return iRet;
    }
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        // A cutVer of 0 or one above CURRVERSION means the current layout. After this step cutVer
        // is at least 1, and the BASEVERSION test compares against that value.
        if( 0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if( BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        // Each write returns at its first error. Fields written before the error stay in the
        // destination buffer.
        iRet = destBuf.writeInt32(iID);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = destBuf.writeUInt8(bStrengthLv);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = destBuf.writeUInt8(bStarLv);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = destBuf.writeInt32(iStCostMoney);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        return iRet;
    }
    /// <summary>
    /// Unlike the pack wrapper, this one sets usedSize from the reader after every call, even when
    /// unpacking fails part way.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if( buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }
    /// <summary>
    /// Reads the fields in the order pack writes them. If a read fails, the fields read before it
    /// keep their new values and the rest keep their old ones, so the object can be left partly
    /// updated.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        if( 0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if( BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = srcBuf.readInt32(ref iID);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bStrengthLv);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bStarLv);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iStCostMoney);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        return iRet;
    }
    /// <summary>
    /// Same checks and flow as the unpack wrapper, but it calls the load overload on the reader.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if( buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }
    /// <summary>
    /// Reads the same fields in the same order as unpack. The only difference is the disableEndian
    /// call on the reader before any read.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        if( 0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if( BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = srcBuf.readInt32(ref iID);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bStrengthLv);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bStarLv);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iStCostMoney);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        return iRet;
    }
    /// <summary>
    /// Renders into a new TdrVisualBuf and copies its text to buffer even when a field fails, so on
    /// error buffer holds whatever was printed before the failure.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer,int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        // Ints print in decimal and the two bytes print as two-digit hex. For example, a bStarLv
        // of 10 prints as 0x0a.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", new object[]{iID});
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bStrengthLv]", "0x{0:x2}", new object[]{bStrengthLv});
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bStarLv]", "0x{0:x2}", new object[]{bStarLv});
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iStCostMoney]", "{0:d}", new object[]{iStCostMoney});
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        return iRet;
    }
    /// <summary>
    /// After the length check, this hands off to the reader overload. That overload returns
    /// TDR_ERR_HAVE_NOT_SET_SIZEINFO on every call, so sizeInfo is never written.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if( 0==buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
