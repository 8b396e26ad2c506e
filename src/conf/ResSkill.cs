/*
 * Holds one skill configuration record and converts it to and from three forms: a length-prefixed
 * binary stream (pack and unpack), a fixed-width binary layout (load) and an indented text dump
 * (visualize). Every conversion walks the fields in the same order: iID, the five leading strings,
 * the type, flag and cooldown fields, szEffectName, then the target, buff, damage and display
 * fields. That order is the wire format and must stay identical across pack, unpack and load. The
 * byte-array overloads check the buffer, wrap it in a TdrWriteBuf, TdrReadBuf or TdrVisualBuf and
 * delegate to the buffer-based overloads. Those overloads stop at the first failing step and
 * return its error code.
 */
using tsf4g_tdr_csharp;
namespace conf
{
// 配置文件结构 ResSkill
public class ResSkill : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{

    /// <summary>
    /// Allocates each string field at its full capacity of 64 or 256 zero bytes, so a new record
    /// packs as six empty strings. unpack and load call GetLength on these arrays before reading,
    /// so the arrays must be non-null when either runs.
    /// </summary>
    public ResSkill()
    {
        szName = new byte[LENGTH_szName];
        szIcon = new byte[LENGTH_szIcon];
        szPressedIcon = new byte[LENGTH_szPressedIcon];
        szDesc = new byte[LENGTH_szDesc];
        szEffectDesc = new byte[LENGTH_szEffectDesc];
        szEffectName = new byte[LENGTH_szEffectName];
    }
    /// <summary>
    /// BASEVERSION and CURRVERSION bound the cutVer argument of pack, unpack and load. With both at
    /// 1, every cutVer value normalises to 1, so the too-small error cannot occur and all versions
    /// use the same field list.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// Capacity of szName in bytes, including its zero terminator, so at most 63 text bytes fit.
    /// unpack and load's reallocation use this constant, while pack's length check and load's read
    /// size use the literal 64. A change here must be made to those literals too.
    /// </summary>
    public static readonly uint LENGTH_szName = 64;
    public static readonly uint LENGTH_szIcon = 64;
    public static readonly uint LENGTH_szPressedIcon = 64;
    /// <summary>
    /// The three 256-byte capacities (szDesc, szEffectDesc, szEffectName) allow at most 255 text
    /// bytes when packed; load reads each one as a full 256-byte block.
    /// </summary>
    public static readonly uint LENGTH_szDesc = 256;
    public static readonly uint LENGTH_szEffectDesc = 256;
    public static readonly uint LENGTH_szEffectName = 256;
    /// <summary>
    /// First field in every encoding, stored as a 4-byte signed integer.
    /// </summary>
    public int iID; // item ID
    /// <summary>
    /// Each sz field is a zero-terminated byte string in a fixed-capacity array. When packing, only
    /// the bytes before the first zero count as text.
    /// </summary>
    public byte[] szName; // 技能名字
    public byte[] szIcon; // 技能图标 
    /// <summary>
    /// Same 64-byte capacity and handling as szIcon, and it follows szIcon in every encoding.
    /// </summary>
    public byte[] szPressedIcon;
    public byte[] szDesc; // 技能描述
    public byte[] szEffectDesc; // 技能效果描述
    /// <summary>
    /// These single-byte codes are copied as raw bytes; no method here checks them against any
    /// range.
    /// </summary>
    public byte bSkillType; // 技能类型
    public byte bSkillTrigerCond; // 技能触发条件
    public byte bSkillFunType; // 技能功能类型
    public byte bTargetCampType; // 技能作用目标类型( 敌我阵营)
    public byte bTargetRangeType; // 技能作用类型(自身，范围内自定义个数目标)
    /// <summary>
    /// The ch fields are signed bytes, written and read with writeInt8 and readInt8 and shown in
    /// hex by visualize.
    /// </summary>
    public sbyte chIsRepeatPlay; // 连续技是否可连击
    public sbyte chIsNeedObj; // 是否需要有目标
    public byte bCD; // 技能CD
    public byte bCDGrowType; // CD增长
    /// <summary>
    /// 4-byte signed value stored directly after bCDGrowType; the code here only serialises it.
    /// </summary>
    public int iCDGrowValue;
    public int iCDBuffID; // CD buffID
    /// <summary>
    /// Unlike the other five strings, szEffectName sits after iCDBuffID rather than with the
    /// leading strings, in every encoding.
    /// </summary>
    public byte[] szEffectName; // 技能特效
    public byte bTargetNum; // 作用目标人数
    public int iEffectRangeX; // 技能施法距离（ X轴方向）
    public int iEffectRangeZ; // 技能施法距离（ Z轴方向）
    public int iBuffID; // Buff 技能 ID
    public byte bBuffCampType; // BUFF 技能作用目标阵营
    public int iDuration; // 持续时间
    public int iDamageValue; // 技能攻击力
    public byte bDamageGrowType; // 攻击力增长
    public int iDamageGrowValue; 
    public sbyte chIsDisplay; // 技能是否在技能条中显示
    public sbyte chIsDisplayNormal; // 技能是否在麻将模式技能条中显示
    public sbyte chIsDisplayEndless; // 技能是否在无尽模式技能条中显示
    /// <summary>
    /// Does nothing and always reports success. It does not reset field values; only the
    /// constructor sets the arrays up.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Packs the record into a caller-supplied array. On success, buffer is set to the array the
    /// writer reports through getBeginPtr and usedSize to the number of bytes written. On any
    /// failure, neither buffer nor usedSize is changed.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        // Rejects a null or empty array, and a size larger than the array, before any writer is
        // created.
        if ((buffer == null) || ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        // The writer is given only the first size bytes of buffer to work with.
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType ret = pack(ref destBuf, cutVer);
        // buffer and usedSize are copied back only when the whole record was written.
        if (ret == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return ret;
    }

    /// <summary>
    /// Writes fixed-size numbers at their natural width, and each string as a 4-byte length, its
    /// text bytes and a zero terminator. With all six strings empty, the record takes 81 bytes: 51
    /// bytes of numbers plus 5 bytes per string. With every string at its maximum of 63 or 255 text
    /// bytes, it takes 1035 bytes. A failing write returns at once and leaves a partial record in
    /// destBuf.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        // Normalises cutVer: 0 means the current version, and anything newer than CURRVERSION is
        // clamped to it, so cutVer 7 becomes 1. cutVer is not consulted after these checks, so
        // every accepted version writes the same fields.
        if ((cutVer == 0) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        ret = destBuf.writeInt32(this.iID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // Remembers where the 4-byte length slot starts and reserves it, because the string's size
        // is known only after the text is written. The slot is filled in once the terminator is
        // out.
        int cstrSizeInfoPos_szName = destBuf.getUsedSize();
        ret = destBuf.reserve(4);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        int cstrPos_szName = destBuf.getUsedSize();
        // cstrlen counts bytes up to the first zero, excluding it. A count of 64 or more leaves no
        // room for the terminator, so it is rejected here, after the length slot is reserved but
        // before any text is written.
        int cstrLen_szName = TdrTypeUtil.cstrlen(this.szName);
        if (cstrLen_szName >= 64)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        // writeCString gets only the counted bytes; the terminator is written separately below.
        ret = destBuf.writeCString(this.szName, cstrLen_szName);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // The terminator is written explicitly, since unpack rejects a string whose last counted
        // byte is not zero.
        ret = destBuf.writeUInt8((byte)0);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // The recorded size is text plus terminator. For example, szName holding Fire gives
        // cstrLen 4 and 5 bytes written, so the slot receives 5 and the whole field takes 9 bytes.
        // The positioned writeUInt32 fills the slot reserved at cstrSizeInfoPos_szName.
        int sizeInfo_szName = destBuf.getUsedSize() - cstrPos_szName;
        ret = destBuf.writeUInt32((uint)sizeInfo_szName, cstrSizeInfoPos_szName);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // szIcon repeats the reserve, write, terminate and back-fill sequence, with the same
        // 63-byte text limit.
        int cstrSizeInfoPos_szIcon = destBuf.getUsedSize();
        ret = destBuf.reserve(4);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        int cstrPos_szIcon = destBuf.getUsedSize();
        int cstrLen_szIcon = TdrTypeUtil.cstrlen(this.szIcon);
        if (cstrLen_szIcon >= 64)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        ret = destBuf.writeCString(this.szIcon, cstrLen_szIcon);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8((byte)0);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        int sizeInfo_szIcon = destBuf.getUsedSize() - cstrPos_szIcon;
        ret = destBuf.writeUInt32((uint)sizeInfo_szIcon, cstrSizeInfoPos_szIcon);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // szPressedIcon follows with the same 64-byte limit.
        int cstrSizeInfoPos_szPressedIcon = destBuf.getUsedSize();
        ret = destBuf.reserve(4);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        int cstrPos_szPressedIcon = destBuf.getUsedSize();
        int cstrLen_szPressedIcon = TdrTypeUtil.cstrlen(this.szPressedIcon);
        if (cstrLen_szPressedIcon >= 64)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        ret = destBuf.writeCString(this.szPressedIcon, cstrLen_szPressedIcon);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8((byte)0);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        int sizeInfo_szPressedIcon = destBuf.getUsedSize() - cstrPos_szPressedIcon;
        ret = destBuf.writeUInt32((uint)sizeInfo_szPressedIcon, cstrSizeInfoPos_szPressedIcon);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // Descriptions allow up to 255 text bytes. A 255-byte description packs as 4 + 255 + 1 =
        // 260 bytes, with 256 in its length slot.
        int cstrSizeInfoPos_szDesc = destBuf.getUsedSize();
        ret = destBuf.reserve(4);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        int cstrPos_szDesc = destBuf.getUsedSize();
        int cstrLen_szDesc = TdrTypeUtil.cstrlen(this.szDesc);
        if (cstrLen_szDesc >= 256)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        ret = destBuf.writeCString(this.szDesc, cstrLen_szDesc);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8((byte)0);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        int sizeInfo_szDesc = destBuf.getUsedSize() - cstrPos_szDesc;
        ret = destBuf.writeUInt32((uint)sizeInfo_szDesc, cstrSizeInfoPos_szDesc);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // szEffectDesc follows szDesc under the same 256-byte rule.
        int cstrSizeInfoPos_szEffectDesc = destBuf.getUsedSize();
        ret = destBuf.reserve(4);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        int cstrPos_szEffectDesc = destBuf.getUsedSize();
        int cstrLen_szEffectDesc = TdrTypeUtil.cstrlen(this.szEffectDesc);
        if (cstrLen_szEffectDesc >= 256)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        ret = destBuf.writeCString(this.szEffectDesc, cstrLen_szEffectDesc);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8((byte)0);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        int sizeInfo_szEffectDesc = destBuf.getUsedSize() - cstrPos_szEffectDesc;
        ret = destBuf.writeUInt32((uint)sizeInfo_szEffectDesc, cstrSizeInfoPos_szEffectDesc);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // The single-byte fields follow the strings in declaration order, and unpack and load read
        // them back in exactly this order.
        ret = destBuf.writeUInt8(this.bSkillType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8(this.bSkillTrigerCond);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8(this.bSkillFunType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8(this.bTargetCampType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8(this.bTargetRangeType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // The two ch flags are written as signed bytes; any sbyte value is accepted.
        ret = destBuf.writeInt8(this.chIsRepeatPlay);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeInt8(this.chIsNeedObj);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8(this.bCD);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8(this.bCDGrowType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // iCDGrowValue and iCDBuffID are 4 bytes each. With the five type bytes, two flags, bCD
        // and bCDGrowType, this group takes 17 bytes.
        ret = destBuf.writeInt32(this.iCDGrowValue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeInt32(this.iCDBuffID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // szEffectName is written here, among the numeric fields, with the 255-byte text limit.
        // Its position must match unpack and load.
        int cstrSizeInfoPos_szEffectName = destBuf.getUsedSize();
        ret = destBuf.reserve(4);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        int cstrPos_szEffectName = destBuf.getUsedSize();
        int cstrLen_szEffectName = TdrTypeUtil.cstrlen(this.szEffectName);
        if (cstrLen_szEffectName >= 256)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        ret = destBuf.writeCString(this.szEffectName, cstrLen_szEffectName);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8((byte)0);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        int sizeInfo_szEffectName = destBuf.getUsedSize() - cstrPos_szEffectName;
        ret = destBuf.writeUInt32((uint)sizeInfo_szEffectName, cstrSizeInfoPos_szEffectName);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // The remaining fields take one byte for each b field and four for each i field, 30 bytes
        // in all including the three display flags.
        ret = destBuf.writeUInt8(this.bTargetNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeInt32(this.iEffectRangeX);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeInt32(this.iEffectRangeZ);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeInt32(this.iBuffID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8(this.bBuffCampType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeInt32(this.iDuration);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeInt32(this.iDamageValue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8(this.bDamageGrowType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeInt32(this.iDamageGrowValue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // The three display flags close the record.
        ret = destBuf.writeInt8(this.chIsDisplay);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeInt8(this.chIsDisplayNormal);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeInt8(this.chIsDisplayEndless);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // Reached only when every write succeeded, so ret is TDR_NO_ERROR here.
        return ret;
    }

    /// <summary>
    /// Reads one record from the first size bytes of buffer. usedSize is set to the bytes consumed
    /// even when unpack fails, so on error it shows how far reading got.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        // The buffer is checked the same way as in pack; on rejection, usedSize is left unchanged.
        if ((buffer == null) || ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return ret;
    }

    /// <summary>
    /// Reverses pack, reading the same fields in the same order. For each string, its length slot
    /// is checked against the bytes left, the field's capacity and its zero terminator before the
    /// string is accepted. The first error is returned, and fields already read keep their new
    /// values, so a failed call can leave the record half-updated.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        // Same cutVer normalisation as pack; the value does not change which fields are read.
        if ((cutVer == 0) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        ret = srcBuf.readInt32(ref this.iID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // The string length is read from the stream; it counts the terminator and is checked
        // before any string bytes are read.
        uint sizeInfo_szName = 0;
        ret = srcBuf.readUInt32(ref sizeInfo_szName);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // A length larger than the bytes left in srcBuf means the record is truncated.
        if (((int)sizeInfo_szName) > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        // The array is grown only when the incoming string does not fit, and only up to
        // LENGTH_szName. The replacement is exactly sizeInfo bytes long. For example, a length of
        // 65 fails with TDR_ERR_STR_LEN_TOO_BIG, while 40 into the 64-byte array reuses it.
        if (((int)sizeInfo_szName) > this.szName.GetLength(0))
        {
            if (((int)sizeInfo_szName) <= LENGTH_szName)
            {
                this.szName = new byte[sizeInfo_szName];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }
        // A length of zero is rejected, because even an empty string carries its terminator; the
        // smallest valid value is 1.
        if (1 > sizeInfo_szName)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        // Exactly sizeInfo bytes are copied into the array. Bytes beyond that from an earlier
        // record stay in place, and the checks below make sure a terminator comes before them.
        ret = srcBuf.readCString(ref this.szName, (int)sizeInfo_szName);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // The last counted byte must be the terminator.
        if (this.szName[(int)sizeInfo_szName - 1] != 0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        // cstrlen + 1 must equal the length slot, which rejects a zero inside the text. For
        // example, slot 5 with bytes F, i, 0, e, 0 gives cstrlen 2 and 2 + 1 = 3, not 5, so the
        // result is TDR_ERR_STR_LEN_CONFLICT.
        int cstrLenByCstrlen_szName = (TdrTypeUtil.cstrlen(this.szName) + 1);
        if (sizeInfo_szName != cstrLenByCstrlen_szName)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        // szIcon goes through the same checks: room left, capacity 64, length at least 1,
        // terminator last and no earlier zero.
        uint sizeInfo_szIcon = 0;
        ret = srcBuf.readUInt32(ref sizeInfo_szIcon);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        if (((int)sizeInfo_szIcon) > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        if (((int)sizeInfo_szIcon) > this.szIcon.GetLength(0))
        {
            if (((int)sizeInfo_szIcon) <= LENGTH_szIcon)
            {
                this.szIcon = new byte[sizeInfo_szIcon];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }
        if (1 > sizeInfo_szIcon)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        ret = srcBuf.readCString(ref this.szIcon, (int)sizeInfo_szIcon);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        if (this.szIcon[(int)sizeInfo_szIcon - 1] != 0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        int cstrLenByCstrlen_szIcon = (TdrTypeUtil.cstrlen(this.szIcon) + 1);
        if (sizeInfo_szIcon != cstrLenByCstrlen_szIcon)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        // szPressedIcon is validated against its 64-byte capacity.
        uint sizeInfo_szPressedIcon = 0;
        ret = srcBuf.readUInt32(ref sizeInfo_szPressedIcon);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        if (((int)sizeInfo_szPressedIcon) > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        if (((int)sizeInfo_szPressedIcon) > this.szPressedIcon.GetLength(0))
        {
            if (((int)sizeInfo_szPressedIcon) <= LENGTH_szPressedIcon)
            {
                this.szPressedIcon = new byte[sizeInfo_szPressedIcon];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }
        if (1 > sizeInfo_szPressedIcon)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        ret = srcBuf.readCString(ref this.szPressedIcon, (int)sizeInfo_szPressedIcon);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        if (this.szPressedIcon[(int)sizeInfo_szPressedIcon - 1] != 0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        int cstrLenByCstrlen_szPressedIcon = (TdrTypeUtil.cstrlen(this.szPressedIcon) + 1);
        if (sizeInfo_szPressedIcon != cstrLenByCstrlen_szPressedIcon)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        // szDesc uses the same checks with capacity 256.
        uint sizeInfo_szDesc = 0;
        ret = srcBuf.readUInt32(ref sizeInfo_szDesc);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        if (((int)sizeInfo_szDesc) > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        if (((int)sizeInfo_szDesc) > this.szDesc.GetLength(0))
        {
            if (((int)sizeInfo_szDesc) <= LENGTH_szDesc)
            {
                this.szDesc = new byte[sizeInfo_szDesc];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }
        if (1 > sizeInfo_szDesc)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        ret = srcBuf.readCString(ref this.szDesc, (int)sizeInfo_szDesc);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        if (this.szDesc[(int)sizeInfo_szDesc - 1] != 0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        int cstrLenByCstrlen_szDesc = (TdrTypeUtil.cstrlen(this.szDesc) + 1);
        if (sizeInfo_szDesc != cstrLenByCstrlen_szDesc)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        // szEffectDesc is checked with capacity 256 as well.
        uint sizeInfo_szEffectDesc = 0;
        ret = srcBuf.readUInt32(ref sizeInfo_szEffectDesc);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        if (((int)sizeInfo_szEffectDesc) > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        if (((int)sizeInfo_szEffectDesc) > this.szEffectDesc.GetLength(0))
        {
            if (((int)sizeInfo_szEffectDesc) <= LENGTH_szEffectDesc)
            {
                this.szEffectDesc = new byte[sizeInfo_szEffectDesc];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }
        if (1 > sizeInfo_szEffectDesc)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        ret = srcBuf.readCString(ref this.szEffectDesc, (int)sizeInfo_szEffectDesc);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        if (this.szEffectDesc[(int)sizeInfo_szEffectDesc - 1] != 0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        int cstrLenByCstrlen_szEffectDesc = (TdrTypeUtil.cstrlen(this.szEffectDesc) + 1);
        if (sizeInfo_szEffectDesc != cstrLenByCstrlen_szEffectDesc)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        // Fixed-width numeric fields follow; an error from the reader stops the unpack at that
        // field.
        ret = srcBuf.readUInt8(ref this.bSkillType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bSkillTrigerCond);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bSkillFunType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bTargetCampType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bTargetRangeType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt8(ref this.chIsRepeatPlay);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt8(ref this.chIsNeedObj);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bCD);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bCDGrowType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iCDGrowValue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iCDBuffID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // szEffectName is validated like the other strings, with capacity 256, at the same
        // position where pack wrote it.
        uint sizeInfo_szEffectName = 0;
        ret = srcBuf.readUInt32(ref sizeInfo_szEffectName);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        if (((int)sizeInfo_szEffectName) > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        if (((int)sizeInfo_szEffectName) > this.szEffectName.GetLength(0))
        {
            if (((int)sizeInfo_szEffectName) <= LENGTH_szEffectName)
            {
                this.szEffectName = new byte[sizeInfo_szEffectName];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }
        if (1 > sizeInfo_szEffectName)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        ret = srcBuf.readCString(ref this.szEffectName, (int)sizeInfo_szEffectName);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        if (this.szEffectName[(int)sizeInfo_szEffectName - 1] != 0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        int cstrLenByCstrlen_szEffectName = (TdrTypeUtil.cstrlen(this.szEffectName) + 1);
        if (sizeInfo_szEffectName != cstrLenByCstrlen_szEffectName)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        // The remaining numbers mirror pack's order field by field.
        ret = srcBuf.readUInt8(ref this.bTargetNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iEffectRangeX);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iEffectRangeZ);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iBuffID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bBuffCampType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iDuration);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iDamageValue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bDamageGrowType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iDamageGrowValue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt8(ref this.chIsDisplay);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt8(ref this.chIsDisplayNormal);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // Last field of the record; once it is read, srcBuf's used size covers the whole record.
        ret = srcBuf.readInt8(ref this.chIsDisplayEndless);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        return ret;
    }

    /// <summary>
    /// Same buffer checks and usedSize behaviour as the unpack wrapper, but it reads the
    /// fixed-width layout.
    /// </summary>
    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((buffer == null) || ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return ret;
    }

    /// <summary>
    /// Reads the fixed-width layout, where each string fills its full capacity with no length slot
    /// and numbers keep their natural widths. A record is therefore 1011 bytes: 4 for iID, 192 for
    /// the three 64-byte strings, 512 for the two 256-byte strings, 17 for the type, flag and
    /// cooldown fields, 256 for szEffectName and 30 for the rest. Unlike unpack, no terminator or
    /// length check is made on the strings.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // Called on the reader before any read, so every read below is affected. Because srcBuf is
        // passed by ref, the setting also stays on the caller's reader after load returns.
        srcBuf.disableEndian();
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        if ((cutVer == 0) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        ret = srcBuf.readInt32(ref this.iID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // Exactly 64 bytes are read whatever they contain. If the current array is shorter, for
        // example one sized by unpack, a full 64-byte array replaces it first so the read fits.
        int sizeInfo_szName = (64 - 0);
        if (this.szName.GetLength(0) < sizeInfo_szName)
        {
            this.szName = new byte[LENGTH_szName];
        }
        ret = srcBuf.readCString(ref this.szName, sizeInfo_szName);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // szIcon is read as a 64-byte block.
        int sizeInfo_szIcon = (64 - 0);
        if (this.szIcon.GetLength(0) < sizeInfo_szIcon)
        {
            this.szIcon = new byte[LENGTH_szIcon];
        }
        ret = srcBuf.readCString(ref this.szIcon, sizeInfo_szIcon);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // szPressedIcon is read as a 64-byte block.
        int sizeInfo_szPressedIcon = (64 - 0);
        if (this.szPressedIcon.GetLength(0) < sizeInfo_szPressedIcon)
        {
            this.szPressedIcon = new byte[LENGTH_szPressedIcon];
        }
        ret = srcBuf.readCString(ref this.szPressedIcon, sizeInfo_szPressedIcon);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // Descriptions are read as 256-byte blocks.
        int sizeInfo_szDesc = (256 - 0);
        if (this.szDesc.GetLength(0) < sizeInfo_szDesc)
        {
            this.szDesc = new byte[LENGTH_szDesc];
        }
        ret = srcBuf.readCString(ref this.szDesc, sizeInfo_szDesc);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // szEffectDesc is a 256-byte block directly after szDesc.
        int sizeInfo_szEffectDesc = (256 - 0);
        if (this.szEffectDesc.GetLength(0) < sizeInfo_szEffectDesc)
        {
            this.szEffectDesc = new byte[LENGTH_szEffectDesc];
        }
        ret = srcBuf.readCString(ref this.szEffectDesc, sizeInfo_szEffectDesc);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // Numeric fields are read in the same order and at the same widths as unpack.
        ret = srcBuf.readUInt8(ref this.bSkillType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bSkillTrigerCond);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bSkillFunType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bTargetCampType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bTargetRangeType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt8(ref this.chIsRepeatPlay);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt8(ref this.chIsNeedObj);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bCD);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bCDGrowType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iCDGrowValue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iCDBuffID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // szEffectName is a 256-byte block placed between iCDBuffID and bTargetNum.
        int sizeInfo_szEffectName = (256 - 0);
        if (this.szEffectName.GetLength(0) < sizeInfo_szEffectName)
        {
            this.szEffectName = new byte[LENGTH_szEffectName];
        }
        ret = srcBuf.readCString(ref this.szEffectName, sizeInfo_szEffectName);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // The remaining fields match unpack's order and widths.
        ret = srcBuf.readUInt8(ref this.bTargetNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iEffectRangeX);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iEffectRangeZ);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iBuffID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bBuffCampType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iDuration);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iDamageValue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref this.bDamageGrowType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref this.iDamageGrowValue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt8(ref this.chIsDisplay);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt8(ref this.chIsDisplayNormal);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt8(ref this.chIsDisplayEndless);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        return ret;
    }

    /// <summary>
    /// Builds the text dump in a fresh TdrVisualBuf and hands its contents to buffer even when a
    /// field fails. In that case the string holds the lines written before the failure.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return ret;
    }

    /// <summary>
    /// Prints one entry per field, labelled with the field name in brackets, in the same order as
    /// pack. int fields use decimal format; byte and sbyte fields use two-digit hex, so bCD 30
    /// prints as 0x1e.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", this.iID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // printString is given the whole fixed-capacity array, not a trimmed copy.
        ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szName]", this.szName);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szIcon]", this.szIcon);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szPressedIcon]", this.szPressedIcon);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szDesc]", this.szDesc);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szEffectDesc]", this.szEffectDesc);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // The single-byte codes are shown in hex rather than decimal.
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bSkillType]", "0x{0:x2}", this.bSkillType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bSkillTrigerCond]", "0x{0:x2}", this.bSkillTrigerCond);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bSkillFunType]", "0x{0:x2}", this.bSkillFunType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bTargetCampType]", "0x{0:x2}", this.bTargetCampType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bTargetRangeType]", "0x{0:x2}", this.bTargetRangeType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // Signed flags use the same hex format as the unsigned bytes.
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsRepeatPlay]", "0x{0:x2}", this.chIsRepeatPlay);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsNeedObj]", "0x{0:x2}", this.chIsNeedObj);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCD]", "0x{0:x2}", this.bCD);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCDGrowType]", "0x{0:x2}", this.bCDGrowType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCDGrowValue]", "{0:d}", this.iCDGrowValue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCDBuffID]", "{0:d}", this.iCDBuffID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // szEffectName is printed at its stream position, after iCDBuffID.
        ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szEffectName]", this.szEffectName);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bTargetNum]", "0x{0:x2}", this.bTargetNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEffectRangeX]", "{0:d}", this.iEffectRangeX);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEffectRangeZ]", "{0:d}", this.iEffectRangeZ);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBuffID]", "{0:d}", this.iBuffID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bBuffCampType]", "0x{0:x2}", this.bBuffCampType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDuration]", "{0:d}", this.iDuration);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDamageValue]", "{0:d}", this.iDamageValue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bDamageGrowType]", "0x{0:x2}", this.bDamageGrowType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDamageGrowValue]", "{0:d}", this.iDamageGrowValue);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsDisplay]", "0x{0:x2}", this.chIsDisplay);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsDisplayNormal]", "0x{0:x2}", this.chIsDisplayNormal);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // The last entry's result becomes the method's result.
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsDisplayEndless]", "0x{0:x2}", this.chIsDisplayEndless);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        return ret;
    }

    /// <summary>
    /// Checks that buffer is non-empty and that size fits, then delegates. GetLength is called on
    /// buffer directly, so it must not be null. sizeInfo is not written by either overload.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf. The record has no size
    /// field, so a caller needing its length can use the usedSize returned by unpack or load.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
