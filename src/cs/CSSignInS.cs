/*
 * Encodes and decodes a sign-in response made of an error code nEno, an operation byte
 * chOperation, and a CSSignInRes payload whose case is chosen by chOperation. pack writes nEno as
 * 16 bits, then chOperation as 8 bits, then the payload selected by chOperation. unpack and load
 * read them in the same order, so chOperation is known before the payload is decoded. The array
 * overloads wrap the caller's bytes in TDR buffers and delegate, and load differs from unpack only
 * by calling disableEndian first. visualize prints both scalar fields and then the payload one
 * level deeper.
 */
namespace cs {
	/// <summary>
	/// stData is created in the constructor, so every method here calls it without a null check;
	/// setting it to null would make them throw a NullReferenceException.
	/// </summary>
	public class CSSignInS : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
	  /// <summary>
	  /// Written and read as a 16-bit signed value, and printed in decimal rather than hex.
	  /// </summary>
	  public short nEno = 0;
	  /// <summary>
	  /// Also serves as the union selector for stData. It is widened from sbyte to long, so -1
	  /// stays -1 and selects no payload member, while 1, 2 and 3 each select one.
	  /// </summary>
	  public sbyte chOperation = 0;
	  public CSSignInRes stData = null;
	  public CSSignInS() {
		stData = new CSSignInRes();
	  }

	  public static readonly uint BASEVERSION = 0x1;
	  public static readonly uint CURRVERSION = 0x1;

	  /// <summary>
	  /// Does not reset nEno, chOperation or stData; it only reports success.
	  /// </summary>
	  public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
		  return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	  }

	  public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
		if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
		  return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref srcBuf, cutVer);

		// On failure buffer and usedSize are left unchanged. Example: chOperation 0 packs 3 bytes,
		// two for nEno, one for chOperation and none for stData.
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == ret) {
		  buffer = srcBuf.getBeginPtr();
		  usedSize = srcBuf.getUsedSize();
		}

		return ret;
	  }

	  public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		// Same clamp as the nested types: 0 or anything above CURRVERSION becomes 1, and the
		// clamped value is what stData receives.
		if (0 == cutVer || CURRVERSION < cutVer) {
		  cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer) {
		  return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = destBuf.writeInt16(nEno);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
		  return ret;
		}
		ret = destBuf.writeInt8(chOperation);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
		  return ret;
		}
		{
		  // chOperation has just been written, so on the wire the selector precedes the payload it
		  // describes. Packing with 1 on a fresh object creates a default stSignInInfo inside
		  // stData and writes it.
		  long selector = chOperation;
		  ret = stData.pack(selector, ref destBuf, cutVer);
		  if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		  }
		}

		return ret;
	  }


	  public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
		if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
		  return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf destBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref destBuf, cutVer);
		usedSize = destBuf.getUsedSize();

		return ret;
	  }

	  public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if (0 == cutVer || CURRVERSION < cutVer) {
		  cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer) {
		  return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		ret = srcBuf.readInt16(ref nEno);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
		  return ret;
		}
		// chOperation must be read before stData because its value, not the caller, picks which
		// member of stData is decoded.
		ret = srcBuf.readInt8(ref chOperation);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
		  return ret;
		}
		{
		  long unpackReadTemp = chOperation;
		  ret = stData.unpack(unpackReadTemp, ref srcBuf, cutVer);
		  if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		  }
		}

		return ret;
	  }

	  public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
		if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
		  return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf destBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref destBuf, cutVer);
		usedSize = destBuf.getUsedSize();

		return ret;
	  }

	  public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
		// Applied to the caller's buffer before the version check, and applied again inside
		// stData.load.
		srcBuf.disableEndian();
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		if (0 == cutVer || CURRVERSION < cutVer) {
		  cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer) {
		  return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		ret = srcBuf.readInt16(ref nEno);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
		  return ret;
		}
		ret = srcBuf.readInt8(ref chOperation);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
		  return ret;
		}
		{
		  long unpackReadTemp = chOperation;
		  ret = stData.load(unpackReadTemp, ref srcBuf, cutVer);
		  if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
		  }
		}

		return ret;
	  }

	  public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {

		tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);

		buffer = destBuf.getVisualBuf();

		return ret;
	  }

	  public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		// nEno uses a decimal format and chOperation a two-digit hex one, so chOperation 3 shows
		// as 0x03.
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nEno]", "{0:d}", nEno);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
		  return ret;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOperation]", "0x{0:x2}", chOperation);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
		  return ret;
		}
		// Prints a label line for stData first, so the nested payload lines follow it.
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stData]", true);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
		  return ret;
		}
		{
		  long selector = chOperation;
		  // A negative indent is passed on unchanged. A non-negative one grows by one, for example
		  // 2 becomes 3, so the payload lines sit one level deeper than the label.
		  if (0 > indent) {
			ret = stData.visualize(selector, ref destBuf, indent, separator);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			  return ret;
			}
		  } else {
			ret = stData.visualize(selector, ref destBuf, indent + 1, separator);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) {
			  return ret;
			}
		  }
		}

		return ret;
	  }

	  /// <summary>
	  /// Rejects an empty array or a size beyond its length; otherwise returns the overload's
	  /// result.
	  /// </summary>
	  public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
		  return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf destBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		return getSizeInfo(destBuf, ref sizeInfo);
	  }

	  /// <summary>
	  /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unwritten.
	  /// </summary>
	  public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	  }

	}
}
