/*
 * Three nested record types convert a table of lottery hot entries to and from TDR byte buffers
 * and render it as indented text. ResLotteryHotTab holds a count and an array of 40 ResLotteryHot
 * records, and each of those holds an ID, a one-byte type and exactly three ResLotteryHotItem
 * records of three 32-bit integers. On each type, the byte-array overloads of pack, unpack and
 * load check the array, wrap it in a TdrWriteBuf or TdrReadBuf, and delegate to the buffer
 * overload. The buffer overload handles the fields in declaration order and passes the same buffer
 * and cutVer down to the children. load calls disableEndian before reading, and at the table level
 * it always reads 40 records whatever the count says.
 */
using tsf4g_tdr_csharp;

namespace conf
{
    /// <summary>
    /// Leaf record whose wire form is three Int32 values in the order iItemID, iRank, iStar, twelve
    /// bytes in all. Every read and write path must keep this order.
    /// </summary>
    public class ResLotteryHotItem : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public int iItemID;
        public int iRank;
        public int iStar;
        public ResLotteryHotItem()
        {
        }
        /// <summary>
        /// Both constants are 1, so every cutVer accepted by the normalization below ends up as 1
        /// for this type.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Does no work and reports success; the fields keep their zero defaults.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array. A size of 0 with a
        /// non-empty array passes this check. The caller's buffer and usedSize change only when
        /// packing succeeds.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // The caller's reference is set to the write buffer's begin array, and usedSize
                // receives the number of bytes written.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0, or one above CURRVERSION, means the current layout. For example,
            // cutVer 0 becomes 1 and cutVer 7 becomes 1.
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            // Refuses a requested layout older than the oldest one this type can emit.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Stops at the first failed write and returns its error. Fields written before the
            // failure stay in the buffer.
            iRet = destBuf.writeInt32(iItemID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(iRank);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(iStar);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// Unlike pack, usedSize is set even when reading fails, so it reports how far the read
        /// got.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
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
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Reads overwrite the fields in place. If a later read fails, the fields read before
            // it keep their new values.
            iRet = srcBuf.readInt32(ref iItemID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref iRank);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref iStar);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// Same checks and wrapping as unpack, but delegates to load, so disableEndian is applied
        /// to the new read buffer.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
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
            // Calling disableEndian before the reads is the only difference from unpack for this
            // type.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32(ref iItemID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref iRank);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref iStar);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// Builds a fresh TdrVisualBuf and copies its text into buffer. The copy happens even when
        /// rendering stops early with an error.
        /// </summary>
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
            // Each field is printed with a bracketed label and a decimal format, in the same order
            // as the wire layout.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemID]", "{0:d}", iItemID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRank]", "{0:d}", iRank);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iStar]", "{0:d}", iStar);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// Checks only emptiness and size before wrapping the array. The result comes from the
        /// overload below.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo, so callers
        /// cannot use it to learn a record length.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

    }
    /// <summary>
    /// Mid-level record whose wire form is an Int32 iID, a one-byte chType, then three items with
    /// no count prefix. That is 4 + 1 + 3 × 12 = 41 bytes.
    /// </summary>
    public class ResLotteryHot : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public int iID;
        public sbyte chType;
        /// <summary>
        /// The pack, unpack and load paths index slots 0 to 2 without null checks. The array must
        /// therefore hold at least three non-null items.
        /// </summary>
        public ResLotteryHotItem[] astHotItems;
        public ResLotteryHot()
        {
            iID = 0;
            chType = 0;
            // Fills all three slots so the nested calls can use them without allocating.
            astHotItems = new ResLotteryHotItem[3];
            for (int i = 0; i < 3; i++ )
            {
                astHotItems[i] = new ResLotteryHotItem();
            }

        }
        /// <summary>
        /// Both constants are 1, so every cutVer accepted by the normalization ends up as 1 here
        /// too.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        /// <summary>
        /// Same contract as the item wrapper. The buffer and usedSize change only on success, and
        /// usedSize covers the header plus all three items.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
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
            // Normalizes cutVer exactly like the item. The normalized value is what each item
            // receives.
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The Int32 ID comes first, then the one-byte type. The readers depend on this order.
            iRet = destBuf.writeInt32(iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt8(chType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Always writes exactly three items, because the count is fixed by the array length
            // rather than stored on the wire.
            for (int i = 0; i < 3; i++)
            {
                iRet = astHotItems[i].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// usedSize is set even on failure, matching the item's unpack wrapper.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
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
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Reads into this object's own fields. A failure partway leaves earlier fields already
            // overwritten.
            iRet = srcBuf.readInt32(ref iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt8(ref chType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            // Unpacks into the existing item objects, reusing them instead of allocating new ones.
            for (int i = 0; i < 3; i++)
            {
                iRet = astHotItems[i].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// Wraps the array and delegates to load. usedSize is reported even on failure.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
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
            // disableEndian is set here, and each item's load sets it again on the same buffer
            // before its own reads.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32(ref iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt8(ref chType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            for (int i = 0; i < 3; i++)
            {
                // Uses the items' load rather than unpack, so the whole subtree is read the load
                // way.
                iRet = astHotItems[i].load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// Same wrapper as the item. The text is copied out even when rendering returns an error.
        /// </summary>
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
            // iID is printed in decimal.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // chType is printed with a two-digit hex format after a 0x prefix.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chType]", "0x{0:x2}", chType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Null slots are skipped silently, so a missing item produces no header and no error.
            for (int i = 0; i < 3; i++)
            {
                if (null == astHotItems[i])
                {
                    continue;
                }
                // Emits the element header for astHotItems with the slot index i, before the
                // item's own fields.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astHotItems]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
                // A negative indent is passed to the child unchanged. A non-negative one grows by
                // one level, so indent 2 prints the item's fields at indent 3.
                if (0 > indent)
                {
                    iRet = astHotItems[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = astHotItems[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            return iRet;
        }
        /// <summary>
        /// Same emptiness and size check as the item. The result comes from the overload below.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

    }
    /// <summary>
    /// Top-level table. pack and unpack use an Int32 count followed by that many 41-byte records,
    /// so iTotal 2 packs to 4 + 82 = 86 bytes. load reads a fixed 40 records after the count.
    /// </summary>
    public class ResLotteryHotTab : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public int iTotal;
        /// <summary>
        /// Capacity is 40 slots. iTotal says how many leading slots pack, unpack and visualize use.
        /// </summary>
        public ResLotteryHot[] astData;
        public ResLotteryHotTab()
        {
            // Allocates and fills all 40 slots. iTotal stays 0, so a fresh table packs to just the
            // four count bytes.
            astData = new ResLotteryHot[40];
            for (int i = 0; i < 40; i++ )
            {
                astData[i] = new ResLotteryHot();
            }
        }
        /// <summary>
        /// Both version constants are 1, as for the nested records.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        /// <summary>
        /// Same wrapper contract as the records. The buffer and usedSize change only on success.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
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
            // Normalizes cutVer and hands the result to every packed record.
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The count is written before it is range-checked. If the checks below fail, those
            // four bytes are already in the buffer.
            iRet = destBuf.writeInt32(iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Valid counts run from 0 to 40. For example, -1 gives TDR_ERR_MINUS_REFER_VALUE and
            // 41 gives TDR_ERR_REFER_SURPASS_COUNT.
            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (40 < iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Also refuses a count larger than the current array, which can only happen if astData
            // was replaced with a shorter array.
            if (astData.Length < iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            // Only the first iTotal records are packed. Slots beyond the count are ignored.
            for (int i = 0; i < iTotal; i++)
            {
                iRet = astData[i].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// usedSize is reported even when unpacking fails.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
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
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The count is read first and drives how many records follow.
            iRet = srcBuf.readInt32(ref iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Applies the same 0-to-40 range as pack, but after iTotal has already been
            // overwritten with the bad value.
            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (40 < iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Grows the array only when it is too short, and the new array is exactly iTotal long.
            // For example, a 10-slot array with iTotal 25 becomes 25 fresh records, and the old
            // ones are dropped. The array never shrinks.
            if (astData.Length < iTotal)
            {
                astData = new ResLotteryHot[iTotal];
                for (int i = 0; i < iTotal; i++)
                {
                    astData[i] = new ResLotteryHot();
                }
            }
            // Slots from iTotal onward keep whatever they held before this call.
            for (int i = 0; i < iTotal; i++)
            {
                iRet = astData[i].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// Wraps the array and delegates to load. usedSize is reported even on failure.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Unlike unpack, load does not range-check iTotal and always reads 40 records. It consumes
        /// 4 + 40 × 41 = 1644 bytes on success, whatever the count.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32(ref iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // An array shorter than 40 is replaced with 40 fresh records. A longer array is kept,
            // and only its first 40 slots are filled.
            if (astData.Length < 40)
            {
                astData = new ResLotteryHot[40];
                for (int i = 0; i < 40; i++)
                {
                    astData[i] = new ResLotteryHot();
                }
            }
            // Reads all 40 records even when iTotal is smaller. With iTotal 3, slots 3 to 39 are
            // still loaded from the buffer.
            for (int i = 0; i < 40; i++)
            {
                iRet = astData[i].load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// Same wrapper as the records. The text is copied out even on error.
        /// </summary>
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
            // The count is printed before it is validated, so an out-of-range count still appears
            // in the output before the error is returned.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Rejects a negative count or one above 40 with the same errors as pack.
            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (40 < iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Only the first iTotal slots are rendered. Null slots are skipped without a header.
            for (int i = 0; i < iTotal; i++)
            {
                if (null == astData[i])
                {
                    continue;
                }
                // Emits the element header for astData with the index i, before the record's own
                // fields.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
                // Same indent rule as for the items: negative stays as is, and non-negative goes
                // one level deeper. Each record then indents its own items one level further.
                if (0 > indent)
                {
                    iRet = astData[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = astData[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            return iRet;
        }
        /// <summary>
        /// Same emptiness and size check as the records. The result comes from the overload below.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

    }
}
