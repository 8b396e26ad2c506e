/*
 * Serializes a response record: a 16-bit signed nEno, the signed bytes chOperation and
 * chBlessType, then a CSBlessRes body chosen by chOperation. The byte-array overloads of pack,
 * unpack and load wrap the array in a TdrWriteBuf or TdrReadBuf and call the buffer overloads.
 * Those clamp the cut version, handle the three scalars in order and then pass chOperation to
 * stData as the selector. With chOperation 1, 2 or 3 a body member follows. With any other value
 * the record ends after the 4 bytes of scalars.
 */
using tsf4g_tdr_csharp;
namespace cs
{
public class CSBlessS : tsf4g_csharp_interface, IPackable, IUnpackable
{
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// First field on the wire, taking 2 bytes. visualize prints it in decimal, while the byte
    /// fields print in hex.
    /// </summary>
    public short    nEno;
    /// <summary>
    /// Selector for stData: 1 picks stInfo, 2 stBless and 3 stRefresh; any other value gives no
    /// body.
    /// </summary>
    public sbyte    chOperation;
    public sbyte    chBlessType;
    /// <summary>
    /// Created in the constructor, so every stData call finds an instance. Its union members are
    /// made on demand by CSBlessRes.select.
    /// </summary>
    public CSBlessRes    stData = null;
    public CSBlessS()
    {
        stData = new CSBlessRes();
    }

    /// <summary>
    /// Reports success without touching nEno, the byte fields or stData.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Rejects a null or empty array, or a size above its length. buffer and usedSize change only
    /// when packing succeeds.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        TdrWriteBuf destBuf = null;
        if( (buffer == null) ||(buffer.GetLength(0) == 0)||(size > buffer.GetLength(0)) )
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

        destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);

        if(iRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // 0 or anything above CURRVERSION becomes CURRVERSION before the too-small test, e.g. 0 ->
        // 1 and 9 -> 1.
        if((0==cutVer)||(CURRVERSION<cutVer))
            cutVer = CURRVERSION; 
        if(BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

        iRet = destBuf.writeInt16(this.nEno);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        iRet = destBuf.writeInt8(this.chOperation);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        iRet = destBuf.writeInt8(this.chBlessType);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;
 
        // Body selection uses chOperation, not chBlessType. The sbyte widens with its sign, so a
        // byte of 0x80 yields -128, which selects no member.
        long stData_selector = this.chOperation;
        iRet = this.stData.pack(stData_selector, ref destBuf, cutVer);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        return iRet;
    }

    /// <summary>
    /// usedSize is set even on failure, reporting how many bytes were consumed before reading
    /// stopped.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        TdrReadBuf srcBuf = null;
        if( (buffer == null) ||(buffer.GetLength(0) == 0)||(size > buffer.GetLength(0)) )
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

        srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if((0==cutVer)||(CURRVERSION<cutVer))
            cutVer = CURRVERSION; 
        if(BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

        // Order must match pack: nEno, chOperation, chBlessType, then the body, since the selector
        // has to be read before stData.
        iRet = srcBuf.readInt16(ref this.nEno);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        iRet = srcBuf.readInt8(ref this.chOperation);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        iRet = srcBuf.readInt8(ref this.chBlessType);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;
 
        long stData_selector = this.chOperation;
        iRet = this.stData.unpack(stData_selector, ref srcBuf, cutVer);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        return iRet;
    }

    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        TdrReadBuf srcBuf = null;
        if( (buffer == null) ||(buffer.GetLength(0) == 0)||(size > buffer.GetLength(0)) )
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

        srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // Calls disableEndian on the reader before any field. This is the only step in which load
        // differs from unpack.
        srcBuf.disableEndian();

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if((0==cutVer)||(CURRVERSION<cutVer))
            cutVer = CURRVERSION; 
        if(BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

        iRet = srcBuf.readInt16(ref this.nEno);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        iRet = srcBuf.readInt8(ref this.chOperation);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        iRet = srcBuf.readInt8(ref this.chBlessType);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;
 
        long stData_selector = this.chOperation;
        iRet = this.stData.load(stData_selector, ref srcBuf, cutVer);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        return iRet;
    }

    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();

        return iRet;
    }

    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // Formats nEno in signed decimal, e.g. 300 prints as 300, unlike the byte fields below,
        // which use two hex digits.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nEno]", "{0:d}", this.nEno);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOperation]", "0x{0:x2}", this.chOperation);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chBlessType]", "0x{0:x2}", this.chBlessType);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stData]", true);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;
        long stData_selector = this.chOperation;
        // A negative indent is passed on unchanged. Otherwise the body's fields print one level
        // below the [stData] label.
        if(0 > indent)
            iRet = this.stData.visualize(stData_selector, ref destBuf, indent, separator);
        else
            iRet = this.stData.visualize(stData_selector, ref destBuf, indent+1, separator);

        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        return iRet;
    }


    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if( (buffer.GetLength(0) == 0)||(size > buffer.GetLength(0)) )
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return this.getSizeInfo(srcBuf, ref sizeInfo);
    }
    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without setting sizeInfo, so callers cannot
    /// learn the record size from here.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

}
}
