/*
 * Reads and writes one fixed-layout record of eight signed integer fields through the TDR buffer
 * types. The fields always go in the same declaration order: pack writes them, and unpack and load
 * read them back one after another, stopping at the first failed buffer call. The byte-array
 * overloads only check bounds and wrap the array before delegating to the buffer overloads. A
 * container such as CSTankKeyDataCheck calls the buffer overloads directly so that each record
 * lands next to its neighbours. visualize lists every field with its own format.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs {
public class CSTankKeyDataUnit : tsf4g_csharp_interface, IPackable, IUnpackable {


    public static readonly uint BASEVERSION =1;
    public static readonly uint CURRVERSION =1;

    /// <summary>
    /// Wire order matches this declaration order. By type width the fields take 32, 16, 8, 16, 8,
    /// 16, 16 and 16 bits, 128 bits per record, with no count or padding between them.
    /// </summary>
    public Int32 iTankID;
    public Int16 nTotalFightCount;
    public SByte chTotalHurtPlayerTimes;
    public Int16 nTotalHurtPlayerValues;
    public SByte chGetHurtTimes;
    public Int16 nGetMaxHurt;
    public Int16 nTankLifeTime;
    public Int16 nTankDieScore;


#region Construct and Pack  Or Unpack
    public TdrError.ErrorType construct() {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Writes this single record into buffer. When pack succeeds, buffer becomes the writer's begin
    /// pointer and usedSize holds the bytes written. On error both are left untouched.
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

        // Any cutVer that is 0 or newer than CURRVERSION collapses to 1, the only version these
        // fields have.
        if (cutVer == 0 || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer) {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        // Each write returns early on failure, so a partial record may remain in destBuf. For
        // example, if the third write fails, iTankID and nTotalFightCount are already in the
        // buffer.
        iRet = destBuf.writeInt32(iTankID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        iRet = destBuf.writeInt16(nTotalFightCount);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        iRet = destBuf.writeInt8(chTotalHurtPlayerTimes);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        iRet = destBuf.writeInt16(nTotalHurtPlayerValues);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        iRet = destBuf.writeInt8(chGetHurtTimes);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        iRet = destBuf.writeInt16(nGetMaxHurt);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        iRet = destBuf.writeInt16(nTankLifeTime);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        iRet = destBuf.writeInt16(nTankDieScore);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        return iRet;
    }

    /// <summary>
    /// usedSize is filled in even when reading fails part way through, which lets a caller see
    /// where the record broke off.
    /// </summary>
    public TdrError.ErrorType unpack(ref Byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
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

        // Fields are read in the same order pack wrote them. Reordering any read here without
        // changing pack would shift every later field.
        iRet = srcBuf.readInt32(ref iTankID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        iRet = srcBuf.readInt16(ref nTotalFightCount);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        iRet = srcBuf.readInt8(ref chTotalHurtPlayerTimes);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        iRet = srcBuf.readInt16(ref nTotalHurtPlayerValues);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        iRet = srcBuf.readInt8(ref chGetHurtTimes);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        iRet = srcBuf.readInt16(ref nGetMaxHurt);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        iRet = srcBuf.readInt16(ref nTankLifeTime);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        iRet = srcBuf.readInt16(ref nTankDieScore);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        // On success each field has been overwritten; on an early return the fields already read
        // hold new values and the rest keep their previous ones.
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
        // load calls disableEndian on the reader before any read and then reads the same eight
        // fields in the same order as unpack. When called from a container, the call repeats for
        // each record on the shared reader.
        srcBuf.disableEndian();


        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer) {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = srcBuf.readInt32(ref iTankID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        iRet = srcBuf.readInt16(ref nTotalFightCount);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        iRet = srcBuf.readInt8(ref chTotalHurtPlayerTimes);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        iRet = srcBuf.readInt16(ref nTotalHurtPlayerValues);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        iRet = srcBuf.readInt8(ref chGetHurtTimes);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        iRet = srcBuf.readInt16(ref nGetMaxHurt);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        iRet = srcBuf.readInt16(ref nTankLifeTime);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }
        iRet = srcBuf.readInt16(ref nTankDieScore);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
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


        // Whole-number fields use decimal formatting, so an iTankID of 1024 prints as 1024.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTankID]", "{0:d}",iTankID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTotalFightCount]", "{0:d}",nTotalFightCount);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        // The two sbyte fields are printed as two hex digits. A value of 10 shows as 0x0a, and a
        // negative value such as -1 shows as 0xff, because sbyte hex formatting uses two's
        // complement.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTotalHurtPlayerTimes]", "0x{0:x2}",chTotalHurtPlayerTimes);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTotalHurtPlayerValues]", "{0:d}",nTotalHurtPlayerValues);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGetHurtTimes]", "0x{0:x2}",chGetHurtTimes);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGetMaxHurt]", "{0:d}",nGetMaxHurt);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTankLifeTime]", "{0:d}",nTankLifeTime);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        // Field order in the printout matches the wire order, so a dump can be read alongside a
        // packed buffer.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTankDieScore]", "{0:d}",nTankDieScore);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Checks only the array bounds; the overload below returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for
    /// every input and never writes sizeInfo.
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
