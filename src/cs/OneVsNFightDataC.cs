/*
 * Holds one byte field, bRankType, and converts it to and from byte buffers through the tsf4g TDR
 * library. The byte[] overloads of pack, unpack and load reject a bad array or size, wrap the
 * array in a TdrWriteBuf or TdrReadBuf and hand it to the matching wrapper overload. That overload
 * clamps cutVer and then moves the field. unpack and load read the same single field, but load
 * first calls disableEndian on the reader. visualize writes the field as text into a TdrVisualBuf.
 */
using tsf4g_tdr_csharp;
namespace cs{
public class OneVsNFightDataC : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
		/// <summary>
		/// Only serialized field: pack writes it with writeUInt8, unpack and load read it with
		/// readUInt8, and visualize prints it as hex.
		/// </summary>
		public byte bRankType;
		
		/// <summary>
		/// BASEVERSION and CURRVERSION bound the cutVer accepted by the pack, unpack and load
		/// wrapper overloads; with both at 1, only one layout version exists.
		/// </summary>
		public readonly static uint BASEVERSION = 1;
		public readonly static uint CURRVERSION = 1;
		
		public tsf4g_tdr_csharp.TdrError.ErrorType construct(){
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer){
			// Rejects a null or empty array, and a size larger than the array, e.g. size 8 with a
			// 4-byte array.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType error = pack(ref destBuf, cutVer);
			// buffer and usedSize are assigned only on success; after an error the caller's
			// variables keep the values they had.
			if (error == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer){
			
			tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0, or one above CURRVERSION, means the newest layout: 0 and 5 both
			// become 1, and 1 stays 1.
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
			// usedSize is assigned even when unpack fails, so the caller can see how far reading
			// got before the error.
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
			// disableEndian is the only step that differs from unpack, and it runs before the
			// version check, so it has been applied even if that check fails.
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
			
			// Cast to int for the hex format: a bRankType of 5 prints as 0x05, and 200 as 0xc8.
			error = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bRankType]", "0x{0:x2}", ((int)bRankType));
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
			// Returns the buffer error for an empty array or an oversized size, and otherwise
			// whatever the overload below returns.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
			// No size field is defined for this type, so this always returns
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		
}

}
