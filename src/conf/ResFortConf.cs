/*
 * Holds a configuration record and converts it to and from the TDR binary form. The record has an
 * ID, an open flag, two limits, three byte counts and two fixed arrays of five child records. The
 * byte-array pack, unpack and load methods check and wrap the caller's array, then delegate to
 * overloads that work on TdrWriteBuf or TdrReadBuf. Those overloads handle the scalar fields in
 * one fixed order, then call the same method on each child. All three paths normalise cutVer the
 * same way and stop at the first error code other than TDR_NO_ERROR, while visualize walks the
 * same order to build a text dump.
 */
using System;

namespace conf {
public class ResFortConf : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
    /// <summary>
    /// Allocates both arrays at their fixed length of five and fills every slot, because pack,
    /// unpack and load call into all five elements of each array without a null check.
    /// </summary>
    public ResFortConf() {
        astMapInfo = new ResPvpMapInfo[5];
        for (int i = 0;i < 5; ++i) {
            astMapInfo[i] = new ResPvpMapInfo();
        }
        astAIInfo = new ResPvpAIInfo[5];
        for (int i = 0;i < 5; ++i) {
            astAIInfo[i] = new ResPvpAIInfo();
        }
    }

    /// <summary>
    /// BASEVERSION and CURRVERSION bound the cutVer accepted by pack, unpack and load; both are 1,
    /// so every accepted cutVer ends up as 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// Does no work and always reports success; the fields keep whatever the constructor set.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Wraps the caller's array in a TdrWriteBuf limited to size bytes and packs into it. buffer
    /// and usedSize are assigned only on success, so after a failure usedSize keeps its previous
    /// value. A null or empty array, or a size larger than the array, is rejected before anything
    /// is written.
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
        // A cutVer of 0, or one above CURRVERSION, means the current version: with both versions
        // at 1, cutVer 0 becomes 1 and cutVer 7 becomes 1, which then passes the BASEVERSION check
        // below.
        if (0 == cutVer || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // The write order must stay identical to the read order in unpack and load, since the
        // format carries no field tags: iID, bIsOpen, iBpDownLimit, iBpUpLimit, bEnemyCount,
        // bMapCount, five map records, bAICount, five AI records. The six scalars ahead of the
        // first map record take 4+1+4+4+1+1 = 15 bytes.
        iRet = destBuf.writeInt32(iID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = destBuf.writeUInt8(bIsOpen);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = destBuf.writeInt32(iBpDownLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = destBuf.writeInt32(iBpUpLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = destBuf.writeUInt8(bEnemyCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = destBuf.writeUInt8(bMapCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        // All five map records are written whatever bMapCount holds, so the number of records
        // written does not depend on the counts; cutVer is passed on so each child applies the
        // same version.
        for (int i1 = 0; i1 < 5; ++i1)
        {
            iRet = astMapInfo[i1].pack(ref destBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }
        iRet = destBuf.writeUInt8(bAICount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        // As with the maps, all five AI records are written regardless of bAICount.
        for (int i1 = 0; i1 < 5; ++i1)
        {
            iRet = astAIInfo[i1].pack(ref destBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }
        return iRet;
    }

    /// <summary>
    /// Same buffer checks as pack, but usedSize is set even when unpacking fails, telling the
    /// caller how many bytes were consumed before the error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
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

        // Reads the fields back in the exact order pack wrote them, overwriting the existing
        // fields and child objects in place. On an error, fields already read keep their new
        // values and later ones keep their old values.
        iRet = srcBuf.readInt32(ref iID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bIsOpen);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iBpDownLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iBpUpLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bEnemyCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bMapCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        // Each of the five preallocated map records unpacks itself; nothing here reallocates the
        // array, so it must still hold five non-null elements.
        for (int i1 = 0; i1 < 5; ++i1)
        {
            iRet = astMapInfo[i1].unpack(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }
        iRet = srcBuf.readUInt8(ref bAICount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        for (int i1 = 0; i1 < 5; ++i1)
        {
            iRet = astAIInfo[i1].unpack(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }
        return iRet;
    }

    /// <summary>
    /// Same checks and usedSize handling as unpack, but routes to the load overload.
    /// </summary>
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
        // Calling disableEndian on the buffer before reading sets load apart from unpack here. The
        // fields, their order and the five-element loops are otherwise the same, and each child is
        // read with load rather than unpack.
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        if (0 == cutVer || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32(ref iID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bIsOpen);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iBpDownLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iBpUpLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bEnemyCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bMapCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        for (int i1 = 0; i1 < 5; ++i1)
        {
            iRet = astMapInfo[i1].load(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }
        iRet = srcBuf.readUInt8(ref bAICount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        for (int i1 = 0; i1 < 5; ++i1)
        {
            iRet = astAIInfo[i1].load(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }
        return iRet;
    }

    /// <summary>
    /// Builds a fresh TdrVisualBuf and fills it through the overload below. Its text is returned in
    /// buffer even if that overload stopped early with an error, so a partial dump can come back
    /// with a failure code.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // Integers print in decimal and byte fields as two hex digits, so bIsOpen = 1 appears as
        // 0x01 and a bMapCount of 12 as 0x0c.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsOpen]", "0x{0:x2}", bIsOpen);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBpDownLimit]", "{0:d}", iBpDownLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBpUpLimit]", "{0:d}", iBpUpLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bEnemyCount]", "0x{0:x2}", bEnemyCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bMapCount]", "0x{0:x2}", bMapCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        // Each non-null map record gets an indexed header line and is then printed one level
        // deeper. A negative indent is passed through unchanged rather than incremented: indent 2
        // gives children 3, while indent -1 keeps -1.
        for (int i1 = 0; i1 < 5; ++i1)
        {
            if (astMapInfo[i1] == null) {
                continue;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astMapInfo]", i1, true);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            if (0 > indent) {
                iRet = astMapInfo[i1].visualize(ref destBuf, indent, separator);
            } else {
                iRet = astMapInfo[i1].visualize(ref destBuf, indent+1, separator);
            }
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bAICount]", "0x{0:x2}", bAICount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }
        for (int i1 = 0; i1 < 5; ++i1)
        {
            if (astAIInfo[i1] == null) {
                continue;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astAIInfo]", i1, true);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            if (0 > indent) {
                iRet = astAIInfo[i1].visualize(ref destBuf, indent, separator);
            } else {
                iRet = astAIInfo[i1].visualize(ref destBuf, indent+1, separator);
            }
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }
        return iRet;
    }

    /// <summary>
    /// Checks the array and builds a TdrReadBuf, but the result comes from the overload below. That
    /// overload returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched, so only
    /// invalid buffer arguments change the outcome.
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
    /// Public fields hold the decoded values directly and are overwritten in place by unpack and
    /// load. The byte-typed counts are encoded like any other field but do not limit how many array
    /// entries are processed.
    /// </summary>
    public int iID;
    public byte bIsOpen;
    public int iBpDownLimit;
    public int iBpUpLimit;
    public byte bEnemyCount;
    public byte bMapCount;
    public ResPvpMapInfo[] astMapInfo; /* [5][0..bMapCount]*/ 
    public byte bAICount;
    public ResPvpAIInfo[] astAIInfo; /* [5][0..bAICount]*/ 
};

}
