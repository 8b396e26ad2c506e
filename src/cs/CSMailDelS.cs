/*
 * Serializes a two-field record to and from TDR buffers: a short mail index, then an unsigned
 * 32-bit time value. Each byte[] overload checks the array, wraps it in a TdrWriteBuf or
 * TdrReadBuf and delegates to the buffer overload. That overload normalizes cutVer and then
 * handles the fields in a fixed order. pack, unpack and load must keep that order in step, since
 * nothing in the stream marks which field is which. visualize prints each field as a labelled
 * decimal line.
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
	public class CSMailDelS:tsf4g_csharp_interface,IPackable,IUnpackable
	{
		public CSMailDelS()
		{
		}
		public readonly static uint BASEVERSION = 1;
		/// <summary>
		/// Because CURRVERSION equals BASEVERSION, every cutVer ends up as 1: both 0 and anything
		/// above 1 are replaced by 1.
		/// </summary>
		public readonly static uint CURRVERSION = 1;
		/// <summary>
		/// There are no nested objects or defaults to set, so construct leaves both fields as they
		/// are and always succeeds.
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
			// The caller's buffer and usedSize change only when both fields were written.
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
			
			// Returns at the first failing write, so dwReadTime is not attempted if nMailIndex
			// could not be written.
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
			// usedSize is copied from the read buffer even when unpack returned an error.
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
			
			// Reads must follow the same order as pack: index first, then time.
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
		       // Differs from unpack only by calling disableEndian on srcBuf before any field is
		       // read.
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
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, 
								separator, "[nMailIndex]", "{0:d}", nMailIndex);
			if (ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// A failure while printing nMailIndex returns early, so this second line is skipped.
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
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO and never sets sizeInfo. The byte[] overload adds only the
		/// array check before reaching here.
		/// </summary>
		public ErrorType getSizeInfo( TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		/// <summary>
		/// Both fields are carried exactly as given; no range or consistency check is applied to
		/// them anywhere in this class.
		/// </summary>
		public short nMailIndex;
		public uint dwReadTime;
		}
}
