/*
 * Holds one record of an integer id plus a fixed block of 37 integer attributes, and converts it
 * to and from TDR buffers. The byte[] overloads of pack, unpack and load check their arguments,
 * wrap the array in a TdrWriteBuf or TdrReadBuf and hand off to the buffer-based overloads. Those
 * overloads clamp cutVer and then move iID followed by Attr[0] through Attr[36], in that order.
 * load differs from unpack only in turning off endian handling on the read buffer first. visualize
 * renders the same fields as text, and getSizeInfo only reports that no size info is set.
 */
using System;
namespace conf
{
public class ResTankRoleLevelConf : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable 
{
    public Int32 iID;
    /// <summary>
    /// Fixed-length block: every serialization and print loop walks exactly indices 0 to 36, so any
    /// replacement array must keep at least 37 elements.
    /// </summary>
    public Int32[] Attr;
    public ResTankRoleLevelConf ()
    {
        Attr = new Int32[37];
    }

    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 1;

    /// <summary>
    /// Returns success without touching the fields, because the constructor has already built the
    /// 37-slot Attr array.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
    {
        // A null or empty array, or a size larger than the array, is refused before any buffer
        // object is built.
        if (null == buffer || 0 == buffer.GetLength(0)|| size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            // buffer and usedSize are replaced only on success, so a failed pack leaves the
            // caller's values as they were.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, UInt32 cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // Version clamp: cutVer 0, or any value above CURRVERSION, falls back to CURRVERSION. With
        // both versions at 1, cutVer 0 and cutVer 7 each become 1.
        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // Fields go out in declaration order, iID then Attr. The first failed write returns at
        // once and leaves a partial record in destBuf.
        iRet = destBuf.writeInt32(iID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

        for (int i0=0; i0<37; ++i0)
        {
            iRet = destBuf.writeInt32(Attr[i0]);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

        }

        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0)|| size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
        // usedSize is set even when unpack fails, so it reports how far reading got.
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32(ref iID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

        // Reads must mirror pack's order exactly. On failure, the fields already read hold their
        // new values and the later ones keep their old ones.
        for (int i0=0; i0<37; ++i0)
        {
            iRet = srcBuf.readInt32(ref Attr[i0]);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

        }

        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0)|| size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer)
    {
        // This endian switch is the only step that sets load apart from unpack; the read order
        // afterwards is the same.
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32(ref iID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

        for (int i0=0; i0<37; ++i0)
        {
            iRet = srcBuf.readInt32(ref Attr[i0]);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

        }

        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, Int32 indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf =  new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, Int32 indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        // printArray is given the element count 37, then sprintf appends each element in decimal,
        // and a single separator closes the array.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[Attr]", 37);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        for (int i0=0; i0<37; ++i0)
        {
            iRet =destBuf.sprintf("{0:d}", Attr[i0]);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

        }
        iRet = destBuf.sprintf("{0}", separator);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

        return iRet;

    }

    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, Int32 size, ref UInt32 sizeInfo)
    {
        if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf buf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        return getSizeInfo(buf, ref sizeInfo);
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref UInt32 sizeInfo)
    {
        // Returns this error without reading srcBuf, so sizeInfo is left unchanged.
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
