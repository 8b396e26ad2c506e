/*
 * Defines a two-field message, a 64-bit unsigned value followed by a 16-bit signed value, and
 * converts it to and from TDR buffers. Each entry point that takes a raw byte array checks it,
 * wraps it in a TdrWriteBuf or TdrReadBuf, and hands off to the overload that works on that
 * wrapper. Writing and both reading paths use the same field order, so bytes written by pack can
 * be read back by unpack. Visualize renders the fields as text, and getSizeInfo reports that no
 * size information is set.
 */
using tsf4g_tdr_csharp;
namespace cs
{
public class CSGameDataSyncReply: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
    /// <summary>
    /// Together these bound the accepted cutVer; with both at 1, every requested version ends up as
    /// 1 after clamping.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    public ulong ullFromPlayerGID;
    public short nIsOK;

    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Writes into the caller's array through a TdrWriteBuf limited to size bytes.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        // Fails before anything is written if the array is null, has length zero, or is shorter
        // than the claimed size.
        if (null == buffer ||
            0 == buffer.GetLength(0) ||
            size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf hostBuf=new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.pack(ref hostBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            // buffer and usedSize are changed only on success, so after a failed write they hold
            // the caller's original values.
            buffer = hostBuf.getBeginPtr();
            usedSize = hostBuf.getUsedSize();
        }
        return iRet;
    }

    /// <summary>
    /// Writes ullFromPlayerGID and then nIsOK, stopping at the first write that fails and returning
    /// its error.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // Zero and any value above CURRVERSION both mean the current version: cutVer 0 becomes 1,
        // and cutVer 7 also becomes 1.
        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = destBuf.writeUInt64(this.ullFromPlayerGID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = destBuf.writeInt16(this.nIsOK);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        return iRet;
    }

    /// <summary>
    /// Unlike pack, this sets usedSize even when reading fails, so the caller can see how far the
    /// read got.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer ||
            0 == buffer.GetLength(0) ||
            size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // The read order has to match the write order in pack; swapping these two reads would
        // place bytes in the wrong fields.
        iRet = srcBuf.readUInt64(ref this.ullFromPlayerGID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = srcBuf.readInt16(ref this.nIsOK);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        return iRet;
    }

    /// <summary>
    /// Same checks and wrapping as unpack, but the work is done by load.
    /// </summary>
    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer ||
            0 == buffer.GetLength(0) ||
            size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // Called on the read buffer before any field is read; after that the reads follow the same
        // field order as unpack.
        srcBuf.disableEndian();  

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readUInt64(ref this.ullFromPlayerGID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = srcBuf.readInt16(ref this.nIsOK);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        return iRet;
    }

    /// <summary>
    /// Builds a new TdrVisualBuf, fills it, and returns its text through buffer even if a field
    /// failed to print.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf tmpBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = this.visualize(ref tmpBuf, indent, separator);
        buffer = tmpBuf.getVisualBuf();

        return iRet;
    }

    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // The "{0:d}" format prints the value in decimal.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent,  separator, "[ullFromPlayerGID]", "{0:d}", this.ullFromPlayerGID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent,  separator, "[nIsOK]", "{0:d}", this.nIsOK);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        return iRet;
    }

    /// <summary>
    /// Checks only the length and size of the array, then delegates to the overload below.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (0 == buffer.GetLength(0) ||
            size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return this.getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO in every case and leaves sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }



}
}
