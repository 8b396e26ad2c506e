/*
 * Defines two message classes, CSCycleTipS and CSCycleTipC, that turn their public fields into a
 * byte stream through the tsf4g_tdr_csharp buffer types and read them back. The byte-array
 * overloads check the array, wrap it in a TdrWriteBuf or TdrReadBuf, and hand off to the buffer
 * overloads, which do the field-by-field work. pack writes the fields in a fixed order, and unpack
 * and load read them in that same order. load differs from unpack only by calling disableEndian on
 * the read buffer first. visualize builds a labelled text dump, and getSizeInfo returns
 * TDR_ERR_HAVE_NOT_SET_SIZEINFO without computing a size.
 */
namespace cs
{
	using System;
	using tsf4g_tdr_csharp;

	/// <summary>
	/// Encoded layout: wEno as a 16-bit unsigned value, then chOp as one signed byte, then whatever
	/// stCycleTipData writes for itself.
	/// </summary>
	[Serializable]
	public class CSCycleTipS : tsf4g_csharp_interface, IPackable, IUnpackable {

		/// <summary>
		/// With BASEVERSION and CURRVERSION both 1, the clamping in pack, unpack and load turns
		/// every cutVer into 1 before any field is touched.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
	
		public ushort wEno;
	
		public sbyte chOp;
	
		public CSCycleTipDataS stCycleTipData;
	
		/// <summary>
		/// The nested object is created here because pack, unpack, load and visualize all call it
		/// without a null check, and unpack fills this existing instance rather than replacing it.
		/// </summary>
		public CSCycleTipS() {
			stCycleTipData = new CSCycleTipDataS();
		}
	
		public TdrError.ErrorType construct() {
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// The buffer is rejected if it is null or empty, or if size exceeds its length; for
		/// example, a 10-byte array with size 16 fails here. buffer and usedSize are only
		/// reassigned when packing succeeds.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {

			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
	
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
	
			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// cutVer 0 means the current version, and a too-new value is lowered to it; for
			// example, 0 becomes 1 and 5 becomes 1.
			if (0 == cutVer || cutVer > CURRVERSION) {
				cutVer = CURRVERSION;
			}
	
			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// The order of these writes is the wire format, so unpack and load must read the same
			// fields in the same order.
			iRet = destBuf.writeUInt16(wEno);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

		
			iRet = destBuf.writeInt8(chOp);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

		
			// The normalised cutVer is passed down, so the nested struct encodes at the same
			// version as its parent.
			iRet = stCycleTipData.pack(ref destBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

		
			return iRet;

		}
	
		/// <summary>
		/// Unlike pack, usedSize is copied from the read buffer whether or not unpacking succeeded.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
	
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
	
			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || cutVer > CURRVERSION) {
				cutVer = CURRVERSION;
			}
	
			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Each field is overwritten as soon as it is read, so a failure partway through leaves
			// the earlier fields holding new values and the later ones holding old values.
			iRet = srcBuf.readUInt16(ref wEno);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

		
			iRet = srcBuf.readInt8(ref chOp);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

		
			iRet = stCycleTipData.unpack(ref srcBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

		
			return iRet;

		}
	
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
	
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
	
			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer) {
			// Endian handling is turned off on the caller's read buffer before any field is read.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || cutVer > CURRVERSION) {
				cutVer = CURRVERSION;
			}
	
			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readUInt16(ref wEno);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

		
			iRet = srcBuf.readInt8(ref chOp);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

		
			iRet = stCycleTipData.load(ref srcBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

		
			return iRet;

		}
	
		/// <summary>
		/// buffer receives the collected text even when visualize fails, so it can hold a partial
		/// dump.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {

			TdrVisualBuf destBuf = new TdrVisualBuf();

			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
	
			return iRet;
		}
	
	
		/// <summary>
		/// wEno is printed in decimal and chOp as two hex digits. The nested struct gets a header
		/// line and is then printed one indent level deeper, unless indent is negative, in which
		/// case the same indent is passed on. For example, indent 0 prints the nested fields at 1,
		/// and indent -1 keeps them at -1.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
	
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
	
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wEno]", "{0:d}", wEno);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
		
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOp]", "0x{0:x2}", chOp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
		
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stCycleTipData]", true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			if(0 > indent) {
				iRet = stCycleTipData.visualize(ref destBuf, indent, separator);
			} else {
				iRet = stCycleTipData.visualize(ref destBuf, indent+1, separator);
			}
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
		
	
			return iRet;
		}

	
		/// <summary>
		/// An invalid buffer gives TDR_ERR_INVALID_BUFFER_PARAMETER before the size query is
		/// reached, and sizeInfo is left unchanged on every path.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
		
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		
			/// <summary>
			/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or writing sizeInfo.
			/// </summary>
			public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
			
				
				return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
			
}
}

	/// <summary>
	/// CSCycleTipC encodes a single signed byte, so a successful pack reports a usedSize of 1.
	/// </summary>
	[Serializable]
	public class CSCycleTipC : tsf4g_csharp_interface, IPackable, IUnpackable {

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
	
		/// <summary>
		/// This is the only field, so it is the whole payload for pack, unpack, load and visualize.
		/// </summary>
		public sbyte chGetTip;
	
		public TdrError.ErrorType construct() {
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// This follows the same validation and result rules as CSCycleTipS.pack: buffer and
		/// usedSize are only updated on success.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {

			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
	
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
	
			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// The version is normalised as in CSCycleTipS, so any cutVer becomes 1.
			if (0 == cutVer || cutVer > CURRVERSION) {
				cutVer = CURRVERSION;
			}
	
			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = destBuf.writeInt8(chGetTip);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

		
			return iRet;

		}
	
		/// <summary>
		/// usedSize is copied from the read buffer even when reading fails.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
	
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
	
			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || cutVer > CURRVERSION) {
				cutVer = CURRVERSION;
			}
	
			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt8(ref chGetTip);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

		
			return iRet;

		}
	
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
	
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
	
			return iRet;
		}

		/// <summary>
		/// This matches unpack apart from turning off endian handling on srcBuf first.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer) {
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || cutVer > CURRVERSION) {
				cutVer = CURRVERSION;
			}
	
			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt8(ref chGetTip);
			if(TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

		
			return iRet;

		}
	
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {

			TdrVisualBuf destBuf = new TdrVisualBuf();

			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
	
			return iRet;
		}
	
	
		/// <summary>
		/// The sbyte is shown as two hex digits; for example, -1 prints as 0xff and 16 prints as
		/// 0x10.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
	
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
	
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGetTip]", "0x{0:x2}", chGetTip);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
		
	
			return iRet;
		}

	
		/// <summary>
		/// Buffer validation still runs first, so a bad array reports the buffer error instead of
		/// the size-info error.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
		
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		
			/// <summary>
			/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched.
			/// </summary>
			public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
			
				
				return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
			
}
}

}
