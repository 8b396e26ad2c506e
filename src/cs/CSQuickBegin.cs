/*
 * Serializes a single signed byte, chPoint, to and from TDR buffers, and prints it as hex text.
 * The array overloads validate the byte array and size, wrap it in a TdrWriteBuf or TdrReadBuf,
 * and call the buffer overloads. Those overloads clamp cutVer and then write or read chPoint with
 * the signed 8-bit methods. load matches unpack, except that it calls disableEndian on the read
 * buffer first. getSizeInfo reports that no size information is set.
 */
using System;
using tsf4g_tdr_csharp;
namespace cs
{
public class CSQuickBegin: tsf4g_csharp_interface, IPackable, IUnpackable
{
	public static readonly UInt32 BASEVERSION = 1;
	public static readonly UInt32 CURRVERSION = 1;
	/// <summary>
	/// Signed, so it is packed with writeInt8 and read with readInt8. Changing its type to byte
	/// would require switching to the UInt8 calls in pack, unpack and load together.
	/// </summary>
	public SByte chPoint;

	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	/// <summary>
	/// buffer and usedSize are assigned only on success, so a failed pack leaves both as the caller
	/// passed them.
	/// </summary>
	public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf destBuf = new TdrWriteBuf( ref buffer, size);
		TdrError.ErrorType terror = pack( ref destBuf, cutVer);
		if(terror == TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}

		return terror;
	}

	public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, UInt32 cutVer)
	{
		TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;

		// Both version constants are 1, so 0 and any value above 1 clamp to 1 before the
		// BASEVERSION check.
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// One byte is written here, and unpack and load each expect exactly that one byte back, in
		// the same position.
		terror = destBuf.writeInt8(chPoint);
		if( terror != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terror;
		}


		return terror;
	}

	public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
		TdrError.ErrorType terror = unpack( ref srcBuf, cutVer);
		// Assigned whether or not the read succeeded, unlike the pack overload, which writes
		// usedSize only on success.
		usedSize = srcBuf.getUsedSize();

		return terror;
	}

	public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		terror = srcBuf.readInt8(ref chPoint);
		if( terror != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terror;
		}


		return terror;
	}

	public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
		TdrError.ErrorType terror = load( ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();

		return terror;
	}

	public TdrError.ErrorType load( ref TdrReadBuf srcBuf, UInt32 cutVer)
	{

		// This comes before the cutVer check, so it is called on srcBuf even when load then
		// returns an error.
		srcBuf.disableEndian();

		TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer =  CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		terror = srcBuf.readInt8(ref chPoint);
		if( terror != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terror;
		}


		return terror;
	}

  	public TdrError.ErrorType visualize(ref string  buffer, int indent, char  separator)
  	{
    		TdrVisualBuf visualBuf = new TdrVisualBuf();
    		TdrError.ErrorType terror = visualize(ref visualBuf, indent, separator);
    		buffer = visualBuf.getVisualBuf();
    		return terror;
  	}

  	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char  separator)
  	{
    		TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;

    		// The format string gives 0x followed by two lowercase hex digits. A failure here is
    		// returned directly, with nothing else printed.
    		terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPoint]", "0x{0:x2}", chPoint);
    		if(terror != TdrError.ErrorType.TDR_NO_ERROR)
    		{
      			return terror;
    		}

    		return terror;
  	}

	public TdrError.ErrorType getSizeInfo( byte[] buffer, int size, ref UInt32 sizeInfo)
	{
		// A buffer passing this check still gets TDR_ERR_HAVE_NOT_SET_SIZEINFO, because the inner
		// overload never reads srcBuf or sets sizeInfo.
		if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
		return getSizeInfo( srcBuf, ref sizeInfo);
	}

	public TdrError.ErrorType getSizeInfo(  TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
