/*
 * Serializes a fixed record of one 64-bit and three 32-bit unsigned fields to and from byte
 * buffers, and renders it as text. Each byte-array method checks its arguments, wraps the array in
 * a TdrWriteBuf or TdrReadBuf, and passes it to the overload that takes that buffer. That overload
 * writes or reads the four fields in declaration order and stops at the first code other than
 * TDR_NO_ERROR. unpack and load read the same 20-byte sequence; load differs only in calling
 * disableEndian on the read buffer first. DBOpenIDMapping embeds this record in its lists and
 * calls these buffer overloads once per entry.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
public class AccountGid : tsf4g_csharp_interface, IPackable, IUnpackable {
    public AccountGid() {
    }

    /// <summary>
    /// Both version constants are 1, so the clamping in pack, unpack and load always settles on
    /// version 1: cutVer 0 or 5 both become 1, and every field is always included.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;

    public TdrError.ErrorType construct() {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }


    /// <summary>
    /// A null or empty array, or a size larger than the array, fails before any write. Only on
    /// success is buffer reassigned from getBeginPtr and usedSize set, to 20 for this record; on
    /// failure usedSize keeps the caller's value.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf writebuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType ret = this.pack(ref writebuf, cutVer);

        if (ret == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = writebuf.getBeginPtr();
            usedSize = writebuf.getUsedSize();
        }

        return ret;
    }

    /// <summary>
    /// The field order here, 8 + 4 + 4 + 4 = 20 bytes, is the order unpack and load read back, so
    /// all three must change together.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {
        TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || CURRVERSION < cutVer) { cutVer = CURRVERSION; };
        if (BASEVERSION > cutVer) { return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }

        _ret = destBuf.writeUInt64(this.ullAccountGID);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        _ret = destBuf.writeUInt32(this.dwCreateTime);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        _ret = destBuf.writeUInt32(this.dwZoneID);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        _ret = destBuf.writeUInt32(this.dwLockEndTime);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        return _ret;
    }

    /// <summary>
    /// Unlike pack, usedSize is assigned even when the inner unpack fails, so on error it holds the
    /// read buffer's used size at the point of failure.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return ret;
    }

    /// <summary>
    /// Values are read straight into the fields, so a failure partway leaves the fields read before
    /// it updated and the later ones unchanged.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {
        TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || CURRVERSION < cutVer) { cutVer = CURRVERSION; };
        if (BASEVERSION > cutVer) { return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; };

        _ret = srcBuf.readUInt64(ref this.ullAccountGID);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        _ret = srcBuf.readUInt32(ref this.dwCreateTime);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        _ret = srcBuf.readUInt32(ref this.dwZoneID);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        _ret = srcBuf.readUInt32(ref this.dwLockEndTime);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        return _ret;
    }

    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return ret;
    }

    /// <summary>
    /// srcBuf is passed by ref, so disableEndian acts on the caller's buffer object and not on a
    /// local one.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer) {
        srcBuf.disableEndian();

        TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || CURRVERSION < cutVer) { cutVer = CURRVERSION; };
        if (BASEVERSION > cutVer) { return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }

        _ret = srcBuf.readUInt64(ref this.ullAccountGID);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        _ret = srcBuf.readUInt32(ref this.dwCreateTime);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        _ret = srcBuf.readUInt32(ref this.dwZoneID);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        _ret = srcBuf.readUInt32(ref this.dwLockEndTime);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        return _ret;
    }

    /// <summary>
    /// The rendered text is copied into buffer even when rendering stopped on an error, so it may
    /// hold only the fields printed before the failure.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf visualBuf = new TdrVisualBuf();
        TdrError.ErrorType  ret = visualize(ref visualBuf, indent, separator);
        buffer = visualBuf.getVisualBuf();

        return ret;
    }

    /// <summary>
    /// Each field is printed in decimal under its bracketed name, using the caller's indent and
    /// separator.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
        TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;

        _ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullAccountGID]", "{0:d}", this.ullAccountGID);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        _ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwCreateTime]", "{0:d}", this.dwCreateTime);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        _ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwZoneID]", "{0:d}", this.dwZoneID);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        _ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwLockEndTime]", "{0:d}", this.dwLockEndTime);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        return _ret;
    }

    /// <summary>
    /// An empty array or oversized size gives TDR_ERR_INVALID_BUFFER_PARAMETER; otherwise the
    /// result comes from the overload below, which always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
    /// never writes sizeInfo.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrError.ErrorType ret = TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        ret = this.getSizeInfo(srcBuf, ref sizeInfo);

        return ret;
    }

    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }


    public UInt64 ullAccountGID;
    public UInt32 dwCreateTime;
    public UInt32 dwZoneID;
    public UInt32 dwLockEndTime;
}

}
