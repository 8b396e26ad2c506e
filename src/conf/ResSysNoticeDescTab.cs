/*
 * Holds a table of up to 1000 ResSysNoticeDesc notice records and converts it between objects,
 * byte buffers and text. pack and unpack write or read a count followed by only the first iTotal
 * records. load reads a count followed by all 1000 fixed-width records, and visualize prints the
 * count and each present record. Byte-array overloads wrap the array in a buffer object and
 * forward to the buffer overloads, which clamp cutVer and pass it to every record. Every record
 * appends to or consumes the same shared buffer in index order, and each method stops at the first
 * non-success ErrorType.
 */
namespace conf
{
    /// <summary>
    /// The capacity 1000 is hard-coded in the constructor, in the range checks and in the load
    /// loop, so changing it means editing every one of those places.
    /// </summary>
    public class ResSysNoticeDescTab : tsf4g_csharp_interface , tsf4g_tdr_csharp.IPackable , tsf4g_tdr_csharp.IUnpackable
    {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public int iTotal;
        public ResSysNoticeDesc[] astData;
        /// <summary>
        /// Creates all 1000 records up front, each with its own 2000-byte text array, so a new
        /// table holds 2,000,000 bytes of text buffers before anything is read.
        /// </summary>
        public ResSysNoticeDescTab()
        {
            astData = new ResSysNoticeDesc[1000];
            for(int i = 0; i < 1000; i++)
            {
                astData[i] = new ResSysNoticeDesc();
            }
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
        

        /// <summary>
        /// buffer and usedSize are assigned only when packing succeeds.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
        
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf, cutVer);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == ret)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            
            return ret;
        }


        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0, or any value above CURRVERSION, becomes 1; e.g. cutVer 3 is packed as
            // version 1.
            if(0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The count is written before the range checks, so on those errors its bytes are
            // already in destBuf.
            ret = destBuf.writeInt32(iTotal);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            // Accepted counts run from 0 to 1000. The array length is checked too because the
            // public astData can be replaced by a shorter array.
            if( 0 > iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            
            if( 1000 < iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            if( astData.Length < iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            
            // Each record appends its variable-length form; for example, two records with empty
            // text take 4 + 2 × 10 = 24 bytes, count included.
            for(int i0 = 0; i0 < iTotal; i0++)
            {
                ret = astData[i0].pack(ref destBuf, cutVer);
                if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            
            return ret;
        }

        /// <summary>
        /// usedSize is set whether or not unpacking succeeds.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
        
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            
            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if(0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // iTotal is overwritten from the stream before validation, so a failure below leaves
            // the new count in the object.
            ret = srcBuf.readInt32(ref iTotal);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            if( 0 > iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            
            if( 1000 < iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            // The array only ever grows, to exactly iTotal entries; slots past iTotal in a longer
            // array keep their previous records.
            if ( astData.Length < iTotal )
            {
                astData = new ResSysNoticeDesc[iTotal];
                for(int i0 = 0; i0 < iTotal; i0++)
                {
                    astData[i0] = new ResSysNoticeDesc();
                }
            }
            
            // Records are read back to back from the shared srcBuf at the same cutVer.
            for(int i0 = 0; i0 < iTotal; i0++)
            {
                ret = astData[i0].unpack(ref srcBuf, cutVer);
                if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            
            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
        
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            
            return ret;
        }


        /// <summary>
        /// Expects a count and then all 1000 records regardless of iTotal, without range-checking
        /// iTotal; at 2005 bytes per record this layout spans 4 + 1000 × 2005 = 2,005,004 bytes.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian is called on srcBuf before the first read, unlike unpack.
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if(0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = srcBuf.readInt32(ref iTotal);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            // Replaces a shorter array with 1000 fresh records so the fixed loop below can index
            // every slot.
            if ( astData.Length < 1000 )
            {
                astData = new ResSysNoticeDesc[1000];
                for(int i0 = 0; i0 < 1000; i0++)
                {
                    astData[i0] = new ResSysNoticeDesc();
                }
            }
            
            for(int i0 = 0; i0 < 1000; i0++)
            {
                ret = astData[i0].load(ref srcBuf, cutVer);
                if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            
            return ret;
        }

        /// <summary>
        /// Returns the text rendered so far, even when rendering stops on an error.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            
            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // The count is printed before it is range-checked, so an invalid value still shows up
            // ahead of the error.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]","{0:d}", iTotal);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            if( 0 > iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            
            if( 1000 < iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            for (int i0=0; i0 < iTotal; ++i0)
            {
                // Null slots are skipped, so the printed indices can have gaps.
                if (null == astData[i0])
                {
                    continue;
                }
                
                ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i0, true);
                if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                
                // A negative indent is passed through unchanged; otherwise nested records go one
                // level deeper than their index header.
                if (0 > indent)
                {
                    ret = astData[i0].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret = astData[i0].visualize(ref destBuf, indent+1, separator);
                }
                if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                
            }
            
            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if(0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
        
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// This always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
