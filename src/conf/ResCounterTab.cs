/*
 * Serializes a table of up to 300 ResCounter records preceded by their count, and prints it as
 * text. pack and unpack write or read iTotal first, then exactly iTotal counters through each
 * ResCounter's own buffer methods, so the records follow one another in a single buffer. load
 * instead reads iTotal and then all 300 slots, whatever the count says. The constructor and load
 * keep astCounter at 300 entries or more, and unpack replaces the array only when it is shorter
 * than the count being read.
 */
using System;
using tsf4g_tdr_csharp;
namespace conf
{
public class ResCounterTab : tsf4g_csharp_interface, IPackable, IUnpackable
{
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	/// <summary>
	/// Number of leading astCounter entries that pack, unpack and visualize treat as in use; these
	/// methods accept 0 to 300.
	/// </summary>
	public Int32 iTotal;
	public ResCounter[] astCounter;
	public ResCounterTab()
	{
		// Every slot is filled up front, so pack, unpack and load can call into any entry up to
		// 300 without null checks.
		this.astCounter = new ResCounter[300];

		for (int del_i = 0; del_i < 300; del_i++)
		{
			astCounter[del_i] = new ResCounter();
		}
	}
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }
    /// <summary>
    /// As in ResCounter, the buffer reference and usedSize change only when packing succeeds.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
		if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        if((int)TdrError.ErrorType.TDR_NO_ERROR == (int)iRet)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return iRet;
    }
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if(0 == cutVer || ResCounterTab.CURRVERSION < cutVer)
			cutVer = ResCounterTab.CURRVERSION;

		if(ResCounterTab.BASEVERSION > cutVer)
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		// The count is written before it is range-checked, so if a check below fails the count is
		// already in destBuf, although the array overload then leaves usedSize unchanged.
		iRet = destBuf.writeInt32(iTotal);
		if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
		{
			return iRet;
		}

		if(0 > iTotal)
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		if(300 < iTotal)
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		// Rejects a count larger than the current array; for example, iTotal 5 with a 3-entry
		// astCounter returns this error.
		if(astCounter.Length < iTotal)
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;

		// Each counter packs with the cutVer already normalized above, so the whole table uses one
		// version.
		for (int i = 0; i < iTotal; i++)
		{
			iRet = astCounter[i].pack(ref destBuf, cutVer);
			if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
			{
				return iRet;
			}
		}

		return iRet;
    }
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
		if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
		return iRet;
    }
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if(0 == cutVer || ResCounterTab.CURRVERSION < cutVer)
			cutVer = ResCounterTab.CURRVERSION;

		if(ResCounterTab.BASEVERSION > cutVer)
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		iRet = srcBuf.readInt32(ref iTotal);
		if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
		{
			return iRet;
		}

		if(0 > iTotal)
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		if(300 < iTotal)
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		// The array only grows, never shrinks. With the default 300 entries this branch runs only
		// if astCounter was replaced by a shorter array. Slots past iTotal keep whatever they held
		// before.
		if(astCounter.Length < iTotal)
		{
			astCounter = new ResCounter[iTotal];
			for (int del_i = 0; del_i < iTotal; del_i++)
			{
				astCounter[del_i] = new ResCounter();
			}
		}

		// Example: with iTotal 2, two records are read back to back from the same srcBuf into
		// slots 0 and 1.
		for (int i = 0; i < iTotal; i++)
		{
			iRet = astCounter[i].unpack(ref srcBuf, cutVer);
			if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
			{
				return iRet;
			}
		}

		return iRet;
    }

    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
		if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
		return iRet;
    }
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
		srcBuf.disableEndian();
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if(0 == cutVer || ResCounterTab.CURRVERSION < cutVer)
			cutVer = ResCounterTab.CURRVERSION;

		if(ResCounterTab.BASEVERSION > cutVer)
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		// Unlike in unpack, iTotal is not range-checked here, and the loop below does not depend
		// on it.
		iRet = srcBuf.readInt32(ref iTotal);
		if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
		{
			return iRet;
		}

		// Ensures at least 300 slots, because the loop below always loads 300 records.
		if(this.astCounter.Length < 300)
		{
			this.astCounter = new ResCounter[300];
			for (int del_i = 0; del_i < 300; del_i++)
			{
				astCounter[del_i] = new ResCounter();
			}
		}

		// Reads every slot, so the source must hold 300 records after the count. Each child load
		// calls disableEndian again on the same buffer.
		for (int i = 0; i < 300; i++)
		{
			iRet = astCounter[i].load(ref srcBuf, cutVer);
			if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
			{
				return iRet;
			}
		}

		return iRet;
    }

    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf visualBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize(ref visualBuf, indent, separator);
        buffer = visualBuf.getVisualBuf();
        return iRet;
    }
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", this.iTotal);
        if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
        {
            return iRet;
        }
	// iTotal is printed before it is checked, so an out-of-range count still appears in the output
	// before the error is returned.
	if(0 > iTotal)
		return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	if(300 < iTotal)
		return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	for (int i = 0; i < iTotal; i++)
	{
		// Null entries are skipped without output, so their index is missing from the text.
		if(astCounter[i] == null)
			continue;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astCounter]", i, true);
            if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
            {
                return iRet;
            }
            // A negative indent is passed through unchanged; otherwise nested counters are
            // indented one level deeper, for example indent 2 becomes 3.
            if (0 > indent) {
                iRet = astCounter[i].visualize(ref destBuf, indent , separator);
            }
            else {
                iRet = astCounter[i].visualize(ref destBuf, indent + 1, separator);
            }
            if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
            {
                return iRet;
            }
	}
        return iRet;
    }

	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
	{
		if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
	}
    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
