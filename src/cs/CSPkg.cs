/*
 * Defines three nested records that read and write themselves through the tsf4g_tdr_csharp buffer
 * types: a byte-and-int pair; a middle record with up to 20 item records, up to 4 of those pairs
 * and an int; and an outer record with a byte and up to 20 middle records. pack writes and unpack
 * reads a variable-length form in which a count byte is followed by exactly that many child
 * records. load reads a fixed-length form that consumes every array slot, after calling
 * disableEndian on the reader. The pack, unpack and load overloads first turn a cutVer of 0, or
 * one above CURRVERSION, into CURRVERSION, and fields tagged with a VERSION_ constant appear only
 * when cutVer reaches that constant. Outer records hand the same cutVer to their children, and
 * every buffer overload stops at the first error code that is not success.
 */
namespace cs {

/// <summary>
/// Smallest record: one byte and one 32-bit int with no version-gated fields, so every accepted
/// cutVer produces the same two fields in the same order.
/// </summary>
public class CSGameScore : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
    /// <summary>
    /// Sent first as an unsigned 8-bit value and shown by visualize as two hex digits, e.g. 10
    /// prints as 0x0a.
    /// </summary>
    public byte bType;
    /// <summary>
    /// Sent after bType as a 32-bit signed value and shown in decimal.
    /// </summary>
    public int iValue;
    public CSGameScore() {
    }

    /// <summary>
    /// BASEVERSION and CURRVERSION are both 1, so a cutVer passed down from a parent, such as 78,
    /// takes the cutVer &gt; CURRVERSION branch below and becomes 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;

    /// <summary>
    /// Returns success without changing any field; CSLootInfoS calls it for score slots when the
    /// stream's version has no scores.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Checks the array, wraps it with size as the limit and delegates; buffer and usedSize are
    /// updated only when packing succeeds, so on error the caller's values are left as they were.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        // Rejects a null or empty array and any size larger than the array, so the wrapper never
        // claims more room than the array has.
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf, cutVer);
        if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            // The ref parameter is reassigned to whatever array getBeginPtr returns once writing
            // has finished.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // Normalizes the version: 0 and any value above CURRVERSION both select the newest layout,
        // e.g. 0 becomes 1 here and 0 becomes 78 in the two larger records.
        if (0 == cutVer || cutVer > CURRVERSION)
        {
            cutVer = CURRVERSION;
        }

        // Refuses versions older than the first layout this record supports.
        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // The order of these writes is the wire order and must match unpack and load; an error is
        // returned at once, and anything already written stays in destBuf.
        ret = destBuf.writeUInt8(bType);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        ret = destBuf.writeInt32(iValue);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }


        return ret;
    }

    /// <summary>
    /// Unlike the pack wrapper, this sets usedSize even when unpacking fails, so a caller can see
    /// how far reading got.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();

        return ret;
    }


    /// <summary>
    /// Reads the fields in pack's order; on a read error the fields already read keep their new
    /// values and the rest keep their old ones.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || cutVer > CURRVERSION)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        ret = srcBuf.readUInt8(ref bType);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref iValue);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }


        return ret;
    }


    /// <summary>
    /// Same checks and delegation as the unpack wrapper, but through load, and usedSize is also set
    /// on failure.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
        
        usedSize = srcBuf.getUsedSize();

        return ret;
    }
    
    /// <summary>
    /// For this record load reads the same two fields as unpack; the only difference is the
    /// disableEndian call on the reader first.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        // Each load in this file makes this call before its first read, and parent loads pass the
        // same reader to child loads, so nested reads happen after the call as well.
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || cutVer > CURRVERSION)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        ret = srcBuf.readUInt8(ref bType);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        ret = srcBuf.readInt32(ref iValue);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }


        return ret;
    }

    /// <summary>
    /// Builds text into a fresh visual buffer and copies it into the string even when an error
    /// stops the output partway.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return ret;
    }

    /// <summary>
    /// Prints each field as a labelled line through printVariable at the given indent, stopping at
    /// the first error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bType]", "0x{0:x2}", bType);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iValue]", "{0:d}", iValue);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }


        return ret;
    }

    /// <summary>
    /// Checks only the array length and the size bound before wrapping, then defers to the buffer
    /// overload.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO in every case and leaves sizeInfo unchanged.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

/// <summary>
/// Middle record: a count byte and up to 20 item records, then from version 58 a count byte and up
/// to 4 CSGameScore records, then from version 78 an int. pack and unpack carry only the counted
/// entries; load carries all 20 item slots and, from version 58, all 4 score slots.
/// </summary>
public class CSLootInfoS : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
    /// <summary>
    /// Number of leading astLootItems entries that pack writes and unpack reads; pack, unpack and
    /// visualize all reject values above 20.
    /// </summary>
    public byte bLootNum;
    public CSItemID[] astLootItems;
    /// <summary>
    /// Number of leading astGameScore entries in use, from 0 to 4; it is on the wire only when
    /// cutVer is 58 or more.
    /// </summary>
    public byte bScoreNum;
    public CSGameScore[] astGameScore;
    public int iLootID;
    /// <summary>
    /// Fills both arrays to full capacity with new objects, so pack and load can index any slot up
    /// to the bounds without meeting null.
    /// </summary>
    public CSLootInfoS() {
        astLootItems = new CSItemID[20];
        for (int i=0; i<20; ++i) {
            astLootItems[i] = new  CSItemID();
        }
        astGameScore = new CSGameScore[4];
        for (int i=0; i<4; ++i) {
            astGameScore[i] = new  CSGameScore();
        }
    }

    public static readonly uint BASEVERSION = 1;
    /// <summary>
    /// Newest layout; each VERSION_ constant below is the lowest cutVer that carries its field,
    /// e.g. cutVer 60 carries bScoreNum and astGameScore but not iLootID, and cutVer 57 carries
    /// neither.
    /// </summary>
    public static readonly uint CURRVERSION = 78;

    public static readonly uint VERSION_bScoreNum = 58;
    public static readonly uint VERSION_astGameScore = 58;
    /// <summary>
    /// Equal to CURRVERSION, so iLootID is included only when cutVer is 78, which includes a cutVer
    /// of 0 after normalization.
    /// </summary>
    public static readonly uint VERSION_iLootID = 78;

    /// <summary>
    /// Returns success and resets nothing; the arrays and counts keep their current values.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf, cutVer);
        if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || cutVer > CURRVERSION)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // The count byte is written before its bound is checked, so a count above 20 fails after
        // that byte is already in destBuf.
        ret = destBuf.writeUInt8(bLootNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        if (20 < bLootNum)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        // Fails only if astLootItems has been replaced by an array shorter than the count; the
        // constructor's 20-slot array passes for any count up to 20.
        if (astLootItems.Length < bLootNum)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }
        for (int i=0; i<bLootNum; ++i)
        {

            // Each child receives the same normalized cutVer as this record.
            ret = astLootItems[i].pack(ref destBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }
        // Example: with cutVer 40 this block and the score block are both skipped, so the packed
        // record ends right after the item records.
        if (VERSION_bScoreNum <= cutVer)
        {

            ret = destBuf.writeUInt8(bScoreNum);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }
        // Uses the same threshold (58) as bScoreNum, so the score count and its entries are either
        // both present or both absent.
        if (VERSION_astGameScore <= cutVer)
        {
            if (4 < bScoreNum)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            if (astGameScore.Length < bScoreNum)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            for (int i=0; i<bScoreNum; ++i)
            {

                // CSGameScore turns any cutVer here into 1, so each score packs as the same byte
                // and int at every version.
                ret = astGameScore[i].pack(ref destBuf, cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
        }
        // Written last, so iLootID is the final field in the packed record, as unpack and load
        // expect.
        if (VERSION_iLootID <= cutVer)
        {
            ret = destBuf.writeInt32(iLootID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }


        return ret;
    }

    /// <summary>
    /// Checks the array the same way as pack, then reads through a wrapper and reports the bytes
    /// consumed in usedSize, even after a failure.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();

        return ret;
    }


    /// <summary>
    /// Mirrors pack field by field; arrays are grown when a count exceeds their length but never
    /// shrunk, so slots past the count keep whatever earlier reads left there.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || cutVer > CURRVERSION)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        ret = srcBuf.readUInt8(ref bLootNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        // Checks the count before any allocation, so a count byte of, say, 200 fails here instead
        // of creating a 200-slot array.
        if (20 < bLootNum)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        // If a caller has assigned a shorter array, this replaces it with exactly bLootNum new
        // entries, and the old entries are dropped.
        if (astLootItems.Length < bLootNum)
        {
            astLootItems = new CSItemID[bLootNum];
            for (int i=0; i < bLootNum; ++i)
            {
                astLootItems[i] = new  CSItemID();
            }
        }

        for (int i=0; i<bLootNum; ++i)
        {

            // A child error stops the loop, leaving the later item slots as they were.
            ret = astLootItems[i].unpack(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }
        if (VERSION_bScoreNum <= cutVer)
        {

            ret = srcBuf.readUInt8(ref bScoreNum);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }
        else
        {
            // A stream older than version 58 sets bScoreNum to 0 instead of keeping the old value,
            // so a reused object reports no scores.
            bScoreNum = new byte();
        }

        if (VERSION_astGameScore <= cutVer)
        {
            if (4 < bScoreNum)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Grows the score array to exactly bScoreNum new entries when it is shorter; the bound
            // check above keeps this size at 4 or less.
            if (astGameScore.Length < bScoreNum)
            {
                astGameScore = new CSGameScore[bScoreNum];
                for (int i=0; i < bScoreNum; ++i)
                {
                    astGameScore[i] = new  CSGameScore();
                }
            }

            for (int i=0; i<bScoreNum; ++i)
            {

                ret = astGameScore[i].unpack(ref srcBuf, cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
        }
        else
        {
            if (4 < bScoreNum)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // With cutVer 40, bScoreNum was set to 0 above, so this loop makes no calls.
            for (int i=0; i < bScoreNum; ++i)
            {
                ret = astGameScore[i].construct();
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
        }

        if (VERSION_iLootID <= cutVer)
        {
            ret = srcBuf.readInt32(ref iLootID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }
        else
        {
            // A stream older than version 78 sets iLootID to 0 instead of keeping the previous
            // value.
            iLootID = new int();
        }


        return ret;
    }


    /// <summary>
    /// Same wrapper as unpack but dispatches to the fixed-size load; usedSize is set even on
    /// failure.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
        
        usedSize = srcBuf.getUsedSize();

        return ret;
    }
    
    /// <summary>
    /// Fixed-size counterpart of unpack: counts are read and stored, but they do not limit the
    /// loops, so 20 item records are always consumed and, from version 58, 4 score records too;
    /// e.g. bLootNum 3 still reads 20 items.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || cutVer > CURRVERSION)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // No bound check follows, because the count does not drive the reads below; a value above
        // 20 is stored exactly as read.
        ret = srcBuf.readUInt8(ref bLootNum);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        // Makes sure 20 slots exist, replacing any shorter array with 20 new entries before the
        // fixed loop indexes them.
        if (astLootItems.Length < 20)
        {
            astLootItems = new CSItemID[20];
            for (int i=0; i < 20; ++i)
            {
                astLootItems[i] = new  CSItemID();
            }
        }

        for (int i=0; i < 20; ++i)
        {

            ret = astLootItems[i].load(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }
        if (VERSION_bScoreNum <= cutVer)
        {

            ret = srcBuf.readUInt8(ref bScoreNum);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }
        else
        {
            bScoreNum = new byte();
        }

        if (VERSION_astGameScore <= cutVer)
        {
            // Gives the score array all 4 slots the fixed layout reads, replacing any shorter
            // array.
            if (astGameScore.Length < 4)
            {
                astGameScore = new CSGameScore[4];
                for (int i=0; i < 4; ++i)
                {
                    astGameScore[i] = new  CSGameScore();
                }
            }

            for (int i=0; i < 4; ++i)
            {

                ret = astGameScore[i].load(ref srcBuf, cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
        }
        else
        {
            // Calls construct on all 4 slots whatever the count; this relies on astGameScore
            // having at least 4 entries, which the constructor provides.
            for (int i=0; i < 4; ++i)
            {
                ret = astGameScore[i].construct();
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
        }

        if (VERSION_iLootID <= cutVer)
        {
            ret = srcBuf.readInt32(ref iLootID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }
        else
        {
            iLootID = new int();
        }


        return ret;
    }

    /// <summary>
    /// Writes the text form into a new visual buffer and returns it through the string, including
    /// any partial output before an error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return ret;
    }

    /// <summary>
    /// Prints every field whatever the version, with bytes as 0x-prefixed hex and ints in decimal;
    /// each array entry gets an index line followed by the child's own fields.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bLootNum]", "0x{0:x2}", bLootNum);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // The count line is printed before the check, so an over-large count stays in the output
        // and the method then stops with TDR_ERR_REFER_SURPASS_COUNT.
        if (20 < bLootNum)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        for (int i=0; i<bLootNum; ++i)
        {
            // A null slot is skipped without an index line, so the printed indices can have gaps.
            if (null == astLootItems[i])
            {
                continue;
            }
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astLootItems]", i, true);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // A negative indent is passed to children unchanged; otherwise children go one level
            // deeper, e.g. indent 2 prints their fields at 3.
            if (0 > indent)
            {
                ret = astLootItems[i].visualize(ref destBuf, indent, separator);
            }
            else
            {
                ret = astLootItems[i].visualize(ref destBuf, indent+1, separator);
            }
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bScoreNum]", "0x{0:x2}", bScoreNum);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // Same pattern for scores: the count is printed first, then any value above 4 stops the
        // output.
        if (4 < bScoreNum)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        for (int i=0; i<bScoreNum; ++i)
        {
            if (null == astGameScore[i])
            {
                continue;
            }
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astGameScore]", i, true);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            if (0 > indent)
            {
                ret = astGameScore[i].visualize(ref destBuf, indent, separator);
            }
            else
            {
                ret = astGameScore[i].visualize(ref destBuf, indent+1, separator);
            }
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }
        // iLootID is printed even when the stream's version would not carry it; in that case
        // unpack or load set it to 0.
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLootID]", "{0:d}", iLootID);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }


        return ret;
    }

    /// <summary>
    /// Checks only the length and the size bound, then hands a wrapped reader to the buffer
    /// overload.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO in every case and leaves sizeInfo unchanged.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

/// <summary>
/// Outer record: a byte, then a count byte and up to 20 CSLootInfoS records; it has no
/// version-gated fields of its own, but the cutVer it passes down decides which fields its children
/// include.
/// </summary>
public class CSLootNotifyS : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
    /// <summary>
    /// Sent first, before the count, with no range check.
    /// </summary>
    public byte bReason;
    /// <summary>
    /// Number of leading astLootInfos entries that pack writes and unpack reads; values above 20
    /// are rejected there and in visualize, but not in load.
    /// </summary>
    public byte bLootCount;
    public CSLootInfoS[] astLootInfos;
    /// <summary>
    /// Builds 20 children, each of which builds 20 item and 4 score objects, so one instance
    /// creates 400 item objects and 80 score objects up front.
    /// </summary>
    public CSLootNotifyS() {
        astLootInfos = new CSLootInfoS[20];
        for (int i=0; i<20; ++i) {
            astLootInfos[i] = new  CSLootInfoS();
        }
    }

    public static readonly uint BASEVERSION = 1;
    /// <summary>
    /// Equal to CSLootInfoS.CURRVERSION, so a cutVer of 0 becomes 78 here and each child receives
    /// 78 unchanged.
    /// </summary>
    public static readonly uint CURRVERSION = 78;

    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf, cutVer);
        if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || cutVer > CURRVERSION)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        ret = destBuf.writeUInt8(bReason);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        // As in CSLootInfoS, the count is written before it is checked against 20, so a failing
        // count has already added a byte to destBuf.
        ret = destBuf.writeUInt8(bLootCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        if (20 < bLootCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        if (astLootInfos.Length < bLootCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }
        for (int i=0; i<bLootCount; ++i)
        {

            // Each child gets this record's normalized cutVer, so the child's iLootID appears only
            // when that value is 78.
            ret = astLootInfos[i].pack(ref destBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }

        return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();

        return ret;
    }


    /// <summary>
    /// Reads bReason and the count, bounds the count at 20, and grows the child array if needed;
    /// each child then fills itself through its own unpack.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || cutVer > CURRVERSION)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        ret = srcBuf.readUInt8(ref bReason);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref bLootCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        // Rejects the count before allocating, so at most 20 child records are ever created here.
        if (20 < bLootCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        // Replaces a shorter array with exactly bLootCount new children; a longer array is kept,
        // along with its unused slots.
        if (astLootInfos.Length < bLootCount)
        {
            astLootInfos = new CSLootInfoS[bLootCount];
            for (int i=0; i < bLootCount; ++i)
            {
                astLootInfos[i] = new  CSLootInfoS();
            }
        }

        for (int i=0; i<bLootCount; ++i)
        {

            // A failing child ends the read, leaving later children unchanged and usedSize
            // pointing at the failure.
            ret = astLootInfos[i].unpack(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }

        return ret;
    }


    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
        
        usedSize = srcBuf.getUsedSize();

        return ret;
    }
    
    /// <summary>
    /// Reads bReason and bLootCount, then all 20 children through their fixed-size load, each
    /// consuming 20 item records and, from version 58, 4 score records; bLootCount is neither
    /// checked nor used to limit the reads.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || cutVer > CURRVERSION)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        ret = srcBuf.readUInt8(ref bReason);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        ret = srcBuf.readUInt8(ref bLootCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        // Ensures the 20 slots the fixed loop needs, replacing a shorter array with new children.
        if (astLootInfos.Length < 20)
        {
            astLootInfos = new CSLootInfoS[20];
            for (int i=0; i < 20; ++i)
            {
                astLootInfos[i] = new  CSLootInfoS();
            }
        }

        for (int i=0; i < 20; ++i)
        {

            // Each child load makes its own disableEndian call on the shared reader before
            // reading.
            ret = astLootInfos[i].load(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }

        return ret;
    }

    /// <summary>
    /// Same string wrapper as in the other records: the text is returned even when an error cuts it
    /// short.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return ret;
    }

    /// <summary>
    /// Prints bReason and the count in hex, then each non-null child under an index line, one
    /// indent level deeper unless indent is negative.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bReason]", "0x{0:x2}", bReason);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bLootCount]", "0x{0:x2}", bLootCount);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // Checked after the count line is printed, so a count above 20 appears in the output
        // before the error is returned.
        if (20 < bLootCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        for (int i=0; i<bLootCount; ++i)
        {
            if (null == astLootInfos[i])
            {
                continue;
            }
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astLootInfos]", i, true);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            if (0 > indent)
            {
                ret = astLootInfos[i].visualize(ref destBuf, indent, separator);
            }
            else
            {
                ret = astLootInfos[i].visualize(ref destBuf, indent+1, separator);
            }
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        return ret;
    }

    /// <summary>
    /// Checks only the length and the size bound before delegating to the reader overload.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO in every case and leaves sizeInfo unchanged.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

}
