/*
 * Serializes a four-field integer record (iID, nLevel, chRank, chStar) to and from TDR byte
 * buffers and renders it as text. Each operation comes as a pair: one overload takes a raw byte
 * array, checks it and wraps it in a TdrWriteBuf or TdrReadBuf, and the other does the
 * field-by-field work on that buffer object. visualize follows the same pairing, wrapping a
 * TdrVisualBuf instead. pack, unpack and load share one fixed field order and the same cutVer
 * clamping, so the three must change together. The only shared state is the four public fields,
 * which unpack and load overwrite and pack and visualize read.
 */
using System;

namespace cs
{
    public class SimpleRaiderDB : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// BASEVERSION and CURRVERSION bound the accepted cutVer; both are 1, so every cut version
        /// ends up as 1 and all four fields are included every time.
        /// </summary>
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        /// <summary>
        /// Variables
        /// </summary>
        public Int32 iID;
        public Int16 nLevel;
        public sbyte chRank;
        public sbyte chStar;

        /// <summary>
        /// Nothing needs initialising: returns success and leaves the four fields as they are.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            // Rejects a null or empty array, and a size larger than the array; a smaller size is
            // allowed, and only that size is handed to the write buffer.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            // buffer and usedSize are updated only on success, so after a failure the caller's
            // usedSize keeps its old value.
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, UInt32 cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0, or one above CURRVERSION, means the current version: for example 0
            // and 7 both become 1.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            // With both constants at 1, the clamp above leaves cutVer at 1, so this error is not
            // reached with the present constants; it only matters if BASEVERSION is raised above a
            // requested version.
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Fields go out in the fixed order iID, nLevel, chRank, chStar, and unpack and load
            // read them back in that same order, so any reordering must be made in all three. The
            // first failing write stops packing and its error is returned.
            iRet = destBuf.writeInt32( iID );
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt16( nLevel );
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt8( chRank );
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeInt8( chStar );
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            // usedSize is set even when unpacking fails, so it shows how far the read got before
            // the error.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Reads go straight into the fields, so a failure part way through leaves the earlier
            // fields overwritten and the later ones holding their old values.
            iRet = srcBuf.readInt32( ref iID );
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16( ref nLevel );
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt8( ref chRank );
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt8( ref chStar );
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer)
        {
            // Differs from unpack only by calling disableEndian on the read buffer before reading;
            // field order, version clamping and error handling are the same.
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32( ref iID );
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt16( ref nLevel );
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt8( ref chRank );
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = srcBuf.readInt8( ref chStar );
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            // buffer receives the text built so far even when a field fails to print.
            buffer = destBuf.getVisualBuf();
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nLevel]", "{0:d}", nLevel);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // chRank and chStar print as two-digit hex, so a value of 10 shows as 0x0a, while iID
            // and nLevel print in decimal.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chRank]", "0x{0:x2}", chRank);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chStar]", "0x{0:x2}", chStar);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
        {
            // Rejects an empty array or a size beyond its length, then defers to the overload
            // below, which reports that no size info is set.
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            // This record has no size info to read, so the method returns
            // TDR_ERR_HAVE_NOT_SET_SIZEINFO without touching the buffer, and sizeInfo stays
            // unchanged.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
