/*
 * Holds one 32-bit integer, iXp, and converts it to and from TDR byte buffers and to readable
 * text. Each byte-array overload checks the array and size, wraps them in a TDR read or write
 * buffer and hands off to the overload that takes that buffer. That overload settles the version
 * and moves the single field. unpack and load read the same four bytes, but load first turns off
 * the reader's endian handling.
 */
namespace cs {
using tsf4g_tdr_csharp;

public class OffMsXp : tsf4g_csharp_interface,IPackable,IUnpackable
{
	/// <summary>
	/// Oldest and newest layout versions. Every method maps cutVer into this range, and with both
	/// at 1 every mapped value is 1.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	public int	iXp;

	
	public  TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	public  TdrError.ErrorType pack( 	ref byte[] buffer,	int size,	ref int usedSize,	uint cutVer=0)
	{
		// Rejects a null or empty array, or a size larger than the array, before any byte is
		// written.
		if (buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) 
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER ;

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

		TdrError.ErrorType terr = pack(ref destBuf, cutVer);

		if (terr == TdrError.ErrorType.TDR_NO_ERROR)
		{
			// The array is passed by ref, so the caller gets back the array the write buffer ends
			// up holding. The array and usedSize are only updated on success.
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}

		return terr;
	}
	
	public  TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer = 0 )
	{
		TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;
		// A cutVer of 0 means newest, and anything above CURRVERSION is lowered to it, so 0, 1 and
		// 5 all become 1 here.
		if ((0 == cutVer) || (cutVer> CURRVERSION))
			cutVer = CURRVERSION;

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// The whole layout is this one 4-byte field.
		terr = destBuf.writeInt32(iXp);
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

		// Unlike pack, usedSize is taken from the reader even when unpacking fails.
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

		terr = srcBuf.readInt32( ref iXp);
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

		terr = srcBuf.readInt32( ref iXp);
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

		// Prints the field in decimal under the label [iXp].
		terr = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iXp]", "{0:d}", iXp );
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
		// No size field is defined for this type, so a size lookup ends in this error or in the
		// buffer error from the other overload. sizeInfo is never written.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

}
}
