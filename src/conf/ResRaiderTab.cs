/*
 * Holds a table of up to 50 ResRaider records plus a count, and moves it between TDR buffers and
 * text. pack and unpack carry an Int32 count followed by only the first iTotal records, and check
 * that the count lies in 0..50. load reads the count and then reads all 50 record slots whatever
 * the count says. construct resets the count and every slot, and visualize prints the count and
 * then the first iTotal records.
 */
namespace conf
{
using System;
using tsf4g_tdr_csharp;

/// <summary>
/// astData starts with 50 filled slots; iTotal tells pack, unpack and visualize how many of them
/// hold meaningful data.
/// </summary>
public class ResRaiderTab	: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
	public int iTotal;
	public ResRaider[] astData;
	public ResRaiderTab()
	{
		astData = new ResRaider[50];
		for( int i=0; i<50; ++i)
		{
			astData[i] = new ResRaider();
		}
	}
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	/// <summary>
	/// Resets iTotal to 0 and constructs all 50 slots, not just the used ones, stopping at the
	/// first slot whose construct fails.
	/// </summary>
	public TdrError.ErrorType construct() {
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		iTotal = 0;
		for (uint i=0; i<50; ++i) {
			iRet = astData[i].construct();
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet; 
		}
		return iRet;
	}
	public TdrError.ErrorType pack( ref Byte[] buffer, int size, ref int usedSize, uint cutVer) {
		if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) {
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrWriteBuf destBuf = new TdrWriteBuf( ref buffer, size);
		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return iRet;
	}

	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if ( (0 == cutVer) || (cutVer > CURRVERSION))
		{
			cutVer = CURRVERSION;
		}

		if (cutVer < BASEVERSION)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// The count is written first and range-checked afterwards: an iTotal of -1 fails with
		// TDR_ERR_MINUS_REFER_VALUE and 51 with TDR_ERR_REFER_SURPASS_COUNT, in both cases after
		// the count has been written.
		iRet = destBuf.writeInt32(iTotal);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;

		if (0 > iTotal)
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		if (50 < iTotal)
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

		// Covers the case where astData has been replaced by a shorter array; the constructor's 50
		// slots with iTotal at most 50 pass this check.
		if( astData.Length < iTotal) {
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}
		// Only the first iTotal records are written; an iTotal of 3 packs the count plus records
		// 0, 1 and 2.
		for (int i=0; i<iTotal; ++i) {
			iRet = astData[i].pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
				return iRet;
		}
		return iRet;
	}

	public TdrError.ErrorType unpack( ref Byte[] buffer, int size, ref int usedSize, uint cutVer) {
		if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) {
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}
	public TdrError.ErrorType unpack(ref TdrReadBuf  srcBuf, uint cutVer) {
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		//为了兼容旧的头文件，如果设计为0，则认为是当前版本
		if ( (0 == cutVer) || (cutVer > CURRVERSION))
		{
			cutVer = CURRVERSION;
		}

		/*如果对端的TDR的版本号低于当前代码的版本号，则认为是低俗命令*/	
		if (cutVer < BASEVERSION)
		{
			
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt32(ref iTotal);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;
		// A decoded count outside 0..50 is rejected before astData is touched, though iTotal
		// already holds the rejected value.
		if (0 > iTotal)
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		if (50 < iTotal)
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

		// Grows astData only when it is shorter than the count, and then creates exactly iTotal
		// fresh records.
		if( astData.Length < iTotal) {
			astData = new ResRaider[iTotal];
			for( int i=0; i<iTotal; ++i) {
				astData[i] = new ResRaider();
			}
		}

		// Slots from iTotal onward are left as they were, so records from an earlier decode can
		// remain past the count.
		for (int i=0; i<iTotal; ++i) {
			iRet = astData[i].unpack(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
				return iRet;
		}
		return iRet;
	}
	public TdrError.ErrorType load( ref Byte[] buffer, int size, ref int usedSize, uint cutVer) {
		if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) {
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
		TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}
	public TdrError.ErrorType load(ref TdrReadBuf  srcBuf, uint cutVer) {
		srcBuf.disableEndian();
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		//为了兼容旧的头文件，如果设计为0，则认为是当前版本
		if ( (0 == cutVer) || (cutVer > CURRVERSION))
		{
			cutVer = CURRVERSION;
		}

		/*如果对端的TDR的版本号低于当前代码的版本号，则认为是低俗命令*/	
		if (cutVer < BASEVERSION)
		{
			
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// The count is not range-checked here, and 50 records are read afterwards, so the input
		// must contain a full table of 50 whatever the count says.
		iRet = srcBuf.readInt32(ref iTotal);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;

		// Replaces a shorter array outright so that all 50 slots exist before the fixed-size read.
		if( astData.Length < 50) {
			astData = new ResRaider[50];
			for( int i=0; i<50; ++i) {
				astData[i] = new ResRaider();
			}
		}

		for (int i=0; i<50; ++i) {
			iRet = astData[i].load(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
				return iRet;
		}
		return iRet;
	}
	public TdrError.ErrorType visualize(ref String buffer, int indent, char separator) {
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return iRet;
	}
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;
		// The range check comes after the count is printed, so an out-of-range count still appears
		// in the text before the error is returned.
		if (0 > iTotal)
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		if (50 < iTotal)
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		
		for (int i=0; i<iTotal; ++i) {
			if (null == astData[i])
				continue;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
				return iRet;
			// A negative indent stays as it is, while a non-negative one prints each record one
			// level deeper than the table.
			if (0 > indent) {
				iRet = astData[i].visualize(ref destBuf, indent, separator);
			}
			else {
				iRet = astData[i].visualize(ref destBuf, indent +1, separator);
			}
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
				return iRet;
		}
		return iRet;
	}
	public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo) {
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(srcBuf, ref sizeInfo);
	}
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
