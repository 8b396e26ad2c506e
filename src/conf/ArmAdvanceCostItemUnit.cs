/*
 * Serializes a pair of values, an item ID and a 16-bit cost, to and from TDR buffers, and can
 * print them as text. Each byte-array overload checks the array, wraps it in a TdrWriteBuf or
 * TdrReadBuf, and hands off to the buffer overload that does the field work, so a larger record
 * can nest this one by passing its own buffer object. pack, unpack and load clamp the requested
 * version the same way and handle the two fields in the same order, iItemID then wItemCost. load
 * differs from unpack only by calling disableEndian on the source first.
 */
using tsf4g_tdr_csharp;
namespace conf
{
public class ArmAdvanceCostItemUnit : tsf4g_csharp_interface, IPackable, IUnpackable
{
	/// <summary>
	/// Both version bounds are 1, so after clamping in pack, unpack and load every accepted cutVer
	/// ends up as 1.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// Rejects a null or empty array and a size larger than the array; size is handed to
		// TdrWriteBuf as the usable length.
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
		    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrWriteBuf hostWriteBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType terrno = pack(ref hostWriteBuf, cutVer);
		if (terrno == TdrError.ErrorType.TDR_NO_ERROR)
		{
		    // buffer and usedSize are only updated on success, so after a failed write the
		    // caller's values are left as they were.
		    buffer = hostWriteBuf.getBeginPtr();
		    usedSize = hostWriteBuf.getUsedSize();
		}

		return terrno;
	}

	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

		// A cutVer of 0 or one above CURRVERSION means the current version, so both 0 and 5 become
		// 1.
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// Field order is the wire layout, a 32-bit item ID followed by a 16-bit cost, and unpack
		// and load must read in the same order.
		terrno = destBuf.writeInt32( iItemID );
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
		{
		    return terrno;
		}
		terrno = destBuf.writeUInt16( wItemCost );
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
		{
		    return terrno;
		}

		return terrno;
	}

	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
		    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf hostReadBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType terrno = unpack(ref hostReadBuf, cutVer);
		// usedSize is set even when unpacking fails, reporting how far the read got.
		usedSize = hostReadBuf.getUsedSize();

		return terrno;
	}

	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		terrno = srcBuf.readInt32( ref iItemID );
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
		{
		    return terrno;
		}
		terrno = srcBuf.readUInt16( ref wItemCost );
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
		{
		    return terrno;
		}

		return terrno;
	}

	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
		    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf hostReadBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType terrno = load(ref hostReadBuf, cutVer);
		usedSize = hostReadBuf.getUsedSize();

		return terrno;
	}

	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// This call is the only step that sets load apart from unpack; the version check and field
		// reads that follow are the same.
		srcBuf.disableEndian();
		TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		terrno = srcBuf.readInt32( ref iItemID );
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
		{
		    return terrno;
		}
		terrno = srcBuf.readUInt16( ref wItemCost );
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
		{
		    return terrno;
		}

		return terrno;
	}

	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf hostVisualBuf = new TdrVisualBuf();
		TdrError.ErrorType terrno = visualize(ref hostVisualBuf, indent, separator);
		buffer = hostVisualBuf.getVisualBuf();

		return terrno;
	}
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

		// Each field is printed under its bracketed name in decimal format, and the first failure
		// stops printing and is returned.
		terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemID]", "{0:d}", iItemID);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR) 
		{
			return terrno;
		}

		terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wItemCost]", "{0:d}", wItemCost);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR) 
		{
			return terrno;
		}

		return terrno;
	}
	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
		    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(hostBuf, ref sizeInfo);
	}

	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		// No size field is defined for this record, so this overload always reports
		// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched; the byte-array overload
		// only adds buffer checks before reaching it.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

	/// <summary>
	/// These public fields are the whole state; pack reads them, and unpack and load overwrite them
	/// in place.
	/// </summary>
	public int iItemID;
	public ushort wItemCost;
} // class ArmAdvanceCostItemUnit

} // namespace conf
