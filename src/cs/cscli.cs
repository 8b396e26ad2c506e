/*
 * Defines four message structures that turn their public fields into bytes and back through the
 * tsf4g_tdr_csharp buffer types, and render those fields as text. Each class follows the same
 * flow. A byte-array overload checks the array, wraps it in a TdrWriteBuf or TdrReadBuf, and hands
 * off to a buffer overload. That overload normalizes cutVer, then writes or reads the fields one
 * by one in declaration order and stops at the first error code. CSShopS is the only one with a
 * nested member: it handles nEno and chOperation first, then lets stData pack, unpack, load or
 * print itself with chOperation as the selector. The other three each carry a single 32-bit
 * integer.
 */
namespace cs
{
    // struct defination :: CSShopS
    public class CSShopS : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Allocates stData up front, because every pack, unpack, load and visualize path calls
        /// into it without a null test. If the field is set to null later, those instance calls
        /// would throw.
        /// </summary>
        public CSShopS()
        {
            stData = new CSShopRes();
        }
        /// <summary>
        /// BASEVERSION and CURRVERSION bound the cutVer a caller may request, so CSShopS can be cut
        /// anywhere from version 1 up to 64. stData receives the same normalized cutVer as this
        /// struct.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 64;

        // construct struct 
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {

            // Touches no field and reports success, so nEno, chOperation and stData stay exactly
            // as they were. A caller that needs a reset must assign the fields itself.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        // pack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects a null or empty array and any size larger than the array, e.g. a 16-byte
            // array with size 20. A size smaller than the array is accepted and passed on as the
            // writer's limit.
            if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf, cutVer);
            if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                // Only on success are buffer and usedSize overwritten. On any error the caller's
                // array reference and usedSize keep their old values.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }

        // pack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 or above CURRVERSION means the newest layout: 0 becomes 64 and 100
            // becomes 64, while 10 stays 10. After this step cutVer lies between 1 and 64.
            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            // Fields go out in a fixed order: nEno as 2 bytes, then chOperation as 1 byte, then
            // stData. unpack and load read them back in that same order, so reordering any of
            // these writes changes the layout they depend on.
            ret = destBuf.writeInt16(nEno);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt8(chOperation);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            long selectordata;
            // chOperation is widened to long and handed to stData as its selector. The sign is
            // kept in the widening, e.g. -1 becomes -1, not 255.
            selectordata = chOperation;
            ret = stData.pack(selectordata, ref destBuf, cutVer);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // unpack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Same argument checks as pack. The caller's array reference is never replaced on this
            // path; it is only read through srcBuf.
            if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            // usedSize is set whether or not unpacking succeeded, so on error it holds the
            // reader's count at the point of failure. pack, by contrast, leaves usedSize untouched
            // on failure.
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        // unpack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            // Reads mirror pack. nEno comes first, then chOperation, which must be known before
            // stData is read because it becomes stData's selector.
            ret = srcBuf.readInt16(ref nEno);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // If a read fails partway, fields read earlier keep their new values and later fields
            // keep whatever they held before the call.
            ret = srcBuf.readInt8(ref chOperation);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            long selectordata;
            // The selector comes from the chOperation just read from the stream, since readInt8
            // has already overwritten the field's earlier value.
            selectordata = chOperation;
            ret = stData.unpack(selectordata, ref srcBuf, cutVer);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // load interface
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        // load interface
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian is called before the version checks and before any field is read, and
            // it is the only step that separates load from unpack. Everything after it matches
            // unpack field for field, with stData.load in place of stData.unpack.
            srcBuf.disableEndian();

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            // Same order as unpack: nEno, then chOperation, whose fresh value selects how stData
            // is loaded.
            ret = srcBuf.readInt16(ref nEno);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt8(ref chOperation);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            long selectordata;
            selectordata = chOperation;
            ret = stData.load(selectordata, ref srcBuf, cutVer);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // visualize	
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            // Builds a fresh TdrVisualBuf on each call, so the returned string never carries text
            // from an earlier call.
            tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref visualBuf, indent, separator);
            // buffer is assigned even when ret reports an error, so the caller gets whatever text
            // was printed before the failing field.
            buffer = visualBuf.getVisualBuf();
            return ret;
        }

        // visualize
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // nEno prints in decimal, e.g. -3 as -3.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nEno]", "{0:d}", new object[] { nEno });
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // chOperation prints as two hex digits after 0x: 10 prints as 0x0a, and -1 prints as
            // 0xff because a negative sbyte formats as its two's-complement byte.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOperation]", "0x{0:x2}", new object[] { chOperation });
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            long selectordata;
            // Prints the stData label line before the nested members, so a failure here stops the
            // output before any of stData's content.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stData]", true);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            selectordata = chOperation;
            // A negative indent is passed through unchanged, while a non-negative one grows by one
            // for the nested level. For example, indent 2 gives stData indent 3, and indent -1
            // stays -1.
            if (indent < 0)
            {
                ret = stData.visualize(selectordata, ref destBuf, indent, separator);
            }
            else
            {
                ret = stData.visualize(selectordata, ref destBuf, indent + 1, separator);
            }
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // get metalib size
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            // Wraps the array in a reader and defers to the overload below, so its result is
            // whatever that overload returns.
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        // get metalib size
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {

            // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or writing
            // sizeInfo, so callers must treat sizeInfo as unchanged.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        // variable defination
        public short nEno;
        /// <summary>
        /// chOperation is the selector handed to stData in every pack, unpack, load and visualize
        /// call, so the two should be set together before packing.
        /// </summary>
        public sbyte chOperation;     public CSShopRes stData;
    };
    // struct defination :: CSGetGameRoomListC
    public class CSGetGameRoomListC : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Nothing to allocate: the only field is an int, which starts at 0.
        /// </summary>
        public CSGetGameRoomListC()
        {
        }
        /// <summary>
        /// Both bounds are 1, so every cutVer normalizes to 1. For example, 0 becomes 1 and 5
        /// becomes 1, since 5 exceeds CURRVERSION.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        // construct struct 
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {

            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        // pack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // The array is checked before any writer is created, so an invalid argument returns
            // without touching buffer or usedSize.
            if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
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

        // pack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            // The struct's whole content is this single 4-byte integer written by writeInt32.
            ret = destBuf.writeInt32(iDummy);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // unpack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            // usedSize is updated even when ret is an error, matching the other unpack wrappers.
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        // unpack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            // An error from readInt32 is returned as is, with no other field to read afterwards.
            ret = srcBuf.readInt32(ref iDummy);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // load interface
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        // load interface
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // The endian setting is changed before cutVer is examined, so it is already applied to
            // srcBuf even if a later step returns an error.
            srcBuf.disableEndian();

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            ret = srcBuf.readInt32(ref iDummy);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // visualize	
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref visualBuf, indent, separator);
            // The text is handed back regardless of ret.
            buffer = visualBuf.getVisualBuf();
            return ret;
        }

        // visualize
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // Prints one labelled decimal line for iDummy. With no nested member, indent is used
            // as given and never adjusted.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDummy]", "{0:d}", new object[] { iDummy });
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // get metalib size
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        // get metalib size
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {

            // Like every getSizeInfo here, returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves
            // sizeInfo untouched.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        // variable defination
        public int iDummy;
    };
    // struct defination :: CSPingReq
    public class CSPingReq : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// No setup needed; iCltAveragePing stays 0 until assigned or read.
        /// </summary>
        public CSPingReq()
        {
        }
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// With CURRVERSION at 1, any requested cutVer collapses to 1, so the layout has exactly
        /// one form.
        /// </summary>
        public static readonly uint CURRVERSION = 1;

        // construct struct 
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {

            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        // pack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf, cutVer);
            if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                // buffer is reassigned from the writer only on success, so a failed pack leaves
                // the caller's reference as it was.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }

        // pack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            // iCltAveragePing is written as a signed 32-bit value, and unpack and load read it
            // back with readInt32 in the same single slot.
            ret = destBuf.writeInt32(iCltAveragePing);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // unpack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            // usedSize is set even when unpacking fails.
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        // unpack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            // The single read fills iCltAveragePing directly, so a failed read leaves it in
            // whatever state readInt32 left it.
            ret = srcBuf.readInt32(ref iCltAveragePing);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // load interface
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        // load interface
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // Called first, as in every load here; the rest of the method is the same single Int32
            // read that unpack performs.
            srcBuf.disableEndian();

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            ret = srcBuf.readInt32(ref iCltAveragePing);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // visualize	
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref visualBuf, indent, separator);
            // Returns the text even on error.
            buffer = visualBuf.getVisualBuf();
            return ret;
        }

        // visualize
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // {0:d} prints the value in decimal, e.g. 120 as 120 and -1 as -1, on one labelled
            // line.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCltAveragePing]", "{0:d}", new object[] { iCltAveragePing });
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // get metalib size
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        // get metalib size
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {

            // Never yields a size; the result code alone tells the caller that sizeInfo was not
            // set.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        // variable defination
        public int iCltAveragePing;
    };
    // struct defination :: CSPingRes
    public class CSPingRes : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Empty constructor; the one int field needs no allocation and starts at 0.
        /// </summary>
        public CSPingRes()
        {
        }
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// Both bounds are 1, so cutVer 0 or any value above 1 normalizes to 1.
        /// </summary>
        public static readonly uint CURRVERSION = 1;

        // construct struct 
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {

            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        // pack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf, cutVer);
            if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                // usedSize comes from the writer only after a successful pack.
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }

        // pack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            // Packs exactly one 4-byte integer, the same layout as CSGetGameRoomListC.
            ret = destBuf.writeInt32(iDummy);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // unpack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            // Updated whether or not the read succeeded.
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        // unpack interface
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            // Reads back the same single Int32 that pack writes.
            ret = srcBuf.readInt32(ref iDummy);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // load interface
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        // load interface
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // As elsewhere, this call precedes the version checks and the field read, and is the
            // only difference from unpack.
            srcBuf.disableEndian();

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL);
            }

            ret = srcBuf.readInt32(ref iDummy);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // visualize	
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref visualBuf, indent, separator);
            // Text is returned even if printing failed partway.
            buffer = visualBuf.getVisualBuf();
            return ret;
        }

        // visualize
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // One labelled decimal line; indent and separator are passed straight to
            // printVariable.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDummy]", "{0:d}", new object[] { iDummy });
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }

        // get metalib size
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            {
                return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER);
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        // get metalib size
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {

            // Returns the fixed not-set code without reading srcBuf or writing sizeInfo.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        // variable defination
        public int iDummy;
    };
};
