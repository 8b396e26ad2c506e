/*
 * Serializes the request body carried inside CSBlessC, choosing its layout by a selector passed in
 * by the enclosing record rather than stored here. Each operation first asks select for a union
 * member. select returns null for every selector, so pack, unpack, load, visualize and construct
 * all fall through to the single signed byte chRes. The byte-array overloads build a TdrWriteBuf
 * or TdrReadBuf and call the buffer overloads, which clamp the cut version before touching any
 * data.
 */
using tsf4g_tdr_csharp;
namespace cs
{
/// <summary>
/// Has no version or tag field of its own, so it can only be decoded with the selector the caller
/// supplies.
/// </summary>
public class CSBlessReq
{
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    public sbyte    chRes;
    public CSBlessReq()
    {

    }

    /// <summary>
    /// Returns null for any selector, e.g. 0, 1 or -1. The union branch in every other method is
    /// therefore skipped, and chRes is the whole body.
    /// </summary>
    public tsf4g_csharp_interface select(long selector)
    {
        return null;
    }

    /// <summary>
    /// Because select yields null, this resets chRes to 0 on every call and reports success.
    /// </summary>
    public TdrError.ErrorType construct(long selector)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface cur_union = null;
        cur_union = this.select(selector);
        if(cur_union != null)
            return cur_union.construct();

        this.chRes = 0;
        return iRet;
    }

    /// <summary>
    /// Rejects an empty array or a size beyond its length. On success it replaces buffer with the
    /// writer's start and sets usedSize; on failure it leaves both alone.
    /// </summary>
    public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        TdrWriteBuf destBuf = null;
        if((buffer.GetLength(0) == 0)||(size > buffer.GetLength(0)))
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

        destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.pack(selector, ref destBuf, cutVer);

        if(iRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }
    public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)
    {
        // 0 or any value above CURRVERSION becomes CURRVERSION, e.g. 3 -> 1.
        if((0==cutVer)||(CURRVERSION<cutVer))
            cutVer = CURRVERSION; 
        if(BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface cur_union = null;
        cur_union = this.select(selector);
        if(cur_union != null)
            return cur_union.pack(ref destBuf, cutVer);

        // Reached for every selector, so the packed body is always one byte.
        iRet = destBuf.writeInt8(this.chRes);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;
        
        return iRet;
    }

    public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        TdrReadBuf srcBuf = null;
        if( (buffer.GetLength(0) == 0)||(size > buffer.GetLength(0)) )
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

        srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.unpack(selector, ref srcBuf, cutVer);
        // Set whether or not reading succeeded, giving the bytes consumed up to any failure.
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }
    public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
    {
        if((0==cutVer)||(CURRVERSION<cutVer))
            cutVer = CURRVERSION; 
        if(BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface cur_union = null;
        cur_union = this.select(selector);
        if(cur_union != null)
            return cur_union.unpack(ref srcBuf, cutVer);

        iRet = srcBuf.readInt8(ref this.chRes);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        return iRet;
    }

    public TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        TdrReadBuf srcBuf = null;
        if( (buffer.GetLength(0) == 0)||(size > buffer.GetLength(0)) )
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

        srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.load(selector, ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }
    public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
    {
        // Calls disableEndian on the reader first; apart from this, load follows the same steps as
        // unpack.
        srcBuf.disableEndian();

        if((0==cutVer)||(CURRVERSION<cutVer))
            cutVer = CURRVERSION; 
        if(BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface cur_union = null;
        cur_union = this.select(selector);
        if(cur_union != null)
            return cur_union.load(ref srcBuf, cutVer);

        iRet = srcBuf.readInt8(ref this.chRes);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        return iRet;
    }

    public TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = this.visualize(selector, ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();

        return iRet;
    }

    public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        tsf4g_csharp_interface cur_union = null;
        cur_union = this.select(selector);
        if(cur_union != null)
            return cur_union.visualize(ref destBuf, indent, separator);

        // Prints chRes as two lowercase hex digits, e.g. 10 prints as 0x0a.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chRes]", "0x{0:x2}", this.chRes);
        if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            return iRet;

        return iRet;
    }
}
}
