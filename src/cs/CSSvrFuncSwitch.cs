/*
 * Holds a short ID and a signed byte flag, and converts them to and from a byte buffer or a
 * readable text dump. Each public method that takes a raw array wraps it in a read or write buffer
 * and hands it to the overload taking that buffer. That overload clamps the version and then reads
 * or writes nFuncID before chIsOff. load follows the same path as unpack, but first calls
 * disableEndian on the source buffer. The field order in pack, unpack and load must stay
 * identical, since nothing in the stream marks which field is which.
 */
using tsf4g_tdr_csharp;

namespace cs
{
	public class CSSvrFuncSwitch : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{
		/// <summary>
		/// These are the lowest and current layout versions, and every cutVer passed in is clamped
		/// against them.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public short nFuncID;
		public sbyte chIsOff;
		public CSSvrFuncSwitch()
		{
		}
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Rejects a null or empty array, or a size larger than the array, before any buffer is
			// built.
			if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
			TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// buffer and usedSize are assigned only on success, so after a failure the
				// caller's values are untouched.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer)
		{ 
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0 or above CURRVERSION becomes CURRVERSION. With both constants at 1,
			// inputs 0, 1 and 5 all end as 1, so the BASEVERSION check below cannot fail unless
			// the constants change.
			if ((cutVer == 0)||(CSSvrFuncSwitch.CURRVERSION < cutVer))
			{
				cutVer = CSSvrFuncSwitch.CURRVERSION;
			}
			if ( CSSvrFuncSwitch.BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// If nFuncID fails to write, its error is returned at once and chIsOff is never
			// written.
			iRet = destBuf.writeInt16(this.nFuncID);
			if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(this.chIsOff);
			if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null)||(buffer.GetLength(0)==0)|| (size > buffer.GetLength(0)))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
			// usedSize is set even when unpacking fails, giving the buffer's used size at the
			// point of failure.
			usedSize = srcBuf.getUsedSize(); 
			return iRet;
		}
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer)
		{ 
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == 0)|| (CSSvrFuncSwitch.CURRVERSION < cutVer))
			{
				cutVer = CSSvrFuncSwitch.CURRVERSION;
			}
			if ( CSSvrFuncSwitch.BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Reads in the same order pack writes: nFuncID first, then chIsOff.
			iRet = srcBuf.readInt16(ref this.nFuncID);
			if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref this.chIsOff);
			if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null)||(buffer.GetLength(0)==0)|| (size > buffer.GetLength(0)))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize(); 
			return iRet;
		}
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{ 
			// This call is the only difference from unpack; the version handling and field reads
			// are the same.
			srcBuf.disableEndian(); 
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == 0)||(CSSvrFuncSwitch.CURRVERSION < cutVer))
			{
				cutVer = CSSvrFuncSwitch.CURRVERSION;
			}
			if ( CSSvrFuncSwitch.BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt16(ref this.nFuncID);
			if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref this.chIsOff);
			if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf,indent,separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{ 
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nFuncID]", "{0:d}", nFuncID);
			if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// chIsOff prints as two hex digits, so 1 shows as 0x01 and -1 as 0xff, while nFuncID
			// above prints in decimal.
			iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chIsOff]", "0x{0:x2}", chIsOff);
			if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if ((buffer.GetLength(0)==0)|| (size > buffer.GetLength(0)))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size); return this.getSizeInfo(srcBuf,ref sizeInfo);
		}
		public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref uint sizeInfo)
		{ 
			// No size field is defined for this type, so both getSizeInfo overloads end here with
			// this error and leave sizeInfo unchanged.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
