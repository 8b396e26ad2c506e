/*
 * Holds a record of two integers, iTankID and nNum, and converts it between fields, bytes and text
 * through the TDR buffer types. Each byte-array entry point checks the array, wraps it in a
 * TdrWriteBuf or TdrReadBuf and hands it to the overload of the same name. That overload
 * normalises cutVer and then writes or reads iTankID before nNum, an order that pack, unpack and
 * load must share. load differs from unpack only by calling disableEndian on the read buffer
 * first, and visualize renders the same two fields as labelled text.
 */
using tsf4g_tdr_csharp;

namespace conf
{
	public class ResCreateTankInfo : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public int	iTankID;
		public short	nNum;
		/// <summary>
		/// BASEVERSION and CURRVERSION are both 1, so the normalisation in pack, unpack and load
		/// turns any cutVer into 1: 0 becomes 1, 7 becomes 1, and the too-small check after it
		/// cannot fail.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Rejects a null or empty array or a size larger than the array. buffer and usedSize
			// are written back only on success, so on an error usedSize keeps the caller's value.
			// A successful pack of a 32-bit iTankID plus a 16-bit nNum uses 6 bytes.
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

			iRet = destBuf.writeInt32(iTankID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = destBuf.writeInt16(nNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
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
			// usedSize is assigned whether or not unpack succeeded.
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

			iRet = srcBuf.readInt32(ref iTankID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readInt16(ref nNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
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
			// Only load calls disableEndian; apart from that it reads the same two fields in the
			// same order as unpack.
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer ||  CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer) {
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref iTankID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = srcBuf.readInt16(ref nNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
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


			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTankID]", "{0:d}", iTankID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nNum]", "{0:d}", nNum);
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
			// No size-info field is defined for this record, so both getSizeInfo overloads end in
			// this error code.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}//end of class ResCreateTankInfo
}
