/*
 * Holds a record made of a 16-bit nID followed by a fixed block of 15 32-bit integers in Value,
 * and moves it between fields, bytes and text with the TDR buffer types. The byte-array entry
 * points check the array and delegate to the buffer overloads, which normalise cutVer and then
 * write or read nID first and the 15 values in index order. Because the count is fixed, the byte
 * form stores no count, so a packed record takes 2 + 15 × 4 = 62 bytes. load reads the same layout
 * as unpack after calling disableEndian, and SvrHardCodeOptionTab packs and loads arrays of these
 * records.
 */
using tsf4g_tdr_csharp;

namespace conf
{
	public class SvrHardCodeOption : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public short	nID;
		/// <summary>
		/// pack, unpack, load and visualize always visit indices 0 to 14, so the array is expected
		/// to keep its 15 slots.
		/// </summary>
		public int[]	Value = new int[15];
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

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
			// Only a successful pack copies the buffer back from getBeginPtr and sets usedSize; on
			// an error both keep the caller's values.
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

			iRet = destBuf.writeInt16(nID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			// Values are written one by one with no length prefix; the first failing write stops
			// the loop, and the values before it have already been written.
			for (int i0=0; i0<15; ++i0) {
				iRet = destBuf.writeInt32(Value[i0]);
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

			iRet = srcBuf.readInt16(ref nID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			// If a read fails partway, nID and the earlier entries hold the new data while the
			// entries after the failing index keep their old contents.
			for (int i0=0; i0<15; ++i0) {
				iRet = srcBuf.readInt32(ref Value[i0]);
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
			// disableEndian is the only step that sets load apart from unpack; the field order and
			// count are the same.
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer ||  CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt16(ref nID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			for (int i0=0; i0<15; ++i0) {
				iRet = srcBuf.readInt32(ref Value[i0]);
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


			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nID]", "{0:d}", nID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			// printArray writes the [Value] label with a count of 15, then each element is printed
			// with sprintf, and one separator is appended after the last one.
			iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[Value]", (long)15);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			for (int i0=0; i0<15; ++i0) {
				iRet = destBuf.sprintf("{0:d}", Value[i0]);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
				}
			}

			iRet = destBuf.sprintf("{0}", separator);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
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
	}//end of class SvrHardCodeOption
}
