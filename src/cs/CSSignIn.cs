/*
 * Encodes and decodes a sign-in request message in the TDR binary format. CSSignInC writes or
 * reads a one-byte chOperation, then passes the same buffer to CSSignInReq with chOperation as the
 * selector. CSSignInReq acts as a union: selector 2 routes to a CSSignInAwardC, selector 3 to a
 * CSSignInGetContinusAwardC, and any other value falls back to the single byte chRes. Each level
 * normalises cutVer and returns the first non-success error code it meets. Every branch is one
 * byte, so a packed message is two bytes; for example, operation 3 with index 5 packs as 0x03
 * 0x05.
 */
using tsf4g_tdr_csharp;
namespace cs
{
	/// <summary>
	/// All three possible bodies live here at once. Only the member chosen by the selector passed
	/// to each method is packed, read or printed, and the others are left as they are.
	/// </summary>
	public class CSSignInReq
	{
		/// <summary>
		/// Fallback body, used for any selector other than 2 or 3, such as 0 or -1.
		/// </summary>
		public sbyte chRes;
		public CSSignInAwardC stSignInAward;
		public CSSignInGetContinusAwardC stContinusAward;
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Maps a selector to its branch object and creates that object on first use, so a later
		/// unpack has something to read into. It returns null for the fallback case, which the
		/// callers below take as the signal to use chRes instead.
		/// </summary>
		public tsf4g_csharp_interface select(long selector)
		{
			switch (selector)
			{
				case (long)(2):
				{
					if(null == this.stSignInAward)
					{
						this.stSignInAward = new CSSignInAwardC();
					}
					return this.stSignInAward;
				}
				case (long)(3):
				{
					if(null == this.stContinusAward)
					{
						this.stContinusAward = new CSSignInGetContinusAwardC();
					}
					return this.stContinusAward;
				}
				default:
				{
					return null;
				}
			}
		}
		/// <summary>
		/// For selector 2 or 3 this only delegates to the branch's construct, which leaves the
		/// branch's field untouched. Only the fallback path resets chRes to 0.
		/// </summary>
		public TdrError.ErrorType construct(long selector)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_csharp_interface curObj = this.select(selector);
			if(curObj != null)
			{
				return curObj.construct();
			}
			this.chRes = (sbyte)0;
			return ret;
		}
		/// <summary>
		/// Wraps the caller's array in a TdrWriteBuf limited to size bytes. buffer and usedSize are
		/// updated only when packing succeeds, so on error usedSize keeps its old value.
		/// </summary>
		public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf;
			destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(selector, ref destBuf, cutVer);
			if(iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		/// <summary>
		/// Writes exactly one byte: either the selected branch's field or chRes.
		/// </summary>
		public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf,uint cutVer)
		{
			// BASEVERSION and CURRVERSION are both 1, so a cutVer of 0 or 7 becomes 1 before the
			// BASEVERSION check.
			if(0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_csharp_interface curObj = this.select(selector);
			if(curObj != null)
			{
				return curObj.pack(ref destBuf, cutVer);
			}
			
			ret = destBuf.writeInt8(this.chRes);
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
			return ret;
		}
		
		/// <summary>
		/// Unlike pack, this sets usedSize even when unpacking fails, reporting the bytes consumed
		/// up to that point.
		/// </summary>
		public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf;
			srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;                 
		}
		/// <summary>
		/// Must be given the same selector that was used to pack, because nothing in the bytes read
		/// here identifies the branch. CSSignInC supplies it from the operation byte it reads
		/// first.
		/// </summary>
		public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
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
			tsf4g_csharp_interface curObj = this.select(selector);
			if(curObj != null)
			{
				return curObj.unpack(ref srcBuf, cutVer);
			}
			// Reached only when select returned null, meaning the selector was neither 2 nor 3.
			ret = srcBuf.readInt8(ref this.chRes);
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
			return ret;
		}
		
		public TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf;
			srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;                 
		}
		/// <summary>
		/// Reads the same layout as unpack, but first calls disableEndian on srcBuf. That call
		/// happens before the version checks, so it applies even on the early error return.
		/// </summary>
		public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf,uint cutVer)
		{
			srcBuf.disableEndian();
			if(0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_csharp_interface curObj = this.select(selector);
			if(curObj != null)
			{
				return curObj.load(ref srcBuf, cutVer);
			}
			ret = srcBuf.readInt8(ref this.chRes);
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
			return ret;
		}
		
		
		
		/// <summary>
		/// Renders into a fresh TdrVisualBuf and copies the text out even if rendering failed part
		/// way.
		/// </summary>
		public TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(selector, ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		/// <summary>
		/// Prints only the selected member. A branch prints its own field; otherwise chRes is shown
		/// in hex, for example 5 as 0x05.
		/// </summary>
		public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			tsf4g_csharp_interface curObj = this.select(selector);
			if(curObj != null)
			{
				return curObj.visualize(ref destBuf, indent, separator);
			}
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chRes]", "0x{0:x2}", this.chRes);
			
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
			return ret;
		}
	}
	
	/// <summary>
	/// Top-level message. chOperation also serves as the union selector for stData, so changing one
	/// without the other changes which body is sent or read.
	/// </summary>
	public class CSSignInC : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public sbyte chOperation;
		public CSSignInReq stData;
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// stData is created here so that pack, unpack, load and visualize can call into it without
		/// a null check. construct does not touch either field.
		/// </summary>
		public CSSignInC()
		{
			this.stData = new CSSignInReq();
		}
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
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
			if(0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			// The operation byte goes first because unpack needs it to pick the union branch
			// before reading the body.
			ret = destBuf.writeInt8(this.chOperation);
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
			// Widened from sbyte to long. For example, chOperation 2 selects the CSSignInAwardC
			// branch, and any value other than 2 or 3 selects the chRes byte.
			long selector = chOperation;
			ret = this.stData.pack(selector, ref destBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
			return ret;
		}
		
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
			
			// chOperation is overwritten before stData is read, so if reading the body fails it
			// already holds the new value.
			ret = srcBuf.readInt8(ref this.chOperation);
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
			long selector = chOperation;
			ret = this.stData.unpack(selector, ref srcBuf, cutVer);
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
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf,uint cutVer)
		{
			// disableEndian is applied here and again inside stData.load on the same buffer,
			// before any byte is read.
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
			
			ret = srcBuf.readInt8(ref this.chOperation);
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
			long selector = chOperation;
			ret = this.stData.load(selector, ref srcBuf, cutVer);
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
			ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chOperation]","0x{0:x2}",this.chOperation);
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stData]", true);
			if(TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
			long selector = chOperation;
			// A negative indent passes unchanged to the nested body. Zero or more gains one level,
			// so the body prints indented beneath the [stData] line.
			if( 0 > indent)
			{
				ret = this.stData.visualize(selector, ref destBuf, indent, separator);
			}
			else
			{
				ret = this.stData.visualize(selector, ref destBuf, indent + 1, separator);
			}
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
		/// No size field is defined for this message, so this overload always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged. The byte-array overload
		/// only adds the buffer check before calling it.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
