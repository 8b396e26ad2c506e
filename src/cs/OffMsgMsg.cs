/*
 * Holds one text message of at most 511 bytes plus a terminating zero in a 512-byte array, and
 * converts it to and from TDR buffers and readable text. pack writes a 4-byte length followed by
 * the string bytes and a zero, filling in the length only after the string is written. unpack
 * reads that length, checks it against the remaining input and the 512-byte limit, then checks
 * that the string ends exactly where the length says. load instead reads a fixed 512 bytes with no
 * length prefix and with the reader's endian handling off.
 */
namespace cs {
using System;
using tsf4g_tdr_csharp;

public class OffMsgMsg : tsf4g_csharp_interface,IPackable,IUnpackable
{
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;


	/// <summary>
	/// Capacity of szMsg including the terminating zero. pack, unpack and load all measure against
	/// it.
	/// </summary>
	public static readonly uint LENGTH_szMsg = 512;
	public byte[] szMsg;

	public OffMsgMsg()
	{
	 // Starts at full capacity, so load only replaces the array if the field was set to a shorter
	 // one.
	 szMsg  = new byte[512];
	}

	public  TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	public  TdrError.ErrorType pack( 	ref byte[] buffer,	int size,	ref int usedSize,	uint cutVer=0)
	{
		if (buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) 
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER ;

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

		TdrError.ErrorType terr = pack(ref destBuf, cutVer);

		if (terr == TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}

		return terr;
	}
	
	public  TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer = 0 )
	{
		TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;
		if ((0 == cutVer) || (cutVer> CURRVERSION))
			cutVer = CURRVERSION;

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// Remembers where the 4-byte length goes and reserves it now, because the length is only
		// known after the string is written.
		int lenOffsetSzMsg = destBuf.getUsedSize();
		terr = destBuf.reserve(4);
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terr;
		}


		int countOffsetSzMsg = destBuf.getUsedSize();
		int countSzMsg = TdrTypeUtil.cstrlen( szMsg);
		// A string of 512 or more bytes would leave no room for the terminator within the 512-byte
		// limit.
		if (countSzMsg >= 512)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		terr = destBuf.writeCString(szMsg, countSzMsg );
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terr;
		}
		// Appends the terminating zero, which unpack requires as the last counted byte.
		terr = destBuf.writeUInt8(0);
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terr;
		}
		// The length counts the string plus the terminator, e.g. "abc" gives 3 + 1 = 4. It is
		// written back into the slot reserved at lenOffsetSzMsg.
		int lenSzMsg = destBuf.getUsedSize() - countOffsetSzMsg;
		terr = destBuf.writeUInt32((UInt32)lenSzMsg, lenOffsetSzMsg );
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terr;
		}
		return terr;
	}
	
	public  TdrError.ErrorType unpack( ref byte[] buffer,	int size,	ref int usedSize,	uint cutVer=0)
	{
		if (buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) 
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER ;

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType terr = unpack(ref srcBuf, cutVer);

		usedSize = srcBuf.getUsedSize();

		return terr;
	}

	public   TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer = 0 )
	{
		TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;
		if ((0 == cutVer) || (cutVer> CURRVERSION))
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		UInt32 szMsglen = 0;
		terr = srcBuf.readUInt32(ref szMsglen);
		if (terr != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return terr;
		}
		// The length is checked against the bytes still left before anything is read or allocated.
		if (szMsglen > srcBuf.getLeftSize()) 
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;	
		}
		// The array is only ever grown here, and never beyond 512 bytes, so a length of 600 is
		// rejected.
		if (szMsglen > szMsg.GetLength(0)) 
		{
			if (szMsglen <= LENGTH_szMsg)
			{
				szMsg  = new byte[szMsglen];
			}
			else
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;	
			}
		}
		// A length of zero cannot hold even the terminator.
		if (1 > szMsglen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;	
		}
		terr = srcBuf.readCString( ref szMsg, (int)szMsglen);
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terr;
		}

		// The last counted byte must be the terminator.
		if (szMsg[szMsglen - 1] != 0) 
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;	
		}

		// No earlier zero may appear. A length of 4 with bytes a, b, 0, 0 gives a cstrlen of 2, so
		// actual is 3 and the check fails.
		int actual = TdrTypeUtil.cstrlen(szMsg) + 1;
		if (szMsglen != actual) 
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;	
		}
		return terr;
	}

	public TdrError.ErrorType load( ref byte[] buffer,	int size,	ref int usedSize,	uint cutVer=0)
	{
		if (buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType terr = load(ref srcBuf, cutVer);

		usedSize = srcBuf.getUsedSize();

		return terr;
	}

	public  TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer = 0 )
	{
		//disable endian coding mechanism in load
		srcBuf.disableEndian();
		
		TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;
		if ((0 == cutVer) || (cutVer > CURRVERSION))
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// Always reads the full 512 bytes, whatever the string length, unlike unpack, which reads
		// only the prefixed length.
		int countSzMsg = (int)LENGTH_szMsg;
		if (szMsg.GetLength(0) < countSzMsg)
		{
			szMsg  = new byte[LENGTH_szMsg];
		}
		terr = srcBuf.readCString( ref szMsg, countSzMsg);
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terr;
		}
		
		return terr;
	}


	public  TdrError.ErrorType visualize( ref string buffer, int indent = 0, char separator = '=')
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();
		
		TdrError.ErrorType terr = visualize( ref destBuf, indent, separator);

		buffer = destBuf.getVisualBuf();

		return terr;
	}

	public  TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, 	int indent = 0,	char separator = '=')
	{
		TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;

		// Hands szMsg to printString under the label [szMsg].
		terr = TdrBufUtil.printString( ref destBuf, indent, separator, "[szMsg]", szMsg);
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{ return terr; }

		return terr;
	}

	public TdrError.ErrorType getSizeInfo( byte[] buffer,	int size,	ref uint sizeInfo)
	{
		if ( (buffer.GetLength(0) == 0) || ( size > buffer.GetLength(0)) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		
		return getSizeInfo(srcBuf, ref sizeInfo);
	}

	public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref uint sizeInfo )
	{
		// No size field is defined for this type, so sizeInfo is never written.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

}
}
