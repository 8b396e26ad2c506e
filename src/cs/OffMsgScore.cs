/*
 * Holds a score record of two one-byte fields, bOp and bType, and a 32-bit iValue, and converts it
 * to and from TDR buffers and readable text. pack, unpack and load all move the fields in the same
 * order (bOp, bType, iValue), so a change to one order must be matched in the others. Each
 * byte-array overload checks the array and size, wraps them in a read or write buffer and
 * delegates to the buffer overload. load differs from unpack only in turning off the reader's
 * endian handling first.
 */
namespace cs {
using tsf4g_tdr_csharp;

public class OffMsgScore : tsf4g_csharp_interface,IPackable,IUnpackable
{
	/// <summary>
	/// Oldest and newest layout versions. Any cutVer that is 0 or above CURRVERSION becomes 1, so
	/// with both at 1 the too-small check is never reached.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	public byte	bOp;
	public byte	bType;
	public int	iValue;

	
	public  TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	public  TdrError.ErrorType pack( 	ref byte[] buffer,	int size,	ref int usedSize,	uint cutVer=0)
	{
		// Rejects a null or empty array, or a size larger than the array, before writing.
		if (buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) 
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER ;

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

		TdrError.ErrorType terr = pack(ref destBuf, cutVer);

		// The array and usedSize are only handed back when every field was written.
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

		// Each write returns at its first failure, so later fields are not written.
		terr = destBuf.writeUInt8(bOp);
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terr;
		}

		terr = destBuf.writeUInt8(bType);
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terr;
		}

		terr = destBuf.writeInt32(iValue);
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

		// usedSize is taken from the reader even when unpacking fails, unlike pack.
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

		// Must read in the same order pack writes: bOp, then bType, then iValue.
		terr = srcBuf.readUInt8( ref bOp);
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terr;
		}

		terr = srcBuf.readUInt8( ref bType);
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terr;
		}

		terr = srcBuf.readInt32( ref iValue);
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terr;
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

		// Same order as unpack. Only the endian handling set above differs.
		terr = srcBuf.readUInt8( ref bOp);
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terr;
		}

		terr = srcBuf.readUInt8( ref bType);
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terr;
		}

		terr = srcBuf.readInt32( ref iValue);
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

		// The byte fields print as two hex digits, e.g. a bOp of 10 shows as 0x0a, while iValue
		// prints in decimal.
		terr = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[bOp]", "0x{0:x2}", bOp );
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{ return terr; }

		terr = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[bType]", "0x{0:x2}", bType );
		if( terr != TdrError.ErrorType.TDR_NO_ERROR )
		{ return terr; }

		terr = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iValue]", "{0:d}", iValue );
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
		// No size field is defined for this type, so both overloads end in an error and sizeInfo
		// is never written.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

}
}
