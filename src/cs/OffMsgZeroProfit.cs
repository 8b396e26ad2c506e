/*
 * Serializes a record made of an operation byte, a signed 32-bit value and a zero-terminated tip
 * of at most 179 bytes, in two layouts. pack and unpack use a layout where the tip follows a
 * four-byte length, which pack backfills once the string is written. load reads a stored layout
 * after calling disableEndian, with the tip as a fixed 180-byte block and no length. Each
 * byte-array overload wraps the caller's array in a buffer object and delegates to the buffer
 * overload, which normalizes the version first.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
public class OffMsgZeroProfit : tsf4g_csharp_interface, IPackable, IUnpackable
{
	public byte bOp;
	public Int32 iValue;
	/// <summary>
	/// Zero-terminated tip bytes, allocated at LENGTH_szTip; unpack and load only enlarge this
	/// array, never shrink it.
	/// </summary>
	public byte[] szTip;

	public OffMsgZeroProfit ()
	{
		szTip = new byte[180];
	}

	public static readonly UInt32 BASEVERSION = 1;
	public static readonly UInt32 CURRVERSION = 1;

	public static readonly UInt32 LENGTH_szTip = 180;

	public TdrError.ErrorType construct()
	{
return TdrError.ErrorType.TDR_NO_ERROR;
	}

	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if (buffer == null || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType ret = pack(ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR == ret)
		{
		    // The buffer reference and usedSize change only on success; after a failure both keep
		    // the caller's values.
		    buffer = destBuf.getBeginPtr();
		    usedSize = destBuf.getUsedSize();
		}

		return ret;
	}

	public TdrError.ErrorType pack (ref TdrWriteBuf destBuf, UInt32 cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		// With both versions at 1, a cutVer of 0 or above 1 becomes 1, so every accepted call
		// encodes version 1.
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
		    cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = destBuf.writeUInt8(bOp);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = destBuf.writeInt32(iValue);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		// The length goes before the tip, but it is only known after the tip is written, so its
		// four bytes are reserved here and filled in later at this offset.
		int iCurUsedSize0 = destBuf.getUsedSize();
		ret = destBuf.reserve(4);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		int szTip_used_size = destBuf.getUsedSize();
		int szTip_len = TdrTypeUtil.cstrlen(szTip);
		// The text must leave room for its terminator, so at most 179 bytes fit in the 180-byte
		// field.
		if (szTip_len >= LENGTH_szTip)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}
		ret = destBuf.writeCString(szTip, szTip_len);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = destBuf.writeUInt8(0);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		
		// Counts the text plus the zero byte written above: for the tip "abc" this is 3 + 1 = 4,
		// stored in the reserved slot, and the whole record takes 1 + 4 + 4 + 4 = 13 bytes.
		int iDataSize0 = destBuf.getUsedSize() - szTip_used_size;
		ret = destBuf.writeUInt32((UInt32)iDataSize0, iCurUsedSize0);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		return ret;
	}


	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if (buffer == null || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);

		// usedSize is set even when unpack fails, reporting how many bytes were consumed.
		usedSize = srcBuf.getUsedSize();

		return ret;
	}

	public TdrError.ErrorType unpack (ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
		{
		    cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readUInt8(ref bOp);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = srcBuf.readInt32(ref iValue);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		UInt32 iDataLen0=0;
		ret = srcBuf.readUInt32(ref iDataLen0);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		// A length longer than the unread bytes is rejected before any allocation.
		if (iDataLen0 > srcBuf.getLeftSize())
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
		}
		// The array grows to the length when it is too small, up to 180 bytes; a shorter tip read
		// into the default 180-byte array leaves the bytes past its end as they were.
		if (iDataLen0 > szTip.GetLength(0))
		{
			if (iDataLen0 <= LENGTH_szTip)
			{
		        szTip = new byte[iDataLen0];
			}
			else
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
		}
		// A length of zero is rejected, since even an empty tip carries its terminator.
		if (1 > iDataLen0)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}
		ret = srcBuf.readCString(ref szTip,(int)iDataLen0);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret) 
		{
			return ret;
		}
		// Together these checks demand exactly one terminator, at the end: for length 4 with bytes
		// a, b, 0, 0 the last byte passes, but text length 2 plus 1 gives 3, not 4, so the record
		// is rejected.
		if (szTip[iDataLen0-1] != 0) 
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		int iConLen0 = TdrTypeUtil.cstrlen(szTip)+1;
		if (iDataLen0 != iConLen0) 
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
		}
		return ret;
	}

	// this interface load data from db
	public TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if (buffer == null || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType ret = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();

		return ret;
	}

	public TdrError.ErrorType load (ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		srcBuf.disableEndian();
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
		    cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readUInt8(ref bOp);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = srcBuf.readInt32(ref iValue);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

    
		// The stored layout has no length prefix and the tip always fills 180 bytes, so one stored
		// record is 1 + 4 + 180 = 185 bytes.
		int iDataLen0 = (int)LENGTH_szTip;
		if (szTip.GetLength(0) < iDataLen0)
		{
		    szTip = new byte[LENGTH_szTip];
		}
		ret = srcBuf.readCString(ref szTip, iDataLen0);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		return ret;
	}



	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
	    TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
	    buffer = destBuf.getVisualBuf();

	    return ret;
	}

	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		// bOp prints as two hex digits, iValue in decimal and szTip as a string.
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bOp]", "0x{0:x2}", bOp);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		    return ret;

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iValue]", "{0:d}", iValue);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		    return ret;

		ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szTip]", szTip);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		    return ret;

	    return ret;
	}

	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
	{
		if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(srcBuf, ref sizeInfo);
	}

	public TdrError.ErrorType getSizeInfo (TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	{
		// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
