/*
 * Serializes one weapon configuration record in three binary forms and renders it as text. pack
 * and unpack use a variable-length layout: integers at fixed widths, and each byte string preceded
 * by a 4-byte length that counts its zero terminator. load reads a different layout in which each
 * string takes its full fixed width and carries no length prefix. All three walk the fields in the
 * same order and stop at the first non-success code, leaving any fields already read overwritten.
 * The buffer-based overloads check arguments, wrap the array in a TdrWriteBuf or TdrReadBuf and
 * delegate to the stream-based overloads.
 */
using System;

using tsf4g_tdr_csharp;

namespace conf{
public class ResWeapon : tsf4g_csharp_interface, IPackable, IUnpackable
{
	public ResWeapon()
	{
	}

	/// <summary>
	/// Declaration order is the wire order used by pack, unpack, load and visualize, so moving,
	/// adding or removing a field means changing all four in step.
	/// </summary>
	public System.Int32 iID;
	/// <summary>
	/// Each LENGTH_ constant equals the initial size of its array; unpack will not accept a length
	/// prefix above it, and load reads exactly that many bytes for the field.
	/// </summary>
	public static readonly System.UInt32 LENGTH_szName = 64;
	/// <summary>
	/// Holds a zero-terminated byte string; pack sends only the bytes before the first zero, so at
	/// most 63 content bytes fit.
	/// </summary>
	public Byte[] szName = new Byte[64];
	public static readonly System.UInt32 LENGTH_szAmmoModelPath = 256;
	/// <summary>
	/// Same scheme as szName with room for 255 content bytes plus the terminator.
	/// </summary>
	public Byte[] szAmmoModelPath = new Byte[256];
	public static readonly System.UInt32 LENGTH_szDisappearEffect = 256;
	public Byte[] szDisappearEffect = new Byte[256];
	// 武器类型 1:枪械 2:开元法师 3:法师
	public System.SByte chWeaponType;
	// 弹药CD
	public System.Int32 iAmmoCD;
	// 弹药飞行速度
	public System.Int32 iAmmoSpeed;
	// 弹药攻击方向数
	public System.SByte chAmmoCountPerDir;
	/// <summary>
	/// With a capacity of 5, pack accepts at most 4 bytes before the terminator; a fifth non-zero
	/// byte makes pack fail.
	/// </summary>
	public static readonly System.UInt32 LENGTH_szAmmoDirList = 5;
	// 弹药攻击方向列表 1,  -》因地形损毁攻击实体时可用此表
	public Byte[] szAmmoDirList = new Byte[5];
	// 攻击范围
	public System.Int32 iShootDis;
	// 攻击武器附加 原先伤害等级
	public System.Int32 iDamageLevel;
	// 攻击武力 物理伤害倍率
	public System.Int32 iAttackRatio;
	// 防御武力 物理防御倍率
	public System.Int32 iAntiDefendRatio;
	// 穿墙攻击攻击
	public System.SByte chIgnoreMapdata;
	// 始终拉直武器弹药方向向量
	public System.SByte chWipeAmmo;
	// 自己获得BUFF
	public System.Int32 iSelfGetBuffID;
	// 敌人获得BUFF
	public System.Int32 iTargetGetBuffID;
	// 爆炸ID
	public System.Int32 iExplosionID;

	/// <summary>
	/// With both constants at 1, every cutVer passed to pack, unpack or load resolves to 1: 0 and
	/// anything above 1 are clamped down to CURRVERSION.
	/// </summary>
	public readonly static UInt32 BASEVERSION = 1;
	public readonly static UInt32 CURRVERSION = 1;
 	
	///<summary>
	/// construct T, 建议再写业务类时，只对整型和枚举类型进行初始化
	///</summary>
	public TdrError.ErrorType construct()
	{
		// Leaves every field as it is and only reports success; callers that need a reset must set
		// fields themselves.
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	public TdrError.ErrorType pack(
			ref byte[] buffer,
			int size,	
			ref int usedSize, 
			uint cutVer=0
		)
	{
	    // size is the number of bytes the writer may use and must not exceed the array length; a
	    // null or empty array is rejected before any writer is built.
	    if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
		{
		    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		// size check 
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
	
		// On failure buffer and usedSize are left untouched, so the caller cannot read a partial
		// byte count from a failed pack.
		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
		    // 返回->数据，输出参数
			buffer = destBuf.getBeginPtr();
			// usedSize is the total byte count written; with all four strings empty and each
			// string costing 4 + 1 bytes, the record packs to 64 bytes.
			usedSize = destBuf.getUsedSize();
		}
		
		return iRet;
	}

	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer=0)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
	 	uint iCurrCutVer = cutVer; 
	 
		// Example: cutVer 0 becomes 1, cutVer 7 becomes 1, cutVer 1 stays 1.
		if (0 == iCurrCutVer || CURRVERSION < iCurrCutVer)
		{
			iCurrCutVer = CURRVERSION;
	 	}
	 
		// Not reached while BASEVERSION and CURRVERSION are both 1, since the clamp above yields 1
		// for every input.
		if (BASEVERSION > iCurrCutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	 	}

		// S -> n 转换开始
		iRet = destBuf.writeInt32(iID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Remembers where the 4-byte length prefix goes; reserve skips those bytes so the string
		// can be written first and the real length filled in afterwards.
		int iCurUsedSizeszName = destBuf.getUsedSize();
		iRet = destBuf.reserve(4);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Start of the string body, used below to measure how many bytes the body took.
		int iTmpUsedSizeszName=destBuf.getUsedSize();

		// cstrlen counts bytes up to the first zero, so anything after an embedded zero is dropped
		// from the output.
		int iStrLenszName = TdrTypeUtil.cstrlen(szName);

		// A length of 64 would leave no room in the declared capacity for the terminator, so the
		// record is refused rather than truncated.
		if(iStrLenszName>=64)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		iRet = destBuf.writeCString(szName, iStrLenszName);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// The terminator is written explicitly because writeCString is given only the content
		// length.
		iRet = destBuf.writeUInt8((byte)0);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Example: szName "abc" gives 3 content bytes plus the terminator, so 4 is stored in the
		// prefix.
		int iCountSizeszName = destBuf.getUsedSize() - iTmpUsedSizeszName;
		
		// Writes the measured count into the reserved slot at the remembered offset, not at the
		// current write position.
		iRet = destBuf.writeUInt32((uint)(iCountSizeszName), iCurUsedSizeszName);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Same reserve, write, back-fill sequence as szName, with 255 content bytes the largest
		// accepted.
		int iCurUsedSizeszAmmoModelPath = destBuf.getUsedSize();
		iRet = destBuf.reserve(4);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		int iTmpUsedSizeszAmmoModelPath=destBuf.getUsedSize();

		int iStrLenszAmmoModelPath = TdrTypeUtil.cstrlen(szAmmoModelPath);

		if(iStrLenszAmmoModelPath>=256)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		iRet = destBuf.writeCString(szAmmoModelPath, iStrLenszAmmoModelPath);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeUInt8((byte)0);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		int iCountSizeszAmmoModelPath = destBuf.getUsedSize() - iTmpUsedSizeszAmmoModelPath;
		
		iRet = destBuf.writeUInt32((uint)(iCountSizeszAmmoModelPath), iCurUsedSizeszAmmoModelPath);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Same sequence again; the limit is 255 content bytes because the capacity is 256.
		int iCurUsedSizeszDisappearEffect = destBuf.getUsedSize();
		iRet = destBuf.reserve(4);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		int iTmpUsedSizeszDisappearEffect=destBuf.getUsedSize();

		int iStrLenszDisappearEffect = TdrTypeUtil.cstrlen(szDisappearEffect);

		if(iStrLenszDisappearEffect>=256)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		iRet = destBuf.writeCString(szDisappearEffect, iStrLenszDisappearEffect);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeUInt8((byte)0);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		int iCountSizeszDisappearEffect = destBuf.getUsedSize() - iTmpUsedSizeszDisappearEffect;
		
		iRet = destBuf.writeUInt32((uint)(iCountSizeszDisappearEffect), iCurUsedSizeszDisappearEffect);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// SByte fields take one byte each and Int32 fields four, in declaration order.
		iRet = destBuf.writeInt8(chWeaponType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(iAmmoCD);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(iAmmoSpeed);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt8(chAmmoCountPerDir);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Same string sequence with the small 5-byte capacity: "1234" packs as prefix 5 plus 5
		// body bytes, while five non-zero bytes are rejected.
		int iCurUsedSizeszAmmoDirList = destBuf.getUsedSize();
		iRet = destBuf.reserve(4);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		int iTmpUsedSizeszAmmoDirList=destBuf.getUsedSize();

		int iStrLenszAmmoDirList = TdrTypeUtil.cstrlen(szAmmoDirList);

		if(iStrLenszAmmoDirList>=5)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		iRet = destBuf.writeCString(szAmmoDirList, iStrLenszAmmoDirList);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeUInt8((byte)0);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		int iCountSizeszAmmoDirList = destBuf.getUsedSize() - iTmpUsedSizeszAmmoDirList;
		
		iRet = destBuf.writeUInt32((uint)(iCountSizeszAmmoDirList), iCurUsedSizeszAmmoDirList);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// The remaining nine fields are fixed-width and need no length bookkeeping.
		iRet = destBuf.writeInt32(iShootDis);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(iDamageLevel);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(iAttackRatio);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(iAntiDefendRatio);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt8(chIgnoreMapdata);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt8(chWipeAmmo);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(iSelfGetBuffID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(iTargetGetBuffID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(iExplosionID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// S -> n 转换结束

		return iRet;
		
	}

	public TdrError.ErrorType unpack(
			ref byte[] buffer,
			int size,	
			ref int usedSize, 
			uint cutVer=0
		)
	{
	    // Same argument checks as pack; size limits how far the reader may go in buffer.
	    if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
		{
		    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		// size check  平台已经校验
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		
		// usedSize is set even when unpack fails, so it then reports how many bytes were consumed
		// before the error.
		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}

	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer=0)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		uint iCurrCutVer = cutVer;
	 
		if (0 == iCurrCutVer || CURRVERSION < iCurrCutVer)
		{
			iCurrCutVer = CURRVERSION;
	 	}
	 
		if (BASEVERSION > iCurrCutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	 	}

		// n - 解包开始
		iRet = srcBuf.readInt32(ref iID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}


		// The prefix written by pack: body length including the terminator.
		uint unCountszName=0;
		iRet = srcBuf.readUInt32(ref unCountszName);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		// Checked before allocating or reading, so a large prefix from damaged input fails with a
		// short-buffer code instead of reading past size.
		if (unCountszName > (uint)srcBuf.getLeftSize())
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}
		

		// The array is only replaced when it is too small for the incoming string, and never
		// beyond LENGTH_szName; a prefix of 65 fails even if 65 bytes remain.
		if (unCountszName > szName.GetLength(0))
		{
			if (unCountszName <= LENGTH_szName)
			{
				szName = new Byte[unCountszName];
			}
			else
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}       
		}

		// A prefix of 0 cannot hold even the terminator and is rejected before reading, which also
		// keeps the index unCountszName-1 below from going negative.
		if (1 > unCountszName)
		{
		    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}
	
		// Reads exactly the prefixed count into szName; any bytes of the array beyond that count
		// keep their earlier contents.
		iRet = srcBuf.readCString(ref szName, (int)unCountszName);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// The last byte read must be the terminator written by pack.
		if (szName[unCountszName-1] != 0)
		{
		    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		// Rejects strings with an earlier zero: bytes 'a',0,'c',0 under prefix 4 give cstrlen 1,
		// so 2 differs from 4 and the record fails, while 'a','b','c',0 gives 4 and passes.
		int iStrLenszName = TdrTypeUtil.cstrlen(szName) + 1;
		if (unCountszName != iStrLenszName)
		{
		    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}



		// Same prefix, bounds, terminator and length-match checks as szName, capped at 256.
		uint unCountszAmmoModelPath=0;
		iRet = srcBuf.readUInt32(ref unCountszAmmoModelPath);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		if (unCountszAmmoModelPath > (uint)srcBuf.getLeftSize())
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}
		

		if (unCountszAmmoModelPath > szAmmoModelPath.GetLength(0))
		{
			if (unCountszAmmoModelPath <= LENGTH_szAmmoModelPath)
			{
				szAmmoModelPath = new Byte[unCountszAmmoModelPath];
			}
			else
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}       
		}

		if (1 > unCountszAmmoModelPath)
		{
		    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}
	
		iRet = srcBuf.readCString(ref szAmmoModelPath, (int)unCountszAmmoModelPath);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (szAmmoModelPath[unCountszAmmoModelPath-1] != 0)
		{
		    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		int iStrLenszAmmoModelPath = TdrTypeUtil.cstrlen(szAmmoModelPath) + 1;
		if (unCountszAmmoModelPath != iStrLenszAmmoModelPath)
		{
		    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}



		// Same checks again, capped at 256.
		uint unCountszDisappearEffect=0;
		iRet = srcBuf.readUInt32(ref unCountszDisappearEffect);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		if (unCountszDisappearEffect > (uint)srcBuf.getLeftSize())
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}
		

		if (unCountszDisappearEffect > szDisappearEffect.GetLength(0))
		{
			if (unCountszDisappearEffect <= LENGTH_szDisappearEffect)
			{
				szDisappearEffect = new Byte[unCountszDisappearEffect];
			}
			else
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}       
		}

		if (1 > unCountszDisappearEffect)
		{
		    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}
	
		iRet = srcBuf.readCString(ref szDisappearEffect, (int)unCountszDisappearEffect);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (szDisappearEffect[unCountszDisappearEffect-1] != 0)
		{
		    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		int iStrLenszDisappearEffect = TdrTypeUtil.cstrlen(szDisappearEffect) + 1;
		if (unCountszDisappearEffect != iStrLenszDisappearEffect)
		{
		    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		// Fixed-width fields between the strings are read in the same order pack wrote them.
		iRet = srcBuf.readInt8(ref chWeaponType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iAmmoCD);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iAmmoSpeed);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt8(ref chAmmoCountPerDir);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}


		// Same checks with a cap of 5, so the body may hold at most 4 bytes plus the terminator.
		uint unCountszAmmoDirList=0;
		iRet = srcBuf.readUInt32(ref unCountszAmmoDirList);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		if (unCountszAmmoDirList > (uint)srcBuf.getLeftSize())
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}
		

		if (unCountszAmmoDirList > szAmmoDirList.GetLength(0))
		{
			if (unCountszAmmoDirList <= LENGTH_szAmmoDirList)
			{
				szAmmoDirList = new Byte[unCountszAmmoDirList];
			}
			else
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}       
		}

		if (1 > unCountszAmmoDirList)
		{
		    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}
	
		iRet = srcBuf.readCString(ref szAmmoDirList, (int)unCountszAmmoDirList);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (szAmmoDirList[unCountszAmmoDirList-1] != 0)
		{
		    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		int iStrLenszAmmoDirList = TdrTypeUtil.cstrlen(szAmmoDirList) + 1;
		if (unCountszAmmoDirList != iStrLenszAmmoDirList)
		{
		    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}

		// The remaining nine fields are read in the same order pack wrote them.
		iRet = srcBuf.readInt32(ref iShootDis);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iDamageLevel);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iAttackRatio);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iAntiDefendRatio);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt8(ref chIgnoreMapdata);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt8(ref chWipeAmmo);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iSelfGetBuffID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iTargetGetBuffID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iExplosionID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// n - 解包结束

		return iRet;
	}

	public TdrError.ErrorType load(
			ref byte[] buffer,
			int size,	
			ref int usedSize, 
			uint cutVer=0
		)
	{
	    // Same argument checks as unpack; usedSize below is likewise set whether or not load
	    // succeeds.
	    if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
		{
		    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		// size check 
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		
		TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}

	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer=0)
	{
		// Called on the reader before any field is read, so every value below is read with endian
		// handling turned off on this buffer.
		srcBuf.disableEndian();
		
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		uint iCurrCutVer = cutVer;
	 
		if (0 == iCurrCutVer || CURRVERSION < iCurrCutVer)
		{
			iCurrCutVer = CURRVERSION;
	 	}
	 
		if (BASEVERSION > iCurrCutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	 	}

		// n - 解包开始
		iRet = srcBuf.readInt32(ref iID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// No length prefix here: the field always occupies all 64 bytes, so the next field starts
		// right after them whatever the string holds.
		int iStrLenszName = 64;
		// Restores the full capacity if szName was shrunk, for example by an earlier unpack
		// allocation, so the fixed-width read has room.
		if (szName.GetLength(0) < iStrLenszName)
		{
			szName = new Byte[LENGTH_szName];
		}
		// Unlike unpack, no terminator or length check follows, so the array holds whatever 64
		// bytes were stored.
		iRet = srcBuf.readCString(ref szName, iStrLenszName);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Fixed 256-byte field, handled as szName.
		int iStrLenszAmmoModelPath = 256;
		if (szAmmoModelPath.GetLength(0) < iStrLenszAmmoModelPath)
		{
			szAmmoModelPath = new Byte[LENGTH_szAmmoModelPath];
		}
		iRet = srcBuf.readCString(ref szAmmoModelPath, iStrLenszAmmoModelPath);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Fixed 256-byte field, handled as szName.
		int iStrLenszDisappearEffect = 256;
		if (szDisappearEffect.GetLength(0) < iStrLenszDisappearEffect)
		{
			szDisappearEffect = new Byte[LENGTH_szDisappearEffect];
		}
		iRet = srcBuf.readCString(ref szDisappearEffect, iStrLenszDisappearEffect);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Integer and SByte fields follow at the same widths as in unpack.
		iRet = srcBuf.readInt8(ref chWeaponType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iAmmoCD);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iAmmoSpeed);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt8(ref chAmmoCountPerDir);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Fixed 5-byte field; with all strings at full width one record spans 625 bytes.
		int iStrLenszAmmoDirList = 5;
		if (szAmmoDirList.GetLength(0) < iStrLenszAmmoDirList)
		{
			szAmmoDirList = new Byte[LENGTH_szAmmoDirList];
		}
		iRet = srcBuf.readCString(ref szAmmoDirList, iStrLenszAmmoDirList);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iShootDis);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iDamageLevel);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iAttackRatio);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iAntiDefendRatio);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt8(ref chIgnoreMapdata);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt8(ref chWipeAmmo);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iSelfGetBuffID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iTargetGetBuffID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iExplosionID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// n - 解包结束

		return iRet;
	}
	
	///<summary>
	/// visualize data to string
	///</summary>
	public TdrError.ErrorType visualize(
			ref string buffer,
			int indent=0,
			char separator=' '
		)
	{
		// Collects the text in a fresh TdrVisualBuf and returns it through buffer even when a
		// field fails, so a partial listing can come back with an error code.
		TdrVisualBuf destBuf = new TdrVisualBuf();

		TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		
		return iRet;
	}
	
	///<summary>
	/// visualize data to buff
	///</summary>
	public TdrError.ErrorType visualize(
			ref TdrVisualBuf destBuf,
			int indent=0,
			char separator=' '
		)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		// Each field is printed under its bracketed name with the shared indent and separator;
		// Int32 fields use decimal format.
		iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Strings go through printString with the whole array rather than a measured length.
		iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szName]", szName);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szAmmoModelPath]", szAmmoModelPath);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szDisappearEffect]", szDisappearEffect);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// SByte fields are printed as two hex digits, so a weapon type of 2 appears as 0x02.
		iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[chWeaponType]", "0x{0:x2}", chWeaponType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iAmmoCD]", "{0:d}", iAmmoCD);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iAmmoSpeed]", "{0:d}", iAmmoSpeed);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[chAmmoCountPerDir]", "0x{0:x2}", chAmmoCountPerDir);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Printed the same way as the other strings.
		iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szAmmoDirList]", szAmmoDirList);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// The rest are printed in declaration order, decimal for Int32 and hex for SByte.
		iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iShootDis]", "{0:d}", iShootDis);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iDamageLevel]", "{0:d}", iDamageLevel);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iAttackRatio]", "{0:d}", iAttackRatio);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iAntiDefendRatio]", "{0:d}", iAntiDefendRatio);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[chIgnoreMapdata]", "0x{0:x2}", chIgnoreMapdata);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[chWipeAmmo]", "0x{0:x2}", chWipeAmmo);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iSelfGetBuffID]", "{0:d}", iSelfGetBuffID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iTargetGetBuffID]", "{0:d}", iTargetGetBuffID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iExplosionID]", "{0:d}", iExplosionID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	///<summary>
	/// get size-info from byte-stream
	///</summary>
	public TdrError.ErrorType getSizeInfo(
			byte[] buffer,
			int size,	
			ref uint sizeInfo
		)
	{
	    // Rejects an empty array or a size beyond it before building a reader.
	    if (0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
		{
		    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		// size check 
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
		// Delegates to the stream form, which decides the result.
		return getSizeInfo(srcBuf, ref sizeInfo);
	}

	///<summary>
	/// get size-info from from read-stream
	///</summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		// Returns this code for any input without reading srcBuf or setting sizeInfo, so callers
		// receive no size from either overload.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}; // End of class 
} // End of namespace 
