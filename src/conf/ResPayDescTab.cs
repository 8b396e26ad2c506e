/*
 * Serializes a table of up to 20 pay-description records: a 32-bit count iTotal followed by
 * ResPayDesc entries, each encoded by its own pack, unpack, load or visualize. pack, unpack and
 * visualize require iTotal to lie in 0..20 and handle only the first iTotal entries. load reads
 * the count unchecked and always reads all 20 fixed-width slots. The byte[] overloads check and
 * wrap the buffer as ResPayDesc does, and a failing entry ends the whole operation with that
 * entry's error code.
 */
using System;
using tsf4g_tdr_csharp;
using conf;

namespace conf
{
    public class ResPayDescTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Creates all 20 entries up front, so load and pack can index them directly.
        /// </summary>
        public ResPayDescTab ()
        {
            iTotal = 0;
            astData = new ResPayDesc[20];
            for (Int32 i=0;i < 20;i++)
            {
                astData[i] = new ResPayDesc();
            }
        }

        /// <summary>
        /// Number of leading astData entries treated as live by pack, unpack and visualize. Entries
        /// past it are kept in memory but ignored.
        /// </summary>
        public int iTotal; 

        /// <summary>
        /// Holds 20 elements after construction; unpack can replace it with a shorter array of
        /// exactly iTotal fresh entries.
        /// </summary>
        public ResPayDesc[] astData; 

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /*
         所有变长结构的根结点type 必须实现construct函数，结构类型不需要
        */
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /*
         本机数据结构 => 网络数据流，成功返回TDR_NO_ERROR，cutVer为0缺省为CURRVERSION
        */
        public TdrError.ErrorType pack(ref byte[] buffer,
                                       int size,  
                                       ref int usedSize, 
                                       uint cutVer)
        {
            if (null == buffer || 0==buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }

        /*
         本机数据结构 => 网络数据流，成功返回TDR_NO_ERROR，cutVer为0缺省为CURRVERSION
        */
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, 
                                       uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            do
            {
                // The count goes first on the wire and is then range-checked, with negative values
                // and values above 20 failing with different errors.
                iRet = destBuf.writeInt32(this.iTotal);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;
                if (this.iTotal < 0)
                {
                    iRet = TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
                    break;
                }
                if (this.iTotal > 20)
                {
                    iRet = TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                    break;
                }
                // Fails when a caller-assigned array is shorter than iTotal, because pack cannot
                // supply the missing entries.
                if (astData.GetLength(0) < this.iTotal)
                {
                    iRet = TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
                    break;
                }
                // Only the first iTotal entries are packed; with iTotal 3, astData[3] to
                // astData[19] produce no bytes.
                for (Int32 i = 0;i<this.iTotal;i++)
                {
                    iRet = this.astData[i].pack(ref destBuf, cutVer);
                    if (iRet !=TdrError.ErrorType.TDR_NO_ERROR)
                        return iRet;
                }
           }while (false);

            return iRet;
        }

        /*
         网络数据流 =>　本机数据结构，成功返回TDR_NO_ERROR，cutVer为0缺省为CURRVERSION
        */
        public TdrError.ErrorType unpack(ref byte[] buffer, 
                                         int size, 
                                         ref int usedSize, 
                                         uint cutVer)
        {
            if (null == buffer || 0==buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /*
         网络数据流 =>　本机数据结构，成功返回TDR_NO_ERROR，cutVer为0缺省为CURRVERSION
        */
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, 
                                         uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            do
            {
                // iTotal is overwritten first, so if the range checks below fail it keeps the
                // rejected value.
                iRet = srcBuf.readInt32(ref iTotal);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;
                if (this.iTotal < 0)
                {
                    iRet = TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
                    break;
                }
                if (this.iTotal > 20)
                {
                    iRet = TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                    break;
                }
                // A too-short array is replaced by one of exactly iTotal new entries, discarding
                // the old ones. An array that is long enough is reused in place.
                if (astData.GetLength(0) < this.iTotal)
                {
                    astData = new ResPayDesc[this.iTotal];
                    for (Int32 i=0;i < this.iTotal;i++)
                    {
                        astData[i] = new ResPayDesc();
                    }
                }
                // Each entry continues from where the previous one stopped in srcBuf, because
                // string sizes vary from entry to entry.
                for (Int32 i = 0;i<this.iTotal;i++)
                {
                    iRet = this.astData[i].unpack(ref srcBuf, cutVer);
                    if (iRet !=TdrError.ErrorType.TDR_NO_ERROR)
                        return iRet;
                }
           }while (false);

            return iRet;
        }

        /*
         从文件load信息到数据结构
        */
        public TdrError.ErrorType load(ref byte[] buffer, 
                                       int size, 
                                       ref int usedSize, 
                                       uint cutVer)
        {
            if (null == buffer || 0==buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /*
         从文件load信息到数据结构
        */
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, 
                                       uint cutVer)
        {
            // Set here on srcBuf, and each entry's load sets it again on the same buffer.
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            do
            {
                // The count is stored as read, with no range check, because every slot is read
                // regardless of it.
                iRet = srcBuf.readInt32(ref iTotal);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                // Ensures that 20 slots exist, because the file always holds 20 fixed-width
                // records.
                if (astData.GetLength(0) < 20)
                {
                    astData = new ResPayDesc[20];
                    for (Int32 i=0;i < 20;i++)
                    {
                        astData[i] = new ResPayDesc();
                    }
                }
                // All 20 slots are loaded even when iTotal is smaller, which keeps the reader
                // aligned with the fixed file layout.
                for (Int32 i = 0;i<20;i++)
                {
                    iRet = this.astData[i].load(ref srcBuf, cutVer);
                    if (iRet !=TdrError.ErrorType.TDR_NO_ERROR)
                        return iRet;
                }
            }while (false);

            return iRet;
        }

        /*
         将数据按一定格式打印到缓冲，indent并不是表示空格数量，而是表示打印格式
        */
        public TdrError.ErrorType visualize(ref string buffer, 
                                            int indent, 
                                            char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }

        /*
         将数据按一定格式打印到缓冲，indent并不是表示空格数量，而是表示打印格式
        */
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,
                                            int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // iTotal is printed before it is range-checked, so an out-of-range count still appears
            // in the text alongside the returned error.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}",this.iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;
            if (this.iTotal < 0)
            {
                iRet = TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
                return iRet;
            }
            if (this.iTotal > 20)
            {
                iRet = TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                return iRet;
            }

            // Each live entry gets an "[astData]" line carrying its index before its own fields.
            // Null entries are skipped without any output.
            for (Int32 i=0;i < this.iTotal;i++)
            {
                if (null == this.astData[i])
                    continue;

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    return iRet;
                // Nested fields print one level deeper, except that a negative indent is passed
                // through unchanged.
                if (indent<0)
                    iRet = this.astData[i].visualize(ref destBuf, indent, separator);
                else
                    iRet = this.astData[i].visualize(ref destBuf, indent+1, separator);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    return iRet;
            }
            return iRet;
        }

        /*
         返回结构的最大尺寸
        */
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0==buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /*
         返回结构的最大尺寸
        */
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo unchanged,
            // matching ResPayDesc.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
