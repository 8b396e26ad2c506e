/*
 * Serializes a record of two signed bytes, chOperation and chBlessType, followed by a CSBlessReq
 * body whose layout is chosen by chOperation. The byte-array overloads of pack, unpack and load
 * wrap the array in a TdrWriteBuf or TdrReadBuf and call the buffer overloads. Those clamp the cut
 * version, handle the two bytes in order and then pass chOperation to stData as the selector.
 * CSBlessReq.select returns null for every selector, so the body is always the single byte chRes
 * and a packed record is 3 bytes.
 */
using tsf4g_tdr_csharp;
namespace cs
{
public class CSBlessC : tsf4g_csharp_interface, IPackable, IUnpackable
{
    /// <summary>
    /// Oldest and newest layout versions. With both at 1, every cutVer given to pack, unpack or
    /// load ends up as 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// Written first and reused as the selector for stData, so changing it changes which body
    /// layout pack and unpack use.
    /// </summary>
    public sbyte    chOperation;
    public sbyte    chBlessType;
    /// <summary>
    /// Created in the constructor so the pack, unpack, load and visualize calls on stData always
    /// find an instance.
    /// </summary>
    public CSBlessReq    stData = null;
    public CSBlessC()
    {
        stData = new CSBlessReq();
    }

    /// <summary>
    /// Reports success without resetting any field; values stay as they were.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Rejects a null or empty array, or a size larger than the array, before any byte is written.
    /// buffer and usedSize are replaced only on success; a failed pack leaves both as they were.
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

        // Clamps the cut version: 0 or anything above CURRVERSION becomes CURRVERSION, e.g. 0 -> 1
        // and 7 -> 1. The too-small test then compares BASEVERSION with the clamped value.
        if((0==cutVer)||(CURRVERSION<cutVer))
            cutVer = CURRVERSION; 
        if(BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

        iRet = destBuf.writeInt8(this.chOperation);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        iRet = destBuf.writeInt8(this.chBlessType);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;
 
        // The body has no tag of its own; its layout follows chOperation. Widening the sbyte to
        // long keeps the sign, so a byte of 0xFF gives selector -1.
        long stData_selector = this.chOperation;
        iRet = this.stData.pack(stData_selector, ref destBuf, cutVer);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        return iRet;
    }

    /// <summary>
    /// usedSize is set even when unpacking fails, so it shows how far reading got before the error.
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

        // chOperation must be read before stData, because the body's selector comes from it.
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
        // Calls disableEndian on the reader before any field. This call is the only step in which
        // load differs from unpack.
        srcBuf.disableEndian();

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if((0==cutVer)||(CURRVERSION<cutVer))
            cutVer = CURRVERSION; 
        if(BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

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
        // A negative indent is passed down unchanged. A non-negative one is raised by one, so
        // stData's fields print one level below their label.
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
    /// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, so no size is
    /// read from the buffer.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

}
}
