/*
 * Encodes, decodes and prints a message made of a signed tag byte chOp followed by stPayOpData,
 * whose layout is chosen by chOp. Each byte-array entry point checks the array, wraps it in a TDR
 * reader or writer, and hands off to the buffer overload. That overload clamps cutVer, handles
 * chOp, then passes chOp widened to long as the selector into the matching stPayOpData call. chOp
 * must be encoded and decoded before stPayOpData, because the payload call needs the tag in hand
 * to pick its layout.
 */
namespace cs
{
    using System;
    using tsf4g_tdr_csharp;

    public class CSPayC : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// Tag byte: it is written first and then reused as the selector for stPayOpData in pack,
        /// unpack, load and visualize.
        /// </summary>
        public sbyte chOp;
        /// <summary>
        /// The payload's layout depends on chOp. The constructor creates it, so it is never null on
        /// a freshly built object.
        /// </summary>
        public CSPayOpDataC stPayOpData;

        public CSPayC()
        {
            // Allocated up front so every method can call into stPayOpData without checking for
            // null.
            this.stPayOpData = new CSPayOpDataC();
        }

        /// <summary>
        /// BASEVERSION and CURRVERSION bound cutVer. Both are 1, so after clamping every call works
        /// at version 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        #region TDR函数声明
        /**
        *@brief 填充结构体内存
        */
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /**
        *@brief 将本地结构数据按照tdr网络编码规则编码
        */
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects a null array, an empty array, and a size larger than the array. A size
            // smaller than the array passes.
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // buffer and usedSize are updated only on success. On failure the caller's values
                // are left as they were.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }

        /**
        *@brief 将本地结构数据按照tdr网络编码规则编码
        */
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 or above CURRVERSION is treated as CURRVERSION: 0 becomes 1 and 7
            // becomes 1, while 1 stays 1.
            if (cutVer == 0||cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeInt8(chOp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // chOp is sign-extended to long, so a tag byte of 0xFF becomes selector -1, not 255.
            long selector1_pack = chOp;
            iRet = this.stPayOpData.pack(selector1_pack, ref destBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        /**
        *@brief 将tdr网络编码数据解码到本地结构体
        */
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
            // usedSize is assigned from the reader whether or not decoding succeeded.
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /**
        *@brief 将tdr网络编码数据解码到本地结构体
        */
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0||cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // chOp must be read before the payload, because its fresh value is the selector passed
            // to stPayOpData.unpack.
            iRet = srcBuf.readInt8(ref chOp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            long selector1_unpack = chOp;
            iRet = this.stPayOpData.unpack(selector1_unpack, ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        /**
        *@brief 将tdr存储格式数据解码到本地结构体
        */
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /**
        *@brief 将tdr存储格式数据解码到本地结构体
        */
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // The reads match unpack's chOp-then-payload order. The only difference in this method
            // is the disableEndian call on the reader before any read.
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0||cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt8(ref chOp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            long selector1_load = chOp;
            iRet = this.stPayOpData.load(selector1_load, ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        /**
        *@brief 将本地结构数据打印到字符串
        */
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }

        /**
        *@brief 将本地结构数据打印到字符串
        */
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // x2 prints chOp as two hex digits, e.g. 2 as 0x02 and -1 as 0xff.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOp]", "0x{0:x2}", new Object[] { chOp });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPayOpData]"
                , true
                );
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            long selector1_visualize = chOp;
            // A negative indent is passed through unchanged; otherwise the payload is printed one
            // level deeper than chOp.
            if (indent < 0)
            {
                iRet = this.stPayOpData.visualize(selector1_visualize, ref destBuf, indent, separator);
            }
            else
            {
                iRet = this.stPayOpData.visualize(selector1_visualize, ref destBuf, indent + 1, separator);
            }
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }

        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched, whatever
            // the buffer holds.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        #endregion

    }
}
