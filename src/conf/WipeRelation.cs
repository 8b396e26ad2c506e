/*
 * A pair of 32-bit integers, a weapon ID and a value, of which ResWeaponWipe stores 64 and
 * serializes one after another. pack writes iWeaponID and then iWipe. unpack and load read them
 * back in the same order into the fields and stop at the first error, with load first calling
 * disableEndian on the reader. The array-based overloads only check the caller's array, wrap it in
 * a reader or writer and delegate. visualize prints the two fields with one call each.
 */
namespace conf
{
    public class WipeRelation : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Always the first field in the packed form, so it sits at the start of each relation's
        /// slot.
        /// </summary>
        public int iWeaponID;		/* 被克武器ID */
        public int iWipe;		/* 被克值 */
    
        /// <summary>
        /// Both fields start at 0, the default for int, so a relation that was never filled packs
        /// as two zeros.
        /// </summary>
        public WipeRelation()
        {
        }
        
        /// <summary>
        /// A cutVer of 0, or anything above 1, is lowered to CURRVERSION, so with these values
        /// every method runs with cutVer 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Always returns success without touching the fields.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
    
        /// <summary>
        /// The first size bytes of buffer are the output area; a null or empty array, or a size
        /// above its length, fails at once. buffer and usedSize are updated only on success.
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
        /// No field here depends on the version, so cutVer only passes through the clamp and the
        /// base check before the two writes.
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
    
            // Reached only after the ID was written, so a failure here returns with the ID already
            // in destBuf.
            ret = destBuf.writeInt32(iWipe);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

    
            return ret;
        }
        
    
        /// <summary>
        /// usedSize is copied from the reader whatever the result.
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
        /// The field order matches pack, so bytes produced by pack read back into the same two
        /// values.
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
    
            // By this point iWeaponID has already been replaced with the value just read.
            ret = srcBuf.readInt32(ref iWipe);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

    
            return ret;
        }
        
        /// <summary>
        /// Wrapper for load with the same argument checks and usedSize rule as the array-based
        /// unpack.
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
            // This call is the only step that sets load apart from unpack here; when reached from
            // ResWeaponWipe.load, the reader has already had the same call.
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
    
            ret = srcBuf.readInt32(ref iWipe);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

    
            return ret;
        }
        
    
        /// <summary>
        /// Builds the text in a new TdrVisualBuf and copies it out even after an error.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();  
            
            tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
    
            buffer = destBuf.getVisualBuf();
            return ret;
    
        }
    
        /// <summary>
        /// Prints each field at the given indent; there are no nested records, so the indent is
        /// never raised.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeaponID]", "{0:d}" , iWeaponID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWipe]", "{0:d}" , iWipe);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            return ret;
        }
    
        /// <summary>
        /// Delegates after the size checks; the result is always the error code of the overload
        /// below.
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
        /// Does not read srcBuf or set sizeInfo, and always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
    
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
