/*
 * Holds one four-field record and converts it to and from a flat byte layout and a readable text
 * form. The byte-array overloads of pack, unpack and load check the array, wrap it in a TDR write
 * or read buffer, and delegate to the buffer overloads. Those overloads move iID, wSerialID,
 * bTriggerTime and bTriggerCond in one fixed order: a 32-bit, a 16-bit and two 8-bit values, 8
 * bytes per record. The table class relies on that fixed order to pack, unpack or load many
 * records back to back through one shared buffer. Every method other than the constructor reports
 * its outcome as a TdrError code.
 */
using UnityEngine;

namespace conf
{
	public class ResDialogTime : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
		public ResDialogTime() {
		}
		/// <summary>
		/// Both version bounds are 1, so the cutVer clamping in pack, unpack and load always ends
		/// with cutVer equal to 1.
		/// </summary>
		public static readonly uint BASEVERSION =	1;
		public static readonly uint CURRVERSION =	1;
		
		/// <summary>
		/// Field declaration order matches the serialized order used by pack, unpack, load and
		/// visualize.
		/// </summary>
		public int iID;
		public ushort wSerialID;
		public byte bTriggerTime;
		public byte bTriggerCond;
		
		/// <summary>
		/// Does no setup and always reports success, so the fields keep their C# defaults of zero.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct() { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			// Rejects a null or empty array, or a size larger than the array, before any write;
			// otherwise size becomes the write limit.
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			tsf4g_tdr_csharp.TdrWriteBuf refBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref refBuf,cutVer);
			// buffer and usedSize are updated only on success; on any error both keep the values
			// the caller passed in.
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = refBuf.getBeginPtr();
				usedSize = refBuf.getUsedSize();
			}
			
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
			   tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0, or one above CURRVERSION, is clamped to CURRVERSION, so 0 becomes 1
			// and 7 becomes 1.
			if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
			    if (BASEVERSION > cutVer) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
			
			// The do/while(false) lets a failed write break to the shared error check; later
			// fields are then skipped, while earlier ones stay in destBuf.
			do { iRet = destBuf.writeInt32( iID); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			iRet = destBuf.writeUInt16( wSerialID); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			iRet = destBuf.writeUInt8( bTriggerTime); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			iRet = destBuf.writeUInt8( bTriggerCond); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			} while(false);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			tsf4g_tdr_csharp.TdrReadBuf refBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref refBuf,cutVer);
			// Unlike pack, usedSize is assigned whether or not the read succeeded.
			usedSize = refBuf.getUsedSize();
			
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			   tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
			    if (BASEVERSION > cutVer) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
			
			// Reads in the same order pack writes; if a read fails, the fields read before it
			// already hold new values and the later fields keep their old ones.
			do { iRet = srcBuf.readInt32(ref iID); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			iRet = srcBuf.readUInt16(ref wSerialID); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			iRet = srcBuf.readUInt8(ref bTriggerTime); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			iRet = srcBuf.readUInt8(ref bTriggerCond); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			} while(false);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			tsf4g_tdr_csharp.TdrReadBuf refBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref refBuf,cutVer);
			usedSize = refBuf.getUsedSize();
			
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			// Apart from this disableEndian call on srcBuf, load follows the same field sequence
			// and error handling as unpack.
			srcBuf.disableEndian();
			 tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
			    if (BASEVERSION > cutVer) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
			
			do { iRet = srcBuf.readInt32(ref iID); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			iRet = srcBuf.readUInt16(ref wSerialID); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			iRet = srcBuf.readUInt8(ref bTriggerTime); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			iRet = srcBuf.readUInt8(ref bTriggerCond); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			} while(false);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			// A fresh TdrVisualBuf means the returned text holds only this record, and its
			// contents are handed back even if a field failed to print.
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// Fields print in serialized order and printing stops at the first failure; iID and
			// wSerialID print in decimal, while the byte fields print as two-digit hex, so a
			// bTriggerTime of 10 shows as 0x0a.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]","{0:d}", iID );
			
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wSerialID]","{0:d}", wSerialID );
			
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bTriggerTime]","0x{0:x2}", bTriggerTime );
			
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bTriggerCond]","0x{0:x2}", bTriggerCond );
			
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			// After these length checks the call goes to the buffer overload, which returns
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading, so sizeInfo is never assigned.
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf refBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			
			return getSizeInfo(refBuf, ref sizeInfo);
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;}
	}
}
