/*
 * Serializes one main-attribute record (an 8-bit ID, a 32-bit raw value and up to five AttrUnit
 * entries) to and from TDR buffers, and renders it as text. Each byte-array overload of pack,
 * unpack and load checks the array, wraps it in a TdrWriteBuf or TdrReadBuf and delegates to the
 * overload that takes the wrapper. That overload normalizes cutVer, handles the three scalar
 * fields in a fixed order and then calls each AttrUnit with the same cutVer. pack and unpack move
 * only the first chAttrUnitCnt units, while load always reads five. Every step's ErrorType is
 * checked and the first failure is returned at once.
 */
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

    
    
namespace cs
{
    public class CSBaseAttr : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// Preallocates all five AttrUnit slots, so pack and unpack can index any element up to the
        /// maximum count without allocating and without meeting a null entry.
        /// </summary>
        public CSBaseAttr ()
        {
            astAttrUnitList = new AttrUnit[5];
            for (int i = 0;i < 5; i++)
            {
                astAttrUnitList[i] = new AttrUnit();
            }
        }
        public sbyte chBaseAttrID; /*主属性ID*/
        public int iValue; /*主属性原始值，不计算百分比附加的部分*/
        /// <summary>
        /// Must lie in 0..5 for pack, unpack and visualize, where it selects how many leading
        /// astAttrUnitList entries are handled; load reads this byte without checking its range.
        /// </summary>
        public sbyte chAttrUnitCnt; /*修改的数值属性项数，一个主属性可以影响多个数值属性*/
        /// <summary>
        /// Entries past chAttrUnitCnt are ignored by pack and visualize and left untouched by
        /// unpack, so they can keep values from an earlier unpack or load.
        /// </summary>
        public AttrUnit[] astAttrUnitList;//AstAttrUnitList[chAttrUnitCnt] /*数值属性影响列表*/
        #region 缺省定义

        
        /// <summary>
        /// Both version constants are 1, so the normalization in pack, unpack and load turns every
        /// cutVer into 1; for example cutVer 0 and cutVer 7 both become 1, and the too-small check
        /// then passes.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Does no initialization and always reports success; field defaults come from the
        /// constructor.
        /// </summary>
        public ErrorType construct()
        {
            return ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array, before wrapping it;
        /// buffer and usedSize are reassigned only on success, so after a failure the caller's
        /// usedSize keeps its previous value.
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
        /// Writes chBaseAttrID as one byte, iValue as four bytes and chAttrUnitCnt as one byte,
        /// then the first chAttrUnitCnt AttrUnits; with a count of 2 that is six header bytes
        /// followed by two AttrUnit records.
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
            ret = destBuf.writeInt8(this.chBaseAttrID);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt32(this.iValue);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt8(this.chAttrUnitCnt);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            // The count byte is written before its range is checked, so when one of these checks
            // fails destBuf already holds part of the record.
            if ((0 > this.chAttrUnitCnt))
            {
                    return ErrorType.TDR_ERR_MINUS_REFER_VALUE;              
            }

            if (5 < this.chAttrUnitCnt)
            {
                return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Triggers only when astAttrUnitList has been replaced by an array shorter than the
            // count; the constructor's five elements cover every count up to 5.
            if (astAttrUnitList.Length < this.chAttrUnitCnt)
            {
                return ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            
            // Units follow one another with no separator or per-element length, so the reader must
            // know the count to find the end.
            for (int i = 0; i < this.chAttrUnitCnt; i++)
            { 
                ret = this.astAttrUnitList[i].pack(ref destBuf, cutVer);
                if (ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            } 
           

            return ret;
        }

        #region unpack重载函数

        /// <summary>
        /// Same buffer validation as pack; usedSize is assigned from srcBuf whatever the result,
        /// including after an error.
        /// </summary>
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
        /// Reads the fields in the order pack writes them and rejects a count outside 0..5 before
        /// touching any AttrUnit, so a bad count still leaves the three scalar fields overwritten.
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

            ret = srcBuf.readInt8(ref this.chBaseAttrID);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref this.iValue);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt8(ref this.chAttrUnitCnt);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            if ((0 > this.chAttrUnitCnt))
            {
                    return ErrorType.TDR_ERR_MINUS_REFER_VALUE;              
            }

            if (5 < this.chAttrUnitCnt)
            {
                return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Grows the array only when it is shorter than the count, and then to exactly
            // chAttrUnitCnt elements rather than five; a longer array is reused with its extra
            // entries unchanged.
            if (this.astAttrUnitList.Length < this.chAttrUnitCnt)
            {
                this.astAttrUnitList = new AttrUnit[this.chAttrUnitCnt];
                for (int i = 0;i < this.chAttrUnitCnt; i++)
                {
                    astAttrUnitList[i] = new AttrUnit();
                }
            }

            for (int i = 0; i < this.chAttrUnitCnt; i++)
            { 
                ret = this.astAttrUnitList[i].unpack(ref srcBuf, cutVer);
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
        /// Same validation and usedSize handling as the unpack wrapper, but it delegates to the
        /// fixed-layout load.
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
        /// Unlike unpack, calls srcBuf.disableEndian() first and reads a fixed layout: the three
        /// scalar fields, then five AttrUnit slots through AttrUnit.load; the count is stored but
        /// not range-checked here.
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

            ret = srcBuf.readInt8(ref this.chBaseAttrID);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref this.iValue);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt8(ref this.chAttrUnitCnt);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            // Restores five slots if the array was shrunk, for example by an unpack with a count
            // of 2, so the fixed loop below stays inside the array.
            if (this.astAttrUnitList.Length < 5)
            {
                this.astAttrUnitList = new AttrUnit[5];
                for (int i = 0;i < 5; i++)
                {
                    astAttrUnitList[i] = new AttrUnit();
                }
            }
            // Reads all five slots even when chAttrUnitCnt is smaller, so this layout always
            // contains five AttrUnit records.
            for (int i = 0; i < 5; i++)
            { 
                ret = this.astAttrUnitList[i].load(ref srcBuf, cutVer);
                if (ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// Builds the text in a fresh TdrVisualBuf and copies it out even when an error is
        /// returned, so the caller gets whatever was printed before the failure.
        /// </summary>
        public ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            ErrorType error = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();          
            return error;
        }

        /// <summary>
        /// Prints the three scalar fields, then the first chAttrUnitCnt units; the sbyte fields use
        /// two-digit hex, so chBaseAttrID 10 prints as 0x0a and -5 as 0xfb.
        /// </summary>
        public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            ErrorType ret = ErrorType.TDR_NO_ERROR; 
   
            ret = TdrBufUtil.printVariable(ref destBuf,indent, separator,
                                           "[chBaseAttrID]", "0x{0:x2}", this.chBaseAttrID);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
   
            ret = TdrBufUtil.printVariable(ref destBuf,indent, separator,
                                           "[iValue]", "{0:d}", this.iValue);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
   
            ret = TdrBufUtil.printVariable(ref destBuf,indent, separator,
                                           "[chAttrUnitCnt]", "0x{0:x2}", this.chAttrUnitCnt);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }


            // These range checks run after the scalar fields are printed, so a count outside 0..5
            // returns an error with partial output already in destBuf.
            if ((0 > this.chAttrUnitCnt))
            {
                    return ErrorType.TDR_ERR_MINUS_REFER_VALUE;              
            }

            if (5 < this.chAttrUnitCnt)
            {
                return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
   
            for (int i = 0; i < this.chAttrUnitCnt; i++)
            {
                // A null element is skipped and produces no output.
                if (null == this.astAttrUnitList[i])
                {  
                    continue;
                }
                ret = TdrBufUtil.printVariable(ref destBuf,
                                               indent,
                                               separator,
                                               "[astAttrUnitList]", i, true);
                if (ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                // A negative indent is passed down unchanged; otherwise each unit is printed one
                // level deeper than this record.
                if (0 > indent)
                {
                    ret = this.astAttrUnitList[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret = this.astAttrUnitList[i].visualize(ref destBuf, indent + 1, separator);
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
        /// Validates the array and delegates, so the result is always the error from the overload
        /// below and sizeInfo is never assigned.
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
