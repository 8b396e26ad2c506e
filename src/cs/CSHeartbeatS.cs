/*
 * Defines a message with one unsigned 32-bit field, dwSvrTime, and moves it between that field and
 * a byte buffer through the tsf4g_tdr_csharp read and write buffers. Each byte-array entry point
 * checks the array and size, wraps them in a TdrReadBuf or TdrWriteBuf, and hands off to an
 * overload that takes the wrapped buffer, so several values can share one buffer. Every buffer
 * overload first clamps cutVer to this type's version range. visualize renders the field as
 * labelled text, and getSizeInfo reports that no size info is set.
 */
namespace cs
{
    /// <summary>
    /// Holds a single 4-byte value, so a successful pack or unpack moves exactly the bytes that
    /// writeUInt32 or readUInt32 use.
    /// </summary>
    public class CSHeartbeatS : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public uint dwSvrTime;
        /// <summary>
        /// BASEVERSION and CURRVERSION bound cutVer; with both set to 1, every accepted cutVer ends
        /// up as 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Returns success and leaves dwSvrTime as it is, so it does not reset the field.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array, before wrapping it.
        /// usedSize and buffer are written back only when packing succeeds; on failure the caller's
        /// usedSize keeps its old value.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // The array is reassigned from getBeginPtr, so callers should use the array
                // returned through ref rather than a copy they kept.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 or one above CURRVERSION means "latest". For example, cutVer 5 becomes
            // 1 here.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeUInt32(this.dwSvrTime);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// usedSize is set even when unpacking fails, so on error it gives how far the read got
        /// rather than a full message length.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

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

            iRet = srcBuf.readUInt32(ref this.dwSvrTime);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Reads the same field in the same order as unpack. The difference is that it first calls
        /// disableEndian on the source buffer.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // This setting is made on the caller's buffer, which is passed by ref, so it stays in
            // effect for any later reads through that same TdrReadBuf.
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

            iRet = srcBuf.readUInt32(ref this.dwSvrTime);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Builds a fresh TdrVisualBuf and copies its text into buffer even when visualizing fails,
        /// so a partial rendering can come back along with the error.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);

            buffer = destBuf.getVisualBuf();

            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // The label is the field name in brackets, and the value is formatted with "{0:d}".
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwSvrTime]", "{0:d}", new object[] { this.dwSvrTime });

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Checks the array length and size, unlike the other entry points, which also test for
        /// null. The wrapped buffer is then passed on, and the result is always the not-set error
        /// below, with sizeInfo unchanged.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;        // do not have sizeinfo
        }
    }
}
