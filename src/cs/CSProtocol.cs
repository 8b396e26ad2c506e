/*
 * Defines a message of a ushort wEno, a signed tag byte chOp and a payload union, together with
 * the union and its one struct arm. CSPayS writes wEno, then chOp, then hands chOp widened to long
 * to CSPayOpDataS. That selector picks the layout: 2 routes every operation to a lazily created
 * CSPayOpRechargeS of three Int32 fields, and any other value uses the single byte chData. Each
 * class pairs byte-array wrappers, which check input and build a TDR reader or writer, with buffer
 * overloads. The buffer overloads clamp cutVer and process fields in a fixed order that every
 * decoder must mirror.
 */
namespace cs
{
    using System;
    using tsf4g_tdr_csharp;
    /// <summary>
    /// Fixed layout of three Int32 fields written and read in declaration order, 12 bytes in all.
    /// CSPayOpDataS uses it as the arm for selector 2.
    /// </summary>
    public class CSPayOpRechargeS : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public int iPayID;
        public int iPayFlag;
        public int iMonthCardExpire;
        /// <summary>
        /// Both version bounds are 1, so any cutVer collapses to 1 after clamping.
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
            // Rejects a null array, an empty array, and a size larger than the array.
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // The caller's buffer and usedSize change only when every field was written.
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

            // A cutVer of 0 or above CURRVERSION becomes CURRVERSION, e.g. 0 or 9 both become 1.
            if (cutVer == 0||cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The order iPayID, iPayFlag, iMonthCardExpire must match unpack and load; swapping
            // two writes would put values into the wrong fields on decode.
            iRet = destBuf.writeInt32(this.iPayID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeInt32(this.iPayFlag);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeInt32(this.iMonthCardExpire);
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
            // usedSize is taken from the reader even when a read failed partway.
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

            // Reading stops at the first failing field. Fields already read keep their new values,
            // and later ones keep whatever they held before.
            iRet = srcBuf.readInt32(ref this.iPayID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref this.iPayFlag);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref this.iMonthCardExpire);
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
            // Same three reads as unpack, preceded by the disableEndian call on the reader.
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

            iRet = srcBuf.readInt32(ref this.iPayID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref this.iPayFlag);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref this.iMonthCardExpire);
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

            // Each field gets its own printVariable call in decimal form, and the first error
            // returned stops the remaining fields from being printed.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPayID]", "{0:d}", new Object[] { this.iPayID });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPayFlag]", "{0:d}", new Object[] { this.iPayFlag });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMonthCardExpire]", "{0:d}", new Object[] { this.iMonthCardExpire });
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
            // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        #endregion
    }

    /// <summary>
    /// Union driven by a tag its owner supplies. It holds storage for every arm, but each call uses
    /// only the arm that select returns for the given selector. The owner must therefore pass the
    /// same tag it encodes or decodes alongside this data, which is why every method takes a
    /// selector.
    /// </summary>
    public class CSPayOpDataS
    {
        /// <summary>
        /// Fallback arm: a single byte, used when the selector matches no struct arm.
        /// </summary>
        public sbyte chData;
        /// <summary>
        /// Created on the first selection of tag 2 and then kept, even when later calls use another
        /// selector.
        /// </summary>
        public CSPayOpRechargeS stRechargeData;

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        #region TDR函数声明
        /**
        *@brief 根据tag(类型为: CSPayPkgOP)获取union中记录的结构体的指针
        */
        public tsf4g_csharp_interface select(long selector)
        {
            // Returns the arm object for the selector, or null; a null result makes every caller
            // fall back to chData. For example, 2 returns stRechargeData, while 0 or -1 return
            // null.
            long selectTagTemp = selector;

            switch (selectTagTemp)
            {
                case 2: //PAY_OP_RECHARGE
                    // Reuses an existing instance, so unpacking into the same object overwrites
                    // the previous three fields instead of allocating.
                    if (this.stRechargeData == null)
                    {
                        this.stRechargeData = new CSPayOpRechargeS();
                    }
                    return this.stRechargeData;
                default:
                    return null;
            }
        }

        /**
        *@brief 填充结构体内存
        */
        public TdrError.ErrorType construct(long selector)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // With an arm selected, construction is delegated to it and chData is not touched.
            // Otherwise chData is reset to 0.
            tsf4g_csharp_interface info = this.select(selector);
            if (info != null)
            {
                return info.construct();
            }

            //初始化为成员为POD类型的结构
            this.chData = 0;

            return iRet;
        }

        /**
        *@brief 将本地结构数据按照tdr网络编码规则编码
        */
        public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects an empty array or a size larger than the array before any writer is built.
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(selector, ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }

        /**
        *@brief 将本地结构数据按照tdr网络编码规则编码
        */
        public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)
        {
            // cutVer is clamped before dispatch, so a selected arm receives the clamped value.
            if (cutVer == 0||cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // When an arm exists, its pack writes the whole payload and chData is skipped;
            // otherwise exactly one byte is written. For example, selector 2 writes 12 bytes and
            // selector 0 writes 1.
            tsf4g_csharp_interface info = this.select(selector);
            if (info != null)
            {
                return info.pack(ref destBuf, cutVer);
            }

            iRet = destBuf.writeInt8(this.chData);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        /**
        *@brief 将tdr网络编码数据解码到本地结构体
        */
        public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(selector, ref srcBuf,cutVer);
            // usedSize is assigned from the reader whether or not unpacking succeeded.
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /**
        *@brief 将tdr网络编码数据解码到本地结构体
        */
        public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
        {
            if (cutVer == 0||cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // The selector must be the tag that pack used. Otherwise this reads 12 bytes instead
            // of 1, or the reverse, and every later field is misaligned.
            tsf4g_csharp_interface info = this.select(selector);
            if (info != null)
            {
                return info.unpack(ref srcBuf, cutVer);
            }

            iRet = srcBuf.readInt8(ref this.chData);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        /**
        *@brief 将tdr存储格式数据解码到本地结构体
        */
        public TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(selector, ref srcBuf,cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /**
        *@brief 将tdr存储格式数据解码到本地结构体
        */
        public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian is called before dispatch, and a selected arm's load calls it again on
            // the same reader.
            srcBuf.disableEndian();

            if (cutVer == 0||cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }

            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Dispatch mirrors unpack: the arm reads its own fields, otherwise a single chData
            // byte is read.
            tsf4g_csharp_interface info = this.select(selector);
            if (info != null)
            {
                return info.load(ref srcBuf, cutVer);
            }

            iRet = srcBuf.readInt8(ref this.chData);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        /**
        *@brief 将本地结构数据打印到字符串
        */
        public TdrError.ErrorType visualize(long selector, ref string buffer,int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(selector, ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }

        /**
        *@brief 将本地结构数据打印到字符串
        */
        public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // A selected arm prints its own fields at the same indent; only the fallback prints
            // chData.
            tsf4g_csharp_interface info = this.select(selector);
            if (info != null)
            {
                return info.visualize(ref destBuf, indent, separator);
            }

            // Printed as two hex digits, e.g. 5 as 0x05 and -2 as 0xfe.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chData]", "0x{0:x2}", new Object[] { this.chData });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }
        #endregion

    }

    /// <summary>
    /// A tag-plus-union message with a leading ushort wEno. Encoded size is 2 + 1 + 12 = 15 bytes
    /// when chOp is 2, and 2 + 1 + 1 = 4 bytes for any other chOp.
    /// </summary>
    public class CSPayS : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// First field on the wire; it plays no part in choosing the payload layout.
        /// </summary>
        public ushort wEno;
        /// <summary>
        /// Tag byte that is written before the payload and used as its selector.
        /// </summary>
        public sbyte chOp;
        /// <summary>
        /// Payload union; this class supplies its selector from chOp on every call.
        /// </summary>
        public CSPayOpDataS stPayOpData;

        public CSPayS()
        {
            // Allocated here so pack, unpack, load and visualize can call into stPayOpData without
            // a null check.
            this.stPayOpData = new CSPayOpDataS();
        }
        /// <summary>
        /// Both bounds are 1, so every cutVer ends up as 1 after clamping.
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
            // Rejects a null array, an empty array, and a size larger than the array.
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // buffer and usedSize are updated only on success; a failed pack leaves them as
                // the caller passed them.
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

            // A cutVer of 0 or above CURRVERSION is replaced by CURRVERSION, e.g. 0 and 4 both
            // become 1.
            if (cutVer == 0||cutVer > CURRVERSION)
            {
                cutVer = CURRVERSION;
            }
            if (cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The order is fixed as wEno, chOp, payload. chOp has to precede the payload so a
            // decoder holds the selector before it reaches the payload bytes.
            iRet = destBuf.writeUInt16(this.wEno);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeInt8(this.chOp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // The sbyte is sign-extended, so a tag of 0x80 becomes selector -128 and falls through
            // to chData.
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
            // usedSize is assigned even when decoding failed partway.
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

            // Reads mirror pack. If this read fails, chOp and the payload keep their previous
            // values.
            iRet = srcBuf.readUInt16(ref this.wEno);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt8(ref this.chOp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // The freshly read chOp chooses the payload arm. For example, a received 2 makes
            // select allocate or reuse stRechargeData before its three Int32 fields are read.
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
            // disableEndian is called before any read, and CSPayOpDataS.load calls it again on the
            // same reader. Apart from that, the field sequence matches unpack.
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

            iRet = srcBuf.readUInt16(ref this.wEno);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt8(ref this.chOp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // As in unpack, the selector is the chOp value just read, not any earlier one.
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

            // wEno is printed in decimal, while chOp below is printed in hex.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wEno]", "{0:d}", new Object[] { this.wEno });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOp]", "0x{0:x2}", new Object[] { chOp });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // The stPayOpData header is printed before its fields, which follow at the deeper
            // indent chosen below.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPayOpData]"
                , true
                );
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            long selector1_visualize = chOp;
            // A negative indent is passed to the payload unchanged; otherwise the payload fields
            // go one level deeper than wEno and chOp.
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

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or setting sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        #endregion

    }
}
