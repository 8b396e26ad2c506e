/*
 * Defines two messages: CSRegC carries one zero-terminated byte string and CSRegS carries a 16-bit
 * and a 64-bit integer. Both share one calling pattern: a byte[] overload validates and wraps the
 * array, then a buffer overload clamps cutVer and writes or reads each field in a fixed order.
 * CSRegC writes a 4-byte length prefix, the string bytes and a zero terminator, then fills in the
 * prefix afterwards. Its unpack checks that the prefix, the terminator and the actual string
 * length agree. CSRegS has no prefix and packs its two integers back to back.
 */
using System;

using tsf4g_tdr_csharp;

namespace cs
{
    /// <summary>
    /// On the wire, szOpenID appears as a 4-byte length followed by that many bytes, and the last
    /// of those bytes is the zero terminator.
    /// </summary>
    public class CSRegC : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;
        /// <summary>
        /// Largest entry length unpack accepts, terminator included. pack rejects strings of 64 or
        /// more characters, so at most 63 characters plus the terminator are written, which is 64
        /// bytes.
        /// </summary>
        public static readonly UInt32 LENGTH_szOpenID = 64;

        /// <summary>
        /// Holds a zero-terminated string. The array may be longer than its content, and unpack and
        /// load may replace it with a new array.
        /// </summary>
        public byte[] szOpenID;

        public CSRegC()
        {
            // Starts at the full 64 bytes, so unpack's reallocation branch is not taken for a
            // freshly built object.
            szOpenID = new byte[64];
        }

        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// 将数据按网络字节序序列化到缓冲区中.
        /// </summary>
        /// <param name="buffer">目标缓冲区的起始地址, 经过序列化后buffer将指向缓冲区中剩余空间的起始位置(即当前序列化 数据的末尾) </param>
        /// <param name="size">目标缓冲区的大小</param>
        /// <param name="usedSize">usedSize记录写入的字节数</param>
        /// <param name="cutVer">对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            // Rejects a null or empty array, or a size larger than the array. A smaller size
            // limits the writable region.
            if (null == buffer || 0 == buffer.GetLength(0)
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // buffer and usedSize are updated only when pack succeeds, and a failure leaves
                // them as the caller passed them.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }

        /// <summary>
        /// 将数据按网络字节序序列化到缓冲区中.
        /// </summary>
        /// <param name="destBuf">目标缓冲区</param>
        /// <param name="cutVer">对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            // For example, cutVer 0 or any value above 1 becomes 1.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // The position before the prefix is kept so the real length can be written back there
            // once the string has been written.
            int startPos = destBuf.getUsedSize();
            // Reserves 4 bytes as a placeholder for the length prefix, because the entry length is
            // known only after the string is written.
            iRet = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The entry length is measured from this point, so it counts the string and terminator
            // but not the 4-byte prefix itself.
            int oldPos = destBuf.getUsedSize();

            //// 写入变长字符串...iLength是字符串长度, 不含'\0'结尾符
            int iLength = TdrTypeUtil.cstrlen(szOpenID);

            // One byte must stay free for the terminator. A 63-character string is accepted and a
            // 64-character one is rejected.
            if (iLength >= 64)        //变长字符串长度超过定长字符串长度限制
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            // Only the iLength content bytes are written, not the whole array, so bytes after the
            // string in szOpenID never reach the wire.
            iRet = destBuf.writeCString(szOpenID, iLength);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            //// 写入字符串结束符
            iRet = destBuf.writeUInt8(0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // For example, "abc" writes 3 bytes plus the terminator, so iEntryLen is 4 and the
            // message takes 8 bytes in total.
            int iEntryLen = destBuf.getUsedSize() - oldPos;
            // Overwrites the reserved placeholder at startPos without moving the write position,
            // which stays after the terminator.
            iRet = destBuf.writeUInt32((UInt32)iEntryLen, startPos);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// 按网络字节序从缓存中反序列化
        /// </summary>
        /// <param name="buffer">要读取数据的缓冲区</param>
        /// <param name="size">缓冲区大小</param>
        /// <param name="usedSize">usedSize记录读取的字节数</param>
        /// <param name="cutVer">对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            // Same argument checks as pack, after which reading is delegated to the TdrReadBuf
            // overload.
            if (null == buffer || 0 == buffer.GetLength(0)
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            // usedSize is set even when unpack fails, so it reports how far reading got before the
            // error.
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// 按网络字节序从缓冲区读取数据.
        /// </summary>
        /// <param name="srcBuf">要读取数据的缓冲区</param>
        /// <param name="cutVer">cutVer对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            UInt32 iEntryLen = 0;
            // Reads the length prefix that pack filled in, which counts the string bytes plus the
            // terminator.
            iRet = srcBuf.readUInt32(ref iEntryLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Compared as long, and before any allocation, so a prefix larger than the remaining
            // data is rejected early. For example, a prefix of 100 with 20 bytes left gives
            // SHORT_BUF_FOR_READ. This check also keeps the later int casts within the buffer's
            // size.
            if ((long)iEntryLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            //// 读取变长字符串...
            if ((int)iEntryLen > szOpenID.GetLength(0))
            {
                // Reached only when the current array is shorter than the entry, for example after
                // a caller assigned a smaller array. The array grows only up to LENGTH_szOpenID.
                if ((int)iEntryLen <= LENGTH_szOpenID)
                {
                    // The new array is exactly iEntryLen bytes, so the terminator lands in its
                    // last slot.
                    szOpenID = new byte[iEntryLen]; //为确保手动分配的内存大小和缓冲区的实际大小一致.
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }

            // A valid entry holds at least the terminator, so a zero-length prefix is rejected.
            if (1 > iEntryLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            // Reads exactly iEntryLen bytes into szOpenID, starting at index 0.
            iRet = srcBuf.readCString(ref szOpenID, (int)iEntryLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // The final byte read must be zero. Otherwise the prefix and the terminator disagree.
            if (0 != szOpenID[iEntryLen - 1])
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            // Rejects a zero byte inside the string. For example, "abc\0" with length 4 gives 3 +
            // 1 = 4 and passes, while "a\0c\0" gives 1 + 1 = 2, which differs from 4, so it fails.
            int iLength = TdrTypeUtil.cstrlen(szOpenID) + 1;            //// 返回不包含'\0'的字符串长度..所以加1
            if (iEntryLen != iLength)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            return iRet;
        }

        /// <summary>
        /// 将xml配置加载到内存
        /// </summary>
        /// <param name="buffer">目标缓冲区</param>
        /// <param name="size">目标缓冲区的大小</param>
        /// <param name="usedSize">usedSize记录写入的字节数</param>
        /// <param name="cutVer">对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            // Same checks and wrapping as unpack's byte[] overload. usedSize is assigned whatever
            // load returns.
            if (null == buffer || 0 == buffer.GetLength(0)
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref destBuf, cutVer);

            usedSize = destBuf.getUsedSize();

            return iRet;
        }
        
        /// <summary>
        /// 将XML按网络字节序加载到缓存.
        /// </summary>
        /// <param name="srcBuf">源缓冲区</param>
        /// <param name="cutVer">对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            //// XML配置文件以文本方式进行存储..强制禁止.

            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // This clamp runs after disableEndian, so srcBuf keeps that mode even when the version
            // is rejected.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            //// 读取变长字符串...在加载的时候,限制变长部分最多为64个字符
            int iMaxLen = 64;

            // Makes sure the array can hold the fixed 64-byte maximum that is passed to
            // readCString below. An array that is already large enough is reused.
            if (szOpenID.GetLength(0) < iMaxLen)
            {
                szOpenID = new byte[LENGTH_szOpenID];       //为确保手动分配的内存大小和缓冲区的实际大小一致.
            }

            // Unlike unpack, no length prefix is read here. The limit is the fixed iMaxLen, and no
            // terminator or length consistency check follows.
            iRet = srcBuf.readCString(ref szOpenID, iMaxLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        //************************以下为debug接口**********************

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

            // Prints the field label followed by the contents of szOpenID as a string.
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenID]", szOpenID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// After the length checks, this only delegates to the overload below, which always reports
        /// an error.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Always reports that no size field is defined for this message.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }

    /// <summary>
    /// Fixed-size message with no length prefix: pack writes wEno and then ullGID, and unpack and
    /// load read them back in that same order.
    /// </summary>
    public class CSRegS : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        public UInt16 wEno;
        public UInt64 ullGID;

        /// <summary>
        /// Leaves both fields at their default of 0 until unpack, load or a caller sets them.
        /// </summary>
        public CSRegS()
        {
        }

        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// 将数据按网络字节序序列化到缓冲区中.
        /// </summary>
        /// <param name="buffer">目标缓冲区的起始地址, 经过序列化后buffer将指向缓冲区中剩余空间的起始位置(即当前序列化 数据的末尾) </param>
        /// <param name="size">目标缓冲区的大小</param>
        /// <param name="usedSize">usedSize记录写入的字节数</param>
        /// <param name="cutVer">对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0)
                || size > buffer.GetLength(0))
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

        /// <summary>
        /// 将数据按网络字节序序列化到缓冲区中.
        /// </summary>
        /// <param name="destBuf">目标缓冲区</param>
        /// <param name="cutVer">对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // wEno must come first. unpack and load read the 16-bit field before the 64-bit one,
            // so reordering these writes would garble both values.
            iRet = destBuf.writeUInt16(wEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Together with the 2-byte wEno, this gives a 10-byte message body.
            iRet = destBuf.writeUInt64(ullGID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// 按网络字节序从缓存中反序列化
        /// </summary>
        /// <param name="buffer">要读取数据的缓冲区</param>
        /// <param name="size">缓冲区大小</param>
        /// <param name="usedSize">usedSize记录读取的字节数</param>
        /// <param name="cutVer">对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0)
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            // usedSize is set even when unpack fails, for example when fewer than 10 bytes remain.
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// 按网络字节序从缓冲区读取数据.
        /// </summary>
        /// <param name="srcBuf">要读取数据的缓冲区</param>
        /// <param name="cutVer">cutVer对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // If the 16-bit read fails, the method returns before ullGID is read, leaving ullGID
            // with its earlier value.
            iRet = srcBuf.readUInt16(ref wEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt64(ref ullGID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// 将xml配置加载到内存
        /// </summary>
        /// <param name="buffer">目标缓冲区</param>
        /// <param name="size">目标缓冲区的大小</param>
        /// <param name="usedSize">usedSize记录写入的字节数</param>
        /// <param name="cutVer">对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0)
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref destBuf, cutVer);

            usedSize = destBuf.getUsedSize();

            return iRet;
        }
        
        /// <summary>
        /// 将XML按网络字节序加载到缓存.
        /// </summary>
        /// <param name="srcBuf">源缓冲区</param>
        /// <param name="cutVer">对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            //// XML配置文件以文本方式进行存储..强制禁止.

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

            // Reads the same two fields in the same order as unpack, but from a buffer that has
            // had disableEndian called on it.
            iRet = srcBuf.readUInt16(ref wEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt64(ref ullGID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        //************************以下为debug接口**********************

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

            // Both fields are printed in decimal using the "{0:d}" format, each with its own
            // label.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wEno]", "{0:d}", wEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullGID]", "{0:d}", ullGID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Wraps the array and delegates, and the delegate always reports that no size field is
        /// defined.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
