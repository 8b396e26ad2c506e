/*
 * Serializes one fixed-layout record of nine numeric fields to and from TDR byte streams, and can
 * also print it as labelled text. Each byte[] overload of pack, unpack and load checks the array,
 * wraps it in a TdrWriteBuf or TdrReadBuf, and passes it to the matching stream overload. The
 * stream overload clamps the cut version and then writes or reads the fields one after another in
 * declared order. pack, unpack, load and visualize must all use the same field sequence, because
 * nothing in the stream marks where one field ends and the next begins.
 */
using System;
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace conf
{
    //保底符文
    public class ResGuaranteeItem : tsf4g_csharp_interface , IPackable, IUnpackable
    {
        public ResGuaranteeItem()
        {
        }
        /// <summary>
        /// These two constants bound the cut version. Every pack, unpack and load first changes a
        /// requested version of 0, or one above CURRVERSION, to CURRVERSION, and then rejects one
        /// below BASEVERSION. With both set to 1, requests of 0, 1 or 7 all end up as 1, so the
        /// TDR_ERR_CUTVER_TOO_SMALL branch is not reached while the two stay equal.
        /// </summary>
        public static readonly uint BASEVERSION = (uint)(1);
        public static readonly uint CURRVERSION = (uint)(1);

        /// <summary>
        /// Does no work and reports success, so every field keeps its C# default of zero.
        /// </summary>
        public ErrorType construct()
        {
            return ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// A null array, a zero-length array, or a size larger than the array is refused before
        /// anything is written. The caller's buffer and usedSize are updated only when packing
        /// succeeds, so after an error usedSize still holds whatever value the caller passed in.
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
        /// Stops at the first field that destBuf fails to write and returns that error, so the
        /// fields after it are never written. By type width the record is 4+4+2+2+1+1+4+1+4 = 23
        /// bytes. The order of writes here must match the order of reads in unpack and load
        /// exactly.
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


            terr = destBuf.writeInt32(iCounterID);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = destBuf.writeInt32(iResID);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            // Each field is already declared with its wire width, so no truncation happens here.
            terr = destBuf.writeUInt16(wMaxGuaranteeTime);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = destBuf.writeUInt16(wNum);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = destBuf.writeUInt8(bStar);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = destBuf.writeUInt8(bRank);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = destBuf.writeInt32(iProb);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = destBuf.writeInt8(chMoneyType);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = destBuf.writeInt32(iMoneyPrice);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }



            return terr;
        }

        /// <summary>
        /// Uses the same array checks as pack. Unlike pack, it sets usedSize from the reader even
        /// when unpacking fails, so after a failure usedSize counts only the bytes consumed before
        /// the failing field.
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
        /// Reads the fields in the same order and widths that pack wrote them. A failed read
        /// returns at once: the fields read before it hold their new values, and the fields after
        /// it keep their previous ones.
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


            terr = srcBuf.readInt32(ref iCounterID);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref iResID);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readUInt16(ref wMaxGuaranteeTime);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readUInt16(ref wNum);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readUInt8(ref bStar);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readUInt8(ref bRank);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref iProb);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readInt8(ref chMoneyType);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref iMoneyPrice);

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
        /// Works like unpack, except that disableEndian is called on srcBuf first, before the
        /// version check, so the call happens even when the version is then rejected. The field
        /// sequence and error handling are identical to unpack.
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


            terr = srcBuf.readInt32(ref iCounterID);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref iResID);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readUInt16(ref wMaxGuaranteeTime);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readUInt16(ref wNum);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readUInt8(ref bStar);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readUInt8(ref bRank);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref iProb);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readInt8(ref chMoneyType);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = srcBuf.readInt32(ref iMoneyPrice);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }



            return terr;
        }

        /// <summary>
        /// Builds the text in a new TdrVisualBuf and returns its content. buffer is assigned
        /// whatever was produced, even when an error stops the output partway through.
        /// </summary>
        public ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf visualBuf = new TdrVisualBuf();
            ErrorType terr = visualize(ref visualBuf, indent, separator);
            buffer = visualBuf.getVisualBuf();
            return terr;
        }

        /// <summary>
        /// Prints one labelled entry per field, in the same order as pack, and stops at the first
        /// printVariable error. The 16- and 32-bit fields are printed in decimal, while the
        /// byte-sized ones use two hex digits. For example, bStar 10 prints as 0x0a, and
        /// chMoneyType -1 prints as 0xff because of the sbyte's two's-complement form.
        /// </summary>
        public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            ErrorType terr = ErrorType.TDR_NO_ERROR;

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCounterID]", "{0:d}", iCounterID);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResID]", "{0:d}", iResID);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wMaxGuaranteeTime]", "{0:d}", wMaxGuaranteeTime);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wNum]", "{0:d}", wNum);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bStar]", "0x{0:x2}", bStar);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bRank]", "0x{0:x2}", bRank);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iProb]", "{0:d}", iProb);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chMoneyType]", "0x{0:x2}", chMoneyType);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMoneyPrice]", "{0:d}", iMoneyPrice);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }



            return terr;
        }

        /// <summary>
        /// After refusing an empty array or a size past its end, this delegates to the stream
        /// overload. That overload returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading anything,
        /// so sizeInfo is never written.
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

        /// <summary>
        /// These nine public fields are the whole serialized state, and their declared types set
        /// the widths used on the wire. Changing a type, or adding or reordering a field, means
        /// changing pack, unpack, load and visualize together.
        /// </summary>
        public Int32 iCounterID;
        public Int32 iResID;
        public UInt16 wMaxGuaranteeTime;
        public UInt16 wNum;
        public Byte bStar;
        public Byte bRank;
        public Int32 iProb;
        public SByte chMoneyType;
        public Int32 iMoneyPrice;

    };
}
