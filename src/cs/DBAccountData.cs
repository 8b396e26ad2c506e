/*
 * Holds one account record and converts it between this object and a versioned binary form. pack
 * writes the fields in declaration order, and load or unpack must read them back in that same
 * order. Fields newer than BASEVERSION go in or out only when the effective cutVer is at least
 * their VERSION_ constant. The nested stBag, stData and stHeart structures are handed the same
 * buffer and cutVer at a fixed point in every pass. unpack reads length-prefixed, zero-terminated
 * strings and checks them, load reads each string as a fixed block of its LENGTH_ bound, and
 * visualize prints every field as indented text.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
	/// \brief 账号数据长库表,
	/// \param[in] ullAccountGID               玩家帐号全局唯一ID
	/// \param[in] szOpenID                    玩家OpenID
	/// \param[in] dwLastSaveTm                玩家数据最后存表时间
	/// \param[in] nLevel                      玩家等级
	/// \param[in] llXp                        玩家经验
	/// \param[in] wTili                       体力值
	/// \param[in] iGold                       金币
	/// \param[in] iDiamond                    钻石
	/// \param[in] stBag                       玩家包袱(道具、宠物)
	/// \param[in] stZoneRoleListInfoClient    角色列表信息
	public class DBAccountData: tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Sizes each string array to its full LENGTH_ bound and creates the three nested
		/// structures. unpack and load call GetLength on these arrays, and construct, pack and
		/// visualize call into the nested objects, so all of them rely on these members not being
		/// null.
		/// </summary>
		public DBAccountData()
		{
			szOpenID = new byte[(int)LENGTH_szOpenID];
			stBag = new ZBagDBData();
			stData = new ZRoleDataDB();
			stHeart = new FriendHeartData();
			szGameAppID = new byte[(int)LENGTH_szGameAppID];
			szNickName = new byte[(int)LENGTH_szNickName];
			szPicUrl = new byte[(int)LENGTH_szPicUrl];
		}

		/// <summary>
		/// Every entry point limits cutVer with these two values: 0 or anything above 77 becomes
		/// 77, and a value below BASEVERSION is rejected with TDR_ERR_CUTVER_TOO_SMALL.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 77;
		/// <summary>
		/// Each VERSION_ value is the lowest cutVer at which its field is packed, unpacked or
		/// loaded. For example, cutVer 20 covers bUsrType (7) through szGameAppID (20) but leaves
		/// out iBp (22) and everything after it; cutVer 71 or above covers every field.
		/// </summary>
		public static readonly uint VERSION_bUsrType = 7;
		public static readonly uint VERSION_bPlatType = 7;
		public static readonly uint VERSION_iLoginCount = 8;
		public static readonly uint VERSION_wLastPubNum = 8;
		public static readonly uint VERSION_iLastLoginTime = 8;
		public static readonly uint VERSION_iLastLogoutTime = 8;
		public static readonly uint VERSION_iClientVer = 8;
		public static readonly uint VERSION_iCreateTime = 9;
		public static readonly uint VERSION_dwOnlineTime = 10;
		public static readonly uint VERSION_llBlockEnd = 10;
		public static readonly uint VERSION_iBirthWorldID = 20;
		public static readonly uint VERSION_iFriendsNum = 20;
		public static readonly uint VERSION_szGameAppID = 20;
		public static readonly uint VERSION_iBp = 22;
		public static readonly uint VERSION_bVipLevel = 22;
		public static readonly uint VERSION_iAccuDiamond = 24;
		public static readonly uint VERSION_iAccuPresent = 24;
		public static readonly uint VERSION_iRepresent = 24;
		public static readonly uint VERSION_iRepay = 24;
		public static readonly uint VERSION_szNickName = 71;
		public static readonly uint VERSION_bGender = 71;
		public static readonly uint VERSION_szPicUrl = 71;

		/// <summary>
		/// Each LENGTH_ bound includes the terminating zero. pack rejects any string whose length
		/// is at or above the bound, so szOpenID carries at most 63 characters plus the zero.
		/// unpack accepts a stored count equal to the bound, because that count includes the zero.
		/// </summary>
		public static readonly uint LENGTH_szOpenID = 64;
		public static readonly uint LENGTH_szGameAppID = 32;
		public static readonly uint LENGTH_szNickName = 32;
		public static readonly uint LENGTH_szPicUrl = 256;

		/// <summary>
		/// Fields are declared in the exact order pack writes them and unpack/load read them.
		/// Inserting or reordering a field here without changing all three methods would shift
		/// every later value in the stream.
		/// </summary>
		public ulong ullAccountGID;
		/// <summary>
		/// Holds a zero-terminated byte string. unpack may swap it for an array exactly as long as
		/// the received count, so its length is not always LENGTH_szOpenID.
		/// </summary>
		public byte[] szOpenID;
		public uint dwLastSaveTm;
		public Int16 nLevel;
		public Int64 llXp;
		public UInt16 wTili;
		public Int32 iGold;
		public Int32 iDiamond;
		public ZBagDBData stBag;
		public ZRoleDataDB stData;
		public FriendHeartData stHeart;
		public byte bUsrType;
		public byte bPlatType;
		public Int32 iLoginCount;
		public UInt16 wLastPubNum;
		public Int32 iLastLoginTime;
		public Int32 iLastLogoutTime;
		public Int32 iClientVer;
		public Int32 iCreateTime;
		public uint dwOnlineTime;
		public Int64 llBlockEnd;
		public Int32 iBirthWorldID;
		public Int32 iFriendsNum;
		public byte[] szGameAppID;
		public Int32 iBp;
		public byte bVipLevel;
		public Int32 iAccuDiamond;
		public Int32 iAccuPresent;
		public Int32 iRepresent;
		public Int32 iRepay;
		public byte[] szNickName;
		public byte bGender;
		public byte[] szPicUrl;
		/// <summary>
		/// Zeroes every numeric field and calls construct on the three nested structures in stream
		/// order. If one of them fails, its error is returned at once, and bUsrType and the fields
		/// after it keep whatever values they had. The string arrays are left as they are.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			ullAccountGID = 0;
			dwLastSaveTm = 0;
			nLevel = 0;
			llXp = 0;
			wTili = 0;
			iGold = 0;
			iDiamond = 0;
			// stBag, then stData, then stHeart; a failure in stBag means stData and stHeart are
			// not reset either.
			iRet = stBag.construct();
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
			return iRet;
			}
			iRet = stData.construct();
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
			return iRet;
			}
			iRet = stHeart.construct();
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
			return iRet;
			}
			bUsrType = 0;
			bPlatType = 0;
			iLoginCount = 0;
			wLastPubNum = 0;
			iLastLoginTime = 0;
			iLastLogoutTime = 0;
			iClientVer = 0;
			iCreateTime = 0;
			dwOnlineTime = 0;
			llBlockEnd = 0;
			iBirthWorldID = 0;
			iFriendsNum = 0;
			iBp = 0;
			bVipLevel = 0;
			iAccuDiamond = 0;
			iAccuPresent = 0;
			iRepresent = 0;
			iRepay = 0;
			bGender = 0;
			return iRet;
		}

		/// <summary>
		/// Checks that the array is non-empty and that size does not exceed its length, then packs
		/// into a TdrWriteBuf limited to size bytes. usedSize and the buffer reference are updated
		/// only on success, so after a failure the caller's usedSize still holds its earlier value.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0)|| size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// The caller's array reference is replaced with the one the write buffer reports,
				// and usedSize receives the number of bytes written.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}

		/// <summary>
		/// Writes the record in wire order and stops at the first error from the write buffer,
		/// which leaves a partly written buffer behind.
		/// </summary>
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Example: cutVer 0 or 100 becomes 77 and every field is written; cutVer 50 stays 50,
			// so iRepay (24) is written but szNickName, bGender and szPicUrl (71) are not.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			else if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// ullAccountGID through stHeart belong to the base layout and are written whatever
			// cutVer is.
			iRet = destBuf.writeUInt64(ullAccountGID );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Each string is written as a 4-byte length slot, the characters, and a zero byte. The
			// slot's offset is saved and 4 bytes are reserved before the characters are written,
			// so the length can be filled in once it is known.
			int iOldUsed_szOpenID = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(uint));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			int iCurUsed_szOpenID = destBuf.getUsedSize();
			int iStrLen_szOpenID = TdrTypeUtil.cstrlen(szOpenID);
			// The test uses >= because the terminator needs one more byte: a 64-character OpenID
			// is rejected, while 63 characters give a stored count of 64.
			if (iStrLen_szOpenID >= LENGTH_szOpenID)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			iRet = destBuf.writeCString(szOpenID, iStrLen_szOpenID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The count covers the characters plus the terminator. For "abc" it is 4, and the
			// whole field takes 8 bytes including the slot.
			int iUsed_szOpenID = destBuf.getUsedSize() - iCurUsed_szOpenID;
			// The two-argument write puts the count into the slot reserved at the saved offset;
			// unpack later reads it back as szOpenID_count.
			iRet = destBuf.writeUInt32((uint)iUsed_szOpenID, iOldUsed_szOpenID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

			iRet = destBuf.writeUInt32(dwLastSaveTm );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeInt16(nLevel );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeInt64(llXp );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt16(wTili );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeInt32(iGold );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeInt32(iDiamond );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Each nested structure gets the same cutVer, so it applies its own version gating
			// within the one shared stream.
			iRet = stBag.pack(ref destBuf, cutVer );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = stData.pack(ref destBuf, cutVer );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = stHeart.pack(ref destBuf, cutVer );
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// From here on, each field is written only when cutVer has reached its VERSION_ value,
			// so packing with a smaller cutVer leaves out the newer trailing fields.
			if (VERSION_bUsrType <= cutVer)
			{

				iRet = destBuf.writeUInt8(bUsrType );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_bPlatType <= cutVer)
			{

				iRet = destBuf.writeUInt8(bPlatType );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_iLoginCount <= cutVer)
			{

				iRet = destBuf.writeInt32(iLoginCount );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_wLastPubNum <= cutVer)
			{

				iRet = destBuf.writeUInt16(wLastPubNum );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_iLastLoginTime <= cutVer)
			{

				iRet = destBuf.writeInt32(iLastLoginTime );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_iLastLogoutTime <= cutVer)
			{

				iRet = destBuf.writeInt32(iLastLogoutTime );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_iClientVer <= cutVer)
			{

				iRet = destBuf.writeInt32(iClientVer );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_iCreateTime <= cutVer)
			{

				iRet = destBuf.writeInt32(iCreateTime );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_dwOnlineTime <= cutVer)
			{

				iRet = destBuf.writeUInt32(dwOnlineTime );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_llBlockEnd <= cutVer)
			{

				iRet = destBuf.writeInt64(llBlockEnd );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_iBirthWorldID <= cutVer)
			{

				iRet = destBuf.writeInt32(iBirthWorldID );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_iFriendsNum <= cutVer)
			{

				iRet = destBuf.writeInt32(iFriendsNum );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			// Uses the same slot, characters and zero scheme as szOpenID, with a 32-byte bound. It
			// is only present at cutVer 20 or above.
			if (VERSION_szGameAppID <= cutVer)
			{

				int iOldUsed_szGameAppID = destBuf.getUsedSize();
				iRet = destBuf.reserve(sizeof(uint));
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				int iCurUsed_szGameAppID = destBuf.getUsedSize();
				int iStrLen_szGameAppID = TdrTypeUtil.cstrlen(szGameAppID);
				if (iStrLen_szGameAppID >= LENGTH_szGameAppID)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				iRet = destBuf.writeCString(szGameAppID, iStrLen_szGameAppID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				iRet = destBuf.writeUInt8(0);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				int iUsed_szGameAppID = destBuf.getUsedSize() - iCurUsed_szGameAppID;
				iRet = destBuf.writeUInt32((uint)iUsed_szGameAppID, iOldUsed_szGameAppID);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
			}

			if (VERSION_iBp <= cutVer)
			{

				iRet = destBuf.writeInt32(iBp );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_bVipLevel <= cutVer)
			{

				iRet = destBuf.writeUInt8(bVipLevel );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_iAccuDiamond <= cutVer)
			{

				iRet = destBuf.writeInt32(iAccuDiamond );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_iAccuPresent <= cutVer)
			{

				iRet = destBuf.writeInt32(iAccuPresent );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_iRepresent <= cutVer)
			{

				iRet = destBuf.writeInt32(iRepresent );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			if (VERSION_iRepay <= cutVer)
			{

				iRet = destBuf.writeInt32(iRepay );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			// Nickname string with the same slot scheme and a 32-byte bound, written only from
			// cutVer 71.
			if (VERSION_szNickName <= cutVer)
			{

				int iOldUsed_szNickName = destBuf.getUsedSize();
				iRet = destBuf.reserve(sizeof(uint));
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				int iCurUsed_szNickName = destBuf.getUsedSize();
				int iStrLen_szNickName = TdrTypeUtil.cstrlen(szNickName);
				if (iStrLen_szNickName >= LENGTH_szNickName)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				iRet = destBuf.writeCString(szNickName, iStrLen_szNickName);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				iRet = destBuf.writeUInt8(0);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				int iUsed_szNickName = destBuf.getUsedSize() - iCurUsed_szNickName;
				iRet = destBuf.writeUInt32((uint)iUsed_szNickName, iOldUsed_szNickName);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
			}

			// Single byte written only from cutVer 71, placed between the two strings.
			if (VERSION_bGender <= cutVer)
			{

				iRet = destBuf.writeUInt8(bGender );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			// Last field in the stream: 256-byte bound with the same slot scheme, from cutVer 71.
			if (VERSION_szPicUrl <= cutVer)
			{

				int iOldUsed_szPicUrl = destBuf.getUsedSize();
				iRet = destBuf.reserve(sizeof(uint));
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				int iCurUsed_szPicUrl = destBuf.getUsedSize();
				int iStrLen_szPicUrl = TdrTypeUtil.cstrlen(szPicUrl);
				if (iStrLen_szPicUrl >= LENGTH_szPicUrl)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				iRet = destBuf.writeCString(szPicUrl, iStrLen_szPicUrl);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				iRet = destBuf.writeUInt8(0);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				int iUsed_szPicUrl = destBuf.getUsedSize() - iCurUsed_szPicUrl;
				iRet = destBuf.writeUInt32((uint)iUsed_szPicUrl, iOldUsed_szPicUrl);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
			}

			// Every failure has already returned, so this always returns TDR_NO_ERROR.
			return iRet;
		}

		/// <summary>
		/// Validates the array the same way pack does, then unpacks from a TdrReadBuf limited to
		/// size bytes. usedSize is set whether or not unpacking succeeded, so after an error it
		/// shows how far reading got.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet =  unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return   iRet;
		}

		/// <summary>
		/// Mirrors pack field for field with the same cutVer limits. Any change to pack's order or
		/// gating must be repeated here, or every later value is read at the wrong offset.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			else if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readUInt64(ref ullAccountGID);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Reads the 4-byte count written by pack; it includes the terminator.
			uint szOpenID_count = 0;
			iRet = srcBuf.readUInt32(ref szOpenID_count);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
			return iRet;
			}
			// Rejects a count larger than the bytes left before any array is allocated, so a
			// corrupt count cannot cause a large allocation.
			if (szOpenID_count > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			// The current array is kept if it can hold the count; otherwise it is replaced by an
			// exact-size array if the count is within LENGTH_szOpenID. For example, the
			// constructor's 64-byte array is kept for a count of 10, while a count of 65 fails
			// with TDR_ERR_STR_LEN_TOO_BIG.
			if ((int)szOpenID_count > szOpenID.GetLength(0))
			{
				if (LENGTH_szOpenID >= szOpenID_count)
				{
					szOpenID = new byte[szOpenID_count];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}
			else if ( 1 > szOpenID_count)
			{
				// A count of zero would leave no room for the terminator, and the later index
				// count - 1 would underflow.
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			iRet = srcBuf.readCString(ref szOpenID, (int)szOpenID_count);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The last byte read must be the terminator, or the count does not match the string.
			if (0 != szOpenID[szOpenID_count - 1])
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			// cstrlen stops at the first zero, so this rejects a zero inside the string. For
			// example, count 4 with bytes a, 0, c, 0 gives cstrlen 1 and 1 + 1 = 2, which is not
			// 4, so the result is TDR_ERR_STR_LEN_CONFLICT.
			int iActualStrLen_szOpenID = TdrTypeUtil.cstrlen(szOpenID) + 1;
			if (szOpenID_count != iActualStrLen_szOpenID)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}



			// The rest of the base layout, read unconditionally and in the same order pack writes
			// it.
			iRet = srcBuf.readUInt32(ref dwLastSaveTm);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt16(ref nLevel);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt64(ref llXp);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt16(ref wTili);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref iGold);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref iDiamond);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The nested structures read their own parts with the same cutVer, using the shared
			// read position.
			iRet = stBag.unpack(ref  srcBuf, cutVer);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = stData.unpack(ref  srcBuf, cutVer);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = stHeart.unpack(ref  srcBuf, cutVer);

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// When cutVer is below a field's version, the field is set to 0 instead of being read,
			// so the object does not keep a value from earlier use.
			if (VERSION_bUsrType <= cutVer)
			{
				iRet = srcBuf.readUInt8(ref bUsrType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				bUsrType = 0;
			}

			if (VERSION_bPlatType <= cutVer)
			{
				iRet = srcBuf.readUInt8(ref bPlatType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				bPlatType = 0;
			}

			if (VERSION_iLoginCount <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iLoginCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iLoginCount = 0;
			}

			if (VERSION_wLastPubNum <= cutVer)
			{
				iRet = srcBuf.readUInt16(ref wLastPubNum);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				wLastPubNum = 0;
			}

			if (VERSION_iLastLoginTime <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iLastLoginTime);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iLastLoginTime = 0;
			}

			if (VERSION_iLastLogoutTime <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iLastLogoutTime);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iLastLogoutTime = 0;
			}

			if (VERSION_iClientVer <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iClientVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iClientVer = 0;
			}

			if (VERSION_iCreateTime <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iCreateTime);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iCreateTime = 0;
			}

			if (VERSION_dwOnlineTime <= cutVer)
			{
				iRet = srcBuf.readUInt32(ref dwOnlineTime);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				dwOnlineTime = 0;
			}

			if (VERSION_llBlockEnd <= cutVer)
			{
				iRet = srcBuf.readInt64(ref llBlockEnd);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				llBlockEnd = 0;
			}

			if (VERSION_iBirthWorldID <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iBirthWorldID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iBirthWorldID = 0;
			}

			if (VERSION_iFriendsNum <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iFriendsNum);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iFriendsNum = 0;
			}

			// Read with the same count checks as szOpenID. When cutVer is below 20, the else
			// branch is empty, so szGameAppID keeps its previous contents rather than being
			// cleared as the numeric fields are.
			if (VERSION_szGameAppID <= cutVer)
			{
				uint szGameAppID_count = 0;
				iRet = srcBuf.readUInt32(ref szGameAppID_count);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
				return iRet;
				}
				if (szGameAppID_count > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				if ((int)szGameAppID_count > szGameAppID.GetLength(0))
				{
					if (LENGTH_szGameAppID >= szGameAppID_count)
					{
						szGameAppID = new byte[szGameAppID_count];
					}
					else
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
					}
				}
				else if ( 1 > szGameAppID_count)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				iRet = srcBuf.readCString(ref szGameAppID, (int)szGameAppID_count);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				if (0 != szGameAppID[szGameAppID_count - 1])
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				int iActualStrLen_szGameAppID = TdrTypeUtil.cstrlen(szGameAppID) + 1;
				if (szGameAppID_count != iActualStrLen_szGameAppID)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}

			}
			else
			{
			}

			// The fields from here to iRepay follow the same pattern: read when their version is
			// reached, otherwise set to 0.
			if (VERSION_iBp <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iBp);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iBp = 0;
			}

			if (VERSION_bVipLevel <= cutVer)
			{
				iRet = srcBuf.readUInt8(ref bVipLevel);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				bVipLevel = 0;
			}

			if (VERSION_iAccuDiamond <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iAccuDiamond);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iAccuDiamond = 0;
			}

			if (VERSION_iAccuPresent <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iAccuPresent);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iAccuPresent = 0;
			}

			if (VERSION_iRepresent <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iRepresent);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iRepresent = 0;
			}

			if (VERSION_iRepay <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iRepay);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iRepay = 0;
			}

			// Same count checks with a 32-byte bound, only from cutVer 71. For a smaller cutVer
			// the old contents are kept.
			if (VERSION_szNickName <= cutVer)
			{
				uint szNickName_count = 0;
				iRet = srcBuf.readUInt32(ref szNickName_count);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
				return iRet;
				}
				if (szNickName_count > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				if ((int)szNickName_count > szNickName.GetLength(0))
				{
					if (LENGTH_szNickName >= szNickName_count)
					{
						szNickName = new byte[szNickName_count];
					}
					else
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
					}
				}
				else if ( 1 > szNickName_count)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				iRet = srcBuf.readCString(ref szNickName, (int)szNickName_count);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				if (0 != szNickName[szNickName_count - 1])
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				int iActualStrLen_szNickName = TdrTypeUtil.cstrlen(szNickName) + 1;
				if (szNickName_count != iActualStrLen_szNickName)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}

			}
			else
			{
			}

			if (VERSION_bGender <= cutVer)
			{
				iRet = srcBuf.readUInt8(ref bGender);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				bGender = 0;
			}

			// Same checks with a 256-byte bound; at cutVer 71 or above this is the final read, and
			// its position must match where pack stops.
			if (VERSION_szPicUrl <= cutVer)
			{
				uint szPicUrl_count = 0;
				iRet = srcBuf.readUInt32(ref szPicUrl_count);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
				return iRet;
				}
				if (szPicUrl_count > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				if ((int)szPicUrl_count > szPicUrl.GetLength(0))
				{
					if (LENGTH_szPicUrl >= szPicUrl_count)
					{
						szPicUrl = new byte[szPicUrl_count];
					}
					else
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
					}
				}
				else if ( 1 > szPicUrl_count)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				iRet = srcBuf.readCString(ref szPicUrl, (int)szPicUrl_count);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				if (0 != szPicUrl[szPicUrl_count - 1])
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				int iActualStrLen_szPicUrl = TdrTypeUtil.cstrlen(szPicUrl) + 1;
				if (szPicUrl_count != iActualStrLen_szPicUrl)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}

			}
			else
			{
			}

			// Every failure has already returned, so this always returns TDR_NO_ERROR.
			return iRet;
		}

		/// <summary>
		/// Same validation and usedSize handling as the unpack wrapper, but the buffer is read with
		/// load's fixed-width layout.
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Reads the same fields in the same order and with the same cutVer gating as unpack.
		/// Strings are read as blocks of their full LENGTH_ bound, with no length prefix and no
		/// check on the terminator or on embedded zeros.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// disableEndian is called on the read buffer before cutVer is checked, so it has
			// already been applied even when the call then fails with TDR_ERR_CUTVER_TOO_SMALL.
			srcBuf.disableEndian();
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			else if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readUInt64(ref ullAccountGID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The array is grown to the full bound if unpack left it shorter, then the read is
			// given all 64 bytes as its count. So the OpenID takes a fixed 64 bytes here, unlike
			// the variable count-plus-text form in unpack.
			int iBound_szOpenID = (int)LENGTH_szOpenID;
			if (szOpenID.GetLength(0) < iBound_szOpenID)
			{
				szOpenID = new byte[LENGTH_szOpenID];
			}
			iRet = srcBuf.readCString(ref szOpenID, iBound_szOpenID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt32(ref dwLastSaveTm);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt16(ref nLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt64(ref llXp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt16(ref wTili);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref iGold);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref iDiamond);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The nested structures are loaded with their own load methods, so the whole stream is
			// expected in this fixed-width form.
			iRet = stBag.load(ref  srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = stData.load(ref  srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = stHeart.load(ref  srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Version-gated fields behave as in unpack: read when cutVer reaches their version,
			// otherwise set to 0.
			if (VERSION_bUsrType <= cutVer)
			{
				iRet = srcBuf.readUInt8(ref bUsrType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				bUsrType = 0;
			}

			if (VERSION_bPlatType <= cutVer)
			{
				iRet = srcBuf.readUInt8(ref bPlatType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				bPlatType = 0;
			}

			if (VERSION_iLoginCount <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iLoginCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iLoginCount = 0;
			}

			if (VERSION_wLastPubNum <= cutVer)
			{
				iRet = srcBuf.readUInt16(ref wLastPubNum);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				wLastPubNum = 0;
			}

			if (VERSION_iLastLoginTime <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iLastLoginTime);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iLastLoginTime = 0;
			}

			if (VERSION_iLastLogoutTime <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iLastLogoutTime);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iLastLogoutTime = 0;
			}

			if (VERSION_iClientVer <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iClientVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iClientVer = 0;
			}

			if (VERSION_iCreateTime <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iCreateTime);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iCreateTime = 0;
			}

			if (VERSION_dwOnlineTime <= cutVer)
			{
				iRet = srcBuf.readUInt32(ref dwOnlineTime);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				dwOnlineTime = 0;
			}

			if (VERSION_llBlockEnd <= cutVer)
			{
				iRet = srcBuf.readInt64(ref llBlockEnd);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				llBlockEnd = 0;
			}

			if (VERSION_iBirthWorldID <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iBirthWorldID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iBirthWorldID = 0;
			}

			if (VERSION_iFriendsNum <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iFriendsNum);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iFriendsNum = 0;
			}

			// Fixed 32-byte block from cutVer 20. For a smaller cutVer the array keeps its
			// previous contents.
			if (VERSION_szGameAppID <= cutVer)
			{
				int iBound_szGameAppID = (int)LENGTH_szGameAppID;
				if (szGameAppID.GetLength(0) < iBound_szGameAppID)
				{
					szGameAppID = new byte[LENGTH_szGameAppID];
				}
				iRet = srcBuf.readCString(ref szGameAppID, iBound_szGameAppID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

			}
			else
			{
			}

			if (VERSION_iBp <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iBp);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iBp = 0;
			}

			if (VERSION_bVipLevel <= cutVer)
			{
				iRet = srcBuf.readUInt8(ref bVipLevel);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				bVipLevel = 0;
			}

			if (VERSION_iAccuDiamond <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iAccuDiamond);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iAccuDiamond = 0;
			}

			if (VERSION_iAccuPresent <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iAccuPresent);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iAccuPresent = 0;
			}

			if (VERSION_iRepresent <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iRepresent);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iRepresent = 0;
			}

			if (VERSION_iRepay <= cutVer)
			{
				iRet = srcBuf.readInt32(ref iRepay);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				iRepay = 0;
			}

			// Fixed 32-byte block from cutVer 71, restored to full size first if a shorter array
			// was left in place.
			if (VERSION_szNickName <= cutVer)
			{
				int iBound_szNickName = (int)LENGTH_szNickName;
				if (szNickName.GetLength(0) < iBound_szNickName)
				{
					szNickName = new byte[LENGTH_szNickName];
				}
				iRet = srcBuf.readCString(ref szNickName, iBound_szNickName);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

			}
			else
			{
			}

			if (VERSION_bGender <= cutVer)
			{
				iRet = srcBuf.readUInt8(ref bGender);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else
			{
				bGender = 0;
			}

			// Fixed 256-byte block from cutVer 71; this is the last item load reads.
			if (VERSION_szPicUrl <= cutVer)
			{
				int iBound_szPicUrl = (int)LENGTH_szPicUrl;
				if (szPicUrl.GetLength(0) < iBound_szPicUrl)
				{
					szPicUrl = new byte[LENGTH_szPicUrl];
				}
				iRet = srcBuf.readCString(ref szPicUrl, iBound_szPicUrl);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

			}
			else
			{
			}

			// Every failure has already returned, so this always returns TDR_NO_ERROR.
			return iRet;
		}

		/// <summary>
		/// Renders into a fresh TdrVisualBuf and copies its text to buffer even after a failure, so
		/// the caller may get partial output along with the error code.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		/// <summary>
		/// Prints every field in wire order, whatever version the data came from; fields that
		/// unpack or load skipped show 0 or their earlier contents. Integers use decimal format,
		/// and the byte fields use two-digit hex.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[ullAccountGID]", "{0:d}", ullAccountGID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenID]", szOpenID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[dwLastSaveTm]", "{0:d}", dwLastSaveTm);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[nLevel]", "{0:d}", nLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[llXp]", "{0:d}", llXp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[wTili]", "{0:d}", wTili);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iGold]", "{0:d}", iGold);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iDiamond]", "{0:d}", iDiamond);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Each nested structure gets a header line at the current indent, and its own fields
			// one level deeper. For example, indent 2 prints the nested fields at 3, while a
			// negative indent is passed through unchanged.
			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[stBag]", true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if (0 > indent)
			{
				iRet = stBag.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stBag.visualize(ref destBuf, indent + 1, separator);
			}
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[stData]", true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if (0 > indent)
			{
				iRet = stData.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stData.visualize(ref destBuf, indent + 1, separator);
			}
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[stHeart]", true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if (0 > indent)
			{
				iRet = stHeart.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stHeart.visualize(ref destBuf, indent + 1, separator);
			}
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Byte fields are shown as two-digit hex, so a value of 10 is printed as 0x0a.
			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[bUsrType]", "0x{0:x2}", bUsrType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[bPlatType]", "0x{0:x2}", bPlatType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iLoginCount]", "{0:d}", iLoginCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[wLastPubNum]", "{0:d}", wLastPubNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iLastLoginTime]", "{0:d}", iLastLoginTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iLastLogoutTime]", "{0:d}", iLastLogoutTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iClientVer]", "{0:d}", iClientVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iCreateTime]", "{0:d}", iCreateTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[dwOnlineTime]", "{0:d}", dwOnlineTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[llBlockEnd]", "{0:d}", llBlockEnd);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iBirthWorldID]", "{0:d}", iBirthWorldID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iFriendsNum]", "{0:d}", iFriendsNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Strings are printed with printString, which is given the whole array rather than a
			// length.
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szGameAppID]", szGameAppID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iBp]", "{0:d}", iBp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[bVipLevel]", "0x{0:x2}", bVipLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iAccuDiamond]", "{0:d}", iAccuDiamond);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iAccuPresent]", "{0:d}", iAccuPresent);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iRepresent]", "{0:d}", iRepresent);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[iRepay]", "{0:d}", iRepay);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szNickName]", szNickName);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf,  indent,  separator, "[bGender]", "0x{0:x2}", bGender);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szPicUrl]", szPicUrl);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Checks only that the array is non-empty and that size does not exceed its length, then
		/// delegates. With valid parameters the result is always TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if ( 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or changing
		/// sizeInfo.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}


	} // class DBAccountData
}
