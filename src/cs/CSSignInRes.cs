/*
 * Holds a three-way union of sign-in records, each a CSSignInInfoS, and forwards TDR pack, unpack,
 * load and visualize to whichever one a caller-supplied selector picks. Selectors 1, 2 and 3 pick
 * stSignInInfo, stSignInAward and stGetContinusAward. Any other selector maps to no member, and
 * every operation then succeeds without writing, reading or printing anything. Members are created
 * lazily by select, so the first pack or visualize of a case builds a default record.
 */
namespace cs
{
	/// <summary>
	/// Union with no stored discriminator, so the owner must supply the same selector when encoding
	/// and decoding.
	/// </summary>
	public class CSSignInRes  {
	  public CSSignInInfoS stSignInInfo = null;
	  public CSSignInInfoS stSignInAward = null;
	  public CSSignInInfoS stGetContinusAward = null;

	  public CSSignInRes() {
	  }

	  public static readonly uint BASEVERSION = 0x1;
	  public static readonly uint CURRVERSION = 0x1;

	  /// <summary>
	  /// Creates the chosen member on first use and returns the same instance after that; null
	  /// means no member matches.
	  /// </summary>
	  public tsf4g_csharp_interface select(long selector) {
		long selectorTemp = selector;
		// The range test runs before the narrowing cast, so only 1 to 3 reach the switch. Example:
		// selector 2 gives case 1 and returns stSignInAward, while 4294967297 is rejected here
		// instead of truncating to int 0 inside the cast.
		if (selectorTemp >= 1 && selectorTemp <= 3) {
		  switch ((int)(selectorTemp - 1)) {
			case 0: {
			  if (null == stSignInInfo) {
				stSignInInfo = new CSSignInInfoS();
			  }
			  return stSignInInfo;
			}
			case 1: {
			  if (null == stSignInAward) {
				stSignInAward = new CSSignInInfoS();
			  }
			  return stSignInAward;
			}
			case 2: {
			  if (null == stGetContinusAward) {
				stGetContinusAward = new CSSignInInfoS();
			  }
			  return stGetContinusAward;
			}
			default:
			  break;
		  }	 // end of switch
		}
		return null;
	  }

	  /// <summary>
	  /// Out-of-range selectors have no member to reset, so construct just reports success.
	  /// </summary>
	  public tsf4g_tdr_csharp.TdrError.ErrorType construct(long selector) {

		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		tsf4g_csharp_interface data = select(selector);
		if (null != data) {
		  return data.construct();
		}

		return ret;
	  }

	  public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
		  return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(selector, ref srcBuf, cutVer);

		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == ret) {
		  buffer = srcBuf.getBeginPtr();
		  usedSize = srcBuf.getUsedSize();
		}

		return ret;
	  }

	  public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
		if (0 == cutVer || CURRVERSION < cutVer) {
		  cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer) {
		  return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		// An unmatched selector returns TDR_NO_ERROR with nothing written, so a zero-length
		// payload is a valid result; for example, selector 0 adds no bytes.
		tsf4g_csharp_interface data = select(selector);
		if (null != data) {
		  return data.pack(ref destBuf, cutVer);
		}


		return ret;
	  }

	  public tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
		  return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf destBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(selector, ref destBuf, cutVer);

		// usedSize is set whether or not unpack succeeded.
		usedSize = destBuf.getUsedSize();

		return ret;
	  }

	  public tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
		if (0 == cutVer || CURRVERSION < cutVer) {
		  cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer) {
		  return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		// Reading with a selector outside 1 to 3 consumes no bytes, so whatever the caller reads
		// next starts at the same position.
		tsf4g_csharp_interface data = select(selector);
		if (null != data) {
		  return data.unpack(ref srcBuf, cutVer);
		}


		return ret;
	  }

	  public tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
		  return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf destBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = load(selector, ref destBuf, cutVer);

		usedSize = destBuf.getUsedSize();

		return ret;
	  }

	  public tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
		// disableEndian is applied to the caller's buffer before the version check and before the
		// member's own load runs.
		srcBuf.disableEndian();

		if (0 == cutVer || CURRVERSION < cutVer) {
		  cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer) {
		  return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		tsf4g_csharp_interface data = select(selector);
		if (null != data) {
		  return data.load(ref srcBuf, cutVer);
		}


		return ret;
	  }

	  public tsf4g_tdr_csharp.TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator) {

		tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(selector, ref destBuf, indent, separator);

		buffer = destBuf.getVisualBuf();

		return ret;
	  }

	  public tsf4g_tdr_csharp.TdrError.ErrorType visualize(long selector, ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		// An unmatched selector prints nothing and reports success.
		tsf4g_csharp_interface data = select(selector);
		if (null != data) {
		  return data.visualize(ref destBuf, indent, separator);
		}

		return ret;
	  }

	}
}
