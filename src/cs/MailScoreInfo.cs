/*
 * Encodes and decodes a two-field record, iType followed by iValue, both 32-bit integers, through
 * the TDR buffer classes, and can print it as labelled text. The byte-array overloads of pack,
 * unpack and load check the array, wrap it in a write or read buffer, and delegate to the buffer
 * overloads that move the fields. No field depends on the version cut, so every cut produces the
 * same 8-byte layout. visualize prints the same two fields in the same order.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{   
    //建议不要直接修改此类
    public class MailScoreInfo: tsf4g_csharp_interface, IPackable
	  , IUnpackable
    {
        public MailScoreInfo()
        {
        }
    
	    /// <summary>
	    /// Both fields are always present; there are no version-gated members here.
	    /// </summary>
	    public int iType;	/*类型*/
	    public int iValue;	/*数值*/
    
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// BASEVERSION and CURRVERSION are both 1, so any cut, including 0 or 5, is clamped to 1
        /// and has no effect on the layout.
        /// </summary>
        public static readonly uint CURRVERSION = 1;


        /// <summary>
        /// Returns success without touching iType or iValue.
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
            // A null or empty array, or a size larger than the array's length, is rejected before
            // a write buffer is created.
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
            
            TdrError.ErrorType _ret = pack(ref destBuf,cutVer);
            // The caller's buffer reference and usedSize change only when packing succeeds.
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
        
            // Clamping is kept so this type follows the same cut rules as the records that contain
            // it; with CURRVERSION 1 every cut ends up as 1.
            if (cutVer == 0 || CURRVERSION < cutVer)
                cutVer = CURRVERSION;
                
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            
	        // iType then iValue; unpack and load read them in this order, so changing one path
	        // means changing all three.
	        _ret = destBuf.writeInt32(iType);
	        if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
	        {
	        
	        	return _ret;
	        }
	
	        _ret = destBuf.writeInt32(iValue);
	        if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
	        {
	        
	        	return _ret;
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

            // Same buffer checks as pack; the read buffer is limited to size bytes.
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
          
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            
            TdrError.ErrorType _ret = unpack(ref srcBuf,cutVer);
            
            // usedSize is set whether or not unpack succeeds, so after a failure it shows how far
            // reading got.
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
        
            if (cutVer == 0 || CURRVERSION < cutVer)
                cutVer = CURRVERSION;
                
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            
        	// A failure reading iType returns before iValue is touched, so iValue keeps its old
        	// value.
        	_ret = srcBuf.readInt32(ref iType);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
            
        		return _ret;
        	}
        
        	_ret = srcBuf.readInt32(ref iValue);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
            
        		return _ret;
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
            // load calls disableEndian on the read buffer before reading, which unpack does not;
            // the two fields are otherwise read in the same order.
            srcBuf.disableEndian();
            
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
                cutVer = CURRVERSION;
                
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
              
            
        	_ret = srcBuf.readInt32(ref iType);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
        		return _ret;
        	}
        
        	_ret = srcBuf.readInt32(ref iValue);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
        		return _ret;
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

            // The output string is assigned even after a failed print and may then be partial.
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

            // Each field is printed under its bracketed name in decimal, in wire order; the first
            // failing print ends the method.
            _ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,
                        "[iType]",
                        "{0:d}",iType);                         


            if(TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }                
            _ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,
                        "[iValue]",
                        "{0:d}",iValue);                         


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
            // The buffer overload always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, so sizeInfo is
            // never filled in.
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
