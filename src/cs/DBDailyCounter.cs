/*
 * Keeps a count-prefixed set of daily counter records and period records, and converts it to and
 * from TDR binary and text forms. pack and unpack use a variable-length layout: a 32-bit count
 * iNum, then that many CounterOption records, then a byte count bPeriodNum, then that many
 * CounterPeriod records. Each nested record is handled by its own method, called with the same
 * buffer and cutVer. load instead reads a fixed layout with all 200 counter slots and all 7 period
 * slots, whatever the counts say. visualize renders the same fields as indented text, and the
 * byte[] overloads wrap the buffer-object overloads.
 */
using tsf4g_tdr_csharp;
namespace cs{
//
//     TDR C# 自动从*.xml生成文件头；
//     请不要自行修改，有变更时，请更新原始*.xml文件，并重新生成；
//

/*
 * 
 *            Generate by tdr for cs.
 * 
 *            Source File      : Scheme/actclient/DailyCounter.xml
 * 
 *            NOTE: DO NOT MODIFY THIS FILE BY HAND.
 * 
 */

 public class DBDailyCounter : tsf4g_csharp_interface, IPackable, IUnpackable
 {
	/// <summary>
	/// BASEVERSION and CURRVERSION bound the cutVer accepted by pack, unpack and load; with both at
	/// 1, every accepted cutVer ends up as 1.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	/// <summary>
	/// Number of leading astCounters entries that pack, unpack and visualize use; it must lie
	/// between 0 and 200.
	/// </summary>
	public int iNum;
	public CounterOption[] astCounters;
	/// <summary>
	/// Number of leading astPeriods entries in use; as a byte it cannot be negative, and it must
	/// not exceed 7.
	/// </summary>
	public byte bPeriodNum;
	public CounterPeriod[] astPeriods;
	/// <summary>
	/// Fills both arrays with empty objects up to their maximum sizes, 200 and 7, so indexing in
	/// pack, load and visualize finds no null slot.
	/// </summary>
	public DBDailyCounter()
	{
		astCounters=new CounterOption[200];
		for( int i=0; i<200; ++i ){
			astCounters[i]=new CounterOption();
		}
		astPeriods=new CounterPeriod[7];
		for( int i=0; i<7; ++i ){
			astPeriods[i]=new CounterPeriod();
		}
	}
	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// Rejects a null or empty array, or a size larger than the array, before anything is
		// written.
		if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if(iRet == TdrError.ErrorType.TDR_NO_ERROR)
		{
			// buffer and usedSize are updated only on success; after an error the caller's
			// usedSize keeps its old value.
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return iRet;
	}
	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType iRet=TdrError.ErrorType.TDR_NO_ERROR;

		// validate fh
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// The count is written before it is range-checked, so if a check below fails, these four
		// bytes are already in destBuf.
		iRet = destBuf.writeInt32(iNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (0 > iNum )
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (200 < iNum )
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// Catches an array that was replaced by a shorter one; e.g. iNum 50 with a 30-entry array
		// returns here instead of indexing past its end.
		if (astCounters.Length < iNum)
		{
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}
		// Only the first iNum counters are written; entries at higher indices do not reach the
		// output.
		for (int ai=0;ai<iNum;ai++){
			iRet = astCounters[ai].pack(ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		}

		iRet = destBuf.writeUInt8(bPeriodNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (7 < bPeriodNum )
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		if (astPeriods.Length < bPeriodNum)
		{
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}
		for (int ai=0;ai<bPeriodNum;ai++){
			iRet = astPeriods[ai].pack(ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		}

		return iRet;
	}
	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

		// usedSize is set even when unpacking failed, so it then shows how far reading got.
		usedSize = srcBuf.getUsedSize();

		return iRet;
	}
	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet=TdrError.ErrorType.TDR_NO_ERROR;

		// validate fh
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt32(ref iNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (0 > iNum )
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (200 < iNum )
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// A too-short array is replaced by one with exactly iNum fresh entries; otherwise the
		// existing objects are reused, and entries past iNum keep their earlier values.
		if (astCounters.Length < iNum)
		{
			astCounters = new CounterOption[iNum];
			for(int i = 0; i < iNum; ++i )
			{
				astCounters[i] = new CounterOption();
			}
		}
		for (int ai=0;ai<iNum;ai++){
			iRet = astCounters[ai].unpack(ref srcBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		}

		iRet = srcBuf.readUInt8(ref bPeriodNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (7 < bPeriodNum )
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// Same growth rule as the counters: grow to exactly bPeriodNum entries only when the array
		// is too short.
		if (astPeriods.Length < bPeriodNum)
		{
			astPeriods = new CounterPeriod[bPeriodNum];
			for(int i = 0; i < bPeriodNum; ++i )
			{
				astPeriods[i] = new CounterPeriod();
			}
		}
		for (int ai=0;ai<bPeriodNum;ai++){
			iRet = astPeriods[ai].unpack(ref srcBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		}

		return iRet;
	}
	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

		usedSize = srcBuf.getUsedSize();

		return iRet;
	}
	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// disableEndian is applied to srcBuf before any read, and the nested load calls receive
		// this same srcBuf.
		srcBuf.disableEndian();

		TdrError.ErrorType iRet=TdrError.ErrorType.TDR_NO_ERROR;

		// validate fh
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// iNum is stored without a range check and does not limit the loop; this layout always
		// holds 200 counters.
		iRet = srcBuf.readInt32(ref iNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Makes sure 200 slots exist, because the loop below indexes all of them.
		if (astCounters.Length < 200)
		{
			astCounters = new CounterOption[200];
			for(int i = 0; i < 200; ++i )
			{
				astCounters[i] = new CounterOption();
			}
		}
		for (int ai=0;ai<200;ai++){
		iRet = astCounters[ai].load(ref srcBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		}

		// bPeriodNum is likewise stored unchecked, and all 7 period slots follow it.
		iRet = srcBuf.readUInt8(ref bPeriodNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (astPeriods.Length < 7)
		{
			astPeriods = new CounterPeriod[7];
			for(int i = 0; i < 7; ++i )
			{
				astPeriods[i] = new CounterPeriod();
			}
		}
		for (int ai=0;ai<7;ai++){
		iRet = astPeriods[ai].load(ref srcBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		}

		return iRet;
	}
	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
		// buffer receives whatever text was built, even when rendering stopped on an error.
		buffer = destBuf.getVisualBuf();
		return iRet;
	}
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		// The count is printed before the range check below, so a bad iNum still appears in the
		// text before the error returns.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNum]", "{0:d}",iNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		if(0 > iNum)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if(200 < iNum)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for (int mi=0;mi<iNum;mi++){
			// Null slots are skipped, so their index and contents are missing from the output.
			if (null == astCounters[mi])
				continue;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astCounters]", mi, true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// A negative indent is passed down unchanged; otherwise nested records go one level
			// deeper, e.g. indent 2 becomes 3.
			if(0 > (indent))
			{
				iRet = astCounters[mi].visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = astCounters[mi].visualize(ref destBuf, indent + 1, separator);
			}
			
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		// Printed as two hex digits, e.g. 5 becomes 0x05.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bPeriodNum]", "0x{0:x2}",bPeriodNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		if(7 < bPeriodNum)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for (int mi=0;mi<(int)bPeriodNum;mi++){
			if (null == astPeriods[mi])
				continue;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPeriods]", mi, true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if(0 > (indent))
			{
				iRet = astPeriods[mi].visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = astPeriods[mi].visualize(ref destBuf, indent + 1, separator);
			}
			
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		return iRet;
	}
	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		// Checks the buffer bounds, then defers to the overload below.
		if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		return getSizeInfo(srcBuf, ref sizeInfo);
	}
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		// Always reports that no size information is set, whatever srcBuf holds, so sizeInfo is
		// never written.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
 }
}
