/*
 * Holds one flat record of numbers, two 64-bit times and five zero-terminated byte strings in
 * public fields, and converts it to and from binary and text. pack and unpack share one wire
 * layout: a fixed field order in which each string carries a 4-byte length prefix and a trailing
 * zero byte. load reads a different, fixed-width layout where every string takes its full maximum
 * size and has no prefix. visualize prints each field as a labelled line. Each array-taking
 * overload checks the raw buffer, wraps it in a reader, writer or text buffer, and delegates to
 * the overload that works on that object.
 */
namespace cs
{
using tsf4g_tdr_csharp;

/// <summary>
/// All state lives in public fields that unpack and load overwrite in place. An instance reused for
/// several reads keeps the last values, including string arrays that an earlier read enlarged.
/// </summary>
public  class SecRoundStartFlow: tsf4g_csharp_interface, IPackable, IUnpackable
{
/// <summary>
/// Scalars start at zero and each string array is allocated at its LENGTH_ size, filled with zero
/// bytes. A fresh object therefore packs as five empty strings of 5 bytes each (4-byte prefix plus
/// one zero) and 128 bytes of numbers, 153 bytes in all.
/// </summary>
public SecRoundStartFlow()
{
tDtEventTime = new ulong();
dwBattleID = new uint();
tClientStartTime = new ulong();
iPlatID = new int();
iAreaID = new int();
iZoneID = new int();
iSvrUserMoney1 = new int();
iSvrUserMoney2 = new int();
iSvrRoundMode = new int();
iSvrRoundMapId = new int();
iSvrRoundDiffculty = new int();
iUserTankID = new int();
iUserTankHP = new int();
iUserTankAttack = new int();
iTeamMember1ID = new int();
iTeamMember1Ability = new int();
iTeamMember1SkillID = new int();
iTeamMember1SkillLevel = new int();
iTeamMember2ID = new int();
iTeamMember2Ability = new int();
iTeamMember2SkillID = new int();
iTeamMember2SkillLevel = new int();
iGodBless = new int();
iUserItem1Stock = new int();
iUserItem2Stock = new int();
iUserItem3Stock = new int();
iSecScoreBuff = new int();
iSecMoneyBuff = new int();
iSecExpBuff = new int();
iSvrEnemyTankCount = new int();
// pack sends only the bytes before the first zero in each array, so any bytes after that zero are
// ignored on write.
szOpenID = new byte[LENGTH_szOpenID];
szGameSvrId = new byte[LENGTH_szGameSvrId];

szGameAppID = new byte[LENGTH_szGameAppID];

szUserName = new byte[LENGTH_szUserName];

szUserTankInfo = new byte[LENGTH_szUserTankInfo];


}
#region METALIB_EXPORT_MACROS
/// <summary>
/// Both versions are 1. After clamping, every cutVer passed to pack, unpack or load ends as 1, and
/// no field depends on the version.
/// </summary>
public static readonly uint BASEVERSION = 1;
public static readonly uint CURRVERSION = 1;
/// <summary>
/// Each LENGTH_ value counts the terminating zero. pack allows at most LENGTH-1 visible bytes,
/// unpack rejects prefixes above LENGTH, and load reads exactly LENGTH bytes. pack and load repeat
/// these values as literals, so changing a constant alone leaves those checks and widths as they
/// were.
/// </summary>
public static readonly uint LENGTH_szOpenID = 64;

public static readonly uint LENGTH_szGameSvrId = 25;

public static readonly uint LENGTH_szGameAppID = 32;

public static readonly uint LENGTH_szUserName = 64;

public static readonly uint LENGTH_szUserTankInfo = 64;

#endregion
/// <summary>
/// Reports success without touching any field, so it does not reset an instance for reuse.
/// </summary>
public TdrError.ErrorType construct()
{
return TdrError.ErrorType.TDR_NO_ERROR;
}
#region towrite
/// <summary>
/// Array entry point for writing. Only the first size bytes of buffer are offered to the writer,
/// and size may be smaller than the array.
/// </summary>
public TdrError.ErrorType pack(
    ref byte[] buffer, 
    int size, 
    ref int usedSize, 
    uint cutVer)
{
    // Rejects a null or empty array, or a size larger than the array, before any writer is built.
    if((null == buffer)||(0 == buffer.GetLength(0))
     || size > buffer.GetLength(0) )
    {
        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }
	TdrWriteBuf destBufObj = new TdrWriteBuf(ref buffer, size);
    TdrError.ErrorType ret = pack( ref destBufObj, cutVer);
    // buffer and usedSize are updated only on success. On any error the caller's usedSize keeps
    // its old value.
    if( TdrError.ErrorType.TDR_NO_ERROR == ret)
    {
		// buffer is reassigned to whatever the writer reports as its start. usedSize becomes the
		// total bytes written, for example 153 for a freshly constructed object.
		buffer = destBufObj.getBeginPtr();
        usedSize = destBufObj.getUsedSize();
    }
    return ret;
}


/// <summary>
/// Writes every field in one fixed order, stopping at the first failing write and returning its
/// error. unpack reads the same order, so reordering or adding a field here must be mirrored there
/// or older data will misparse.
/// </summary>
public TdrError.ErrorType pack(
    ref TdrWriteBuf destBuf, 
    uint cutVer)
{
	TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
	// Clamps cutVer: 0 and anything above CURRVERSION both become CURRVERSION. For example, 0
	// becomes 1 and 5 becomes 1.
	if (0 == cutVer || CURRVERSION < cutVer)
	{
	    cutVer = CURRVERSION;
	}
	if (BASEVERSION > cutVer)
	{
        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	}
    // Length-prefix scheme: remember the offset, reserve a 4-byte slot, write the string and its
    // zero, then fill the slot with the byte count written after it. For "abc" the slot gets 4 and
    // the bytes are a, b, c, 0.
    int usedSizeInfo = destBuf.getUsedSize();
	ret = destBuf.reserve(sizeof(uint));
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    int usedSizeOld = destBuf.getUsedSize();
    int strLen = 0;
    // The length is counted up to the first zero byte, not the array length, so unused tail bytes
    // are never sent.
    strLen = TdrTypeUtil.cstrlen(szGameSvrId);
    // A limit of 25 allows at most 24 visible bytes, so the string plus its terminator fits in the
    // 25 bytes that unpack accepts.
    if (strLen >= 25)
    {
        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }
	ret = destBuf.writeCString(szGameSvrId, strLen);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
	// writeCString was given the length without the terminator, so the zero byte is written
	// separately. Both the prefix and unpack's checks count it.
	ret = destBuf.writeUInt8(0);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


    // The difference from usedSizeOld excludes the 4-byte slot itself, so the stored value is
    // strLen + 1.
    uint usedSizeCurr = (uint)(destBuf.getUsedSize() - usedSizeOld);
    // Back-fills the reserved slot at its remembered offset without moving the write position.
    ret = destBuf.writeUInt32(usedSizeCurr, usedSizeInfo);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	// The 8-byte event time sits between the first two strings on the wire. That differs from the
	// field declaration order, and unpack and load read it at the same place.
	ret = destBuf.writeUInt64(tDtEventTime);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}

    // The second string uses the same reserve, write and back-fill scheme, with its own offset
    // variables.
    int usedSizeInfo_EventLog = destBuf.getUsedSize();
	ret = destBuf.reserve(sizeof(uint));
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    int usedSizeOld_EventLog = destBuf.getUsedSize();
    int strLen_EventLog = 0;
    strLen_EventLog = TdrTypeUtil.cstrlen(szGameAppID);
    // Allows at most 31 visible bytes, matching the 32-byte LENGTH_szGameAppID.
    if (strLen_EventLog >= 32)
    {
        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }
	ret = destBuf.writeCString(szGameAppID, strLen_EventLog);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
	ret = destBuf.writeUInt8(0);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


    uint usedSizeCurr_EventLog = (uint)(destBuf.getUsedSize() - usedSizeOld_EventLog);
    ret = destBuf.writeUInt32(usedSizeCurr_EventLog, usedSizeInfo_EventLog);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}

    // Third prefixed string; the same scheme follows.
    int usedSizeInfo_EventLog_1 = destBuf.getUsedSize();
	ret = destBuf.reserve(sizeof(uint));
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    int usedSizeOld_EventLog_1 = destBuf.getUsedSize();
    int strLen_EventLog_1 = 0;
    strLen_EventLog_1 = TdrTypeUtil.cstrlen(szOpenID);
    // Allows at most 63 visible bytes, leaving room for the terminator in 64.
    if (strLen_EventLog_1 >= 64)
    {
        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }
	ret = destBuf.writeCString(szOpenID, strLen_EventLog_1);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
	ret = destBuf.writeUInt8(0);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


    uint usedSizeCurr_EventLog_1 = (uint)(destBuf.getUsedSize() - usedSizeOld_EventLog_1);
    ret = destBuf.writeUInt32(usedSizeCurr_EventLog_1, usedSizeInfo_EventLog_1);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	// Three 4-byte signed ints follow, then a 4-byte unsigned id and an 8-byte time.
	ret = destBuf.writeInt32(iPlatID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iAreaID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iZoneID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeUInt32(dwBattleID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeUInt64(tClientStartTime);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}

    // Fourth prefixed string, with the same 63-byte visible limit checked below.
    int usedSizeInfo_UserInfo = destBuf.getUsedSize();
	ret = destBuf.reserve(sizeof(uint));
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    int usedSizeOld_UserInfo = destBuf.getUsedSize();
    int strLen_UserInfo = 0;
    strLen_UserInfo = TdrTypeUtil.cstrlen(szUserName);
    if (strLen_UserInfo >= 64)
    {
        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }
	ret = destBuf.writeCString(szUserName, strLen_UserInfo);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
	ret = destBuf.writeUInt8(0);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


    uint usedSizeCurr_UserInfo = (uint)(destBuf.getUsedSize() - usedSizeOld_UserInfo);
    ret = destBuf.writeUInt32(usedSizeCurr_UserInfo, usedSizeInfo_UserInfo);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	// Eight 4-byte ints come before the last string, 32 bytes in all.
	ret = destBuf.writeInt32(iSvrUserMoney1);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iSvrUserMoney2);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iSvrRoundMode);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iSvrRoundMapId);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iSvrRoundDiffculty);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iUserTankID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iUserTankHP);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iUserTankAttack);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}

    // Fifth and last prefixed string; its limit is again 63 visible bytes.
    int usedSizeInfo_Tank_Skill_Ability = destBuf.getUsedSize();
	ret = destBuf.reserve(sizeof(uint));
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    int usedSizeOld_Tank_Skill_Ability = destBuf.getUsedSize();
    int strLen_Tank_Skill_Ability = 0;
    strLen_Tank_Skill_Ability = TdrTypeUtil.cstrlen(szUserTankInfo);
    if (strLen_Tank_Skill_Ability >= 64)
    {
        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
    }
	ret = destBuf.writeCString(szUserTankInfo, strLen_Tank_Skill_Ability);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
	ret = destBuf.writeUInt8(0);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


    uint usedSizeCurr_Tank_Skill_Ability = (uint)(destBuf.getUsedSize() - usedSizeOld_Tank_Skill_Ability);
    ret = destBuf.writeUInt32(usedSizeCurr_Tank_Skill_Ability, usedSizeInfo_Tank_Skill_Ability);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	// The remaining sixteen 4-byte ints, 64 bytes, end the record. No trailer or total length is
	// written.
	ret = destBuf.writeInt32(iTeamMember1ID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iTeamMember1Ability);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iTeamMember1SkillID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iTeamMember1SkillLevel);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iTeamMember2ID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iTeamMember2Ability);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iTeamMember2SkillID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iTeamMember2SkillLevel);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iGodBless);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iUserItem1Stock);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iUserItem2Stock);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iUserItem3Stock);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iSecScoreBuff);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iSecMoneyBuff);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iSecExpBuff);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	ret = destBuf.writeInt32(iSvrEnemyTankCount);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


	// Every failure returned earlier, so this is always TDR_NO_ERROR.
	return ret;
}
#endregion

#region toread

/// <summary>
/// Array entry point for reading the prefixed layout. Unlike pack, usedSize is set even when
/// reading fails, and then shows how far the reader got.
/// </summary>
public TdrError.ErrorType unpack(
    ref byte[] buffer, 
    int size, 
    ref int usedSize, 
    uint cutVer)
{
    if((null == buffer)||(0 == buffer.GetLength(0))
     || size > buffer.GetLength(0) )
    {
        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }
	TdrReadBuf srcBufObj = new TdrReadBuf(ref buffer, size);
	
    TdrError.ErrorType ret = unpack(ref srcBufObj, cutVer);
    usedSize = srcBufObj.getUsedSize();
    return ret;
}


/// <summary>
/// Reads fields in the order pack writes them, overwriting each as it goes. A failure partway
/// leaves the earlier fields updated and the later ones holding their previous values.
/// </summary>
public TdrError.ErrorType unpack(
    ref TdrReadBuf srcBuf, 
    uint cutVer)
{
    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
    if (0 == cutVer || CURRVERSION < cutVer)
    {
        cutVer = CURRVERSION;
    }
    if (BASEVERSION > cutVer)
    {
        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }

    // Each string starts with its 4-byte prefix, the byte count including the terminator.
    uint szGameSvrId_i = 0;
	ret = srcBuf.readUInt32(ref szGameSvrId_i);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
    // The prefix is compared with the bytes left before any allocation, so a prefix larger than
    // the remaining input fails with TDR_ERR_SHORT_BUF_FOR_READ.
    if (szGameSvrId_i > srcBuf.getLeftSize())
    {
        return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
    }
    // If the prefix exceeds the current array, the array is replaced by one of exactly that size,
    // as long as it is no more than LENGTH_szGameSvrId (25); otherwise the read fails. A prefix of
    // 0 fails as too small. Arrays only grow here and never shrink.
    if (szGameSvrId_i > szGameSvrId.GetLength(0))
    {
        if (szGameSvrId_i <= LENGTH_szGameSvrId )
        {
            szGameSvrId = new byte [szGameSvrId_i];
        }
        else
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
    }
	else if (szGameSvrId_i < 1)
	{
		return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
	}
	// Copies exactly szGameSvrId_i bytes into the array. If the array is longer, its bytes past
	// that count keep earlier contents.
	ret = srcBuf.readCString(ref szGameSvrId, (int)szGameSvrId_i);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
	// The last byte counted by the prefix must be zero. Prefix 3 with bytes a, b, c fails here.
	if (szGameSvrId[szGameSvrId_i - 1] != 0)
	{
		return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
	}
	// No zero may appear before the last byte. Prefix 4 with a, 0, c, 0 gives cstrlen 1, so 2 ≠ 4
	// and the read fails, while a, b, c, 0 gives 3 + 1 = 4 and passes.
	int strLen_szGameSvrId = TdrTypeUtil.cstrlen(szGameSvrId) + 1;
	if (szGameSvrId_i != strLen_szGameSvrId)
	{
		return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
	}
	// The event time follows the first string, matching pack's order.
	ret = srcBuf.readUInt64(ref tDtEventTime);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

    // Same prefix, bounds and terminator checks for the second string, with a ceiling of 32.
    uint szGameAppID_i = 0;
	ret = srcBuf.readUInt32(ref szGameAppID_i);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
    if (szGameAppID_i > srcBuf.getLeftSize())
    {
        return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
    }
    if (szGameAppID_i > szGameAppID.GetLength(0))
    {
        if (szGameAppID_i <= LENGTH_szGameAppID )
        {
            szGameAppID = new byte [szGameAppID_i];
        }
        else
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
    }
	else if (szGameAppID_i < 1)
	{
		return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
	}
	ret = srcBuf.readCString(ref szGameAppID, (int)szGameAppID_i);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
	if (szGameAppID[szGameAppID_i - 1] != 0)
	{
		return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
	}
	int strLen_szGameAppID = TdrTypeUtil.cstrlen(szGameAppID) + 1;
	if (szGameAppID_i != strLen_szGameAppID)
	{
		return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
	}

    // Same checks for the third string, with a ceiling of 64.
    uint szOpenID_i = 0;
	ret = srcBuf.readUInt32(ref szOpenID_i);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
    if (szOpenID_i > srcBuf.getLeftSize())
    {
        return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
    }
    if (szOpenID_i > szOpenID.GetLength(0))
    {
        if (szOpenID_i <= LENGTH_szOpenID )
        {
            szOpenID = new byte [szOpenID_i];
        }
        else
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
    }
	else if (szOpenID_i < 1)
	{
		return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
	}
	ret = srcBuf.readCString(ref szOpenID, (int)szOpenID_i);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
	if (szOpenID[szOpenID_i - 1] != 0)
	{
		return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
	}
	int strLen_szOpenID = TdrTypeUtil.cstrlen(szOpenID) + 1;
	if (szOpenID_i != strLen_szOpenID)
	{
		return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
	}
	// Fixed scalars follow, read in pack's order.
	ret = srcBuf.readInt32(ref iPlatID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iAreaID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iZoneID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readUInt32(ref dwBattleID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readUInt64(ref tClientStartTime);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

    // Same checks for the fourth string, with a ceiling of 64.
    uint szUserName_i = 0;
	ret = srcBuf.readUInt32(ref szUserName_i);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
    if (szUserName_i > srcBuf.getLeftSize())
    {
        return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
    }
    if (szUserName_i > szUserName.GetLength(0))
    {
        if (szUserName_i <= LENGTH_szUserName )
        {
            szUserName = new byte [szUserName_i];
        }
        else
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
    }
	else if (szUserName_i < 1)
	{
		return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
	}
	ret = srcBuf.readCString(ref szUserName, (int)szUserName_i);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
	if (szUserName[szUserName_i - 1] != 0)
	{
		return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
	}
	int strLen_szUserName = TdrTypeUtil.cstrlen(szUserName) + 1;
	if (szUserName_i != strLen_szUserName)
	{
		return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
	}
	// The eight ints written between the fourth and fifth strings.
	ret = srcBuf.readInt32(ref iSvrUserMoney1);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSvrUserMoney2);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSvrRoundMode);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSvrRoundMapId);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSvrRoundDiffculty);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iUserTankID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iUserTankHP);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iUserTankAttack);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

    // Same checks for the fifth string, with a ceiling of 64.
    uint szUserTankInfo_i = 0;
	ret = srcBuf.readUInt32(ref szUserTankInfo_i);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
    if (szUserTankInfo_i > srcBuf.getLeftSize())
    {
        return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
    }
    if (szUserTankInfo_i > szUserTankInfo.GetLength(0))
    {
        if (szUserTankInfo_i <= LENGTH_szUserTankInfo )
        {
            szUserTankInfo = new byte [szUserTankInfo_i];
        }
        else
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
    }
	else if (szUserTankInfo_i < 1)
	{
		return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
	}
	ret = srcBuf.readCString(ref szUserTankInfo, (int)szUserTankInfo_i);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
	if (szUserTankInfo[szUserTankInfo_i - 1] != 0)
	{
		return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
	}
	int strLen_szUserTankInfo = TdrTypeUtil.cstrlen(szUserTankInfo) + 1;
	if (szUserTankInfo_i != strLen_szUserTankInfo)
	{
		return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
	}
	// The final sixteen ints. Input left after the last one is not consumed or checked.
	ret = srcBuf.readInt32(ref iTeamMember1ID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iTeamMember1Ability);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iTeamMember1SkillID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iTeamMember1SkillLevel);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iTeamMember2ID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iTeamMember2Ability);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iTeamMember2SkillID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iTeamMember2SkillLevel);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iGodBless);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iUserItem1Stock);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iUserItem2Stock);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iUserItem3Stock);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSecScoreBuff);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSecMoneyBuff);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSecExpBuff);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSvrEnemyTankCount);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}


    // Reaching here means every read succeeded.
    return ret;
}


#endregion

#region tomemcpy
/// <summary>
/// Array entry point for the fixed-width layout. As with unpack, usedSize is set whether or not
/// loading succeeds.
/// </summary>
public TdrError.ErrorType load(
    ref byte[] buffer, 
    int size, 
    ref int usedSize, 
    uint cutVer)
{
    if((null == buffer)||(0 == buffer.GetLength(0))
     || size > buffer.GetLength(0) )
    {
        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }
	TdrReadBuf srcBufObj = new TdrReadBuf(ref buffer, size);
    TdrError.ErrorType ret = load(ref srcBufObj, cutVer);
    usedSize = srcBufObj.getUsedSize();
    return ret;
}

/// <summary>
/// Reads a layout with no length prefixes: each string occupies its full LENGTH_ bytes and is taken
/// as is, with no terminator or length checks. A full record is 377 bytes: 25 + 8 + 32 + 64 + 12 +
/// 4 + 8 + 64 + 32 + 64 + 64.
/// </summary>
public TdrError.ErrorType load(
    ref TdrReadBuf srcBuf, 
    uint cutVer)
{
	// Endian handling is turned off on srcBuf before the first read. It is not turned back on
	// before returning, so the caller's reader keeps that setting.
	srcBuf.disableEndian();
    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
    if (0 == cutVer || CURRVERSION < cutVer)
    {
        cutVer = CURRVERSION;
    }
    if (BASEVERSION > cutVer)
    {
        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }
    // The server id always takes 25 bytes. The array is replaced only if it is shorter than 25, so
    // an array that is already large enough is reused.
    int szGameSvrId_i = 25;
    if (szGameSvrId_i > szGameSvrId.GetLength(0))
    {
        szGameSvrId = new byte[LENGTH_szGameSvrId];
    }
	// Any bytes, including ones with no zero terminator, are accepted into the array.
	ret = srcBuf.readCString(ref szGameSvrId, szGameSvrId_i);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
	// The 8-byte event time follows the 25-byte server id directly.
	ret = srcBuf.readUInt64(ref tDtEventTime);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
    // The app id always takes 32 bytes.
    int szGameAppID_i = 32;
    if (szGameAppID_i > szGameAppID.GetLength(0))
    {
        szGameAppID = new byte[LENGTH_szGameAppID];
    }
	ret = srcBuf.readCString(ref szGameAppID, szGameAppID_i);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
    // The open id always takes 64 bytes.
    int szOpenID_i = 64;
    if (szOpenID_i > szOpenID.GetLength(0))
    {
        szOpenID = new byte[LENGTH_szOpenID];
    }
	ret = srcBuf.readCString(ref szOpenID, szOpenID_i);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
	// The three ints, the unsigned id and the client time use the same widths as in pack: 4, 4, 4,
	// 4 and 8 bytes.
	ret = srcBuf.readInt32(ref iPlatID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iAreaID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iZoneID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readUInt32(ref dwBattleID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readUInt64(ref tClientStartTime);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
    // The user name always takes 64 bytes.
    int szUserName_i = 64;
    if (szUserName_i > szUserName.GetLength(0))
    {
        szUserName = new byte[LENGTH_szUserName];
    }
	ret = srcBuf.readCString(ref szUserName, szUserName_i);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
	// The eight ints before the last string, 32 bytes.
	ret = srcBuf.readInt32(ref iSvrUserMoney1);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSvrUserMoney2);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSvrRoundMode);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSvrRoundMapId);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSvrRoundDiffculty);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iUserTankID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iUserTankHP);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iUserTankAttack);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
    // The tank info string always takes 64 bytes.
    int szUserTankInfo_i = 64;
    if (szUserTankInfo_i > szUserTankInfo.GetLength(0))
    {
        szUserTankInfo = new byte[LENGTH_szUserTankInfo];
    }
	ret = srcBuf.readCString(ref szUserTankInfo, szUserTankInfo_i);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}
	// The final sixteen ints, 64 bytes, end the record at byte 377.
	ret = srcBuf.readInt32(ref iTeamMember1ID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iTeamMember1Ability);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iTeamMember1SkillID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iTeamMember1SkillLevel);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iTeamMember2ID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iTeamMember2Ability);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iTeamMember2SkillID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iTeamMember2SkillLevel);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iGodBless);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iUserItem1Stock);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iUserItem2Stock);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iUserItem3Stock);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSecScoreBuff);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSecMoneyBuff);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSecExpBuff);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}

	ret = srcBuf.readInt32(ref iSvrEnemyTankCount);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
	    return ret;
	}


    return ret;
}


#endregion

/// <summary>
/// Builds a fresh text buffer and delegates. buffer is replaced even when a print fails, so it can
/// hold partial text.
/// </summary>
public TdrError.ErrorType visualize(
    ref string buffer, 
    int indent, 
    char separator)
{
	// A new TdrVisualBuf per call means text never carries over between calls.
	TdrVisualBuf destBufObj = new TdrVisualBuf();
    TdrError.ErrorType ret = visualize(ref destBufObj, indent, separator);
    buffer = destBufObj.getVisualBuf();
    return ret;
}

/// <summary>
/// Prints each field as a labelled line in wire order, using indent and separator for every line
/// and stopping at the first failing print.
/// </summary>
public TdrError.ErrorType visualize(
    ref TdrVisualBuf destBuf, 
    int indent, 
    char separator)
{
    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
    // printString receives the whole array and is not given a length.
    ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szGameSvrId]", szGameSvrId);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    // The two ulong times go through the date-time printer rather than as plain numbers.
    ret = TdrBufUtil.printTdrDateTime(ref destBuf, indent, separator, "[tDtEventTime]", tDtEventTime);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szGameAppID]", szGameAppID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenID]", szOpenID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    // The "{0:d}" format prints ints in decimal.
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPlatID]", "{0:d}", iPlatID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAreaID]", "{0:d}", iAreaID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iZoneID]", "{0:d}", iZoneID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    // The unsigned battle id also uses "{0:d}".
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwBattleID]", "{0:d}", dwBattleID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printTdrDateTime(ref destBuf, indent, separator, "[tClientStartTime]", tClientStartTime);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    // Strings and numbers alternate here in the same sequence pack uses.
    ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szUserName]", szUserName);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSvrUserMoney1]", "{0:d}", iSvrUserMoney1);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSvrUserMoney2]", "{0:d}", iSvrUserMoney2);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSvrRoundMode]", "{0:d}", iSvrRoundMode);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSvrRoundMapId]", "{0:d}", iSvrRoundMapId);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSvrRoundDiffculty]", "{0:d}", iSvrRoundDiffculty);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserTankID]", "{0:d}", iUserTankID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserTankHP]", "{0:d}", iUserTankHP);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserTankAttack]", "{0:d}", iUserTankAttack);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    // The fifth string prints between the attack value and the first team member, as on the wire.
    ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szUserTankInfo]", szUserTankInfo);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTeamMember1ID]", "{0:d}", iTeamMember1ID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTeamMember1Ability]", "{0:d}", iTeamMember1Ability);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTeamMember1SkillID]", "{0:d}", iTeamMember1SkillID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTeamMember1SkillLevel]", "{0:d}", iTeamMember1SkillLevel);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTeamMember2ID]", "{0:d}", iTeamMember2ID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTeamMember2Ability]", "{0:d}", iTeamMember2Ability);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTeamMember2SkillID]", "{0:d}", iTeamMember2SkillID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTeamMember2SkillLevel]", "{0:d}", iTeamMember2SkillLevel);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGodBless]", "{0:d}", iGodBless);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserItem1Stock]", "{0:d}", iUserItem1Stock);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserItem2Stock]", "{0:d}", iUserItem2Stock);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserItem3Stock]", "{0:d}", iUserItem3Stock);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSecScoreBuff]", "{0:d}", iSecScoreBuff);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSecMoneyBuff]", "{0:d}", iSecMoneyBuff);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSecExpBuff]", "{0:d}", iSecExpBuff);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}
    // The last printed field; nothing follows it.
    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSvrEnemyTankCount]", "{0:d}", iSvrEnemyTankCount);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	{
		return ret;
	}


    return ret;
}

/// <summary>
/// Checks that the array is non-empty and that size fits, then wraps it in a reader and delegates.
/// </summary>
public TdrError.ErrorType getSizeInfo(
    byte[] buffer, 
    int size, 
    ref uint sizeInfo)
{
    if((0 == buffer.GetLength(0)) || size > buffer.GetLength(0))
    {
        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }
	TdrReadBuf srcBufObj = new TdrReadBuf(ref buffer, size);
    return getSizeInfo(srcBufObj, ref sizeInfo);
}

/// <summary>
/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged. A caller cannot
/// learn the record size from the buffer this way.
/// </summary>
public TdrError.ErrorType getSizeInfo(
    TdrReadBuf srcBuf, 
    ref uint sizeInfo)
{
    return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
}

#region members define
///<summary>
/// 游戏服ID 
///</summary>
 public byte []  szGameSvrId;  
///<summary>
/// 事件发生时间 
///</summary>
 public ulong   tDtEventTime;  
///<summary>
/// 客户端上传数据时间 
///</summary>
 public ulong   tClientStartTime; 
///<summary>
/// 游戏APPID 
///</summary>
 public byte []  szGameAppID;  
///<summary>
/// OpenID 
///</summary>
 public byte []  szOpenID;  
///<summary>
/// 平台类型 
///</summary>
 public int  iPlatID;  
///<summary>
/// 游戏微信领域ID 
///</summary>
 public int  iAreaID;  
///<summary>
/// 大区标识(巴巴) 
///</summary>
 public int  iZoneID;  
///<summary>
/// 战斗ID 
///</summary>
 public uint   dwBattleID;  
///<summary>
/// 玩家名称 
///</summary>
 public byte []  szUserName;  
///<summary>
/// 玩家金币数 
///</summary>
 public int  iSvrUserMoney1;  
///<summary>
/// 玩家能量钻石数 
///</summary>
 public int  iSvrUserMoney2;  
///<summary>
/// 游戏模式 
///</summary>
 public int  iSvrRoundMode;  
///<summary>
/// 关卡ID 
///</summary>
 public int  iSvrRoundMapId;  
///<summary>
/// 难度 
///</summary>
 public int  iSvrRoundDiffculty;  
///<summary>
/// 坦克ID 
///</summary>
 public int  iUserTankID;  
///<summary>
/// 坦克血量 
///</summary>
 public int  iUserTankHP;  
///<summary>
/// 坦克攻击力 
///</summary>
 public int  iUserTankAttack;  
///<summary>
/// 坦克技能列表与增益列表 
///</summary>
 public byte []  szUserTankInfo;  
///<summary>
/// 队员1ID 
///</summary>
 public int  iTeamMember1ID;  
///<summary>
/// 队员1能力增益 
///</summary>
 public int  iTeamMember1Ability;  
///<summary>
/// 队员1技能ID 
///</summary>
 public int  iTeamMember1SkillID;  
///<summary>
/// 队员1技能增益等级 
///</summary>
 public int  iTeamMember1SkillLevel;  
///<summary>
/// 队员2ID 
///</summary>
 public int  iTeamMember2ID;  
///<summary>
/// 队员2能力增益 
///</summary>
 public int  iTeamMember2Ability;  
///<summary>
/// 队员2技能ID 
///</summary>
 public int  iTeamMember2SkillID;  
///<summary>
/// 队员2技能增益等级
///</summary>
 public int  iTeamMember2SkillLevel;  
///<summary>
/// 占卜师祝福
///</summary>
 public int  iGodBless;  
///<summary>
/// 道具1数量（加分）
///</summary>
 public int  iUserItem1Stock;  
///<summary>
/// 道具2数量（加金币）
///</summary>
 public int  iUserItem2Stock;  
///<summary>
/// 道具3数量（加经验值）
///</summary>
 public int  iUserItem3Stock;  
///<summary>
/// 计分增益系数 
///</summary>
 public int  iSecScoreBuff;  
///<summary>
/// 金币增益系数 
///</summary>
 public int  iSecMoneyBuff;  
///<summary>
/// 经验增益系数
///</summary>
 public int  iSecExpBuff;  
///<summary>
/// 世界地图上敌军坦克数
///</summary>
 public int  iSvrEnemyTankCount;  

#endregion
}
}
