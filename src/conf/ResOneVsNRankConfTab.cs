/*
 * Holds a table of up to six ResOneVsNRankConf records with an iTotal count, and converts it to
 * and from the TDR binary form. The byte-array pack, unpack and load methods wrap the buffer and
 * delegate to buffer overloads, which handle iTotal as a 32-bit integer followed by the entries.
 * pack and unpack handle only the first iTotal entries, while load reads six entries whatever
 * iTotal says. visualize prints iTotal and those entries, and the size-info methods report that no
 * size info is set.
 */
using System;

namespace conf {
public class ResOneVsNRankConfTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
    /// <summary>
    /// Starts with all six slots filled so pack can index any entry up to the maximum count without
    /// reallocating.
    /// </summary>
    public ResOneVsNRankConfTab() {
        astData = new ResOneVsNRankConf[6];
        for (int i = 0;i < 6; ++i) {
            astData[i] = new ResOneVsNRankConf();
        }
    }

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// buffer and usedSize are updated only when packing succeeds; bad buffer arguments fail before
    /// any write.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref srcBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet) {
            buffer = srcBuf.getBeginPtr();
            usedSize = srcBuf.getUsedSize();
        }
        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // iTotal goes out before it is range-checked, so on a range error those four bytes are
        // already in destBuf. The count must be 0..6 and no larger than astData.Length.
        iRet = destBuf.writeInt32(iTotal);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        if (0 > iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;}
        if (6 < iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;}
        if (astData.Length < iTotal ) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }
        // Only the first iTotal entries are written: with iTotal = 3 the output is the count
        // followed by astData[0..2], and astData[3..5] are left out.
        for (int i1 = 0; i1 < iTotal; ++i1)
        {
            iRet = astData[i1].pack(ref destBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }
        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        // usedSize is set from the read buffer even when unpacking fails, so it reports the bytes
        // consumed up to the error.
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32(ref iTotal);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        // A count below 0 or above 6 stops the read before any entry is touched, and the entries
        // keep their previous values.
        if (0 > iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;}
        if (6 < iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;}
        // The array is replaced only if it is shorter than the count read, as when a caller
        // assigned a smaller array. A longer array is kept, and entries past iTotal keep whatever
        // values they held before.
        if (astData.Length < iTotal ) {
            astData = new ResOneVsNRankConf[iTotal];
            for (int i1 = 0; i1 < iTotal;++i1) {
                astData[i1] = new ResOneVsNRankConf();
            }
        }
        for (int i1 = 0; i1 < iTotal; ++i1)
        {
            iRet = astData[i1].unpack(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }
        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
        // Unlike unpack, load does not range-check iTotal and always reads six entries, so its
        // input must hold all six slots whatever the count; disableEndian is applied to the buffer
        // first.
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32(ref iTotal);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        // Guarantees six non-null entries before the fixed loop below indexes them.
        if (astData.Length < 6 ) {
            astData = new ResOneVsNRankConf[6];
            for (int i1 = 0; i1 < 6;++i1) {
                astData[i1] = new ResOneVsNRankConf();
            }
        }
        for (int i1 = 0; i1 < 6; ++i1)
        {
            iRet = astData[i1].load(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }
        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // The count is printed before being range-checked, so an out-of-range iTotal still shows
        // in the partial text that the string overload returns.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        if (0 > iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;}
        if (6 < iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;}
        // Prints only the first iTotal entries, skipping null ones. Each gets an indexed header
        // and is printed one indent level deeper unless indent is negative.
        for (int i1 = 0; i1 < iTotal; ++i1)
        {
            if (astData[i1] == null) {
                continue;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i1, true);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            if (0 > indent) {
                iRet = astData[i1].visualize(ref destBuf, indent, separator);
            } else {
                iRet = astData[i1].visualize(ref destBuf, indent+1, separator);
            }
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }
        return iRet;
    }

    /// <summary>
    /// Ends in TDR_ERR_HAVE_NOT_SET_SIZEINFO unless the buffer arguments are invalid; sizeInfo is
    /// never written.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo (Byte[] buffer, int size, ref uint sizeInfo) {
        if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref  buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo (tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

    /// <summary>
    /// iTotal is the number of meaningful entries in astData for pack, unpack and visualize; load
    /// reads it but does not use it to limit the entries.
    /// </summary>
    public int iTotal;
    public ResOneVsNRankConf[] astData; /* [6][0..iTotal]*/ 
};

}
