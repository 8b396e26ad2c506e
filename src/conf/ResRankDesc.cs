/*
 * Serializes one record of fixed-size text buffers, integer fields and two three-element int
 * arrays to and from TDR byte buffers, and prints it as indented text. pack writes a compact form:
 * each string carries a 4-byte length prefix that is reserved first and filled in after the text
 * is written. unpack reads that form back and validates every length against its terminator. load
 * reads a different, fixed-width layout, with each string occupying its full capacity and no
 * prefixes. Every byte[] overload checks its arguments, wraps the array in a TdrWriteBuf or
 * TdrReadBuf, and delegates to the buffer overload.
 */
namespace conf
{
using System;

using tsf4g_tdr_csharp;

public class ResRankDesc: tsf4g_csharp_interface , IPackable , IUnpackable
{
    /// <summary>
    /// All arrays start at full capacity. unpack only replaces a string array when an incoming
    /// length exceeds its current size, and load only replaces one that is shorter than its fixed
    /// width, so a fresh instance is never reallocated by either.
    /// </summary>
    public ResRankDesc()
    {
        szName = new byte[64];
        szIcon = new byte[256];
        szDesc = new byte[1024];
        GiftID = new int[3];
        GiftNum = new int[3];
    }
    /// <summary>
    /// With BASEVERSION and CURRVERSION both 1, every cutVer accepted by pack, unpack or load
    /// resolves to 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// These capacities include the terminating zero byte, so pack accepts at most 63, 255 and 1023
    /// text bytes for the three strings.
    /// </summary>
    public static readonly uint LENGTH_szName = 64;
    public static readonly uint LENGTH_szIcon = 256;
    public static readonly uint LENGTH_szDesc = 1024;
    /// <summary>
    /// Returns success without touching any field; the constructor has already allocated the
    /// arrays.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }
    /// <summary>
    /// Packs into a caller-supplied array, of which only the first size bytes may be used. buffer
    /// is reassigned from the write buffer's start and usedSize is set only on success; on failure
    /// both ref arguments keep the values the caller passed.
    /// </summary>
    public TdrError.ErrorType pack(
             ref byte[] buffer,
             int size,
             ref int usedSize,
             uint cutVer)
    {
        // Rejects a null or empty array, and a size larger than the array itself.
        if( null == buffer || 0 == buffer.GetLength( 0 ) || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);

        TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);

        if( TdrError.ErrorType.TDR_NO_ERROR == iRet )
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }
    /// <summary>
    /// Writes the fields in a fixed order that unpack must read in exactly the same order; the
    /// first failing write's error is returned, and the bytes already written stay in destBuf.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

        // A cutVer of 0 or above CURRVERSION is clamped, so 0 and 7 both become 1.
        if( 0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

            ret = destBuf.writeInt32( this.iID);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            // cS5 is the offset of the 4-byte length slot and sS5 the offset where the text
            // starts. The slot is reserved now and filled once the text length is known.
            int cS5 = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            int sS5 = destBuf.getUsedSize();

                // cstrlen counts the bytes before the first zero. A value of 64 or more means no
                // terminator fits in the 64-byte field, so packing stops with STR_LEN_TOO_BIG.
                int len3 = TdrTypeUtil.cstrlen( this.szName);
		if( len3 >= LENGTH_szName)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
                ret = destBuf.writeCString(this.szName, len3);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                // The terminator is written explicitly because writeCString is given only len3
                // bytes.
                ret = destBuf.writeUInt8( (byte)0);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

            // The stored length covers the text plus its terminator. For szName "Ab", 2 text bytes
            // and 1 zero give lenS5 = 3, which is written back at offset cS5 rather than at the
            // end of the buffer.
            int curS5 = destBuf.getUsedSize();
            uint lenS5 = (uint)(curS5 - sS5);
            ret = destBuf.writeUInt32( lenS5, cS5);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            // szIcon uses the same reserve, write and back-fill sequence as szName, with its own
            // 256-byte limit.
            int cS6 = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            int sS6 = destBuf.getUsedSize();

                int len7 = TdrTypeUtil.cstrlen( this.szIcon);
		if( len7 >= LENGTH_szIcon)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
                ret = destBuf.writeCString(this.szIcon, len7);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = destBuf.writeUInt8( (byte)0);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

            int curS6 = destBuf.getUsedSize();
            uint lenS6 = (uint)(curS6 - sS6);
            ret = destBuf.writeUInt32( lenS6, cS6);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            // Fixed-width fields follow szIcon: int32, int16, int16, int32, int32. The same order
            // is repeated in unpack and load.
            ret = destBuf.writeInt32( this.iUnlockAchievements);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt16( this.nBPBonus);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt16( this.nSalaryFactor);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt32( this.iBonusAttr);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt32( this.iBonusValue);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            // szDesc sits between iBonusValue and iGold in every layout, and uses the same
            // length-prefix scheme with a 1024-byte limit.
            int cS8 = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            int sS8 = destBuf.getUsedSize();

                int len9 = TdrTypeUtil.cstrlen( this.szDesc);
		if( len9 >= LENGTH_szDesc)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
                ret = destBuf.writeCString(this.szDesc, len9);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = destBuf.writeUInt8( (byte)0);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

            int curS8 = destBuf.getUsedSize();
            uint lenS8 = (uint)(curS8 - sS8);
            ret = destBuf.writeUInt32( lenS8, cS8);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt32( this.iGold);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt16( this.nCoupon);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt16( this.nStamina);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

                // Exactly three int32 values are written for each array; the count comes from the
                // loop bound, not from the array's length.
                for (int i0 = 0; i0 < 3 ;i0++)
                {
                    ret = destBuf.writeInt32(this.GiftID[i0]);
                    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    {
                        return ret;
                    }
                }

                for (int i0 = 0; i0 < 3 ;i0++)
                {
                    ret = destBuf.writeInt32(this.GiftNum[i0]);
                    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    {
                        return ret;
                    }
                }

        // For three empty strings the packed record is 67 bytes: 4 for iID, 5 for each string (a
        // 4-byte prefix plus one zero), 16 for the next five numbers, 8 for iGold, nCoupon and
        // nStamina, and 24 for the two arrays.
        return ret;
    }
    /// <summary>
    /// usedSize is set even when unpacking fails, so it then reports how far reading got before the
    /// error.
    /// </summary>
    public TdrError.ErrorType unpack(
             ref byte[] buffer,
             int size,
             ref int usedSize,
             uint cutVer)
    {
        if( null == buffer || 0 == buffer.GetLength( 0 ) || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();

        return iRet;
    }
    /// <summary>
    /// Reads the pack layout. Each string's prefix is checked against the remaining input, against
    /// its capacity, and against the terminator position before the next field is read.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

        if( 0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

                ret = srcBuf.readInt32(ref this.iID);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                    // len10 is the prefix written by pack, which counts the terminator.
                    uint len10 = 0;
                ret = srcBuf.readUInt32( ref len10);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                // A length larger than the bytes still unread is rejected before any array is
                // allocated or any text is read.
                if (len10 > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }

                // The array grows only up to its capacity. If szName has been replaced by a
                // 10-byte array, a length of 40 allocates 40 bytes, while 65 exceeds LENGTH_szName
                // and fails.
                if (len10 > this.szName.GetLength(0))
                {
                    if (len10 <= LENGTH_szName)
                    {
                        this.szName = new byte[len10];
                    }
                    else
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }
                }

            // A zero length is rejected because even an empty string needs one byte for its
            // terminator.
            if( 1 > len10)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

                // Only the first len10 bytes of szName are overwritten. Later bytes keep earlier
                // content, but the two checks below guarantee a zero at len10-1, so cstrlen never
                // reaches them.
                ret = srcBuf.readCString(ref this.szName, (int)len10);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

		// The last byte counted by the prefix must be the terminator.
		if (this.szName[len10-1]  != 0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		// The text must also contain no earlier zero. For the bytes 'A', 0, 'B', 0 with len10 = 4,
		// cstrlen gives 1, so 2 is not equal to 4 and the record is rejected.
		int strLenszName = TdrTypeUtil.cstrlen(szName) + 1;
		if(len10 != strLenszName)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;			
		}

                    // szIcon is validated the same way as szName: remaining-input check, capacity
                    // check, minimum length, terminator position and no embedded zero.
                    uint len17 = 0;
                ret = srcBuf.readUInt32( ref len17);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                if (len17 > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }

                if (len17 > this.szIcon.GetLength(0))
                {
                    if (len17 <= LENGTH_szIcon)
                    {
                        this.szIcon = new byte[len17];
                    }
                    else
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }
                }

            if( 1 > len17)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

                ret = srcBuf.readCString(ref this.szIcon, (int)len17);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

		if (this.szIcon[len17-1]  != 0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		int strLenszIcon = TdrTypeUtil.cstrlen(szIcon) + 1;
		if(len17 != strLenszIcon)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;			
		}

                // These reads mirror the fixed-width writes in pack, in the same order.
                ret = srcBuf.readInt32( ref this.iUnlockAchievements);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = srcBuf.readInt16( ref this.nBPBonus);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = srcBuf.readInt16( ref this.nSalaryFactor);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = srcBuf.readInt32( ref this.iBonusAttr);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = srcBuf.readInt32( ref this.iBonusValue);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                    // szDesc gets the same five checks as the other strings, against its own
                    // 1024-byte capacity.
                    uint len26 = 0;
                ret = srcBuf.readUInt32( ref len26);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                if (len26 > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }

                if (len26 > this.szDesc.GetLength(0))
                {
                    if (len26 <= LENGTH_szDesc)
                    {
                        this.szDesc = new byte[len26];
                    }
                    else
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }
                }

            if( 1 > len26)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

                ret = srcBuf.readCString(ref this.szDesc, (int)len26);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

		if (this.szDesc[len26-1]  != 0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		int strLenszDesc = TdrTypeUtil.cstrlen(szDesc) + 1;
		if(len26 != strLenszDesc)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;			
		}

                ret = srcBuf.readInt32( ref this.iGold);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = srcBuf.readInt16( ref this.nCoupon);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = srcBuf.readInt16( ref this.nStamina);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                    // Exactly three values are read into each array, overwriting its first three
                    // elements.
                    for (int i0 = 0; i0 < 3 ;i0++)
                    {
                        ret = srcBuf.readInt32(ref this.GiftID[i0]);
                        if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                        {
                            return ret;
                        }
                    }

                    for (int i0 = 0; i0 < 3 ;i0++)
                    {
                        ret = srcBuf.readInt32(ref this.GiftNum[i0]);
                        if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                        {
                            return ret;
                        }
                    }

        return ret;
    }
    /// <summary>
    /// Same argument checks as unpack; usedSize reports the bytes consumed even on failure.
    /// </summary>
    public TdrError.ErrorType load(
             ref byte[] buffer,
             int size,
             ref int usedSize,
             uint cutVer)
    {
        if( null == buffer || 0 == buffer.GetLength( 0 ) || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();

        return iRet;
    }
    /// <summary>
    /// Reads the fixed-width layout: each string fills its whole capacity, and there are no length
    /// prefixes or terminator checks. If each string read consumes the count it is given, one
    /// record spans 1396 bytes: 64, 256 and 1024 for the strings, plus 52 for the numbers and
    /// arrays.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // Endian handling is switched off on the buffer before the first read, so the integers
        // below are read with a different byte-order treatment than unpack uses.
        srcBuf.disableEndian();
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

        if( 0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

            ret = srcBuf.readInt32( ref this.iID);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

                // Always reads 64 bytes for szName. An array shorter than that is first replaced
                // by one of full capacity so the read fits.
                int nameLen0 = 64;
                if (this.szName.GetLength(0) < nameLen0)
                {
                    this.szName = new byte[LENGTH_szName];
                }
                ret = srcBuf.readCString(ref this.szName, nameLen0);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                // szIcon is read as a fixed 256-byte block.
                int nameLen1 = 256;
                if (this.szIcon.GetLength(0) < nameLen1)
                {
                    this.szIcon = new byte[LENGTH_szIcon];
                }
                ret = srcBuf.readCString(ref this.szIcon, nameLen1);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = srcBuf.readInt32( ref this.iUnlockAchievements);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = srcBuf.readInt16( ref this.nBPBonus);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = srcBuf.readInt16( ref this.nSalaryFactor);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = srcBuf.readInt32( ref this.iBonusAttr);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = srcBuf.readInt32( ref this.iBonusValue);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                // szDesc is read as a fixed 1024-byte block, after iBonusValue, as in the other
                // layouts.
                int nameLen2 = 1024;
                if (this.szDesc.GetLength(0) < nameLen2)
                {
                    this.szDesc = new byte[LENGTH_szDesc];
                }
                ret = srcBuf.readCString(ref this.szDesc, nameLen2);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = srcBuf.readInt32( ref this.iGold);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = srcBuf.readInt16( ref this.nCoupon);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                ret = srcBuf.readInt16( ref this.nStamina);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                    // The arrays are read as three int32 values each, as in unpack.
                    for (int i0 = 0; i0 < 3 ;i0++)
                    {
                        ret = srcBuf.readInt32(ref this.GiftID[i0]);
                        if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                        {
                            return ret;
                        }
                    }

                    for (int i0 = 0; i0 < 3 ;i0++)
                    {
                        ret = srcBuf.readInt32(ref this.GiftNum[i0]);
                        if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                        {
                            return ret;
                        }
                    }

        return ret;
    }
    /// <summary>
    /// buffer receives the formatted text even when formatting fails partway, so it may hold a
    /// partial dump.
    /// </summary>
    public TdrError.ErrorType visualize(
              ref string buffer,
              int indent,
              Char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();

        TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);

        buffer = destBuf.getVisualBuf();

        return ret;
    }
    /// <summary>
    /// Prints one labelled entry per field, in pack order, and stops at the first failed print.
    /// </summary>
    public TdrError.ErrorType visualize(
             ref TdrVisualBuf destBuf,
             int indent,
              Char separator)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        
            ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iID]", "{0:d}", this.iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            // printString is given the whole byte array; what it prints beyond the terminator is
            // up to TdrBufUtil.
            ret = TdrBufUtil.printString( ref destBuf, indent, separator, "[szName]", this.szName);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = TdrBufUtil.printString( ref destBuf, indent, separator, "[szIcon]", this.szIcon);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iUnlockAchievements]", "{0:d}", this.iUnlockAchievements);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[nBPBonus]", "{0:d}", this.nBPBonus);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[nSalaryFactor]", "{0:d}", this.nSalaryFactor);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iBonusAttr]", "{0:d}", this.iBonusAttr);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iBonusValue]", "{0:d}", this.iBonusValue);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = TdrBufUtil.printString( ref destBuf, indent, separator, "[szDesc]", this.szDesc);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iGold]", "{0:d}", this.iGold);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[nCoupon]", "{0:d}", this.nCoupon);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[nStamina]", "{0:d}", this.nStamina);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            // printArray writes the header for a three-element array, and the loop then appends
            // each element with the "{0:d}" format.
            ret = TdrBufUtil.printArray( ref destBuf, indent, separator, "[GiftID]", 3);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            for( int i0 = 0; i0< 3; i0++ )
            {
                ret = destBuf.sprintf("{0:d}", this.GiftID[i0]);
                if(TdrError.ErrorType.TDR_NO_ERROR != ret )
                {
                     return ret;
                }
            }

            // One separator is written after the third element, closing the array's entry.
            ret = destBuf.sprintf("{0}",separator);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }

            ret = TdrBufUtil.printArray( ref destBuf, indent, separator, "[GiftNum]", 3);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            for( int i0 = 0; i0< 3; i0++ )
            {
                ret = destBuf.sprintf("{0:d}", this.GiftNum[i0]);
                if(TdrError.ErrorType.TDR_NO_ERROR != ret )
                {
                     return ret;
                }
            }

            ret = destBuf.sprintf("{0}",separator);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }


        return ret;
    }

    /// <summary>
    /// Checks for an empty array or an oversized size and then delegates; the result comes entirely
    /// from the overload below.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) 
    {
        if( 0 == buffer.GetLength( 0 ) || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);

        return this.getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

    public int iID;
    /// <summary>
    /// szName, szIcon and szDesc hold zero-terminated bytes, not .NET strings; pack sends only the
    /// bytes before the first zero.
    /// </summary>
    public byte[] szName;
    public byte[] szIcon;
    public int iUnlockAchievements;
    public short nBPBonus;
    public short nSalaryFactor;
    public int iBonusAttr;
    public int iBonusValue;
    public byte[] szDesc;
    public int iGold;
    public short nCoupon;
    public short nStamina;
    /// <summary>
    /// GiftID and GiftNum are each serialized as exactly three int32 values, so each array needs at
    /// least three elements.
    /// </summary>
    public int[] GiftID;
    public int[] GiftNum;
}
}
