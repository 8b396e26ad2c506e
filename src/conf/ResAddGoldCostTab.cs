/*
 * Holds a counted table of ResAddGoldCost records, in which iTotal says how many leading entries
 * of astData are in use. pack and unpack carry iTotal first and then that many records, passing
 * each record to its own pack or unpack with the same cutVer. load instead reads iTotal and then
 * reads 300 records whatever iTotal holds. visualize prints iTotal and then each in-use record one
 * indent level deeper. The byte[] overloads only validate the array and wrap it before calling the
 * buffer overloads.
 */
namespace conf {
using tsf4g_tdr_csharp;

public class ResAddGoldCostTab: tsf4g_csharp_interface
	,IPackable
	,IUnpackable
{
	public ResAddGoldCostTab()
	{
		// 300 is the fixed capacity that pack, unpack, load and visualize all check against, so a
		// new table can take any count they accept without growing.
		astData = new ResAddGoldCost[300];
		for(int i = 0; i < 300; i++){
			astData[i] = new ResAddGoldCost();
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


		// iTotal is written before it is range-checked, so a bad count returns an error with the
		// count already in destBuf; the byte[] pack then leaves buffer and usedSize untouched.
		ret = destBuf.writeInt32(this.iTotal);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return ret;
		}

		// Valid counts are 0..300 and must also fit astData; for example, iTotal 301 fails at the
		// next check, and iTotal 10 with a 5-element astData fails at the length check.
		if (0 > this.iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if (300 < this.iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		if (this.astData.Length < this.iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}


		// Only the first iTotal records are written and later slots are ignored, so iTotal 0
		// yields just the count.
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

		// These are the same 0..300 bounds as in pack, checked after the value was stored, so on
		// failure iTotal holds the rejected count.
		if (0 > this.iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if (300 < this.iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// astData is grown here but never shrunk. With the default 300 slots, reading iTotal 5
		// reuses slots 0..4 and leaves slots 5..299 with their previous contents, while a shorter
		// array is replaced by exactly iTotal fresh records.
		if (this.astData.Length < this.iTotal)
		{
			this.astData = new ResAddGoldCost[this.iTotal];
			for (int i_astData = 0; i_astData < this.iTotal; ++i_astData){
				this.astData[i_astData] = new ResAddGoldCost();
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

		// load does not bound iTotal; it ensures at least 300 slots and then reads 300 records, so
		// its input must hold a full 300-record table after the count.
		if (this.astData.Length < 300)
		{
			this.astData = new ResAddGoldCost[300];
			for (int i_astData = 0; i_astData < 300; ++i_astData){
				this.astData[i_astData] = new ResAddGoldCost();
			}
		}

		// A failing record stops the loop, which leaves earlier records loaded and later ones as
		// they were.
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

		// An out-of-range iTotal ends output after the count line, so records are printed only for
		// a count in 0..300.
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
			// Null slots are skipped, and neither their index line nor any fields are printed for
			// them.
			if (this.astData[i] == null)
			{
				continue;
			}
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// A negative indent is passed down unchanged; otherwise each record is printed one
			// level deeper, so indent 2 gives its fields indent 3.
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
		// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without touching sizeInfo; the byte[]
		// overload adds only the buffer check.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

	/// <summary>
	/// Code that sets iTotal directly must keep it within 0..300 and within astData.Length, or pack
	/// returns an error.
	/// </summary>
	public int iTotal;
	public ResAddGoldCost[] astData;
}
}
