/*
 * Holds one pair of int fields, iID and iCost, and moves them to and from TDR buffers. The byte[]
 * overloads of pack, unpack, load and getSizeInfo check the array, wrap it in a TdrWriteBuf or
 * TdrReadBuf, and hand off to the buffer overloads, which do the work. Each buffer overload first
 * clamps cutVer to the supported version, then writes or reads iID before iCost, and stops at the
 * first error code. visualize renders both fields as text through TdrBufUtil.printVariable.
 */
namespace conf {
using tsf4g_tdr_csharp;

public class ResAddGoldCost: tsf4g_csharp_interface
	,IPackable
	,IUnpackable
{
	public ResAddGoldCost()
	{
	}

	/// <summary>
	/// Both bounds are 1, so cutVer is always clamped into the range 1..1 before any field is
	/// touched.
	/// </summary>
	public static readonly uint BASEVERSION = (uint)1;
	public static readonly uint CURRVERSION = (uint)1;

	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	public TdrError.ErrorType pack(
		ref byte[] buffer,
		int size,
		ref int usedSize,
		uint cutVer)
	{
		// Rejects a null or empty array and a size larger than the array; a size smaller than the
		// array passes this check.
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf hDestBuf = new TdrWriteBuf(ref buffer, size);

		TdrError.ErrorType iRet = pack(ref hDestBuf, cutVer);
		// buffer and usedSize are updated only on success, so after a failed pack the caller's
		// values stay as they were.
		if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = hDestBuf.getBeginPtr();
			usedSize = hDestBuf.getUsedSize();
		}

		return iRet;
	}

	public TdrError.ErrorType pack(
		ref TdrWriteBuf destBuf,
		uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		// A cutVer of 0 or above CURRVERSION is replaced, so 0 becomes 1 and 7 becomes 1; after
		// this step cutVer is at least BASEVERSION, and the check below can only fire if the
		// constants change.
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		// This order fixes the wire layout: iID comes first, then iCost, and unpack and load read
		// them back in the same order.
		ret = destBuf.writeInt32(this.iID);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = destBuf.writeInt32(this.iCost);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}


		return ret;
	}

	public TdrError.ErrorType unpack(
		ref byte[] buffer,
		int size,
		ref int usedSize,
		uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf hSrcBuf = new TdrReadBuf(ref buffer,size);

		TdrError.ErrorType iRet = unpack(ref hSrcBuf,cutVer);
		// Unlike pack, usedSize is set from the read buffer even when unpacking fails.
		usedSize = hSrcBuf.getUsedSize();
		return iRet;
	}

	public TdrError.ErrorType unpack(
		ref TdrReadBuf srcBuf,
		uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		ret = srcBuf.readInt32( ref this.iID);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt32( ref this.iCost);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}


		return ret;
	}

	public TdrError.ErrorType load(
		ref byte[] buffer,
		int size,
		ref int usedSize,
		uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf hSrcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = load(ref hSrcBuf, cutVer);
		usedSize = hSrcBuf.getUsedSize();
		return iRet;


	}

	public TdrError.ErrorType load(
		ref TdrReadBuf srcBuf,
		uint cutVer)
	{
		// load matches unpack field for field; the one difference is this disableEndian call on
		// the source buffer before any read.
		srcBuf.disableEndian();

		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		ret = srcBuf.readInt32( ref this.iID);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		ret = srcBuf.readInt32( ref this.iCost);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}


		return ret;
	}

	public TdrError.ErrorType visualize(
		ref string buffer,
		int indent,
		char separator)
	{
		// A fresh TdrVisualBuf is used for each call, and its text is assigned to buffer even if
		// an error stops printing partway.
		TdrVisualBuf hDestBuf = new TdrVisualBuf();

		TdrError.ErrorType iRet = visualize(ref hDestBuf, indent, separator);
		buffer = hDestBuf.getVisualBuf();
		return iRet;
	}

	public TdrError.ErrorType visualize(
		ref TdrVisualBuf destBuf,
		int indent,
		char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCost]", "{0:d}", iCost);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}


		return ret;
	}

	public TdrError.ErrorType getSizeInfo(
		byte[] buffer,
		int size,
		ref uint sizeInfo)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf hSrcBuf = new TdrReadBuf(ref buffer, size);

		return getSizeInfo(hSrcBuf, ref sizeInfo);
	}

	public TdrError.ErrorType getSizeInfo(
		TdrReadBuf srcBuf,
		ref uint sizeInfo)
	{
		// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo, so callers keep
		// whatever value they passed in.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

	/// <summary>
	/// These are public fields: pack serializes whatever they hold, and unpack or load overwrite
	/// them in place.
	/// </summary>
	public int iID;
	public int iCost;
}
}
