using System;

namespace cs
{
    /// <summary>
    /// Holds the two alternatives of a tagged union whose tag is stored outside it. Every operation
    /// takes a selector and forwards to the alternative it picks, so a record must be read with the
    /// same selector value it was written with.
    /// </summary>
    public class BagDBData
    {
        /// <summary>
        /// Lowest cut version the serializers accept. A normalized cutVer below it makes them
        /// return TDR_ERR_CUTVER_TOO_SMALL before touching any data.
        /// </summary>
        public static readonly uint BASEVERSION = 0x00000001;
        /// <summary>
        /// Highest cut version. A requested cutVer of 0, or any value above this one, is replaced
        /// by it, so passing 0 asks for the newest layout.
        /// </summary>
        public static readonly uint CURRVERSION = 0x00000043;
        /// <summary>
        /// Alternative for selector 0. It stays null until select(0) first runs.
        /// </summary>
        public BagDB stUncompress;
        /// <summary>
        /// Alternative for selector 1. It stays null until select(1) first runs.
        /// </summary>
        public DBCompress stCompress;
        public BagDBData()
        {
        }
        /// <summary>
        /// Maps the selector to its alternative, creating it on first use and returning the same
        /// instance afterwards, so values read into it persist across calls. If different selectors
        /// are used on one object, both fields can end up non-null at once.
        /// </summary>
        public tsf4g_csharp_interface select(long selector)
        {
            switch (selector)
            {
                // Selector 0 picks the BagDB alternative.
                case (long)0:
                    {
                        // The lazy creation means construct, pack, unpack, load and visualize
                        // never receive a null alternative for selectors 0 and 1.
                        if (null == stUncompress)
                        {
                            stUncompress = new BagDB();
                        }
                        return stUncompress;
                    }
                // Selector 1 picks the DBCompress alternative.
                case (long)1:
                    {
                        if (null == stCompress)
                        {
                            stCompress = new DBCompress();
                        }
                        return stCompress;
                    }
            }
            // Any other selector, such as 2 or -1, yields null. Every caller below then skips the
            // work and returns TDR_NO_ERROR, so an unknown selector packs, reads or prints nothing
            // and still reports TDR_NO_ERROR.
            return null;
        }
        /// <summary>
        /// Runs construct on the selected alternative, creating that alternative first through
        /// select. With an unknown selector nothing is created and TDR_NO_ERROR comes back.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct(long selector)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface stUnion;
            stUnion = select(selector);
            if (null != stUnion)
            {
                iRet = stUnion.construct();
            }
            return iRet;
        }
        /// <summary>
        /// Array-based pack. It wraps the first size bytes of buffer in a write buffer and
        /// delegates to the stream overload. Example: a 16-byte array with size 20 is rejected
        /// before anything is written.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // An empty array, or a size larger than the array, is refused. A size equal to the
            // array length is accepted.
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf dstBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(selector, ref dstBuf, cutVer);
            // buffer and usedSize are changed only on success. After a failure the caller's
            // usedSize keeps whatever value it had.
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // The caller's array reference is replaced by the write buffer's begin array, so
                // the caller should keep using the reference handed back rather than an older one.
                buffer = dstBuf.getBeginPtr();
                usedSize = dstBuf.getUsedSize();
            }

            return iRet;
        }
        /// <summary>
        /// Stream pack. It normalizes cutVer, then has the selected alternative write itself into
        /// destBuf, starting wherever that buffer currently stands.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            // Worked cases: cutVer 0 becomes 0x43, cutVer 0x50 becomes 0x43, and cutVer 0x20 stays
            // 0x20.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            // This check runs after the clamp above, so it tests the normalized value.
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface stUnion;
            stUnion = select(selector);
            // With no alternative selected, iRet keeps its TDR_NO_ERROR start value and destBuf is
            // left as it was.
            if (null != stUnion)
            {
                iRet = stUnion.pack(ref destBuf, cutVer);
            }
            return iRet;
        }
        /// <summary>
        /// Array-based unpack. It reads from the first size bytes of buffer into the selected
        /// alternative, using the same bounds checks as pack.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(selector, ref srcBuf, cutVer);
            // Unlike pack, this sets usedSize whether or not the read succeeded. On failure it
            // holds whatever the read buffer reports as used by then.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Stream unpack with the same version rules as pack. The selector must match the one used
        /// when the bytes were packed, because this class never reads a tag from the stream.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface stUnion;
            stUnion = select(selector);
            if (null != stUnion)
            {
                iRet = stUnion.unpack(ref srcBuf, cutVer);
            }
            return iRet;
        }
        /// <summary>
        /// Array-based load. Its bounds checks and usedSize handling are the same as unpack's.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Identical to the stream unpack except that the read buffer's endian handling is switched
        /// off through disableEndian first.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // This comes before the version check, so the buffer is already changed even if that
            // check then returns an error.
            srcBuf.disableEndian();
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface stUnion;
            stUnion = select(selector);
            if (null != stUnion)
            {
                iRet = stUnion.load(ref srcBuf, cutVer);
            }
            return iRet;
        }
        /// <summary>
        /// Renders the selected alternative as text into a fresh visual buffer and returns the
        /// collected string. buffer is assigned even when rendering stops part-way with an error.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf dstBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(selector, ref dstBuf, indent, separator);
            buffer = dstBuf.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// There is no version handling here. An unknown selector produces no text and
        /// TDR_NO_ERROR.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(long selector, ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface stUnion;
            stUnion = select(selector);
            if (null != stUnion)
            {
                iRet = stUnion.visualize(ref destBuf, indent, separator);
            }
            return iRet;
        }

    };

    /// <summary>
    /// Self-describing wrapper around BagDBData. It stores the union's tag in bIsCompress and
    /// writes that tag just ahead of the union body, so a reader can choose the right alternative
    /// without outside knowledge.
    /// </summary>
    public class ZBagDBData : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public static readonly uint BASEVERSION = 0x00000001;
        public static readonly uint CURRVERSION = 0x00000043;
        /// <summary>
        /// Union tag. 0 selects the BagDB alternative and 1 the DBCompress one. Any other value
        /// leaves the body empty on both write and read, while the tag byte itself is still written
        /// or read.
        /// </summary>
        public byte bIsCompress;
        /// <summary>
        /// Created in the constructor, so the serializers never meet a null union holder. The
        /// alternatives inside it are still created lazily.
        /// </summary>
        public BagDBData stData;
        public ZBagDBData()
        {
            stData = new BagDBData();
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
        /// <summary>
        /// Array-based pack. It rejects a null or empty array, or a size larger than the array,
        /// before any write. The output reference and usedSize change only on success.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf dstBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref dstBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = dstBuf.getBeginPtr();
                usedSize = dstBuf.getUsedSize();
            }

            return iRet;
        }
        /// <summary>
        /// Writes the tag byte, then the union body chosen by that tag. The order matters: unpack
        /// and load read the tag first and use it to decide how to read the rest.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // The tag is one unsigned byte. For example, bIsCompress = 1 writes 0x01, followed by
            // the DBCompress body.
            iRet = destBuf.writeUInt8(bIsCompress);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                // If the tag cannot be written, the body is not attempted, so no body ever appears
                // without its tag.
                return iRet;
            }
            
            // Widened to long because BagDBData takes a long selector. Every byte value from 0 to
            // 255 fits.
            long __union_selector = bIsCompress;
            // cutVer has already been clamped to the same limits BagDBData uses, so the inner
            // clamp leaves it unchanged.
            iRet = stData.pack(__union_selector, ref destBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// Array-based unpack. usedSize is set from the read buffer even when the read fails.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Reads the tag into bIsCompress, replacing the old value, then reads the body into the
        /// alternative it names. Once the tag read succeeds, a later body failure still leaves the
        /// new tag stored.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // This must come before the body read, because the body's layout depends on this
            // value.
            iRet = srcBuf.readUInt8(ref bIsCompress);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            // A tag of 0 fills stData.stUncompress and a tag of 1 fills stData.stCompress. The
            // other alternative, if it exists, keeps its earlier contents.
            long __union_selector = bIsCompress;
            iRet = stData.unpack(__union_selector, ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// Array-based load with the same argument checks and usedSize rule as unpack.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Mirrors unpack, with disableEndian applied first. The inner BagDBData.load calls it
        /// again on the same buffer before the body is read.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            iRet = srcBuf.readUInt8(ref bIsCompress);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            long __union_selector = bIsCompress;

            iRet = stData.load(__union_selector, ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// Collects the text rendering into a fresh visual buffer and returns it through buffer,
        /// even after a partial failure.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf dstBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref dstBuf, indent, separator);
            buffer = dstBuf.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// Prints the tag as two hex digits (1 prints as 0x01), then a [stData] label line, then
        /// the selected alternative one indent level deeper.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsCompress]", "0x{0:x2}", this.bIsCompress);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The overload that takes a boolean prints only the label for the nested value. Its
            // contents come from the stData.visualize call below.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stData]", true);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The same tag that chose the layout on the wire chooses what gets printed, so the
            // text matches the alternative currently in use.
            long __union_selector = bIsCompress;

            // A negative indent is passed through unchanged. Otherwise the nested union is
            // indented one more level, so indent 2 becomes 3.
            if (0 > indent)
            {
                iRet = stData.visualize(__union_selector, ref destBuf, indent, separator);
            }
            else
            {
                iRet = stData.visualize(__union_selector, ref destBuf, indent + 1, separator);
            }
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// Checks the array bounds like the other array overloads, then defers to the stream
        /// overload.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        /// <summary>
        /// Never reads srcBuf. It returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves
        /// sizeInfo unchanged.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {

            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    };

    /// <summary>
    /// Fixed-layout record made of a signed 8-bit type code followed by two 32-bit integers,
    /// serialized in declaration order.
    /// </summary>
    public class CounterOption : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public static readonly uint BASEVERSION = 0x00000001;
        /// <summary>
        /// Equal to BASEVERSION, so any cutVer (0 and 5 alike) becomes 1, and all three fields are
        /// written and read.
        /// </summary>
        public static readonly uint CURRVERSION = 0x00000001;
        /// <summary>
        /// visualize prints this in hex. A negative value shows the byte's two's complement, so -1
        /// prints as 0xff.
        /// </summary>
        public sbyte chType;
        public Int32 iID;
        public Int32 iCount;
        public CounterOption()
        {
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
        /// <summary>
        /// Array-based pack. buffer and usedSize are updated only when every field was written.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf dstBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref dstBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = dstBuf.getBeginPtr();
                usedSize = dstBuf.getUsedSize();
            }

            return iRet;
        }
        /// <summary>
        /// Writes chType, iID and iCount in that order and returns the error from the first write
        /// that fails.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // chType is written as a signed 8-bit value and the two integers as 32-bit values,
            // giving 1 + 4 + 4 = 9 bytes in all.
            iRet = destBuf.writeInt8(chType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = destBuf.writeInt32(iID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = destBuf.writeInt32(iCount);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// Array-based unpack. usedSize is reported even when a field read fails.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Reads the three fields in the same order pack writes them. After a failure, fields
        /// before the failing read hold new values and fields after it are untouched.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            iRet = srcBuf.readInt8(ref chType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = srcBuf.readInt32(ref iID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = srcBuf.readInt32(ref iCount);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// Array-based load with the same argument checks as unpack.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Uses the same field order as unpack, after applying disableEndian to the buffer.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // Called before the version check, so the buffer is changed even on an early return.
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            iRet = srcBuf.readInt8(ref chType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = srcBuf.readInt32(ref iID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = srcBuf.readInt32(ref iCount);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// Returns the rendered text through buffer, including any lines printed before a failure.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf dstBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref dstBuf, indent, separator);
            buffer = dstBuf.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// Prints one labeled line per field at the given indent: chType in two-digit hex and the
        /// integers in decimal. For example, iID 42 prints as 42 and iCount -3 as -3.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chType]", "0x{0:x2}", this.chType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", this.iID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCount]", "{0:d}", this.iCount);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// Checks the bounds of the array, then defers to the stream overload.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        /// <summary>
        /// Ignores srcBuf. It returns TDR_ERR_HAVE_NOT_SET_SIZEINFO whatever the input and never
        /// sets sizeInfo.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {

            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    };
    /// <summary>
    /// Fixed-layout record made of a signed 8-bit type code followed by a 32-bit end time: 5 bytes,
    /// in field order.
    /// </summary>
    public class CounterPeriod : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public static readonly uint BASEVERSION = 0x00000001;
        /// <summary>
        /// Equal to BASEVERSION, so every cutVer collapses to 1 and both fields are serialized.
        /// </summary>
        public static readonly uint CURRVERSION = 0x00000001;
        public sbyte chType;
        public Int32 iEndTime;
        public CounterPeriod()
        {
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
        /// <summary>
        /// Array-based pack. The output reference and usedSize change only on success.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf dstBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref dstBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = dstBuf.getBeginPtr();
                usedSize = dstBuf.getUsedSize();
            }

            return iRet;
        }
        /// <summary>
        /// Writes chType and then iEndTime, returning at the first failed write.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            iRet = destBuf.writeInt8(chType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = destBuf.writeInt32(iEndTime);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// Array-based unpack. usedSize is set from the read buffer whether or not the read
        /// succeeded.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Reads chType and then iEndTime, in pack order. If iEndTime fails, chType already holds
        /// the new value.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            iRet = srcBuf.readInt8(ref chType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = srcBuf.readInt32(ref iEndTime);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// Array-based load with the same argument checks as unpack.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Same as unpack, with disableEndian applied to the buffer before the version check and
        /// the reads.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            iRet = srcBuf.readInt8(ref chType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = srcBuf.readInt32(ref iEndTime);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// Returns the collected text through buffer, even after a failure part-way.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf dstBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref dstBuf, indent, separator);
            buffer = dstBuf.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// Prints chType as two hex digits and iEndTime in decimal, each on its own labeled line at
        /// the given indent. For example, chType 10 prints as 0x0a.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chType]", "0x{0:x2}", this.chType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEndTime]", "{0:d}", this.iEndTime);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// Checks the bounds of the array, then defers to the stream overload.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        /// <summary>
        /// Does not inspect srcBuf. It returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input and
        /// leaves sizeInfo unchanged.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {

            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    };



}
