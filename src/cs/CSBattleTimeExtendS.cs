/*
 * Serializes two fields, bType as one unsigned byte followed by nTimeExtendNum as a signed 16-bit
 * value, and formats them as text. The array overloads validate the byte array and delegate to the
 * TdrWriteBuf or TdrReadBuf overloads. Those overloads clamp cutVer into BASEVERSION..CURRVERSION
 * and then process the fields in declaration order, stopping at the first error. load is unpack
 * preceded by a disableEndian call on the read buffer. visualize prints each field into a
 * TdrVisualBuf, and getSizeInfo yields no size data.
 */
using System;
using tsf4g_tdr_csharp;
namespace cs
{
public class CSBattleTimeExtendS: tsf4g_csharp_interface, IPackable, IUnpackable
{
	public static readonly UInt32 BASEVERSION = 1;
	public static readonly UInt32 CURRVERSION = 1;
	public byte bType;
	/// <summary>
	/// Signed 16-bit value. visualize prints it with {0:d}, so a value of -3 appears as -3 rather
	/// than as a hex bit pattern.
	/// </summary>
	public Int16 nTimeExtendNum;

	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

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

	/// <summary>
	/// Fields go out in a fixed order, bType then nTimeExtendNum, for 3 bytes in total. unpack and
	/// load read them back in that same order, so reordering one method without the others
	/// misaligns every field after the change.
	/// </summary>
	public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, UInt32 cutVer)
	{
		TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;

		// For example, cutVer 0 or 4 becomes 1, because both version constants are 1.
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		terror = destBuf.writeUInt8(bType);
		if( terror != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terror;
		}

		// If this write fails, bType has already been written into destBuf and the error is
		// returned without undoing it. The array overload then skips updating buffer and usedSize.
		terror = destBuf.writeInt16(nTimeExtendNum);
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
		usedSize = srcBuf.getUsedSize();

		return terror;
	}

	/// <summary>
	/// If reading nTimeExtendNum fails, bType already holds the newly read value, so the object can
	/// be left half updated.
	/// </summary>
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

		terror = srcBuf.readInt16(ref nTimeExtendNum);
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

		// The only difference from unpack is that disableEndian is called on srcBuf first, ahead
		// of the cutVer check.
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

		terror = srcBuf.readInt16(ref nTimeExtendNum);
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

    		// bType prints as 0x plus two lowercase hex digits, while nTimeExtendNum uses {0:d}.
    		// Printing stops at the first field whose printVariable call fails.
    		terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bType]", "0x{0:x2}", bType);
    		if(terror != TdrError.ErrorType.TDR_NO_ERROR)
    		{
      			return terror;
    		}

    		terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTimeExtendNum]", "{0:d}", nTimeExtendNum);
    		if(terror != TdrError.ErrorType.TDR_NO_ERROR)
    		{
      			return terror;
    		}

    		return terror;
  	}

	public TdrError.ErrorType getSizeInfo( byte[] buffer, int size, ref UInt32 sizeInfo)
	{
		// Any buffer that passes this check still yields TDR_ERR_HAVE_NOT_SET_SIZEINFO from the
		// inner overload, and sizeInfo is never assigned.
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
