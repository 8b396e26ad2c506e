/*
 * Serializes a list of up to 100 CSKeyFramePkg records preceded by an int count. pack and unpack
 * use a variable-length layout: the count iPkgCount, then exactly that many records. Each record
 * is handled by CSKeyFramePkg's buffer overload in index order, with the same clamped cutVer. load
 * uses a fixed layout instead: it reads the count and then always loads all 100 slots, growing the
 * array to 100 first if needed. Byte-array overloads validate and wrap the array, then call the
 * buffer overloads. visualize prints the count and then each record one indent level deeper.
 */
using tsf4g_tdr_csharp;

namespace cs
{
public class CSKeyFrameS : tsf4g_csharp_interface, IPackable, IUnpackable
{
    /// <summary>
    /// All 100 records are preallocated so pack and visualize can index up to the limit, and load
    /// finds a full array already in place.
    /// </summary>
    public CSKeyFrameS ()
    {
        astFramePkgs = new CSKeyFramePkg[100];

        for (int i = 0; i < 100; ++i)
        {
            astFramePkgs[i] = new CSKeyFramePkg();
        }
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
    /// Rejects a null or empty array and a size over the array length; buffer and usedSize change
    /// only when packing succeeds.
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

        // A cutVer of 0 or above CURRVERSION is replaced by CURRVERSION, e.g. 0 or 7 both become
        // 1.
        if ((0 == cutVer) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // The count goes out before it is range-checked, so a failing check below still leaves its
        // four bytes in the buffer.
        iRet = destBuf.writeInt32(iPkgCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // The count must be within 0..100: -1 yields TDR_ERR_MINUS_REFER_VALUE and 101 yields
        // TDR_ERR_REFER_SURPASS_COUNT.
        if (0 > iPkgCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (100 < iPkgCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // pack never grows the array. If astFramePkgs was replaced with an array shorter than the
        // count, it reports a conflict instead of writing.
        if (astFramePkgs.Length < iPkgCount)
        {
            return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }
        
        // Records are written back to back with no per-record length, so readers must decode them
        // in the same order; the first failing record stops the loop with its error.
        for (int i = 0 ; i < iPkgCount; ++i)
        {
                                        iRet = astFramePkgs[i].pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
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
        // usedSize is set whether or not unpacking succeeded, telling the caller how many bytes
        // were consumed.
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

        // The count is read and range-checked before any record is touched, so a bad count leaves
        // the existing records as they were.
        iRet = srcBuf.readInt32(ref iPkgCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        if (0 > iPkgCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (100 < iPkgCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // The array is replaced only when it is shorter than the count. For example, a 3-slot
        // array with a count of 5 becomes a new 5-slot array of fresh records. A longer array is
        // kept, and its slots past the count keep their earlier contents.
        if (astFramePkgs.Length < iPkgCount)
        {                                    
            astFramePkgs = new CSKeyFramePkg[iPkgCount];

            for (int i = 0; i < iPkgCount; ++i)
            {
                astFramePkgs[i] = new CSKeyFramePkg();
            }
        }
        
        // Each record reads its own iCmd and union from the shared read buffer in turn, so a
        // failure leaves earlier records updated and later ones unchanged.
        for (int i = 0; i < iPkgCount; ++i)
        {
                                        iRet = astFramePkgs[i].unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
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
        // Called before anything is read, so every nested CSKeyFramePkg.load sees the buffer
        // already in this mode.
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

        // Unlike unpack, load neither range-checks iPkgCount nor uses it to bound the reads.
        iRet = srcBuf.readInt32(ref iPkgCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // The array is forced to at least 100 slots; a longer array keeps its size, but only its
        // first 100 entries are loaded.
        if (astFramePkgs.Length < 100)
        {                                    
            astFramePkgs = new CSKeyFramePkg[100];

            for (int i = 0; i < 100; ++i)
            {
                astFramePkgs[i] = new CSKeyFramePkg();
            }
        }
        
        // All 100 slots are loaded whatever the count is, so a count of 2 still consumes 100
        // records from the buffer.
        for (int i = 0; i < 100; ++i)
        {
                                        iRet = astFramePkgs[i].load(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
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

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPkgCount]", "{0:d}", iPkgCount);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // The range is checked again here because the public fields may have been set directly
        // since the last pack or unpack.
        if (0 > iPkgCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (100 < iPkgCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for (int i = 0 ; i < iPkgCount; ++i)
        {
            // Null slots are skipped, so a null entry below the count prints nothing rather than
            // failing.
            if (null == astFramePkgs[i])
            {
                continue;
            }

            // Each record gets a header carrying its index before its fields.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astFramePkgs]", i, true);

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // A negative indent is passed on unchanged; otherwise each record prints one level
            // deeper than its header.
            if (0 > indent)
            {
                                iRet = astFramePkgs[i].visualize(ref destBuf, indent, separator);
            }
            else
            {
                                iRet = astFramePkgs[i].visualize(ref destBuf, indent + 1, separator);
            }

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }

        return iRet;
    }

    /// <summary>
    /// Checks only the array's length against size; the buffer overload returns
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
    /// Number of leading astFramePkgs entries that pack writes and unpack fills; pack, unpack and
    /// visualize succeed only for values from 0 to 100.
    /// </summary>
    public int iPkgCount;
    /// <summary>
    /// Holds 100 records after construction; unpack may replace it with a longer array, and load
    /// with one of 100 slots.
    /// </summary>
    public CSKeyFramePkg[] astFramePkgs;
}
}
