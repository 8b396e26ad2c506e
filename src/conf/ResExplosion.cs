/*
 * Holds one explosion record and converts it between its fields and bytes in two layouts. In the
 * layout used by pack and unpack, the effect name is a 32-bit byte count followed by
 * zero-terminated text. In the layout read by load, the name is a fixed 64-byte field with no
 * count. The byte-array overloads only validate the array and wrap it in a buffer, then delegate
 * to the buffer overloads, which hold the field order. Every path handles the fields in
 * declaration order, so reordering one means reordering pack, unpack, load and visualize together.
 */
using tsf4g_tdr_csharp;

namespace conf
{
public class ResExplosion : tsf4g_csharp_interface, IPackable, IUnpackable
{
    /// <summary>
    /// BASEVERSION and CURRVERSION are both 1, so every cutVer passed to pack, unpack or load is
    /// normalized to 1 and the version-too-small checks cannot currently fire.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    public int iID;
    public sbyte chType;
    public short nRange;
    public int iDamageFactor;
    public int iSplitAmmoNum;
    public int iSplitAmmoID;
    /// <summary>
    /// Raw name bytes treated as zero-terminated text. pack rejects a name whose measured length
    /// reaches 64, so at most 63 text bytes plus the terminator are accepted.
    /// </summary>
    public byte[] szEffectName;
    /// <summary>
    /// The upper bound unpack uses when it must grow szEffectName; load also allocates this size.
    /// </summary>
    public static readonly uint LENGTH_szEffectName = 64;
    public sbyte chIfAutoExplode;
    public ResExplosion()
    {
			// Starts at the full 64 bytes, so unpack normally never reallocates, because any
			// accepted count up to 64 fits the existing array.
			szEffectName= new byte[64];
    }
    
    /// <summary>
    /// Does no setup and always reports success; field defaults come from the constructor.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }
    
    /// <summary>
    /// buffer and usedSize are replaced with the writer's start and byte count only on success; on
    /// an error both keep the caller's values. size may be smaller than the array but not larger.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if(buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType ret = pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR == ret)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return ret;
    }
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType ret;
        // A cutVer of 0, or one above CURRVERSION, means the current version; for example, 0 and 7
        // both become 1.
        if (cutVer == 0 || CURRVERSION < cutVer)
            cutVer = CURRVERSION;
        if (BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    
        ret = destBuf.writeInt32(iID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = destBuf.writeInt8(chType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = destBuf.writeInt16(nRange);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = destBuf.writeInt32(iDamageFactor);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = destBuf.writeInt32(iSplitAmmoNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = destBuf.writeInt32(iSplitAmmoID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        {
            // The position of the count slot is remembered and space for an int is reserved. The
            // text and one zero byte are then written, and the count is written back into the slot
            // as the bytes from tmp_begin to the current end.
            int tmp_countpos = destBuf.getUsedSize();
            ret = destBuf.reserve(sizeof(int));
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                return ret;
            int tmp_begin = destBuf.getUsedSize();
            int len = TdrTypeUtil.cstrlen(szEffectName);
            if (len >= 64)
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            ret = destBuf.writeCString(szEffectName, len);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                return ret;
            ret = destBuf.writeUInt8(0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                return ret;
            // For the name "abc", len is 3, so three text bytes plus the zero follow the slot and
            // the stored count is 4.
            int tmp_cnt = (int)((uint)destBuf.getUsedSize() - tmp_begin);
            ret = destBuf.writeUInt32((uint)tmp_cnt, tmp_countpos);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                return ret;
        
        }
    
        ret = destBuf.writeInt8(chIfAutoExplode);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        return ret;
    }
    
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if(buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
        // usedSize is set even when unpacking fails, so the caller sees how far the reader got
        // before the error.
        usedSize = srcBuf.getUsedSize();
        return ret;
    }
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType ret;
        if (cutVer == 0 || CURRVERSION < cutVer)
            cutVer = CURRVERSION;
        if (BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    
        ret = srcBuf.readInt32(ref iID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = srcBuf.readInt8(ref chType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = srcBuf.readInt16(ref nRange);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = srcBuf.readInt32(ref iDamageFactor);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = srcBuf.readInt32(ref iSplitAmmoNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = srcBuf.readInt32(ref iSplitAmmoID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        {
            // The checks run in this order: the count must fit the unread bytes, must not exceed
            // 64 when the array has to grow, must be at least 1, the last counted byte must be
            // zero, and the first zero must be that last byte. A count of 4 for "abc" plus a zero
            // passes. A count of 4 for "ab" plus two zeros fails the final check, because the text
            // length plus one is 3.
            uint tmp_cnt = 0;
            ret = srcBuf.readUInt32(ref tmp_cnt);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                return ret;
            if(tmp_cnt > srcBuf.getLeftSize())
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            // The array is replaced only when it is shorter than the count. A short name read into
            // a larger array leaves earlier bytes past the count in place; the checks below stop
            // the length at the counted terminator, so those bytes never enter the name.
            if (tmp_cnt > szEffectName.GetLength(0))
            {
                    if(tmp_cnt <= LENGTH_szEffectName)
                    {
                        szEffectName = new byte[tmp_cnt];
                    }
                else
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        
            if(1 > tmp_cnt)
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            ret = srcBuf.readCString(ref szEffectName, (int)tmp_cnt);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                return ret;
            if(szEffectName[tmp_cnt - 1] != 0)
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            int len = TdrTypeUtil.cstrlen(
                szEffectName) + 1;
            if (tmp_cnt != len)
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
    
        ret = srcBuf.readInt8(ref chIfAutoExplode);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        return ret;
    }
    
    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if(buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return ret;
    }
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // The reader's endian handling is switched off before the first field is read. The fields
        // then follow the same order as in unpack, except for the name.
        srcBuf.disableEndian();
        TdrError.ErrorType ret;
        if (cutVer == 0 || CURRVERSION < cutVer)
            cutVer = CURRVERSION;
        if (BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    
        ret = srcBuf.readInt32(ref iID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = srcBuf.readInt8(ref chType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = srcBuf.readInt16(ref nRange);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = srcBuf.readInt32(ref iDamageFactor);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = srcBuf.readInt32(ref iSplitAmmoNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = srcBuf.readInt32(ref iSplitAmmoID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        // Here the name has no count: exactly 64 bytes are always read, after growing the array to
        // 64 if it is smaller, and neither the length nor a terminator is checked.
        int tmp_cnt = 64;
        if (szEffectName.GetLength(0) < tmp_cnt)
        {
                szEffectName = new byte[LENGTH_szEffectName];
        }
    
        ret = srcBuf.readCString(ref szEffectName, tmp_cnt);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = srcBuf.readInt8(ref chIfAutoExplode);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        return ret;
    }
    
    /// <summary>
    /// Builds a fresh text buffer and fills it through the buffer overload. It returns that text
    /// even when a field fails to print, in which case the text holds only the fields before the
    /// failure.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType ret = visualize(ref destBuf, indent,  separator);
        buffer = destBuf.getVisualBuf();
        return ret;
    }
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
    
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        // chType and chIfAutoExplode print as two-digit hex, the other integers as decimal, and
        // the name goes through the string printer.
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chType]", "0x{0:x2}", chType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRange]", "{0:d}", nRange);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDamageFactor]", "{0:d}", iDamageFactor);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSplitAmmoNum]", "{0:d}", iSplitAmmoNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSplitAmmoID]", "{0:d}", iSplitAmmoID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szEffectName]", szEffectName);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIfAutoExplode]", "0x{0:x2}", chIfAutoExplode);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        return ret;
    }
    
    /// <summary>
    /// After checking the array it always yields TDR_ERR_HAVE_NOT_SET_SIZEINFO, because the buffer
    /// overload reports no size information and leaves sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if(buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
