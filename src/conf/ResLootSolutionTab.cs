/*
 * Holds a table of up to 30 ResLootSolution records and converts it between objects, byte buffers
 * and text. pack and unpack write or read a count followed by only the first iTotal records. load
 * reads a count followed by all 30 records, and visualize prints the count and each present
 * record. The byte-array overloads wrap the array in a TdrWriteBuf or TdrReadBuf and forward to
 * the buffer overloads, which clamp cutVer and pass it to every record in turn. Every method stops
 * at the first non-success ErrorType, so work done before that point stays in the object or
 * buffer.
 */
namespace conf
{
    /// <summary>
    /// The capacity 30 is hard-coded in the constructor, in the range checks of pack, unpack and
    /// visualize, and in the load loop, so changing it means editing every one of those places.
    /// </summary>
    public class ResLootSolutionTab : tsf4g_csharp_interface , tsf4g_tdr_csharp.IPackable , tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// BASEVERSION and CURRVERSION bound the cutVer accepted by pack, unpack and load; with
        /// both set to 1, any requested version is normalized to 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        // 演练方案总条数
        public int iTotal;
        // 演练方案数据
        public ResLootSolution[] astData;
        /// <summary>
        /// Fills all 30 slots with fresh records so that pack, load and visualize can call
        /// astData[i] without creating entries first.
        /// </summary>
        public ResLootSolutionTab()
        {
            astData = new ResLootSolution[30];
            for(int i = 0; i < 30; i++)
            {
                astData[i] = new ResLootSolution();
            }
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
        

        /// <summary>
        /// Returns TDR_ERR_INVALID_BUFFER_PARAMETER for a null or empty array, or when size exceeds
        /// its length. buffer and usedSize are assigned only on success, so after an error usedSize
        /// keeps the caller's value.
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
            // cutVer 0 means the current version, and a value above CURRVERSION is clamped down to
            // it, e.g. cutVer 7 becomes 1.
            if(0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The count is written before it is validated, so when a range check below fails,
            // those bytes are already in destBuf.
            ret = destBuf.writeInt32(iTotal);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            // Accepted counts run from 0 to 30. The array length is checked as well because
            // astData is public and can be replaced by a shorter array.
            if( 0 > iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            
            if( 30 < iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            if( astData.Length < iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            
            // Only the first iTotal records follow the count, e.g. iTotal 3 writes astData[0],
            // astData[1] and astData[2] and ignores the other 27 slots.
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
        /// Uses the same buffer checks as pack, but usedSize is set whether or not unpacking
        /// succeeds, so after a failure it shows how far reading got.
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
            // iTotal is overwritten straight from the stream, so a later failure leaves the new
            // count alongside records that were only partly read.
            ret = srcBuf.readInt32(ref iTotal);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            if( 0 > iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            
            if( 30 < iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            // The array is only ever grown, to exactly iTotal entries. When it is already long
            // enough, slots past iTotal keep their earlier contents; for example, reading 5 into
            // the default array leaves slots 5 through 29 as they were.
            if ( astData.Length < iTotal )
            {
                astData = new ResLootSolution[iTotal];
                for(int i0 = 0; i0 < iTotal; i0++)
                {
                    astData[i0] = new ResLootSolution();
                }
            }
            
            // Every record reads at the same cutVer from the shared srcBuf, so the records must
            // sit back to back in the stream in index order.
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
        /// Unlike unpack, load expects a fixed layout of a count followed by all 30 records,
        /// whatever iTotal says, and it does not range-check iTotal.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian is called on srcBuf before the first read; unpack makes no such call.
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
            // Replaces a shorter array with 30 fresh records so that the fixed loop below can
            // index every slot.
            if ( astData.Length < 30 )
            {
                astData = new ResLootSolution[30];
                for(int i0 = 0; i0 < 30; i0++)
                {
                    astData[i0] = new ResLootSolution();
                }
            }
            
            for(int i0 = 0; i0 < 30; i0++)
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
        /// Renders into a fresh TdrVisualBuf and hands back its text even when rendering stops on
        /// an error, so buffer may hold partial output.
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
            // The count is printed before it is range-checked, so an out-of-range value still
            // appears in the output ahead of the error.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]","{0:d}", iTotal);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            if( 0 > iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            
            if( 30 < iTotal)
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
                
                // A negative indent is passed on unchanged; otherwise each nested record is
                // indented one level deeper than its index header.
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
        /// Size info is not supported for this type: this always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
