/*
 * Keeps a counted table of ResAddTiliCost records: iTotal marks how many leading slots of astData
 * hold data, and the constructor fills all 300 slots with new records. pack and unpack move the
 * count first and then exactly that many records, handing each record the same cutVer. load reads
 * the count but then always reads 300 records. visualize prints the count and then each used
 * record with indentation raised by one. The byte[] overloads check the array, wrap it, and pass
 * control to the buffer overloads.
 */
namespace conf {
using tsf4g_tdr_csharp;

public class ResAddTiliCostTab: tsf4g_csharp_interface
	,IPackable
	,IUnpackable
{
	public ResAddTiliCostTab()
	{
		// The 300 slots match the upper bound enforced on iTotal, so pack works on a new table for
		// any count from 0 to 300.
		astData = new ResAddTiliCost[300];
		for(int i = 0; i < 300; i++){
			astData[i] = new ResAddTiliCost();
		}
	}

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
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf hDestBuf = new TdrWriteBuf(ref buffer, size);

		TdrError.ErrorType iRet = pack(ref hDestBuf, cutVer);
		// On failure the caller's buffer and usedSize are not modified; on success buffer is
		// reassigned from hDestBuf and usedSize is taken from it.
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

		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		// The count goes out before validation, so a rejected iTotal has already been written to
		// destBuf when the error returns.
		ret = destBuf.writeInt32(this.iTotal);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		if (0 > this.iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if (300 < this.iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// This guards a caller-supplied astData that is shorter than iTotal; for example, iTotal 4
		// with a 3-slot array returns TDR_ERR_VAR_ARRAY_CONFLICT before any record is written.
		if (this.astData.Length < this.iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}


		for (int i = 0; i < this.iTotal; ++i)
		{
			ret = this.astData[i].pack(ref destBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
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
		// usedSize is reported whether or not unpacking succeeded.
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


		ret = srcBuf.readInt32( ref this.iTotal);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		// A negative count or one above 300 is rejected, but iTotal already holds it.
		if (0 > this.iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if (300 < this.iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// Reallocation happens only when the array is too short, and the new array has exactly
		// iTotal slots. Otherwise slots are reused, so after reading iTotal 3 into 300 slots,
		// slots 3..299 keep their old records.
		if (this.astData.Length < this.iTotal)
		{
			this.astData = new ResAddTiliCost[this.iTotal];
			for (int i_astData = 0; i_astData < this.iTotal; ++i_astData){
				this.astData[i_astData] = new ResAddTiliCost();
			}
		}

		for (int i = 0; i < this.iTotal; ++i)
		{
			ret = this.astData[i].unpack(ref srcBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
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
		// disableEndian is called on the source buffer before the version check and before
		// anything is read.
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


		ret = srcBuf.readInt32( ref this.iTotal);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		// Unlike unpack, nothing here checks iTotal's range; the array is ensured to hold at least
		// 300 slots because the loop below always reads 300 records.
		if (this.astData.Length < 300)
		{
			this.astData = new ResAddTiliCost[300];
			for (int i_astData = 0; i_astData < 300; ++i_astData){
				this.astData[i_astData] = new ResAddTiliCost();
			}
		}

		// The record count read from the stream does not limit this loop, so the input must
		// contain 300 records after the count.
		for (int i = 0; i < 300; ++i)
		{
			ret = this.astData[i].load(ref srcBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}


		return ret;
	}

	public TdrError.ErrorType visualize(
		ref string buffer,
		int indent,
		char separator)
	{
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

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		// The count line is printed before this check, so an out-of-range iTotal yields just that
		// line and an error.
		if (0 > this.iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if (300 < this.iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		for (int i = 0; i < iTotal; ++i)
		{
			// A null slot is skipped without printing its index line.
			if (this.astData[i] == null)
			{
				continue;
			}
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// Negative indent is forwarded as is; a non-negative indent n prints each record's
			// fields at n+1.
			if(0 > indent){
				ret = this.astData[i].visualize(ref destBuf, indent, separator);
			}else{
				ret = this.astData[i].visualize(ref destBuf, indent+1, separator);
			}
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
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
		// sizeInfo is never assigned; this overload always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

	/// <summary>
	/// Only astData[0..iTotal) is packed and printed; load, however, fills all 300 slots.
	/// </summary>
	public int iTotal;
	public ResAddTiliCost[] astData;
}
}
