/*
 * Encodes and decodes a single signed byte, chContinusAwardIndex, as the body that CSSignInReq
 * uses for selector 3. The pack, unpack and load array overloads validate the array, wrap it in a
 * read or write buffer capped at size bytes, and delegate to the buffer overload. That overload
 * clamps cutVer to the current version and moves the one byte. visualize renders the byte in hex,
 * and getSizeInfo reports that no size field exists.
 */
using tsf4g_tdr_csharp;
namespace cs
{
	public class CSSignInGetContinusAwardC : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Signed byte, so the value ranges from -128 to 127 on the wire.
		/// </summary>
		public sbyte chContinusAwardIndex;
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Performs no reset, so an existing index survives a call to construct.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
		/// <summary>
		/// buffer and usedSize change only when packing succeeds, and the result is one byte for
		/// this field.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf;
			destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if(iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer)
		{
			// Both version constants are 1, so after this step cutVer is 1 whatever non-zero or
			// zero value was passed.
			if(0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			ret = destBuf.writeInt8(this.chContinusAwardIndex);
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
			return ret;
		}
		
		/// <summary>
		/// Sets usedSize from the read buffer even when the read fails.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf;
			srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;                 
		}
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			if(0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			// Overwrites chContinusAwardIndex in place, on the instance that CSSignInReq.select
			// created or reused.
			ret = srcBuf.readInt8(ref this.chContinusAwardIndex);
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
			return ret;
		}
		
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf;
			srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;                 
		}
		/// <summary>
		/// Calls disableEndian on srcBuf before the version checks. Because the payload is one
		/// byte, the value read matches unpack.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf,uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			if(0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			ret = srcBuf.readInt8(ref this.chContinusAwardIndex);
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
			return ret;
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
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// Prints the index as two hex digits, for example 12 as 0x0c.
			ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chContinusAwardIndex]","0x{0:x2}",this.chContinusAwardIndex);
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
			return ret;
		}
		
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf;
			srcBuf = new TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);                 
		}
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without writing sizeInfo, because no size
		/// field is defined.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
