/*
 * Wraps a ranking response (stData) together with an unsigned 16-bit wEno, an operation byte and a
 * version-gated chChoice byte, for TDR binary encoding and text display. The byte-array overloads
 * build a TdrWriteBuf or TdrReadBuf and delegate to the buffer overloads. Those write or read
 * wEno, chOperation, the nested CSGetTopRankRes and then chChoice, passing the same clamped cutVer
 * into stData. chChoice is present in the stream only when cutVer is at least 56.
 */
using tsf4g_tdr_csharp;


namespace cs
{
    public class CSGetTopRankS : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// cutVer bounds shared with the nested record. A cutVer of 0, or one above 77, is treated
        /// as 77 before any field is handled.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 77;

        public ushort wEno;
        public sbyte chOperation;
        /// <summary>
        /// Allocated by the constructor and reused by every unpack and load, so its entry pool
        /// survives from one call to the next.
        /// </summary>
        public CSGetTopRankRes stData;
        public sbyte chChoice;
        /// <summary>
        /// First version whose stream carries chChoice. Example: cutVer 55 omits the byte, while
        /// cutVer 56 and cutVer 0 (treated as 77) include it.
        /// </summary>
        public static readonly uint VERSION_chChoice = 56;

        public CSGetTopRankS ()
        {
            stData = new CSGetTopRankRes();
        }

        /// <summary>
        /// No setup beyond the constructor, so this always reports success.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Rejects a null or empty array and a size past the array end. On success it returns the
        /// buffer start and the byte count; on failure usedSize is left unchanged.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrWriteBuf writeBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType ret = pack(ref writeBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            buffer =  writeBuf.getBeginPtr();
            usedSize = writeBuf.getUsedSize();
            return ret;
        }
        
        /// <summary>
        /// Write order: wEno, chOperation, the nested record, then chOperation's companion chChoice
        /// when allowed. This order must match unpack and load byte for byte.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            
            
            // Example: cutVer 0 becomes 77, so chChoice is written. cutVer 30 stays 30, so it is
            // not.
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = destBuf.writeUInt16(wEno);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt8(chOperation);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // The nested record receives the clamped cutVer, not the caller's raw value. Any error
            // it returns, such as a bad nPerPage, stops packing here.
            ret = stData.pack(ref destBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // Version gate: older layouts end right after the nested record.
            if (VERSION_chChoice <= cutVer)
            {
                ret = destBuf.writeInt8(chChoice);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }

            return ret;
        }
        
        /// <summary>
        /// usedSize is filled in even on failure, showing how many bytes were consumed before
        /// decoding stopped.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf readBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType ret = unpack(ref readBuf, cutVer);
            usedSize = readBuf.getUsedSize();
            return ret;
        }
        
        /// <summary>
        /// Mirrors pack. Each field is overwritten as it is read, so a failure leaves earlier
        /// fields updated and later ones untouched.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readUInt16(ref wEno);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt8(ref chOperation);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = stData.unpack(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // chChoice is read only when the stream version includes it. Otherwise it is reset to
            // 0, so a stale value from an earlier decode does not survive.
            if (VERSION_chChoice <= cutVer)
            {
                ret = srcBuf.readInt8(ref chChoice);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            else
            {
                chChoice = 0;
            }

            return ret;
        }
        
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf readBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType ret = load(ref readBuf, cutVer);
            usedSize = readBuf.getUsedSize();
            return ret;
        }
        
        /// <summary>
        /// Same layout and version gate as unpack. It first calls disableEndian on the reader, and
        /// the nested load reuses that reader, so the ten fixed entries of stData sit in the stream
        /// before chChoice.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readUInt16(ref wEno);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt8(ref chOperation);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = stData.load(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            if (VERSION_chChoice <= cutVer)
            {
                ret = srcBuf.readInt8(ref chChoice);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            else
            {
                chChoice = 0;
            }

            return ret;
        }
        
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }
        
        /// <summary>
        /// Prints the scalars, a header line for stData, the nested dump, then chChoice. The first
        /// error stops the output.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wEno]", "{0:d}", wEno);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            // Two-digit hex for the signed byte: -1 prints as 0xff.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOperation]", "0x{0:x2}", chOperation);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
        
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stData]", true);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            // A negative indent is passed through unchanged; otherwise the nested dump is one
            // level deeper.
            if (0 > indent)
            {
                ret = stData.visualize(ref destBuf, indent, separator);
            }
            else
            {
                ret = stData.visualize(ref destBuf, indent + 1, separator);
            }
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            // chChoice is printed whatever cutVer was used to decode, so after an older-version
            // decode it shows 0x00.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chChoice]", "0x{0:x2}", chChoice);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
        
        
            return ret;
        }
        
        /// <summary>
        /// Checks the array length and size before hand-off.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        
        /// <summary>
        /// This type defines no size field, so the result is always TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
