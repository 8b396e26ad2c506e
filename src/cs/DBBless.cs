/*
 * Serializes a count-prefixed list of at most two BlessUnit records. It writes or reads a
 * signed-byte count, chNum, and then hands each element to BlessUnit's buffer overloads on the
 * same TdrWriteBuf or TdrReadBuf, so the units follow the count in one contiguous stream. pack,
 * unpack and visualize handle only the first chNum units, while load always reads two units
 * whatever chNum holds. The constructor fills astBlessData with two units so that reads have
 * existing objects to fill.
 */
using tsf4g_tdr_csharp;

namespace cs
{
public class DBBless : tsf4g_csharp_interface, IPackable, IUnpackable
{
	public DBBless() {
		// Pre-filling both slots lets unpack and load write into existing units instead of
		// allocating; astBlessData is a public field and can be replaced, which is why the length
		// checks below still apply.
		astBlessData = new BlessUnit[2];
		for (int i = 0; i < 2; ++i) {
			astBlessData[i] = new BlessUnit();
		}
	}
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	public sbyte chNum;
	public BlessUnit[] astBlessData = null; 
	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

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

		// The count byte is written first and only then range-checked against 0..2. With chNum 3,
		// that byte is already in destBuf when TDR_ERR_REFER_SURPASS_COUNT is returned, and the
		// byte-array wrapper then skips updating buffer and usedSize.
		iRet = destBuf.writeInt8(chNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (0 > chNum) 
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (2 < chNum) 
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// A replaced array shorter than chNum is rejected, not padded; with a valid count the
		// output is 1 + 9 × chNum bytes, so two units take 19 bytes.
		if (astBlessData.Length < chNum)
		{
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}

		for (int i = 0; i < chNum; ++i) {
			iRet = astBlessData[i].pack(ref destBuf, cutVer);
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

		iRet = srcBuf.readInt8(ref chNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (0 > chNum) 
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (2 < chNum) 
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// The array only grows and never shrinks: with the default two slots and chNum 1, slot 1
		// keeps its earlier contents, so loops over read data must be bounded by chNum rather than
		// astBlessData.Length.
		if (astBlessData.Length < chNum)
		{
			astBlessData = new BlessUnit[chNum];
			for (int i = 0; i < chNum; ++i) {
				astBlessData[i] = new BlessUnit();
			}
		}

		for (int i = 0; i < chNum; ++i) {
			iRet = astBlessData[i].unpack(ref srcBuf, cutVer);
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
		// load uses a fixed layout: after disableEndian it reads chNum without range checks and
		// then always two full units, 1 + 2 × 9 = 19 bytes, regardless of the count.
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

		iRet = srcBuf.readInt8(ref chNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (astBlessData.Length < 2)
		{
			astBlessData = new BlessUnit[2];
			for (int i = 0; i < 2; ++i) {
				astBlessData[i] = new BlessUnit();
			}
		}
		// Each BlessUnit.load also calls disableEndian on the same shared srcBuf before reading
		// its fields.
		for (int i = 0; i < 2; ++i) {
			iRet = astBlessData[i].load(ref srcBuf, cutVer);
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
                    "[chNum]" ,"0x{0:x2}", chNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;	 
		}

		if (0 > chNum) 
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (2 < chNum) 
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// Only the first chNum units are printed, and null slots are skipped; each unit gets an
		// indexed header from printVariable before its own fields.
		for (int i = 0; i < chNum; ++i) {
			if (null == astBlessData[i]) 
			{
				continue;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,
					"[astBlessData]", i, true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{
				return iRet;	
			}
			// A negative indent is passed to the children unchanged; otherwise the children are
			// indented one level deeper than this record.
			if (0 > indent)	
			{
				iRet = astBlessData[i].visualize(ref destBuf, indent, separator);
			} 
			else 
			{
				iRet = astBlessData[i].visualize(ref destBuf, indent + 1, separator);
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
		if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(srcBuf, ref sizeInfo);
	}

	/// <summary>
	/// As in BlessUnit, no size field is defined, so this returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
	/// does not write sizeInfo.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

}
}
