/*
 * Serializes a request record that holds a signed count and up to 50 unsigned 64-bit ids, moving
 * it to and from TDR byte buffers. The byte-array overloads of pack, unpack and load check the
 * buffer, wrap it in a TdrWriteBuf or TdrReadBuf, delegate to the buffer overloads and report the
 * bytes used. pack and unpack put the count first and then only that many ids. load calls
 * disableEndian on the reader, reads the count, and then reads a fixed block of 50 ids. visualize
 * renders the fields as text, and getSizeInfo always reports that size info is not set.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
    public class CSGetFriendScoreByGIDC : tsf4g_csharp_interface, IPackable, IUnpackable
    {

        /// <summary>
        /// GID starts at its full capacity of 50, so pack's array-length check passes for any count
        /// within the allowed range.
        /// </summary>
        public CSGetFriendScoreByGIDC ()
        {
            GID = new ulong[50];

        }

        /// <summary>
        /// BASEVERSION and CURRVERSION are both 1, and every method clamps cutVer into this range
        /// before it reads or writes.
        /// </summary>
        public static readonly uint BASEVERSION = (uint)1;
        public static readonly uint CURRVERSION = (uint)1;
        /// <summary>
        /// iNum is the number of meaningful entries in GID. On the wire it comes before the ids,
        /// and pack, unpack and visualize reject any value below 0 or above 50.
        /// </summary>
        public Int32 iNum;
        public ulong[] GID;
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            {
            }
            return iRet;
        }

        /// <summary>
        /// Needs a non-null, non-empty buffer and a size no larger than it. buffer and usedSize are
        /// updated only when packing succeeds.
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
                // buffer is reassigned to whatever getBeginPtr returns.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0 or above CURRVERSION becomes CURRVERSION, so both 0 and 7 end up as 1.
            // With both constants at 1, the check below can only fire if BASEVERSION is raised.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The count is written before it is range-checked, so a rejected count still leaves
            // its 4 bytes in destBuf when the error is returned.
            iRet = destBuf.writeInt32(iNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (0 > iNum)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            //计数字段上界检查

            if (50 < iNum)
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

            //计数字段同步检查

            if (GID.Length < iNum)//计数同步检查
            {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }

            // Only the first iNum ids are written. A count of 3 gives the 4-byte count followed by
            // three 8-byte ids.
            for (int i = 0; i < iNum; i++)
            {
                iRet = destBuf.writeUInt64(GID[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Unlike pack, usedSize is set even when unpacking fails, so a caller can see how far
        /// reading got.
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
            iRet = srcBuf.readInt32(ref iNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > iNum)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            //计数字段上界检查

            if (50 < iNum)
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

            //计数字段同步检查

            if (GID.Length < iNum)//计数同步检查
            {
                // The array is replaced only when it is shorter than the count. A longer array is
                // kept, so entries past iNum keep whatever they held before.
                this.GID = new ulong[iNum];
            }

            for (int i = 0; i < iNum; i++)
            {
                iRet = srcBuf.readUInt64(ref this.GID[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            return iRet;
        }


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

        /// <summary>
        /// Reads the count and then always 50 ids, whatever iNum says, and applies no range check
        /// to iNum. The layout therefore differs from pack's variable-length output.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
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

            iRet = srcBuf.readInt32(ref iNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Makes sure the array can take the fixed 50-id block before reading into it.
            if (GID.Length < 50)//计数同步检查
            {
                this.GID = new ulong[50];
            }

            for (int i = 0; i < 50; i++)
            {
                iRet = srcBuf.readUInt64(ref this.GID[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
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

            // iNum is printed before its range check, so the text already holds the count when an
            // out-of-range error is returned.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNum]", "{0:d}", iNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > iNum)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            //计数字段上界检查

            if (50 < iNum)
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[GID]", iNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // Each of the first iNum ids is appended after the array header, and a single
            // separator closes the list.
            for (int i = 0; i < iNum; i++)
            {
                iRet = destBuf.sprintf("{0:d}", GID[i]);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            iRet = destBuf.sprintf("{0}", separator);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Builds a reader over the buffer, but the overload it calls always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO, so sizeInfo is never assigned.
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
