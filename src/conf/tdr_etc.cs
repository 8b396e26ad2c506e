/*
 * Three record types serialize themselves to and from byte buffers through the tsf4g_tdr_csharp
 * library: a table of up to 64 ResExplosion entries, a ResTest record made of an integer and a
 * name in a fixed-capacity C string, and a table holding zero or one ResTest. Each type offers
 * pack/unpack for a compact layout, where a count or length prefix says how much follows. load
 * reads a fixed-width layout that always covers the full capacity, visualize produces a text dump,
 * and getSizeInfo is also provided. The byte-array overloads check the buffer, wrap it in a
 * TdrWriteBuf or TdrReadBuf and pass it to the buffer overloads. Those normalize cutVer, handle
 * fields in declaration order and return at the first error code. Tables call the same method on
 * each element with the shared buffer, so one cursor advances through the nested records in
 * sequence.
 */
using System;
using tsf4g_tdr_csharp;
namespace conf
{
    /// <summary>
    /// Table of explosion records; iTotal says how many leading entries of astExplosionPool are in
    /// use, and pack and unpack accept only 0 to 64.
    /// </summary>
    public class ResExplosionTab : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public int iTotal;
        public ResExplosion[] astExplosionPool;
        public ResExplosionTab()
        {
            // Preallocated with 64 non-null entries, so pack, unpack and load can use any slot up
            // to index 63 without creating it first.
            astExplosionPool = new ResExplosion[64];
            for (int i = 0; i < 64; ++i)
            {
                astExplosionPool[i] = new ResExplosion();
            }
        }
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        /// <summary>
        /// The array must be non-null and non-empty, and size must not exceed its length. On
        /// success buffer is replaced by the writer's begin pointer and usedSize gets the bytes
        /// written; on failure neither is assigned.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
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
            // Zero means the current version, and any version newer than this type knows is
            // clamped down to it; with both constants at 1, every cutVer becomes 1 here.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The count is written before it is range-checked, so when iTotal is rejected the
            // buffer already holds these four bytes.
            iRet = destBuf.writeInt32(iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if (0 > iTotal)
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            if (64 < iTotal)
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            if (astExplosionPool.Length < iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            // Only the first iTotal entries are written, so the packed size varies: for iTotal = 3
            // the output is the 4-byte count followed by three packed ResExplosion records back to
            // back.
            for (int iIter = 0; iIter < iTotal; ++iIter)
            {
                iRet = astExplosionPool[iIter].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// Unlike pack, usedSize is set even when unpacking fails, reporting how far the reader got
        /// before the error.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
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
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // iTotal is overwritten at once, so a rejected count (negative or above 64) still sits
            // in the field after the error returns.
            iRet = srcBuf.readInt32(ref iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if (0 > iTotal)
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            if (64 < iTotal)
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            // The constructor's 64 slots already cover every accepted count, so this runs only if
            // astExplosionPool was replaced by a shorter array; the new array is sized exactly to
            // iTotal.
            if (astExplosionPool.Length < iTotal)
            {
                astExplosionPool = new ResExplosion[iTotal];
                for (int iIter = 0; iIter < iTotal; ++iIter)
                {
                    astExplosionPool[iIter] = new ResExplosion();
                }
            }
            // Entries past iTotal are not touched and keep whatever they held before.
            for (int iIter = 0; iIter < iTotal; ++iIter)
            {
                iRet = astExplosionPool[iIter].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Fixed-width read: the count does not limit the loop, and all 64 slots are read in order
        /// whatever iTotal says. The input therefore must hold 64 full ResExplosion images after
        /// the count.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Called before the first field is read; each nested load repeats the call on the same
            // reader.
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
            iRet = srcBuf.readInt32(ref iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // Guarantees at least 64 slots before the loop below indexes 0 through 63.
            if (astExplosionPool.Length < 64)
            {
                astExplosionPool = new ResExplosion[64];
                for (int iIter = 0; iIter < 64; ++iIter)
                {
                    astExplosionPool[iIter] = new ResExplosion();
                }
            }
            for (int iIter = 0; iIter < 64; ++iIter)
            {
                iRet = astExplosionPool[iIter].load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// Builds the text in a fresh TdrVisualBuf and copies it into buffer even when an error
        /// stops the dump partway.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The count line is printed before these checks, so an out-of-range iTotal still
            // appears in the output ahead of the error.
            if (0 > iTotal)
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            if (64 < iTotal)
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int iIter = 0; iIter < iTotal; ++iIter)
            {
                // Null slots are skipped and get no index header in the output.
                if (null == astExplosionPool[iIter])
                {
                    continue;
                }
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astExplosionPool]", iIter, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // A negative indent is passed down unchanged, while a non-negative one grows by
                // one level per nesting; with indent 2 the entries print at 3.
                if (0 > indent)
                {
                    iRet = astExplosionPool[iIter].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = astExplosionPool[iIter].visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// Checks the buffer's shape, wraps it in a reader and defers to the reader overload.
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
        /// Ignores its input, returns TDR_ERR_HAVE_NOT_SET_SIZEINFO every time and leaves sizeInfo
        /// unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }

    /// <summary>
    /// Record of an integer id and a NUL-terminated name stored in a 64-byte array, so pack accepts
    /// at most 63 name bytes.
    /// </summary>
    public class ResTest : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public int iID;
        public byte[] szName;
        public ResTest()
        {
            szName = new byte[64];
        }
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public static readonly uint LENGTH_szName = 64;
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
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
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = destBuf.writeInt32(iID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // Saves where the 4-byte length goes and reserves it; the value is filled in after the
            // name is written, once its size is known.
            Int32 tdrSizeInfo_pos = destBuf.getUsedSize();
            iRet = destBuf.reserve(4);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            Int32 iSizeInfo_1_Pos = destBuf.getUsedSize();
            // cstrlen counts the bytes before the first zero; a result of 64 means no terminator
            // was found within the array, and that is rejected.
            int szNameLen = TdrTypeUtil.cstrlen(szName);
            if (szNameLen >= 64)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            iRet = destBuf.writeCString(szName, szNameLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The terminator is written explicitly, so the length prefix includes it. With szName
            // "abc", 3 bytes and a zero go out and 4 is back-patched at tdrSizeInfo_pos, so the
            // whole record takes 4 + 4 + 4 = 12 bytes.
            iRet = destBuf.writeUInt8((byte)0);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            Int32 iSizeInfo_1_len = destBuf.getUsedSize() - iSizeInfo_1_Pos;
            // Writes at the saved position rather than at the cursor, filling the slot reserved
            // above.
            iRet = destBuf.writeUInt32((uint)iSizeInfo_1_len, tdrSizeInfo_pos);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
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
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32(ref iID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            uint iSizeInfo_1_len = 0;
            iRet = srcBuf.readUInt32(ref iSizeInfo_1_len);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The prefix must fit in the unread bytes before anything is copied.
            if ((Int32)iSizeInfo_1_len > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            // A shorter szName is grown to exactly the prefix length, never beyond LENGTH_szName;
            // prefixes above 64 are rejected.
            if ((Int32)iSizeInfo_1_len > szName.GetLength(0))
            {
                if ((Int32)iSizeInfo_1_len <= LENGTH_szName)
                {
                    szName = new byte[iSizeInfo_1_len];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }
            // A prefix of zero cannot hold even the terminator.
            if (1 > iSizeInfo_1_len)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            iRet = srcBuf.readCString(ref szName, (Int32)iSizeInfo_1_len);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The last byte read must be zero, and cstrlen must find no earlier zero. For a prefix
            // of 4, "ab\0\0" passes the first test but fails the second, since cstrlen gives 2 and
            // 2 + 1 is not 4.
            if (0 != szName[iSizeInfo_1_len - 1])
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            Int32 szNameLen = TdrTypeUtil.cstrlen(szName) + 1;
            if (iSizeInfo_1_len != (uint)szNameLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            return iRet;
        }
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Fixed-width counterpart of unpack: no length prefix is read, and after the id exactly 64
        /// bytes are copied into szName whether or not a terminator comes earlier.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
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
            iRet = srcBuf.readInt32(ref iID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            Int32 iSizeInfo_1_len = 64;
            // Makes sure szName can take all 64 bytes; an array that is already long enough is
            // kept.
            if (szName.GetLength(0) < iSizeInfo_1_len)
            {
                szName = new byte[LENGTH_szName];
            }
            iRet = srcBuf.readCString(ref szName, iSizeInfo_1_len);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// Prints the id, then the name through printString, returning at the first error.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szName]", szName);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }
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
        /// Ignores its input, returns TDR_ERR_HAVE_NOT_SET_SIZEINFO every time and leaves sizeInfo
        /// unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }

    /// <summary>
    /// Table holding at most one ResTest; iTotal acts as a presence flag, and pack, unpack and
    /// visualize handle stTestsPool only when it equals 1.
    /// </summary>
    public class ResTestTab : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public int iTotal;
        public ResTest stTestsPool;
        public ResTestTab()
        {
            // The nested record always exists, so every method can call into it without a null
            // check.
            stTestsPool = new ResTest();
        }
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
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
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = destBuf.writeInt32(iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // Any other count, including 0, 2 or a negative value, writes only the four count
            // bytes and raises no error.
            if (1 == iTotal)
            {
                iRet = stTestsPool.pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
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
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32(ref iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // Mirrors pack: when iTotal is not 1 the nested record is not read and keeps its
            // previous contents.
            if (1 == iTotal)
            {
                iRet = stTestsPool.unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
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
            iRet = srcBuf.readInt32(ref iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // Unlike pack and unpack, load reads the nested record whatever iTotal holds, because
            // the fixed-width layout always contains it.
            iRet = stTestsPool.load(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The nested record appears in the dump only when iTotal is 1, matching what pack
            // writes.
            if (1 == iTotal)
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTestsPool]", true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                if (0 > indent)
                {
                    iRet = stTestsPool.visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = stTestsPool.visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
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
        /// Ignores its input, returns TDR_ERR_HAVE_NOT_SET_SIZEINFO every time and leaves sizeInfo
        /// unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
