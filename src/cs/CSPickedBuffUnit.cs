/*
 * Serializes a fixed-size buff record of four numeric fields to and from TDR buffers and renders
 * it as text. The byte-array overloads validate the array, wrap it and delegate to the wrapper
 * overloads, which normalize cutVer and then write or read iBuffID, chAttrID, nAttrValueChg and
 * nLastTime in that order. unpack and load read the same field sequence; load first calls
 * disableEndian on the source buffer. With no arrays or counts, the encoded size is always 9
 * bytes.
 */
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

    
    
namespace cs
{
    public class CSPickedBuffUnit : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// Leaves every field at its default of zero.
        /// </summary>
        public CSPickedBuffUnit ()
        {
        }
        public int iBuffID; /*增益buff id*/
        public sbyte chAttrID; /*ATTR_ID*/
        /// <summary>
        /// Signed 16-bit, so the change ranges from -32768 to 32767.
        /// </summary>
        public short nAttrValueChg; /*这个增益Buff影响的属性的增减具体数值*/
        /// <summary>
        /// Stored as a signed 16-bit value, so the longest duration it can hold is 32767.
        /// </summary>
        public short nLastTime; /*这个增益Buff持续的时长，单位msec*/
        #region 缺省定义

        
        /// <summary>
        /// Both constants are 1, so normalization turns every cutVer into 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Always succeeds without changing any field.
        /// </summary>
        public ErrorType construct()
        {
            return ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Rejects a null or empty array or a size beyond its length; buffer and usedSize are
        /// updated only on success.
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
        /// Writes 4 + 1 + 2 + 2 = 9 bytes in field order; if a write fails, the method stops and
        /// the fields before it stay in destBuf.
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
            ret = destBuf.writeInt32(this.iBuffID);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt8(this.chAttrID);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt16(this.nAttrValueChg);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt16(this.nLastTime);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            return ret;
        }

        #region unpack重载函数

        /// <summary>
        /// usedSize is taken from srcBuf whether or not unpack succeeded.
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
        /// Reads the fields in the order pack writes them; a failure partway leaves earlier fields
        /// overwritten and later ones unchanged.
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

            ret = srcBuf.readInt32(ref this.iBuffID);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt8(ref this.chAttrID);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref this.nAttrValueChg);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref this.nLastTime);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            return ret;
        }

        #endregion

        #region load函数重载

        /// <summary>
        /// Same validation and usedSize handling as the unpack wrapper.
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
        /// Reads the same four fields as unpack; the only difference is the disableEndian call on
        /// srcBuf before reading.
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

            ret = srcBuf.readInt32(ref this.iBuffID);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt8(ref this.chAttrID);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref this.nAttrValueChg);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref this.nLastTime);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// Copies the text out even when visualize reports an error.
        /// </summary>
        public ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            ErrorType error = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();          
            return error;
        }

        /// <summary>
        /// Prints chAttrID as two-digit hex and the other fields in decimal, so chAttrID 3 prints
        /// as 0x03 and nLastTime 500 as 500.
        /// </summary>
        public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            ErrorType ret = ErrorType.TDR_NO_ERROR; 
   
            ret = TdrBufUtil.printVariable(ref destBuf,indent, separator,
                                           "[iBuffID]", "{0:d}", this.iBuffID);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
   
            ret = TdrBufUtil.printVariable(ref destBuf,indent, separator,
                                           "[chAttrID]", "0x{0:x2}", this.chAttrID);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
   
            ret = TdrBufUtil.printVariable(ref destBuf,indent, separator,
                                           "[nAttrValueChg]", "{0:d}", this.nAttrValueChg);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
   
            ret = TdrBufUtil.printVariable(ref destBuf,indent, separator,
                                           "[nLastTime]", "{0:d}", this.nLastTime);
            if (ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            return ret;
        }

        #region getsizeinfo

        /// <summary>
        /// After validation it always yields the not-set error from the overload below, leaving
        /// sizeInfo unassigned.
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
