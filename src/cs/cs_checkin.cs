/*
 * Serializes two message records to and from byte buffers and renders them as indented text.
 * CSMiscS writes a 16-bit nEno, then the signed byte chOp, then one member of CSMiscDataS chosen
 * by chOp. CSMiscDataS behaves as a union: every method takes that selector and handles exactly
 * one member, handing selector 3 to the nested stBuyGold object. CSSignInInfoS is a flat record
 * whose fields always go out in the same fixed order. Every pack, unpack and load first normalizes
 * cutVer against BASEVERSION and CURRVERSION, and stops at the first error any buffer call
 * returns.
 */
using tsf4g_tdr_csharp;

namespace cs
{
    /// <summary>
    /// Union-style holder: only the member picked by the caller's selector is constructed, packed,
    /// read or printed. The selector is not stored here, so the enclosing record must write it and
    /// read it back before this data.
    /// </summary>
    public class CSMiscDataS
    {
        /// <summary>
        /// Nothing is allocated here, so stBuyGold stays null until select(3) runs.
        /// </summary>
        public CSMiscDataS()
        {
        }

        /// <summary>
        /// With both versions at 1, any cutVer passed to these methods ends up as 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Fallback member: every selector other than 1, 2, 3 and 4 (0, 5 or a negative value, for
        /// example) reads and writes this byte.
        /// </summary>
        public sbyte chRes;
        public sbyte chBuyTiliNewTimes;
        public sbyte chBuyTiliTimes;
        /// <summary>
        /// Only reached through selector 3, and created on demand by select.
        /// </summary>
        public CSMiscDataBuyGoldS stBuyGold;
        public sbyte chBuyGoldTimes;


        /// <summary>
        /// Returns the member object for selectors that name a nested structure, or null for
        /// byte-sized members so the caller handles those inline. Only selector 3 yields an object.
        /// </summary>
        public tsf4g_csharp_interface select(long selector)
        {
            switch (selector)
            {
                case 3: 
                    // Lazy creation means that construct, pack, unpack, load or visualize with
                    // selector 3 all allocate stBuyGold on first use, even before any data has
                    // been read into it.
                    if (stBuyGold == null) 
                        stBuyGold = new CSMiscDataBuyGoldS(); 
                    return stBuyGold; 
                default: 
                    break;
            }
            return null;
        }



        /// <summary>
        /// Resets only the selected member. Selector 3 delegates to stBuyGold.construct; the other
        /// selectors zero one byte field and leave the rest untouched.
        /// </summary>
        public TdrError.ErrorType construct(long selector)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface selected = select(selector);
            if (null != selected)
                return selected.construct();

            // Example: selector 2 zeroes chBuyTiliTimes; selector 9 falls through to the else
            // branch and zeroes chRes.
            if (selector == 1)
                chBuyTiliNewTimes = 0;
            else if (selector == 2)
                chBuyTiliTimes = 0;
            else if (selector == 4)
                chBuyGoldTimes = 0;
            else
                chRes = 0;
            return ret;
        }

        /// <summary>
        /// Byte-array wrapper: wraps the first size bytes of buffer in a TdrWriteBuf and packs the
        /// selected member into it.
        /// </summary>
        public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects an empty array and a size larger than the array. A size of 0 on a non-empty
            // array passes this check.
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = pack(selector, ref destBuf, cutVer);

            if (TdrError.ErrorType.TDR_NO_ERROR == ret)
            {
                // buffer and usedSize change only on success, so after an error the caller's
                // values are the ones it passed in.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return ret;
        }

        /// <summary>
        /// Writes exactly one member: whatever stBuyGold.pack produces for selector 3, otherwise
        /// one signed byte.
        /// </summary>
        public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)
        {
            // Example: cutVer 0 or 5 becomes CURRVERSION (1), and 1 stays 1, so the BASEVERSION
            // check below passes.
            if (0 == cutVer || CURRVERSION < cutVer)
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            // select may allocate stBuyGold here, so packing with selector 3 writes a
            // default-constructed object when none was set.
            tsf4g_csharp_interface selected = select(selector);
            if (null != selected)
                return selected.pack(ref destBuf, cutVer);

            // Each branch writes one byte and returns any error from writeInt8 at once.
            if (selector == 1)
            {
                ret = destBuf.writeInt8(this.chBuyTiliNewTimes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }
            else if (selector == 2)
            {
                ret = destBuf.writeInt8(this.chBuyTiliTimes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }
            else if (selector == 4)
            {
                ret = destBuf.writeInt8(this.chBuyGoldTimes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }
            else
            {
                ret = destBuf.writeInt8(this.chRes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }

            return ret;
        }

        /// <summary>
        /// Unlike pack, usedSize is set from the read buffer even when unpacking fails, so it shows
        /// how far reading got.
        /// </summary>
        public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = unpack(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        /// <summary>
        /// Reads into the member chosen by the selector. The caller must pass the same selector
        /// that was used to pack, or the bytes land in the wrong field.
        /// </summary>
        public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
        {
            if (0 == cutVer || CURRVERSION < cutVer)
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            // For selector 3 the nested object reads its own bytes and its result is returned
            // directly.
            tsf4g_csharp_interface selected = select(selector);
            if (null != selected)
                return selected.unpack(ref srcBuf, cutVer);

            if (selector == 1)
            {
                ret = srcBuf.readInt8(ref this.chBuyTiliNewTimes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }
            else if (selector == 2)
            {
                ret = srcBuf.readInt8(ref this.chBuyTiliTimes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }
            else if (selector == 4)
            {
                ret = srcBuf.readInt8(ref this.chBuyGoldTimes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }
            else
            {
                // Any unlisted selector reads one byte into chRes, mirroring what pack writes for
                // it.
                ret = srcBuf.readInt8(ref this.chRes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }

            return ret;
        }

        /// <summary>
        /// Same checks and usedSize handling as the unpack wrapper, but it routes through load.
        /// </summary>
        public TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = load(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        /// <summary>
        /// Reads the same member in the same way as unpack. The difference is that it first calls
        /// disableEndian on the read buffer and passes that buffer into stBuyGold.load for selector
        /// 3.
        /// </summary>
        public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            if (0 == cutVer || CURRVERSION < cutVer)
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface selected = select(selector);
            if (null != selected)
                return selected.load(ref srcBuf, cutVer);

            if (selector == 1)
            {
                ret = srcBuf.readInt8(ref this.chBuyTiliNewTimes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }
            else if (selector == 2)
            {
                ret = srcBuf.readInt8(ref this.chBuyTiliTimes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }
            else if (selector == 4)
            {
                ret = srcBuf.readInt8(ref this.chBuyGoldTimes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }
            else
            {
                ret = srcBuf.readInt8(ref this.chRes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }

            return ret;
        }

        /// <summary>
        /// Creates a fresh TdrVisualBuf, prints the selected member into it and copies the text to
        /// buffer even if printing failed partway.
        /// </summary>
        public TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType ret = visualize(selector, ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }

        /// <summary>
        /// Prints only the selected member, using the indent and separator it was given.
        /// </summary>
        public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface selected = select(selector);
            if (null != selected)
                return selected.visualize(ref destBuf, indent, separator);

            if (selector == 1)
            {
                // Byte members are printed as two hex digits with a 0x prefix, under their field
                // name in brackets.
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chBuyTiliNewTimes]", "0x{0:x2}", this.chBuyTiliNewTimes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }
            else if (selector == 2)
            {
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chBuyTiliTimes]", "0x{0:x2}", this.chBuyTiliTimes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }
            else if (selector == 4)
            {
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chBuyGoldTimes]", "0x{0:x2}", this.chBuyGoldTimes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }
            else
            {
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chRes]", "0x{0:x2}", this.chRes);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return ret;
            }

            return ret;
        }
    }

    /// <summary>
    /// Top-level record. On the wire nEno comes first, then chOp, then the CSMiscDataS member that
    /// chOp selects.
    /// </summary>
    public class CSMiscS : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// stMiscData is created here so every pack, unpack, load and visualize can call into it
        /// without a null check.
        /// </summary>
        public CSMiscS()
        {
            stMiscData = new CSMiscDataS();
        }

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Printed in decimal by visualize and written as 16 bits; it plays no part in choosing the
        /// union member.
        /// </summary>
        public short nEno;
        public sbyte chOp;
        public CSMiscDataS stMiscData;

        /// <summary>
        /// Returns success without resetting any field.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Same contract as the byte-array pack in CSMiscDataS, with an added null check on buffer.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // The null test comes first, so GetLength is never called on a null array.
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = pack(ref destBuf, cutVer);

            if (TdrError.ErrorType.TDR_NO_ERROR == ret)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }

        /// <summary>
        /// Field order is the wire format: nEno, chOp, then the union. unpack and load read in that
        /// same order.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer)
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

            ret = destBuf.writeInt16(this.nEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = destBuf.writeInt8(this.chOp);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            // chOp is a signed byte widened to long, so the selector keeps its sign: chOp 4 packs
            // chBuyGoldTimes and chOp -1 packs chRes.
            long selector;
            selector = chOp;
            ret = stMiscData.pack(selector, ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            return ret;
        }

        /// <summary>
        /// usedSize is updated from the read buffer whether or not the unpack succeeds.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        /// <summary>
        /// Reads nEno and chOp first, then uses the chOp value just read to decide which union
        /// member the remaining bytes fill.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer)
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

            ret = srcBuf.readInt16(ref this.nEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            // This read must come before stMiscData.unpack, because the selector below is taken
            // from the freshly read chOp.
            ret = srcBuf.readInt8(ref this.chOp);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            long selector;
            selector = chOp;
            ret = stMiscData.unpack(selector, ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            return ret;
        }

        /// <summary>
        /// Byte-array form of load, with the same checks as unpack.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian is applied here, and CSMiscDataS.load applies it again to the same
            // buffer before reading the union.
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer)
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

            ret = srcBuf.readInt16(ref this.nEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = srcBuf.readInt8(ref this.chOp);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            long selector;
            selector = chOp;
            ret = stMiscData.load(selector, ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            return ret;
        }

        /// <summary>
        /// Creates a new text buffer, prints the whole record into it and hands back its contents.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }

        /// <summary>
        /// Prints nEno in decimal and chOp in hex, then a [stMiscData] heading, then the selected
        /// union member beneath it.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nEno]", "{0:d}", this.nEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOp]", "0x{0:x2}", this.chOp);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            // This overload prints only the [stMiscData] label (with a true flag); the member's
            // own line follows from stMiscData.visualize.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stMiscData]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            long selector;
            selector = chOp;
            // A negative indent is passed through unchanged; otherwise the union member is printed
            // one level deeper, so indent 2 becomes 3.
            if (0 > indent)
                ret = stMiscData.visualize(selector, ref destBuf, indent, separator);
            else 
                ret = stMiscData.visualize(selector, ref destBuf, indent + 1, separator);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            return ret;
        }

        /// <summary>
        /// Checks the array the same way as the other wrappers, apart from the null test, then
        /// defers to the TdrReadBuf overload.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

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

    /// <summary>
    /// Flat record with no selector: four signed bytes followed by one 32-bit integer, in
    /// declaration order.
    /// </summary>
    public class CSSignInInfoS : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public CSSignInInfoS()
        {
        }

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// The four byte fields are printed in hex by visualize.
        /// </summary>
        public sbyte chAccDays;
        public sbyte chResignLeft;
        public sbyte chIsDailyAward;
        public sbyte chMaxAwardIndex;
        public int iVipAwardInfo;

        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = pack(ref destBuf, cutVer);

            if (TdrError.ErrorType.TDR_NO_ERROR == ret)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }

        /// <summary>
        /// Writes chAccDays, chResignLeft, chIsDailyAward, chMaxAwardIndex, then iVipAwardInfo.
        /// unpack and load depend on exactly this order.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer)
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

            ret = destBuf.writeInt8(this.chAccDays);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = destBuf.writeInt8(this.chResignLeft);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = destBuf.writeInt8(this.chIsDailyAward);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = destBuf.writeInt8(this.chMaxAwardIndex);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = destBuf.writeInt32(this.iVipAwardInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            return ret;
        }

        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        /// <summary>
        /// Reads the fields in pack order. A failure partway leaves the earlier fields overwritten
        /// and the later ones unchanged.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer)
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

            ret = srcBuf.readInt8(ref this.chAccDays);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = srcBuf.readInt8(ref this.chResignLeft);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = srcBuf.readInt8(ref this.chIsDailyAward);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = srcBuf.readInt8(ref this.chMaxAwardIndex);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = srcBuf.readInt32(ref this.iVipAwardInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            return ret;
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        /// <summary>
        /// Same reads as unpack, after calling disableEndian on the buffer.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer)
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

            ret = srcBuf.readInt8(ref this.chAccDays);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = srcBuf.readInt8(ref this.chResignLeft);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = srcBuf.readInt8(ref this.chIsDailyAward);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = srcBuf.readInt8(ref this.chMaxAwardIndex);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = srcBuf.readInt32(ref this.iVipAwardInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            return ret;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }

        /// <summary>
        /// Prints one line per field in wire order, stopping at the first printVariable error.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chAccDays]", "0x{0:x2}", this.chAccDays);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chResignLeft]", "0x{0:x2}", this.chResignLeft);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsDailyAward]", "0x{0:x2}", this.chIsDailyAward);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chMaxAwardIndex]", "0x{0:x2}", this.chMaxAwardIndex);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            // Unlike the byte fields, the 32-bit value is printed in decimal.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iVipAwardInfo]", "{0:d}", this.iVipAwardInfo);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return ret;

            return ret;
        }

        /// <summary>
        /// Validates the array and wraps it, but the result is whatever the overload below returns.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Ignores srcBuf and always reports that size info is not set, leaving sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
