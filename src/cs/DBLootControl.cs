/*
 * Serializes a 16-bit count, nNum, followed by two arrays that share that count and hold at most
 * 50 entries each: 16-bit values in LootControlID and one-byte values in szLootControlFailCounter.
 * pack and unpack move the count, then the first nNum ids, then the first nNum counters, so all
 * ids come before all counters in the stream. load instead reads the count and then both arrays at
 * their full length of 50. visualize prints the count and then each array's first nNum elements,
 * each array followed by a separator.
 */
using tsf4g_tdr_csharp;

namespace cs
{
public class DBLootControl : tsf4g_csharp_interface, IPackable, IUnpackable
{
	public DBLootControl() {
		// Both arrays start at the maximum length of 50, so load can fill them in place and pack
		// accepts any in-range nNum.
		LootControlID = new short[50];
		szLootControlFailCounter = new byte[50];
	}
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	public short nNum;
	public short[] LootControlID = null; 
	public byte[] szLootControlFailCounter = null; 
	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	/// <summary>
	/// On success, buffer receives destBuf.getBeginPtr() and usedSize receives the bytes written;
	/// on failure, both are left unchanged.
	/// </summary>
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR == iRet) 
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return iRet;
	}

	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// The count goes first as a 16-bit value; with nNum 3 the packed size is 2 + 3 × 2 + 3 × 1
		// = 11 bytes.
		iRet = destBuf.writeInt16(nNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (0 > nNum) 
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (50 < nNum) 
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		if (LootControlID.Length < nNum)
		{
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}

		for (int i = 0; i < nNum; ++i) {
			iRet = destBuf.writeInt16(LootControlID[i]);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{
				return iRet;
			}	
		}

		if (0 > nNum) 
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (50 < nNum) 
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// Each array is checked against nNum separately. If only szLootControlFailCounter has been
		// replaced with a shorter array, the ids are already in destBuf when
		// TDR_ERR_VAR_ARRAY_CONFLICT is returned.
		if (szLootControlFailCounter.Length < nNum)
		{
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}

		for (int i = 0; i < nNum; ++i) {
			iRet = destBuf.writeUInt8(szLootControlFailCounter[i]);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{
				return iRet;
			}	
		}

		return iRet;
	}

	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt16(ref nNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (0 > nNum) 
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (50 < nNum) 
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// The arrays are reallocated only when they are too short, so entries past nNum keep
		// values from earlier reads; reading nNum 2 into the default 50-slot arrays overwrites
		// only slots 0 and 1.
		if (LootControlID.Length < nNum)
		{
			LootControlID = new short[nNum];
		}

		for (int i = 0; i < nNum; ++i) {
			iRet = srcBuf.readInt16(ref LootControlID[i]);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{
				return iRet;
			}	
		}

		if (0 > nNum) 
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (50 < nNum) 
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		if (szLootControlFailCounter.Length < nNum)
		{
			// A replacement array is sized exactly nNum, not 50, so a later load on this object
			// reallocates it to 50.
			szLootControlFailCounter = new byte[nNum];
		}

		for (int i = 0; i < nNum; ++i) {
			iRet = srcBuf.readUInt8(ref szLootControlFailCounter[i]);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{
				return iRet;
			}	
		}
		return iRet;
	}

	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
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
		// load uses a fixed layout: after disableEndian it reads nNum without range checks and
		// then always 50 ids and 50 counters, a total of 2 + 100 + 50 = 152 bytes regardless of
		// nNum.
		srcBuf.disableEndian();
	
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt16(ref nNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Arrays shorter than 50, such as those left by unpack, are replaced before the
		// fixed-length reads so that indexes 0..49 exist.
		if (LootControlID.Length < 50)
		{
			LootControlID = new short[50];
		}
		for (int i = 0; i < 50; ++i) {
			iRet = srcBuf.readInt16(ref LootControlID[i]);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}	
		}

		if (szLootControlFailCounter.Length < 50)
		{
			szLootControlFailCounter = new byte[50];
		}
		for (int i = 0; i < 50; ++i) {
			iRet = srcBuf.readUInt8(ref szLootControlFailCounter[i]);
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
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                    "[nNum]" ,"{0:d}", nNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;	 
		}

		// nNum is a public field, so it is range-checked here too; an out-of-range value stops
		// output after the count has already been printed.
		if (0 > nNum) 
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (50 < nNum) 
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// printArray writes the array header with nNum, the elements are then appended by sprintf,
		// and a separator closes the group.
		iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[LootControlID]", nNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		for (int i = 0; i < nNum; ++i) {
			iRet = destBuf.sprintf("{0:d}", LootControlID[i]);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;	 
			}
		}

		iRet = destBuf.sprintf("{0}", separator);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;	 
		}

		if (0 > nNum) 
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (50 < nNum) 
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szLootControlFailCounter]", nNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		for (int i = 0; i < nNum; ++i) {
			// Counters are printed as two hex digits each, so 10 appears as 0x0a, while ids use
			// decimal.
			iRet = destBuf.sprintf("0x{0:x2}", szLootControlFailCounter[i]);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;	 
			}
		}

		iRet = destBuf.sprintf("{0}", separator);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;	 
		}

		return iRet;
	}

	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(srcBuf, ref sizeInfo);
	}

	/// <summary>
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO; sizeInfo is not written.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

}
}
