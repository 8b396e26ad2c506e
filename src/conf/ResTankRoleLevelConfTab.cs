/*
 * Holds a table of up to 1000 ResTankRoleLevelConf records, with iTotal giving how many are in
 * use, and converts it to and from TDR buffers. The buffer-based pack and unpack move iTotal first
 * and then only the first iTotal records, passing the same cutVer to each record's own method.
 * load instead reads iTotal and then all 1000 records, whatever the count. visualize prints the
 * count and then each used, non-null record one indent level deeper. The byte[] overloads only
 * validate their arguments and wrap them in read or write buffers.
 */
using System;
namespace conf
{
public class ResTankRoleLevelConfTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable 
{
    /// <summary>
    /// Number of leading astData entries that pack, unpack and visualize treat as used. Those
    /// methods accept only 0 to 1000.
    /// </summary>
    public Int32 iTotal;
    public ResTankRoleLevelConf[] astData;
    public ResTankRoleLevelConfTab ()
    {
        // Fills all 1000 slots, so the per-record calls meet no null entry after construction.
        astData = new ResTankRoleLevelConf[1000];
        for (int i=0; i < 1000; ++i)
        {
            astData[i] = new ResTankRoleLevelConf();
        }
    }

    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 1;

    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0)|| size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            // Outputs are updated only when the whole table packed without error.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, UInt32 cutVer)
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

        // The count is written before it is range-checked, so a rejected count is already in
        // destBuf when the error returns.
        iRet = destBuf.writeInt32(iTotal);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

        // For example, iTotal -1 gives TDR_ERR_MINUS_REFER_VALUE and 1001 gives
        // TDR_ERR_REFER_SURPASS_COUNT. iTotal 0 writes only the count.
        if (0 > iTotal)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (1000 < iTotal)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        // Unlike unpack, pack does not grow astData: an array shorter than iTotal is refused.
        if (astData.Length < iTotal)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }
        // Only records 0 to iTotal-1 are written, so a table with iTotal 3 yields the count
        // followed by three records.
        for (int i0=0; i0<iTotal; ++i0)
        {
            iRet = astData[i0].pack(ref destBuf, cutVer);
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
        // usedSize is set even on failure, reflecting how much was consumed before the error.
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

        iRet = srcBuf.readInt32(ref iTotal);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

        if (0 > iTotal)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (1000 < iTotal)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        if (astData.Length < iTotal)
        {
            // Reached only when astData has been swapped for a shorter array. The new array has
            // exactly iTotal slots, each freshly built, because the loop below unpacks into every
            // one.
            astData = new ResTankRoleLevelConf[iTotal];
            for (int i = 0; i < iTotal; ++i)
            {
                astData[i] = new ResTankRoleLevelConf();
            }
        }
        // Slots at and beyond iTotal are not touched and keep whatever they held before.
        for (int i0=0; i0<iTotal; ++i0)
        {
            iRet = astData[i0].unpack(ref srcBuf, cutVer);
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

        // iTotal is read here but not range-checked, and it does not limit how many records
        // follow.
        iRet = srcBuf.readInt32(ref iTotal);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

        // The array is regrown to 1000 so the fixed loop below finds a record object in every
        // slot.
        if (astData.Length < 1000)
        {
            astData = new ResTankRoleLevelConf[1000];
            for (int i = 0; i < 1000; ++i)
            {
                astData[i] = new ResTankRoleLevelConf();
            }
        }
        // Exactly 1000 records are loaded whatever iTotal says. Each goes through the record's
        // load, which turns off endian handling on the shared srcBuf again.
        for (int i0=0; i0<1000; ++i0)
        {
            iRet = astData[i0].load(ref srcBuf, cutVer);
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

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;

        // Same range rule as pack and unpack, but checked after the count has already been
        // printed.
        if (0 > iTotal)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (1000 < iTotal)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        for (int i0=0; i0<iTotal; ++i0)
        {
            // Null slots are skipped without any output, so the printed indices can have gaps.
            if (astData[i0] == null)
            {
                continue;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i0, true);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            // A negative indent is passed to nested records unchanged; otherwise it grows by one,
            // so 2 becomes 3.
            if(0 > indent)
            {
                iRet = astData[i0].visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = astData[i0].visualize(ref destBuf, indent + 1, separator);
            }

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

        }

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
