/*
 * Holds a record made of one signed type byte and three ints, and converts it to and from TDR byte
 * buffers and a readable text dump. Each byte[] entry point checks the array, wraps it in a
 * TdrWriteBuf or TdrReadBuf and calls the matching buffer overload. That overload clamps cutVer
 * and then moves the four fields in one fixed order: chFuncType, iFuncValue, iFuncParam1,
 * iFuncParam2. pack, unpack and load must keep that order in step, because the reader takes fields
 * by position. Every step stops at the first error code and returns it.
 */
using tsf4g_tdr_csharp;
namespace conf
{
	public class ResTankFunc : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public sbyte chFuncType;
		public int iFuncValue;
		public int iFuncParam1;
		public int iFuncParam2;
		public ResTankFunc()
		{
		}
	
	
		/// <summary>
		/// Both versions are 1, so the clamping in pack, unpack and load turns any cutVer, whether
		/// 0, 1 or 7, into 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
	
		public TdrError.ErrorType construct() 
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
	
		/// <summary>
		/// Rejects a null or empty array, or a size larger than the array; a smaller size is
		/// accepted and limits how much may be written. buffer and usedSize change only on success,
		/// so a failed pack leaves the caller's values as they were.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
	
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
	
	
			// A cutVer of 0, or one newer than CURRVERSION, selects the current layout; for
			// example, cutVer 3 becomes 1.
			if (cutVer == 0 || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			} 
			
			if (BASEVERSION > cutVer) {
				return	TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
	
	
			// The sbyte goes first and each int follows, so a full record is 1 + 4 + 4 + 4 = 13
			// bytes.
			iRet = destBuf.writeInt8(chFuncType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
					return iRet;
			}
							
	
			iRet = destBuf.writeInt32(iFuncValue);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
					return iRet;
			}
							
	
			iRet = destBuf.writeInt32(iFuncParam1);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
					return iRet;
			}
							
	
			iRet = destBuf.writeInt32(iFuncParam2);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
					return iRet;
			}
							
	
	
			return iRet;
		}
	
		/// <summary>
		/// Unlike pack, usedSize is set even when reading fails, so it reports how far the reader
		/// got before the error.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if (cutVer == 0 || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			} 
			
			if (BASEVERSION > cutVer) {
				return	TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
				
			
						
			
			// Reads must mirror the write order in pack; swapping two reads would put each value
			// into the wrong field. A failure part way leaves earlier fields overwritten and later
			// ones unchanged.
			iRet = srcBuf.readInt8(ref chFuncType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
				return iRet;	
			}				
						
			
						
			
			iRet = srcBuf.readInt32(ref iFuncValue);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
				return iRet;	
			}				
						
			
						
			
			iRet = srcBuf.readInt32(ref iFuncParam1);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
				return iRet;	
			}				
						
			
						
			
			iRet = srcBuf.readInt32(ref iFuncParam2);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
				return iRet;	
			}				
						
			
			
			return iRet;
			
		}
		
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		/// <summary>
		/// Performs the same reads as unpack; the only difference is the call to disableEndian on
		/// the reader before anything is read.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
            srcBuf.disableEndian();
            
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if (cutVer == 0 || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			} 
			
			if (BASEVERSION > cutVer) {
				return	TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
				
			
						
			
			iRet = srcBuf.readInt8(ref chFuncType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
				return iRet;	
			}				
						
			
						
			
			iRet = srcBuf.readInt32(ref iFuncValue);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
				return iRet;	
			}				
						
			
						
			
			iRet = srcBuf.readInt32(ref iFuncParam1);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
				return iRet;	
			}				
						
			
						
			
			iRet = srcBuf.readInt32(ref iFuncParam2);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
				return iRet;	
			}				
						
			
			
			return iRet;
			
		}
	
	
		/// <summary>
		/// Builds the dump in a fresh TdrVisualBuf and hands back its text even when a field fails
		/// to print, so the returned string can be partial.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
	
			return iRet;
		}
		
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
		
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// chFuncType prints as two hex digits, such as 0x05, and a negative value like -5
			// shows as 0xfb; the ints print in decimal.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chFuncType]", "0x{0:x2}", chFuncType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFuncValue]", "{0:d}", iFuncValue);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFuncParam1]", "{0:d}", iFuncParam1);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFuncParam2]", "{0:d}", iFuncParam2);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) 
			{
				return iRet;
			}
			return iRet;
		}
		
	
		/// <summary>
		/// Checks the array the same way pack does, then defers to the reader overload.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) 
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) 
			{			
				return	TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		
		/// <summary>
		/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf, whatever it holds, and
		/// leaves sizeInfo unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) 
		{	
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
