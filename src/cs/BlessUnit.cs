/*
 * Serializes one record of three fixed-width fields (a signed byte, a signed 32-bit integer and an
 * unsigned 32-bit integer) through the TDR buffer classes. Each byte-array entry point (pack,
 * unpack, load) checks the array, wraps it in a TdrWriteBuf or TdrReadBuf, and hands it to the
 * overload that takes that buffer. Composite records such as DBBless call those buffer overloads
 * directly, so several units can be chained into one stream. Fields go in declaration order, and
 * the first non-success result from the buffer stops the method.
 */
using tsf4g_tdr_csharp;

namespace cs
{
public class BlessUnit : tsf4g_csharp_interface, IPackable, IUnpackable
{
	public BlessUnit() {
	}
	/// <summary>
	/// BASEVERSION and CURRVERSION bound the accepted cutVer; because both are 1, every incoming
	/// cutVer is clamped to 1 by the methods below.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	public sbyte chType;
	public int iLootID;
	public uint dwFreeResetTime;
	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	/// <summary>
	/// The resulting array and the byte count are copied back only when packing succeeds; on
	/// failure, buffer and usedSize are left as they were.
	/// </summary>
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR == iRet) 
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return iRet;
	}

	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
		// A cutVer of 0 means the current version, and any value above CURRVERSION is lowered to
		// it, so cutVer 5 becomes 1; the too-small check below can return only if BASEVERSION
		// exceeds CURRVERSION.
		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// The wire order is chType, iLootID, dwFreeResetTime, which is 1 + 4 + 4 = 9 bytes per
		// unit; unpack and load read the fields in this same order.
		iRet = destBuf.writeInt8(chType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(iLootID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeUInt32(dwFreeResetTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		// usedSize is reported even when unpacking fails, so the caller sees how far reading got
		// before the error.
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt8(ref chType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iLootID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readUInt32(ref dwFreeResetTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// Unlike unpack, load calls disableEndian on srcBuf before reading; otherwise the field
		// order and checks match unpack.
		srcBuf.disableEndian();
	
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt8(ref chType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iLootID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readUInt32(ref dwFreeResetTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
        	
		return iRet;
	}

	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		// chType is printed as two hex digits; a negative sbyte shows its two's-complement byte,
		// so -1 prints as 0xff.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                    "[chType]" ,"0x{0:x2}", chType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;	 
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                    "[iLootID]" ,"{0:d}", iLootID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;	 
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                    "[dwFreeResetTime]" ,"{0:d}", dwFreeResetTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;	 
		}

		return iRet;
	}

	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(srcBuf, ref sizeInfo);
	}

	/// <summary>
	/// No size field is defined for this record, so this always returns
	/// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

}
}
