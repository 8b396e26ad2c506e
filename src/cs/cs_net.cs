/*
 * Serializes two records with the TDR library. FriendHeartInfo holds one unsigned 64-bit id.
 * FriendHeartData holds an int32 iLastClearHeartTime, an int16 count nSendHeartNum and up to 50
 * FriendHeartInfo entries. FriendHeartData writes and reads its scalar fields itself, then hands
 * each array element to FriendHeartInfo with the same buffer and cutVer, so the entries follow the
 * count in one stream. pack and unpack move only the first nSendHeartNum entries, while load reads
 * all 50 slots. Each byte-array overload validates the buffer, wraps it and calls the buffer
 * overload, which clamps cutVer first.
 */
using System.Security.Cryptography;
using tsf4g_tdr_csharp;

namespace cs
{
/// <summary>
/// Fixed-size element whose encoding is exactly one 64-bit value. Nothing in it depends on cutVer
/// beyond the range check.
/// </summary>
public class FriendHeartInfo : tsf4g_csharp_interface, IPackable, IUnpackable {
    public ulong ullGID;

    /// <summary>
    /// With both bounds at 1, any cutVer given ends up as 1: 0 and 7 are both clamped to 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;



    /// <summary>
    /// No field needs an initial value, so construct reports success without touching ullGID.
    /// </summary>
    public TdrError.ErrorType construct () {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    public TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize,uint cutVer) {
            // The null check comes first, so GetLength is never called on a null array. A size
            // larger than the array, such as 16 for an 8-byte array, is rejected.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;    
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = pack (ref destBuf,cutVer);

        // The caller's buffer and usedSize change only on success.
        if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }

    public TdrError.ErrorType pack (ref TdrWriteBuf destBuf,uint cutVer) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)  {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // The whole encoding is this one value, read back in the same position by unpack and load.
        iRet = destBuf.writeUInt64 (ullGID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

        return iRet;
    }

    public TdrError.ErrorType unpack (ref byte[] buffer, int size, ref int usedSize,uint cutVer) {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;    
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = unpack (ref srcBuf,cutVer);
        // usedSize is filled even when unpack fails, showing how far reading got.
        usedSize = srcBuf.getUsedSize();        


        return iRet;
    }

    public TdrError.ErrorType unpack (ref TdrReadBuf srcBuf,uint cutVer) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)  {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readUInt64 (ref ullGID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

        return iRet;
    }

    public TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize,uint cutVer) {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;    
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet =load (ref srcBuf,cutVer);
        usedSize = srcBuf.getUsedSize();        


        return iRet;
    }

    /// <summary>
    /// Turning off the read buffer's endian handling is the only step that sets load apart from
    /// unpack.
    /// </summary>
    public TdrError.ErrorType load (ref TdrReadBuf srcBuf,uint cutVer) {
        srcBuf.disableEndian();
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)  {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readUInt64 (ref ullGID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Renders into a fresh TdrVisualBuf and returns its text even if printing failed part way.
    /// </summary>
    public TdrError.ErrorType visualize (ref string buffer, int indent, char separator) {
        TdrVisualBuf  destBuf =  new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize (ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();

        return iRet;
    }

    public TdrError.ErrorType visualize (ref TdrVisualBuf destBuf, int indent, char separator) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        {
            // The id is printed in decimal.
            iRet = TdrBufUtil.printVariable (ref destBuf, indent,  separator, "[ullGID]",
                   "{0:d}", ullGID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }


        return iRet;
    }

    public TdrError.ErrorType getSizeInfo (byte[] buffer, int size, ref uint sizeInfo) {
        if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;    
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo (srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// No size field is defined, so this returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never sets
    /// sizeInfo.
    /// </summary>
    public TdrError.ErrorType getSizeInfo (TdrReadBuf srcBuf, ref uint sizeInfo) {

        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

/// <summary>
/// Holds a count-prefixed list of FriendHeartInfo. nSendHeartNum says how many leading entries of
/// astSendHeartData are used by pack, unpack and visualize.
/// </summary>
public class FriendHeartData : tsf4g_csharp_interface, IPackable, IUnpackable {
    public int iLastClearHeartTime;
    public short nSendHeartNum;
    /// <summary>
    /// Starts with 50 preallocated entries, the upper bound the count checks enforce. unpack may
    /// replace it with an array exactly as long as the count it read.
    /// </summary>
    public FriendHeartInfo[] astSendHeartData;
    /// <summary>
    /// Every slot is filled, so pack, unpack and load can call into any element up to index 49
    /// without null checks.
    /// </summary>
    public FriendHeartData () {
               astSendHeartData = new FriendHeartInfo[50];
        for (int i0 = 0; i0 < 50; ++i0) {
            astSendHeartData[i0] = new FriendHeartInfo ();
        }

    }

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;



    /// <summary>
    /// Leaves the counter and the array as the constructor set them and reports success.
    /// </summary>
    public TdrError.ErrorType construct () {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    public TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize,uint cutVer) {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;    
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = pack (ref destBuf,cutVer);

        if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }

    public TdrError.ErrorType pack (ref TdrWriteBuf destBuf,uint cutVer) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)  {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = destBuf.writeInt32 (iLastClearHeartTime);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

        iRet = destBuf.writeInt16 (nSendHeartNum);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

        // The count is checked against the range 0 to 50 and against the real array length before
        // the loop indexes into astSendHeartData.
        if (0 > nSendHeartNum) {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (50 < nSendHeartNum) {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        if (astSendHeartData.Length < nSendHeartNum) {
            return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }

        // Each element appends its own 64-bit id, so with nSendHeartNum 3 only entries 0, 1 and 2
        // are written, taking 24 bytes after the count.
        for (int i = 0; i < nSendHeartNum; ++i) {
            iRet = astSendHeartData[i].pack (ref destBuf,cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }

        return iRet;
    }

    public TdrError.ErrorType unpack (ref byte[] buffer, int size, ref int usedSize,uint cutVer) {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;    
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        // Delegates to the buffer overload; usedSize is set whether or not it succeeded.
        TdrError.ErrorType iRet = unpack (ref srcBuf,cutVer);
        usedSize = srcBuf.getUsedSize();        


        return iRet;
    }

    public TdrError.ErrorType unpack (ref TdrReadBuf srcBuf,uint cutVer) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)  {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32 (ref iLastClearHeartTime);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

        iRet = srcBuf.readInt16 (ref nSendHeartNum);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

        // A negative count, or one above 50, read from the stream stops unpacking before any
        // element is read.
        if (0 > nSendHeartNum) {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (50 < nSendHeartNum) {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // The default array already has 50 slots, so this runs only if astSendHeartData was
        // replaced by a shorter one. The new array is exactly nSendHeartNum long: an old array of
        // 2 and a count of 5 give a fresh array of 5.
        if (astSendHeartData.Length < nSendHeartNum) {
            astSendHeartData = new FriendHeartInfo[(int)nSendHeartNum];
            for (int i2 = 0; i2 < nSendHeartNum; ++i2) {
                astSendHeartData[i2] = new FriendHeartInfo ();
            }
        }

        // Only the first nSendHeartNum entries are overwritten. With a count of 3 in a 50-slot
        // array, entries 3 to 49 keep their earlier values.
        for (int i = 0; i < nSendHeartNum; ++i) {
            iRet = astSendHeartData[i].unpack (ref srcBuf,cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }

        return iRet;
    }

    public TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize,uint cutVer) {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;    
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet =load (ref srcBuf,cutVer);
        usedSize = srcBuf.getUsedSize();        


        return iRet;
    }

    public TdrError.ErrorType load (ref TdrReadBuf srcBuf,uint cutVer) {
        // Endian handling is switched off on the read buffer before any field, including each
        // element, is read.
        srcBuf.disableEndian();
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)  {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32 (ref iLastClearHeartTime);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

        iRet = srcBuf.readInt16 (ref nSendHeartNum);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

        // load ignores nSendHeartNum when reading the array. It makes sure 50 slots exist and then
        // reads all 50 entries, so the input must hold the full fixed block whatever the count
        // says. The count is not range-checked here.
        if (astSendHeartData.Length < 50) {
            astSendHeartData = new FriendHeartInfo[50];
            for (int i2 = 0; i2 < 50; ++i2) {
                astSendHeartData[i2] = new FriendHeartInfo ();
            }
        }
        for (int i = 0; i < 50; ++i) {
            iRet = astSendHeartData[i].load (ref srcBuf,cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }

        return iRet;
    }

    public TdrError.ErrorType visualize (ref string buffer, int indent, char separator) {
        TdrVisualBuf  destBuf =  new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize (ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();

        return iRet;
    }

    /// <summary>
    /// Prints the two scalar fields first and then each counted entry under its own indexed header.
    /// </summary>
    public TdrError.ErrorType visualize (ref TdrVisualBuf destBuf, int indent, char separator) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        {
            iRet = TdrBufUtil.printVariable (ref destBuf, indent,  separator, "[iLastClearHeartTime]",
                   "{0:d}", iLastClearHeartTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }

        {
            iRet = TdrBufUtil.printVariable (ref destBuf, indent,  separator, "[nSendHeartNum]",
                   "{0:d}", nSendHeartNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }

        // pack and unpack enforce the same bounds. Here they are checked only after the two scalar
        // lines have been printed, so an out-of-range count returns an error with those lines
        // already in destBuf.
        if (0 > nSendHeartNum) {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (50 < nSendHeartNum) {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for (int i0 = 0; i0 < nSendHeartNum; ++i0) {
            // Null entries are skipped and leave no line in the output.
            if (null == astSendHeartData[i0]) {
                continue;
            }

            // Each element gets a header carrying its index i0. Its fields follow one indent level
            // deeper unless indent is negative, in which case indent is passed through unchanged.
            iRet = TdrBufUtil.printVariable (ref destBuf, indent,  separator, "[astSendHeartData]", i0, true);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            if (0 > indent) {
                iRet = astSendHeartData[i0].visualize (ref destBuf, indent, separator);
            } else {
                iRet = astSendHeartData[i0].visualize (ref destBuf, indent + 1, separator);
            }

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }

        return iRet;
    }

    /// <summary>
    /// Validates the buffer before delegating, so an empty array gives
    /// TDR_ERR_INVALID_BUFFER_PARAMETER instead of the size error.
    /// </summary>
    public TdrError.ErrorType getSizeInfo (byte[] buffer, int size, ref uint sizeInfo) {
        if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;    
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo (srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// No size field is defined for this type, so sizeInfo is never set and the result is
    /// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
    /// </summary>
    public TdrError.ErrorType getSizeInfo (TdrReadBuf srcBuf, ref uint sizeInfo) {

        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

}
