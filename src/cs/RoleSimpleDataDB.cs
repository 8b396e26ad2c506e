/*
 * Encodes and decodes a record made of an id, a NUL-terminated byte string, several integer fields
 * and a nested stOther object, through the TDR buffer classes. The byte-array overloads of pack,
 * unpack and load validate the array, wrap it in a buffer, and delegate to the buffer overloads.
 * pack writes szOpenid with a 4-byte length prefix that is filled in after the string has been
 * written, and unpack checks that prefix against the string's terminator. load instead reads
 * szOpenid as a fixed 64-byte block, so its input layout differs from unpack's. Every path handles
 * the scalar fields in the same order and ends with the matching call on stOther, passing the
 * clamped cut down to it.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{   
    //建议不要直接修改此类
    public class RoleSimpleDataDB: tsf4g_csharp_interface, IPackable
	  , IUnpackable
    {
        public RoleSimpleDataDB()
        {
            // Allocates the full 64-byte string array and the nested object, so construct, pack
            // and visualize can use both without null checks.
            szOpenid = new byte[(int)RoleSimpleDataDB.LENGTH_szOpenid];
            stOther = new OtherInSimpleData();
        }
    
	    public ulong ullGID;	/*id*/
	    /// <summary>
	    /// Holds a NUL-terminated byte string. pack accepts at most 63 content bytes before the
	    /// terminator.
	    /// </summary>
	    public byte[] szOpenid = null ;	/*平台提供的用户唯一标识*/
	    public short nLevel;	/*level*/
	    public int iGold;	/*金币*/
	    public int iDiamond;	/*钻石*/
	    public int iCreateTime;	/*角色创建时间*/
	    public uint dwLastLogInTime;	/*上次登录时间*/
	    public OtherInSimpleData stOther;	
    
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// No field in this class is gated by version; the clamped cut matters only because it is
        /// passed on to stOther.
        /// </summary>
        public static readonly uint CURRVERSION = 77;
        /// <summary>
        /// Capacity of szOpenid including the terminator. It bounds the accepted length in pack and
        /// unpack and sets the fixed block size that load reads.
        /// </summary>
        public static readonly uint LENGTH_szOpenid = 64;


        /// <summary>
        /// Zeroes the numeric fields, leaves the bytes of szOpenid as they are, and returns
        /// whatever stOther.construct reports.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;
            
            ullGID = (UInt64)0;
            nLevel = (Int16)0;
            iGold = 0;
            iDiamond = 0;
            iCreateTime = 0;
            dwLastLogInTime = 0;
            
            _ret = stOther.construct();
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
            	return _ret;
            }
            
            return _ret;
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
            // A null or empty array, or a size larger than the array, is rejected before a write
            // buffer is built.
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
            
            TdrError.ErrorType _ret = pack(ref destBuf,cutVer);
            // The caller's buffer reference and usedSize are updated only on success.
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
        
            // A cut of 0 or above 77 becomes 77, and that clamped value is what stOther.pack
            // receives below.
            if (cutVer == 0 || CURRVERSION < cutVer)
                cutVer = CURRVERSION;
                
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            
	        // Layout: 8-byte ullGID, 4-byte length, szOpenid bytes plus terminator, 2-byte nLevel,
	        // four 4-byte fields, then stOther.
	        _ret = destBuf.writeUInt64(ullGID);
	        if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
	        {
	        
	        	return _ret;
	        }
	
	        // The position of the length prefix is recorded and 4 bytes are reserved there. The
	        // prefix is back-filled only once the string's encoded size is known.
	        int _countPos = destBuf.getUsedSize();
	    
            _ret = destBuf.reserve(4);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }

            // The content must leave room for the terminator within 64 bytes, so a cstrlen of 64
            // or more fails before anything is written for the string.
            int _cstrLen_szOpenid = TdrTypeUtil.cstrlen(szOpenid);
            if ( _cstrLen_szOpenid >= (int)LENGTH_szOpenid)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            int _curStrPos_szOpenid = destBuf.getUsedSize();
	        _ret = destBuf.writeCString(szOpenid,_cstrLen_szOpenid);
	        if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
	        {
	        
	        	return _ret;
	        }
	        // The terminator is written separately because writeCString is given only the counted
	        // content bytes.
	        _ret = destBuf.writeUInt8(0);
	        if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
	        {
	        
	        	return _ret;
	        }
	        
	        // The prefix counts content plus terminator. For the string abc, cstrlen is 3, four
	        // bytes are written, and 4 is stored at _countPos.
	        int _curStrLen_szOpenid = destBuf.getUsedSize() - _curStrPos_szOpenid;
            _ret = destBuf.writeUInt32((UInt32)_curStrLen_szOpenid,_countPos);
       		if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
	        {
	        
	        	return _ret;
	        }
	        	        
	        _ret = destBuf.writeInt16(nLevel);
	        if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
	        {
	        
	        	return _ret;
	        }
	
	        _ret = destBuf.writeInt32(iGold);
	        if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
	        {
	        
	        	return _ret;
	        }
	
	        _ret = destBuf.writeInt32(iDiamond);
	        if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
	        {
	        
	        	return _ret;
	        }
	
	        _ret = destBuf.writeInt32(iCreateTime);
	        if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
	        {
	        
	        	return _ret;
	        }
	
	        _ret = destBuf.writeUInt32(dwLastLogInTime);
	        if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
	        {
	        
	        	return _ret;
	        }
	
	            
	        // stOther is encoded last with the clamped cut, directly after dwLastLogInTime.
	        _ret = stOther.pack(ref destBuf,cutVer);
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

            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
          
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            
            TdrError.ErrorType _ret = unpack(ref srcBuf,cutVer);
            
            // usedSize is set even when unpacking fails, so it shows how many bytes were consumed.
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
        
            // Same clamping as pack, so both paths hand stOther the same cut.
            if (cutVer == 0 || CURRVERSION < cutVer)
                cutVer = CURRVERSION;
                
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            
        	_ret = srcBuf.readUInt64(ref ullGID);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
            
        		return _ret;
        	}
        
            uint _curStrLen_szOpenid = 0;
            // This prefix is the byte count pack back-filled: the content plus one terminator.
            _ret = srcBuf.readUInt32(ref _curStrLen_szOpenid);
            if(TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }

            // A prefix larger than the unread remainder fails before any allocation or copy.
            if(_curStrLen_szOpenid > (uint)srcBuf.getLeftSize())
            {
            	return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            // The constructor's 64-byte array fits any accepted prefix. A new array of exactly the
            // prefix length is made only when szOpenid holds fewer bytes, and prefixes above 64
            // are refused.
            if (_curStrLen_szOpenid > (uint)szOpenid.GetLength(0))
            {
                if( _curStrLen_szOpenid <= LENGTH_szOpenid)
                {
                    //语法和语义检查已经保证szOpenid字符串长度小于LENGTH_szOpenid,生成类时根据约定的大小重分配大小
                    szOpenid = new byte [_curStrLen_szOpenid] ;   
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }
            
                        
            //语法和语义检查已经保证_curStrLen_szOpenid >= 1ul
            if (1 > _curStrLen_szOpenid)
            {
                // A prefix of 0 cannot hold even the terminator.
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;            
            }
            
            // Exactly the prefix count of bytes is copied into szOpenid. Any bytes beyond that
            // count left from an earlier decode remain in the array.
            _ret = srcBuf.readCString(ref szOpenid, (int)_curStrLen_szOpenid);
            if(TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }
            
            //语法和语义检查已经保证szOpenid的最后一个字符为"\0"
            if (0 != szOpenid[_curStrLen_szOpenid - 1])
            {
                // The last counted byte must be the terminator pack wrote.
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;            
            }
            int _cstrLen_szOpenid = TdrTypeUtil.cstrlen(szOpenid) + 1;
            
            // cstrlen plus one must also equal the prefix; for example, a prefix of 4 passes only
            // when cstrlen reports 3.
            if (_curStrLen_szOpenid != (uint)_cstrLen_szOpenid) 
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;            
            }
        	// The remaining scalars are read in pack's order; each failure returns at once,
        	// leaving later fields unchanged.
        	_ret = srcBuf.readInt16(ref nLevel);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
            
        		return _ret;
        	}
        
        	_ret = srcBuf.readInt32(ref iGold);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
            
        		return _ret;
        	}
        
        	_ret = srcBuf.readInt32(ref iDiamond);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
            
        		return _ret;
        	}
        
        	_ret = srcBuf.readInt32(ref iCreateTime);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
            
        		return _ret;
        	}
        
        	_ret = srcBuf.readUInt32(ref dwLastLogInTime);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
            
        		return _ret;
        	}
        
            	          
			// stOther is decoded last with the same clamped cut that pack would have used.
			_ret = stOther.unpack(ref srcBuf, cutVer);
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
            // load calls disableEndian before reading, which unpack does not, and reads szOpenid
            // differently below.
            srcBuf.disableEndian();
            
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
                cutVer = CURRVERSION;
                
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
              
            
        	_ret = srcBuf.readUInt64(ref ullGID);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
        		return _ret;
        	}


            // load has no length prefix: szOpenid is read as a fixed 64-byte block, and the array
            // is first grown to 64 bytes if it is shorter. The terminator and length checks done
            // in unpack are not made here.
            int cstrMaxLen_szOpenid = (int)LENGTH_szOpenid ;
            if(szOpenid.GetLength(0) < cstrMaxLen_szOpenid)
            {
                szOpenid = new byte [LENGTH_szOpenid];
            }
            _ret = srcBuf.readCString(ref szOpenid, cstrMaxLen_szOpenid);
            if(TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }
        
        	_ret = srcBuf.readInt16(ref nLevel);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
        		return _ret;
        	}
        
        	_ret = srcBuf.readInt32(ref iGold);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
        		return _ret;
        	}
        
        	_ret = srcBuf.readInt32(ref iDiamond);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
        		return _ret;
        	}
        
        	_ret = srcBuf.readInt32(ref iCreateTime);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
        		return _ret;
        	}
        
        	_ret = srcBuf.readUInt32(ref dwLastLogInTime);
        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
        		return _ret;
        	}
						          
			// stOther is loaded last with the clamped cut, matching the position it takes in pack
			// and unpack.
			_ret = stOther.load(ref srcBuf, cutVer);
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

            // The string is assigned even when printing failed, so it may hold a partial
            // rendering.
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

            // Fields are printed under bracketed names in wire order; the first failing print ends
            // the method.
            _ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,
                        "[ullGID]",
                        "{0:d}",ullGID);                         


            if(TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }                
            // szOpenid goes through printString instead of printVariable, so it is rendered as a
            // string and not as a numeric value.
            _ret = TdrBufUtil.printString(ref destBuf,indent,separator, "[szOpenid]"
                        , szOpenid);

            if(TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }                
            _ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,
                        "[nLevel]",
                        "{0:d}",nLevel);                         


            if(TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }                
            _ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,
                        "[iGold]",
                        "{0:d}",iGold);                         


            if(TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }                
            _ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,
                        "[iDiamond]",
                        "{0:d}",iDiamond);                         


            if(TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }                
            _ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,
                        "[iCreateTime]",
                        "{0:d}",iCreateTime);                         


            if(TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }                
            _ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,
                        "[dwLastLogInTime]",
                        "{0:d}",dwLastLogInTime);                         


            if(TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }                
			// A header line for stOther is printed before its own fields.
			_ret = TdrBufUtil.printVariable(ref destBuf,indent,separator, "[stOther]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
        	{
        		return _ret;
        	}		
			
			// stOther's fields are indented one level deeper, but a negative indent is passed
			// through unchanged.
			if (0 > indent)
            {
                _ret = stOther.visualize(ref destBuf, indent, separator);
            }
            else
            {
                _ret = stOther.visualize(ref destBuf, indent + 1, separator);
            }            

        	if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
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
            // never assigned by either overload.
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
