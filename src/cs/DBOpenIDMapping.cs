/*
 * Serializes a record made of a zero-terminated byte string and two counted lists of AccountGid
 * records, and includes later fields only when the version number cutVer is high enough. pack and
 * unpack use a compact layout: a 32-bit length before the string, then for each list a one-byte
 * count followed by only that many nested records. load reads a different, fixed-width layout: a
 * 64-byte string field, then all 32 slots of each list whatever the count. So load does not accept
 * what pack writes, and callers must pair pack with unpack. Each nested entry is handled by
 * calling the matching AccountGid method on the same buffer object.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
public class DBOpenIDMapping : tsf4g_csharp_interface, IPackable, IUnpackable {
    /// <summary>
    /// Preallocates the 64-byte string and 32 AccountGid objects per list. pack, load and visualize
    /// index these slots directly and expect them to exist.
    /// </summary>
    public DBOpenIDMapping() {
        szOpenID = new byte[64];

        astAccountGidList = new cs.AccountGid[32];
        for( int i = 0; i < 32; ++ i )
        {
            astAccountGidList[i] = new cs.AccountGid();
        }
        astDiscardGidList = new cs.AccountGid[32];
        for( int i = 0; i < 32; ++ i )
        {
            astDiscardGidList[i] = new cs.AccountGid();
        }
    }

    /// <summary>
    /// bGidCount and astAccountGidList exist from version 26, and the discard count and list from
    /// 37. With cutVer 30 the discard fields are skipped, and with cutVer 20 both counts and lists
    /// are left out. cutVer 0 or anything above 37 is clamped to 37, which includes every field.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 37;
    public static readonly uint VERSION_bGidCount = 26;
    public static readonly uint VERSION_astAccountGidList = 26;
    public static readonly uint VERSION_bDiscardGidCount = 37;
    public static readonly uint VERSION_astDiscardGidList = 37;
    public static readonly uint LENGTH_szOpenID = 64;

    public TdrError.ErrorType construct() {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }


    /// <summary>
    /// Same contract as AccountGid.pack with a byte array: arguments are checked first, and buffer
    /// and usedSize are assigned only on success.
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

    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {
        TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || CURRVERSION < cutVer) { cutVer = CURRVERSION; };
        if (BASEVERSION > cutVer) { return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }

        // The string's length prefix is known only after the bytes are written. So a 4-byte slot
        // is reserved here and back-patched at _pos_szOpenID once the string and its terminator
        // are out.
        int _pos_szOpenID = destBuf.getUsedSize();
        _ret = destBuf.reserve(sizeof(System.UInt32)); // reserving length for szOpenID
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;
        int _curUsedSize_szOpenID = destBuf.getUsedSize();

        // The string plus its terminator must fit in 64 bytes, so a length of 64 or more before
        // the first zero gives TDR_ERR_STR_LEN_TOO_BIG.
        int __encode_int_length_szOpenID = TdrTypeUtil.cstrlen(szOpenID);
        if (__encode_int_length_szOpenID >= cs.DBOpenIDMapping.LENGTH_szOpenID) 
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        _ret = destBuf.writeCString(this.szOpenID, __encode_int_length_szOpenID);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;
        _ret = destBuf.writeUInt8(0); // append \0 for cstr
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;
        
        // The recorded length counts the terminator. For "abc" it is 3 + 1 = 4, so the prefix and
        // string take 4 + 4 = 8 bytes in all.
        int __encode_int_strlen_szOpenID = destBuf.getUsedSize() - _curUsedSize_szOpenID;
        _ret = destBuf.writeUInt32((UInt32)__encode_int_strlen_szOpenID, _pos_szOpenID);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret; 

        if( cs.DBOpenIDMapping.VERSION_bGidCount <= cutVer )
        {
            _ret = destBuf.writeUInt8(this.bGidCount);
            if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;
        }

        // Only the first bGidCount entries are packed, at 20 bytes each. A count above 32, or
        // above the array length, is rejected after the count byte but before any entry is
        // written. With cutVer 30 and bGidCount 2, the count and list add 1 + 2 × 20 = 41 bytes
        // after the string.
        if( cs.DBOpenIDMapping.VERSION_astAccountGidList <= cutVer )
        {
            if( 32 < this.bGidCount ) return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            if( astAccountGidList.Length < this.bGidCount ) return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;

            for( int __pos = 0; __pos < this.bGidCount; ++ __pos )
            {
                _ret = astAccountGidList[__pos].pack(ref destBuf, cutVer);
                if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) {
                    return _ret;
                }

            }

        }

        // The discard count and list follow the same count-then-entries rule, but only when cutVer
        // is 37. A version-30 pack therefore ends after the account list.
        if( cs.DBOpenIDMapping.VERSION_bDiscardGidCount <= cutVer )
        {
            _ret = destBuf.writeUInt8(this.bDiscardGidCount);
            if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;
        }

        if( cs.DBOpenIDMapping.VERSION_astDiscardGidList <= cutVer )
        {
            if( 32 < this.bDiscardGidCount ) return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            if( astDiscardGidList.Length < this.bDiscardGidCount ) return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;

            for( int __pos = 0; __pos < this.bDiscardGidCount; ++ __pos )
            {
                _ret = astDiscardGidList[__pos].pack(ref destBuf, cutVer);
                if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) {
                    return _ret;
                }

            }

        }

        return _ret;
    }

    /// <summary>
    /// As in AccountGid, usedSize is assigned even when the inner unpack fails.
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
    /// Fields are updated as they are read, so a failure leaves every field read before it changed.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {
        TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || CURRVERSION < cutVer) { cutVer = CURRVERSION; };
        if (BASEVERSION > cutVer) { return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; };

        // The prefix includes the terminator and must not exceed the bytes left in srcBuf;
        // otherwise the method returns TDR_ERR_SHORT_BUF_FOR_READ before reading the string.
        UInt32 _encode_int_strlen_szOpenID = 0;
        _ret = srcBuf.readUInt32(ref _encode_int_strlen_szOpenID);
        if (_ret != TdrError.ErrorType.TDR_NO_ERROR) return _ret;
        if ((int)_encode_int_strlen_szOpenID > srcBuf.getLeftSize()) {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }

        // A length longer than the current array replaces it with an array of exactly that length,
        // up to 64, and longer lengths fail. A length of 0 fails as too small, because there would
        // be no terminator byte to check.
        if (_encode_int_strlen_szOpenID > szOpenID.GetLength(0)) {
            if (_encode_int_strlen_szOpenID <= cs.DBOpenIDMapping.LENGTH_szOpenID)
            {
                szOpenID = new byte[_encode_int_strlen_szOpenID];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        } 
        else if( _encode_int_strlen_szOpenID < 1 ) {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }

        _ret = srcBuf.readCString(ref this.szOpenID, (int)_encode_int_strlen_szOpenID);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        if(szOpenID[_encode_int_strlen_szOpenID  - 1] != 0) {
            // Last byte must be \0.
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        // " +1" for '\0'
        int _encode_int_currlen_szOpenID = TdrTypeUtil.cstrlen(szOpenID) + 1;
        // The first zero must be the last byte read. With length 4, the bytes 'a','b','c',0 pass.
        // The bytes 'a',0,'c',0 give cstrlen 1 + 1 = 2, so the method returns
        // TDR_ERR_STR_LEN_CONFLICT.
        if (_encode_int_strlen_szOpenID != _encode_int_currlen_szOpenID) {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        // Data below version 26 carries no count byte, so the count is reset to 0 rather than
        // keeping a value from an earlier read.
        if( cs.DBOpenIDMapping.VERSION_bGidCount <= cutVer )
        {
            _ret = srcBuf.readUInt8(ref this.bGidCount);
            if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;
        }else{
            bGidCount = 0;
        }

        // A count above 32 is rejected. If the array is shorter than the count, it is replaced by
        // exactly count fresh entries. Otherwise the existing objects are overwritten in place,
        // and slots past the count keep their earlier contents.
        if( cs.DBOpenIDMapping.VERSION_astAccountGidList <= cutVer )
        {
            if( 32 < this.bGidCount ) return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

            if( astAccountGidList.Length < this.bGidCount )
            {
                this.astAccountGidList = new cs.AccountGid[(int)(this.bGidCount)];
                for( int i = 0; i < this.bGidCount; ++ i )
                {
                    this.astAccountGidList[i] = new cs.AccountGid();
                }

            }

            for( int __pos = 0; __pos < this.bGidCount; ++ __pos )
            {
                _ret = astAccountGidList[__pos].unpack(ref srcBuf, cutVer);
                if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) {
                    return _ret;
                }

            }

        }
        else
        {
            if( 32 < this.bGidCount ) return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

            for( int __pos = 0; __pos < this.bGidCount; ++ __pos )
            {
                _ret = astAccountGidList[__pos].construct();
                if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) {
                    return _ret;
                }

            }

        }

        // The discard count and list follow the same rules from version 37. For data from versions
        // 26 to 36, bDiscardGidCount becomes 0 and the discard objects are left as they were.
        if( cs.DBOpenIDMapping.VERSION_bDiscardGidCount <= cutVer )
        {
            _ret = srcBuf.readUInt8(ref this.bDiscardGidCount);
            if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;
        }else{
            bDiscardGidCount = 0;
        }

        if( cs.DBOpenIDMapping.VERSION_astDiscardGidList <= cutVer )
        {
            if( 32 < this.bDiscardGidCount ) return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

            if( astDiscardGidList.Length < this.bDiscardGidCount )
            {
                this.astDiscardGidList = new cs.AccountGid[(int)(this.bDiscardGidCount)];
                for( int i = 0; i < this.bDiscardGidCount; ++ i )
                {
                    this.astDiscardGidList[i] = new cs.AccountGid();
                }

            }

            for( int __pos = 0; __pos < this.bDiscardGidCount; ++ __pos )
            {
                _ret = astDiscardGidList[__pos].unpack(ref srcBuf, cutVer);
                if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) {
                    return _ret;
                }

            }

        }
        else
        {
            if( 32 < this.bDiscardGidCount ) return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

            for( int __pos = 0; __pos < this.bDiscardGidCount; ++ __pos )
            {
                _ret = astDiscardGidList[__pos].construct();
                if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) {
                    return _ret;
                }

            }

        }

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
    /// Reads a fixed-width layout with no length prefix: 64 string bytes, then per list a count
    /// byte and all 32 entries through AccountGid.load at 20 bytes each. For cutVer 37 that is 64 +
    /// 1 + 640 + 1 + 640 = 1346 bytes. For versions 26 to 36 it stops at 705.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer) {
        srcBuf.disableEndian();

        TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || CURRVERSION < cutVer) { cutVer = CURRVERSION; };
        if (BASEVERSION > cutVer) { return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }

        // The string is read as a full 64 bytes whatever its content; unlike unpack, no terminator
        // or length check follows.
        int __load_int_length_szOpenID = (int)cs.DBOpenIDMapping.LENGTH_szOpenID;
        if( this.szOpenID.GetLength(0) < __load_int_length_szOpenID )
        {
            this.szOpenID = new byte[cs.DBOpenIDMapping.LENGTH_szOpenID];
        }
        _ret = srcBuf.readCString(ref this.szOpenID, __load_int_length_szOpenID);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        if( cs.DBOpenIDMapping.VERSION_bGidCount <= cutVer )
        {
            _ret = srcBuf.readUInt8(ref this.bGidCount);
            if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;
        }else{
            bGidCount = 0;
        }

        if( cs.DBOpenIDMapping.VERSION_astAccountGidList <= cutVer )
        {
            // All 32 slots are read regardless of bGidCount, so the array is replaced by 32 fresh
            // entries whenever it is shorter than that.
            if( this.astAccountGidList.Length < 32 )
            {
                this.astAccountGidList = new cs.AccountGid[32];
                for( int i = 0; i < 32; ++ i )
                {
                    this.astAccountGidList[i] = new cs.AccountGid();
                }

            }
            for( int __pos = 0; __pos < 32; ++ __pos )
            {
                _ret = astAccountGidList[__pos].load(ref srcBuf, cutVer);
                if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) {
                    return _ret;
                }

            }

        }else{
            // Below version 26 these construct calls leave each entry unchanged, since
            // AccountGid.construct only returns success.
            for( int __pos = 0; __pos < 32; ++ __pos )
            {
                _ret = astAccountGidList[__pos].construct();
                if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) {
                    return _ret;
                }

            }

        }

        if( cs.DBOpenIDMapping.VERSION_bDiscardGidCount <= cutVer )
        {
            _ret = srcBuf.readUInt8(ref this.bDiscardGidCount);
            if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;
        }else{
            bDiscardGidCount = 0;
        }

        // The discard list is read the same way, all 32 slots, but only from version 37.
        if( cs.DBOpenIDMapping.VERSION_astDiscardGidList <= cutVer )
        {
            if( this.astDiscardGidList.Length < 32 )
            {
                this.astDiscardGidList = new cs.AccountGid[32];
                for( int i = 0; i < 32; ++ i )
                {
                    this.astDiscardGidList[i] = new cs.AccountGid();
                }

            }
            for( int __pos = 0; __pos < 32; ++ __pos )
            {
                _ret = astDiscardGidList[__pos].load(ref srcBuf, cutVer);
                if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) {
                    return _ret;
                }

            }

        }else{
            for( int __pos = 0; __pos < 32; ++ __pos )
            {
                _ret = astDiscardGidList[__pos].construct();
                if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) {
                    return _ret;
                }

            }

        }

        return _ret;
    }

    /// <summary>
    /// The text is copied into buffer even when rendering stopped on an error.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf visualBuf = new TdrVisualBuf();
        TdrError.ErrorType  ret = visualize(ref visualBuf, indent, separator);
        buffer = visualBuf.getVisualBuf();

        return ret;
    }

    /// <summary>
    /// Prints the string, then each count in two-digit hex (0x02 for 2) followed by that many
    /// entries. Each entry gets an indexed header and is printed one indent level deeper, while a
    /// negative indent is passed through unchanged. cutVer plays no part here, so both lists are
    /// printed by their counts alone.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
        TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;

        _ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenID]", this.szOpenID);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        _ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bGidCount]", "0x{0:x2}", this.bGidCount);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        // A count over 32 stops rendering after the count line has already been printed.
        if( 32 < this.bGidCount ) return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

        for( int _i = 0; _i < this.bGidCount; ++ _i )
        {
            // Null slots are skipped without a header, so the printed indexes can have gaps.
            if( null == astAccountGidList[_i] ) continue;
            _ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astAccountGidList]", _i, true);
            if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;
            if( 0 > indent )
            {
                _ret = astAccountGidList[_i].visualize(ref destBuf, indent, separator); // * visualize inner struct
            } else
            {
                _ret = astAccountGidList[_i].visualize(ref destBuf, indent+1, separator); // * visualize inner struct
            }
            if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;
        }

        _ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bDiscardGidCount]", "0x{0:x2}", this.bDiscardGidCount);
        if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;

        if( 32 < this.bDiscardGidCount ) return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

        for( int _i = 0; _i < this.bDiscardGidCount; ++ _i )
        {
            if( null == astDiscardGidList[_i] ) continue;
            _ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astDiscardGidList]", _i, true);
            if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;
            if( 0 > indent )
            {
                _ret = astDiscardGidList[_i].visualize(ref destBuf, indent, separator); // * visualize inner struct
            } else
            {
                _ret = astDiscardGidList[_i].visualize(ref destBuf, indent+1, separator); // * visualize inner struct
            }
            if( _ret != TdrError.ErrorType.TDR_NO_ERROR ) return _ret;
        }

        return _ret;
    }

    /// <summary>
    /// Same behaviour as AccountGid.getSizeInfo: apart from the argument check, the result is
    /// always TDR_ERR_HAVE_NOT_SET_SIZEINFO and sizeInfo is never written.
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


    public byte[] szOpenID;
    public byte bGidCount;
    public cs.AccountGid[] astAccountGidList;
    public byte bDiscardGidCount;
    public cs.AccountGid[] astDiscardGidList;
}

}
