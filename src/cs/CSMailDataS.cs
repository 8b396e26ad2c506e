/*
 * Holds one of five alternative mail payloads, chosen by a selector the caller supplies, and
 * routes construct, pack, unpack, load and visualize to the chosen one. Selectors 1 to 3 go
 * through select, which creates the matching sub-object on first use and hands the call to it.
 * Selectors 4 and 5 are each a single short field handled inline. Any other selector does nothing
 * and reports TDR_NO_ERROR. The selector is never stored or written, so whoever reads the bytes
 * must pass the same selector the writer used, or the data lands in the wrong member.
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
	public class CSMailDataS
	{
		public CSMailDataS()
		{
		}
		public readonly static uint BASEVERSION = 1;
		/// <summary>
		/// Every method here normalizes cutVer the same way: 0 or anything above 50 becomes 50, so
		/// a request for 70 is handled as 50, while 30 stays 30.
		/// </summary>
		public readonly static uint CURRVERSION = 50;
		/// <summary>
		/// Returns the member for selectors 1 to 3 and creates it with its default constructor when
		/// the field is null. Packing an unset member therefore writes a freshly constructed object
		/// rather than failing. Any other selector gives null, which the callers treat as the cue
		/// to check for 4 and 5.
		/// </summary>
		public tsf4g_csharp_interface select(long selector)
		{
			switch(selector)
			{
			case 1:
				if(null == stSystemMailList)
				{
					stSystemMailList = new CSMailListS();
				}
				return stSystemMailList;
			case 2:
				if(null == stNewMail)
				{
					stNewMail = new CSMail();
				}
				return stNewMail;
			case 3:
				if(null == stMailRead)
				{
					stMailRead = new CSMailReadS();
				}
				return stMailRead;
			default:
				return null;
			}
		}
		public ErrorType construct(long selector)
		{
			ErrorType iRet = ErrorType.TDR_NO_ERROR; 
			tsf4g_csharp_interface var = select(selector);
			if(null != var)
			{
				// An object member resets itself through its own construct.
				return var.construct();
			}
			else if(4 == selector)
			{
				// Selectors 4 and 5 have no object behind them, so resetting them means zeroing
				// the short.
				nFetchMailIndex = 0;
			}
			else if(5 == selector)
			{
				nDelMailIndex = 0;
			}
			return iRet;
		}
		public ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			ErrorType iRet = pack(selector, ref destBuf, cutVer);
			// The caller's buffer and usedSize are replaced only on success; after a failure both
			// keep their old values.
			if(iRet == ErrorType.TDR_NO_ERROR)
			{
			 	buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		public ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)
		{	
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			ErrorType iRet = ErrorType.TDR_NO_ERROR; 
			tsf4g_csharp_interface var = select(selector);
			if(null != var)
			{
				return var.pack(ref destBuf, cutVer);
			}
			else if(4 == selector)
			{
				// Selector 4 writes only nFetchMailIndex, with no marker saying which member it
				// was.
				iRet = destBuf.writeInt16(nFetchMailIndex);
				if(iRet != ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			else if(5 == selector)
			{
				iRet = destBuf.writeInt16(nDelMailIndex);
				if(iRet != ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		public ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			ErrorType iRet = unpack(selector, ref srcBuf, cutVer);
			// usedSize is taken from the read buffer whether or not unpack succeeded.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		public ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
		{	
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			ErrorType iRet = ErrorType.TDR_NO_ERROR; 
			tsf4g_csharp_interface var = select(selector);
			if(null != var)
			{
				return var.unpack(ref srcBuf, cutVer);
			}
			else if(4 == selector)
			{
				iRet = srcBuf.readInt16(ref nFetchMailIndex);
				if(iRet != ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			else if(5 == selector)
			{
				iRet = srcBuf.readInt16(ref nDelMailIndex);
				if(iRet != ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}		
		public ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			ErrorType iRet = load(selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		public ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
		{
		       // The only difference from unpack is this disableEndian call on the source.
		       // Selectors 1 to 3 then use the members' own load methods.
		       srcBuf.disableEndian();
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			ErrorType iRet = ErrorType.TDR_NO_ERROR; 
			tsf4g_csharp_interface var = select(selector);
			if(null != var)
			{
				return var.load(ref srcBuf, cutVer);
			}
			else if(4 == selector)
			{
				iRet = srcBuf.readInt16(ref nFetchMailIndex);
				if(iRet != ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			else if(5 == selector)
			{
				iRet = srcBuf.readInt16(ref nDelMailIndex);
				if(iRet != ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		public ErrorType visualize(long selector, ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			ErrorType iRet = visualize(selector, ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		public ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, 
										      char separator)
		{
			ErrorType iRet = ErrorType.TDR_NO_ERROR;
			tsf4g_csharp_interface var = select(selector);
			if(null != var)
			{
				return var.visualize(ref destBuf, indent, separator);
			}
			else if(4 == selector)
			{
				// Selectors 4 and 5 each print one labelled decimal line. An unmatched selector
				// prints nothing and still returns TDR_NO_ERROR.
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, 
								separator, "[nFetchMailIndex]", "{0:d}", nFetchMailIndex);
				if (ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			else if(5 == selector)
			{
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, 
								separator, "[nDelMailIndex]", "{0:d}", nDelMailIndex);
				if (ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			return iRet;
		}
		/// <summary>
		/// Only the member that matches the caller's selector carries meaning. The others may be
		/// null or hold values left from earlier calls.
		/// </summary>
		public CSMailListS stSystemMailList;
		public CSMail stNewMail;
		public CSMailReadS stMailRead;
		public short nFetchMailIndex;
		public short nDelMailIndex;
		}
}
