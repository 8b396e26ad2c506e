/*
 * Serializes a list of up to sixteen CSBaseAttr records preceded by a one-byte count, and renders
 * it as text. The byte-array overloads validate and wrap the array; the wrapper overloads
 * normalize cutVer, handle the count and call each element's own pack, unpack, load or visualize
 * with the same cutVer or a deeper indent. pack and unpack touch only the first chBaseAttrCnt
 * elements, while load always reads all sixteen. The first non-success ErrorType ends the call.
 */
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

    
    
namespace cs
{
    public class CSBaseAttrCheck : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// Preallocates sixteen CSBaseAttr entries, each of which preallocates its five AttrUnits,
        /// so every index up to the maximum count holds an object.
        /// </summary>
        public CSBaseAttrCheck ()
        {
            astAttr = new CSBaseAttr[16];
            for (int i = 0;i < 16; i++)
            {
                astAttr[i] = new CSBaseAttr();
            }
        }
        /// <summary>
        /// Valid range is 0..16 for pack, unpack and visualize; load reads it without a range
        /// check.
        /// </summary>
        public sbyte chBaseAttrCnt; /*主属性个数*/
        /// <summary>
        /// Entries past chBaseAttrCnt are skipped by pack and visualize and keep their previous
        /// contents through unpack.
        /// </summary>
        public CSBaseAttr[] astAttr;//AstAttr[chBaseAttrCnt] /*主属性属性值，决定当前属性值*/
        #region 缺省定义

        
        /// <summary>
        /// With both constants at 1, any cutVer passed in becomes 1 before the version check.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        public ErrorType construct()
        {
            return ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Null, empty or undersized arrays are rejected; buffer and usedSize change only when
        /// packing succeeds.
        /// </summary>
        public ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
   
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            ErrorType error = this.pack(ref destBuf, cutVer);
            if (ErrorType.TDR_NO_ERROR == error)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return error;
        }

        /// <summary>
        /// Writes the count byte, then the first chBaseAttrCnt records in order; for a count of 3
        /// whose elements each hold zero units, the output is 1 + 3 × 6 = 19 bytes.
        /// </summary>
        public ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            ErrorType ret = ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = destBuf.writeInt8(this.chBaseAttrCnt);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            // The count byte is already in destBuf when these checks fail.
            if ((0 > this.chBaseAttrCnt))
            {
                    return ErrorType.TDR_ERR_MINUS_REFER_VALUE;              
            }

            if (16 < this.chBaseAttrCnt)
            {
                return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Reached only after astAttr has been replaced by an array shorter than the count.
            if (astAttr.Length < this.chBaseAttrCnt)
            {
                return ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            
            for (int i = 0; i < this.chBaseAttrCnt; i++)
            { 
                ret = this.astAttr[i].pack(ref destBuf, cutVer);
                if (ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            } 
           

            return ret;
        }

        #region unpack重载函数

        public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            ErrorType ret = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        /// <summary>
        /// Mirrors pack's order; the count is range-checked before any element is read, and
        /// elements are read back to back, each starting where the previous one stopped.
        /// </summary>
        public ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            ErrorType ret = ErrorType.TDR_NO_ERROR;
       
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readInt8(ref this.chBaseAttrCnt);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            if ((0 > this.chBaseAttrCnt))
            {
                    return ErrorType.TDR_ERR_MINUS_REFER_VALUE;              
            }

            if (16 < this.chBaseAttrCnt)
            {
                return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Reallocates to exactly chBaseAttrCnt entries when the array is too short; a longer
            // array is reused and its trailing entries keep their contents.
            if (this.astAttr.Length < this.chBaseAttrCnt)
            {
                this.astAttr = new CSBaseAttr[this.chBaseAttrCnt];
                for (int i = 0;i < this.chBaseAttrCnt; i++)
                {
                    astAttr[i] = new CSBaseAttr();
                }
            }

            for (int i = 0; i < this.chBaseAttrCnt; i++)
            { 
                ret = this.astAttr[i].unpack(ref srcBuf, cutVer);
                if (ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            return ret;
        }

        #endregion

        #region load函数重载

        /// <summary>
        /// Same checks as the unpack wrapper; usedSize is set from srcBuf even on failure.
        /// </summary>
        public ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        /// <summary>
        /// Calls disableEndian on srcBuf, then reads the count and all sixteen CSBaseAttr slots
        /// through their load, each of which reads five AttrUnits, so the layout has a fixed size
        /// whatever the count byte says.
        /// </summary>
        public ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            ErrorType ret = ErrorType.TDR_NO_ERROR;     
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readInt8(ref this.chBaseAttrCnt);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            // Regrows to sixteen if an earlier unpack left a shorter array, keeping the fixed loop
            // in range.
            if (this.astAttr.Length < 16)
            {
                this.astAttr = new CSBaseAttr[16];
                for (int i = 0;i < 16; i++)
                {
                    astAttr[i] = new CSBaseAttr();
                }
            }
            for (int i = 0; i < 16; i++)
            { 
                ret = this.astAttr[i].load(ref srcBuf, cutVer);
                if (ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// The text is copied back even when an error is returned, so partial output is possible.
        /// </summary>
        public ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            ErrorType error = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();          
            return error;
        }

        /// <summary>
        /// Prints the count in two-digit hex and validates it, then for each non-null element
        /// prints a line naming the array and index i, followed by the element's fields one indent
        /// level deeper, or at the same level when indent is negative.
        /// </summary>
        public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            ErrorType ret = ErrorType.TDR_NO_ERROR; 
   
            ret = TdrBufUtil.printVariable(ref destBuf,indent, separator,
                                           "[chBaseAttrCnt]", "0x{0:x2}", this.chBaseAttrCnt);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }


            // Checked after the count has been printed, so an out-of-range count returns an error
            // with the count line already in the output.
            if ((0 > this.chBaseAttrCnt))
            {
                    return ErrorType.TDR_ERR_MINUS_REFER_VALUE;              
            }

            if (16 < this.chBaseAttrCnt)
            {
                return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
   
            for (int i = 0; i < this.chBaseAttrCnt; i++)
            {
                if (null == this.astAttr[i])
                {  
                    continue;
                }
                ret = TdrBufUtil.printVariable(ref destBuf,
                                               indent,
                                               separator,
                                               "[astAttr]", i, true);
                if (ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                if (0 > indent)
                {
                    ret = this.astAttr[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret = this.astAttr[i].visualize(ref destBuf, indent + 1, separator);
                }
                
                if (ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            } 
            return ret;
        }

        #region getsizeinfo

        /// <summary>
        /// Delegates after validation; the result is always the not-set error, and sizeInfo is left
        /// unchanged.
        /// </summary>
        public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                 return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }       

        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf.
        /// </summary>
        public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        #endregion
        #endregion
    }
}
