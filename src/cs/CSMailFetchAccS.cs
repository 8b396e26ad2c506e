/*
 * Serializes a three-field record: a signed byte operation code, a short mail index and an
 * unsigned 32-bit time value, written and read in that order. The byte[] overloads validate the
 * array, wrap it in a TDR buffer and delegate to the buffer overloads. Those normalize cutVer,
 * handle the fields one by one and return at the first error. unpack and load fill the fields of
 * this instance in place; load differs only by calling disableEndian on the source first.
 * visualize prints the operation code in hex and the other two fields in decimal.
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
	public class CSMailFetchAccS:tsf4g_csharp_interface,IPackable,IUnpackable
	{
		public CSMailFetchAccS()
		{
		}
		public readonly static uint BASEVERSION = 1;
		/// <summary>
		/// With both versions at 1, a cutVer of 0 or anything above 1 becomes 1 in every method
		/// below.
		/// </summary>
		public readonly static uint CURRVERSION = 1;
		/// <summary>
		/// There are no nested members to build, so construct leaves all three fields as they are
		/// and always reports success.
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
			// The caller's buffer and usedSize are replaced only when all three fields were
			// written.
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
			
			// unpack and load read in this same order, so any reordering must be made in all three
			// methods together.
			iRet = destBuf.writeInt8(chOperation);
			if(iRet != ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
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
			// usedSize reflects the read buffer even when unpack failed partway through.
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
			
			// Returns at the first failing read, so a short buffer can leave chOperation updated
			// while the later fields keep their old values.
			iRet = srcBuf.readInt8(ref chOperation);
			if(iRet != ErrorType.TDR_NO_ERROR)
			{
				return iRet;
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
		       // Apart from this disableEndian call on srcBuf, the read sequence is the same as in
		       // unpack.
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
			
			iRet = srcBuf.readInt8(ref chOperation);
			if(iRet != ErrorType.TDR_NO_ERROR)
			{
				return iRet;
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
			// Printed with the pattern 0x{0:x2}, so a value of 5 shows as 0x05; the other two
			// fields print in decimal.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, 
								separator, "[chOperation]", "0x{0:x2}", chOperation);
			if (ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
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
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
		/// </summary>
		public ErrorType getSizeInfo( TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		/// <summary>
		/// A signed byte, so the operation code ranges from -128 to 127.
		/// </summary>
		public sbyte chOperation;
		public short nMailIndex;
		public uint dwReadTime;
		}
}
