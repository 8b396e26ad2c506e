/*
 * Serializes a frame record made of an int command followed by a CSKeyFrameUnion whose encoding is
 * chosen by that command. There are three paths: pack writes the record, unpack reads the same
 * layout back, and load reads it after calling disableEndian on the source buffer. Each byte-array
 * overload validates the array, wraps it in a TdrWriteBuf or TdrReadBuf and calls the buffer
 * overload. The buffer overload clamps the version, handles iCmd itself and then passes iCmd,
 * widened to long, to the union. iCmd must be read before the union because the union needs it as
 * its selector. visualize prints both fields as indented text.
 */
using tsf4g_tdr_csharp;

namespace cs
{
public class CSKeyFramePkg : tsf4g_csharp_interface, IPackable, IUnpackable
{
    /// <summary>
    /// The union is created up front so pack, unpack, load and visualize can call into stFramePkg
    /// without a null check.
    /// </summary>
    public CSKeyFramePkg ()
    {
        stFramePkg = new CSKeyFrameUnion();
    }
    /// <summary>
    /// Together with CURRVERSION this bounds cutVer; both are 1, so every accepted call runs at
    /// version 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }
    /// <summary>
    /// Rejects a null or empty array and a size larger than the array before building a write
    /// buffer of size bytes.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer)
            || (0 == buffer.GetLength(0))
            || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        // buffer and usedSize are updated only on success, so on any error the caller's values
        // stay as they were.
        if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            // buffer is taken back from the write buffer's getBeginPtr rather than assumed to be
            // the array passed in.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // A cutVer of 0 or above CURRVERSION becomes CURRVERSION, e.g. 0 or 5 both become 1; after
        // this, the BASEVERSION check is the only version failure.
        if ((0 == cutVer) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // iCmd goes out first so a reader knows which union member follows before decoding it.
        iRet = destBuf.writeInt32(iCmd);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        long pkgCmd = (long)(iCmd);
        // The union's pack receives the command as its selector and the same clamped cutVer, and
        // writes into the same buffer right after iCmd.
        iRet = stFramePkg.pack(pkgCmd, ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        return iRet;
    }
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer)
            || (0 == buffer.GetLength(0))
            || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        // usedSize is set even when unpacking fails, so it shows how far reading got before the
        // error.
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

        // iCmd is read into the field before the union is decoded, since the union's unpack is
        // selected by it.
        iRet = srcBuf.readInt32(ref iCmd);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        long pkgCmd = (long)(iCmd);
        iRet = stFramePkg.unpack(pkgCmd, ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        return iRet;
    }
    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer)
            || (0 == buffer.GetLength(0))
            || (size > buffer.GetLength(0)))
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
        // Apart from calling load on the union, this call is the only difference between load and
        // unpack in this class.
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

        iRet = srcBuf.readInt32(ref iCmd);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        long pkgCmd = (long)(iCmd);
        // The union is loaded rather than unpacked, keeping the whole record on the load path.
        iRet = stFramePkg.load(pkgCmd, ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        return iRet;
    }

    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf tempBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize(ref tempBuf, indent, separator);

        buffer = tempBuf.getVisualBuf();

        return iRet;
    }

    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // iCmd is printed first in decimal, then a [stFramePkg] header, then the union's own
        // fields.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCmd]", "{0:d}", iCmd);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stFramePkg]", true);

        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        long pkgCmd = (long)(iCmd);

        // A negative indent is passed on unchanged, while a non-negative one grows by one so the
        // union's fields print one level deeper than the header.
        if (0 > indent)
        {
            iRet = stFramePkg.visualize(pkgCmd, ref destBuf, indent, separator);
        }
        else
        {
            iRet = stFramePkg.visualize(pkgCmd, ref destBuf, indent + 1, separator);
        }

        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Checks only the array's length against size before delegating; the buffer overload returns
    /// TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading, so sizeInfo is never set.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }


    /// <summary>
    /// Selector for stFramePkg: pack writes it before the union, and unpack and load read it before
    /// the union.
    /// </summary>
    public int iCmd;
    public CSKeyFrameUnion stFramePkg;
}
}
