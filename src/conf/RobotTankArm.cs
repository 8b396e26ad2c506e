/*
 * Holds one small record, an ID plus a rank and a level byte, and converts it to and from a TDR
 * byte buffer or text. The byte-array overloads of pack, unpack and load validate the buffer, wrap
 * it and call the buffer overloads. Those overloads normalise cutVer and then handle iID, chRank
 * and chLevel in that order. There are no nested records or arrays, so the constructor has nothing
 * to allocate.
 */
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;
namespace conf
{
/**
 * 坦克炮信息
**/
public class RobotTankArm : tsf4g_csharp_interface, IPackable, IUnpackable
{
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	public int iID;	//ID
	/// <summary>
	/// chRank and chLevel are signed bytes, written with writeInt8 and read with readInt8 right
	/// after iID. Switching either to a wider call changes the layout that unpack and load expect.
	/// </summary>
	public sbyte chRank;	//飞升阶段
	public sbyte chLevel;	//飞升等级
	public RobotTankArm()
	{
	}
	public ErrorType construct()
	{
		return ErrorType.TDR_NO_ERROR;
	}
	public ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		
		ErrorType tRet = pack(ref destBuf, cutVer);
		
		if (ErrorType.TDR_NO_ERROR == tRet)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}

		return tRet;
	}
	/// <summary>
	/// Writes iID, chRank and chLevel back to back; the first failing write returns its code and
	/// the later fields are not written. A cutVer of 0 or above 1 is treated as 1.
	/// </summary>
	public ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		ErrorType tRet = ErrorType.TDR_NO_ERROR;
		
		if ( 0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		} 
		
		// Compatible to all history version! 
		if (BASEVERSION > cutVer)
		{
			return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		} 
		
		// Pack member: 'iID'
		tRet = destBuf.writeInt32 (iID);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		// Pack member: 'chRank'
		tRet = destBuf.writeInt8 (chRank);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		// Pack member: 'chLevel'
		tRet = destBuf.writeInt8 (chLevel);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		
		return tRet;
	}
	public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		
		ErrorType tRet = unpack(ref srcBuf, cutVer);
		
		// usedSize is set whether or not unpack succeeds, unlike pack, which updates its refs only
		// on success.
		usedSize = srcBuf.getUsedSize();

		return tRet;
	}
	public ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		ErrorType tRet = ErrorType.TDR_NO_ERROR;
		
		if ( 0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		} 
		
		// Compatible to all history version! 
		if (BASEVERSION > cutVer)
		{
			return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		} 
		
		// Unpack member: 'iID'
		tRet = srcBuf.readInt32 (ref iID);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		// Unpack member: 'chRank'
		tRet = srcBuf.readInt8 (ref chRank);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		// Unpack member: 'chLevel'
		tRet = srcBuf.readInt8 (ref chLevel);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		return tRet;
	}
	public ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		ErrorType tRet = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();

	    return tRet;
	}
	public ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// load matches unpack field for field but first calls disableEndian on srcBuf; any change
		// to the field order must be made in pack, unpack and load together.
		srcBuf.disableEndian();
		ErrorType tRet = ErrorType.TDR_NO_ERROR;

		if ( 0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		} 
		
		// Compatible to all history version! 
		if (BASEVERSION > cutVer)
		{
			return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		} 
		
		// Unpack member: 'iID'
		tRet = srcBuf.readInt32 (ref iID);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		// Unpack member: 'chRank'
		tRet = srcBuf.readInt8 (ref chRank);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		// Unpack member: 'chLevel'
		tRet = srcBuf.readInt8 (ref chLevel);
		
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
			return tRet;
		}

		return tRet;
	}
	public ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();
		
		ErrorType tRet = visualize(ref destBuf, indent, separator);
		
		buffer = destBuf.getVisualBuf();

		return tRet;
	}
	/// <summary>
	/// iID prints in decimal, while chRank and chLevel use the format 0x{0:x2}, two hex digits
	/// after 0x, so a rank of 10 shows as 0x0a. Any failing print stops the output there.
	/// </summary>
	public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		ErrorType tRet = ErrorType.TDR_NO_ERROR;
		
		// Loop Visual member: 'iID'
		tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
		    return tRet;   
        }
		
		// Loop Visual member: 'chRank'
		tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chRank]", "0x{0:x2}", chRank);
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
		    return tRet;   
        }
		
		// Loop Visual member: 'chLevel'
		tRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chLevel]", "0x{0:x2}", chLevel);
		if (ErrorType.TDR_NO_ERROR != tRet)
		{
		    return tRet;   
        }
		return tRet;
	}
	public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo (srcBuf, ref sizeInfo);
	}
	/// <summary>
	/// Both getSizeInfo overloads end here and always report TDR_ERR_HAVE_NOT_SET_SIZEINFO, leaving
	/// sizeInfo unchanged.
	/// </summary>
	public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
