/*
 * Serializes a flat record of 165 public fields (ten byte-array C strings, two UInt64 values
 * printed as date-times, and 153 32-bit integers) to and from tsf4g_tdr_csharp byte buffers, and
 * renders it as text. pack writes each string as a four-byte length prefix, its bytes and a zero
 * terminator, and unpack reads that same layout back with length and terminator checks. load
 * instead reads a fixed 5052-byte layout in which each string fills its whole LENGTH_ width with
 * no prefix. All three walk the fields in declaration order and stop at the first non-success
 * TdrError code, so pack and unpack must keep the same field order for a record to round-trip. The
 * byte[] overloads check the caller's array, wrap it in a TdrWriteBuf or TdrReadBuf and hand off
 * to the buffer overloads; visualize prints the fields in that same order, and getSizeInfo
 * supplies no size.
 */
using System;
using tsf4g_tdr_csharp;
namespace cs
{
	/// <summary>
	/// Callers fill or read the public fields directly, and no method checks the numeric values,
	/// which pass through as raw 32- or 64-bit words. The ten byte arrays are the only fields whose
	/// size matters: pack and unpack cap each one by the matching LENGTH_ constant, with the zero
	/// terminator counted, while load reads exactly that many bytes into each.
	/// </summary>
	public class SecRoundEndFlow : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// C-string buffer capped at LENGTH_szGameSvrId (25) bytes including its terminator, so
		/// pack accepts at most 24 content bytes; in the load layout it fills offsets 0 to 24.
		/// </summary>
		public byte[] szGameSvrId;
		/// <summary>
		/// 64-bit value moved as 8 bytes by writeUInt64/readUInt64 and printed through
		/// printTdrDateTime; in the load layout it sits at offset 25, right after the 25-byte
		/// szGameSvrId.
		/// </summary>
		public UInt64 tDtEventTime;
		/// <summary>
		/// Capped at 32 bytes with terminator, so at most 31 content bytes pack; load reads it from
		/// offsets 33 to 64.
		/// </summary>
		public byte[] szGameAppID;
		/// <summary>
		/// Capped at 64 bytes with terminator, so at most 63 content bytes pack; load reads it from
		/// offsets 65 to 128.
		/// </summary>
		public byte[] szOpenID;
		/// <summary>
		/// First of four 4-byte integers (iPlatID, iAreaID, iZoneID, dwBattleID) that follow
		/// szOpenID; in the load layout they sit at offsets 129, 133, 137 and 141.
		/// </summary>
		public int iPlatID;
		public int iAreaID;
		public int iZoneID;
		/// <summary>
		/// Unsigned, unlike its neighbours, so it moves through writeUInt32/readUInt32 and keeps
		/// its full unsigned range through pack, unpack, load and visualize.
		/// </summary>
		public UInt32 dwBattleID;
		/// <summary>
		/// Second 64-bit time value, at load offset 145, printed through printTdrDateTime like
		/// tDtEventTime.
		/// </summary>
		public UInt64 tClientEndTime;
		/// <summary>
		/// Capped at 64 bytes with terminator; load reads it from offsets 153 to 216.
		/// </summary>
		public byte[] szClientVersion;
		/// <summary>
		/// Smallest string cap, 15 bytes with terminator, so pack refuses 15 or more content bytes;
		/// load reads it from offsets 217 to 231.
		/// </summary>
		public byte[] szUserIP;
		/// <summary>
		/// Starts a run of nine 4-byte integers (iResult through iInitialExp) at load offsets 232
		/// to 267, read and written in declaration order.
		/// </summary>
		public int iResult;
		public int iSecInitialScore;
		public int iSecInitialGold;
		public int iSecInitialExp;
		public int iSecClientScore;
		public int iRoundScore;
		public int iRoundDistance;
		public int iRoundStage;
		public int iInitialExp;
		/// <summary>
		/// Capped at 128 bytes with terminator; load reads it from offsets 268 to 395.
		/// </summary>
		public byte[] szRoundDropItem;
		/// <summary>
		/// Starts a run of 39 integers, iCostMoney1 to iEnemyTankHpMin, the longest run before the
		/// first 1024-byte string; it covers load offsets 396 to 551 (39 × 4 = 156 bytes).
		/// </summary>
		public int iCostMoney1;
		public int iCostMoney2;
		public int iGetMoney1;
		public int iGetMoney2;
		public int iPauseTime;
		public int iTimeUse;
		/// <summary>
		/// Four direction totals kept in up, down, left, right order in every method; swapping two
		/// of them in one method only would exchange their values on the reading side.
		/// </summary>
		public int iMoveUpTotal;
		public int iMoveDownTotal;
		public int iMoveLeftTotal;
		public int iMoveRightTotal;
		public int iUserTankDPSMax;
		public int iUserTankAreaMax;
		public int iUserTankAreaMin;
		public int iUserTankAttackCDMax;
		public int iUserTankAttackCDMin;
		public int iDodgeCount;
		public int iBulletHitCount;
		public int iDemageMax;
		public int iDemageMin;
		public int iCritCount;
		public int iCritDemageMax;
		public int iCritDemageMin;
		public int iUserTankHP;
		public int iAttactUserMax;
		public int iAttactUserMin;
		public int iImpactUserMax;
		public int iImpactUserMin;
		public int iDemageUserCount;
		public int iDemageUserTotal;
		public int iBaseHPInit;
		public int iBaseDemageMax;
		public int iBaseDemageMin;
		public int iBaseDemageTotal;
		public int iTankHealCount;
		public int iTankHealMax;
		public int iTankHealMin;
		public int iTankHealTotal;
		public int iEnemyTankHpMax;
		public int iEnemyTankHpMin;
		/// <summary>
		/// First of four 1024-byte string buffers; even when empty it costs 5 bytes in packed form
		/// (prefix plus terminator), but always 1024 bytes in the load layout, at offsets 552 to
		/// 1575.
		/// </summary>
		public byte[] szEnemyTankHp;
		/// <summary>
		/// Six integers from iEnemyTankRound to iBossKillCount sit between the two 1024-byte
		/// strings, at load offsets 1576 to 1599.
		/// </summary>
		public int iEnemyTankRound;
		public int iEnemyTankCount;
		public int iEnemyTankKilledCount;
		public int iEnemyTankKilledCount1;
		public int iBossCount;
		public int iBossKillCount;
		/// <summary>
		/// 1024-byte capped string at load offsets 1600 to 2623.
		/// </summary>
		public byte[] szBossKillTime;
		/// <summary>
		/// Start of an 81-integer run, iEnemyTankScoreTotal through iEnemyTankAttackCount, covering
		/// load offsets 2624 to 2947 (324 bytes); the names fall into count, max, min and total
		/// sets, but the code handles every one of them the same way.
		/// </summary>
		public int iEnemyTankScoreTotal;
		public int iEnemyTankScoreMax;
		public int iEnemyTankScoreMin;
		public int iEnemyBossScoreTotal;
		public int iEnemyBossScoreMax;
		public int iEnemyBossScoreMin;
		public int iObstacleScoreTotal;
		public int iObstacleCount;
		public int iObstacleScoreMax;
		public int iObstacleScoreMin;
		public int iGoldScoreTotal;
		public int iGoldCount;
		public int iGoldScoreMax;
		public int iGoldScoreMin;
		/// <summary>
		/// iBombCount1 to iBombCount3 are adjacent, while iBombCount4 comes much later after
		/// iRampageTime; every method follows this declaration order, not the numbering.
		/// </summary>
		public int iBombCount1;
		public int iBombCount2;
		public int iBombCount3;
		public int iSkill1Count1;
		public int iSkill1Count2;
		public int iSkill1CDMax;
		public int iSkill1CDMin;
		public int iSkill2Count1;
		public int iSkill2Count2;
		public int iSkill2CDMax;
		public int iSkill2CDMin;
		/// <summary>
		/// StrengthenFire, SpeedPromote, EnemyFixed, Invincible, WeaponAdd and BaseShiled groups
		/// each have ItemCount1, ItemCount2, Count, TimeMax, TimeMin and TimeTotal, and
		/// SpeedPromote adds PercentMax and PercentMin; the code enforces no relation among them.
		/// </summary>
		public int iStrengthenFireItemCount1;
		public int iStrengthenFireItemCount2;
		public int iStrengthenFireCount;
		public int iStrengthenFireTimeMax;
		public int iStrengthenFireTimeMin;
		public int iStrengthenFireTimeTotal;
		public int iSpeedPromoteItemCount1;
		public int iSpeedPromoteItemCount2;
		public int iSpeedPromoteCount;
		public int iSpeedPromoteTimeMax;
		public int iSpeedPromoteTimeMin;
		public int iSpeedPromoteTimeTotal;
		public int iSpeedPromotePercentMax;
		public int iSpeedPromotePercentMin;
		public int iEnemyFixedItemCount1;
		public int iEnemyFixedItemCount2;
		public int iEnemyFixedCount;
		public int iEnemyFixedTimeMax;
		public int iEnemyFixedTimeMin;
		public int iEnemyFixedTimeTotal;
		public int iInvincibleItemCount1;
		public int iInvincibleItemCount2;
		public int iInvincibleCount;
		public int iInvincibleTimeMax;
		public int iInvincibleTimeMin;
		public int iInvincibleTimeTotal;
		public int iWeaponAddItemCount1;
		public int iWeaponAddItemCount2;
		public int iWeaponAddCount;
		public int iWeaponAddTimeMax;
		public int iWeaponAddTimeMin;
		public int iWeaponAddTimeTotal;
		public int iBaseShiledItemCount1;
		public int iBaseShiledItemCount2;
		public int iBaseShiledCount;
		public int iBaseShiledTimeMax;
		public int iBaseShiledTimeMin;
		public int iBaseShiledTimeTotal;
		/// <summary>
		/// Blast, Heal and BaseHeal groups each carry only ItemCount1, ItemCount2 and Count.
		/// </summary>
		public int iBlastItemCount1;
		public int iBlastItemCount2;
		public int iBlastCount;
		public int iHealItemCount1;
		public int iHealItemCount2;
		public int iHealCount;
		public int iBaseHealItemCount1;
		public int iBaseHealItemCount2;
		public int iBaseHealCount;
		public int iRampageTime;
		public int iBombCount4;
		public int iBombCDMax;
		public int iBombCDMin;
		public int iBombMaxTime;
		public int iBombTotalTime;
		public int iUserItem1MaxDamage;
		public int iUserItem1TotalDamage;
		public int iEnemyTankAttackCount;
		/// <summary>
		/// 1024-byte capped string at load offsets 2948 to 3971, followed by the lone integer
		/// iEnemyBossAttackCount at 3972.
		/// </summary>
		public byte[] szEnemyTankAttackCount1;
		public int iEnemyBossAttackCount;
		/// <summary>
		/// Last string, at load offsets 3976 to 4999; after it come the final 13 integers,
		/// iBulletCount through iArea9BulletCount, which end the 5052-byte load record.
		/// </summary>
		public byte[] szEnemyBossAttackCount1;
		public int iBulletCount;
		public int iBulletClear;
		public int iUserTankBulletMax;
		public int iUserTankBulletMin;
		/// <summary>
		/// Nine per-area counters held as consecutive 4-byte integers; iArea9BulletCount is the
		/// last field of every layout and of the visualize output.
		/// </summary>
		public int iArea1BulletCount;
		public int iArea2BulletCount;
		public int iArea3BulletCount;
		public int iArea4BulletCount;
		public int iArea5BulletCount;
		public int iArea6BulletCount;
		public int iArea7BulletCount;
		public int iArea8BulletCount;
		public int iArea9BulletCount;

		/// <summary>
		/// Allocates every string buffer at its full LENGTH_ cap, so pack can call cstrlen on it
		/// and load can read into it at once; numeric fields stay 0. The LENGTH_ values are static
		/// readonly and are set before any instance is built, even though they are declared below.
		/// Because the arrays start at full cap, unpack reuses them for any prefix up to the cap.
		/// </summary>
		public SecRoundEndFlow()
		{
			szGameSvrId = new byte[LENGTH_szGameSvrId];
			szGameAppID = new byte[LENGTH_szGameAppID];
			szOpenID = new byte[LENGTH_szOpenID];
			szClientVersion = new byte[LENGTH_szClientVersion];
			szUserIP = new byte[LENGTH_szUserIP];
			szRoundDropItem = new byte[LENGTH_szRoundDropItem];
			szEnemyTankHp = new byte[LENGTH_szEnemyTankHp];
			szBossKillTime = new byte[LENGTH_szBossKillTime];
			szEnemyTankAttackCount1 = new byte[LENGTH_szEnemyTankAttackCount1];
			szEnemyBossAttackCount1 = new byte[LENGTH_szEnemyBossAttackCount1];
		}

		/// <summary>
		/// Version window for the cutVer argument: pack, unpack and load turn 0, or anything above
		/// CURRVERSION, into CURRVERSION and refuse values below BASEVERSION. With both set to 1,
		/// cutVer 0, 1 and 7 all become 1, and no field in this record depends on the version.
		/// </summary>
		public static readonly UInt32 BASEVERSION = 1;
		public static readonly UInt32 CURRVERSION = 1;
		/// <summary>
		/// Capacity of each string buffer in bytes, terminator included. The constructor, unpack's
		/// growth check and load's reallocation read these fields, while pack and load also carry
		/// the same numbers as literals (25, 32, 64, 64, 15, 128 and four times 1024). The literals
		/// and constants agree now; changing one without the other would give pack or load a limit
		/// that differs from unpack's.
		/// </summary>
		public static readonly UInt32 LENGTH_szGameSvrId = 25;
		public static readonly UInt32 LENGTH_szGameAppID = 32;
		public static readonly UInt32 LENGTH_szOpenID = 64;
		public static readonly UInt32 LENGTH_szClientVersion = 64;
		public static readonly UInt32 LENGTH_szUserIP = 15;
		public static readonly UInt32 LENGTH_szRoundDropItem = 128;
		public static readonly UInt32 LENGTH_szEnemyTankHp = 1024;
		public static readonly UInt32 LENGTH_szBossKillTime = 1024;
		public static readonly UInt32 LENGTH_szEnemyTankAttackCount1 = 1024;
		public static readonly UInt32 LENGTH_szEnemyBossAttackCount1 = 1024;

		#region #用初始值构造变长数组成员变量
		/// <summary>
		/// Returns TDR_NO_ERROR without touching any field; every buffer this record needs is
		/// already allocated by the constructor.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
		#endregion

		#region #打包
		/// <summary>
		/// Byte-array entry point for packing. It refuses a null or empty array, or a size larger
		/// than the array, with TDR_ERR_INVALID_BUFFER_PARAMETER, then packs into a TdrWriteBuf
		/// limited to size bytes. buffer and usedSize change only on success, so a failed pack
		/// leaves usedSize at the value the caller passed in.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			// The write buffer is bounded by size, not by the array length: with size 100, only
			// 100 bytes are usable even in a 4096-byte array, and the smallest packed record (all
			// strings empty) needs 678 bytes.
			TdrWriteBuf srcBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// buffer is reassigned to the array the write buffer reports as its start, and
				// usedSize becomes the byte count written, which for this record lies between 678
				// and 5092.
				buffer = srcBuf.getBeginPtr();
				usedSize = srcBuf.getUsedSize();
			}

			return iRet;
		}

		/// <summary>
		/// Appends the record to destBuf one field at a time in declaration order. Fixed-width
		/// fields go straight through writeInt32, writeUInt32 or writeUInt64. Each of the ten
		/// strings gets a four-byte length slot that is reserved first and filled in after its
		/// bytes and terminator are written. The first failing write returns its code at once, and
		/// destBuf keeps the fields already written.
		/// </summary>
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			#region Declare
			// Position and size pairs for the string prefixes; the first two pairs are declared
			// here and the rest inline in their blocks, and each pair serves exactly one string.
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			int iSizeWritePos1;
			int usedSizeOld1;
			int iSizeWritePos2;
			int usedSizeOld2;

			#endregion
			// cutVer 0 means the current version; a value newer than CURRVERSION is clamped down
			// to it, so 3 becomes 1.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			// Refuses a version older than BASEVERSION with TDR_ERR_CUTVER_TOO_SMALL before any
			// byte is written, so a refused call leaves destBuf as it was.
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}


			#region #写入STRING szGameSvrId
			// Literal cap for szGameSvrId, equal to LENGTH_szGameSvrId; content must be shorter
			// than this so that content plus terminator fits the 25-byte buffer on the reading
			// side.
			UInt32 ucGameSvrIdCount = 25;
			// Records where the length prefix will go. Its value is known only after the string is
			// written, so the slot is reserved now and filled in below. Positions come from
			// getUsedSize, so they are absolute within destBuf and the record can follow earlier
			// data.
			iSizeWritePos1 = destBuf.getUsedSize();
			// Skips the four bytes for the UInt32 prefix; if destBuf lacks room, this fails before
			// any string byte is written.
			iRet = destBuf.reserve(sizeof(UInt32));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Used size just past the prefix slot; the growth from here to the used size after the
			// terminator becomes the prefix value.
			usedSizeOld1 = destBuf.getUsedSize();
			int iActualSize;
			// Content length up to the first zero byte, as counted by cstrlen; bytes after that
			// terminator are not sent.
			iActualSize = TdrTypeUtil.cstrlen(szGameSvrId);
			// A cstrlen result of 25 or more is refused with TDR_ERR_STR_LEN_TOO_BIG, so 24
			// content bytes is the longest szGameSvrId that packs.
			if (iActualSize >= ucGameSvrIdCount)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			// Writes only iActualSize content bytes; the terminator is added by the next step, so
			// the packed form never carries the unused tail of the 25-byte array.
			iRet = destBuf.writeCString(this.szGameSvrId, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Explicit terminator; unpack rejects a string whose last byte is not zero, so this
			// byte must always follow the content.
			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The prefix value is content plus terminator: for "abc" the used size grows by 3 + 1,
			// so 4 is stored, and the whole string takes 8 bytes.
			int uiSizeInfoSize1 = destBuf.getUsedSize() - usedSizeOld1;
			// Fills the reserved slot at iSizeWritePos1 through the positional overload; the next
			// field is written after the terminator, not after the slot.
			iRet = destBuf.writeUInt32((UInt32)uiSizeInfoSize1, iSizeWritePos1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入TIME tDtEventTime
			// 8-byte time written right after the first string; with an empty szGameSvrId it lands
			// at offset 5 of the record (a 4-byte prefix plus a lone terminator).
			iRet = destBuf.writeUInt64(this.tDtEventTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入STRING szGameAppID
			// Same prefix-and-terminator scheme for szGameAppID with its 32-byte cap, so up to 31
			// content bytes; a 10-byte id packs as 4 + 10 + 1 = 15 bytes.
			UInt32 ucGameAppIDCount = 32;
			iSizeWritePos2 = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(UInt32));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			usedSizeOld2 = destBuf.getUsedSize();
			// cstrlen runs over the 32-byte array and ignores whatever follows the first zero, so
			// leftover bytes from a longer earlier value never reach the packed form.
			iActualSize = TdrTypeUtil.cstrlen(szGameAppID);
			if (iActualSize >= ucGameAppIDCount)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(this.szGameAppID, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int uiSizeInfoSize2 = destBuf.getUsedSize() - usedSizeOld2;
			// Fills in the szGameAppID count, which ranges from 1 (empty string) to 32.
			iRet = destBuf.writeUInt32((UInt32)uiSizeInfoSize2, iSizeWritePos2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #写入STRING szOpenID
			// szOpenID block, cap 64: content of 0 to 63 bytes gives a stored prefix of 1 to 64,
			// as the count always includes the terminator.
			UInt32 ucOpenIDCount = 64;
			int iSizeWritePos3;
			iSizeWritePos3 = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(UInt32));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int iUsedSizeOld3;
			iUsedSizeOld3 = destBuf.getUsedSize();
			iActualSize = TdrTypeUtil.cstrlen(szOpenID);
			if (iActualSize >= ucOpenIDCount)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(this.szOpenID, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int uiSizeInfoSize3;
			uiSizeInfoSize3 = destBuf.getUsedSize() - iUsedSizeOld3;
			// Writes the szOpenID count into its slot; with szGameSvrId and szGameAppID both
			// empty, that slot starts at offset 18.
			iRet = destBuf.writeUInt32((UInt32)uiSizeInfoSize3, iSizeWritePos3);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入MACRO iPlatID
			// iPlatID, iAreaID and iZoneID are plain 4-byte signed writes; with every string
			// before them empty they start at offset 5 + 8 + 5 + 5 = 23.
			iRet = destBuf.writeInt32(this.iPlatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入MACRO iAreaID
			iRet = destBuf.writeInt32(this.iAreaID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入MACRO iZoneID
			iRet = destBuf.writeInt32(this.iZoneID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #写入UINT dwBattleID
			// The only UInt32 field; unpack and load read it back with readUInt32, so its sign is
			// never reinterpreted.
			iRet = destBuf.writeUInt32(this.dwBattleID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入TIME tClientEndTime
			// Second 8-byte time, written after the four 4-byte ids; with empty strings before it,
			// it starts at offset 39.
			iRet = destBuf.writeUInt64(this.tClientEndTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #写入STRING szClientVersion
			// szClientVersion block with a 64-byte cap; if this block fails, the bytes from
			// earlier fields stay in destBuf, but the byte-array wrapper does not report a used
			// size.
			UInt32 ucClientVersionCount = 64;
			int iSizeWritePos4;
			iSizeWritePos4 = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(UInt32));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int iUsedSizeOld4;
			iUsedSizeOld4 = destBuf.getUsedSize();
			// Content is copied byte for byte with no encoding step, so whatever text encoding the
			// caller stored in szClientVersion is kept.
			iActualSize = TdrTypeUtil.cstrlen(szClientVersion);
			if (iActualSize >= ucClientVersionCount)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(this.szClientVersion, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int uiSizeInfoSize4;
			uiSizeInfoSize4 = destBuf.getUsedSize() - iUsedSizeOld4;
			iRet = destBuf.writeUInt32((UInt32)uiSizeInfoSize4, iSizeWritePos4);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #写入STRING szUserIP
			// szUserIP block with the smallest cap, 15: 14 content bytes pack as 4 + 14 + 1 = 19
			// bytes, while 15 are refused.
			UInt32 ucUserIPCount = 15;
			int iSizeWritePos5;
			iSizeWritePos5 = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(UInt32));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int iUsedSizeOld5;
			iUsedSizeOld5 = destBuf.getUsedSize();
			iActualSize = TdrTypeUtil.cstrlen(szUserIP);
			if (iActualSize >= ucUserIPCount)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(this.szUserIP, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int uiSizeInfoSize5;
			uiSizeInfoSize5 = destBuf.getUsedSize() - iUsedSizeOld5;
			iRet = destBuf.writeUInt32((UInt32)uiSizeInfoSize5, iSizeWritePos5);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iResult
			// Nine signed integers, iResult through iInitialExp, follow in a fixed run; each is
			// four bytes and none is range-checked, so negative values pass unchanged.
			iRet = destBuf.writeInt32(this.iResult);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSecInitialScore
			iRet = destBuf.writeInt32(this.iSecInitialScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSecInitialGold
			iRet = destBuf.writeInt32(this.iSecInitialGold);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSecInitialExp
			iRet = destBuf.writeInt32(this.iSecInitialExp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSecClientScore
			iRet = destBuf.writeInt32(this.iSecClientScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iRoundScore
			iRet = destBuf.writeInt32(this.iRoundScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iRoundDistance
			iRet = destBuf.writeInt32(this.iRoundDistance);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iRoundStage
			iRet = destBuf.writeInt32(this.iRoundStage);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iInitialExp
			iRet = destBuf.writeInt32(this.iInitialExp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #写入STRING szRoundDropItem
			// szRoundDropItem block with a 128-byte cap; 127 content bytes is the most accepted,
			// taking 132 packed bytes.
			UInt32 ucRoundDropItemCount = 128;
			int iSizeWritePos6;
			iSizeWritePos6 = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(UInt32));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int iUsedSizeOld6;
			iUsedSizeOld6 = destBuf.getUsedSize();
			iActualSize = TdrTypeUtil.cstrlen(szRoundDropItem);
			if (iActualSize >= ucRoundDropItemCount)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(this.szRoundDropItem, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int uiSizeInfoSize6;
			uiSizeInfoSize6 = destBuf.getUsedSize() - iUsedSizeOld6;
			iRet = destBuf.writeUInt32((UInt32)uiSizeInfoSize6, iSizeWritePos6);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iCostMoney1
			// Begins the 39-integer run that ends at iEnemyTankHpMin; in packed form it fills 156
			// consecutive bytes with no tags or separators, so readers rely purely on position.
			iRet = destBuf.writeInt32(this.iCostMoney1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iCostMoney2
			iRet = destBuf.writeInt32(this.iCostMoney2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iGetMoney1
			iRet = destBuf.writeInt32(this.iGetMoney1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iGetMoney2
			iRet = destBuf.writeInt32(this.iGetMoney2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iPauseTime
			iRet = destBuf.writeInt32(this.iPauseTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iTimeUse
			iRet = destBuf.writeInt32(this.iTimeUse);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iMoveUpTotal
			iRet = destBuf.writeInt32(this.iMoveUpTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iMoveDownTotal
			iRet = destBuf.writeInt32(this.iMoveDownTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iMoveLeftTotal
			iRet = destBuf.writeInt32(this.iMoveLeftTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iMoveRightTotal
			iRet = destBuf.writeInt32(this.iMoveRightTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iUserTankDPSMax
			iRet = destBuf.writeInt32(this.iUserTankDPSMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iUserTankAreaMax
			iRet = destBuf.writeInt32(this.iUserTankAreaMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iUserTankAreaMin
			iRet = destBuf.writeInt32(this.iUserTankAreaMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iUserTankAttackCDMax
			iRet = destBuf.writeInt32(this.iUserTankAttackCDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iUserTankAttackCDMin
			iRet = destBuf.writeInt32(this.iUserTankAttackCDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iDodgeCount
			iRet = destBuf.writeInt32(this.iDodgeCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBulletHitCount
			iRet = destBuf.writeInt32(this.iBulletHitCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iDemageMax
			// Max and min pairs such as iDemageMax and iDemageMin are written max first; the code
			// never compares them, so a min larger than its max is packed as given.
			iRet = destBuf.writeInt32(this.iDemageMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iDemageMin
			iRet = destBuf.writeInt32(this.iDemageMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iCritCount
			iRet = destBuf.writeInt32(this.iCritCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iCritDemageMax
			iRet = destBuf.writeInt32(this.iCritDemageMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iCritDemageMin
			iRet = destBuf.writeInt32(this.iCritDemageMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iUserTankHP
			iRet = destBuf.writeInt32(this.iUserTankHP);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iAttactUserMax
			iRet = destBuf.writeInt32(this.iAttactUserMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iAttactUserMin
			iRet = destBuf.writeInt32(this.iAttactUserMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iImpactUserMax
			iRet = destBuf.writeInt32(this.iImpactUserMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iImpactUserMin
			iRet = destBuf.writeInt32(this.iImpactUserMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iDemageUserCount
			iRet = destBuf.writeInt32(this.iDemageUserCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iDemageUserTotal
			iRet = destBuf.writeInt32(this.iDemageUserTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBaseHPInit
			iRet = destBuf.writeInt32(this.iBaseHPInit);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBaseDemageMax
			iRet = destBuf.writeInt32(this.iBaseDemageMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBaseDemageMin
			iRet = destBuf.writeInt32(this.iBaseDemageMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBaseDemageTotal
			iRet = destBuf.writeInt32(this.iBaseDemageTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iTankHealCount
			iRet = destBuf.writeInt32(this.iTankHealCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iTankHealMax
			iRet = destBuf.writeInt32(this.iTankHealMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iTankHealMin
			iRet = destBuf.writeInt32(this.iTankHealMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iTankHealTotal
			iRet = destBuf.writeInt32(this.iTankHealTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyTankHpMax
			iRet = destBuf.writeInt32(this.iEnemyTankHpMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyTankHpMin
			iRet = destBuf.writeInt32(this.iEnemyTankHpMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #写入STRING szEnemyTankHp
			// szEnemyTankHp block, cap 1024: the largest accepted content is 1023 bytes, making
			// this one string up to 1028 packed bytes, about a fifth of the 5092-byte maximum
			// record.
			UInt32 ucEnemyTankHpCount = 1024;
			int iSizeWritePos7;
			iSizeWritePos7 = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(UInt32));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int iUsedSizeOld7;
			iUsedSizeOld7 = destBuf.getUsedSize();
			// cstrlen scans the 1024-byte array only as far as its first zero.
			iActualSize = TdrTypeUtil.cstrlen(szEnemyTankHp);
			if (iActualSize >= ucEnemyTankHpCount)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(this.szEnemyTankHp, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int uiSizeInfoSize7;
			uiSizeInfoSize7 = destBuf.getUsedSize() - iUsedSizeOld7;
			iRet = destBuf.writeUInt32((UInt32)uiSizeInfoSize7, iSizeWritePos7);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyTankRound
			// Six integers between the two middle strings, iEnemyTankRound to iBossKillCount.
			iRet = destBuf.writeInt32(this.iEnemyTankRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyTankCount
			iRet = destBuf.writeInt32(this.iEnemyTankCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyTankKilledCount
			iRet = destBuf.writeInt32(this.iEnemyTankKilledCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyTankKilledCount1
			iRet = destBuf.writeInt32(this.iEnemyTankKilledCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBossCount
			iRet = destBuf.writeInt32(this.iBossCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBossKillCount
			iRet = destBuf.writeInt32(this.iBossKillCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #写入STRING szBossKillTime
			// szBossKillTime block, cap 1024. Its prefix position and size locals (iSizeWritePos8,
			// iUsedSizeOld8) belong to this block alone; iActualSize is shared, but each block
			// sets it before use.
			UInt32 ucBossKillTimeCount = 1024;
			int iSizeWritePos8;
			iSizeWritePos8 = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(UInt32));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int iUsedSizeOld8;
			iUsedSizeOld8 = destBuf.getUsedSize();
			iActualSize = TdrTypeUtil.cstrlen(szBossKillTime);
			if (iActualSize >= ucBossKillTimeCount)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(this.szBossKillTime, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int uiSizeInfoSize8;
			uiSizeInfoSize8 = destBuf.getUsedSize() - iUsedSizeOld8;
			iRet = destBuf.writeUInt32((UInt32)uiSizeInfoSize8, iSizeWritePos8);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyTankScoreTotal
			// Start of the 81-integer run that ends at iEnemyTankAttackCount; it packs as 324
			// bytes.
			iRet = destBuf.writeInt32(this.iEnemyTankScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyTankScoreMax
			iRet = destBuf.writeInt32(this.iEnemyTankScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyTankScoreMin
			iRet = destBuf.writeInt32(this.iEnemyTankScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyBossScoreTotal
			iRet = destBuf.writeInt32(this.iEnemyBossScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyBossScoreMax
			iRet = destBuf.writeInt32(this.iEnemyBossScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyBossScoreMin
			iRet = destBuf.writeInt32(this.iEnemyBossScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iObstacleScoreTotal
			iRet = destBuf.writeInt32(this.iObstacleScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iObstacleCount
			iRet = destBuf.writeInt32(this.iObstacleCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iObstacleScoreMax
			iRet = destBuf.writeInt32(this.iObstacleScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iObstacleScoreMin
			iRet = destBuf.writeInt32(this.iObstacleScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iGoldScoreTotal
			iRet = destBuf.writeInt32(this.iGoldScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iGoldCount
			iRet = destBuf.writeInt32(this.iGoldCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iGoldScoreMax
			iRet = destBuf.writeInt32(this.iGoldScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iGoldScoreMin
			iRet = destBuf.writeInt32(this.iGoldScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBombCount1
			// Bomb counters continue later with iBombCount4 after the heal fields; the numbered
			// suffixes say nothing about adjacency in the packed order.
			iRet = destBuf.writeInt32(this.iBombCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBombCount2
			iRet = destBuf.writeInt32(this.iBombCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBombCount3
			iRet = destBuf.writeInt32(this.iBombCount3);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSkill1Count1
			iRet = destBuf.writeInt32(this.iSkill1Count1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSkill1Count2
			iRet = destBuf.writeInt32(this.iSkill1Count2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSkill1CDMax
			iRet = destBuf.writeInt32(this.iSkill1CDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSkill1CDMin
			iRet = destBuf.writeInt32(this.iSkill1CDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSkill2Count1
			iRet = destBuf.writeInt32(this.iSkill2Count1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSkill2Count2
			iRet = destBuf.writeInt32(this.iSkill2Count2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSkill2CDMax
			iRet = destBuf.writeInt32(this.iSkill2CDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSkill2CDMin
			iRet = destBuf.writeInt32(this.iSkill2CDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iStrengthenFireItemCount1
			// Item groups from here follow repeated shapes of item counts, a use count and time
			// values; each member is still an independent 4-byte write in the order given.
			iRet = destBuf.writeInt32(this.iStrengthenFireItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iStrengthenFireItemCount2
			iRet = destBuf.writeInt32(this.iStrengthenFireItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iStrengthenFireCount
			iRet = destBuf.writeInt32(this.iStrengthenFireCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iStrengthenFireTimeMax
			iRet = destBuf.writeInt32(this.iStrengthenFireTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iStrengthenFireTimeMin
			iRet = destBuf.writeInt32(this.iStrengthenFireTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iStrengthenFireTimeTotal
			iRet = destBuf.writeInt32(this.iStrengthenFireTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSpeedPromoteItemCount1
			iRet = destBuf.writeInt32(this.iSpeedPromoteItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSpeedPromoteItemCount2
			iRet = destBuf.writeInt32(this.iSpeedPromoteItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSpeedPromoteCount
			iRet = destBuf.writeInt32(this.iSpeedPromoteCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSpeedPromoteTimeMax
			iRet = destBuf.writeInt32(this.iSpeedPromoteTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSpeedPromoteTimeMin
			iRet = destBuf.writeInt32(this.iSpeedPromoteTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSpeedPromoteTimeTotal
			iRet = destBuf.writeInt32(this.iSpeedPromoteTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSpeedPromotePercentMax
			iRet = destBuf.writeInt32(this.iSpeedPromotePercentMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iSpeedPromotePercentMin
			iRet = destBuf.writeInt32(this.iSpeedPromotePercentMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyFixedItemCount1
			iRet = destBuf.writeInt32(this.iEnemyFixedItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyFixedItemCount2
			iRet = destBuf.writeInt32(this.iEnemyFixedItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyFixedCount
			iRet = destBuf.writeInt32(this.iEnemyFixedCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyFixedTimeMax
			iRet = destBuf.writeInt32(this.iEnemyFixedTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyFixedTimeMin
			iRet = destBuf.writeInt32(this.iEnemyFixedTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyFixedTimeTotal
			iRet = destBuf.writeInt32(this.iEnemyFixedTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iInvincibleItemCount1
			iRet = destBuf.writeInt32(this.iInvincibleItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iInvincibleItemCount2
			iRet = destBuf.writeInt32(this.iInvincibleItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iInvincibleCount
			iRet = destBuf.writeInt32(this.iInvincibleCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iInvincibleTimeMax
			iRet = destBuf.writeInt32(this.iInvincibleTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iInvincibleTimeMin
			iRet = destBuf.writeInt32(this.iInvincibleTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iInvincibleTimeTotal
			iRet = destBuf.writeInt32(this.iInvincibleTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iWeaponAddItemCount1
			iRet = destBuf.writeInt32(this.iWeaponAddItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iWeaponAddItemCount2
			iRet = destBuf.writeInt32(this.iWeaponAddItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iWeaponAddCount
			iRet = destBuf.writeInt32(this.iWeaponAddCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iWeaponAddTimeMax
			iRet = destBuf.writeInt32(this.iWeaponAddTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iWeaponAddTimeMin
			iRet = destBuf.writeInt32(this.iWeaponAddTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iWeaponAddTimeTotal
			iRet = destBuf.writeInt32(this.iWeaponAddTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBaseShiledItemCount1
			iRet = destBuf.writeInt32(this.iBaseShiledItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBaseShiledItemCount2
			iRet = destBuf.writeInt32(this.iBaseShiledItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBaseShiledCount
			iRet = destBuf.writeInt32(this.iBaseShiledCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBaseShiledTimeMax
			iRet = destBuf.writeInt32(this.iBaseShiledTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBaseShiledTimeMin
			iRet = destBuf.writeInt32(this.iBaseShiledTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBaseShiledTimeTotal
			iRet = destBuf.writeInt32(this.iBaseShiledTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBlastItemCount1
			iRet = destBuf.writeInt32(this.iBlastItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBlastItemCount2
			iRet = destBuf.writeInt32(this.iBlastItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBlastCount
			iRet = destBuf.writeInt32(this.iBlastCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iHealItemCount1
			iRet = destBuf.writeInt32(this.iHealItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iHealItemCount2
			iRet = destBuf.writeInt32(this.iHealItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iHealCount
			iRet = destBuf.writeInt32(this.iHealCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBaseHealItemCount1
			iRet = destBuf.writeInt32(this.iBaseHealItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBaseHealItemCount2
			iRet = destBuf.writeInt32(this.iBaseHealItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBaseHealCount
			iRet = destBuf.writeInt32(this.iBaseHealCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iRampageTime
			// Integers from iRampageTime to iEnemyTankAttackCount finish the 81-integer run before
			// szEnemyTankAttackCount1.
			iRet = destBuf.writeInt32(this.iRampageTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBombCount4
			iRet = destBuf.writeInt32(this.iBombCount4);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBombCDMax
			iRet = destBuf.writeInt32(this.iBombCDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBombCDMin
			iRet = destBuf.writeInt32(this.iBombCDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBombMaxTime
			iRet = destBuf.writeInt32(this.iBombMaxTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBombTotalTime
			iRet = destBuf.writeInt32(this.iBombTotalTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iUserItem1MaxDamage
			iRet = destBuf.writeInt32(this.iUserItem1MaxDamage);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iUserItem1TotalDamage
			iRet = destBuf.writeInt32(this.iUserItem1TotalDamage);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyTankAttackCount
			// Written just before the string with a similar name; nothing in this code derives
			// either value from the other.
			iRet = destBuf.writeInt32(this.iEnemyTankAttackCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #写入STRING szEnemyTankAttackCount1
			// szEnemyTankAttackCount1 block, cap 1024; its prefix position comes from getUsedSize,
			// so it reflects the real sizes of all earlier strings rather than a fixed offset.
			UInt32 ucEnemyTankAttackCount1Count = 1024;
			int iSizeWritePos9;
			iSizeWritePos9 = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(UInt32));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int iUsedSizeOld9;
			iUsedSizeOld9 = destBuf.getUsedSize();
			iActualSize = TdrTypeUtil.cstrlen(szEnemyTankAttackCount1);
			if (iActualSize >= ucEnemyTankAttackCount1Count)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(this.szEnemyTankAttackCount1, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int uiSizeInfoSize9;
			uiSizeInfoSize9 = destBuf.getUsedSize() - iUsedSizeOld9;
			iRet = destBuf.writeUInt32((UInt32)uiSizeInfoSize9, iSizeWritePos9);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iEnemyBossAttackCount
			// Lone integer between the last two strings.
			iRet = destBuf.writeInt32(this.iEnemyBossAttackCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #写入STRING szEnemyBossAttackCount1
			// Final string block, cap 1024; after it only the 13 bullet and area integers remain.
			UInt32 ucEnemyBossAttackCount1Count = 1024;
			int iSizeWritePos10;
			iSizeWritePos10 = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(UInt32));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int iUsedSizeOld10;
			iUsedSizeOld10 = destBuf.getUsedSize();
			iActualSize = TdrTypeUtil.cstrlen(szEnemyBossAttackCount1);
			if (iActualSize >= ucEnemyBossAttackCount1Count)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(this.szEnemyBossAttackCount1, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int uiSizeInfoSize10;
			uiSizeInfoSize10 = destBuf.getUsedSize() - iUsedSizeOld10;
			iRet = destBuf.writeUInt32((UInt32)uiSizeInfoSize10, iSizeWritePos10);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBulletCount
			// Final 13 integers, iBulletCount through iArea9BulletCount, 52 bytes in all.
			iRet = destBuf.writeInt32(this.iBulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iBulletClear
			iRet = destBuf.writeInt32(this.iBulletClear);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iUserTankBulletMax
			iRet = destBuf.writeInt32(this.iUserTankBulletMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iUserTankBulletMin
			iRet = destBuf.writeInt32(this.iUserTankBulletMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iArea1BulletCount
			iRet = destBuf.writeInt32(this.iArea1BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iArea2BulletCount
			iRet = destBuf.writeInt32(this.iArea2BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iArea3BulletCount
			iRet = destBuf.writeInt32(this.iArea3BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iArea4BulletCount
			iRet = destBuf.writeInt32(this.iArea4BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iArea5BulletCount
			iRet = destBuf.writeInt32(this.iArea5BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iArea6BulletCount
			iRet = destBuf.writeInt32(this.iArea6BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iArea7BulletCount
			iRet = destBuf.writeInt32(this.iArea7BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iArea8BulletCount
			iRet = destBuf.writeInt32(this.iArea8BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			
			#region #写入INT iArea9BulletCount
			iRet = destBuf.writeInt32(this.iArea9BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			// Reaching here means every write succeeded, so iRet holds TDR_NO_ERROR.
			return iRet;
		}
		#endregion

		#region #解包
		/// <summary>
		/// Byte-array entry point for unpacking, with the same null, empty and size checks as pack.
		/// Unlike pack, it sets usedSize even when unpacking fails, to the bytes consumed up to the
		/// failing field, so callers must check the returned code before treating usedSize as a
		/// record length.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			// Reads are bounded by size; a 600-byte size can never yield a full record, because
			// the smallest packed record is 678 bytes.
			TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref destBuf, cutVer);
			usedSize = destBuf.getUsedSize();

			return iRet;
		}

		/// <summary>
		/// Reads the prefixed layout written by pack and overwrites fields in declaration order.
		/// Each string is checked for a prefix that fits the remaining bytes and the cap, is
		/// non-zero, ends in a zero byte and has no earlier zero; numeric fields are taken as read.
		/// On error it returns at once, so fields before the failing one hold new values and later
		/// ones keep their old values.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			#region declare
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			// One local per string for its four-byte length prefix; each is filled by readUInt32
			// before it is tested.
			UInt32 szGameSvrIdSize = 0;
			UInt32 szGameAppIDSize = 0;
			UInt32 szOpenIDSize = 0;
			UInt32 szClientVersionSize = 0;
			UInt32 szUserIPSize = 0;
			UInt32 szRoundDropItemSize = 0;
			UInt32 szEnemyTankHpSize = 0;
			UInt32 szBossKillTimeSize = 0;
			UInt32 szEnemyTankAttackCount1Size = 0;
			UInt32 szEnemyBossAttackCount1Size = 0;

			#endregion
			
			// Same cutVer clamp as pack; the version does not change what unpack reads.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			#region #读入STRING szGameSvrId

			// Reads the four-byte prefix; a buffer with fewer than four bytes left fails here with
			// the code from readUInt32.
			iRet = srcBuf.readUInt32(ref szGameSvrIdSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The prefix is compared with the remaining bytes before any other check, so a prefix
			// of 300 with 40 bytes left yields TDR_ERR_SHORT_BUF_FOR_READ even though 300 also
			// exceeds the 25-byte cap. getLeftSize is read after the prefix is consumed, so those
			// four bytes are not counted against the string.
			if (szGameSvrIdSize > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			// A prefix larger than the current array is allowed only up to LENGTH_szGameSvrId.
			// With the constructor's 25-byte array, a prefix of 26 is refused as
			// TDR_ERR_STR_LEN_TOO_BIG. A new array is made only if the field was replaced by a
			// shorter one: an 8-byte array with a prefix of 12 becomes a new 12-byte array.
			if (szGameSvrIdSize  > szGameSvrId.GetLength(0))
			{
				if (szGameSvrIdSize <= LENGTH_szGameSvrId)
				{
					szGameSvrId = new byte[szGameSvrIdSize];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}

			// A zero prefix is refused with TDR_ERR_STR_LEN_TOO_SMALL, as every packed string
			// carries at least its terminator; this test follows the growth check, and zero never
			// exceeds the array length, so it never causes an allocation.
			if (1 > szGameSvrIdSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			// Reads exactly the prefixed count into the start of the array; when the array is
			// longer than that count, its remaining bytes keep their previous contents.
			iRet = srcBuf.readCString(ref szGameSvrId, (int)szGameSvrIdSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The last byte read must be the terminator; a prefix of 4 over the bytes "abcd" fails
			// here with TDR_ERR_STR_LEN_CONFLICT.
			if (0 != szGameSvrId[szGameSvrIdSize - 1])
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			int iActualSize;

			// Content length plus terminator must equal the prefix, which rejects embedded zeros:
			// 'a','b',0,0 with prefix 4 gives cstrlen 2, and 2 + 1 = 3 is not 4, so it fails;
			// "abc" followed by 0 gives 3 + 1 = 4 and passes.
			iActualSize = TdrTypeUtil.cstrlen(szGameSvrId) + 1;

			if (szGameSvrIdSize != iActualSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			#endregion
			#region #读入TIME tDtEventTime
			// The 8 bytes right after szGameSvrId's terminator; because strings vary in length,
			// where this field sits depends on the prefix just read.
			iRet = srcBuf.readUInt64(ref tDtEventTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #读入STRING szGameAppID

			// szGameAppID goes through the same checks with cap 32; a prefix of 32 is the largest
			// that passes, meaning 31 content bytes plus terminator.
			iRet = srcBuf.readUInt32(ref szGameAppIDSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (szGameAppIDSize > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if (szGameAppIDSize  > szGameAppID.GetLength(0))
			{
				if (szGameAppIDSize <= LENGTH_szGameAppID)
				{
					szGameAppID = new byte[szGameAppIDSize];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}

			if (1 > szGameAppIDSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			iRet = srcBuf.readCString(ref szGameAppID, (int)szGameAppIDSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// For szGameAppID with a prefix of 32, this inspects index 31, the last byte of the
			// constructor's 32-byte array.
			if (0 != szGameAppID[szGameAppIDSize - 1])
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			iActualSize = TdrTypeUtil.cstrlen(szGameAppID) + 1;

			if (szGameAppIDSize != iActualSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			#endregion
			#region #读入STRING szOpenID

			// szOpenID, cap 64: prefixes 1 to 64 can pass, and a prefix of 1 means an empty string
			// made only of the terminator.
			iRet = srcBuf.readUInt32(ref szOpenIDSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (szOpenIDSize > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if (szOpenIDSize  > szOpenID.GetLength(0))
			{
				if (szOpenIDSize <= LENGTH_szOpenID)
				{
					szOpenID = new byte[szOpenIDSize];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}

			if (1 > szOpenIDSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			iRet = srcBuf.readCString(ref szOpenID, (int)szOpenIDSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (0 != szOpenID[szOpenIDSize - 1])
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// Embedded-zero test for szOpenID: a prefix of 64 whose content stops at a zero at
			// index 10 fails, since cstrlen gives 10 and 10 + 1 is not 64.
			iActualSize = TdrTypeUtil.cstrlen(szOpenID) + 1;

			if (szOpenIDSize != iActualSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			#endregion
			#region #读入MACRO iPlatID
			// Four fixed-width ids, read as signed, signed, signed, then unsigned for dwBattleID,
			// matching the pack order exactly.
			iRet = srcBuf.readInt32(ref iPlatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入MACRO iAreaID
			iRet = srcBuf.readInt32(ref iAreaID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入MACRO iZoneID
			iRet = srcBuf.readInt32(ref iZoneID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入UINT dwBattleID
			iRet = srcBuf.readUInt32(ref dwBattleID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入TIME tClientEndTime
			// Second 8-byte time value.
			iRet = srcBuf.readUInt64(ref tClientEndTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #读入STRING szClientVersion

			// szClientVersion, cap 64; if this block fails, szGameSvrId through tClientEndTime
			// already hold the new record's values while every later field still holds the old
			// ones.
			iRet = srcBuf.readUInt32(ref szClientVersionSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (szClientVersionSize > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if (szClientVersionSize  > szClientVersion.GetLength(0))
			{
				if (szClientVersionSize <= LENGTH_szClientVersion)
				{
					szClientVersion = new byte[szClientVersionSize];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}

			if (1 > szClientVersionSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			iRet = srcBuf.readCString(ref szClientVersion, (int)szClientVersionSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (0 != szClientVersion[szClientVersionSize - 1])
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			iActualSize = TdrTypeUtil.cstrlen(szClientVersion) + 1;

			if (szClientVersionSize != iActualSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			#endregion
			#region #读入STRING szUserIP

			// szUserIP, cap 15: with the constructor's 15-byte array a prefix of 16 is refused as
			// too big, and a prefix of 15 needs byte 14 to be zero.
			iRet = srcBuf.readUInt32(ref szUserIPSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (szUserIPSize > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if (szUserIPSize  > szUserIP.GetLength(0))
			{
				if (szUserIPSize <= LENGTH_szUserIP)
				{
					szUserIP = new byte[szUserIPSize];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}

			if (1 > szUserIPSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			// With a prefix of 8, array bytes 8 to 14 keep their earlier contents, but the zero at
			// index 7 ends the string for cstrlen.
			iRet = srcBuf.readCString(ref szUserIP, (int)szUserIPSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (0 != szUserIP[szUserIPSize - 1])
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			iActualSize = TdrTypeUtil.cstrlen(szUserIP) + 1;

			if (szUserIPSize != iActualSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			#endregion
			#region #读入INT iResult
			// Nine integers from iResult to iInitialExp.
			iRet = srcBuf.readInt32(ref iResult);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSecInitialScore
			iRet = srcBuf.readInt32(ref iSecInitialScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSecInitialGold
			iRet = srcBuf.readInt32(ref iSecInitialGold);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSecInitialExp
			iRet = srcBuf.readInt32(ref iSecInitialExp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSecClientScore
			iRet = srcBuf.readInt32(ref iSecClientScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iRoundScore
			iRet = srcBuf.readInt32(ref iRoundScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iRoundDistance
			iRet = srcBuf.readInt32(ref iRoundDistance);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iRoundStage
			iRet = srcBuf.readInt32(ref iRoundStage);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iInitialExp
			iRet = srcBuf.readInt32(ref iInitialExp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #读入STRING szRoundDropItem

			// szRoundDropItem, cap 128; as with the other strings, the remaining-size check runs
			// before the cap check.
			iRet = srcBuf.readUInt32(ref szRoundDropItemSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (szRoundDropItemSize > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if (szRoundDropItemSize  > szRoundDropItem.GetLength(0))
			{
				if (szRoundDropItemSize <= LENGTH_szRoundDropItem)
				{
					szRoundDropItem = new byte[szRoundDropItemSize];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}

			if (1 > szRoundDropItemSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			iRet = srcBuf.readCString(ref szRoundDropItem, (int)szRoundDropItemSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (0 != szRoundDropItem[szRoundDropItemSize - 1])
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			iActualSize = TdrTypeUtil.cstrlen(szRoundDropItem) + 1;

			if (szRoundDropItemSize != iActualSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			#endregion
			#region #读入INT iCostMoney1
			// 39 integers from iCostMoney1 to iEnemyTankHpMin follow, 156 bytes in all; a buffer
			// that ends partway through them fails at the first readInt32 that lacks four bytes.
			iRet = srcBuf.readInt32(ref iCostMoney1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iCostMoney2
			iRet = srcBuf.readInt32(ref iCostMoney2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iGetMoney1
			iRet = srcBuf.readInt32(ref iGetMoney1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iGetMoney2
			iRet = srcBuf.readInt32(ref iGetMoney2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iPauseTime
			iRet = srcBuf.readInt32(ref iPauseTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iTimeUse
			iRet = srcBuf.readInt32(ref iTimeUse);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iMoveUpTotal
			iRet = srcBuf.readInt32(ref iMoveUpTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iMoveDownTotal
			iRet = srcBuf.readInt32(ref iMoveDownTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iMoveLeftTotal
			iRet = srcBuf.readInt32(ref iMoveLeftTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iMoveRightTotal
			iRet = srcBuf.readInt32(ref iMoveRightTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iUserTankDPSMax
			iRet = srcBuf.readInt32(ref iUserTankDPSMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iUserTankAreaMax
			iRet = srcBuf.readInt32(ref iUserTankAreaMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iUserTankAreaMin
			iRet = srcBuf.readInt32(ref iUserTankAreaMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iUserTankAttackCDMax
			iRet = srcBuf.readInt32(ref iUserTankAttackCDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iUserTankAttackCDMin
			iRet = srcBuf.readInt32(ref iUserTankAttackCDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iDodgeCount
			iRet = srcBuf.readInt32(ref iDodgeCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBulletHitCount
			iRet = srcBuf.readInt32(ref iBulletHitCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iDemageMax
			iRet = srcBuf.readInt32(ref iDemageMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iDemageMin
			iRet = srcBuf.readInt32(ref iDemageMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iCritCount
			iRet = srcBuf.readInt32(ref iCritCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iCritDemageMax
			iRet = srcBuf.readInt32(ref iCritDemageMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iCritDemageMin
			iRet = srcBuf.readInt32(ref iCritDemageMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iUserTankHP
			iRet = srcBuf.readInt32(ref iUserTankHP);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iAttactUserMax
			iRet = srcBuf.readInt32(ref iAttactUserMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iAttactUserMin
			iRet = srcBuf.readInt32(ref iAttactUserMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iImpactUserMax
			iRet = srcBuf.readInt32(ref iImpactUserMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iImpactUserMin
			iRet = srcBuf.readInt32(ref iImpactUserMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iDemageUserCount
			iRet = srcBuf.readInt32(ref iDemageUserCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iDemageUserTotal
			iRet = srcBuf.readInt32(ref iDemageUserTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBaseHPInit
			iRet = srcBuf.readInt32(ref iBaseHPInit);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBaseDemageMax
			iRet = srcBuf.readInt32(ref iBaseDemageMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBaseDemageMin
			iRet = srcBuf.readInt32(ref iBaseDemageMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBaseDemageTotal
			iRet = srcBuf.readInt32(ref iBaseDemageTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iTankHealCount
			iRet = srcBuf.readInt32(ref iTankHealCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iTankHealMax
			iRet = srcBuf.readInt32(ref iTankHealMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iTankHealMin
			iRet = srcBuf.readInt32(ref iTankHealMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iTankHealTotal
			iRet = srcBuf.readInt32(ref iTankHealTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyTankHpMax
			iRet = srcBuf.readInt32(ref iEnemyTankHpMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyTankHpMin
			iRet = srcBuf.readInt32(ref iEnemyTankHpMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #读入STRING szEnemyTankHp

			// szEnemyTankHp, cap 1024; with the constructor's array, prefixes 1 to 1024 reuse the
			// existing buffer without allocating.
			iRet = srcBuf.readUInt32(ref szEnemyTankHpSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (szEnemyTankHpSize > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if (szEnemyTankHpSize  > szEnemyTankHp.GetLength(0))
			{
				if (szEnemyTankHpSize <= LENGTH_szEnemyTankHp)
				{
					szEnemyTankHp = new byte[szEnemyTankHpSize];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}

			if (1 > szEnemyTankHpSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			iRet = srcBuf.readCString(ref szEnemyTankHp, (int)szEnemyTankHpSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (0 != szEnemyTankHp[szEnemyTankHpSize - 1])
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			iActualSize = TdrTypeUtil.cstrlen(szEnemyTankHp) + 1;

			if (szEnemyTankHpSize != iActualSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			#endregion
			#region #读入INT iEnemyTankRound
			// Six integers, iEnemyTankRound to iBossKillCount.
			iRet = srcBuf.readInt32(ref iEnemyTankRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyTankCount
			iRet = srcBuf.readInt32(ref iEnemyTankCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyTankKilledCount
			iRet = srcBuf.readInt32(ref iEnemyTankKilledCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyTankKilledCount1
			iRet = srcBuf.readInt32(ref iEnemyTankKilledCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBossCount
			iRet = srcBuf.readInt32(ref iBossCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBossKillCount
			iRet = srcBuf.readInt32(ref iBossKillCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #读入STRING szBossKillTime

			// szBossKillTime, cap 1024; its prefix lives in its own local declared at the top, as
			// each string's prefix does.
			iRet = srcBuf.readUInt32(ref szBossKillTimeSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (szBossKillTimeSize > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if (szBossKillTimeSize  > szBossKillTime.GetLength(0))
			{
				if (szBossKillTimeSize <= LENGTH_szBossKillTime)
				{
					szBossKillTime = new byte[szBossKillTimeSize];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}

			if (1 > szBossKillTimeSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			iRet = srcBuf.readCString(ref szBossKillTime, (int)szBossKillTimeSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (0 != szBossKillTime[szBossKillTimeSize - 1])
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			iActualSize = TdrTypeUtil.cstrlen(szBossKillTime) + 1;

			if (szBossKillTimeSize != iActualSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			#endregion
			#region #读入INT iEnemyTankScoreTotal
			// 81 integers from iEnemyTankScoreTotal to iEnemyTankAttackCount, 324 bytes.
			iRet = srcBuf.readInt32(ref iEnemyTankScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyTankScoreMax
			iRet = srcBuf.readInt32(ref iEnemyTankScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyTankScoreMin
			iRet = srcBuf.readInt32(ref iEnemyTankScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyBossScoreTotal
			iRet = srcBuf.readInt32(ref iEnemyBossScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyBossScoreMax
			iRet = srcBuf.readInt32(ref iEnemyBossScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyBossScoreMin
			iRet = srcBuf.readInt32(ref iEnemyBossScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iObstacleScoreTotal
			iRet = srcBuf.readInt32(ref iObstacleScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iObstacleCount
			iRet = srcBuf.readInt32(ref iObstacleCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iObstacleScoreMax
			iRet = srcBuf.readInt32(ref iObstacleScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iObstacleScoreMin
			iRet = srcBuf.readInt32(ref iObstacleScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iGoldScoreTotal
			iRet = srcBuf.readInt32(ref iGoldScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iGoldCount
			iRet = srcBuf.readInt32(ref iGoldCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iGoldScoreMax
			iRet = srcBuf.readInt32(ref iGoldScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iGoldScoreMin
			iRet = srcBuf.readInt32(ref iGoldScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBombCount1
			iRet = srcBuf.readInt32(ref iBombCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBombCount2
			iRet = srcBuf.readInt32(ref iBombCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBombCount3
			iRet = srcBuf.readInt32(ref iBombCount3);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSkill1Count1
			iRet = srcBuf.readInt32(ref iSkill1Count1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSkill1Count2
			iRet = srcBuf.readInt32(ref iSkill1Count2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSkill1CDMax
			iRet = srcBuf.readInt32(ref iSkill1CDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSkill1CDMin
			iRet = srcBuf.readInt32(ref iSkill1CDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSkill2Count1
			iRet = srcBuf.readInt32(ref iSkill2Count1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSkill2Count2
			iRet = srcBuf.readInt32(ref iSkill2Count2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSkill2CDMax
			iRet = srcBuf.readInt32(ref iSkill2CDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSkill2CDMin
			iRet = srcBuf.readInt32(ref iSkill2CDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iStrengthenFireItemCount1
			iRet = srcBuf.readInt32(ref iStrengthenFireItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iStrengthenFireItemCount2
			iRet = srcBuf.readInt32(ref iStrengthenFireItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iStrengthenFireCount
			iRet = srcBuf.readInt32(ref iStrengthenFireCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iStrengthenFireTimeMax
			iRet = srcBuf.readInt32(ref iStrengthenFireTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iStrengthenFireTimeMin
			iRet = srcBuf.readInt32(ref iStrengthenFireTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iStrengthenFireTimeTotal
			iRet = srcBuf.readInt32(ref iStrengthenFireTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSpeedPromoteItemCount1
			iRet = srcBuf.readInt32(ref iSpeedPromoteItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSpeedPromoteItemCount2
			iRet = srcBuf.readInt32(ref iSpeedPromoteItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSpeedPromoteCount
			iRet = srcBuf.readInt32(ref iSpeedPromoteCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSpeedPromoteTimeMax
			iRet = srcBuf.readInt32(ref iSpeedPromoteTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSpeedPromoteTimeMin
			iRet = srcBuf.readInt32(ref iSpeedPromoteTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSpeedPromoteTimeTotal
			iRet = srcBuf.readInt32(ref iSpeedPromoteTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSpeedPromotePercentMax
			iRet = srcBuf.readInt32(ref iSpeedPromotePercentMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iSpeedPromotePercentMin
			iRet = srcBuf.readInt32(ref iSpeedPromotePercentMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyFixedItemCount1
			iRet = srcBuf.readInt32(ref iEnemyFixedItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyFixedItemCount2
			iRet = srcBuf.readInt32(ref iEnemyFixedItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyFixedCount
			iRet = srcBuf.readInt32(ref iEnemyFixedCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyFixedTimeMax
			iRet = srcBuf.readInt32(ref iEnemyFixedTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyFixedTimeMin
			iRet = srcBuf.readInt32(ref iEnemyFixedTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyFixedTimeTotal
			iRet = srcBuf.readInt32(ref iEnemyFixedTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iInvincibleItemCount1
			iRet = srcBuf.readInt32(ref iInvincibleItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iInvincibleItemCount2
			iRet = srcBuf.readInt32(ref iInvincibleItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iInvincibleCount
			iRet = srcBuf.readInt32(ref iInvincibleCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iInvincibleTimeMax
			iRet = srcBuf.readInt32(ref iInvincibleTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iInvincibleTimeMin
			iRet = srcBuf.readInt32(ref iInvincibleTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iInvincibleTimeTotal
			iRet = srcBuf.readInt32(ref iInvincibleTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iWeaponAddItemCount1
			iRet = srcBuf.readInt32(ref iWeaponAddItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iWeaponAddItemCount2
			iRet = srcBuf.readInt32(ref iWeaponAddItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iWeaponAddCount
			iRet = srcBuf.readInt32(ref iWeaponAddCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iWeaponAddTimeMax
			iRet = srcBuf.readInt32(ref iWeaponAddTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iWeaponAddTimeMin
			iRet = srcBuf.readInt32(ref iWeaponAddTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iWeaponAddTimeTotal
			iRet = srcBuf.readInt32(ref iWeaponAddTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBaseShiledItemCount1
			iRet = srcBuf.readInt32(ref iBaseShiledItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBaseShiledItemCount2
			iRet = srcBuf.readInt32(ref iBaseShiledItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBaseShiledCount
			iRet = srcBuf.readInt32(ref iBaseShiledCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBaseShiledTimeMax
			iRet = srcBuf.readInt32(ref iBaseShiledTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBaseShiledTimeMin
			iRet = srcBuf.readInt32(ref iBaseShiledTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBaseShiledTimeTotal
			iRet = srcBuf.readInt32(ref iBaseShiledTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBlastItemCount1
			iRet = srcBuf.readInt32(ref iBlastItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBlastItemCount2
			iRet = srcBuf.readInt32(ref iBlastItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBlastCount
			iRet = srcBuf.readInt32(ref iBlastCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iHealItemCount1
			iRet = srcBuf.readInt32(ref iHealItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iHealItemCount2
			iRet = srcBuf.readInt32(ref iHealItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iHealCount
			iRet = srcBuf.readInt32(ref iHealCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBaseHealItemCount1
			iRet = srcBuf.readInt32(ref iBaseHealItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBaseHealItemCount2
			iRet = srcBuf.readInt32(ref iBaseHealItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBaseHealCount
			iRet = srcBuf.readInt32(ref iBaseHealCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iRampageTime
			iRet = srcBuf.readInt32(ref iRampageTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBombCount4
			iRet = srcBuf.readInt32(ref iBombCount4);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBombCDMax
			iRet = srcBuf.readInt32(ref iBombCDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBombCDMin
			iRet = srcBuf.readInt32(ref iBombCDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBombMaxTime
			iRet = srcBuf.readInt32(ref iBombMaxTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBombTotalTime
			iRet = srcBuf.readInt32(ref iBombTotalTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iUserItem1MaxDamage
			iRet = srcBuf.readInt32(ref iUserItem1MaxDamage);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iUserItem1TotalDamage
			iRet = srcBuf.readInt32(ref iUserItem1TotalDamage);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iEnemyTankAttackCount
			iRet = srcBuf.readInt32(ref iEnemyTankAttackCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #读入STRING szEnemyTankAttackCount1

			// szEnemyTankAttackCount1, cap 1024.
			iRet = srcBuf.readUInt32(ref szEnemyTankAttackCount1Size);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (szEnemyTankAttackCount1Size > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if (szEnemyTankAttackCount1Size  > szEnemyTankAttackCount1.GetLength(0))
			{
				if (szEnemyTankAttackCount1Size <= LENGTH_szEnemyTankAttackCount1)
				{
					szEnemyTankAttackCount1 = new byte[szEnemyTankAttackCount1Size];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}

			if (1 > szEnemyTankAttackCount1Size)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			iRet = srcBuf.readCString(ref szEnemyTankAttackCount1, (int)szEnemyTankAttackCount1Size);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (0 != szEnemyTankAttackCount1[szEnemyTankAttackCount1Size - 1])
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			iActualSize = TdrTypeUtil.cstrlen(szEnemyTankAttackCount1) + 1;

			if (szEnemyTankAttackCount1Size != iActualSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			#endregion
			#region #读入INT iEnemyBossAttackCount
			// Single integer between the two final strings.
			iRet = srcBuf.readInt32(ref iEnemyBossAttackCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion

			#region #读入STRING szEnemyBossAttackCount1

			// szEnemyBossAttackCount1, cap 1024; it is the last variable-length field, so the rest
			// of the record is exactly 52 bytes.
			iRet = srcBuf.readUInt32(ref szEnemyBossAttackCount1Size);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (szEnemyBossAttackCount1Size > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if (szEnemyBossAttackCount1Size  > szEnemyBossAttackCount1.GetLength(0))
			{
				if (szEnemyBossAttackCount1Size <= LENGTH_szEnemyBossAttackCount1)
				{
					szEnemyBossAttackCount1 = new byte[szEnemyBossAttackCount1Size];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}

			if (1 > szEnemyBossAttackCount1Size)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			iRet = srcBuf.readCString(ref szEnemyBossAttackCount1, (int)szEnemyBossAttackCount1Size);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (0 != szEnemyBossAttackCount1[szEnemyBossAttackCount1Size - 1])
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			iActualSize = TdrTypeUtil.cstrlen(szEnemyBossAttackCount1) + 1;

			if (szEnemyBossAttackCount1Size != iActualSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			#endregion
			#region #读入INT iBulletCount
			// Thirteen closing integers.
			iRet = srcBuf.readInt32(ref iBulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iBulletClear
			iRet = srcBuf.readInt32(ref iBulletClear);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iUserTankBulletMax
			iRet = srcBuf.readInt32(ref iUserTankBulletMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iUserTankBulletMin
			iRet = srcBuf.readInt32(ref iUserTankBulletMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iArea1BulletCount
			iRet = srcBuf.readInt32(ref iArea1BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iArea2BulletCount
			iRet = srcBuf.readInt32(ref iArea2BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iArea3BulletCount
			iRet = srcBuf.readInt32(ref iArea3BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iArea4BulletCount
			iRet = srcBuf.readInt32(ref iArea4BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iArea5BulletCount
			iRet = srcBuf.readInt32(ref iArea5BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iArea6BulletCount
			iRet = srcBuf.readInt32(ref iArea6BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iArea7BulletCount
			iRet = srcBuf.readInt32(ref iArea7BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iArea8BulletCount
			iRet = srcBuf.readInt32(ref iArea8BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #读入INT iArea9BulletCount
			iRet = srcBuf.readInt32(ref iArea9BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			// Every field was read and checked, so iRet is TDR_NO_ERROR; bytes left in srcBuf
			// after the record are not examined.
			return iRet;
		}
		#endregion

		#region #加载
		/// <summary>
		/// Byte-array entry point for load, with the same argument checks as unpack; usedSize is
		/// set whether or not load succeeds, and a successful load consumes 5052 bytes.
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			// size bounds the read; a size below 5052 cannot produce a complete load.
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		/// <summary>
		/// Reads the fixed-width layout: every string fills its whole cap, with no length prefix
		/// and no terminator check, and the numeric fields sit between them at fixed offsets, so
		/// the record is always 5052 bytes and each field's position is constant. Fields are
		/// overwritten in order, and a failed read returns at once with earlier fields already
		/// updated.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			// Changes the endian setting of srcBuf before the first read; srcBuf is passed by ref,
			// so the caller sees that change after load returns. unpack makes no such call.
			srcBuf.disableEndian();
			
			#region declare
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			int iActualSize;


			#endregion
			
			// Same cutVer clamp; load makes no other use of the version.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			#region #处理STRING szGameSvrId
			// Reads the full 25 bytes at offsets 0 to 24, whatever they hold; a value with no zero
			// among them is stored as is, and pack then refuses it with TDR_ERR_STR_LEN_TOO_BIG
			// when cstrlen reports 25.
			iActualSize = 25;
			// Reallocates to LENGTH_szGameSvrId, which equals the 25 bytes requested, only when a
			// caller has swapped in a shorter array, so readCString has room for the whole width.
			if (szGameSvrId.GetLength(0) < iActualSize)
			{
				szGameSvrId = new byte[LENGTH_szGameSvrId];
			}
			
			iRet = srcBuf.readCString(ref szGameSvrId, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			#endregion
			#region #处理TIME tDtEventTime
			// Offset 25, 8 bytes.
			iRet = srcBuf.readUInt64(ref tDtEventTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理STRING szGameAppID
			// szGameAppID at offsets 33 to 64, all 32 bytes read.
			iActualSize = 32;
			if (szGameAppID.GetLength(0) < iActualSize)
			{
				szGameAppID = new byte[LENGTH_szGameAppID];
			}
			
			iRet = srcBuf.readCString(ref szGameAppID, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			#endregion
			#region #处理STRING szOpenID
			// szOpenID at offsets 65 to 128.
			iActualSize = 64;
			if (szOpenID.GetLength(0) < iActualSize)
			{
				szOpenID = new byte[LENGTH_szOpenID];
			}
			
			iRet = srcBuf.readCString(ref szOpenID, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			#endregion
			#region #处理MACRO iPlatID
			// iPlatID, iAreaID, iZoneID and dwBattleID at offsets 129, 133, 137 and 141.
			iRet = srcBuf.readInt32(ref iPlatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理MACRO iAreaID
			iRet = srcBuf.readInt32(ref iAreaID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理MACRO iZoneID
			iRet = srcBuf.readInt32(ref iZoneID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理UINT dwBattleID
			iRet = srcBuf.readUInt32(ref dwBattleID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理TIME tClientEndTime
			// tClientEndTime at offset 145.
			iRet = srcBuf.readUInt64(ref tClientEndTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理STRING szClientVersion
			// szClientVersion at offsets 153 to 216.
			iActualSize = 64;
			if (szClientVersion.GetLength(0) < iActualSize)
			{
				szClientVersion = new byte[LENGTH_szClientVersion];
			}
			
			iRet = srcBuf.readCString(ref szClientVersion, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			#endregion
			#region #处理STRING szUserIP
			// szUserIP at offsets 217 to 231; the next field, iResult, starts at 232.
			iActualSize = 15;
			if (szUserIP.GetLength(0) < iActualSize)
			{
				szUserIP = new byte[LENGTH_szUserIP];
			}
			
			iRet = srcBuf.readCString(ref szUserIP, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			#endregion
			#region #处理INT iResult
			// Nine integers at offsets 232 to 267.
			iRet = srcBuf.readInt32(ref iResult);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSecInitialScore
			iRet = srcBuf.readInt32(ref iSecInitialScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSecInitialGold
			iRet = srcBuf.readInt32(ref iSecInitialGold);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSecInitialExp
			iRet = srcBuf.readInt32(ref iSecInitialExp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSecClientScore
			iRet = srcBuf.readInt32(ref iSecClientScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iRoundScore
			iRet = srcBuf.readInt32(ref iRoundScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iRoundDistance
			iRet = srcBuf.readInt32(ref iRoundDistance);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iRoundStage
			iRet = srcBuf.readInt32(ref iRoundStage);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iInitialExp
			iRet = srcBuf.readInt32(ref iInitialExp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理STRING szRoundDropItem
			// szRoundDropItem at offsets 268 to 395.
			iActualSize = 128;
			if (szRoundDropItem.GetLength(0) < iActualSize)
			{
				szRoundDropItem = new byte[LENGTH_szRoundDropItem];
			}
			
			iRet = srcBuf.readCString(ref szRoundDropItem, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			#endregion
			#region #处理INT iCostMoney1
			// 39 integers at offsets 396 to 551; iCostMoney2 is at 400 and iEnemyTankHpMin at 548.
			iRet = srcBuf.readInt32(ref iCostMoney1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iCostMoney2
			iRet = srcBuf.readInt32(ref iCostMoney2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iGetMoney1
			iRet = srcBuf.readInt32(ref iGetMoney1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iGetMoney2
			iRet = srcBuf.readInt32(ref iGetMoney2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iPauseTime
			iRet = srcBuf.readInt32(ref iPauseTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iTimeUse
			iRet = srcBuf.readInt32(ref iTimeUse);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iMoveUpTotal
			iRet = srcBuf.readInt32(ref iMoveUpTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iMoveDownTotal
			iRet = srcBuf.readInt32(ref iMoveDownTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iMoveLeftTotal
			iRet = srcBuf.readInt32(ref iMoveLeftTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iMoveRightTotal
			iRet = srcBuf.readInt32(ref iMoveRightTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iUserTankDPSMax
			iRet = srcBuf.readInt32(ref iUserTankDPSMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iUserTankAreaMax
			iRet = srcBuf.readInt32(ref iUserTankAreaMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iUserTankAreaMin
			iRet = srcBuf.readInt32(ref iUserTankAreaMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iUserTankAttackCDMax
			iRet = srcBuf.readInt32(ref iUserTankAttackCDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iUserTankAttackCDMin
			iRet = srcBuf.readInt32(ref iUserTankAttackCDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iDodgeCount
			iRet = srcBuf.readInt32(ref iDodgeCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBulletHitCount
			iRet = srcBuf.readInt32(ref iBulletHitCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iDemageMax
			iRet = srcBuf.readInt32(ref iDemageMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iDemageMin
			iRet = srcBuf.readInt32(ref iDemageMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iCritCount
			iRet = srcBuf.readInt32(ref iCritCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iCritDemageMax
			iRet = srcBuf.readInt32(ref iCritDemageMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iCritDemageMin
			iRet = srcBuf.readInt32(ref iCritDemageMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iUserTankHP
			iRet = srcBuf.readInt32(ref iUserTankHP);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iAttactUserMax
			iRet = srcBuf.readInt32(ref iAttactUserMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iAttactUserMin
			iRet = srcBuf.readInt32(ref iAttactUserMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iImpactUserMax
			iRet = srcBuf.readInt32(ref iImpactUserMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iImpactUserMin
			iRet = srcBuf.readInt32(ref iImpactUserMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iDemageUserCount
			iRet = srcBuf.readInt32(ref iDemageUserCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iDemageUserTotal
			iRet = srcBuf.readInt32(ref iDemageUserTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBaseHPInit
			iRet = srcBuf.readInt32(ref iBaseHPInit);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBaseDemageMax
			iRet = srcBuf.readInt32(ref iBaseDemageMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBaseDemageMin
			iRet = srcBuf.readInt32(ref iBaseDemageMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBaseDemageTotal
			iRet = srcBuf.readInt32(ref iBaseDemageTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iTankHealCount
			iRet = srcBuf.readInt32(ref iTankHealCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iTankHealMax
			iRet = srcBuf.readInt32(ref iTankHealMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iTankHealMin
			iRet = srcBuf.readInt32(ref iTankHealMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iTankHealTotal
			iRet = srcBuf.readInt32(ref iTankHealTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyTankHpMax
			iRet = srcBuf.readInt32(ref iEnemyTankHpMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyTankHpMin
			iRet = srcBuf.readInt32(ref iEnemyTankHpMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理STRING szEnemyTankHp
			// szEnemyTankHp at offsets 552 to 1575.
			iActualSize = 1024;
			if (szEnemyTankHp.GetLength(0) < iActualSize)
			{
				szEnemyTankHp = new byte[LENGTH_szEnemyTankHp];
			}
			
			iRet = srcBuf.readCString(ref szEnemyTankHp, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			#endregion
			#region #处理INT iEnemyTankRound
			// Six integers at offsets 1576 to 1599.
			iRet = srcBuf.readInt32(ref iEnemyTankRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyTankCount
			iRet = srcBuf.readInt32(ref iEnemyTankCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyTankKilledCount
			iRet = srcBuf.readInt32(ref iEnemyTankKilledCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyTankKilledCount1
			iRet = srcBuf.readInt32(ref iEnemyTankKilledCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBossCount
			iRet = srcBuf.readInt32(ref iBossCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBossKillCount
			iRet = srcBuf.readInt32(ref iBossKillCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理STRING szBossKillTime
			// szBossKillTime at offsets 1600 to 2623.
			iActualSize = 1024;
			if (szBossKillTime.GetLength(0) < iActualSize)
			{
				szBossKillTime = new byte[LENGTH_szBossKillTime];
			}
			
			iRet = srcBuf.readCString(ref szBossKillTime, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			#endregion
			#region #处理INT iEnemyTankScoreTotal
			// 81 integers from offset 2624; the last of them, iEnemyTankAttackCount, is at 2944.
			iRet = srcBuf.readInt32(ref iEnemyTankScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyTankScoreMax
			iRet = srcBuf.readInt32(ref iEnemyTankScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyTankScoreMin
			iRet = srcBuf.readInt32(ref iEnemyTankScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyBossScoreTotal
			iRet = srcBuf.readInt32(ref iEnemyBossScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyBossScoreMax
			iRet = srcBuf.readInt32(ref iEnemyBossScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyBossScoreMin
			iRet = srcBuf.readInt32(ref iEnemyBossScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iObstacleScoreTotal
			iRet = srcBuf.readInt32(ref iObstacleScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iObstacleCount
			iRet = srcBuf.readInt32(ref iObstacleCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iObstacleScoreMax
			iRet = srcBuf.readInt32(ref iObstacleScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iObstacleScoreMin
			iRet = srcBuf.readInt32(ref iObstacleScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iGoldScoreTotal
			iRet = srcBuf.readInt32(ref iGoldScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iGoldCount
			iRet = srcBuf.readInt32(ref iGoldCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iGoldScoreMax
			iRet = srcBuf.readInt32(ref iGoldScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iGoldScoreMin
			iRet = srcBuf.readInt32(ref iGoldScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBombCount1
			iRet = srcBuf.readInt32(ref iBombCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBombCount2
			iRet = srcBuf.readInt32(ref iBombCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBombCount3
			iRet = srcBuf.readInt32(ref iBombCount3);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSkill1Count1
			iRet = srcBuf.readInt32(ref iSkill1Count1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSkill1Count2
			iRet = srcBuf.readInt32(ref iSkill1Count2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSkill1CDMax
			iRet = srcBuf.readInt32(ref iSkill1CDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSkill1CDMin
			iRet = srcBuf.readInt32(ref iSkill1CDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSkill2Count1
			iRet = srcBuf.readInt32(ref iSkill2Count1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSkill2Count2
			iRet = srcBuf.readInt32(ref iSkill2Count2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSkill2CDMax
			iRet = srcBuf.readInt32(ref iSkill2CDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSkill2CDMin
			iRet = srcBuf.readInt32(ref iSkill2CDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iStrengthenFireItemCount1
			iRet = srcBuf.readInt32(ref iStrengthenFireItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iStrengthenFireItemCount2
			iRet = srcBuf.readInt32(ref iStrengthenFireItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iStrengthenFireCount
			iRet = srcBuf.readInt32(ref iStrengthenFireCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iStrengthenFireTimeMax
			iRet = srcBuf.readInt32(ref iStrengthenFireTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iStrengthenFireTimeMin
			iRet = srcBuf.readInt32(ref iStrengthenFireTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iStrengthenFireTimeTotal
			iRet = srcBuf.readInt32(ref iStrengthenFireTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSpeedPromoteItemCount1
			iRet = srcBuf.readInt32(ref iSpeedPromoteItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSpeedPromoteItemCount2
			iRet = srcBuf.readInt32(ref iSpeedPromoteItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSpeedPromoteCount
			iRet = srcBuf.readInt32(ref iSpeedPromoteCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSpeedPromoteTimeMax
			iRet = srcBuf.readInt32(ref iSpeedPromoteTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSpeedPromoteTimeMin
			iRet = srcBuf.readInt32(ref iSpeedPromoteTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSpeedPromoteTimeTotal
			iRet = srcBuf.readInt32(ref iSpeedPromoteTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSpeedPromotePercentMax
			iRet = srcBuf.readInt32(ref iSpeedPromotePercentMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iSpeedPromotePercentMin
			iRet = srcBuf.readInt32(ref iSpeedPromotePercentMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyFixedItemCount1
			iRet = srcBuf.readInt32(ref iEnemyFixedItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyFixedItemCount2
			iRet = srcBuf.readInt32(ref iEnemyFixedItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyFixedCount
			iRet = srcBuf.readInt32(ref iEnemyFixedCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyFixedTimeMax
			iRet = srcBuf.readInt32(ref iEnemyFixedTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyFixedTimeMin
			iRet = srcBuf.readInt32(ref iEnemyFixedTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyFixedTimeTotal
			iRet = srcBuf.readInt32(ref iEnemyFixedTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iInvincibleItemCount1
			iRet = srcBuf.readInt32(ref iInvincibleItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iInvincibleItemCount2
			iRet = srcBuf.readInt32(ref iInvincibleItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iInvincibleCount
			iRet = srcBuf.readInt32(ref iInvincibleCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iInvincibleTimeMax
			iRet = srcBuf.readInt32(ref iInvincibleTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iInvincibleTimeMin
			iRet = srcBuf.readInt32(ref iInvincibleTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iInvincibleTimeTotal
			iRet = srcBuf.readInt32(ref iInvincibleTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iWeaponAddItemCount1
			iRet = srcBuf.readInt32(ref iWeaponAddItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iWeaponAddItemCount2
			iRet = srcBuf.readInt32(ref iWeaponAddItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iWeaponAddCount
			iRet = srcBuf.readInt32(ref iWeaponAddCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iWeaponAddTimeMax
			iRet = srcBuf.readInt32(ref iWeaponAddTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iWeaponAddTimeMin
			iRet = srcBuf.readInt32(ref iWeaponAddTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iWeaponAddTimeTotal
			iRet = srcBuf.readInt32(ref iWeaponAddTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBaseShiledItemCount1
			iRet = srcBuf.readInt32(ref iBaseShiledItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBaseShiledItemCount2
			iRet = srcBuf.readInt32(ref iBaseShiledItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBaseShiledCount
			iRet = srcBuf.readInt32(ref iBaseShiledCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBaseShiledTimeMax
			iRet = srcBuf.readInt32(ref iBaseShiledTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBaseShiledTimeMin
			iRet = srcBuf.readInt32(ref iBaseShiledTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBaseShiledTimeTotal
			iRet = srcBuf.readInt32(ref iBaseShiledTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBlastItemCount1
			iRet = srcBuf.readInt32(ref iBlastItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBlastItemCount2
			iRet = srcBuf.readInt32(ref iBlastItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBlastCount
			iRet = srcBuf.readInt32(ref iBlastCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iHealItemCount1
			iRet = srcBuf.readInt32(ref iHealItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iHealItemCount2
			iRet = srcBuf.readInt32(ref iHealItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iHealCount
			iRet = srcBuf.readInt32(ref iHealCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBaseHealItemCount1
			iRet = srcBuf.readInt32(ref iBaseHealItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBaseHealItemCount2
			iRet = srcBuf.readInt32(ref iBaseHealItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBaseHealCount
			iRet = srcBuf.readInt32(ref iBaseHealCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iRampageTime
			iRet = srcBuf.readInt32(ref iRampageTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBombCount4
			iRet = srcBuf.readInt32(ref iBombCount4);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBombCDMax
			iRet = srcBuf.readInt32(ref iBombCDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBombCDMin
			iRet = srcBuf.readInt32(ref iBombCDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBombMaxTime
			iRet = srcBuf.readInt32(ref iBombMaxTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBombTotalTime
			iRet = srcBuf.readInt32(ref iBombTotalTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iUserItem1MaxDamage
			iRet = srcBuf.readInt32(ref iUserItem1MaxDamage);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iUserItem1TotalDamage
			iRet = srcBuf.readInt32(ref iUserItem1TotalDamage);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iEnemyTankAttackCount
			iRet = srcBuf.readInt32(ref iEnemyTankAttackCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理STRING szEnemyTankAttackCount1
			// szEnemyTankAttackCount1 at offsets 2948 to 3971.
			iActualSize = 1024;
			if (szEnemyTankAttackCount1.GetLength(0) < iActualSize)
			{
				szEnemyTankAttackCount1 = new byte[LENGTH_szEnemyTankAttackCount1];
			}
			
			iRet = srcBuf.readCString(ref szEnemyTankAttackCount1, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			#endregion
			#region #处理INT iEnemyBossAttackCount
			// iEnemyBossAttackCount at offset 3972.
			iRet = srcBuf.readInt32(ref iEnemyBossAttackCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理STRING szEnemyBossAttackCount1
			// szEnemyBossAttackCount1 at offsets 3976 to 4999.
			iActualSize = 1024;
			if (szEnemyBossAttackCount1.GetLength(0) < iActualSize)
			{
				szEnemyBossAttackCount1 = new byte[LENGTH_szEnemyBossAttackCount1];
			}
			
			iRet = srcBuf.readCString(ref szEnemyBossAttackCount1, iActualSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			#endregion
			#region #处理INT iBulletCount
			// Final 13 integers at offsets 5000 to 5051; iArea9BulletCount fills the last four
			// bytes.
			iRet = srcBuf.readInt32(ref iBulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iBulletClear
			iRet = srcBuf.readInt32(ref iBulletClear);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iUserTankBulletMax
			iRet = srcBuf.readInt32(ref iUserTankBulletMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iUserTankBulletMin
			iRet = srcBuf.readInt32(ref iUserTankBulletMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iArea1BulletCount
			iRet = srcBuf.readInt32(ref iArea1BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iArea2BulletCount
			iRet = srcBuf.readInt32(ref iArea2BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iArea3BulletCount
			iRet = srcBuf.readInt32(ref iArea3BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iArea4BulletCount
			iRet = srcBuf.readInt32(ref iArea4BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iArea5BulletCount
			iRet = srcBuf.readInt32(ref iArea5BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iArea6BulletCount
			iRet = srcBuf.readInt32(ref iArea6BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iArea7BulletCount
			iRet = srcBuf.readInt32(ref iArea7BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iArea8BulletCount
			iRet = srcBuf.readInt32(ref iArea8BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #处理INT iArea9BulletCount
			iRet = srcBuf.readInt32(ref iArea9BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			// All fields read; 5052 bytes consumed from where srcBuf started.
			return iRet;
		}
		#endregion

		#region #可视化
		/// <summary>
		/// Text entry point: builds a fresh TdrVisualBuf, prints into it and returns its text in
		/// buffer. buffer is assigned even when printing fails, and then holds the entries produced
		/// before the failing field.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();

			return iRet;
		}

		/// <summary>
		/// Emits one labelled entry per field in the same order as pack, passing indent and
		/// separator to every entry; each label is the field name in square brackets. Strings go
		/// through printString, the two times through printTdrDateTime, and all integers through
		/// printVariable with the '{0:d}' format.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;



			#region #可视化STRING szGameSvrId
			// The whole byte array is passed; printString alone decides how bytes after the
			// terminator are treated.
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szGameSvrId]", szGameSvrId);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化TIME tDtEventTime
			// The raw UInt64 is handed to printTdrDateTime; this class performs no date conversion
			// itself.
			iRet = TdrBufUtil.printTdrDateTime(ref destBuf, indent, separator, "[tDtEventTime]", this.tDtEventTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化STRING szGameAppID
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szGameAppID]", szGameAppID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化STRING szOpenID
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenID]", szOpenID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化MACRO iPlatID
			// '{0:d}' is the .NET composite format for decimal integers, which gives plain digits
			// with a leading minus for negatives and no group separators.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPlatID]", "{0:d}", this.iPlatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化MACRO iAreaID
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAreaID]", "{0:d}", this.iAreaID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化MACRO iZoneID
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iZoneID]", "{0:d}", this.iZoneID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化UINT dwBattleID
			// dwBattleID keeps its UInt32 type when passed, so its largest value prints as
			// 4294967295 rather than -1.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwBattleID]", "{0:d}", this.dwBattleID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化TIME tClientEndTime
			iRet = TdrBufUtil.printTdrDateTime(ref destBuf, indent, separator, "[tClientEndTime]", this.tClientEndTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化STRING szClientVersion
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szClientVersion]", szClientVersion);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化STRING szUserIP
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szUserIP]", szUserIP);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iResult
			// From here every integer uses the same call shape with only the label and field
			// changing, so a renamed field needs its label string edited by hand.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResult]", "{0:d}", this.iResult);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSecInitialScore
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSecInitialScore]", "{0:d}", this.iSecInitialScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSecInitialGold
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSecInitialGold]", "{0:d}", this.iSecInitialGold);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSecInitialExp
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSecInitialExp]", "{0:d}", this.iSecInitialExp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSecClientScore
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSecClientScore]", "{0:d}", this.iSecClientScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iRoundScore
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRoundScore]", "{0:d}", this.iRoundScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iRoundDistance
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRoundDistance]", "{0:d}", this.iRoundDistance);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iRoundStage
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRoundStage]", "{0:d}", this.iRoundStage);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iInitialExp
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iInitialExp]", "{0:d}", this.iInitialExp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化STRING szRoundDropItem
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szRoundDropItem]", szRoundDropItem);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iCostMoney1
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCostMoney1]", "{0:d}", this.iCostMoney1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iCostMoney2
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCostMoney2]", "{0:d}", this.iCostMoney2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iGetMoney1
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGetMoney1]", "{0:d}", this.iGetMoney1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iGetMoney2
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGetMoney2]", "{0:d}", this.iGetMoney2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iPauseTime
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPauseTime]", "{0:d}", this.iPauseTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iTimeUse
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTimeUse]", "{0:d}", this.iTimeUse);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iMoveUpTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMoveUpTotal]", "{0:d}", this.iMoveUpTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iMoveDownTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMoveDownTotal]", "{0:d}", this.iMoveDownTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iMoveLeftTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMoveLeftTotal]", "{0:d}", this.iMoveLeftTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iMoveRightTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMoveRightTotal]", "{0:d}", this.iMoveRightTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iUserTankDPSMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserTankDPSMax]", "{0:d}", this.iUserTankDPSMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iUserTankAreaMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserTankAreaMax]", "{0:d}", this.iUserTankAreaMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iUserTankAreaMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserTankAreaMin]", "{0:d}", this.iUserTankAreaMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iUserTankAttackCDMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserTankAttackCDMax]", "{0:d}", this.iUserTankAttackCDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iUserTankAttackCDMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserTankAttackCDMin]", "{0:d}", this.iUserTankAttackCDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iDodgeCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDodgeCount]", "{0:d}", this.iDodgeCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBulletHitCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBulletHitCount]", "{0:d}", this.iBulletHitCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iDemageMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDemageMax]", "{0:d}", this.iDemageMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iDemageMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDemageMin]", "{0:d}", this.iDemageMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iCritCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCritCount]", "{0:d}", this.iCritCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iCritDemageMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCritDemageMax]", "{0:d}", this.iCritDemageMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iCritDemageMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCritDemageMin]", "{0:d}", this.iCritDemageMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iUserTankHP
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserTankHP]", "{0:d}", this.iUserTankHP);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iAttactUserMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAttactUserMax]", "{0:d}", this.iAttactUserMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iAttactUserMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAttactUserMin]", "{0:d}", this.iAttactUserMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iImpactUserMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iImpactUserMax]", "{0:d}", this.iImpactUserMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iImpactUserMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iImpactUserMin]", "{0:d}", this.iImpactUserMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iDemageUserCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDemageUserCount]", "{0:d}", this.iDemageUserCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iDemageUserTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDemageUserTotal]", "{0:d}", this.iDemageUserTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBaseHPInit
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseHPInit]", "{0:d}", this.iBaseHPInit);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBaseDemageMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseDemageMax]", "{0:d}", this.iBaseDemageMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBaseDemageMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseDemageMin]", "{0:d}", this.iBaseDemageMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBaseDemageTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseDemageTotal]", "{0:d}", this.iBaseDemageTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iTankHealCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTankHealCount]", "{0:d}", this.iTankHealCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iTankHealMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTankHealMax]", "{0:d}", this.iTankHealMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iTankHealMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTankHealMin]", "{0:d}", this.iTankHealMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iTankHealTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTankHealTotal]", "{0:d}", this.iTankHealTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyTankHpMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyTankHpMax]", "{0:d}", this.iEnemyTankHpMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyTankHpMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyTankHpMin]", "{0:d}", this.iEnemyTankHpMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化STRING szEnemyTankHp
			// Strings appear between integers exactly as in the packed order, so the text dump
			// follows the packed layout.
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szEnemyTankHp]", szEnemyTankHp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyTankRound
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyTankRound]", "{0:d}", this.iEnemyTankRound);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyTankCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyTankCount]", "{0:d}", this.iEnemyTankCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyTankKilledCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyTankKilledCount]", "{0:d}", this.iEnemyTankKilledCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyTankKilledCount1
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyTankKilledCount1]", "{0:d}", this.iEnemyTankKilledCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBossCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBossCount]", "{0:d}", this.iBossCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBossKillCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBossKillCount]", "{0:d}", this.iBossKillCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化STRING szBossKillTime
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szBossKillTime]", szBossKillTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyTankScoreTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyTankScoreTotal]", "{0:d}", this.iEnemyTankScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyTankScoreMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyTankScoreMax]", "{0:d}", this.iEnemyTankScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyTankScoreMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyTankScoreMin]", "{0:d}", this.iEnemyTankScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyBossScoreTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyBossScoreTotal]", "{0:d}", this.iEnemyBossScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyBossScoreMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyBossScoreMax]", "{0:d}", this.iEnemyBossScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyBossScoreMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyBossScoreMin]", "{0:d}", this.iEnemyBossScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iObstacleScoreTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iObstacleScoreTotal]", "{0:d}", this.iObstacleScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iObstacleCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iObstacleCount]", "{0:d}", this.iObstacleCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iObstacleScoreMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iObstacleScoreMax]", "{0:d}", this.iObstacleScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iObstacleScoreMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iObstacleScoreMin]", "{0:d}", this.iObstacleScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iGoldScoreTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGoldScoreTotal]", "{0:d}", this.iGoldScoreTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iGoldCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGoldCount]", "{0:d}", this.iGoldCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iGoldScoreMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGoldScoreMax]", "{0:d}", this.iGoldScoreMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iGoldScoreMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGoldScoreMin]", "{0:d}", this.iGoldScoreMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBombCount1
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBombCount1]", "{0:d}", this.iBombCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBombCount2
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBombCount2]", "{0:d}", this.iBombCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBombCount3
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBombCount3]", "{0:d}", this.iBombCount3);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSkill1Count1
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSkill1Count1]", "{0:d}", this.iSkill1Count1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSkill1Count2
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSkill1Count2]", "{0:d}", this.iSkill1Count2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSkill1CDMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSkill1CDMax]", "{0:d}", this.iSkill1CDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSkill1CDMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSkill1CDMin]", "{0:d}", this.iSkill1CDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSkill2Count1
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSkill2Count1]", "{0:d}", this.iSkill2Count1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSkill2Count2
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSkill2Count2]", "{0:d}", this.iSkill2Count2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSkill2CDMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSkill2CDMax]", "{0:d}", this.iSkill2CDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSkill2CDMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSkill2CDMin]", "{0:d}", this.iSkill2CDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iStrengthenFireItemCount1
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iStrengthenFireItemCount1]", "{0:d}", this.iStrengthenFireItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iStrengthenFireItemCount2
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iStrengthenFireItemCount2]", "{0:d}", this.iStrengthenFireItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iStrengthenFireCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iStrengthenFireCount]", "{0:d}", this.iStrengthenFireCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iStrengthenFireTimeMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iStrengthenFireTimeMax]", "{0:d}", this.iStrengthenFireTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iStrengthenFireTimeMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iStrengthenFireTimeMin]", "{0:d}", this.iStrengthenFireTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iStrengthenFireTimeTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iStrengthenFireTimeTotal]", "{0:d}", this.iStrengthenFireTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSpeedPromoteItemCount1
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSpeedPromoteItemCount1]", "{0:d}", this.iSpeedPromoteItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSpeedPromoteItemCount2
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSpeedPromoteItemCount2]", "{0:d}", this.iSpeedPromoteItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSpeedPromoteCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSpeedPromoteCount]", "{0:d}", this.iSpeedPromoteCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSpeedPromoteTimeMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSpeedPromoteTimeMax]", "{0:d}", this.iSpeedPromoteTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSpeedPromoteTimeMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSpeedPromoteTimeMin]", "{0:d}", this.iSpeedPromoteTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSpeedPromoteTimeTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSpeedPromoteTimeTotal]", "{0:d}", this.iSpeedPromoteTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSpeedPromotePercentMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSpeedPromotePercentMax]", "{0:d}", this.iSpeedPromotePercentMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iSpeedPromotePercentMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSpeedPromotePercentMin]", "{0:d}", this.iSpeedPromotePercentMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyFixedItemCount1
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyFixedItemCount1]", "{0:d}", this.iEnemyFixedItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyFixedItemCount2
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyFixedItemCount2]", "{0:d}", this.iEnemyFixedItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyFixedCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyFixedCount]", "{0:d}", this.iEnemyFixedCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyFixedTimeMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyFixedTimeMax]", "{0:d}", this.iEnemyFixedTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyFixedTimeMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyFixedTimeMin]", "{0:d}", this.iEnemyFixedTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyFixedTimeTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyFixedTimeTotal]", "{0:d}", this.iEnemyFixedTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iInvincibleItemCount1
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iInvincibleItemCount1]", "{0:d}", this.iInvincibleItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iInvincibleItemCount2
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iInvincibleItemCount2]", "{0:d}", this.iInvincibleItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iInvincibleCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iInvincibleCount]", "{0:d}", this.iInvincibleCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iInvincibleTimeMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iInvincibleTimeMax]", "{0:d}", this.iInvincibleTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iInvincibleTimeMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iInvincibleTimeMin]", "{0:d}", this.iInvincibleTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iInvincibleTimeTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iInvincibleTimeTotal]", "{0:d}", this.iInvincibleTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iWeaponAddItemCount1
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeaponAddItemCount1]", "{0:d}", this.iWeaponAddItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iWeaponAddItemCount2
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeaponAddItemCount2]", "{0:d}", this.iWeaponAddItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iWeaponAddCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeaponAddCount]", "{0:d}", this.iWeaponAddCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iWeaponAddTimeMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeaponAddTimeMax]", "{0:d}", this.iWeaponAddTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iWeaponAddTimeMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeaponAddTimeMin]", "{0:d}", this.iWeaponAddTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iWeaponAddTimeTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeaponAddTimeTotal]", "{0:d}", this.iWeaponAddTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBaseShiledItemCount1
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseShiledItemCount1]", "{0:d}", this.iBaseShiledItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBaseShiledItemCount2
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseShiledItemCount2]", "{0:d}", this.iBaseShiledItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBaseShiledCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseShiledCount]", "{0:d}", this.iBaseShiledCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBaseShiledTimeMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseShiledTimeMax]", "{0:d}", this.iBaseShiledTimeMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBaseShiledTimeMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseShiledTimeMin]", "{0:d}", this.iBaseShiledTimeMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBaseShiledTimeTotal
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseShiledTimeTotal]", "{0:d}", this.iBaseShiledTimeTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBlastItemCount1
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBlastItemCount1]", "{0:d}", this.iBlastItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBlastItemCount2
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBlastItemCount2]", "{0:d}", this.iBlastItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBlastCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBlastCount]", "{0:d}", this.iBlastCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iHealItemCount1
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iHealItemCount1]", "{0:d}", this.iHealItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iHealItemCount2
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iHealItemCount2]", "{0:d}", this.iHealItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iHealCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iHealCount]", "{0:d}", this.iHealCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBaseHealItemCount1
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseHealItemCount1]", "{0:d}", this.iBaseHealItemCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBaseHealItemCount2
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseHealItemCount2]", "{0:d}", this.iBaseHealItemCount2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBaseHealCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseHealCount]", "{0:d}", this.iBaseHealCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iRampageTime
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRampageTime]", "{0:d}", this.iRampageTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBombCount4
			// iBombCount4 prints right after iRampageTime, not beside iBombCount1 to iBombCount3,
			// because output follows field order.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBombCount4]", "{0:d}", this.iBombCount4);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBombCDMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBombCDMax]", "{0:d}", this.iBombCDMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBombCDMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBombCDMin]", "{0:d}", this.iBombCDMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBombMaxTime
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBombMaxTime]", "{0:d}", this.iBombMaxTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBombTotalTime
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBombTotalTime]", "{0:d}", this.iBombTotalTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iUserItem1MaxDamage
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserItem1MaxDamage]", "{0:d}", this.iUserItem1MaxDamage);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iUserItem1TotalDamage
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserItem1TotalDamage]", "{0:d}", this.iUserItem1TotalDamage);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyTankAttackCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyTankAttackCount]", "{0:d}", this.iEnemyTankAttackCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化STRING szEnemyTankAttackCount1
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szEnemyTankAttackCount1]", szEnemyTankAttackCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iEnemyBossAttackCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyBossAttackCount]", "{0:d}", this.iEnemyBossAttackCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化STRING szEnemyBossAttackCount1
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szEnemyBossAttackCount1]", szEnemyBossAttackCount1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBulletCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBulletCount]", "{0:d}", this.iBulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iBulletClear
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBulletClear]", "{0:d}", this.iBulletClear);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iUserTankBulletMax
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserTankBulletMax]", "{0:d}", this.iUserTankBulletMax);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iUserTankBulletMin
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUserTankBulletMin]", "{0:d}", this.iUserTankBulletMin);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iArea1BulletCount
			// The nine area counters print in order 1 to 9 and close the output.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iArea1BulletCount]", "{0:d}", this.iArea1BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iArea2BulletCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iArea2BulletCount]", "{0:d}", this.iArea2BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iArea3BulletCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iArea3BulletCount]", "{0:d}", this.iArea3BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iArea4BulletCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iArea4BulletCount]", "{0:d}", this.iArea4BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iArea5BulletCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iArea5BulletCount]", "{0:d}", this.iArea5BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iArea6BulletCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iArea6BulletCount]", "{0:d}", this.iArea6BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iArea7BulletCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iArea7BulletCount]", "{0:d}", this.iArea7BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iArea8BulletCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iArea8BulletCount]", "{0:d}", this.iArea8BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			#region #可视化INT iArea9BulletCount
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iArea9BulletCount]", "{0:d}", this.iArea9BulletCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			#endregion
			// All labels printed; iRet is TDR_NO_ERROR.
			return iRet;
		}
		#endregion

		#region #获取大括号内的字符串的大小
		/// <summary>
		/// Byte-array form of getSizeInfo: it checks only for an empty array or a size past its
		/// end, then wraps the array and returns the buffer overload's result unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO in every case without reading srcBuf or changing
		/// sizeInfo, so it gives callers no way to find where a packed record ends; usedSize from
		/// pack or unpack is the only length this class reports.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return  TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		#endregion
	}
}
