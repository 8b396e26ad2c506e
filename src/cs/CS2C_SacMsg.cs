/*
 * Defines three TDR-serialized shop message types: a two-byte refresh payload, a union that picks
 * one of four payload types by a numeric selector, and an outer message that writes a signed
 * operation byte and then uses it as the union's selector. Packing runs from the outer message to
 * the union to the chosen payload, all writing into one shared TdrWriteBuf. Unpack and load work
 * the same way: they read the operation byte first, then let the union lazily create the matching
 * payload and fill it. Each level lowers the cut version to its own current version and rejects
 * versions below its base. A selector outside 1–4 adds no payload bytes and still reports success.
 */
using System;
using tsf4g_tdr_csharp;
namespace cs {
/// <summary>
/// Fixed two-byte payload: bMallID, then bMallTabID, one unsigned byte each, in the same order in
/// pack, unpack, load and visualize.
/// </summary>
public class CSShopRefreshC : tsf4g_csharp_interface, IPackable, IUnpackable {

    public CSShopRefreshC() {
    }

    /// <summary>
    /// BASEVERSION and CURRVERSION are both 1, so any cutVer is lowered or raised to 1 and never
    /// rejected: cutVer 0 becomes 1, and cutVer 64 from the union also becomes 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;


    public Byte bMallID;

    public Byte bMallTabID;

    /// <summary>
    /// Nothing to initialise, so both bytes keep their default of zero until set or read.
    /// </summary>
    public TdrError.ErrorType construct() {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// The array wrapper checks that buffer is non-null and non-empty and that size fits inside it,
    /// then writes into the first size bytes. buffer and usedSize are updated only on success
    /// (usedSize is 2 for this type); on failure usedSize keeps the caller's value.
    /// </summary>
    public TdrError.ErrorType pack( ref Byte[] buffer,int size,ref int usedSize,uint cutVer) {
        if (null == buffer || 0 == buffer.GetLength(0)
            || size > buffer.GetLength(0) ) {

            return (TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size );
        TdrError.ErrorType ret = pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR == ret) {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return ret;
    }

    public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer ) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // cutVer 0 means "current version", and anything newer than this type knows is lowered to
        // CURRVERSION. Only then is the base check applied.
        if (cutVer == 0 || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer) {
            return (TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
        }

        // The write order here must match the read order in unpack and load, or the fields would
        // swap on the other side.
        iRet = destBuf.writeUInt8( bMallID );
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }











        // With a size-1 buffer, bMallID is written but this second write fails, and that error is
        // returned.
        iRet = destBuf.writeUInt8( bMallTabID );
        if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
        {
            return iRet;
        }







        return iRet;
    }

    /// <summary>
    /// Unlike pack, usedSize is assigned even when unpacking fails, so the caller sees how many
    /// bytes were consumed before the error.
    /// </summary>
    public TdrError.ErrorType unpack( ref Byte[] buffer,int size,ref int usedSize,uint cutVer) {
        if (null == buffer || 0 == buffer.GetLength(0)
            || size > buffer.GetLength(0) ) {

            return (TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size );
        TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return ret;
    }

    /// <summary>
    /// Mirror of pack: the version is handled the same way, then the two bytes are read back into
    /// the fields in the same order.
    /// </summary>
    public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer ) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer) {
            return (TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
        }

        iRet = srcBuf.readUInt8( ref bMallID );
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }











        iRet = srcBuf.readUInt8( ref bMallTabID );
        if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
        {
            return iRet;
        }







        return iRet;
    }

    public TdrError.ErrorType load( ref Byte[] buffer,int size,ref int usedSize,uint cutVer) {
        if (null == buffer || 0 == buffer.GetLength(0)
            || size > buffer.GetLength(0) ) {

            return (TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size );
        TdrError.ErrorType ret = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return ret;
    }

    /// <summary>
    /// Same as unpack, except that disableEndian is called on the read buffer first. Both fields
    /// are single bytes, so byte order does not change the values read here.
    /// </summary>
    public TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer ) {
        srcBuf.disableEndian();

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer) {
            return (TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
        }

        iRet = srcBuf.readUInt8( ref bMallID );
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }











        iRet = srcBuf.readUInt8( ref bMallTabID );
        if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
        {
            return iRet;
        }







        return iRet;
    }

    /// <summary>
    /// Builds a fresh text buffer and returns its contents through the string ref. Each byte is
    /// printed as two hex digits, for example bMallID 10 prints 0x0a.
    /// </summary>
    public TdrError.ErrorType visualize( ref string buffer,int indent,char separator) {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();

        return ret;
    }

    public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf , int indent, char separator ) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator,
                "[bMallID]","0x{0:x2}",this.bMallID);
        if ( TdrError.ErrorType.TDR_NO_ERROR != iRet ) {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator,
                "[bMallTabID]","0x{0:x2}",this.bMallTabID);
        if ( TdrError.ErrorType.TDR_NO_ERROR != iRet ) {
            return iRet;
        }

        return iRet;
    }
    /// <summary>
    /// Only the length and size are checked before the read buffer is wrapped. The overload below
    /// never fills sizeInfo.
    /// </summary>
    public TdrError.ErrorType getSizeInfo( Byte[] buffer, int size, ref uint sizeInfo) {
        if (0 == buffer.GetLength(0) || size > buffer.GetLength(0) ) {
            return (TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size );
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref uint sizeInfo){
        return (TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO);
    }
}
/// <summary>
/// A union with no bytes of its own. Every method takes an external selector (CSShopC passes
/// chOperation) and forwards to the one member chosen by select.
/// </summary>
public class CSShopReq {
    public CSShopBuyC stShopBuy ;
    public CSShopViewC stShopView ;
    public CSShopRefreshC stShopRefresh ;
    /// <summary>
    /// Selector 4 uses the same type as selector 1, CSShopBuyC, but holds its own separate
    /// instance.
    /// </summary>
    public CSShopBuyC stShopBuyEx ;


    static public readonly uint BASEVERSION=1;
    /// <summary>
    /// The union's own version clamp: cutVer 100 becomes 64 here before being passed on, and
    /// CSShopRefreshC then lowers it to 1.
    /// </summary>
    static public readonly uint CURRVERSION=64;
    /// <summary>
    /// Creates the member for selectors 1–4 on first use and returns the same instance after that,
    /// so unpacking again overwrites the existing fields. Any other selector returns null. Members
    /// created earlier for other selectors stay in place.
    /// </summary>
    public tsf4g_csharp_interface select(Int64 selector)
    {
        switch(selector) {

            case 1 :
                if (stShopBuy == null) {
                    stShopBuy = new CSShopBuyC();
                }
                return stShopBuy;
            case 2 :
                if (stShopView == null) {
                    stShopView = new CSShopViewC();
                }
                return stShopView;
            case 3 :
                if (stShopRefresh == null) {
                    stShopRefresh = new CSShopRefreshC();
                }
                return stShopRefresh;
            case 4 :
                if (stShopBuyEx == null) {
                    stShopBuyEx = new CSShopBuyC();
                }
                return stShopBuyEx;

            default :
                return null;
        }
    }
    /// <summary>
    /// An unknown selector has nothing to construct and still reports TDR_NO_ERROR.
    /// </summary>
    public TdrError.ErrorType construct(Int64 selector)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface tempStru = this.select(selector);
        if ( null != tempStru ) {
            return tempStru.construct();
        }
        return iRet;
    }

    /// <summary>
    /// Wraps the array in a write buffer; buffer and usedSize are copied back only on success, as
    /// in the payload types.
    /// </summary>
    public TdrError.ErrorType pack(Int64 selector, ref Byte[] buffer,int size,ref int usedSize,uint cutVer)
    {
        if (0 == buffer.GetLength(0)
            || size > buffer.GetLength(0) ) {

            return (TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
        }
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size );
        TdrError.ErrorType ret = pack(selector, ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR == ret) {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return ret;
    }
    /// <summary>
    /// The version is clamped here, then clamped again by the member. An unknown selector writes
    /// nothing and returns TDR_NO_ERROR, so the encoding ends right after the selector byte.
    /// </summary>
    public TdrError.ErrorType pack( Int64 selector, ref TdrWriteBuf destBuf, uint cutVer )
    {


        if( cutVer == 0 || CURRVERSION < cutVer ) {
            cutVer = CURRVERSION;
        }
        if( BASEVERSION > cutVer ) {
            return( TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL );
        }
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface tempStru = this.select(selector);
        if ( null != tempStru ) {
            return tempStru.pack(ref destBuf, cutVer);
        }
        return iRet;
    }

    public TdrError.ErrorType unpack(Int64 selector, ref Byte[] buffer,int size,ref int usedSize,uint cutVer)
    {
        if (0 == buffer.GetLength(0)
            || size > buffer.GetLength(0) ) {

            return (TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size );
        TdrError.ErrorType ret = unpack(selector, ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return ret;
    }
    /// <summary>
    /// The selector is fixed before any payload byte is read. For an unknown selector nothing is
    /// consumed and success is returned.
    /// </summary>
    public TdrError.ErrorType unpack( Int64 selector, ref TdrReadBuf srcBuf, uint cutVer )
    {


        if( cutVer == 0 || CURRVERSION < cutVer ) {
            cutVer = CURRVERSION;
        }
        if( BASEVERSION > cutVer ) {
            return( TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL );
        }
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface tempStru = this.select(selector);
        if ( null != tempStru ) {
            return tempStru.unpack( ref srcBuf, cutVer );
        }
        return iRet;

    }

    /// <summary>
    /// Array wrapper for load: usedSize is set from the read buffer even when load fails.
    /// </summary>
    public TdrError.ErrorType load(Int64 selector, ref Byte[] buffer,int size,ref int usedSize,uint cutVer)
    {
        if (0 == buffer.GetLength(0)
            || size > buffer.GetLength(0) ) {

            return (TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size );
        TdrError.ErrorType ret = load(selector, ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return ret;
    }
    /// <summary>
    /// disableEndian is called here and again inside the member's own load, before the member reads
    /// its bytes.
    /// </summary>
    public TdrError.ErrorType load( Int64 selector, ref TdrReadBuf srcBuf, uint cutVer )
    {
        srcBuf.disableEndian();

        if( cutVer == 0 || CURRVERSION < cutVer ) {
            cutVer = CURRVERSION;
        }
        if( BASEVERSION > cutVer ) {
            return( TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL );
        }
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface tempStru = this.select(selector);
        if ( null != tempStru ) {
            return tempStru.load( ref srcBuf, cutVer );
        }
        return iRet;

    }

    public TdrError.ErrorType visualize( Int64 selector, ref string buffer,int indent,char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType ret = visualize(selector, ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return ret;
    }

    /// <summary>
    /// Only the chosen member is printed; an unknown selector prints nothing and returns
    /// TDR_NO_ERROR.
    /// </summary>
    public TdrError.ErrorType visualize( Int64 selector, ref TdrVisualBuf destBuf, int indent, char separator )
    {
        TdrError.ErrorType iRet =  TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface tempStru = this.select(selector);
        if ( null != tempStru ) {
            iRet = tempStru.visualize( ref destBuf, indent, separator );
            if ( TdrError.ErrorType.TDR_NO_ERROR != iRet ) {
                return iRet;
            }
        }
        return iRet;
    }

}
/// <summary>
/// Outer message with the wire layout: one signed byte chOperation, then the union member it
/// selects. For example, chOperation 3 with a refresh payload packs to 3 bytes: 03, bMallID,
/// bMallTabID.
/// </summary>
public class CSShopC : tsf4g_csharp_interface, IPackable, IUnpackable {

    /// <summary>
    /// stData is created here because pack, unpack, load and visualize all call it without a null
    /// check. Only the union's members are created lazily.
    /// </summary>
    public CSShopC() {
        stData = new CSShopReq();
    }

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 64;


    /// <summary>
    /// Signed byte that is widened into the Int64 selector with its sign kept: -1 stays -1, which
    /// matches no case, so no payload follows. Values 1–4 choose stShopBuy, stShopView,
    /// stShopRefresh and stShopBuyEx.
    /// </summary>
    public sbyte chOperation;

    public CSShopReq stData;

    public TdrError.ErrorType construct() {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Array wrapper: checks that buffer is non-null and non-empty and that size fits, then copies
    /// back buffer and usedSize only when the whole message packed.
    /// </summary>
    public TdrError.ErrorType pack( ref Byte[] buffer,int size,ref int usedSize,uint cutVer) {
        if (null == buffer || 0 == buffer.GetLength(0)
            || size > buffer.GetLength(0) ) {

            return (TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size );
        TdrError.ErrorType ret = pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR == ret) {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return ret;
    }

    public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer ) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // CURRVERSION 64 matches the union's, so the clamped cutVer passes through unchanged; the
        // union and its member clamp it again.
        if (cutVer == 0 || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer) {
            return (TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
        }

        // The operation byte has to come first, because the reader needs it to decide which member
        // to read.
        iRet = destBuf.writeInt8( chOperation );
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }





        // The selector is taken from chOperation when pack runs. If it does not match the member
        // the caller filled, a different member is packed, which may be one select creates on the
        // spot with default fields.
        Int64 stData_selector =  chOperation;
        iRet = stData.pack( stData_selector, ref destBuf, cutVer );
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }






        return iRet;
    }

    /// <summary>
    /// Unlike pack, usedSize is written even when reading fails partway through.
    /// </summary>
    public TdrError.ErrorType unpack( ref Byte[] buffer,int size,ref int usedSize,uint cutVer) {
        if (null == buffer || 0 == buffer.GetLength(0)
            || size > buffer.GetLength(0) ) {

            return (TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size );
        TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return ret;
    }

    public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer ) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer) {
            return (TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
        }

        iRet = srcBuf.readInt8( ref chOperation );
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }





        // The byte just read decides which member the union creates or reuses and fills.
        Int64 stData_selector =  chOperation;
        iRet = stData.unpack( stData_selector ,ref srcBuf, cutVer );
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }






        return iRet;
    }

    public TdrError.ErrorType load( ref Byte[] buffer,int size,ref int usedSize,uint cutVer) {
        if (null == buffer || 0 == buffer.GetLength(0)
            || size > buffer.GetLength(0) ) {

            return (TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size );
        TdrError.ErrorType ret = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return ret;
    }

    public TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer ) {
        // disableEndian is set on the shared buffer before the operation byte is read, and the
        // union and its member call it again.
        srcBuf.disableEndian();

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer) {
            return (TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
        }

        iRet = srcBuf.readInt8( ref chOperation );
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }





        Int64 stData_selector =  chOperation;
        iRet = stData.load( stData_selector, ref srcBuf, cutVer );

        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }






        return iRet;
    }

    /// <summary>
    /// Builds a fresh text buffer, prints the whole message into it and returns the text through
    /// the string ref.
    /// </summary>
    public TdrError.ErrorType visualize( ref string buffer,int indent,char separator) {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();

        return ret;
    }

    /// <summary>
    /// Prints chOperation as two hex digits, then a "[stData]" line, then the selected member one
    /// indent level deeper.
    /// </summary>
    public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf , int indent, char separator ) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator,
                "[chOperation]","0x{0:x2}",this.chOperation);
        if ( TdrError.ErrorType.TDR_NO_ERROR != iRet ) {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator,
                "[stData]",true);
        if ( TdrError.ErrorType.TDR_NO_ERROR != iRet ) {
            return iRet;
        }

        Int64 stData_selector = chOperation;

        // A negative indent is passed on unchanged rather than increased: -1 stays -1, while 2
        // becomes 3 for the member's fields.
        if (0 > indent) {
            iRet = stData.visualize(stData_selector , ref destBuf, indent , separator );
        }
        else {
            iRet = stData.visualize(stData_selector , ref destBuf, indent + 1, separator );
        }
        if ( TdrError.ErrorType.TDR_NO_ERROR != iRet ) {
            return iRet;
        }



        return iRet;
    }
    /// <summary>
    /// Only the length and size are checked before the read buffer is wrapped.
    /// </summary>
    public TdrError.ErrorType getSizeInfo( Byte[] buffer, int size, ref uint sizeInfo) {
        if (0 == buffer.GetLength(0) || size > buffer.GetLength(0) ) {
            return (TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size );
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, as in
    /// CSShopRefreshC.
    /// </summary>
    public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref uint sizeInfo){
        return (TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO);
    }
}
}
