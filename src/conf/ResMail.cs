/*
 * Serializes one mail record, made of an integer id plus a title and a body held as
 * zero-terminated byte strings, to and from TDR buffers, and prints it as text. The buffer-level
 * pack, unpack and load wrappers check the array and size, wrap them in a TdrWriteBuf or
 * TdrReadBuf, and delegate to the stream overloads. pack and unpack use a 4-byte length prefix
 * before each string. load instead asks for fixed 64- and 512-byte fields with endian handling
 * turned off. Every step stops at the first non-NO_ERROR code and returns it.
 */
using System;
using System.IO.MemoryMappedFiles;

using tsf4g_tdr_csharp;


namespace conf
{
	public class ResMail: tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public Int32 iID;
		/// <summary>
		/// Capacity 64, but pack rejects a string of 64 or more bytes before the terminator, so at
		/// most 63 content bytes fit.
		/// </summary>
		public byte[] szTitle;
		public byte[] szContent;

		public ResMail()
		{
			// These sizes match LENGTH_szTitle and LENGTH_szContent, which unpack and load use as
			// upper bounds when they reallocate.
			szTitle = new byte[64];
			szContent = new byte[512];
		}
		
		/// <summary>
		/// With both versions at 1, the cutVer normalisation in every method turns 0, 1 or any
		/// larger value into 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		
		public static readonly uint LENGTH_szTitle = 64;
		public static readonly uint LENGTH_szContent = 512;
		
		#region Load/Save Methods implementation
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}


		public TdrError.ErrorType pack(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		

			// The caller's array and size are handed to the write buffer, so packing fails rather
			// than growing past size.
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size );
			TdrError.ErrorType iRet = pack( ref destBuf, cutVer );
			if( iRet == TdrError.ErrorType.TDR_NO_ERROR )
			{
				// buffer and usedSize change only on success; on failure the caller's values are
				// left as they were.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}


		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
			// A cutVer of 0 or one above CURRVERSION means "latest", so it is clamped to
			// CURRVERSION before the base check.
			if( cutVer == 0 || CURRVERSION < cutVer ) cutVer = CURRVERSION;
			if( BASEVERSION > cutVer ) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			// Wire order is iID, then title length plus bytes, then content length plus bytes;
			// unpack reads in exactly this order.
			iRet = destBuf.writeInt32(iID );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			
			// The length field is reserved first and filled in after the string is written,
			// because its size is only known then.
			Int32 iBigLenPos1 = destBuf.getUsedSize();
			iRet = destBuf.reserve( 4 );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			
			Int32 iBegPos1 = destBuf.getUsedSize();
			
			
			Int32 iArrayLen1 = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen( szTitle );
			// cstrlen counts bytes up to the first zero, so a title with no zero in its 64 bytes
			// also gives 64 and is rejected here.
			if( iArrayLen1 >= 64) return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			iRet = destBuf.writeCString(szTitle, iArrayLen1 );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			iRet = destBuf.writeUInt8(0 );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			// The stored length includes the terminator: title "Hi" writes 2 bytes plus the 0, so
			// 3 goes into the reserved slot.
			Int32 iCurByteNum1 = destBuf.getUsedSize() - iBegPos1;
			// This overload writes at the saved position iBigLenPos1 rather than at the end,
			// patching the reserved 4 bytes.
			iRet = destBuf.writeUInt32( (UInt32)(iCurByteNum1), iBigLenPos1 );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			
			Int32 iBigLenPos2 = destBuf.getUsedSize();
			iRet = destBuf.reserve( 4 );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			
			Int32 iBegPos2 = destBuf.getUsedSize();
			
			
			Int32 iArrayLen2 = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen( szContent );
			if( iArrayLen2 >= 512) return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			iRet = destBuf.writeCString(szContent, iArrayLen2 );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			iRet = destBuf.writeUInt8(0 );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			Int32 iCurByteNum2 = destBuf.getUsedSize() - iBegPos2;
			iRet = destBuf.writeUInt32( (UInt32)(iCurByteNum2), iBigLenPos2 );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			

			return iRet;
		}
		
		
		public TdrError.ErrorType unpack(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size );
			TdrError.ErrorType iRet = unpack( ref srcBuf, cutVer );
			// usedSize is set even when unpacking fails, so it shows how far the read got.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
			if( cutVer == 0 || CURRVERSION < cutVer ) cutVer = CURRVERSION;
			if( BASEVERSION > cutVer ) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			iRet = srcBuf.readInt32(ref iID );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			
			UInt32 iBigLen1 = 0;
			iRet = srcBuf.readUInt32( ref iBigLen1);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			// The declared length must fit in what is left of the buffer before any string bytes
			// are read.
			if( (int)iBigLen1 > srcBuf.getLeftSize() ) return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			Int32 iUnpackSize1 = 0;
			// The array is replaced only when it is too small; a length above 64 is refused
			// instead of allocating.
			if( (int)iBigLen1 > szTitle.GetLength(0) )
			{
				if( (int)iBigLen1 <= LENGTH_szTitle )
				{
					szTitle = new byte[iBigLen1];
				}
				else return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			// A zero length cannot hold even the terminator, so it is rejected before indexing
			// iBigLen1-1.
			if( iBigLen1 < 1) return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			iRet = srcBuf.readCString(ref szTitle, (int)iBigLen1 );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			// The last declared byte must be the terminator, and cstrlen+1 must equal the length,
			// so there are no embedded zeros: "H\0i\0" with length 4 gives cstrlen 1, 1+1=2, not
			// 4, and fails.
			if( szTitle[iBigLen1-1] != 0 ) return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			iUnpackSize1 = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen( szTitle ) + 1;
			if(iBigLen1 != iUnpackSize1) return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			
			UInt32 iBigLen2 = 0;
			iRet = srcBuf.readUInt32( ref iBigLen2);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			if( (int)iBigLen2 > srcBuf.getLeftSize() ) return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			Int32 iUnpackSize2 = 0;
			if( (int)iBigLen2 > szContent.GetLength(0) )
			{
				if( (int)iBigLen2 <= LENGTH_szContent )
				{
					szContent = new byte[iBigLen2];
				}
				else return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			if( iBigLen2 < 1) return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			iRet = srcBuf.readCString(ref szContent, (int)iBigLen2 );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			if( szContent[iBigLen2-1] != 0 ) return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			iUnpackSize2 = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen( szContent ) + 1;
			if(iBigLen2 != iUnpackSize2) return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			

			return iRet;
		}
		
		
		public TdrError.ErrorType load(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size );
			TdrError.ErrorType iRet = load( ref srcBuf, cutVer );
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType load( ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			// Called before any read; it turns off endian handling on srcBuf for this and any
			// later reads through it.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
			if( cutVer == 0 || CURRVERSION < cutVer ) cutVer = CURRVERSION;
			if( BASEVERSION > cutVer ) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			iRet = srcBuf.readInt32(ref iID );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			
			// load asks for the full 64 bytes whatever the string length, unlike unpack, which
			// reads only the prefixed length.
			int iArrayCount1 = 64;
			if( szTitle.GetLength(0) < iArrayCount1 )  
			{
				szTitle = new byte[LENGTH_szTitle];
			}
			iRet = srcBuf.readCString(ref szTitle, iArrayCount1 );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			
			int iArrayCount2 = 512;
			if( szContent.GetLength(0) < iArrayCount2 )  
			{
				szContent = new byte[LENGTH_szContent];
			}
			iRet = srcBuf.readCString(ref szContent, iArrayCount2 );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			
		
			return iRet;
		}

		public TdrError.ErrorType visualize(ref String buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize( ref destBuf, indent, separator );
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			

			// Each field is printed with its bracketed name; indent and separator are passed
			// through unchanged.
			iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iID]", "{0:d}", iID );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			
			iRet = TdrBufUtil.printString( ref destBuf, indent, separator, "[szTitle]", szTitle);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			
			iRet = TdrBufUtil.printString( ref destBuf, indent, separator, "[szContent]", szContent);
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, Int32 size, ref UInt32 sizeInfo)
		{
			if( buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		
			
			TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size );
			return getSizeInfo( srcBuf, ref sizeInfo );
		}

		public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref UInt32 sizeInfo )
		{
			// No size-info field is defined for this type, so this always returns
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
			
		}


		#endregion
	}
}
