/*
 * Holds one dialog record (two ushort fields, three fixed-capacity zero-terminated byte strings
 * and a trailing byte) and converts it to and from byte buffers. Each byte-array entry point
 * checks the array, wraps it in a TdrWriteBuf or TdrReadBuf, and hands off to the overload that
 * walks the fields in one fixed order. pack and unpack use a variable-length form in which each
 * string is preceded by a 4-byte count. load instead reads every string as a block of its full
 * capacity, after turning off endian conversion on the read buffer. visualize renders the same
 * fields as text, and getSizeInfo reports that no size info is available.
 */
namespace conf {
using tsf4g_tdr_csharp;

public class ResDialogRes : tsf4g_csharp_interface, IPackable, IUnpackable {
	/// <summary>
	/// Every string field starts as an array of its full capacity. unpack and load can then reuse
	/// it instead of allocating, as long as it stays at least that long.
	/// </summary>
	public ResDialogRes() {
				szWho = new byte[LENGTH_szWho];
		szHeadID = new byte[LENGTH_szHeadID];
		szContent = new byte[LENGTH_szContent];
			}

	public static readonly uint BASEVERSION = (uint)1;
	public static readonly uint CURRVERSION = (uint)1;
	/// <summary>
	/// Capacities include the terminating zero. pack rejects a content length of 64 or more, so
	/// szWho holds at most 63 bytes plus the zero, and unpack accepts a stored count of up to 64.
	/// </summary>
	public static readonly uint LENGTH_szWho = (uint)64;
	public static readonly uint LENGTH_szHeadID = (uint)64;
	public static readonly uint LENGTH_szContent = (uint)256;

        public ushort wSerialID;
    public byte[] szWho;
    public byte[] szHeadID;
    public ushort wNum;
    public byte[] szContent;
    public byte bTrigerTime;

	/// <summary>
	/// Does no work and always reports success, so fields keep the values the constructor gave
	/// them.
	/// </summary>
	public TdrError.ErrorType construct() {
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	/////////// pack ////////////
	public TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// Rejects a null or empty array, or a size larger than the array. In that case neither
		// buffer nor usedSize is touched.
		if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)){
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		// alloc the new memory
		TdrWriteBuf wb = new TdrWriteBuf(ref buffer, size);

		// pack data
		TdrError.ErrorType ret = pack(ref wb, cutVer);

		// refresh used size
		if(TdrError.ErrorType.TDR_NO_ERROR == ret){
			// These are written back only on success. buffer is reassigned from the write buffer's
			// begin pointer, so the caller sees whichever array the TdrWriteBuf wrote into.
			buffer = wb.getBeginPtr();
			usedSize = wb.getUsedSize();
		}

		return ret;
	}

	/// <summary>
	/// Writes the fields in declaration order: 2 bytes, then 4+n+1 bytes for each string with
	/// content length n, 2 bytes, and finally 1 byte. With all three strings empty, the record
	/// takes 2+5+5+2+5+1 = 20 bytes, and each content byte adds one to that.
	/// </summary>
	public TdrError.ErrorType pack (ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		// Normalizes the version. A cutVer of 0, or one above CURRVERSION, becomes CURRVERSION
		// (1), and one below BASEVERSION fails. With both bounds at 1, the only value kept as
		// given is 1.
		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		else if(BASEVERSION > cutVer)
		{
			// struct version smaller than current version supported
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

        // pack field wSerialID of type 'WORD'
        ret = destBuf.writeUInt16(wSerialID);
        if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
            return ret;
        }

        // pack field szWho cstr len info
            int _idareof_szWho = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

            int _used_szWho = destBuf.getUsedSize();
            int _len_szWho = TdrTypeUtil.cstrlen(szWho);
            // The largest accepted content length is 63. Adding the terminator keeps the stored
            // count at or below 64, the limit unpack enforces.
            if (_len_szWho >= LENGTH_szWho) {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            // pack cstring field szWho
            ret = destBuf.writeCString(szWho, _len_szWho);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

        // pack null for cstr field 'szWho'
            ret = destBuf.writeUInt8(0);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
            // refresh the cstring length
            int _val_szWho = destBuf.getUsedSize() - _used_szWho;
            // Overwrites the reserved slot at its saved offset. The count covers the string bytes
            // and the terminator, but not the 4-byte slot itself.
            ret = destBuf.writeUInt32((uint)_val_szWho, _idareof_szWho);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

        // pack field szHeadID cstr len info
            int _idareof_szHeadID = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

            int _used_szHeadID = destBuf.getUsedSize();
            int _len_szHeadID = TdrTypeUtil.cstrlen(szHeadID);
            if (_len_szHeadID >= LENGTH_szHeadID) {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            // pack cstring field szHeadID
            ret = destBuf.writeCString(szHeadID, _len_szHeadID);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

        // pack null for cstr field 'szHeadID'
            ret = destBuf.writeUInt8(0);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
            // refresh the cstring length
            int _val_szHeadID = destBuf.getUsedSize() - _used_szHeadID;
            ret = destBuf.writeUInt32((uint)_val_szHeadID, _idareof_szHeadID);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

        // pack field wNum of type 'WORD'
        ret = destBuf.writeUInt16(wNum);
        if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
            return ret;
        }

        // pack field szContent cstr len info
            int _idareof_szContent = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

            int _used_szContent = destBuf.getUsedSize();
            int _len_szContent = TdrTypeUtil.cstrlen(szContent);
            if (_len_szContent >= LENGTH_szContent) {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            // pack cstring field szContent
            ret = destBuf.writeCString(szContent, _len_szContent);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

        // pack null for cstr field 'szContent'
            ret = destBuf.writeUInt8(0);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
            // refresh the cstring length
            int _val_szContent = destBuf.getUsedSize() - _used_szContent;
            ret = destBuf.writeUInt32((uint)_val_szContent, _idareof_szContent);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

        // pack field bTrigerTime of type 'byte'
            ret = destBuf.writeUInt8(bTrigerTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
		return ret;
	}

	/////////// unpack ////////////
	public TdrError.ErrorType unpack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// Unlike pack, usedSize below is set whether or not unpacking succeeds, so on failure it
		// shows how far the read buffer advanced.
		if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)){
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		// create read handler
		TdrReadBuf rb = new TdrReadBuf(ref buffer, size);

		// unpack data
		TdrError.ErrorType ret = unpack(ref rb, cutVer);

		// set used size
		usedSize = rb.getUsedSize();

		return ret;
	}

	/// <summary>
	/// Reads the fields in the same order pack wrote them, and checks each string's count before
	/// reading its bytes.
	/// </summary>
	public TdrError.ErrorType unpack (ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		else if(BASEVERSION > cutVer)
		{
		        // struct version smaller than base version supported
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

        // unpack field wSerialID of type 'WORD'
        ret = srcBuf.readUInt16(ref wSerialID);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

        // unpack cstring field szWho length info
            uint _used_szWho = 0;
            ret = srcBuf.readUInt32(ref _used_szWho);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
            // The count is compared with the bytes remaining before any allocation. A count larger
            // than what is left fails with a short-buffer error instead of reading past the data.
            if ((int)_used_szWho > srcBuf.getLeftSize()) {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            // The string array is replaced only when the count exceeds its current length, and
            // then only up to the capacity. This happens only if a shorter array was assigned to
            // szWho. A count of 0 is rejected, because every stored string carries at least its
            // terminator.
            if ((int)_used_szWho > szWho.GetLength(0)) {
                if (_used_szWho <= LENGTH_szWho) {
                    szWho = new byte[_used_szWho];
                } else {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }
            else if (1 > _used_szWho) {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            // unpack cstring field szWho
            ret = srcBuf.readCString(ref szWho, (int)_used_szWho);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
            // Two consistency checks follow. The last counted byte must be zero, and the first
            // zero must be that last byte. A count of 4 with bytes 'a','b','c',0 gives cstrlen 3,
            // plus 1 equals 4, which passes. The bytes 'a',0,'c',0 give 1+1 = 2, which differs
            // from 4 and fails.
            if (szWho[_used_szWho - 1] != 0)
            { // '\0' end of cstring
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int _var_szWho = TdrTypeUtil.cstrlen(szWho) + 1;
            if (_used_szWho != _var_szWho) {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

        // unpack cstring field szHeadID length info
            uint _used_szHeadID = 0;
            ret = srcBuf.readUInt32(ref _used_szHeadID);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
            if ((int)_used_szHeadID > srcBuf.getLeftSize()) {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            // Same grow, zero-count and terminator checks as szWho, with a 64-byte limit.
            if ((int)_used_szHeadID > szHeadID.GetLength(0)) {
                if (_used_szHeadID <= LENGTH_szHeadID) {
                    szHeadID = new byte[_used_szHeadID];
                } else {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }
            else if (1 > _used_szHeadID) {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            // unpack cstring field szHeadID
            ret = srcBuf.readCString(ref szHeadID, (int)_used_szHeadID);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
            if (szHeadID[_used_szHeadID - 1] != 0)
            { // '\0' end of cstring
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int _var_szHeadID = TdrTypeUtil.cstrlen(szHeadID) + 1;
            if (_used_szHeadID != _var_szHeadID) {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

        // unpack field wNum of type 'WORD'
        ret = srcBuf.readUInt16(ref wNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

        // unpack cstring field szContent length info
            uint _used_szContent = 0;
            ret = srcBuf.readUInt32(ref _used_szContent);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
            if ((int)_used_szContent > srcBuf.getLeftSize()) {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            // Same checks with a 256-byte limit.
            if ((int)_used_szContent > szContent.GetLength(0)) {
                if (_used_szContent <= LENGTH_szContent) {
                    szContent = new byte[_used_szContent];
                } else {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }
            else if (1 > _used_szContent) {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            // unpack cstring field szContent
            ret = srcBuf.readCString(ref szContent, (int)_used_szContent);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
            if (szContent[_used_szContent - 1] != 0)
            { // '\0' end of cstring
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int _var_szContent = TdrTypeUtil.cstrlen(szContent) + 1;
            if (_used_szContent != _var_szContent) {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

        // unpack field bTrigerTime of type 'byte'
            ret = srcBuf.readUInt8(ref bTrigerTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
		return ret;
	}

	/////////// load ////////////
	public TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)){
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		// create read handler
		TdrReadBuf rb = new TdrReadBuf(ref buffer, size);

		// load data
		TdrError.ErrorType ret = load(ref rb, cutVer);

		// set used size
		usedSize = rb.getUsedSize();

		return ret;
	}

	/// <summary>
	/// Called on the read buffer before any field is read, so every field in this record is read
	/// without endian conversion.
	/// </summary>
	public TdrError.ErrorType load (ref TdrReadBuf srcBuf, uint cutVer)
	{
srcBuf.disableEndian();
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		else if(BASEVERSION > cutVer)
		{
		        // struct version smaller than base version supported
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

        // unpack field wSerialID of type 'WORD'
        ret = srcBuf.readUInt16(ref wSerialID);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

        // unpack field szWho of type 'string_t<64> '
        {
            // Reads a fixed block of 64 bytes, whatever the string content, with no count and no
            // terminator check. A fixed record is 2+64+64+2+256+1 = 389 bytes. The array is
            // regrown to full capacity first if it is shorter.
            int _len_szWho = 64;
            if (szWho.GetLength(0) < _len_szWho) {
                szWho = new byte[LENGTH_szWho];
            }

            // read correct size of data
            ret = srcBuf.readCString(ref szWho, _len_szWho);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
        }

        // unpack field szHeadID of type 'string_t<64> '
        {
            // Fixed 64-byte block, handled the same way as szWho.
            int _len_szHeadID = 64;
            if (szHeadID.GetLength(0) < _len_szHeadID) {
                szHeadID = new byte[LENGTH_szHeadID];
            }

            // read correct size of data
            ret = srcBuf.readCString(ref szHeadID, _len_szHeadID);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
        }

        // unpack field wNum of type 'WORD'
        ret = srcBuf.readUInt16(ref wNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

        // unpack field szContent of type 'string_t<256> '
        {
            // Fixed 256-byte block. This is the largest part of the 389-byte fixed record.
            int _len_szContent = 256;
            if (szContent.GetLength(0) < _len_szContent) {
                szContent = new byte[LENGTH_szContent];
            }

            // read correct size of data
            ret = srcBuf.readCString(ref szContent, _len_szContent);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
        }

        // unpack field bTrigerTime of type 'byte'
        ret = srcBuf.readUInt8(ref bTrigerTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
		return ret;
	}

	/// <summary>
	/// buffer is assigned even when rendering fails, so it then holds the text produced before the
	/// failing field.
	/// </summary>
	public TdrError.ErrorType visualize (ref string buffer, int indent, char separator)
	{
		TdrVisualBuf visualBuf = new TdrVisualBuf();

		// generate visual buff
		TdrError.ErrorType ret = visualize(ref visualBuf, indent, separator);

		// get visual string
		buffer = visualBuf.getVisualBuf();

		return ret;
	}

	/// <summary>
	/// Emits one entry per field in declaration order and stops at the first error. The two ushorts
	/// are printed in decimal and the trailing byte as two hex digits, so 10 prints as 0x0a.
	/// </summary>
	public TdrError.ErrorType visualize (ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		// visualize field 'wSerialID' of type 'WORD'
        ret = TdrBufUtil.printVariable (ref destBuf, indent, separator,
            "[wSerialID]", "{0:d}", wSerialID);
        if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
            return ret;
        }

		// visulaize field 'szWho'

            ret = TdrBufUtil.printString(ref destBuf,
            indent, separator, "[szWho]", szWho);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

		// visulaize field 'szHeadID'

            ret = TdrBufUtil.printString(ref destBuf,
            indent, separator, "[szHeadID]", szHeadID);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

		// visualize field 'wNum' of type 'WORD'
        ret = TdrBufUtil.printVariable (ref destBuf, indent, separator,
            "[wNum]", "{0:d}", wNum);
        if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
            return ret;
        }

		// visulaize field 'szContent'

            ret = TdrBufUtil.printString(ref destBuf,
            indent, separator, "[szContent]", szContent);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }

		// visualize field 'bTrigerTime' of type 'byte'
        ret = TdrBufUtil.printVariable (ref destBuf, indent, separator,
            "[bTrigerTime]", "0x{0:x2}", bTrigerTime);
        if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
            return ret;
        }
		return ret;
	}

    /// <summary>
    /// Applies the same size checks as the other entry points and then delegates. Unless those
    /// checks fail, the result is the overload's constant error.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if(0 == buffer.GetLength(0) || size > buffer.GetLength(0)){
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		// create read handler
		TdrReadBuf rb = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(rb, ref sizeInfo);
	}

	/// <summary>
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves both sizeInfo and srcBuf untouched.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
};
}
