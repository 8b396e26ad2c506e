/*
 * Encodes and decodes a record of four 32-bit integers through the TDR buffer classes, and can
 * print it as labelled text. Each byte-array overload of pack, unpack and load checks the array,
 * wraps it in a write or read buffer, and passes it to the buffer overload that handles the
 * fields. Every encode or decode path first clamps the version cut. It then handles iID and iNum
 * at every version, and iParam1 and iParam2 only when the cut reaches 23. The field order must
 * stay the same across pack, unpack and load, or bytes written by one will be read into the wrong
 * fields by another.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{   
    //建议不要直接修改此类
    public class MailItemInfo: tsf4g_csharp_interface, IPackable
	  , IUnpackable
    {
        public MailItemInfo()
        {
        }
    
	    /// <summary>
	    /// iID and iNum are on the wire at every version; the two parameters below appear only from
	    /// version 23 on.
	    /// </summary>
	    public int iID;	/*物品id*/
	    public int iNum;	/*数量*/
	    public int iParam1;/*<参数一*/ 
	    public int iParam2;/*《参数二*/ 
    
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 23;
        /// <summary>
        /// CURRVERSION equals both field versions, so a cut of 0 or anything above 23 keeps all
        /// four fields, and any cut from 1 to 22 drops both parameters.
        /// </summary>
        public static readonly uint VERSION_iParam1 = 23;
        public static readonly uint VERSION_iParam2 = 23;


        /// <summary>
        /// Returns success without assigning any field, so the object keeps whatever values it
        /// already held.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        
        /**
        @brief 按版本将内存数据打包到发送缓冲区

        @return 成功时返回TDR_NO_ERROR,否则返回错误码
        */
        public TdrError.ErrorType pack(
                 ref byte[] buffer,/**<输出缓冲区指针,是一个二进制缓冲区 */
                 int size, /**<结构体数据缓冲区*/
                 ref int usedSize, /**<打包后二进制缓冲区被使用空间大小 */
                 uint cutVer /**<版本裁剪号*/
            )
        {
            // A null or empty array, or a size claiming more bytes than the array holds, is
            // rejected before any buffer object is built.
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
            
            TdrError.ErrorType _ret = pack(ref destBuf,cutVer);
            // buffer and usedSize are updated only on success; on failure the caller's reference
            // and usedSize keep their previous values.
            if (TdrError.ErrorType.TDR_NO_ERROR == _ret)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return _ret;
        }

        
        /**
        @brief 按版本将内存数据打包到网络IO缓冲区

        @return 成功时返回TDR_NO_ERROR,否则返回错误码
        */
        public TdrError.ErrorType pack(
                ref TdrWriteBuf destBuf,/**<写缓冲区*/
                uint cutVer /**<版本裁剪号*/
            )
        {
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
        
            // A cut of 0 means latest, and a cut newer than this class is lowered to CURRVERSION.
            // For example, 0 or 40 both become 23, all four fields are written, and the record is
            // 16 bytes.
            if (cutVer == 0 || CURRVERSION < cutVer)
                cutVer = CURRVERSION;
                
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            
	        // Each write returns at its first error, leaving any earlier fields already in
	        // destBuf.
	        _ret = destBuf.writeInt32(iID);
	        if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
	        {
	        
	        	return _ret;
	        }
	
	        _ret = destBuf.writeInt32(iNum);
	        if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
	        {
	        
	        	return _ret;
	        }

	        // With a cut of 22 this block and the next are skipped, so only iID and iNum (8 bytes)
	        // go out; the reader must use the same cut to stay aligned.
	        if (VERSION_iParam1 <= cutVer) 
	        {
	        _ret = destBuf.writeInt32(iParam1);
	        if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
	        {
	        
	        	return _ret;
	        }
	        }
	
	        if (VERSION_iParam2 <= cutVer) 
	        {
	        _ret = destBuf.writeInt32(iParam2);
	        if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
	        {
	        
	        	return _ret;
	        }
	        }
            return _ret;
        }
        
        /**
        @brief 从接收缓冲区按指定的版本解包到内存对象

        @return 成功时返回TDR_NO_ERROR,否则返回错误码
        */
        public TdrError.ErrorType unpack(
                 ref byte[] buffer, /**<输入缓冲区指针,是一个二进制缓冲区*/
                 int size, /**<输入缓冲区大小*/
                 ref int usedSize, /**<输出被解包使用的二进制缓冲区大小*/
                 uint cutVer /**<版本裁剪号*/
            )
        {

            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
          
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            
            TdrError.ErrorType _ret = unpack(ref srcBuf,cutVer);
            
            // usedSize is set even when unpacking fails, so it reports how many bytes were
            // consumed before the error.
            usedSize = srcBuf.getUsedSize();
                
            return _ret;
        }
        
        /**
        @brief 从接收网络IO缓冲区按指定的版本解包到内存对象

        @return 成功时返回TDR_NO_ERROR,否则返回错误码
        */
        public TdrError.ErrorType unpack(
                 ref TdrReadBuf srcBuf, /**<读缓冲区*/
                 uint cutVer   /**<版本裁剪号*/
            )
        {
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
        
            // Same clamping as pack, so a pack and an unpack that pass the same cut agree on which
            // fields are present.
            if (cutVer == 0 || CURRVERSION < cutVer)
                cutVer = CURRVERSION;
                
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            
        	_ret = srcBuf.readInt32(ref iID);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
            
        		return _ret;
        	}
        
        	_ret = srcBuf.readInt32(ref iNum);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
            
        		return _ret;
        	}
        
            if (VERSION_iParam1 <= cutVer)
            {
            	_ret = srcBuf.readInt32(ref iParam1);
        	  	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	  	{
            
        		    return _ret;
        	  	}
            }
            else
            {       
            	// When the cut predates version 23 the parameter was never packed, so it is reset
            	// to 0 rather than keeping a value from an earlier decode.
            	iParam1 = 0;
			}
        
            if (VERSION_iParam2 <= cutVer)
            {
        	    _ret = srcBuf.readInt32(ref iParam2);
        	    if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	    {
            
        		    return _ret;
        	    }
            }
            else
            {       
            	iParam2 = 0;
			}
            return _ret;
        }
		/**
        @brief 从内存加载数据到内存对象

        @return 成功时返回TDR_NO_ERROR,否则返回错误码
        */
        public TdrError.ErrorType load(
                ref byte[] buffer,    /**<输入缓冲区*/
                int size,      /**<输入缓冲区大小*/
                ref int usedSize,  /**<已加载的缓冲区大小*/
                uint cutVer     /**<版本裁剪号*/
         )
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType _ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            
            return _ret;
        }

		
		/**
        @brief 从内存加载数据到内存对象

        @return 成功时返回TDR_NO_ERROR,否则返回错误码
        */
        public TdrError.ErrorType load(
                ref TdrReadBuf srcBuf,    /**<输入缓冲区*/
                uint cutVer     /**<版本裁剪号*/
                )
        {
            // Unlike unpack, load calls disableEndian on the read buffer before reading; the field
            // order, clamping and zeroing rules are otherwise the same as unpack's.
            srcBuf.disableEndian();
            
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
                cutVer = CURRVERSION;
                
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
              
            
        	_ret = srcBuf.readInt32(ref iID);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
        		return _ret;
        	}
        
        	_ret = srcBuf.readInt32(ref iNum);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
        		return _ret;
        	}
        
            if (VERSION_iParam1 <= cutVer)
            {
        	    _ret = srcBuf.readInt32(ref iParam1);
        	    if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	    {
        		    return _ret;
        	    }
            }
            else
            {
            	// Zeroed for the same reason as in unpack: an older cut carries no value for this
            	// field.
            	iParam1 = 0;
			}
        
            if (VERSION_iParam2 <= cutVer)
            {
        	    _ret = srcBuf.readInt32(ref iParam2);
        	    if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	    {
        		    return _ret;
        	    }
            }
            else
            {
            	iParam2 = 0;
			}
            return _ret;
        }

		/**
        @brief 将数据从内存对象可视化打印到字符串缓冲区

        @return 成功时返回TDR_NO_ERROR,否则返回错误码
        */
        public TdrError.ErrorType visualize(
                ref string buffer, /**<输出缓冲区指针,是一个可视化字符串缓冲区 */
                int indent, /**<缩进量，缩进一个空格的长度 */
                char separator /**<变量之间的分割符,如果指定为'\0',表示无分割符 */
         )
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType _ret = visualize(ref destBuf,indent,separator);

            // The string is taken from the visual buffer even when printing failed, so it may hold
            // only the fields printed before the error.
            buffer = destBuf.getVisualBuf();
                        
            return _ret;
        }

        /**
        @brief 将数据从内存对象可视化打印到可视性缓冲区

        @return 成功时返回TDR_NO_ERROR,否则返回错误码
        */
        public TdrError.ErrorType visualize(
                ref TdrVisualBuf destBuf,   /**<可视化打印缓冲区*/
                int indent, /**<缩进量，缩进一个空格的长度 */
                char separator /**<变量之间的分割符,如果指定为'\0',表示无分割符 */
         )
        {
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;

            // Fields are printed in wire order under their bracketed names with the decimal
            // format; the first failing print ends the method.
            _ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,
                        "[iID]",
                        "{0:d}",iID);                         


            if(TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }                
            _ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,
                        "[iNum]",
                        "{0:d}",iNum);                         


            if(TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }                
            _ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,
                        "[iParam1]",
                        "{0:d}",iParam1);                         


            if(TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }                
            _ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,
                        "[iParam2]",
                        "{0:d}",iParam2);                         


            if(TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }                
            return _ret;
        }
        
        
         
        public TdrError.ErrorType getSizeInfo(
            byte[] buffer,
            int size,
            ref uint sizeInfo)
        {
            // The array overload checks lengths and delegates, but the buffer overload always
            // returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, so sizeInfo is never assigned.
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
           
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        public TdrError.ErrorType getSizeInfo(
            TdrReadBuf srcBuf,
            ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        } 
    }
}
