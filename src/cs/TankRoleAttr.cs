/*
 * Stores two signed one-byte fields, chStar and chRank, and moves them between the object and TDR
 * buffers as a two-byte record in that order. Byte-array methods validate the array, wrap it in a
 * read or write buffer, and call the overload that takes the buffer. That overload normalizes
 * cutVer and then handles the fields one by one. unpack and load read the same layout that pack
 * writes, visualize renders the fields as text, and getSizeInfo always reports an error.
 */
using tsf4g_tdr_csharp;
namespace cs
{
public class TankRoleAttr : tsf4g_csharp_interface,tsf4g_tdr_csharp.IPackable,tsf4g_tdr_csharp.IUnpackable
{
	public sbyte chStar;
	
	public sbyte chRank;
	public TankRoleAttr ()
	{
	}
	/// <summary>
	/// BASEVERSION and CURRVERSION are both 1, so the record has a single layout and cutVer never
	/// adds or drops a field.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	}

	/// <summary>
	/// A null or empty array, or a size larger than the array, is rejected before anything is
	/// written. buffer and usedSize change only when packing succeeds, and usedSize is then 2.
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
		
		// Both 0 and any value above 1 are replaced by CURRVERSION; for example, cutVer 3 packs as
		// version 1.
		if ((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		
		// cutVer cannot be 0 here after the clamp, so with BASEVERSION at 1 this return is reached
		// only if BASEVERSION is raised.
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		
		iRet = destBuf.writeInt8( chStar );
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		return iRet;
	
		
		// chRank always follows chStar; swapping these two writes would swap the bytes for every
		// reader of this record.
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
		// usedSize is set even when unpack returns an error, so the count is only meaningful after
		// a TDR_NO_ERROR result.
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
		// Apart from this call on the source buffer, load performs exactly the same steps as
		// unpack.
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
	/// Prints chStar and then chRank with the 0x{0:x2} pattern, so a value of 3 appears as 0x03; a
	/// failing print returns immediately with its code.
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

	/// <summary>
	/// Reports TDR_ERR_INVALID_BUFFER_PARAMETER for an empty array or a size beyond its length.
	/// Otherwise it returns the result of the overload below, which is always
	/// TDR_ERR_HAVE_NOT_SET_SIZEINFO with sizeInfo unchanged.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref  uint sizeInfo )
	{
		if( ( buffer.GetLength(0) == 0 )|| ( size > buffer.GetLength(0)  ) )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
		return getSizeInfo(srcBuf, ref  sizeInfo);
	}
	
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref  uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
