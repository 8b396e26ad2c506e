/*
 * Carries two signed bytes, chStar then chRank, and converts them between objects and TDR buffers
 * as a fixed two-byte record. The byte-array entry points check the array, wrap it in a
 * TdrWriteBuf or TdrReadBuf, and delegate to the overloads that take that buffer. Those overloads
 * normalize cutVer and then process the fields in declaration order. pack, unpack and load use the
 * same layout, visualize prints the fields as text, and getSizeInfo always ends in an error code.
 */
using tsf4g_tdr_csharp;
namespace cs
{
public class TankArmAttr : tsf4g_csharp_interface,tsf4g_tdr_csharp.IPackable,tsf4g_tdr_csharp.IUnpackable
{
	public sbyte chStar;
	public sbyte chRank;
	public TankArmAttr ()
	{
	}
	/// <summary>
	/// With both versions at 1, no field depends on cutVer, so every accepted cutVer produces the
	/// same two bytes.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	}

	/// <summary>
	/// Returns TDR_ERR_INVALID_BUFFER_PARAMETER for a null or empty array, or for a size beyond its
	/// length. On success, buffer becomes the write buffer's begin pointer and usedSize holds the
	/// bytes written, 2 for this record; on failure both ref arguments stay as passed.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer ) 
	{
		if( ( buffer == null) || (buffer.GetLength(0) == 0 )|| ( size > buffer.GetLength(0)  ) )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = 	pack( ref destBuf, cutVer);
		if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType pack( ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer ) 
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		// A cutVer of 0, or anything above CURRVERSION, falls back to CURRVERSION, so 0 and 7 both
		// become 1.
		if ((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		
		// After the clamp cutVer is at least 1, so this branch fires only if BASEVERSION is raised
		// above 1.
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		
		// The first failing write returns its error at once, so a failure on chRank leaves chStar
		// already in destBuf.
		iRet = destBuf.writeInt8( chStar );
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		return iRet;
	
		
		iRet = destBuf.writeInt8( chRank );
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		return iRet;
		

		
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer ) 
	{
		if( ( buffer == null) || (buffer.GetLength(0) == 0 )|| ( size > buffer.GetLength(0)  ) )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = 	unpack( ref srcBuf, cutVer);
		// usedSize is assigned whatever iRet is, so callers must check the return value before
		// relying on it.
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType unpack( ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer ) 
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		
		iRet = srcBuf.readInt8( ref chStar );
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		return iRet;
	
		
		
		iRet = srcBuf.readInt8( ref chRank );
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		return iRet;
	
		
		
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer ) 
	{
		if( ( buffer == null) || (buffer.GetLength(0) == 0 )|| ( size > buffer.GetLength(0)  ) )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = 	load( ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType load( ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer ) 
	{
		// This call is the only difference from unpack; the version handling and field reads after
		// it are the same.
		srcBuf.disableEndian();
		
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		
		iRet = srcBuf.readInt8( ref chStar );
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		return iRet;
	
		
		
		iRet = srcBuf.readInt8( ref chRank );
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		return iRet;
	
		
		
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType visualize( ref string buffer, int indent, char separator )
	{
		tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize( ref destBuf, indent, separator) ;
		buffer = destBuf.getVisualBuf();
		return iRet;
		
	}

	/// <summary>
	/// Each field goes through printVariable with the pattern 0x{0:x2}, so chStar 10 prints as
	/// 0x0a, and the first failing print ends the method.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize( ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chStar]","0x{0:x2}", chStar);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chRank]","0x{0:x2}", chRank);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref  uint sizeInfo )
	{
		if( ( buffer.GetLength(0) == 0 )|| ( size > buffer.GetLength(0)  ) )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
		return getSizeInfo(srcBuf, ref  sizeInfo);
	}
	
	/// <summary>
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never assigns sizeInfo; the byte-array
	/// overload above can only return an earlier TDR_ERR_INVALID_BUFFER_PARAMETER instead.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref  uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
