/*
 * Keeps a fixed table of 200 counter records, a count-prefixed list of up to 7 period records and
 * 11 unsigned 16-bit limits, and converts it to and from TDR binary and text forms. pack and
 * unpack always write or read all 200 CounterOption records with no count before them, then a byte
 * bPeriodNum with that many CounterPeriod records, then the 11 TypeLmt values. load uses a fully
 * fixed layout and reads all 7 period slots whatever bPeriodNum says. Nested records go through
 * their own pack, unpack, load and visualize methods, which share the same buffer and cutVer.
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

 public class DailyCounter : tsf4g_csharp_interface, IPackable, IUnpackable
 {
	/// <summary>
	/// These bound the cutVer accepted by pack, unpack and load; with both at 1, every accepted
	/// cutVer becomes 1.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	public CounterOption[] astCounters;
	public byte bPeriodNum;
	public CounterPeriod[] astPeriods;
	/// <summary>
	/// Always 11 values, present in every format with no length field ahead of them.
	/// </summary>
	public ushort[] TypeLmt;
	/// <summary>
	/// Fills the arrays to their full sizes; pack, unpack and load index all 200 counters and all
	/// 11 limits directly, so these lengths are a precondition for every call.
	/// </summary>
	public DailyCounter()
	{
		astCounters=new CounterOption[200];
		for( int i=0; i<200; ++i ){
			astCounters[i]=new CounterOption();
		}
		astPeriods=new CounterPeriod[7];
		for( int i=0; i<7; ++i ){
			astPeriods[i]=new CounterPeriod();
		}
		TypeLmt=new ushort[11];
	}
	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// Rejects a null or empty array, or a size beyond its length, before writing.
		if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if(iRet == TdrError.ErrorType.TDR_NO_ERROR)
		{
			// buffer and usedSize change only when packing succeeded.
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

		// All 200 counters are written every time, so the reader must already know the fixed
		// count.
		for (int mi=0;mi<200;mi++){
			iRet = astCounters[mi].pack(ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		}

		// The count byte is written before its range check, so a failing check leaves it already
		// in destBuf.
		iRet = destBuf.writeUInt8(bPeriodNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (7 < bPeriodNum )
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// Refuses a period array that is shorter than the count it claims.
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
		// The 11 limits follow the periods, each written as a 16-bit value.
		for (int ai=0;ai<11;ai++){
			iRet = destBuf.writeUInt16(TypeLmt[ai]);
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

		// usedSize is reported even after a failed unpack, showing how far reading went.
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

		// The existing 200 counter objects are refilled in place; no array is allocated here.
		for (int mi=0;mi<200;mi++){
			iRet = astCounters[mi].unpack(ref srcBuf, cutVer);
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

		// A too-short period array is replaced by exactly bPeriodNum fresh entries; otherwise
		// existing objects are reused and later slots keep their old values.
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
		for (int ai=0;ai<11;ai++){
			// Each value is read straight into its array slot by ref.
			iRet = srcBuf.readUInt16(ref TypeLmt[ai]);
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
		// disableEndian is applied to srcBuf before any read, and the nested loads share this
		// srcBuf.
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

		// This relies on astCounters still holding the 200 objects the constructor created; only
		// the period array is regrown below.
		for (int mi=0;mi<200;mi++){
		iRet = astCounters[mi].load(ref srcBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		}

		// Stored without a range check; all 7 period slots follow whatever it holds.
		iRet = srcBuf.readUInt8(ref bPeriodNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Makes sure 7 slots exist, because the loop reads every one of them.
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
		for (int ai=0;ai<11;ai++){
		iRet = srcBuf.readUInt16(ref TypeLmt[ai]);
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
		buffer = destBuf.getVisualBuf();
		return iRet;
	}
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		// With no count field, every non-null slot of the 200 is printed.
		for (int mi=0;mi<200;mi++){
			if (null == astCounters[mi])
				continue;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astCounters]", mi, true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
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
		// Shown as two hex digits, e.g. 3 becomes 0x03.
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
			// A negative indent is passed down unchanged; otherwise nested output goes one level
			// deeper.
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
		// printArray writes the label and the length 11, and then each limit is appended in
		// decimal.
		iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[TypeLmt]", 11);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		for (int i=0;i<11;i++){
			iRet = destBuf.sprintf("{0:d}",TypeLmt[i]);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		// A final separator ends the limits line.
		iRet = destBuf.sprintf("{0}",separator); 
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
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
		// Always reports that no size information is set, and leaves sizeInfo unchanged.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
 }
}
