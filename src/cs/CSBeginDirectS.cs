/*
 * Serializes a four-field record and formats it as text: an unsigned 32-bit dwPassID, signed
 * 32-bit iScore and iLayer, and a signed 16-bit nReviveNum. The array overloads of pack, unpack
 * and load check the byte array and its size, wrap it in a TdrWriteBuf or TdrReadBuf, and hand off
 * to the buffer overloads. Those overloads clamp cutVer into BASEVERSION..CURRVERSION, then write
 * or read the fields in declaration order, returning the first error. load reads like unpack after
 * calling disableEndian on the buffer. getSizeInfo provides no size data.
 */
using System;
using tsf4g_tdr_csharp;
namespace cs
{
public class CSBeginDirectS: tsf4g_csharp_interface, IPackable, IUnpackable
{
	public static readonly UInt32 BASEVERSION = 1;
	public static readonly UInt32 CURRVERSION = 1;
	public UInt32 dwPassID;
	public Int32 iScore;
	public Int32 iLayer;
	public Int16 nReviveNum;

	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	/// <summary>
	/// Validation rejects a null array, a zero-length array, or a size beyond the array length.
	/// buffer and usedSize are replaced only if the inner pack returns TDR_NO_ERROR.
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

	/// <summary>
	/// Writes 4 + 4 + 4 + 2 = 14 bytes in the order dwPassID, iScore, iLayer, nReviveNum. The read
	/// paths depend on this exact sequence, so a field added or moved here has to be added or moved
	/// identically in unpack, load and visualize.
	/// </summary>
	public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, UInt32 cutVer)
	{
		TdrError.ErrorType terror = TdrError.ErrorType.TDR_NO_ERROR;

		// For example, cutVer 0 or 3 becomes 1. Only a value still under BASEVERSION after this
		// step returns TDR_ERR_CUTVER_TOO_SMALL.
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		terror = destBuf.writeUInt32(dwPassID);
		if( terror != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terror;
		}

		terror = destBuf.writeInt32(iScore);
		if( terror != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terror;
		}

		terror = destBuf.writeInt32(iLayer);
		if( terror != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terror;
		}

		terror = destBuf.writeInt16(nReviveNum);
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
		// usedSize is taken from srcBuf even on error, whereas pack leaves usedSize alone when it
		// fails.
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

		// Each read overwrites its field on this object as it goes. So if iLayer fails to read,
		// dwPassID and iScore already hold the new values.
		terror = srcBuf.readUInt32(ref dwPassID);
		if( terror != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terror;
		}

		terror = srcBuf.readInt32(ref iScore);
		if( terror != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terror;
		}

		terror = srcBuf.readInt32(ref iLayer);
		if( terror != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terror;
		}

		terror = srcBuf.readInt16(ref nReviveNum);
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

		// This runs ahead of the version check, so disableEndian has been called on srcBuf even
		// when load returns early.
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

		terror = srcBuf.readUInt32(ref dwPassID);
		if( terror != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terror;
		}

		terror = srcBuf.readInt32(ref iScore);
		if( terror != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terror;
		}

		terror = srcBuf.readInt32(ref iLayer);
		if( terror != TdrError.ErrorType.TDR_NO_ERROR )
		{
			return terror;
		}

		terror = srcBuf.readInt16(ref nReviveNum);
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

    		// Every field, including the unsigned dwPassID, is printed in decimal with {0:d}. The
    		// first failing print ends the method, and the text built so far stays in destBuf.
    		terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwPassID]", "{0:d}", dwPassID);
    		if(terror != TdrError.ErrorType.TDR_NO_ERROR)
    		{
      			return terror;
    		}

    		terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iScore]", "{0:d}", iScore);
    		if(terror != TdrError.ErrorType.TDR_NO_ERROR)
    		{
      			return terror;
    		}

    		terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLayer]", "{0:d}", iLayer);
    		if(terror != TdrError.ErrorType.TDR_NO_ERROR)
    		{
      			return terror;
    		}

    		terror = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nReviveNum]", "{0:d}", nReviveNum);
    		if(terror != TdrError.ErrorType.TDR_NO_ERROR)
    		{
      			return terror;
    		}

    		return terror;
  	}

	public TdrError.ErrorType getSizeInfo( byte[] buffer, int size, ref UInt32 sizeInfo)
	{
		// Any buffer that passes this check ends in TDR_ERR_HAVE_NOT_SET_SIZEINFO from the inner
		// overload, which ignores srcBuf and never sets sizeInfo.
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
