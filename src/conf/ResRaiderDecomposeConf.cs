/*
 * Defines two fixed-layout records and converts them to and from binary TDR buffers and readable
 * text. ResRaiderDecompose holds an object ID and a count. ResRaiderDecomposeConf holds an ID, a
 * star object ID, five star counts and eleven ResRaiderDecompose entries. In
 * ResRaiderDecomposeConf, pack, unpack, load and visualize each handle the record's own scalar
 * fields in declaration order, then call the matching method on each nested entry in index order
 * with the same buffer and version. Every byte-array or string overload wraps its argument in a
 * TDR buffer and forwards to the buffer overload, which does the field work.
 */
namespace conf
{
using System;
using tsf4g_tdr_csharp;

/// <summary>
/// Packed as two consecutive Int32 fields, iObjID then iObjNum; pack, unpack and load must keep
/// this order to stay compatible with existing data.
/// </summary>
public class ResRaiderDecompose	: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
	public int iObjID;
	public int iObjNum;
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	/// <summary>
	/// Does no reset: fields keep whatever values they already hold, which is zero on a new
	/// instance.
	/// </summary>
	public TdrError.ErrorType construct() {
		return TdrError.ErrorType.TDR_NO_ERROR;
	}
	/// <summary>
	/// A null or empty array, or a size larger than the array, is rejected before any wrapping.
	/// buffer and usedSize are reassigned only when packing succeeds, so on failure the caller
	/// still sees its original values.
	/// </summary>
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

		// A cutVer of 0, or any value above CURRVERSION, means the current version; with both
		// constants at 1, a cutVer of 0, 1 or 7 becomes 1.
		if ( (0 == cutVer) || (cutVer > CURRVERSION))
		{
			cutVer = CURRVERSION;
		}

		if (cutVer < BASEVERSION)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// Each write is checked at once and the first failing code is returned, so the fields
		// after it are not written.
		iRet = destBuf.writeInt32(iObjID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;

		iRet = destBuf.writeInt32(iObjNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;
		return iRet;
	}

	/// <summary>
	/// Unlike pack, usedSize is set whether or not decoding succeeded, so it reports how far the
	/// reader got before any failure.
	/// </summary>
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

		// Reads in the same order pack writes; if the first read fails, iObjNum keeps its previous
		// value.
		iRet = srcBuf.readInt32(ref iObjID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;

		iRet = srcBuf.readInt32(ref iObjNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;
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
	/// <summary>
	/// Reads the same field sequence as unpack but first calls disableEndian on srcBuf; because
	/// srcBuf is a ref parameter, the call is made on the caller's own buffer.
	/// </summary>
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

		iRet = srcBuf.readInt32(ref iObjID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;

		iRet = srcBuf.readInt32(ref iObjNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;
		return iRet;
	}
	/// <summary>
	/// Builds a fresh text buffer for this record alone and hands its contents back through buffer
	/// even when a print step failed, so the string may be partial.
	/// </summary>
	public TdrError.ErrorType visualize(ref String buffer, int indent, char separator) {
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return iRet;
	}
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		// Each field is printed as a labelled decimal value at the given indent, and the first
		// failing print stops the output.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iObjID]", "{0:d}", iObjID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iObjNum]", "{0:d}", iObjNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;
		return iRet;
	}
	/// <summary>
	/// Checks size against the array, then forwards to an overload that reports size info as not
	/// set, so a buffer that passes the check yields TDR_ERR_HAVE_NOT_SET_SIZEINFO.
	/// </summary>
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
/// <summary>
/// Field order on the wire is iID, iStarDecomposeObjID, five StarDecomposeObjNum values, then
/// eleven ResRaiderDecompose pairs, 29 Int32 values in all. Neither array length is stored, so both
/// lengths are fixed by the code.
/// </summary>
public class ResRaiderDecomposeConf	: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
	public int iID;
	public int iStarDecomposeObjID;
	public int[] StarDecomposeObjNum;
	public ResRaiderDecompose[] astRankDecomposeObj;
	/// <summary>
	/// Allocates both arrays and fills all eleven entry slots, so pack, unpack and load can call
	/// into each entry directly; a shorter array put in their place would make those fixed loops
	/// index past its end.
	/// </summary>
	public ResRaiderDecomposeConf()
	{
		StarDecomposeObjNum = new int[5];
		astRankDecomposeObj = new ResRaiderDecompose[11];
		for( int i=0; i<11; ++i)
		{
			astRankDecomposeObj[i] = new ResRaiderDecompose();
		}
	}
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	/// <summary>
	/// Resets neither the fields nor the nested entries; they keep their constructed or last
	/// decoded values.
	/// </summary>
	public TdrError.ErrorType construct() {
		return TdrError.ErrorType.TDR_NO_ERROR;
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

		iRet = destBuf.writeInt32(iID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;

		iRet = destBuf.writeInt32(iStarDecomposeObjID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;

		// Writes exactly five counts, from indices 0 to 4, whatever the array's actual length.
		for (int i=0; i<5; ++i) {
			iRet = destBuf.writeInt32(StarDecomposeObjNum[i]);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
				return iRet;
		}

		// Each nested entry gets the cutVer already normalized here, so the entry's own
		// normalization receives a value in range.
		for (int i=0; i<11; ++i) {
			iRet = astRankDecomposeObj[i].pack(ref destBuf, cutVer);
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

		iRet = srcBuf.readInt32(ref iID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;

		iRet = srcBuf.readInt32(ref iStarDecomposeObjID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;

		// Reads straight into the existing array slots without reallocating, so
		// StarDecomposeObjNum must already hold at least five elements.
		for (int i=0; i<5; ++i) {
			iRet = srcBuf.readInt32(ref StarDecomposeObjNum[i]);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
				return iRet;
		}

		// Decoding stops at the first failing entry: entries before it hold new values and those
		// after it keep their old ones.
		for (int i=0; i<11; ++i) {
			iRet = astRankDecomposeObj[i].unpack(ref srcBuf, cutVer);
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
	/// <summary>
	/// Same layout as unpack, but it calls disableEndian first and uses load on the nested entries,
	/// each of which calls disableEndian again on the same buffer.
	/// </summary>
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

		iRet = srcBuf.readInt32(ref iID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;

		iRet = srcBuf.readInt32(ref iStarDecomposeObjID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;

		for (int i=0; i<5; ++i) {
			iRet = srcBuf.readInt32(ref StarDecomposeObjNum[i]);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
				return iRet;
		}

		for (int i=0; i<11; ++i) {
			iRet = astRankDecomposeObj[i].load(ref srcBuf, cutVer);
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
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iStarDecomposeObjID]", "{0:d}", iStarDecomposeObjID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;

		// Prints the array header with count 5, then the five values through sprintf with nothing
		// between them, and a single separator after the last one.
		iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[StarDecomposeObjNum]", 5);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;
		for (int i=0; i<5; ++i) {
			iRet = destBuf.sprintf("{0:d}", StarDecomposeObjNum[i]);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
				return iRet;
		}
		iRet = destBuf.sprintf("{0}", separator);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			return iRet;

		// An empty slot is skipped rather than treated as an error; every slot is filled by the
		// constructor.
		for (int i=0; i<11; ++i) {
			if (null == astRankDecomposeObj[i])
				continue;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astRankDecomposeObj]", i, true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
				return iRet;
			// A negative indent is passed unchanged to the nested entries, while a non-negative
			// one grows by one level; an indent of 0 here prints each entry at 1.
			if (0 > indent) {
				iRet = astRankDecomposeObj[i].visualize(ref destBuf, indent, separator);
			}
			else {
				iRet = astRankDecomposeObj[i].visualize(ref destBuf, indent +1, separator);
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
	/// <summary>
	/// Every call reports size info as not set; the byte-array overload only adds its buffer checks
	/// in front of this.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
