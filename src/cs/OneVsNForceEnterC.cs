/*
 * Carries one byte, bRankType, and converts it to and from TDR byte buffers. For pack, unpack and
 * load, the byte[] overloads check the array and size, wrap the array in a TdrWriteBuf or
 * TdrReadBuf and delegate to the wrapper overloads. Those clamp cutVer against the two version
 * constants and then move the byte. load matches unpack except that it calls disableEndian on the
 * reader first. visualize prints the byte in hex, and getSizeInfo always reports that no size
 * field exists.
 */
using tsf4g_tdr_csharp;
namespace cs{
public class OneVsNForceEnterC : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
		/// <summary>
		/// The one field moved by pack, unpack and load, through writeUInt8 and readUInt8.
		/// </summary>
		public byte bRankType;
		
		/// <summary>
		/// With BASEVERSION and CURRVERSION both 1, every accepted cutVer resolves to 1.
		/// </summary>
		public readonly static uint BASEVERSION = 1;
		public readonly static uint CURRVERSION = 1;
		
		public tsf4g_tdr_csharp.TdrError.ErrorType construct(){
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer){
			// Fails for a null or empty array, or when size exceeds the array length, e.g. size 10
			// against 6 bytes.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType error = pack(ref destBuf, cutVer);
			// On error, buffer and usedSize are left as the caller passed them.
			if (error == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer){
			
			tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// Example: a cutVer of 0 becomes 1, a cutVer of 3 becomes 1, and a cutVer of 1 is
			// kept.
			if (cutVer == 0 || CURRVERSION < cutVer){
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			error = destBuf.writeUInt8(bRankType);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer){
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType error = unpack(ref srcBuf, cutVer);
			// usedSize is updated even after a read error, showing how far the reader advanced.
			usedSize = srcBuf.getUsedSize();
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer){
			
			tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer){
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			error = srcBuf.readUInt8(ref bRankType);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType error = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			// Called before the version check, so the reader has it applied even when load returns
			// early.
			srcBuf.disableEndian();
			
			tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer){
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			error = srcBuf.readUInt8(ref bRankType);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			return error;
		}
		
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType error = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator){
			tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			// bRankType is widened to int for the format string, so 10 prints as 0x0a.
			error = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bRankType]", "0x{0:x2}", ((int)bRankType));
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
			// Yields the buffer error for an empty array or an oversized size, and otherwise the
			// result of the overload below.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
			// No size information is defined, so TDR_ERR_HAVE_NOT_SET_SIZEINFO is always returned
			// and sizeInfo is left unchanged.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		
}

}
