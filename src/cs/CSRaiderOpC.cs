/*
 * Serializes a raider operation as a one-byte code, chOp, followed by a payload whose layout that
 * code picks. Every path writes or reads chOp first, widens it to a long and passes it as the
 * selector to the matching CSRaiderOpDataC method, which serializes only the member that selector
 * names. On the read side, the code byte must therefore be read before the payload can be decoded.
 * The byte[] overloads validate and wrap the caller's array, load also calls disableEndian, and
 * visualize prints chOp in hex followed by the chosen payload.
 */
namespace cs {
	public class CSRaiderOpC : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
		public static readonly uint BASEVERSION = (uint)1;
		public static readonly uint CURRVERSION = (uint)1;
		/// <summary>
		/// The operation code; its value decides which member of stRaiderOpData is written, read or
		/// printed, so 9 selects stMove and 2 selects nothing.
		/// </summary>
		public sbyte chOp = 0;
		public CSRaiderOpDataC stRaiderOpData;
		public CSRaiderOpC() {
			// Only the container is created here; the member chosen by chOp is created on first
			// use by CSRaiderOpDataC.select.
			stRaiderOpData = new CSRaiderOpDataC();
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
			// The caller's buffer and usedSize are replaced only when the whole pack succeeded.
			if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				buffer = hostBuffer.getBeginPtr();
				usedSize = hostBuffer.getUsedSize();
			}
			return ret;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType  rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// cutVer is clamped to 1 here, and that clamped value, not the caller's, is what
			// reaches stRaiderOpData.
			if ((cutVer == 0) || (CSRaiderOpC.CURRVERSION < cutVer)) {
				cutVer = CSRaiderOpC.CURRVERSION;
			}
			if (CSRaiderOpC.BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The code byte precedes the payload on the wire, which is what lets unpack and load
			// read it before decoding the payload.
			rtn = destBuf.writeInt8(this.chOp);
			if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return rtn;
			}
			// This local shares the field's name but holds the selector, the sbyte widened to
			// long, so chOp 5 becomes selector 5 and picks stRankUp.
			long stRaiderOpData = this.chOp;
			// If chOp names no member, nothing more is written and the result is TDR_NO_ERROR, so
			// the message is just the single code byte.
			rtn = this.stRaiderOpData.pack(stRaiderOpData,ref destBuf,cutVer);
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
			// usedSize is set whether or not unpacking succeeded.
			usedSize = hostBuffer.getUsedSize();
			return ret;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType  rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == 0) || (CSRaiderOpC.CURRVERSION < cutVer)) {
				cutVer = CSRaiderOpC.CURRVERSION;
			}
			if (CSRaiderOpC.BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			rtn = srcBuf.readInt8(ref this.chOp);
			if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return rtn;
			}
			// The selector comes from the byte just read, so a code byte that arrived as 3 makes
			// the payload be decoded as stLevelUp.
			long stRaiderOpData = this.chOp;
			rtn = this.stRaiderOpData.unpack(stRaiderOpData,ref srcBuf,cutVer);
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
			// This runs before the version check, so the reader's mode changes even if the method
			// returns TDR_ERR_CUTVER_TOO_SMALL.
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType  rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == 0) || (CSRaiderOpC.CURRVERSION < cutVer)) {
				cutVer = CSRaiderOpC.CURRVERSION;
			}
			if (CSRaiderOpC.BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
				rtn = srcBuf.readInt8(ref this.chOp);
				if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return rtn;
				}
				long stRaiderOpData = this.chOp;
				rtn = this.stRaiderOpData.load(stRaiderOpData,ref srcBuf,cutVer);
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
			// Printed as two hex digits, so chOp 9 shows as 0x09.
			rtn = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chOp]","0x{0:x2}",this.chOp);
				if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return rtn;
				}
				
				rtn = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stRaiderOpData]",true);
				if (rtn != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return rtn;
				}
				// The same widened code chooses which member is printed; an unknown code leaves
				// only the [stRaiderOpData] label in the output.
				long stRaiderOpData = this.chOp;
				if (0 > indent) {
					rtn = this.stRaiderOpData.visualize(stRaiderOpData, ref destBuf,indent,separator);
				} else {
					rtn = this.stRaiderOpData.visualize(stRaiderOpData, ref destBuf,indent+1,separator);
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
		/// Does not look at srcBuf or write sizeInfo; the result is always
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
