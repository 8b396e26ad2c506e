/*
 * Serializes a table of up to 64 CSTankKeyDataUnit records, prefixed by an sbyte count, to and
 * from TDR buffers. Byte-array entry points check bounds and wrap the array in a reader or writer,
 * then defer to the buffer-based overloads. Those overloads handle the count and then call the
 * unit's matching method for each record on the same shared buffer. Variable-length pack and
 * unpack cover only the counted records, whereas load always covers the full 64-record block.
 * visualize prints the count and then each counted record, indented beneath it.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs {
public class CSTankKeyDataCheck : tsf4g_csharp_interface, IPackable, IUnpackable {


    public static readonly uint BASEVERSION =1;
    public static readonly uint CURRVERSION =1;

    /// <summary>
    /// How many leading astData records are live. pack, unpack and visualize require 0 to 64; load
    /// reads it but never range-checks it.
    /// </summary>
    public SByte chTankCount;
    public CSTankKeyDataUnit[] astData;

    public CSTankKeyDataCheck() {
        // Fills all 64 slots up front so that later methods can index any counted record without a
        // null check.
        astData = new CSTankKeyDataUnit[64];
        for (int i = 0; i < 64; i++) {
            astData[i] = new CSTankKeyDataUnit();
        }
    }

#region Construct and Pack  Or Unpack
    public TdrError.ErrorType construct() {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// On success the caller's buffer reference is replaced with the writer's begin pointer and
    /// usedSize is set. On failure neither is touched, so usedSize is meaningful only for
    /// TDR_NO_ERROR.
    /// </summary>
    public TdrError.ErrorType pack(ref Byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

        TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

        if (iRet == TdrError.ErrorType.TDR_NO_ERROR) {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }

    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // A cutVer of 0 or anything above CURRVERSION is treated as CURRVERSION, so requests of 0,
        // 1 or 7 all pack at version 1.
        if (cutVer == 0 || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer) {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = destBuf.writeInt8(chTankCount);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        // These checks run after the count has already been written. A count of -1 therefore
        // leaves one byte in destBuf and returns TDR_ERR_MINUS_REFER_VALUE.
        if (0 > chTankCount) {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }
        if (64 < chTankCount) {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        // Catches an astData array that was replaced by a shorter one after construction; the
        // 64-slot default never triggers it.
        if (astData.Length < chTankCount) {
            return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }
        // Records are packed in index order directly after the count. With chTankCount 2, the
        // stream is an 8-bit count and then records 0 and 1 at 128 bits each by their field types.
        for (int i = 0; i < chTankCount; i++) {
            iRet = astData[i].pack(ref destBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
        }
        return iRet;
    }

    public TdrError.ErrorType unpack(ref Byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        // Set regardless of iRet, so a failed unpack still tells the caller how many bytes were
        // read.
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer) {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt8(ref chTankCount);

        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        if (0 > chTankCount) {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }
        if (64 < chTankCount) {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        // Replaces astData with exactly chTankCount fresh records only if the current array is too
        // short. Otherwise existing records are reused, and slots beyond the count keep stale
        // values from earlier use.
        if (astData.Length < chTankCount) {
            astData = new CSTankKeyDataUnit[chTankCount];
            for (int idx_astData = 0; idx_astData < chTankCount; idx_astData++) {
                astData[idx_astData] = new CSTankKeyDataUnit();
            }
        }
        for (int i = 0; i < chTankCount; i++) {
            iRet = astData[i].unpack(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
        }
        return iRet;
    }

    public TdrError.ErrorType load(ref Byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer) {
        // load calls disableEndian on the reader before any read and uses a fixed layout rather
        // than the count-driven one that unpack uses.
        srcBuf.disableEndian();


        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer) {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = srcBuf.readInt8(ref chTankCount);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        // Guarantees 64 slots, because the loop below reads every record whatever chTankCount
        // says.
        if (astData.Length < 64) {
            astData = new CSTankKeyDataUnit[64];
            for (int idx_astData = 0; idx_astData < 64; idx_astData++) {
                astData[idx_astData] = new CSTankKeyDataUnit();
            }
        }
        // Always reads 64 records, so a load consumes an 8-bit count plus 64 × 128 bits of record
        // fields by their types.
        for (int i = 0; i < 64; i++) {
            iRet = astData[i].load(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
        }
        return iRet;
    }

    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


        // Printed as two hex digits, so a count of 12 shows as 0x0c.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTankCount]", "0x{0:x2}",chTankCount);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        if (0 > chTankCount) {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }
        if (64 < chTankCount) {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        for (int i = 0; i < chTankCount; i++) {
            // A null record is skipped entirely, including its index label.
            if (null != astData[i]) {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                    return iRet;
                }

                // Negative indent is forwarded as is; a non-negative indent grows by one so each
                // record sits beneath its index label.
                if (0 > indent) {
                    iRet = astData[i].visualize(ref destBuf, indent, separator);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                        return iRet;
                    }
                } else {
                    iRet = astData[i].visualize(ref destBuf, indent + 1, separator);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                        return iRet;
                    }
                }
            }
        }

        return iRet;
    }

    /// <summary>
    /// Validates buffer bounds only. The forwarded call returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for
    /// any input, so sizeInfo stays unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo) {
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

#endregion




}


}
