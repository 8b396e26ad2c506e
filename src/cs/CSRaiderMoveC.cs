/*
 * Serializes a pair of CSRaiderMoveItem values, stItemA and then stItemB, through the tsf4g TDR
 * buffer types. The byte[] overloads of pack, unpack and load check the caller's array, wrap it in
 * a TdrWriteBuf or TdrReadBuf and call the buffer overload. That overload clamps cutVer and hands
 * the same buffer and version to each item in turn, so the two items' bytes sit back to back in
 * field order. load differs from unpack here only in first calling disableEndian on the reader,
 * and visualize writes a labelled header for each item before the item prints itself.
 * CSRaiderOpDataC creates this type when its selector is 9.
 */
namespace cs {
	public class CSRaiderMoveC : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
		/// <summary>
		/// BASEVERSION and CURRVERSION bound the cutVer that pack, unpack and load accept; both are
		/// 1, so every call that gets past the version checks runs at version 1.
		/// </summary>
		public static readonly uint BASEVERSION = (uint)1;
		public static readonly uint CURRVERSION = (uint)1;
		public CSRaiderMoveItem stItemA;
		public CSRaiderMoveItem stItemB;
		/// <summary>
		/// Both items are created here, so pack, unpack, load and visualize can call into them
		/// without a null check.
		/// </summary>
		public CSRaiderMoveC() {
			stItemA = new CSRaiderMoveItem();
			stItemB = new CSRaiderMoveItem();
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer){
			// Rejects a null or empty array, or a size larger than the array; in that case buffer
			// and usedSize are left untouched.
			if ((buffer == null) || ((buffer.GetLength(0)) == 0) || (size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf hostBuffer = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType ret  = pack(ref hostBuffer,cutVer);
			// buffer and usedSize are updated only on success, so after a failure usedSize still
			// holds the caller's own value.
			if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				buffer = hostBuffer.getBeginPtr();
				usedSize = hostBuffer.getUsedSize();
			}
			return ret;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType  rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0 or above CURRVERSION means the newest layout: 0 becomes 1 and 7
			// becomes 1, while 1 stays 1.
			if ((cutVer == 0) || (CSRaiderMoveC.CURRVERSION < cutVer)) {
				cutVer = CSRaiderMoveC.CURRVERSION;
			}
			if (CSRaiderMoveC.BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// stItemA must be written before stItemB, because unpack and load read in this same
			// order; a change here has to be matched in both of them.
			rtn = this.stItemA.pack(ref destBuf,cutVer);
			// A failure in stItemA skips stItemB entirely and returns the item's own error code.
			if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return rtn;
			}
			rtn = this.stItemB.pack(ref destBuf,cutVer);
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
			// usedSize is set even when unpacking fails, so the caller sees how far the reader had
			// advanced before the error.
			usedSize = hostBuffer.getUsedSize();
			return ret;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType  rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == 0) || (CSRaiderMoveC.CURRVERSION < cutVer)) {
				cutVer = CSRaiderMoveC.CURRVERSION;
			}
			if (CSRaiderMoveC.BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			rtn = this.stItemA.unpack(ref srcBuf,cutVer);
			if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return rtn;
			}
			rtn = this.stItemB.unpack(ref srcBuf,cutVer);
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
			// This runs before the version check, so the reader's mode is changed even when the
			// method then returns TDR_ERR_CUTVER_TOO_SMALL.
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType  rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == 0) || (CSRaiderMoveC.CURRVERSION < cutVer)) {
				cutVer = CSRaiderMoveC.CURRVERSION;
			}
			if (CSRaiderMoveC.BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
				rtn = this.stItemA.load(ref srcBuf,cutVer);
				if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return rtn;
				}
				
				rtn = this.stItemB.load(ref srcBuf,cutVer);
				if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return rtn;
				}
				
			return rtn;
		}
		/// <summary>
		/// Collects the text in a fresh TdrVisualBuf and copies it out even when an item reports an
		/// error, so the caller still gets the partial output.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref string buffer, int indent, char separator) {
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType rtn = visualize(ref destBuf,indent,separator);
			buffer = destBuf.getVisualBuf();
			return rtn;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
			tsf4g_tdr_csharp.TdrError.ErrorType  rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			rtn = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stItemA]",true);
				if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return rtn;
				}
				// A negative indent is passed down unchanged; otherwise the item prints one level
				// deeper, so indent 0 here gives indent 1 inside stItemA.
				if (0 > indent) {
					rtn = this.stItemA.visualize(ref destBuf,indent,separator);
				} else {
					rtn = this.stItemA.visualize(ref destBuf,indent+1,separator);
				}
				if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return rtn;
				}
				
				rtn = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stItemB]",true);
				if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return rtn;
				}
				if (0 > indent) {
					rtn = this.stItemB.visualize(ref destBuf,indent,separator);
				} else {
					rtn = this.stItemB.visualize(ref destBuf,indent+1,separator);
				}
				if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return rtn;
				}
				
			return rtn;
		}
		/// <summary>
		/// Rejects an empty array or a size beyond its length, then defers to the buffer overload.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer,int size,ref uint sizeInfo) {
			if (((buffer.GetLength(0)) == 0) || (size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf destBuffer = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			return this.getSizeInfo(destBuffer,ref sizeInfo);
		}
		/// <summary>
		/// Reads nothing from srcBuf and never writes sizeInfo; the result is always
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
