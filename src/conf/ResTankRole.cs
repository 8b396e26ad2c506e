/*
 * Holds one tank-role configuration record and converts it between object fields and bytes in two
 * formats, plus a text dump. pack and unpack form a matched pair: each string goes out as a 4-byte
 * length prefix, then its characters and a zero terminator, and unpack checks that prefix against
 * the remaining input and the field's capacity. load reads a different, fixed-width layout in
 * which every string fills its full declared capacity and has no prefix. Every method walks the
 * fields in the same declaration order and stops at the first non-success code from the buffer
 * helpers, so field order is part of the format in both directions.
 */
using tsf4g_tdr_csharp;

namespace conf
{
	/// <summary>
	/// Implements the library's pack and unpack interfaces. Each byte array holds a zero-terminated
	/// string whose capacity is given by the matching LENGTH_ constant, and the two six-entry int
	/// arrays are written and read one element at a time.
	/// </summary>
	public class ResTankRole: tsf4g_csharp_interface , tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{
		/// <summary>
		/// Both version bounds are 1, so the cutVer clamping in pack, unpack and load turns any
		/// requested version into 1; for example, 0 and 7 both become 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		
		public int iID;
		/// <summary>
		/// The capacity includes the terminator. pack rejects a name whose cstrlen is 64 or more,
		/// so at most 63 characters fit, and unpack accepts a length prefix of at most 64.
		/// </summary>
		public static readonly uint LENGTH_szName = 64;
		public byte[] szName;
		
		public static readonly uint LENGTH_szBriefDesc = 256;
		public byte[] szBriefDesc;
		
		public static readonly uint LENGTH_szDetailsDesc = 256;
		public byte[] szDetailsDesc;
		
		public static readonly uint LENGTH_szTankPic = 64;
		public byte[] szTankPic;
		
		public static readonly uint LENGTH_szTankIcon = 64;
		public byte[] szTankIcon;
		
		public sbyte chTankType;
		public int iWeaponID;
		public static readonly uint LENGTH_szFireEffect = 256;
		public byte[] szFireEffect;
		
		/// <summary>
		/// Callers must keep at least six entries here, because pack, unpack, load and visualize
		/// all index 0 to 5 with a fixed bound.
		/// </summary>
		public int[] SkillID;
		
		public int iActiveNeedItemID;
		public int iActiveNeedItemNum;
		/// <summary>
		/// Follows the same six-entry rule as SkillID; in the byte layout it comes after the two
		/// activation-item ints.
		/// </summary>
		public int[] ArmID;
		
		public static readonly uint LENGTH_szAnimation = 256;
		public byte[] szAnimation;
		
		/// <summary>
		/// construct resets this field to 1, while every other scalar it resets goes to 0.
		/// </summary>
		public int iActiveStarLevel;
		
		
		/// <summary>
		/// Allocates every array at full capacity but leaves the scalars at the language default of
		/// zero. construct must be called separately if iActiveStarLevel should start at 1.
		/// </summary>
		public ResTankRole()
		{
			szName = new byte[64];
			szBriefDesc = new byte[256];
			szDetailsDesc = new byte[256];
			szTankPic = new byte[64];
			szTankIcon = new byte[64];
			szFireEffect = new byte[256];
			SkillID = new int[6];
			ArmID = new int[6];
			szAnimation = new byte[256];
			
		}
		
		/// <summary>
		/// Resets only the scalar fields; the string and int-array contents keep whatever they
		/// already held. Always returns TDR_NO_ERROR.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iID = 0;
			chTankType = 0;
			iWeaponID = 0;
			iActiveNeedItemID = 0;
			iActiveNeedItemNum = 0;
			// This is the only scalar that is reset to a non-zero value.
			iActiveStarLevel = 1;
			return iRet;
		}
		/// <summary>
		/// Wraps the first size bytes of buffer in a TdrWriteBuf and delegates to the struct-level
		/// pack. buffer and usedSize are updated only when packing succeeds; on failure, usedSize
		/// keeps its incoming value.
		/// </summary>
		public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize,uint cutVer)
		{
			// Rejects a null or empty array, or a size larger than the array, before anything is
			// written.
			if( null == buffer || 0 == buffer.GetLength(0) || size>buffer.GetLength(0))
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
			TdrError.ErrorType iRet = pack(ref destBuf,cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// Hands back the write buffer's start array and the number of bytes written, so
				// the caller knows how much of buffer holds the record.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		/// <summary>
		/// Writes the fields in declaration order, and that order must match unpack exactly. Any
		/// failure returns at once, leaving destBuf holding the fields written so far.
		/// </summary>
		public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Treats 0, or any version above CURRVERSION, as a request for the current version.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = destBuf.writeInt32(iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			{
				// Records where the length prefix belongs and reserves four bytes for it, because
				// the real length is known only after the string has been written.
				int szName_pos = destBuf.getUsedSize();
				iRet = destBuf.reserve( 4 );
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				
				int szName_begin_off = destBuf.getUsedSize();
				// cstrlen counts the bytes before the first zero. A count of 64 or more means
				// there is no terminator within the field's capacity, so the name cannot be
				// packed.
				int szName_len = TdrTypeUtil.cstrlen( szName );
				if( szName_len >= 64 )
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				
				iRet = destBuf.writeCString( szName, szName_len );
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet  )
				{
					return iRet;
				}
				
				// The terminator has to be written separately, because writeCString is given only
				// the cstrlen bytes.
				iRet = destBuf.writeUInt8( (byte)(0)); //结束符
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				
				// The length covers the characters plus the terminator. For "abc", cstrlen is 3
				// and 4 bytes are written, so the prefix holds 4 and the field takes 8 bytes in
				// all.
				int szName_length = destBuf.getUsedSize() - szName_begin_off;
				// Fills the slot reserved earlier, addressed by szName_pos, with the measured
				// length.
				iRet = destBuf.writeUInt32( (uint)(szName_length), szName_pos);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			
			
			{
				// Uses the same prefix-and-terminator scheme as szName, with a 256-byte capacity,
				// so up to 255 characters fit.
				int szBriefDesc_pos = destBuf.getUsedSize();
				iRet = destBuf.reserve( 4 );
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				
				int szBriefDesc_begin_off = destBuf.getUsedSize();
				int szBriefDesc_len = TdrTypeUtil.cstrlen( szBriefDesc );
				if( szBriefDesc_len >= 256 )
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				
				iRet = destBuf.writeCString( szBriefDesc, szBriefDesc_len );
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet  )
				{
					return iRet;
				}
				
				iRet = destBuf.writeUInt8( (byte)(0)); //结束符
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				
				int szBriefDesc_length = destBuf.getUsedSize() - szBriefDesc_begin_off;
				iRet = destBuf.writeUInt32( (uint)(szBriefDesc_length), szBriefDesc_pos);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			
			
			{
				int szDetailsDesc_pos = destBuf.getUsedSize();
				iRet = destBuf.reserve( 4 );
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				
				int szDetailsDesc_begin_off = destBuf.getUsedSize();
				int szDetailsDesc_len = TdrTypeUtil.cstrlen( szDetailsDesc );
				if( szDetailsDesc_len >= 256 )
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				
				iRet = destBuf.writeCString( szDetailsDesc, szDetailsDesc_len );
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet  )
				{
					return iRet;
				}
				
				iRet = destBuf.writeUInt8( (byte)(0)); //结束符
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				
				int szDetailsDesc_length = destBuf.getUsedSize() - szDetailsDesc_begin_off;
				iRet = destBuf.writeUInt32( (uint)(szDetailsDesc_length), szDetailsDesc_pos);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			
			
			{
				int szTankPic_pos = destBuf.getUsedSize();
				iRet = destBuf.reserve( 4 );
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				
				int szTankPic_begin_off = destBuf.getUsedSize();
				int szTankPic_len = TdrTypeUtil.cstrlen( szTankPic );
				if( szTankPic_len >= 64 )
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				
				iRet = destBuf.writeCString( szTankPic, szTankPic_len );
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet  )
				{
					return iRet;
				}
				
				iRet = destBuf.writeUInt8( (byte)(0)); //结束符
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				
				int szTankPic_length = destBuf.getUsedSize() - szTankPic_begin_off;
				iRet = destBuf.writeUInt32( (uint)(szTankPic_length), szTankPic_pos);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			
			
			{
				int szTankIcon_pos = destBuf.getUsedSize();
				iRet = destBuf.reserve( 4 );
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				
				int szTankIcon_begin_off = destBuf.getUsedSize();
				int szTankIcon_len = TdrTypeUtil.cstrlen( szTankIcon );
				if( szTankIcon_len >= 64 )
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				
				iRet = destBuf.writeCString( szTankIcon, szTankIcon_len );
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet  )
				{
					return iRet;
				}
				
				iRet = destBuf.writeUInt8( (byte)(0)); //结束符
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				
				int szTankIcon_length = destBuf.getUsedSize() - szTankIcon_begin_off;
				iRet = destBuf.writeUInt32( (uint)(szTankIcon_length), szTankIcon_pos);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			
			
			// chTankType and iWeaponID sit between the two groups of strings, so the reader must
			// take exactly one signed byte here, followed by one int.
			iRet = destBuf.writeInt8(chTankType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt32(iWeaponID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			{
				int szFireEffect_pos = destBuf.getUsedSize();
				iRet = destBuf.reserve( 4 );
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				
				int szFireEffect_begin_off = destBuf.getUsedSize();
				int szFireEffect_len = TdrTypeUtil.cstrlen( szFireEffect );
				if( szFireEffect_len >= 256 )
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				
				iRet = destBuf.writeCString( szFireEffect, szFireEffect_len );
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet  )
				{
					return iRet;
				}
				
				iRet = destBuf.writeUInt8( (byte)(0)); //结束符
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				
				int szFireEffect_length = destBuf.getUsedSize() - szFireEffect_begin_off;
				iRet = destBuf.writeUInt32( (uint)(szFireEffect_length), szFireEffect_pos);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			
			
			// Exactly six entries are always written, zeros included; there is no count prefix, so
			// the reader must also expect six.
			for (int i=0;i< 6;i++)
			{
				
				iRet = destBuf.writeInt32(SkillID[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			
			
			iRet = destBuf.writeInt32(iActiveNeedItemID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = destBuf.writeInt32(iActiveNeedItemNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			for (int i=0;i< 6;i++)
			{
				
				iRet = destBuf.writeInt32(ArmID[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			
			{
				// szAnimation follows ArmID and is the last string before the final int.
				int szAnimation_pos = destBuf.getUsedSize();
				iRet = destBuf.reserve( 4 );
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				
				int szAnimation_begin_off = destBuf.getUsedSize();
				int szAnimation_len = TdrTypeUtil.cstrlen( szAnimation );
				if( szAnimation_len >= 256 )
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				
				iRet = destBuf.writeCString( szAnimation, szAnimation_len );
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet  )
				{
					return iRet;
				}
				
				iRet = destBuf.writeUInt8( (byte)(0)); //结束符
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				
				int szAnimation_length = destBuf.getUsedSize() - szAnimation_begin_off;
				iRet = destBuf.writeUInt32( (uint)(szAnimation_length), szAnimation_pos);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}
			
			
			iRet = destBuf.writeInt32(iActiveStarLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			return iRet;
		}
		/// <summary>
		/// Wraps the first size bytes in a TdrReadBuf and delegates. Unlike pack, it sets usedSize
		/// even on failure, which tells the caller how far reading got.
		/// </summary>
		public TdrError.ErrorType unpack( ref byte[] buffer,int size, ref int usedSize,uint cutVer)
		{
			if( null == buffer || 0 == buffer.GetLength(0) || size>buffer.GetLength(0))
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		/// <summary>
		/// Mirrors pack, reading the same fields in the same order. Fields read before an error
		/// keep their new values, so a failed unpack can leave the object partly overwritten.
		/// </summary>
		public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf,uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Uses the same version clamping as pack, so unpack with cutVer 0 reads the current
			// layout.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt32(ref iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			{
				// Each string starts with the 4-byte length that pack wrote, and that length
				// includes the terminator.
				uint szName_len = 0;
				iRet = srcBuf.readUInt32(ref szName_len);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				
				// Compares the claimed length with the bytes still unread before any allocation,
				// so a prefix larger than the remaining input fails with SHORT_BUF_FOR_READ
				// instead of being read.
				if (szName_len > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				
				// The array grows only when the incoming length is larger than its current size,
				// and only up to LENGTH_szName; a prefix of 100, for example, returns
				// STR_LEN_TOO_BIG. An array that is already large enough is reused, so bytes after
				// the new terminator keep their older contents.
				if (szName_len > szName.GetLength(0))
				{
					if (szName_len <= LENGTH_szName)
					{
						szName = new byte[szName_len];
					}
					else
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
					}
				}
				
				// A zero prefix is rejected because even an empty string is sent as one terminator
				// byte, so the smallest valid length is 1.
				if (1 > szName_len)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				iRet = srcBuf.readCString(ref szName, (int)szName_len);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				// The last byte covered by the prefix must be the terminator.
				if (szName[szName_len-1] != (byte)0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				
				// Rejects embedded zeros. For a prefix of 4 holding "ab\0\0", cstrlen+1 is 3
				// rather than 4, so the result is STR_LEN_CONFLICT.
				int strLen = TdrTypeUtil.cstrlen(szName) + 1;
				if (szName_len != strLen)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			}
			
			
			{
				// Applies the same validation as szName, with an upper bound of 256.
				uint szBriefDesc_len = 0;
				iRet = srcBuf.readUInt32(ref szBriefDesc_len);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				
				if (szBriefDesc_len > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				
				if (szBriefDesc_len > szBriefDesc.GetLength(0))
				{
					if (szBriefDesc_len <= LENGTH_szBriefDesc)
					{
						szBriefDesc = new byte[szBriefDesc_len];
					}
					else
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
					}
				}
				
				if (1 > szBriefDesc_len)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				iRet = srcBuf.readCString(ref szBriefDesc, (int)szBriefDesc_len);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				if (szBriefDesc[szBriefDesc_len-1] != (byte)0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				
				int strLen = TdrTypeUtil.cstrlen(szBriefDesc) + 1;
				if (szBriefDesc_len != strLen)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			}
			
			
			{
				uint szDetailsDesc_len = 0;
				iRet = srcBuf.readUInt32(ref szDetailsDesc_len);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				
				if (szDetailsDesc_len > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				
				if (szDetailsDesc_len > szDetailsDesc.GetLength(0))
				{
					if (szDetailsDesc_len <= LENGTH_szDetailsDesc)
					{
						szDetailsDesc = new byte[szDetailsDesc_len];
					}
					else
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
					}
				}
				
				if (1 > szDetailsDesc_len)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				iRet = srcBuf.readCString(ref szDetailsDesc, (int)szDetailsDesc_len);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				if (szDetailsDesc[szDetailsDesc_len-1] != (byte)0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				
				int strLen = TdrTypeUtil.cstrlen(szDetailsDesc) + 1;
				if (szDetailsDesc_len != strLen)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			}
			
			
			{
				uint szTankPic_len = 0;
				iRet = srcBuf.readUInt32(ref szTankPic_len);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				
				if (szTankPic_len > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				
				if (szTankPic_len > szTankPic.GetLength(0))
				{
					if (szTankPic_len <= LENGTH_szTankPic)
					{
						szTankPic = new byte[szTankPic_len];
					}
					else
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
					}
				}
				
				if (1 > szTankPic_len)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				iRet = srcBuf.readCString(ref szTankPic, (int)szTankPic_len);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				if (szTankPic[szTankPic_len-1] != (byte)0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				
				int strLen = TdrTypeUtil.cstrlen(szTankPic) + 1;
				if (szTankPic_len != strLen)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			}
			
			
			{
				uint szTankIcon_len = 0;
				iRet = srcBuf.readUInt32(ref szTankIcon_len);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				
				if (szTankIcon_len > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				
				if (szTankIcon_len > szTankIcon.GetLength(0))
				{
					if (szTankIcon_len <= LENGTH_szTankIcon)
					{
						szTankIcon = new byte[szTankIcon_len];
					}
					else
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
					}
				}
				
				if (1 > szTankIcon_len)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				iRet = srcBuf.readCString(ref szTankIcon, (int)szTankIcon_len);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				if (szTankIcon[szTankIcon_len-1] != (byte)0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				
				int strLen = TdrTypeUtil.cstrlen(szTankIcon) + 1;
				if (szTankIcon_len != strLen)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			}
			
			
			// Reads one signed byte, matching the writeInt8 call in pack.
			iRet = srcBuf.readInt8( ref chTankType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iWeaponID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			{
				uint szFireEffect_len = 0;
				iRet = srcBuf.readUInt32(ref szFireEffect_len);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				
				if (szFireEffect_len > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				
				if (szFireEffect_len > szFireEffect.GetLength(0))
				{
					if (szFireEffect_len <= LENGTH_szFireEffect)
					{
						szFireEffect = new byte[szFireEffect_len];
					}
					else
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
					}
				}
				
				if (1 > szFireEffect_len)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				iRet = srcBuf.readCString(ref szFireEffect, (int)szFireEffect_len);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				if (szFireEffect[szFireEffect_len-1] != (byte)0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				
				int strLen = TdrTypeUtil.cstrlen(szFireEffect) + 1;
				if (szFireEffect_len != strLen)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			}
			
			
			// Fills the existing six-slot array in place; no resizing happens here.
			for (int i=0;i<6;i++)
			{
				
				
				iRet = srcBuf.readInt32(ref SkillID[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			
			
			iRet = srcBuf.readInt32(ref iActiveNeedItemID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iActiveNeedItemNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			for (int i=0;i<6;i++)
			{
				
				
				iRet = srcBuf.readInt32(ref ArmID[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			
			{
				uint szAnimation_len = 0;
				iRet = srcBuf.readUInt32(ref szAnimation_len);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				
				if (szAnimation_len > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				
				if (szAnimation_len > szAnimation.GetLength(0))
				{
					if (szAnimation_len <= LENGTH_szAnimation)
					{
						szAnimation = new byte[szAnimation_len];
					}
					else
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
					}
				}
				
				if (1 > szAnimation_len)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				iRet = srcBuf.readCString(ref szAnimation, (int)szAnimation_len);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
				if (szAnimation[szAnimation_len-1] != (byte)0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				
				int strLen = TdrTypeUtil.cstrlen(szAnimation) + 1;
				if (szAnimation_len != strLen)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			}
			
			
			// This is the last field; nothing checks that the input ends here, and the wrapper's
			// usedSize reports where reading stopped.
			iRet = srcBuf.readInt32(ref iActiveStarLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			return iRet;
		}
		/// <summary>
		/// Follows the same wrapper pattern as unpack, but for the fixed-width layout; usedSize is
		/// set whether or not load succeeds.
		/// </summary>
		public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize,uint cutVer)
		{
			if( null == buffer || 0 == buffer.GetLength(0) || size>buffer.GetLength(0))
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType iRet = load(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		/// <summary>
		/// Reads a layout with no length prefixes, in which each string fills its full capacity.
		/// With 4-byte ints, a full record is 4 + 64 + 256 + 256 + 64 + 64 + 1 + 4 + 256 + 24 + 4 +
		/// 4 + 24 + 256 + 4 = 1285 bytes.
		/// </summary>
		public TdrError.ErrorType load( ref TdrReadBuf srcBuf,uint cutVer)
		{
			// Turns off the read buffer's endian setting before the first field is read; pack and
			// unpack do not make this call.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt32(ref iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			// Reads exactly 64 bytes whatever the text length; unlike unpack, load does no
			// terminator or embedded-zero check.
			int szName_len = 64;
			if (szName.GetLength(0) < szName_len)
			{
				// Reallocates to full capacity only when the current array is shorter than the
				// fixed read size, so there is room for all 64 bytes.
				szName = new byte[LENGTH_szName];
			}
			iRet = srcBuf.readCString(ref szName,szName_len);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			
			int szBriefDesc_len = 256;
			if (szBriefDesc.GetLength(0) < szBriefDesc_len)
			{
				szBriefDesc = new byte[LENGTH_szBriefDesc];
			}
			iRet = srcBuf.readCString(ref szBriefDesc,szBriefDesc_len);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			
			int szDetailsDesc_len = 256;
			if (szDetailsDesc.GetLength(0) < szDetailsDesc_len)
			{
				szDetailsDesc = new byte[LENGTH_szDetailsDesc];
			}
			iRet = srcBuf.readCString(ref szDetailsDesc,szDetailsDesc_len);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			
			int szTankPic_len = 64;
			if (szTankPic.GetLength(0) < szTankPic_len)
			{
				szTankPic = new byte[LENGTH_szTankPic];
			}
			iRet = srcBuf.readCString(ref szTankPic,szTankPic_len);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			
			int szTankIcon_len = 64;
			if (szTankIcon.GetLength(0) < szTankIcon_len)
			{
				szTankIcon = new byte[LENGTH_szTankIcon];
			}
			iRet = srcBuf.readCString(ref szTankIcon,szTankIcon_len);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt8(ref chTankType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iWeaponID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			int szFireEffect_len = 256;
			if (szFireEffect.GetLength(0) < szFireEffect_len)
			{
				szFireEffect = new byte[LENGTH_szFireEffect];
			}
			iRet = srcBuf.readCString(ref szFireEffect,szFireEffect_len);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			
			// Reads six int32 values in place, just as unpack does.
			for (int i=0;i<6;i++)
			{
				
				iRet = srcBuf.readInt32(ref SkillID[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			
			
			iRet = srcBuf.readInt32(ref iActiveNeedItemID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iActiveNeedItemNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			for (int i=0;i<6;i++)
			{
				
				iRet = srcBuf.readInt32(ref ArmID[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			
			// Applies the same fixed-width rule, reading 256 bytes.
			int szAnimation_len = 256;
			if (szAnimation.GetLength(0) < szAnimation_len)
			{
				szAnimation = new byte[LENGTH_szAnimation];
			}
			iRet = srcBuf.readCString(ref szAnimation,szAnimation_len);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iActiveStarLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			return iRet;
		}
		/// <summary>
		/// Renders the record into a new TdrVisualBuf and returns its text through buffer. buffer
		/// is assigned even when a field fails, and then holds the text produced up to that point.
		/// </summary>
		public TdrError.ErrorType visualize( ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf,indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		/// <summary>
		/// Prints one labelled entry per field in declaration order, using indent and separator for
		/// the layout.
		/// </summary>
		public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Integers are printed in decimal through the {0:d} format.
			iRet = TdrBufUtil.printVariable( ref destBuf,indent,separator, "[iID]","{0:d}",iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szName]", szName);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szBriefDesc]", szBriefDesc);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szDetailsDesc]", szDetailsDesc);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szTankPic]", szTankPic);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szTankIcon]", szTankIcon);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			// chTankType is printed as two hex digits; for example, 10 gives 0x0a.
			iRet = TdrBufUtil.printVariable( ref destBuf,indent,separator, "[chTankType]","0x{0:x2}",chTankType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable( ref destBuf,indent,separator, "[iWeaponID]","{0:d}",iWeaponID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szFireEffect]", szFireEffect);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			// printArray writes the label and the count 6, and the loop below appends the six
			// values themselves.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[SkillID]",6);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			for (int i=0;i<6;i++)
			{
				// Each element is formatted with {0:d} and written straight into destBuf.
				iRet = destBuf.sprintf("{0:d}",SkillID[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			// Written once after all six values to end the array entry.
			iRet = destBuf.sprintf( "{0}", separator);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			
			iRet = TdrBufUtil.printVariable( ref destBuf,indent,separator, "[iActiveNeedItemID]","{0:d}",iActiveNeedItemID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable( ref destBuf,indent,separator, "[iActiveNeedItemNum]","{0:d}",iActiveNeedItemNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[ArmID]",6);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			for (int i=0;i<6;i++)
			{
				iRet = destBuf.sprintf("{0:d}",ArmID[i]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			iRet = destBuf.sprintf( "{0}", separator);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			
			// szAnimation goes through printString, the same helper used for the other byte-array
			// strings.
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szAnimation]", szAnimation);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			iRet = TdrBufUtil.printVariable( ref destBuf,indent,separator, "[iActiveStarLevel]","{0:d}",iActiveStarLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			return iRet;
		}
		/// <summary>
		/// Checks only that the array is non-empty and that size fits within it, then delegates.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if( 0 == buffer.GetLength(0) || size>buffer.GetLength(0))
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			return getSizeInfo(srcBuf,ref sizeInfo);
		}
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never assigns sizeInfo, so this record
		/// type reports no size information from a buffer.
		/// </summary>
		public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
