/*
 * Serializes the response body carried inside CSBlessS as a union of three members, chosen by a
 * selector the caller passes in. select maps selectors 1 and 3 to CSBlessInfoS members and 2 to a
 * CSBlessResS member, creating each member on first use. Every operation then delegates to that
 * member. Any other selector leaves the body empty: pack writes nothing, unpack and load read
 * nothing, and all of them report success. The byte-array overloads wrap the array and call the
 * buffer overloads, which clamp the cut version first.
 */
using tsf4g_tdr_csharp;
namespace cs
{
public class CSBlessRes
{
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// Union members start null and are created only by select, so a member stays null until its
    /// selector has been used.
    /// </summary>
    public CSBlessInfoS  stInfo = null;
    public CSBlessResS  stBless = null;
    public CSBlessInfoS  stRefresh = null;
    public CSBlessRes()
    {

    }

    /// <summary>
    /// Creates the member for a selector on first use and returns the same instance afterwards,
    /// e.g. two unpacks with selector 2 fill one CSBlessResS. Members picked earlier are kept, so
    /// after selectors 1 and then 3, both stInfo and stRefresh are non-null.
    /// </summary>
    public tsf4g_csharp_interface select(long selector)
    {
        switch(selector)
        {
            case 1:
            {
                if(this.stInfo == null)
                    this.stInfo = new CSBlessInfoS();
                return this.stInfo;
            }
            case 2:
            {
                if(this.stBless == null)
                    this.stBless = new CSBlessResS();
                return this.stBless;
            }
            case 3:
            {
                if(this.stRefresh == null)
                    this.stRefresh = new CSBlessInfoS();
                return this.stRefresh;
            }
        }
        // Covers 0, negative values and anything above 3. The methods below treat this null as an
        // empty body.
        return null;
    }

    /// <summary>
    /// For a known selector, only the chosen member is constructed; an unknown selector changes
    /// nothing and still reports success.
    /// </summary>
    public TdrError.ErrorType construct(long selector)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface cur_union = null;
        cur_union = this.select(selector);
        if(cur_union != null)
            return cur_union.construct();

        return iRet;
    }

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
        // 0 or any value above CURRVERSION becomes CURRVERSION, e.g. 2 -> 1.
        if((0==cutVer)||(CURRVERSION<cutVer))
            cutVer = CURRVERSION; 
        if(BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface cur_union = null;
        cur_union = this.select(selector);
        if(cur_union != null)
            return cur_union.pack(ref destBuf, cutVer);

        // For an unknown selector nothing is written and success is returned, so the body takes
        // zero bytes.
        return iRet;
    }

    public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        TdrReadBuf srcBuf = null;
        if( (buffer.GetLength(0) == 0)||(size > buffer.GetLength(0)) )
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

        srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.unpack(selector, ref srcBuf, cutVer);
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

        // For an unknown selector no bytes are consumed, so reading goes on directly after the
        // enclosing record's fields.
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
        // Calls disableEndian on the reader before the member's load; otherwise the steps match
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

        return iRet;
    }

    public TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = this.visualize(selector, ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();

        return iRet;
    }

    /// <summary>
    /// Prints only the selected member. An unknown selector adds no text and still reports success.
    /// </summary>
    public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        tsf4g_csharp_interface cur_union = null;
        cur_union = this.select(selector);
        if(cur_union != null)
            return cur_union.visualize(ref destBuf, indent, separator);

        return iRet;
    }
}
}
