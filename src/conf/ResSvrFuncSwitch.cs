/*
 * Serializes a two-field record, a 16-bit nFuncID followed by an 8-bit signed chIsOff, to and from
 * TDR streams, and prints it as text. Each byte[] overload checks the array, wraps it in a TDR
 * buffer and passes it to the stream overload, which clamps the cut version and then moves the two
 * fields in fixed order. ResSvrFuncSwitchTab keeps these records in an array and calls the stream
 * overloads for each element in turn, so this layout sets the size of every entry in that table.
 */
using System;
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace conf
{
    //服务器开关功能配置表定义
    public class ResSvrFuncSwitch : tsf4g_csharp_interface , IPackable, IUnpackable
    {
        public ResSvrFuncSwitch()
        {
        }
        /// <summary>
        /// Each method that takes cutVer changes 0, or any value above CURRVERSION, to CURRVERSION
        /// and rejects values below BASEVERSION. With both set to 1, every request ends up as
        /// version 1.
        /// </summary>
        public static readonly uint BASEVERSION = (uint)(1);
        public static readonly uint CURRVERSION = (uint)(1);

        public ErrorType construct()
        {
            return ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Refuses a null array, an empty array, or a size past the array's end. buffer and
        /// usedSize are copied back only when packing succeeds.
        /// </summary>
        public ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf hsb = new TdrWriteBuf(ref buffer, size);
            ErrorType terr = pack(ref hsb, cutVer);

            if (terr == ErrorType.TDR_NO_ERROR)
            {
                buffer = hsb.getBeginPtr();
                usedSize = hsb.getUsedSize();
            }

            return terr;
        }

        /// <summary>
        /// Writes nFuncID and then chIsOff, 2 + 1 = 3 bytes by type width. If the first write
        /// fails, its error is returned and chIsOff is not written.
        /// </summary>
        public ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            ErrorType terr = ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            terr = destBuf.writeInt16(nFuncID);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = destBuf.writeInt8(chIsOff);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }



            return terr;
        }

        /// <summary>
        /// usedSize is taken from the reader even when unpacking fails, so the caller can see how
        /// far reading got.
        /// </summary>
        public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            ErrorType terr = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return terr;
        }

        /// <summary>
        /// Reads the fields in pack's order. A failure on chIsOff leaves nFuncID already
        /// overwritten with the new value.
        /// </summary>
        public ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            ErrorType terr = ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            terr = srcBuf.readInt16(ref nFuncID);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readInt8(ref chIsOff);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }



            return terr;
        }

        public ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            ErrorType terr = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return terr;
        }

        /// <summary>
        /// Calls disableEndian on srcBuf before the version check, then reads the same two fields
        /// in the same order as unpack.
        /// </summary>
        public ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            ErrorType terr = ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            terr = srcBuf.readInt16(ref nFuncID);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readInt8(ref chIsOff);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }



            return terr;
        }

        public ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf visualBuf = new TdrVisualBuf();
            ErrorType terr = visualize(ref visualBuf, indent, separator);
            buffer = visualBuf.getVisualBuf();
            return terr;
        }

        /// <summary>
        /// nFuncID prints in decimal and chIsOff in two-digit hex, so a chIsOff of 1 appears as
        /// 0x01.
        /// </summary>
        public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            ErrorType terr = ErrorType.TDR_NO_ERROR;

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFuncID]", "{0:d}", nFuncID);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsOff]", "0x{0:x2}", chIsOff);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }



            return terr;
        }

        /// <summary>
        /// Once the array passes its check, the result is TDR_ERR_HAVE_NOT_SET_SIZEINFO, because
        /// the stream overload reads nothing and never sets sizeInfo.
        /// </summary>
        public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        public Int16 nFuncID;
        public SByte chIsOff;

    };
}
