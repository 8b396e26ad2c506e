/*
 * Holds a two-field record, iID and iXP, and converts it to and from TDR buffers. The byte[]
 * overloads of pack, unpack and load check their arguments, wrap the array in a TdrWriteBuf or
 * TdrReadBuf and hand off to the buffer-based overloads. Those overloads clamp cutVer and then
 * move iID and then iXP. load matches unpack except that it first turns off endian handling on the
 * read buffer. visualize prints both fields in decimal, and getSizeInfo reports that no size info
 * is set.
 */
using System;
namespace conf
{
public class ResTankRoleLevelCostConf : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable 
{
    public Int32 iID;
    public Int32 iXP;
    /// <summary>
    /// No setup is needed: both fields are Int32 values and start at zero.
    /// </summary>
    public ResTankRoleLevelCostConf ()
    {
    }

    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 1;

    /// <summary>
    /// Returns success without touching iID or iXP.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
    {
        // Argument check shared by the byte[] overloads: a null or empty array, or a size past the
        // array end, fails early.
        if (null == buffer || 0 == buffer.GetLength(0)|| size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            // Outputs are updated only on success; on failure the caller keeps its own buffer and
            // usedSize.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, UInt32 cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // Version clamp: 0, or any value above CURRVERSION, becomes CURRVERSION, so cutVer 0 and
        // cutVer 3 both pack as version 1.
        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // This order sets the layout that unpack and load read back: iID first, then iXP.
        iRet = destBuf.writeInt32(iID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

        iRet = destBuf.writeInt32(iXP);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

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
        // usedSize is set even when unpack fails, so it shows how far reading got.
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

        // If this read fails, iID already holds the newly read value while iXP keeps its old one.
        iRet = srcBuf.readInt32(ref iXP);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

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
        // This is the only step that differs from unpack; the fields are then read in the same
        // order.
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

        iRet = srcBuf.readInt32(ref iXP);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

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

        // Each field is printed with its bracketed name in decimal format, and a failure stops
        // before iXP is printed.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iXP]", "{0:d}", iXP);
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
        // Returns without reading srcBuf, so sizeInfo is left unchanged.
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
