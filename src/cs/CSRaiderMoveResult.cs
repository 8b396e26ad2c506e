/*
 * Serializes a result made of a 32-bit role id, iTankRoleID, followed by a nested RaiderDB record,
 * stRaider, through the tsf4g TDR buffers. Callers holding a byte array use the byte[] overloads,
 * which validate the array, wrap it and delegate to the buffer overloads. Those clamp cutVer
 * against this type's own version range and pass the clamped value on to stRaider. The int is
 * always handled before the record, so writers and readers must keep that order. visualize prints
 * the id in decimal and then the record one indent level further in.
 */
namespace cs {
	public class CSRaiderMoveResult : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
		public static readonly uint BASEVERSION = (uint)1;
		/// <summary>
		/// CURRVERSION is 22 while BASEVERSION is 1, so a caller may ask for any version from 1 to
		/// 22, and that choice is forwarded unchanged to stRaider.
		/// </summary>
		public static readonly uint CURRVERSION = (uint)22;
		/// <summary>
		/// Defaults to 0 and goes on the wire as a raw Int32, taking four bytes ahead of stRaider.
		/// </summary>
		public int iTankRoleID = 0;
		public RaiderDB stRaider;
		public CSRaiderMoveResult() {
			// stRaider is created here so the serialization methods can call it directly.
			stRaider = new RaiderDB();
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer){
			if ((buffer == null) || ((buffer.GetLength(0)) == 0) || (size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf hostBuffer = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType ret  = pack(ref hostBuffer,cutVer);
			// buffer and usedSize change only on success; a failed pack leaves both as the caller
			// passed them.
			if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				buffer = hostBuffer.getBeginPtr();
				usedSize = hostBuffer.getUsedSize();
			}
			return ret;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType  rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// Example: a cutVer of 0 or 40 becomes 22, while a cutVer of 5 stays 5 and is handed
			// to stRaider.pack as 5.
			if ((cutVer == 0) || (CSRaiderMoveResult.CURRVERSION < cutVer)) {
				cutVer = CSRaiderMoveResult.CURRVERSION;
			}
			if (CSRaiderMoveResult.BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The id goes first; if that write fails, stRaider is never touched and the write
			// error is returned.
			rtn = destBuf.writeInt32(this.iTankRoleID);
			if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return rtn;
			}
			rtn = this.stRaider.pack(ref destBuf,cutVer);
			if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return rtn;
			}
			return rtn;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if ((buffer == null) || ((buffer.GetLength(0)) == 0) || (size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf hostBuffer = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret  = unpack(ref hostBuffer,cutVer);
			// usedSize is reported even after a failed unpack, reflecting how much the reader
			// consumed.
			usedSize = hostBuffer.getUsedSize();
			return ret;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType  rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == 0) || (CSRaiderMoveResult.CURRVERSION < cutVer)) {
				cutVer = CSRaiderMoveResult.CURRVERSION;
			}
			if (CSRaiderMoveResult.BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// readInt32 stores straight into the field, so if stRaider then fails, iTankRoleID
			// still holds the value already read.
			rtn = srcBuf.readInt32(ref this.iTankRoleID);
			if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return rtn;
			}
			rtn = this.stRaider.unpack(ref srcBuf,cutVer);
			if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return rtn;
			}
			return rtn;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if ((buffer == null) || ((buffer.GetLength(0)) == 0) || (size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf hostBuffer = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret  = load(ref hostBuffer,cutVer);
			usedSize = hostBuffer.getUsedSize();
			return ret;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			// This runs before the version check and before any read, so every read below happens
			// in the mode it sets.
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType  rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == 0) || (CSRaiderMoveResult.CURRVERSION < cutVer)) {
				cutVer = CSRaiderMoveResult.CURRVERSION;
			}
			if (CSRaiderMoveResult.BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
				// The order matches pack and unpack: the id first, then the record, which receives
				// the clamped cutVer.
				rtn = srcBuf.readInt32(ref this.iTankRoleID);
				if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return rtn;
				}
				
				rtn = this.stRaider.load(ref srcBuf,cutVer);
				if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return rtn;
				}
				
			return rtn;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref string buffer, int indent, char separator) {
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType rtn = visualize(ref destBuf,indent,separator);
			buffer = destBuf.getVisualBuf();
			return rtn;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
			tsf4g_tdr_csharp.TdrError.ErrorType  rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// {0:d} prints the id as a plain decimal, so a role id of -5 shows as -5.
			rtn = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iTankRoleID]","{0:d}",this.iTankRoleID);
				if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return rtn;
				}
				
				rtn = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stRaider]",true);
				if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return rtn;
				}
				// A negative indent is passed on unchanged; otherwise the record is printed one
				// level deeper than its label.
				if (0 > indent) {
					rtn = this.stRaider.visualize(ref destBuf,indent,separator);
				} else {
					rtn = this.stRaider.visualize(ref destBuf,indent+1,separator);
				}
				if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return rtn;
				}
				
			return rtn;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer,int size,ref uint sizeInfo) {
			if (((buffer.GetLength(0)) == 0) || (size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf destBuffer = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			return this.getSizeInfo(destBuffer,ref sizeInfo);
		}
		/// <summary>
		/// Ignores srcBuf and leaves sizeInfo unchanged, always returning
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
