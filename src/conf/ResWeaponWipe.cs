/*
 * Holds one weapon ID and a fixed block of 64 WipeRelation records, and moves them between a byte
 * buffer and text. Each array-based entry point wraps the caller's bytes in a TdrWriteBuf or
 * TdrReadBuf and calls the buffer-based overload. That overload handles the ID as a 32-bit integer
 * and then passes the same buffer to each of the 64 relations in index order. There is no count
 * field, so pack, unpack, load and visualize all walk the full 64 slots. load differs from unpack
 * only in calling disableEndian on the reader and in using each relation's load.
 */
namespace conf
{
    public class ResWeaponWipe : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Handled first, ahead of every relation, by pack, unpack, load and visualize.
        /// </summary>
        public int iWeaponID;		/* 武器类型 */
        /// <summary>
        /// pack, unpack and load index slots 0 to 63 directly and never resize this array, so it
        /// needs at least 64 non-null entries for them.
        /// </summary>
        public WipeRelation[] astRelation;		/* size is count<64>, element offset is :4+(i)*(LIB_WIPE_RELATION_SIZE) */
    
        /// <summary>
        /// Creates all 64 relations up front, since no method here allocates them later.
        /// </summary>
        public ResWeaponWipe()
        {
            astRelation = new WipeRelation[64];
            for (int i=0; i<64; ++i)
            {
                astRelation[i] = new WipeRelation();
            }
        }
        
        /// <summary>
        /// With both set to 1, any cutVer is clamped to 1: 0 and 7 both become 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Nothing to set up beyond the constructor; it always returns success.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
    
        /// <summary>
        /// buffer must be non-null and non-empty and at least size long. buffer and usedSize change
        /// only when packing succeeds.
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
        /// Writes iWeaponID and then every relation with the clamped cutVer; the first failing
        /// write ends the call with that error.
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
    
            ret = destBuf.writeInt32(iWeaponID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

    
            // All 64 relations are written whatever their values, so unused ones still take space
            // and every packed record has the same layout.
            for (int i=0; i<64; ++i)
            {
                ret = astRelation[i].pack(ref destBuf, cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            
            }
    
            return ret;
        }
        
    
        /// <summary>
        /// usedSize is taken from the reader on success and on failure alike.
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
        /// Reads back in the order pack writes: the ID, then relations 0 to 63 into the existing
        /// objects.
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
    
            ret = srcBuf.readInt32(ref iWeaponID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

    
            for (int i=0; i<64; ++i)
            {
                ret = astRelation[i].unpack(ref srcBuf, cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            
            }
    
            return ret;
        }
        
        /// <summary>
        /// Same argument checks as the array-based unpack, then hands off to load.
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
        
    
        /// <summary>
        /// Reads the ID and all 64 relations after calling disableEndian on the reader; each
        /// relation's load makes the same call again on the same reader.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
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
    
            ret = srcBuf.readInt32(ref iWeaponID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

    
            for (int i=0; i<64; ++i)
            {
                ret = astRelation[i].load(ref srcBuf, cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            
            }
    
            return ret;
        }
        
    
        /// <summary>
        /// Text goes into a new TdrVisualBuf and is copied into buffer even if visualization
        /// stopped part way.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();  
            
            tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
    
            buffer = destBuf.getVisualBuf();
            return ret;
    
        }
    
        /// <summary>
        /// Prints iWeaponID, then, for each of the 64 slots that is not null, an indexed header
        /// followed by the relation's fields.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeaponID]", "{0:d}" , iWeaponID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            for (int i=0; i<64; ++i)
            {
                // A null slot prints nothing, not even its index header.
                if (null == astRelation[i])
                {
                    continue;
                }
                ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astRelation]", i, true);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                
                // A negative indent is kept for the children; indent 0 puts the relations at level
                // 1.
                if (0 > indent)
                {
                    ret = astRelation[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret = astRelation[i].visualize(ref destBuf, indent + 1, separator);
                }
    
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            return ret;
        }
    
        /// <summary>
        /// Checks the array size, wraps it in a reader and returns whatever the overload below
        /// gives.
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
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO every time and leaves sizeInfo and the reader
        /// untouched.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
    
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
