/*
 * Reads and writes one signed-byte revive count, chReviveNum, through tsf4g TDR buffers, and can
 * render it as text. Each byte[] entry point checks the array and wraps it in a TdrWriteBuf,
 * TdrReadBuf or TdrVisualBuf. It then hands off to the buffer-based overload, which clamps
 * cutOffVersion before touching the field. load reads the same way as unpack, after calling
 * disableEndian on the source buffer. CSBattleReviveDataC uses this type as its selector-2 variant
 * and calls the buffer-based overloads on it.
 */
namespace cs

{
    public class CSBattleEnhancedReviveData : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {      		
		
		/// <summary>
		/// This is the only data field. pack writes it, unpack and load read it, and visualize
		/// prints it, so any field added here must be handled in all four, in the same order.
		/// </summary>
		public sbyte chReviveNum ;
		
		
		
		
		public  static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		
			        /// <summary>
			        /// There is nothing to set up, so this reports success.
			        /// CSBattleReviveDataC.construct passes this result back to its caller.
			        /// </summary>
			        public tsf4g_tdr_csharp.TdrError.ErrorType construct() 
			        {
		            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		        }

			public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size,ref int usedSize, uint cutOffVersion)
			{
			    // A null or empty array is rejected before any buffer object is built. So is a
			    // size larger than the array.
			    if ((null == buffer)||(0 == buffer.GetLength(0))||(size > buffer.GetLength(0)))
			    {
			        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			    }

			    tsf4g_tdr_csharp.TdrWriteBuf hostWriteBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			    tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref hostWriteBuf, cutOffVersion);
			    // buffer and usedSize are updated only on success; after a failed pack both keep
			    // the caller's values. buffer is reassigned to the array that getBeginPtr returns.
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
				// A cutOffVersion of 0, or one above CURRVERSION, is clamped to CURRVERSION. With
				// both constants at 1, an input of 0 becomes 1 and an input of 7 becomes 1.
				if (CURRVERSION < cutOffVersion || 0x0 == cutOffVersion)
				{
					cutOffVersion = CURRVERSION;
				}
				// After clamping, a version still below BASEVERSION stops packing with
				// TDR_ERR_CUTVER_TOO_SMALL, before anything is written.
				if (BASEVERSION> cutOffVersion)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				}


			

		
		        // The write's own error code is returned unchanged; on success iRet is
		        // TDR_NO_ERROR.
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
			    
				// usedSize is assigned even when iRet holds an error, unlike in pack.
				usedSize = hostReadBuf.getUsedSize();
				
				return iRet;
			}

			public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,  uint cutOffVersion)
			{
				tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
				// This is the same clamp as in pack, so a reader with cutOffVersion 0 accepts what
				// a writer with cutOffVersion 0 produced.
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
				// disableEndian runs before the version check, so the buffer setting changes even
				// if this returns TDR_ERR_CUTVER_TOO_SMALL. After that, the read is the same as in
				// unpack.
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
				
				// buffer receives whatever text the visual buffer holds, even when iRet is an
				// error.
				buffer = hostVisualBuf.getVisualBuf();

				return iRet;
			}

			// 从结构体生成文本
			public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
			{
				tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;




				// The format string shows the value in hex with at least two digits, so 10 appears
				// as 0x0a.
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

			// After the buffer checks, the result comes from the overload below. So this returns
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo as passed.
			return this.getSizeInfo(hostReadBuf, ref sizeInfo);
		}

		// 当级读缓冲区buffer中的偏移位置开始计算变长结构体的大小
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{	
			

			// Nothing is read and sizeInfo is not touched, because this type has no size field to
			// report.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}


    }

}
