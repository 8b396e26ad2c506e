/*
 * Encodes one ranking entry to and from the TDR binary form and prints it as text: two Int32
 * values, iRank and iValue, followed by a nested TRankUserAttachInfo and a nested AccountKey. The
 * byte-array overloads wrap the array in a reader or writer and delegate to the buffer overloads,
 * which pass the same clamped cutVer to both nested objects. CSGetTopRankRes calls the buffer
 * overloads directly for each entry, all sharing one stream. As a result, the bytes used here must
 * stay in step with the layout of both nested types.
 */
using tsf4g_tdr_csharp;


namespace cs
{
    public class CSUserRankInfo : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// cutVer bounds. A cutVer of 0, or one above 77, becomes 77 before any field is written or
        /// read.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 77;

        public int iRank;
        public int iValue;
        /// <summary>
        /// Both nested objects are created in the constructor. pack, unpack, load and visualize
        /// call into them without null checks.
        /// </summary>
        public TRankUserAttachInfo stUserInfo;
        public AccountKey stAccountKey;
        public CSUserRankInfo ()
        {
            stUserInfo = new TRankUserAttachInfo();
            stAccountKey = new AccountKey();
        }

        /// <summary>
        /// Nothing to prepare beyond the constructor, so this always returns success.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Rejects a null or empty array and a size past the array end. It returns the buffer start
        /// and the bytes written only when packing succeeds.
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
        /// Fixed order: iRank, iValue, user info, account key. unpack and load must read in the
        /// same order because no field tags are written.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            
            
            // Example: a parent passing cutVer 0 or 90 makes this entry encode at 77, while 20
            // stays 20.
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = destBuf.writeInt32(iRank);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt32(iValue);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // Each nested object writes into the same destBuf right after the two integers. The
            // first failure stops packing and is returned unchanged.
            ret = stUserInfo.pack(ref destBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = stAccountKey.pack(ref destBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }


            return ret;
        }
        
        /// <summary>
        /// usedSize is set even when decoding fails, so the caller can see where the reader
        /// stopped.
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
        /// Reads in pack order into the existing objects. A failure midway leaves the integers
        /// updated and the nested objects only partly refreshed.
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

            ret = srcBuf.readInt32(ref iRank);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iValue);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = stUserInfo.unpack(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = stAccountKey.unpack(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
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
        /// Same order as unpack. It first calls disableEndian on the reader, and that call repeats
        /// for every entry CSGetTopRankRes loads through the shared reader.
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

            ret = srcBuf.readInt32(ref iRank);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iValue);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = stUserInfo.load(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = stAccountKey.load(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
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
        /// Prints the two integers, then a header line and a nested dump for each of the two nested
        /// objects. It stops at the first error.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRank]", "{0:d}", iRank);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iValue]", "{0:d}", iValue);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
        
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stUserInfo]", true);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            // A negative indent is passed through unchanged; otherwise nested output is indented
            // one level deeper.
            if (0 > indent)
            {
                ret = stUserInfo.visualize(ref destBuf, indent, separator);
            }
            else
            {
                ret = stUserInfo.visualize(ref destBuf, indent + 1, separator);
            }
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
        
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stAccountKey]", true);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            if (0 > indent)
            {
                ret = stAccountKey.visualize(ref destBuf, indent, separator);
            }
            else
            {
                ret = stAccountKey.visualize(ref destBuf, indent + 1, separator);
            }
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
        
        
            return ret;
        }
        
        /// <summary>
        /// Validates the array length and size, then hands off.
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
        /// This type defines no size field, so this always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO
        /// and leaves sizeInfo as it was.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
