/*
 * Encodes and decodes a single signed byte, chIsSignInByResign, as the body that CSSignInReq uses
 * for selector 2. The array overloads of pack, unpack and load check the buffer, wrap it in a
 * TdrWriteBuf or TdrReadBuf limited to size bytes, and call the buffer overload. That overload
 * normalises cutVer and then writes or reads the one byte. visualize prints the byte in hex, and
 * getSizeInfo reports that no size field is defined.
 */
using tsf4g_tdr_csharp;
namespace cs
{
	public class CSSignInAwardC : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public sbyte chIsSignInByResign;
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Leaves chIsSignInByResign unchanged, so a new instance holds 0 from default field
		/// initialisation.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
		/// <summary>
		/// On failure neither buffer nor usedSize is touched. On success usedSize comes from the
		/// write buffer, for example 1 after writing this one byte into a fresh buffer.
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
			// A cutVer of 0, or any value above CURRVERSION, is treated as CURRVERSION, so callers
			// may pass 0 to mean the newest layout.
			if(0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			ret = destBuf.writeInt8(this.chIsSignInByResign);
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
			return ret;
		}
		
		/// <summary>
		/// usedSize is written whether or not the read succeeded.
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
			
			ret = srcBuf.readInt8(ref this.chIsSignInByResign);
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
		/// Identical to unpack except that it first calls disableEndian on srcBuf. For this
		/// one-byte field the value read is the same either way.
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
			
			ret = srcBuf.readInt8(ref this.chIsSignInByResign);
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
			// The format 0x{0:x2} shows the value as two hex digits, for example 1 as 0x01.
			ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chIsSignInByResign]","0x{0:x2}",this.chIsSignInByResign);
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
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
