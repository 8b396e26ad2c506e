/*
 * Defines a message made of two integer fields, two nested CSObjPos values and a float, and
 * converts it to and from TDR buffers. For each operation, the byte-array overload checks the
 * array, wraps it, and calls the buffer overload. That overload writes or reads the fields in a
 * fixed order, passing the nested positions to CSObjPos's own pack, unpack or load at the point
 * where they sit in the sequence. Visualize prints the scalar fields directly and, for each
 * position, prints a header line followed by the nested object's own fields. getSizeInfo reports
 * that no size information is available.
 */
using tsf4g_tdr_csharp;
namespace cs
{
public class CSMove: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
    /// <summary>
    /// All three version checks in this class use these bounds; with both set to 1, any cutVer ends
    /// up as 1 after clamping.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    public ulong ullPlayerGID;
    public int iObjID;
    /// <summary>
    /// The nested values are written and read in place: stFromPos first, then stToPos.
    /// </summary>
    public CSObjPos stFromPos;
    public CSObjPos stToPos;
    public float fSpeed;

    /// <summary>
    /// Creates both nested positions here, because pack, unpack, load and visualize call methods on
    /// them without checking for null.
    /// </summary>
    public CSMove()
    {
        stFromPos = new CSObjPos();
        stToPos = new CSObjPos();
    }

    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Wraps the caller's array in a TdrWriteBuf limited to size bytes and writes the whole message
    /// into it.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        // Rejects a null array, an array of length zero, or a size larger than the array, before
        // anything is written.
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
            // buffer and usedSize are assigned only when every field was written, so a failed pack
            // leaves them unchanged.
            buffer = hostBuf.getBeginPtr();
            usedSize = hostBuf.getUsedSize();
        }
        return iRet;
    }

    /// <summary>
    /// Field order is ullPlayerGID, iObjID, stFromPos, stToPos and then fSpeed; unpack and load
    /// read in this same order.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // For example, a cutVer of 0 or 5 becomes 1, which is CURRVERSION.
        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = destBuf.writeUInt64(this.ullPlayerGID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = destBuf.writeInt32(this.iObjID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        // Each nested position receives the clamped cutVer and writes into the same buffer,
        // immediately after iObjID.
        iRet = this.stFromPos.pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = this.stToPos.pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = destBuf.writeFloat(this.fSpeed);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        return iRet;
    }

    /// <summary>
    /// usedSize is set whether or not reading succeeds, so after a failure it shows how many bytes
    /// were consumed.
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

    /// <summary>
    /// Reads each field into this object in pack's order and returns the first error it meets,
    /// leaving any later fields as they were.
    /// </summary>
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

        iRet = srcBuf.readUInt64(ref this.ullPlayerGID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = srcBuf.readInt32(ref this.iObjID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        // Reads into the existing CSObjPos instances created by the constructor; no new instances
        // are created here.
        iRet = this.stFromPos.unpack(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = this.stToPos.unpack(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readFloat(ref this.fSpeed);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        return iRet;
    }

    /// <summary>
    /// Same array checks as unpack, but reading is done by load.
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
        // Called on the read buffer before any reads; the nested loads below then use this same
        // buffer.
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

        iRet = srcBuf.readUInt64(ref this.ullPlayerGID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = srcBuf.readInt32(ref this.iObjID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        // The nested positions use their own load, not unpack, so they are read the same way as
        // this outer message.
        iRet = this.stFromPos.load(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = this.stToPos.load(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readFloat(ref this.fSpeed);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        return iRet;
    }

    /// <summary>
    /// Renders into a new TdrVisualBuf and returns its text through buffer even when an error code
    /// is returned.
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

        iRet = TdrBufUtil.printVariable(ref destBuf, indent,  separator, "[ullPlayerGID]", "{0:d}", this.ullPlayerGID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent,  separator, "[iObjID]", "{0:d}", this.iObjID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // Prints a header line for the nested position; its fields follow, one indent level
        // deeper.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent,  separator, "[stFromPos]", true);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // A negative indent is passed through unchanged; otherwise the nested fields are indented
        // one extra level, so indent 2 becomes 3.
        if (0 > indent)
        {
            iRet = (this.stFromPos).visualize(ref destBuf, indent, separator);
        }
        else
        {
            iRet = (this.stFromPos).visualize(ref destBuf, indent + 1, separator);
        }
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent,  separator, "[stToPos]", true);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        if (0 > indent)
        {
            iRet = (this.stToPos).visualize(ref destBuf, indent, separator);
        }
        else
        {
            iRet = (this.stToPos).visualize(ref destBuf, indent + 1, separator);
        }
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // The "{0:g}" format prints the float in general numeric form.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent,  separator, "[fSpeed]", "{0:g}", this.fSpeed);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        return iRet;
    }

    /// <summary>
    /// Checks only the array's length against size, then delegates to the overload below.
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
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }



}
}
