/*
 * Holds one VIP-level configuration record made of ints, shorts and three byte strings, and
 * converts it to and from TDR buffers. pack writes the fields in declaration order and gives each
 * string a 4-byte length prefix, which it fills in after the string and its terminating zero are
 * written. unpack reads that same layout back and checks each prefix against the bytes left, the
 * field's capacity and the string's own terminator. load reads a different layout with no
 * prefixes, in which every string takes up its full fixed capacity. visualize renders the current
 * values as labelled text, and each byte[] overload only wraps the caller's array in a TdrReadBuf
 * or TdrWriteBuf and delegates to the reader or writer overload.
 */
using System;
using tsf4g_tdr_csharp;

/******************************************************
	    struct ResVipDesc
*******************************************************/
namespace conf
{
		/// <summary>
		/// Every method reports failure through a TdrError.ErrorType value instead of throwing, and
		/// returns at the first failing step. So after a failed read, the fields read before that
		/// step keep their new values and the later fields keep their old ones.
		/// </summary>
		public class ResVipDesc : tsf4g_csharp_interface, IPackable, IUnpackable 
	{
		public			int	 	iID;
		/// <summary>
		/// The three byte[] fields hold zero-terminated strings. pack refuses any whose text fills
		/// its whole capacity, so szName carries at most 63 bytes of text and szIcon and szDesc at
		/// most 255.
		/// </summary>
		public			byte[]	szName;
		public			byte[]	szIcon;
		public			int	 	iAccuRecharge;
		public			byte[]	szDesc;
		public			short	nCoupon;
		public			short	nBuyTiliTime;
		public			short	nMultiClearTime;
		public			short	nExchgGoldTime;
		public			short	nReviveTime;
		public			short	nShopRefreshTime;
		public			short	nEndlessScoreBonus;
		public			short	nPassGoldBonus;
		public			int	 	iGiftLootID;
		public			int	 	iFortCanResetTime;
		public			int	 	iOneVsNBonus;
		public			int	 	iOneVsNForceInTime;

		/// <summary>
		/// Allocates each string array at its full capacity. The runtime zero-fills them, so a
		/// fresh record packs every string as empty text followed by its terminator.
		/// </summary>
		public	ResVipDesc()
		{
			szName = new byte[ (int)LENGTH_szName ];
			szIcon = new byte[ (int)LENGTH_szIcon ];
			szDesc = new byte[ (int)LENGTH_szDesc ];
		}
		/// <summary>
		/// With both versions at 1, the normalisation in pack, unpack and load turns any cutVer
		/// into 1, so their too-small error can only be returned if BASEVERSION is raised.
		/// </summary>
		public static readonly uint BASEVERSION = 1; 
		public static readonly uint CURRVERSION = 1; 
		
		/// <summary>
		/// Capacities in bytes, including the terminating zero. unpack uses them as the upper bound
		/// for a length prefix, and load reads exactly this many bytes for each string.
		/// </summary>
		public static readonly uint LENGTH_szName = 64; 
		public static readonly uint LENGTH_szIcon = 256; 
		public static readonly uint LENGTH_szDesc = 256; 

		/// <summary>
		/// Does no initialisation and always reports success, leaving every field as it is.
		/// </summary>
		public TdrError.ErrorType construct() 
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// Refuses a null or empty buffer, or a size larger than the array, before writing
		/// anything. buffer and usedSize take the writer's begin pointer and used size only on
		/// success, so after a failure the caller's usedSize keeps whatever value it had before.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf=new TdrWriteBuf( ref buffer, size );

			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;

		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{

			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			int unUsedCount = 0;

			// A cutVer of 0, or one newer than CURRVERSION, means the current version; for
			// example, both 0 and 5 become 1.
			if( cutVer == 0 || CURRVERSION < cutVer )
			{
				cutVer = CURRVERSION;
			}
			
			if( BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}



			ret=destBuf.writeInt32(iID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}

			// Records where the 4-byte length prefix goes, reserves it, then records where the
			// string bytes begin, so the prefix can be filled in once the text length is known.
			int cpLenPos0=destBuf.getUsedSize();
			ret=destBuf.reserve( 4 );
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{ 
				return ret;
			}
			
			int cpBaseAddr0=destBuf.getUsedSize();

			// cstrlen counts the bytes before the first zero. A count equal to the capacity leaves
			// no room for a terminator, so the record is refused before anything for this string
			// is written.
			int varLen=TdrTypeUtil.cstrlen(szName);
			if( varLen >= LENGTH_szName ) 
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			ret=destBuf.writeCString( szName,varLen );
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
            //修改为结尾补0
            ret = destBuf.writeUInt8((byte)0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
			
			// The prefix counts the text plus its terminator. For szName holding "abc", 4 bytes
			// have been written since cpBaseAddr0, so 4 is stored at cpLenPos0.
			unUsedCount=destBuf.getUsedSize() - cpBaseAddr0; 
			ret=destBuf.writeUInt32( (UInt32)unUsedCount,cpLenPos0 );
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{ 
				return ret;
			}

			// szIcon goes through the same reserve, write, terminate and fill-in sequence, bounded
			// by its 256-byte capacity; szDesc below does the same.
			int cpLenPos1=destBuf.getUsedSize();
			ret=destBuf.reserve( 4 );
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{ 
				return ret;
			}
			
			int cpBaseAddr1=destBuf.getUsedSize();

			int varLen1=TdrTypeUtil.cstrlen(szIcon);
			if( varLen1 >= LENGTH_szIcon ) 
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			ret=destBuf.writeCString( szIcon,varLen1 );
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
            //修改为结尾补0
            ret = destBuf.writeUInt8((byte)0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
			
			unUsedCount=destBuf.getUsedSize() - cpBaseAddr1; 
			ret=destBuf.writeUInt32( (UInt32)unUsedCount,cpLenPos1 );
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{ 
				return ret;
			}



			// iAccuRecharge sits between the second and third strings, so in both pack and unpack
			// its offset depends on the lengths of szName and szIcon.
			ret=destBuf.writeInt32(iAccuRecharge);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}

			int cpLenPos2=destBuf.getUsedSize();
			ret=destBuf.reserve( 4 );
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{ 
				return ret;
			}
			
			int cpBaseAddr2=destBuf.getUsedSize();

			int varLen2=TdrTypeUtil.cstrlen(szDesc);
			if( varLen2 >= LENGTH_szDesc ) 
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			ret=destBuf.writeCString( szDesc,varLen2 );
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
            //修改为结尾补0
            ret = destBuf.writeUInt8((byte)0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
			
			unUsedCount=destBuf.getUsedSize() - cpBaseAddr2; 
			ret=destBuf.writeUInt32( (UInt32)unUsedCount,cpLenPos2 );
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{ 
				return ret;
			}



			// The eight shorts and four trailing ints are written in declaration order. unpack and
			// load read them in this exact order, so any reordering has to be made in all three
			// methods.
			ret=destBuf.writeInt16(nCoupon);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=destBuf.writeInt16(nBuyTiliTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=destBuf.writeInt16(nMultiClearTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=destBuf.writeInt16(nExchgGoldTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=destBuf.writeInt16(nReviveTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=destBuf.writeInt16(nShopRefreshTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=destBuf.writeInt16(nEndlessScoreBonus);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=destBuf.writeInt16(nPassGoldBonus);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=destBuf.writeInt32(iGiftLootID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=destBuf.writeInt32(iFortCanResetTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=destBuf.writeInt32(iOneVsNBonus);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=destBuf.writeInt32(iOneVsNForceInTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}


			
						
			// Reached only when every write succeeded, so ret is TDR_NO_ERROR here.
			return ret;
		}

		/// <summary>
		/// Checks the buffer the same way pack does, then reports in usedSize how far the reader
		/// got, even when unpacking stopped part way.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;

		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{

			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			UInt32 odVarCount = 0;
			
			if( cutVer == 0 || CURRVERSION < cutVer )
			{
				cutVer = CURRVERSION;
			}
			
			if( BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			ret=srcBuf.readInt32(ref iID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			UInt32 odCount0=0;
			// Reads the length prefix that pack wrote, which includes the terminating zero.
			ret=srcBuf.readUInt32( ref odCount0 );
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}

			// A prefix claiming more bytes than remain is refused before any string bytes are
			// read.
			if( (int)odCount0 > srcBuf.getLeftSize() )
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			
			// The array is replaced only when the prefix exceeds its current length, and never
			// beyond LENGTH_szName; a shorter prefix reuses the existing array.
			if( (int)odCount0 > szName.GetLength( 0 ))
			{
				if ( odCount0  <=  LENGTH_szName )
				{
					szName=new byte[ odCount0 ];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}
			
			// This check comes after the capacity test. A prefix of 0 passes that test without any
			// reallocation and is refused here, because every valid string needs at least its
			// terminator.
			if( 1 > odCount0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			ret=srcBuf.readCString( ref szName, (int) odCount0 );
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			// The last counted byte must be zero, and the text before it must contain no other
			// zero. A prefix of 4 with bytes "abc\0" gives cstrlen 3 plus 1 and matches; "ab\0\0"
			// gives 3 and is refused as a conflict.
			if( szName[(int)odCount0-1] != 0 )
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			odVarCount=(UInt32)(TdrTypeUtil.cstrlen(szName) + 1);
			if( odCount0 != odVarCount)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// szIcon, and later szDesc, are read with the same four checks against their own
			// capacities.
			UInt32 odCount1=0;
			ret=srcBuf.readUInt32( ref odCount1 );
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}

			if( (int)odCount1 > srcBuf.getLeftSize() )
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			
			if( (int)odCount1 > szIcon.GetLength( 0 ))
			{
				if ( odCount1  <=  LENGTH_szIcon )
				{
					szIcon=new byte[ odCount1 ];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}
			
			if( 1 > odCount1)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			ret=srcBuf.readCString( ref szIcon, (int) odCount1 );
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			if( szIcon[(int)odCount1-1] != 0 )
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			odVarCount=(UInt32)(TdrTypeUtil.cstrlen(szIcon) + 1);
			if( odCount1 != odVarCount)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}



			ret=srcBuf.readInt32(ref iAccuRecharge);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			UInt32 odCount2=0;
			ret=srcBuf.readUInt32( ref odCount2 );
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}

			if( (int)odCount2 > srcBuf.getLeftSize() )
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			
			if( (int)odCount2 > szDesc.GetLength( 0 ))
			{
				if ( odCount2  <=  LENGTH_szDesc )
				{
					szDesc=new byte[ odCount2 ];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}
			
			if( 1 > odCount2)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			ret=srcBuf.readCString( ref szDesc, (int) odCount2 );
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			if( szDesc[(int)odCount2-1] != 0 )
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			odVarCount=(UInt32)(TdrTypeUtil.cstrlen(szDesc) + 1);
			if( odCount2 != odVarCount)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}



			// Fixed-width fields need no checks beyond the reader's own result.
			ret=srcBuf.readInt16(ref nCoupon);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=srcBuf.readInt16(ref nBuyTiliTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=srcBuf.readInt16(ref nMultiClearTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=srcBuf.readInt16(ref nExchgGoldTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=srcBuf.readInt16(ref nReviveTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=srcBuf.readInt16(ref nShopRefreshTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=srcBuf.readInt16(ref nEndlessScoreBonus);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=srcBuf.readInt16(ref nPassGoldBonus);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=srcBuf.readInt32(ref iGiftLootID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=srcBuf.readInt32(ref iFortCanResetTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=srcBuf.readInt32(ref iOneVsNBonus);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}



			ret=srcBuf.readInt32(ref iOneVsNForceInTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}


			
						
			return ret;
		}


		/// <summary>
		/// Has the same wrapper shape as the unpack wrapper, but for the prefix-free layout read by
		/// the reader overload below.
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;

        }

        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian is called on the reader before any field is read. Because srcBuf is
            // passed by ref, the caller's reader keeps that setting afterwards.
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            int unTmpVarLen = 0;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readInt32(ref iID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // Each string is read as exactly its capacity in bytes, with no length prefix and no
            // check for a terminator. An array shorter than that capacity is first replaced by one
            // of full size.
            unTmpVarLen = (int)LENGTH_szName;
            if (szName.GetLength(0) < unTmpVarLen)
            {
                szName = new byte[LENGTH_szName];
            }

            ret = srcBuf.readCString(ref szName, unTmpVarLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            unTmpVarLen = (int)LENGTH_szIcon;
            if (szIcon.GetLength(0) < unTmpVarLen)
            {
                szIcon = new byte[LENGTH_szIcon];
            }

            ret = srcBuf.readCString(ref szIcon, unTmpVarLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iAccuRecharge);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            unTmpVarLen = (int)LENGTH_szDesc;
            if (szDesc.GetLength(0) < unTmpVarLen)
            {
                szDesc = new byte[LENGTH_szDesc];
            }

            ret = srcBuf.readCString(ref szDesc, unTmpVarLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // The counts requested so far are 4, 64, 256, 4 and 256 bytes. Eight 2-byte fields and
            // four 4-byte fields follow, in the same order pack uses.
            ret = srcBuf.readInt16(ref nCoupon);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nBuyTiliTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nMultiClearTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nExchgGoldTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nReviveTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nShopRefreshTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nEndlessScoreBonus);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nPassGoldBonus);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iGiftLootID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iFortCanResetTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iOneVsNBonus);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iOneVsNForceInTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }




            return ret;
        }
			
		
		/// <summary>
		/// The text is copied into buffer whether or not visualisation succeeded, so after a
		/// failure it holds the fields printed up to that point.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
						
			TdrVisualBuf destBuf = new TdrVisualBuf();

			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;	
		}
		
		/// <summary>
		/// Prints each field with its bracketed name at the given indent and separator, integers
		/// through the {0:d} format and byte strings through printString. It stops at the first
		/// print that fails.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
						
			TdrError.ErrorType ret=TdrError.ErrorType.TDR_NO_ERROR;

			ret=TdrBufUtil.printVariable(ref destBuf,indent,separator, "[iID]","{0:d}", iID);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			

			ret=TdrBufUtil.printString(ref destBuf,indent,separator,"[szName]",szName);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}


			

			ret=TdrBufUtil.printString(ref destBuf,indent,separator,"[szIcon]",szIcon);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}


			

			ret=TdrBufUtil.printVariable(ref destBuf,indent,separator, "[iAccuRecharge]","{0:d}", iAccuRecharge);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			

			ret=TdrBufUtil.printString(ref destBuf,indent,separator,"[szDesc]",szDesc);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}


			

			ret=TdrBufUtil.printVariable(ref destBuf,indent,separator, "[nCoupon]","{0:d}", nCoupon);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			

			ret=TdrBufUtil.printVariable(ref destBuf,indent,separator, "[nBuyTiliTime]","{0:d}", nBuyTiliTime);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			

			ret=TdrBufUtil.printVariable(ref destBuf,indent,separator, "[nMultiClearTime]","{0:d}", nMultiClearTime);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			

			ret=TdrBufUtil.printVariable(ref destBuf,indent,separator, "[nExchgGoldTime]","{0:d}", nExchgGoldTime);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			

			ret=TdrBufUtil.printVariable(ref destBuf,indent,separator, "[nReviveTime]","{0:d}", nReviveTime);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			

			ret=TdrBufUtil.printVariable(ref destBuf,indent,separator, "[nShopRefreshTime]","{0:d}", nShopRefreshTime);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			

			ret=TdrBufUtil.printVariable(ref destBuf,indent,separator, "[nEndlessScoreBonus]","{0:d}", nEndlessScoreBonus);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			

			ret=TdrBufUtil.printVariable(ref destBuf,indent,separator, "[nPassGoldBonus]","{0:d}", nPassGoldBonus);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			

			ret=TdrBufUtil.printVariable(ref destBuf,indent,separator, "[iGiftLootID]","{0:d}", iGiftLootID);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			

			ret=TdrBufUtil.printVariable(ref destBuf,indent,separator, "[iFortCanResetTime]","{0:d}", iFortCanResetTime);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			

			ret=TdrBufUtil.printVariable(ref destBuf,indent,separator, "[iOneVsNBonus]","{0:d}", iOneVsNBonus);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			

			ret=TdrBufUtil.printVariable(ref destBuf,indent,separator, "[iOneVsNForceInTime]","{0:d}", iOneVsNForceInTime);
			if ( ret !=TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			return ret;
		}
		/// <summary>
		/// Checks only the array's length against size, then delegates, so the result always comes
		/// from the reader overload.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if(buffer.GetLength(0)==0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			return getSizeInfo(srcBuf, ref sizeInfo);
			
		}
		
		/// <summary>
		/// Ignores srcBuf, leaves sizeInfo unchanged and always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO, so callers cannot get a size from this record type.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		
	}
}
