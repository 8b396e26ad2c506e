/*
 * Serializes one unsigned byte field, bType, to and from TDR buffers, and renders it as text. The
 * array overloads of pack, unpack and load check the byte array, wrap it in a TdrWriteBuf or
 * TdrReadBuf, and hand off to the buffer overloads. Those overloads first clamp cutVer and then
 * write or read bType. load works like unpack, except that it first calls disableEndian on the
 * read buffer. visualize builds its text in a TdrVisualBuf, and getSizeInfo reports that no size
 * information is set.
 */
using System;
using tsf4g_tdr_csharp;
namespace cs
{
public class CSBattleTimeExtendC: tsf4g_csharp_interface, IPackable, IUnpackable
{
	/// <summary>
	/// Version bounds for cutVer. Both are 1, so any cutVer passed in ends up as 1 after clamping.
	/// </summary>
	public static readonly UInt32 BASEVERSION = 1;
	public static readonly UInt32 CURRVERSION = 1;
	public byte bType;

	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	/// <summary>
	/// Rejects a null array, an empty array, or a size larger than the array. buffer and usedSize
	/// are written back only on success, so a failed pack leaves the caller's values as they were.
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

		// A cutVer of 0 or above CURRVERSION is replaced by CURRVERSION. For example, 0 becomes 1
		// and 5 becomes 1.
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// Writes exactly one byte. unpack and load must read that same single byte for the data to
		// round-trip.
		terror = destBuf.writeUInt8(bType);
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
		// usedSize is copied from srcBuf whether or not unpacking succeeded, unlike pack, which
		// writes it only on success.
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

		terror = srcBuf.readUInt8(ref bType);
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

		// disableEndian runs before the version check, so it has already been called on srcBuf
		// even when load then returns an error.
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

		terror = srcBuf.readUInt8(ref bType);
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

    		terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bType]", "0x{0:x2}", bType);
    		if(terror != TdrError.ErrorType.TDR_NO_ERROR)
    		{
      			return terror;
    		}

    		return terror;
  	}

	public TdrError.ErrorType getSizeInfo( byte[] buffer, int size, ref UInt32 sizeInfo)
	{
		// Any buffer that passes this check still ends in TDR_ERR_HAVE_NOT_SET_SIZEINFO from the
		// inner overload, which never assigns sizeInfo.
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
