/*
 * Serializes one friend's score record: a 64-bit id, a null-terminated byte string with 64 bytes
 * of capacity, and several 32-bit and 16-bit integers. pack writes the string as a 4-byte length
 * prefix followed by the string bytes and a zero terminator, and it fills in the prefix only after
 * the bytes are written. unpack reads that prefix and checks it against the remaining input, the
 * string capacity and where the terminator actually falls. load calls disableEndian and reads a
 * fixed 64-byte string block with no prefix. All three process the fields in the same order.
 * visualize prints each field, and getSizeInfo always reports that size info is not set.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
    public class FriendScoreInfo : tsf4g_csharp_interface, IPackable, IUnpackable
    {

        public FriendScoreInfo ()
        {
            // szOpenid starts at LENGTH_szOpenid bytes, the largest length unpack will accept and
            // the exact block size load reads.
            szOpenid = new byte[64];

        }

        public static readonly uint BASEVERSION = (uint)1;
        public static readonly uint CURRVERSION = (uint)1;
        public ulong ullGID;
        /// <summary>
        /// Only the bytes before the first zero count as the string. pack allows at most 63 of
        /// them, so the terminator still fits in 64.
        /// </summary>
        public byte[] szOpenid;
        public Int32 iWeekBestScore;
        public Int32 iBestLayer;
        public Int32 iTankResID;
        public Int16 nTankLevel;
        public Int16 nLevel;
        public Int32 iMasterDriverResID;
        public Int16 nMasterDriverLevel;
        public static readonly uint LENGTH_szOpenid = (uint)64;
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            {
            }
            return iRet;
        }

        /// <summary>
        /// Needs a non-null, non-empty buffer and a size no larger than it. buffer and usedSize
        /// change only when packing succeeds.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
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
            // A cutVer of 0 or above CURRVERSION becomes CURRVERSION. With both constants at 1,
            // the base-version check can only fail if BASEVERSION is raised.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The field order here (id, string, then the integers) must match unpack and load,
            // since none of them writes or reads field tags.
            iRet = destBuf.writeUInt64(ullGID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            {

                //HeadPtr
                int InHeadLen = destBuf.getUsedSize();
                // Reserves 4 bytes at offset InHeadLen for the string length. The real value is
                // written there once the string's size is known.
                iRet = destBuf.reserve(4);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                //BufferPtr
                int InLenafterHead = destBuf.getUsedSize();

                // cstrlen counts the bytes before the first zero. A length of 64 or more is
                // rejected so that string plus terminator never exceed LENGTH_szOpenid.
                int StrLen = TdrTypeUtil.cstrlen(this.szOpenid);
                if (StrLen >= (int)LENGTH_szOpenid)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;

                }
                // Writes only the StrLen content bytes. The terminator is written on its own next,
                // so the wire form always ends in a zero.
                iRet = destBuf.writeCString(this.szOpenid, StrLen);

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                iRet = destBuf.writeUInt8((byte)0);

                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                // The length covers the string and its terminator. For "abc", StrLen is 3, one
                // zero byte follows, and the prefix written back at InHeadLen is 4.
                int InLenafterBuf = destBuf.getUsedSize() - InLenafterHead;
                iRet = destBuf.writeUInt32((uint)InLenafterBuf, InHeadLen); 
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }
            // The integer fields follow at fixed widths: three Int32, two Int16, one Int32 and one
            // Int16.
            iRet = destBuf.writeInt32(iWeekBestScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(iBestLayer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(iTankResID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(nTankLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(nLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt32(iMasterDriverResID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(nMasterDriverLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// usedSize is set even on failure, so a caller can see how many bytes were consumed before
        /// an error.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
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
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readUInt64(ref ullGID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            {
                UInt32 InLen = 0;
                // Reads the 4-byte length prefix that pack back-patched.
                iRet = srcBuf.readUInt32(ref InLen);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                // A length that runs past the unread input is rejected before any array is
                // allocated.
                if ((long)InLen > srcBuf.getLeftSize())
                {
                    return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                }

                // The array is regrown only when it is too short and the length is within 64. A
                // length above 64 is an error, and a larger existing array is reused as it is.
                if ((int)InLen > this.szOpenid.GetLength(0))
                {
                    if (InLen <=  LENGTH_szOpenid)
                    {
                        this.szOpenid = new byte[InLen];
                    }
                    else
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }
                }

                // A length of 0 is refused, because even an empty string takes one byte for its
                // terminator.
                if (1 > InLen)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }
                iRet = srcBuf.readCString(ref this.szOpenid, (int)InLen);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
        
                // The last byte the prefix covers must be the zero terminator.
                if (this.szOpenid[(int)InLen - 1] != 0)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

                // The first zero must be exactly that last byte. With a prefix of 4 and bytes
                // "ab\0\0", cstrlen gives 2, hasGen is 3, and 3 ≠ 4 yields
                // TDR_ERR_STR_LEN_CONFLICT.
                int hasGen = TdrTypeUtil.cstrlen(this.szOpenid) + 1;
                if (InLen != (uint)hasGen)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }
            // The integers are read in the same order and widths pack writes them.
            iRet = srcBuf.readInt32(ref iWeekBestScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref iBestLayer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref iTankResID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref nTankLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref nLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref iMasterDriverResID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref nMasterDriverLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }


        /// <summary>
        /// Same buffer checks as unpack, and usedSize is again reported whether or not loading
        /// succeeds.
        /// </summary>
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

        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian is applied to the shared reader, so it also affects anything else read
            // through srcBuf after this call.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt64(ref ullGID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            {
                // load reads no length prefix. It always takes exactly 64 bytes for the string and
                // does not check for a terminator.
                int InLen = (int)LENGTH_szOpenid;
                    
               
                // The array is grown to 64 bytes only if it is smaller, so readCString has room
                // for the whole block.
                if (this.szOpenid.GetLength(0) < InLen)
                {
                    this.szOpenid = new byte[LENGTH_szOpenid];
                }

                iRet = srcBuf.readCString(ref this.szOpenid, InLen);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }
            iRet = srcBuf.readInt32(ref iWeekBestScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref iBestLayer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref iTankResID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref nTankLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref nLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt32(ref iMasterDriverResID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref nMasterDriverLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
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
        /// Fields are printed in declaration order, and the first failing print stops the output
        /// and returns its error.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullGID]", "{0:d}", ullGID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // szOpenid goes through printString rather than printVariable, since it is stored as
            // raw bytes rather than a number.
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenid]", this.szOpenid);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeekBestScore]", "{0:d}", iWeekBestScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBestLayer]", "{0:d}", iBestLayer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTankResID]", "{0:d}", iTankResID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTankLevel]", "{0:d}", nTankLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nLevel]", "{0:d}", nLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMasterDriverResID]", "{0:d}", iMasterDriverResID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nMasterDriverLevel]", "{0:d}", nMasterDriverLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Wraps the bytes in a reader, but the overload it calls always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and never sets sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

    }
}
