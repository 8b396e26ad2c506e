/*
 * Holds a table of up to 64 ResWeapon records and converts it to and from a byte buffer and to
 * readable text. Each array-based pack, unpack or load wraps the caller's bytes in a TdrWriteBuf
 * or TdrReadBuf and calls the buffer-based overload. That overload writes or reads iTotal as a
 * 32-bit integer and then passes the same buffer to each ResWeapon in turn, so the entries follow
 * the count back to back. pack and unpack handle only the first iTotal entries, while load reads
 * the count and then always reads 64 entries. visualize prints the count and then each counted
 * entry one indent level deeper.
 */
namespace conf
{
    public class ResWeaponTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Number of leading astWeaponPool entries that pack, unpack and visualize handle; each of
        /// them rejects a value below 0 or above 64 with an error code.
        /// </summary>
        public int iTotal;		/* 大小:[0,64] */
        public ResWeapon[] astWeaponPool;		/* size is count<64> */
    
        /// <summary>
        /// Fills all 64 slots with new ResWeapon objects, so pack, unpack and load can index any
        /// slot without allocating first.
        /// </summary>
        public ResWeaponTab()
        {
            astWeaponPool = new ResWeapon[64];
            for (int i=0; i<64; ++i)
            {
                astWeaponPool[i] = new ResWeapon();
            }
        }
        
        /// <summary>
        /// Both versions are 1, so the cutVer clamp in every method below ends at 1: a cutVer of 0
        /// or 5 becomes 1, and 1 stays 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Does no work and reports success; the constructor has already built the array.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
    
        /// <summary>
        /// The first size bytes of buffer are the output area. A null or empty array, or a size
        /// larger than the array, fails before anything is written. On success, buffer is set to
        /// the writer's start array and usedSize to the bytes written; on any error both are left
        /// as passed in.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
    
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer ,size);
    
            tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf, cutVer);
    
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == ret)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
    
            return ret;
        }
    
        /// <summary>
        /// Writes the count and then the first iTotal entries, each with the same clamped cutVer,
        /// and stops at the first error code.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    
            if (0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            // The count is written before it is range-checked, so an out-of-range iTotal returns
            // an error with the count already in destBuf.
            ret = destBuf.writeInt32(iTotal);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

    
            // Example: iTotal -1 gives TDR_ERR_MINUS_REFER_VALUE and 65 gives
            // TDR_ERR_REFER_SURPASS_COUNT; 0 through 64 pass both checks.
            if(0 > iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if(64 < iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            // pack never resizes the array: iTotal 10 with a 5-entry array returns
            // TDR_ERR_VAR_ARRAY_CONFLICT and writes no entries.
            if (astWeaponPool.Length < iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            for (int i=0; i<iTotal; ++i)
            {
                ret = astWeaponPool[i].pack(ref destBuf, cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            
            }
    
            return ret;
        }
        
    
        /// <summary>
        /// Unlike pack, this sets usedSize from the reader whether or not the read succeeded, so
        /// after an error it holds the reader's used size at the point of return.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
    
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer ,size);
    
            tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
    
            usedSize = srcBuf.getUsedSize();
            return ret; 
        }
        
    
        /// <summary>
        /// Reads the count into iTotal, checks it against 0 to 64, and then reads that many entries
        /// in order into the ResWeapon objects already in the array.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    
            if (0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            // iTotal is overwritten before validation, so after a range error the object keeps the
            // out-of-range count.
            ret = srcBuf.readInt32(ref iTotal);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

    
            if(0 > iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if(64 < iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            // The array only ever grows here. With 64 slots and iTotal 10, the first 10 objects
            // are reused and slots 10 to 63 keep their earlier contents; with 5 slots and iTotal
            // 10, a new 10-slot array of fresh objects replaces it.
            if (astWeaponPool.Length < iTotal)
            {
                astWeaponPool = new ResWeapon[iTotal];
                for (int i=0; i<iTotal; ++i)
                {
                    astWeaponPool[i] = new ResWeapon();
                }
            }
            for (int i=0; i<iTotal; ++i)
            {
                ret = astWeaponPool[i].unpack(ref srcBuf, cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            
            }
    
            return ret;
        }
        
        /// <summary>
        /// Same buffer checks and usedSize rule as the array-based unpack, but it goes through
        /// load.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
    
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer ,size);
    
            tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
    
            usedSize = srcBuf.getUsedSize();
            return ret; 
        }
        
    
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // The reader gets disableEndian before any read; the buffer-based unpack does not make
            // this call.
            srcBuf.disableEndian();
    
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    
            if (0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            // load does not range-check iTotal: the count is stored as read and has no effect on
            // how many entries follow.
            ret = srcBuf.readInt32(ref iTotal);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            // A shorter array is dropped and replaced by 64 new objects, because the loop below
            // always touches all 64 slots.
            if (astWeaponPool.Length < 64)
            {
                astWeaponPool = new ResWeapon[64];
                for (int i=0; i<64; ++i)
                {
                    astWeaponPool[i] = new ResWeapon();
                }
            }
            // All 64 slots are read from the buffer whether they are counted or not; with iTotal
            // 3, the reader is still asked for 64 entries.
            for (int i=0; i<64; ++i)
            {
                ret = astWeaponPool[i].load(ref srcBuf, cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            
            }
    
            return ret;
        }
        
    
        /// <summary>
        /// Collects the text in a fresh TdrVisualBuf and copies it into buffer even when an error
        /// cut the output short.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();  
            
            tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
    
            buffer = destBuf.getVisualBuf();
            return ret;
    
        }
    
        /// <summary>
        /// Prints iTotal, applies the same 0 to 64 check as pack, and then, for each counted entry
        /// that is not null, prints an index header followed by the entry itself.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}" , iTotal);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            if(0 > iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if(64 < iTotal)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i=0; i<iTotal; ++i)
            {
                if (null == astWeaponPool[i])
                {
                    continue;
                }
                ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astWeaponPool]", i, true);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                
                // A negative indent is passed on unchanged; otherwise each entry gets one more
                // level, so indent 2 makes the entries print at 3.
                if (0 > indent)
                {
                    ret = astWeaponPool[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret = astWeaponPool[i].visualize(ref destBuf, indent + 1, separator);
                }
    
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            return ret;
        }
    
        /// <summary>
        /// After the array size checks, the result always comes from the reader overload below.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
    
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
    
        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or setting sizeInfo.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
    
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
