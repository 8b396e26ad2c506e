/*
 * Reads and writes one signed-byte revive count, chReviveNum, through tsf4g TDR buffers, and can
 * render it as text. The byte layout matches CSBattleEnhancedReviveData exactly, so the bytes
 * alone cannot tell the two apart; CSBattleReviveDataC's selector does that, with 1 picking this
 * type. Each byte[] overload validates and wraps the array, then calls its buffer-based twin,
 * which clamps cutOffVersion and handles the field. load differs from unpack only in calling
 * disableEndian first.
 */
namespace cs

{
    public class CSBattleNormalReviveData : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {      		
		
		/// <summary>
		/// This is the only data field. pack, unpack, load and visualize must all cover any field
		/// added here, in the same order.
		/// </summary>
		public sbyte chReviveNum ;
		
		
		
		
		public  static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		
			        /// <summary>
			        /// There is no state to prepare, so this always reports success.
			        /// </summary>
			        public tsf4g_tdr_csharp.TdrError.ErrorType construct() 
			        {
		            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		        }

			public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size,ref int usedSize, uint cutOffVersion)
			{
			    // This rejects a null or zero-length array, or a size that exceeds the array
			    // length, with TDR_ERR_INVALID_BUFFER_PARAMETER.
			    if ((null == buffer)||(0 == buffer.GetLength(0))||(size > buffer.GetLength(0)))
			    {
			        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			    }

			    tsf4g_tdr_csharp.TdrWriteBuf hostWriteBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			    tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref hostWriteBuf, cutOffVersion);
			    // The caller's buffer and usedSize change only when packing succeeded; on error
			    // they are left as they came in.
			    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
                {
				    buffer = hostWriteBuf.getBeginPtr();
				    usedSize = hostWriteBuf.getUsedSize();
	
                }
				
				
				return iRet;
			
			}

			public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf,  uint cutOffVersion)
			{
				tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
				// A cutOffVersion of 0 means "current" and any higher value is capped, so with
				// CURRVERSION 1, inputs 0, 1 and 9 all become 1.
				if (CURRVERSION < cutOffVersion || 0x0 == cutOffVersion)
				{
					cutOffVersion = CURRVERSION;
				}
				// A version below BASEVERSION after capping returns TDR_ERR_CUTVER_TOO_SMALL
				// without writing.
				if (BASEVERSION> cutOffVersion)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				}


			

		
		        // On failure the write's error is passed straight back to the caller.
		        iRet = destBuf.writeInt8(this.chReviveNum);
		        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		        {
			        return iRet;
		        }

		

				return iRet;
				
			}

			public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size,ref int usedSize, uint cutOffVersion)
			{
			    if ((null == buffer)||(0 == buffer.GetLength(0))||(size > buffer.GetLength(0)))
			    {
			        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			    }

			    tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

			    tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref hostReadBuf,cutOffVersion);
			    
				// usedSize is set after every unpack attempt, including failed ones.
				usedSize = hostReadBuf.getUsedSize();
				
				return iRet;
			}

			public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,  uint cutOffVersion)
			{
				tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
				// The read side clamps exactly like pack, so both ends agree on version 1 whatever
				// nonzero or zero value they pass.
				if (CURRVERSION < cutOffVersion || 0x0 == cutOffVersion)
				{
					cutOffVersion = CURRVERSION;
				}
				if (BASEVERSION > cutOffVersion)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				}


			

		
		        iRet = srcBuf.readInt8(ref this.chReviveNum);
		        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		        {
			        return iRet;
		        }

		
				

				return iRet;
				
			}

			// 从输入的buffer的Offset偏移位置开始unpack 
			public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size,ref int usedSize, uint cutOffVersion)
			{
			    if ((null == buffer)||(0 == buffer.GetLength(0))||(size > buffer.GetLength(0)))
			    {
			        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			    }

			    tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

			    tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref hostReadBuf, cutOffVersion);
				usedSize = hostReadBuf.getUsedSize();
				return iRet;
			}

			public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,  uint cutOffVersion)
			{
				// disableEndian is applied to the caller's buffer before anything else, including
				// the version rejection path.
				srcBuf.disableEndian();
				tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
				if (CURRVERSION < cutOffVersion || 0x0 == cutOffVersion)
				{
					cutOffVersion = CURRVERSION;
				}
				if (BASEVERSION > cutOffVersion)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				}



		
        		// This is the same single read as unpack; only the buffer's endian setting
        		// differs.
        		iRet = srcBuf.readInt8(ref this.chReviveNum);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
	        		return iRet;
        		}

				return iRet;
				
			}


			// 从结构体生成文本
			public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
			{
				tsf4g_tdr_csharp.TdrVisualBuf hostVisualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
				
				tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref hostVisualBuf, indent, separator);
				
				// The text is copied out even if printing failed partway.
				buffer = hostVisualBuf.getVisualBuf();

				return iRet;
			}

			// 从结构体生成文本
			public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
			{
				tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;




				// The value is printed as hex padded to two digits, so a count of 3 shows as 0x03.
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf,  indent,  separator, "[chReviveNum]", "0x{0:x2}", chReviveNum);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}


				return iRet;
			}

					// 获取变长结构体的大小
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (0 == buffer.GetLength(0)||(size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

			// This delegates after the length checks, so it can only return
			// TDR_ERR_INVALID_BUFFER_PARAMETER or the overload's TDR_ERR_HAVE_NOT_SET_SIZEINFO.
			return this.getSizeInfo(hostReadBuf, ref sizeInfo);
		}

		// 当级读缓冲区buffer中的偏移位置开始计算变长结构体的大小
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{	
			

			// This returns an error without reading srcBuf, and sizeInfo keeps its incoming value.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}


    }

}
