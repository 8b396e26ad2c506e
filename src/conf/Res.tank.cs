/*
 * Holds one flat configuration record and converts it between object fields and byte buffers. The
 * record has integer and byte fields, three byte-array strings with a capacity of 64, and a nested
 * ResTankFunc record. pack and unpack use one layout, in which each string carries a uint32 length
 * prefix and a zero terminator. load reads a second layout, in which each string fills a fixed
 * 64-byte slot with no prefix. visualize renders the same fields as text, and construct resets
 * them to defaults. Every path walks the fields in the same order and handles the nested record
 * last, so a new field must be added at the same position in all of them.
 */
using tsf4g_tdr_csharp;

namespace conf
{
	/// <summary>
	/// Each serializing method checks the returned error code after every single field and stops at
	/// the first failure. Fields already processed before that point stay written or overwritten.
	/// </summary>
	public class ResTank : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// This is the first value in every layout, and the other fields follow in declaration
		/// order.
		/// </summary>
		public int iID;
		public int iType;
		public sbyte chConveyorType;
		/// <summary>
		/// This is a zero-terminated byte string. The constructor gives it 64 bytes, but unpack may
		/// replace it with a shorter array sized to the incoming length, and load grows it back to
		/// 64.
		/// </summary>
		public byte[] szModelName;
		public byte[] szIconName;
		public byte[] szMonsterName;
		public int iMonsterLv;
		public int iDropItemID1;
		public int iDropItemID2;
		public int iDropItemID3;
		public int iSelfExplosionID;
		public int iHP;
		public int iAttack;
		public int iDefense;
		public int iAmmoCDRation;
		public int iEndlessBulletSpeed;
		public int iTankMoveSpeed;
		public int iAttackRatio;
		public int iDefandRatio;
		public int iCriticalRatio;
		public int iCriticalDamageRatio;
		public int iDropBuffId;
		public int iKilledAwardScore;
		public byte bCanPickBuff;
		public int iWeaponID;
		public int iTargetLockID;
		public int iAwardRankScore;
		public int iCollideDamageRatio;
		/// <summary>
		/// The constructor always allocates this nested record, so construct, pack, unpack, load
		/// and visualize call into it without a null check. It is always the last element in each
		/// layout.
		/// </summary>
		public ResTankFunc stTankFunc;

		/// <summary>
		/// The constructor only allocates the arrays and the nested record. The numeric fields keep
		/// the C# default of 0, so iCollideDamageRatio is 0 here and becomes 1000 only after
		/// construct runs.
		/// </summary>
		public ResTank()
		{
			szModelName = new byte[64];
			szIconName = new byte[64];
			szMonsterName = new byte[64];
			stTankFunc = new ResTankFunc();
		}

		#region infomation getter/setter for archive

		/// <summary>
		/// Both versions are 1. Any cutVer passed to pack, unpack or load is therefore clamped to
		/// 1: for example, 0 becomes 1 and 5 becomes 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// These are string capacities that include the terminator. pack rejects a string whose
		/// length is 64 or more, so at most 63 visible bytes can be stored.
		/// </summary>
		public static readonly uint LENGTH_szModelName = (uint)64;
		public static readonly uint LENGTH_szIconName = (uint)64;
		public static readonly uint LENGTH_szMonsterName = (uint)64;
		#endregion

		/// <summary>
		/// This resets every numeric field to 0, except iCollideDamageRatio, which becomes 1000.
		/// The three string arrays are left exactly as they are. It then delegates to
		/// stTankFunc.construct and returns that call's error code unchanged.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			iID = 0;
			iType = 0;
			chConveyorType = (sbyte)0;
			iMonsterLv = 0;
			iDropItemID1 = 0;
			iDropItemID2 = 0;
			iDropItemID3 = 0;
			iSelfExplosionID = 0;
			iHP = 0;
			iAttack = 0;
			iDefense = 0;
			iAmmoCDRation = 0;
			iEndlessBulletSpeed = 0;
			iTankMoveSpeed = 0;
			iAttackRatio = 0;
			iDefandRatio = 0;
			iCriticalRatio = 0;
			iCriticalDamageRatio = 0;
			iDropBuffId = 0;
			iKilledAwardScore = 0;
			bCanPickBuff = 0;
			iWeaponID = 0;
			iTargetLockID = 0;
			iAwardRankScore = 0;
			iCollideDamageRatio = 1000;
			nRet = stTankFunc.construct();
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}


			return nRet;
		}

		/// <summary>
		/// The buffer must be non-null and non-empty, and size must not exceed its length. buffer
		/// and usedSize are written back only when packing succeeds, so on any error usedSize keeps
		/// the caller's value.
		/// </summary>
		public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			// The write buffer is limited to size bytes, so a record that needs more room fails
			// inside the typed pack below.
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType nRet = this.pack(ref destBuf, cutVer);
			if (nRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return nRet;
		}

		/// <summary>
		/// This writes the fields in wire order to destBuf. Strings are written as a length prefix,
		/// then the bytes, then a terminator, and the nested record goes last with the same cutVer.
		/// </summary>
		public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 means "current". Any value above CURRVERSION is also lowered to
            // CURRVERSION.
            if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			// With both constants equal to 1, this check cannot fail after the clamp above. It
			// only matters if BASEVERSION is raised.
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			nRet = destBuf.writeInt32(iID);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}

			nRet = destBuf.writeInt32(iType);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}

			// chConveyorType is written as a single signed byte between two 4-byte integers, so
			// the layout is not aligned.
			nRet = destBuf.writeInt8(chConveyorType);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}

	        {
	            // This records where the uint32 length slot starts, then reserves it so the string
	            // bytes can be written first and the real length patched in afterwards.
	            int iPos = destBuf.getUsedSize();
	            nRet = destBuf.reserve(sizeof(uint));
	            if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	            {
	                return nRet;
	            }

	            // This marks the first byte after the reserved slot. The difference from it later
	            // gives the byte count of the string including its terminator.
	            int currUsedSize = destBuf.getUsedSize();

		        // cstrlen counts the bytes before the first zero in the array. For a model name of
		        // "abc", strLen is 3.
		        int strLen = TdrTypeUtil.cstrlen(szModelName);
				// The terminator has to fit within the 64-byte capacity, so a string with no zero
				// in its first 64 bytes, or exactly 64 visible bytes, is rejected.
				if (strLen >= 64)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}

	            nRet = destBuf.writeCString(szModelName, strLen);
			    if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
			        return nRet;
			    }

			    // The terminator is written explicitly and counted in the length prefix, because
			    // unpack requires the last counted byte to be zero.
			    nRet = destBuf.writeUInt8(0);
			    if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
			        return nRet;
			    }

				// For "abc" this is 3 string bytes plus 1 terminator, which gives 4. The whole
				// field then occupies 8 bytes, since the 4-byte prefix is added to the 4 data
				// bytes.
				int size = destBuf.getUsedSize() - currUsedSize;
				// This overwrites the slot reserved at iPos instead of appending, so the prefix
				// ends up ahead of the string bytes.
				nRet = destBuf.writeUInt32((uint)size, iPos);
				if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return nRet;
				}

			}

	        {
	            // szIconName uses the same reserve, write and back-patch sequence as szModelName,
	            // with the same 63-byte limit.
	            int iPos = destBuf.getUsedSize();
	            nRet = destBuf.reserve(sizeof(uint));
	            if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	            {
	                return nRet;
	            }

	            int currUsedSize = destBuf.getUsedSize();

		        int strLen = TdrTypeUtil.cstrlen(szIconName);
				if (strLen >= 64)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}

	            nRet = destBuf.writeCString(szIconName, strLen);
			    if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
			        return nRet;
			    }

			    nRet = destBuf.writeUInt8(0);
			    if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
			        return nRet;
			    }

				int size = destBuf.getUsedSize() - currUsedSize;
				nRet = destBuf.writeUInt32((uint)size, iPos);
				if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return nRet;
				}

			}

	        {
	            // szMonsterName also uses the reserve, write and back-patch sequence, with the
	            // same 63-byte limit.
	            int iPos = destBuf.getUsedSize();
	            nRet = destBuf.reserve(sizeof(uint));
	            if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	            {
	                return nRet;
	            }

	            int currUsedSize = destBuf.getUsedSize();

		        int strLen = TdrTypeUtil.cstrlen(szMonsterName);
				if (strLen >= 64)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}

	            nRet = destBuf.writeCString(szMonsterName, strLen);
			    if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
			        return nRet;
			    }

			    nRet = destBuf.writeUInt8(0);
			    if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			    {
			        return nRet;
			    }

				int size = destBuf.getUsedSize() - currUsedSize;
				nRet = destBuf.writeUInt32((uint)size, iPos);
				if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return nRet;
				}

			}

			// From here on, each integer takes a fixed 4 bytes, in declaration order.
			nRet = destBuf.writeInt32(iMonsterLv);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iDropItemID1);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iDropItemID2);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iDropItemID3);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iSelfExplosionID);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iHP);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iAttack);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iDefense);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iAmmoCDRation);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iEndlessBulletSpeed);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iTankMoveSpeed);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iAttackRatio);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iDefandRatio);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iCriticalRatio);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iCriticalDamageRatio);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iDropBuffId);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iKilledAwardScore);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			// bCanPickBuff is a single unsigned byte placed between 4-byte integers. Its width
			// must match on the read side.
			nRet = destBuf.writeUInt8(bCanPickBuff);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iWeaponID);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iTargetLockID);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iAwardRankScore);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = destBuf.writeInt32(iCollideDamageRatio);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			// The nested record is appended after all scalar fields and receives the already
			// clamped cutVer.
			nRet = stTankFunc.pack(ref destBuf, cutVer);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}

			return nRet;
		}

		/// <summary>
		/// Unlike the pack wrapper, this sets usedSize even when unpacking fails, so it reports how
		/// far reading got before the error.
		/// </summary>
		public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType nRet = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return nRet;
		}

		/// <summary>
		/// This reads the layout produced by pack, in the same order. Each string's length prefix
		/// is validated before and after the bytes are read.
		/// </summary>
		public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

		    // The version is clamped exactly as in pack, so both sides agree on cutVer.
		    if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			nRet = srcBuf.readInt32(ref iID);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}

			nRet = srcBuf.readInt32(ref iType);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}

			// chConveyorType is one signed byte, matching writeInt8 in pack.
			nRet = srcBuf.readInt8(ref chConveyorType);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}

	        // This holds the length prefix of szModelName, which counts the string bytes plus the
	        // terminator.
	        uint iTmpValueFor_szModelName = 0;
	        {
	        nRet = srcBuf.readUInt32(ref iTmpValueFor_szModelName);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        // The declared length may not exceed the bytes still unread. For example, a prefix of
	        // 10 with only 6 bytes left fails here.
	        if ((int)iTmpValueFor_szModelName > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

	        // The array is reallocated only when it is too short. A prefix no longer than the
	        // current array reuses that array.
	        if ((int)iTmpValueFor_szModelName > szModelName.GetLength(0))
	        {
		        // A prefix above 64 is rejected. A prefix up to 64 gets an array of exactly that
		        // size.
		        if (iTmpValueFor_szModelName <= LENGTH_szModelName)
		        {
		            this.szModelName = new byte[iTmpValueFor_szModelName];
		        }
		        else
		        {
			        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		        }
	        }

	        // A prefix of 0 is rejected, because even an empty string needs its terminator byte.
	        if (1 > iTmpValueFor_szModelName)
	        {
		        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
	        }
			}

	        // This reads exactly the declared number of bytes into the array.
	        nRet = srcBuf.readCString(ref this.szModelName, (int)iTmpValueFor_szModelName);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
			    return nRet;
			}
			// The last counted byte must be the terminator. For example, a prefix of 4 followed by
			// "abcd" fails here.
			if (szModelName[iTmpValueFor_szModelName-1] !=0) 
			{                                               
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; 
			}                                               
			// The first zero must be that last byte. With a prefix of 4 and bytes "ab\0\0",
			// cstrlen gives 2, plus 1 is 3, and 3 is not 4, so the embedded early zero is reported
			// as a conflict.
			int strLenFor_szModelName = TdrTypeUtil.cstrlen(szModelName) + 1;
			if (iTmpValueFor_szModelName != strLenFor_szModelName)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

	        // szIconName goes through the same prefix, bounds, capacity, terminator and
	        // length-consistency checks as szModelName.
	        uint iTmpValueFor_szIconName = 0;
	        {
	        nRet = srcBuf.readUInt32(ref iTmpValueFor_szIconName);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        if ((int)iTmpValueFor_szIconName > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

	        if ((int)iTmpValueFor_szIconName > szIconName.GetLength(0))
	        {
		        if (iTmpValueFor_szIconName <= LENGTH_szIconName)
		        {
		            this.szIconName = new byte[iTmpValueFor_szIconName];
		        }
		        else
		        {
			        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		        }
	        }

	        if (1 > iTmpValueFor_szIconName)
	        {
		        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
	        }
			}

	        nRet = srcBuf.readCString(ref this.szIconName, (int)iTmpValueFor_szIconName);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
			    return nRet;
			}
			if (szIconName[iTmpValueFor_szIconName-1] !=0) 
			{                                               
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; 
			}                                               
			int strLenFor_szIconName = TdrTypeUtil.cstrlen(szIconName) + 1;
			if (iTmpValueFor_szIconName != strLenFor_szIconName)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

	        // szMonsterName goes through the same prefix, bounds, capacity, terminator and
	        // length-consistency checks as szModelName.
	        uint iTmpValueFor_szMonsterName = 0;
	        {
	        nRet = srcBuf.readUInt32(ref iTmpValueFor_szMonsterName);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        if ((int)iTmpValueFor_szMonsterName > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

	        if ((int)iTmpValueFor_szMonsterName > szMonsterName.GetLength(0))
	        {
		        if (iTmpValueFor_szMonsterName <= LENGTH_szMonsterName)
		        {
		            this.szMonsterName = new byte[iTmpValueFor_szMonsterName];
		        }
		        else
		        {
			        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		        }
	        }

	        if (1 > iTmpValueFor_szMonsterName)
	        {
		        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
	        }
			}

	        nRet = srcBuf.readCString(ref this.szMonsterName, (int)iTmpValueFor_szMonsterName);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
			    return nRet;
			}
			if (szMonsterName[iTmpValueFor_szMonsterName-1] !=0) 
			{                                               
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; 
			}                                               
			int strLenFor_szMonsterName = TdrTypeUtil.cstrlen(szMonsterName) + 1;
			if (iTmpValueFor_szMonsterName != strLenFor_szMonsterName)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// The remaining scalar fields are read in the order pack wrote them.
			nRet = srcBuf.readInt32(ref iMonsterLv);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iDropItemID1);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iDropItemID2);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iDropItemID3);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iSelfExplosionID);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iHP);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iAttack);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iDefense);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iAmmoCDRation);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iEndlessBulletSpeed);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iTankMoveSpeed);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iAttackRatio);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iDefandRatio);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iCriticalRatio);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iCriticalDamageRatio);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iDropBuffId);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iKilledAwardScore);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			// This is one unsigned byte, matching writeUInt8 in pack.
			nRet = srcBuf.readUInt8(ref bCanPickBuff);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iWeaponID);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iTargetLockID);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iAwardRankScore);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iCollideDamageRatio);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			// The nested record is decoded last, from the same buffer position, with the clamped
			// cutVer.
			nRet = stTankFunc.unpack(ref srcBuf, cutVer);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}

			return nRet;
		}

		/// <summary>
		/// This behaves like the unpack wrapper, including setting usedSize on failure, but
		/// dispatches to the fixed-slot load layout.
		/// </summary>
		public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType nRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return nRet;
		}

		/// <summary>
		/// This reads the second layout, in which every string occupies exactly 64 bytes and has no
		/// length prefix. Scalars follow in the same order as in unpack.
		/// </summary>
		public TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer)
		{
			// disableEndian is called on the caller's buffer before anything is read, and this
			// method never re-enables it. The setting therefore still applies when stTankFunc.load
			// reads from the same buffer.
			srcBuf.disableEndian();

			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			// The version is clamped exactly as in pack and unpack.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			nRet = srcBuf.readInt32(ref iID);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iType);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt8(ref chConveyorType);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			// 64 bytes are always consumed here, whatever the string's content, so every later
			// field sits at a fixed offset.
			int strLenFor_szModelName = 64;
			// An earlier unpack may have left a shorter array, so the array is grown back to the
			// full 64 bytes before the fixed-width read.
			if (szModelName.GetLength(0) < strLenFor_szModelName)
			{
				this.szModelName = new byte[LENGTH_szModelName];
			}
			// Unlike unpack, this makes no terminator or length-consistency check on the 64 bytes
			// it reads.
			nRet = srcBuf.readCString(ref szModelName, strLenFor_szModelName);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			// szIconName uses the same fixed 64-byte slot as szModelName.
			int strLenFor_szIconName = 64;
			if (szIconName.GetLength(0) < strLenFor_szIconName)
			{
				this.szIconName = new byte[LENGTH_szIconName];
			}
			nRet = srcBuf.readCString(ref szIconName, strLenFor_szIconName);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			// szMonsterName uses the same fixed 64-byte slot as szModelName.
			int strLenFor_szMonsterName = 64;
			if (szMonsterName.GetLength(0) < strLenFor_szMonsterName)
			{
				this.szMonsterName = new byte[LENGTH_szMonsterName];
			}
			nRet = srcBuf.readCString(ref szMonsterName, strLenFor_szMonsterName);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			// From here the scalar order and widths match unpack exactly.
			nRet = srcBuf.readInt32(ref iMonsterLv);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iDropItemID1);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iDropItemID2);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iDropItemID3);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iSelfExplosionID);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iHP);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iAttack);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iDefense);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iAmmoCDRation);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iEndlessBulletSpeed);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iTankMoveSpeed);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iAttackRatio);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iDefandRatio);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iCriticalRatio);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iCriticalDamageRatio);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iDropBuffId);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iKilledAwardScore);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readUInt8(ref bCanPickBuff);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iWeaponID);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iTargetLockID);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iAwardRankScore);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = srcBuf.readInt32(ref iCollideDamageRatio);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			// The nested record is read with its own load method, so it also uses the fixed-slot
			// layout.
			nRet = stTankFunc.load(ref srcBuf, cutVer);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}

			return nRet;

		}

		/// <summary>
		/// buffer is assigned even when visualization fails, so on error it holds whatever text was
		/// produced up to the failing field.
		/// </summary>
		public TdrError.ErrorType visualize( ref string buffer, int indent, char separator)
		{
			TdrVisualBuf dest = new TdrVisualBuf();
			TdrError.ErrorType nRet = this.visualize(ref dest, indent, separator);
			buffer = dest.getVisualBuf();
			return nRet;
		}

		/// <summary>
		/// This prints one labeled entry per field, in wire order. Integers use decimal "{0:d}",
		/// and the two single-byte fields use two-digit hex: for example, bCanPickBuff of 5 prints
		/// as 0x05.
		/// </summary>
		public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iID]", "{0:d}", this.iID);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iType]", "{0:d}", this.iType);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        // For a negative sbyte, x2 prints the byte's two's-complement form. For example, -1
	        // prints as 0xff.
	        nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chConveyorType]", "0x{0:x2}", this.chConveyorType);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }


	        // Strings go through printString, which receives the whole byte array rather than a
	        // prefix length.
	        nRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szModelName]", this.szModelName);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szIconName]", this.szIconName);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szMonsterName]", this.szMonsterName);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iMonsterLv]", "{0:d}", this.iMonsterLv);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iDropItemID1]", "{0:d}", this.iDropItemID1);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iDropItemID2]", "{0:d}", this.iDropItemID2);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iDropItemID3]", "{0:d}", this.iDropItemID3);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iSelfExplosionID]", "{0:d}", this.iSelfExplosionID);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iHP]", "{0:d}", this.iHP);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iAttack]", "{0:d}", this.iAttack);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iDefense]", "{0:d}", this.iDefense);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iAmmoCDRation]", "{0:d}", this.iAmmoCDRation);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iEndlessBulletSpeed]", "{0:d}", this.iEndlessBulletSpeed);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iTankMoveSpeed]", "{0:d}", this.iTankMoveSpeed);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iAttackRatio]", "{0:d}", this.iAttackRatio);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iDefandRatio]", "{0:d}", this.iDefandRatio);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iCriticalRatio]", "{0:d}", this.iCriticalRatio);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iCriticalDamageRatio]", "{0:d}", this.iCriticalDamageRatio);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iDropBuffId]", "{0:d}", this.iDropBuffId);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iKilledAwardScore]", "{0:d}", this.iKilledAwardScore);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCanPickBuff]", "0x{0:x2}", this.bCanPickBuff);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iWeaponID]", "{0:d}", this.iWeaponID);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iTargetLockID]", "{0:d}", this.iTargetLockID);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iAwardRankScore]", "{0:d}", this.iAwardRankScore);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[iCollideDamageRatio]", "{0:d}", this.iCollideDamageRatio);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

	        // This prints a header entry for the nested record, after which its fields follow.
	        nRet = TdrBufUtil.printVariable(ref destBuf,  indent, separator, "[stTankFunc]", true);
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }
	        // A negative indent is passed to the nested record unchanged. Otherwise the nested
	        // fields are indented one level deeper than this record's fields.
	        if (0 > indent)
	        {
	            nRet = stTankFunc.visualize(ref destBuf, indent, separator);
	        }
	        else
	        {
	            nRet = stTankFunc.visualize(ref destBuf, indent + 1, separator);
	        }
	        if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
	        {
	            return nRet;
	        }

			return nRet;
		}

	    /// <summary>
	    /// This checks the array and size like the other wrappers, then delegates to the typed
	    /// overload below. That overload determines the final result.
	    /// </summary>
	    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	    {
	        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	        {
	            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }

	        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	        return this.getSizeInfo(srcBuf, ref sizeInfo);
	    }

	    /// <summary>
	    /// This always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo, so callers
	    /// cannot get a size from this record.
	    /// </summary>
	    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	    {
	        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	    }

	}
} // package conf
