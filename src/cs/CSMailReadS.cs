/*
 * Carries a short mail index and an unsigned 32-bit time value through the TDR pack, unpack, load
 * and visualize calls, in that field order. CSMailDataS creates and returns an instance for
 * selector 3, so that selector's calls end up here. The byte[] overloads check the array, wrap it
 * and forward to the buffer overloads. Those normalize cutVer and stop at the first failing field.
 * The layout matches CSMailDelS field for field.
 */
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;
using TdrReadBuf = tsf4g_tdr_csharp.TdrReadBuf;
using TdrWriteBuf = tsf4g_tdr_csharp.TdrWriteBuf;
using TdrVisualBuf = tsf4g_tdr_csharp.TdrVisualBuf;
using TdrBufUtil = tsf4g_tdr_csharp.TdrBufUtil;
using IPackable = tsf4g_tdr_csharp.IPackable;
using IUnpackable = tsf4g_tdr_csharp.IUnpackable;


namespace cs
{
	public class CSMailReadS:tsf4g_csharp_interface,IPackable,IUnpackable
	{
		public CSMailReadS()
		{
		}
		public readonly static uint BASEVERSION = 1;
		/// <summary>
		/// Both versions are 1, so cutVer is forced to 1: 0 or anything larger is replaced by 1.
		/// </summary>
		public readonly static uint CURRVERSION = 1;
		/// <summary>
		/// Nothing needs building or defaulting, so construct leaves the fields untouched and
		/// always succeeds.
		/// </summary>
		public ErrorType construct()
		{
			return ErrorType.TDR_NO_ERROR;
		}
		public ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			ErrorType iRet = pack(ref destBuf, cutVer);
			// The caller's buffer and usedSize change only when both writes succeeded.
			if(iRet == ErrorType.TDR_NO_ERROR)
			{
			 	buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		public ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{	
		       ErrorType iRet = ErrorType.TDR_NO_ERROR; 
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// Written index first, then time; unpack and load read in the same order.
			iRet = destBuf.writeInt16(nMailIndex);
			if(iRet != ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt32(dwReadTime);
			if(iRet != ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}
		public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			ErrorType iRet = unpack(ref srcBuf, cutVer);
			// usedSize comes from the read buffer whether or not unpack succeeded.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		public ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{	
		       ErrorType iRet = ErrorType.TDR_NO_ERROR; 
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// Returns at the first failing read, so dwReadTime keeps its old value if the index
			// could not be read.
			iRet = srcBuf.readInt16(ref nMailIndex);
			if(iRet != ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt32(ref dwReadTime);
			if(iRet != ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}		
		public ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		public ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
		       // The only step that separates load from unpack is this disableEndian call on
		       // srcBuf.
		       srcBuf.disableEndian();
		       ErrorType iRet = ErrorType.TDR_NO_ERROR; 
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt16(ref nMailIndex);
			if(iRet != ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = srcBuf.readUInt32(ref dwReadTime);
			if(iRet != ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}
		public ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, 
										      char separator)
		{
			ErrorType iRet = ErrorType.TDR_NO_ERROR;
			// Each field becomes one labelled decimal line; an error on the first line skips the
			// second.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, 
								separator, "[nMailIndex]", "{0:d}", nMailIndex);
			if (ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, 
								separator, "[dwReadTime]", "{0:d}", dwReadTime);
			if (ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}
		
		public ErrorType getSizeInfo(byte[] buffer, int size,ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		
		/// <summary>
		/// No size field is defined for this record, so this always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unset.
		/// </summary>
		public ErrorType getSizeInfo( TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		public short nMailIndex;
		public uint dwReadTime;
		}
}
