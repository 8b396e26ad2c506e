/*
 * Serializes one counter record (an ID, a one-byte type and a limit) to and from TDR buffers, and
 * prints it as text. The byte-array overloads of pack, unpack and load check the array, wrap it in
 * a TdrWriteBuf or TdrReadBuf, and hand off to the buffer overloads. Those overloads handle the
 * three fields in the fixed order iID, chType, iLimit. A record must therefore be read back in the
 * same order it was written. load differs from unpack only by calling disableEndian on the read
 * buffer first.
 */
using System;
using tsf4g_tdr_csharp;
namespace conf
{
public class ResCounter : tsf4g_csharp_interface, IPackable, IUnpackable
{
	/// <summary>
	/// Version bounds for this record: a requested cutVer is normalized against CURRVERSION and
	/// rejected if it ends up below BASEVERSION.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	public Int32 iID;
	public SByte chType;
	public Int32 iLimit;
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }
    /// <summary>
    /// size must not exceed the array length. On success the buffer reference is reassigned from
    /// getBeginPtr and usedSize reports the bytes written; on any error both ref arguments keep the
    /// values the caller passed.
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
		// A cutVer of 0 means the current version, and any value above CURRVERSION is clamped down
		// to it; for example, both 0 and 5 become 1 here.
		if(0 == cutVer || ResCounter.CURRVERSION < cutVer)
			cutVer = ResCounter.CURRVERSION;

		if(ResCounter.BASEVERSION > cutVer)
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		// Each write stops at the first non-success code, so a failure on a later field leaves the
		// earlier fields already written into destBuf.
		iRet = destBuf.writeInt32(iID);
		if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt8(chType);
		if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(iLimit);
		if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
		{
			return iRet;
		}

		return iRet;
    }
    /// <summary>
    /// usedSize is set even when unpacking fails, reporting how far the read buffer got before the
    /// error.
    /// </summary>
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
		if(0 == cutVer || ResCounter.CURRVERSION < cutVer)
			cutVer = ResCounter.CURRVERSION;

		if(ResCounter.BASEVERSION > cutVer)
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		// Fields are overwritten one at a time, so after a read error the fields before it hold
		// new values and the rest keep their old ones.
		iRet = srcBuf.readInt32(ref iID);
		if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt8(ref chType);
		if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iLimit);
		if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
		{
			return iRet;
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
		// Apart from this call, load reads the same fields in the same order as unpack, with the
		// same cutVer handling.
		srcBuf.disableEndian();
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if(0 == cutVer || ResCounter.CURRVERSION < cutVer)
			cutVer = ResCounter.CURRVERSION;

		if(ResCounter.BASEVERSION > cutVer)
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		iRet = srcBuf.readInt32(ref iID);
		if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt8(ref chType);
		if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref iLimit);
		if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
		{
			return iRet;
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
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", this.iID);
        if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
        {
            return iRet;
        }
        // chType is printed as two hex digits, so a value of 10 appears as 0x0a; the two integers
        // are printed in decimal.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chType]", "0x{0:x2}", this.chType);
        if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLimit]", "{0:d}", this.iLimit);
        if((int)TdrError.ErrorType.TDR_NO_ERROR != (int)iRet)
        {
            return iRet;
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
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without writing sizeInfo, so the byte-array overload
    /// above can report only that result or an invalid buffer.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
