/*
 * Holds a table of up to 100 SvrHardCodeOption records plus a count, iTotal, and converts it to
 * and from bytes and text by delegating each record to that class. pack and unpack store the count
 * as a 32-bit integer and then only the first iTotal records, so the packed size is 4 + iTotal ×
 * 62 bytes; three records take 4 + 3 × 62 = 190. load reads the count but then always reads all
 * 100 records, 4 + 100 × 62 = 6204 bytes, whatever the count says. visualize prints the count and
 * then the first iTotal records, nested one level deeper when indent is not negative.
 */
using tsf4g_tdr_csharp;

namespace conf
{
	public class SvrHardCodeOptionTab : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public int	iTotal;
		/// <summary>
		/// The constructor fills every slot, so pack and visualize can call into any of the first
		/// 100 entries without creating them; unpack and load replace the array only when it is too
		/// short.
		/// </summary>
		public SvrHardCodeOption[]	astOptions = new SvrHardCodeOption[100];
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public SvrHardCodeOptionTab()
		{
			for (int i = 0; i<100;  ++i) {
				astOptions[i] = new SvrHardCodeOption();
			}
		}

		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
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

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer ||  CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = destBuf.writeInt32(iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}
			// A count below 0 or above 100 ends pack with an error, as does one larger than
			// astOptions.Length when the array has been replaced by a shorter one.
			if (iTotal < 0) {
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (iTotal > 100) {
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			if(astOptions.Length < iTotal) {	
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}
			// Each record is packed with the table's already normalised cutVer, so the table and
			// its records always use the same version.
			for (int i0=0; i0<iTotal; ++i0) {
				iRet = astOptions[i0].pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
				}
			}

			return iRet;
		}

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize =  srcBuf.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer ||  CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}
			// The same 0 to 100 range is enforced on the count read from the bytes before any
			// record is read.
			if (iTotal < 0) {
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (iTotal > 100) {
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// The array only grows here, and only when it was replaced by one shorter than iTotal;
			// slots from iTotal upward keep whatever they held before this call.
			if (iTotal > astOptions.Length) {
				astOptions = new SvrHardCodeOption[iTotal];
				for (int i = 0; i<iTotal;  ++i) {
			        astOptions[i] = new SvrHardCodeOption();
			    }
			}
			for (int i0=0; i0<iTotal; ++i0) {
				iRet = astOptions[i0].unpack(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
				}
			}

			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer ||  CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}
			// load ignores iTotal for sizing. It makes sure 100 slots exist and then loads all of
			// them, so it still reads 100 records when the stored count is 3.
			if(astOptions.Length < 100) {	
				astOptions = new SvrHardCodeOption[100];
				for (int i = 0; i<100;  ++i) {
			        astOptions[i] = new SvrHardCodeOption();
			    }
			}
			for (int i0=0; i0<100; ++i0) {
				iRet = astOptions[i0].load(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
				}
			}

			return iRet;
		}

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


			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}
			if (iTotal < 0) {
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (iTotal > 100) {
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i0=0; i0<iTotal; ++i0) {
				// Null slots, possible only if a caller stored null in the public array, are
				// skipped without printing their index.
				if( null == astOptions[i0] ) {
					continue;
				}

				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astOptions]", i0, true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
				}
				// A negative indent is passed through unchanged; otherwise each record prints one
				// level deeper, so with indent 0 the records use indent 1.
				if (indent < 0) {
					iRet = astOptions[i0].visualize(ref destBuf, indent, separator);
				}
				else {
					iRet = astOptions[i0].visualize(ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
				}
			}

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}//end of class SvrHardCodeOptionTab
}
