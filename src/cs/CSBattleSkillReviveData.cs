/*
 * Reads and writes a skill-based revive record of three fields, iRaiderID, iSkillID and
 * chReviveNum, in that fixed order through tsf4g TDR buffers, and can render it as text. The
 * byte[] overloads validate and wrap the array, then call the buffer-based overloads. Those clamp
 * cutOffVersion and handle the fields one by one, stopping at the first error. load reads like
 * unpack, after calling disableEndian on the source buffer. CSBattleReviveDataC uses this type for
 * selector 3.
 */
namespace cs

{
    public class CSBattleSkillReviveData : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {      		
		
		/// <summary>
		/// This is the first field on the wire, written and read with the Int32 calls.
		/// </summary>
		public int iRaiderID ;
		
		/// <summary>
		/// This is the second field on the wire, also handled with the Int32 calls.
		/// </summary>
		public int iSkillID ;
		
		/// <summary>
		/// This is the last field on the wire, handled with the Int8 calls and printed in hex.
		/// </summary>
		public sbyte chReviveNum ;
		
		
		
		
		public  static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		
			        /// <summary>
			        /// There is nothing to initialize, so this reports success.
			        /// </summary>
			        public tsf4g_tdr_csharp.TdrError.ErrorType construct() 
			        {
		            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		        }

			public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size,ref int usedSize, uint cutOffVersion)
			{
			    // A null or empty array, or a size larger than the array, is rejected before any
			    // writing.
			    if ((null == buffer)||(0 == buffer.GetLength(0))||(size > buffer.GetLength(0)))
			    {
			        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			    }

			    tsf4g_tdr_csharp.TdrWriteBuf hostWriteBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			    tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref hostWriteBuf, cutOffVersion);
			    // buffer and usedSize change only on success. If any of the three writes fails,
			    // the caller's values are kept.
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
				// Both 0 and any value above CURRVERSION become CURRVERSION, so with the constants
				// at 1, inputs 0 and 3 both become 1.
				if (CURRVERSION < cutOffVersion || 0x0 == cutOffVersion)
				{
					cutOffVersion = CURRVERSION;
				}
				if (BASEVERSION> cutOffVersion)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				}


			

		
		        // The field order here must match unpack and load exactly. Swapping the two Int32
		        // writes would make a reader put the raider id into iSkillID.
		        iRet = destBuf.writeInt32(this.iRaiderID);
		        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		        {
			        return iRet;
		        }

		
		        // A failed first write returns before this point, so this second write is never
		        // attempted in that case.
		        iRet = destBuf.writeInt32(this.iSkillID);
		        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		        {
			        return iRet;
		        }

		
		        // If this last write fails, the caller still gets the error and the pack wrapper
		        // does not report a usedSize.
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
			    
				// usedSize is assigned even after a failed read.
				usedSize = hostReadBuf.getUsedSize();
				
				return iRet;
			}

			public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,  uint cutOffVersion)
			{
				tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
				if (CURRVERSION < cutOffVersion || 0x0 == cutOffVersion)
				{
					cutOffVersion = CURRVERSION;
				}
				if (BASEVERSION > cutOffVersion)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				}


			

		
		        // A failure partway through leaves the earlier fields already overwritten. If
		        // iSkillID cannot be read, iRaiderID holds the new value while iSkillID and
		        // chReviveNum keep their old ones.
		        iRet = srcBuf.readInt32(ref this.iRaiderID);
		        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		        {
			        return iRet;
		        }

		
		        iRet = srcBuf.readInt32(ref this.iSkillID);
		        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		        {
			        return iRet;
		        }

		
		        // The one-byte count comes last, after both Int32 fields, which matches the pack
		        // order.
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
				// disableEndian is applied before the version check, so the buffer setting changes
				// even when the version is rejected.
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



		
        		// These are the same three reads as unpack, in the same order, with the same
        		// partial-overwrite behaviour on failure.
        		iRet = srcBuf.readInt32(ref this.iRaiderID);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
	        		return iRet;
        		}

		
        		iRet = srcBuf.readInt32(ref this.iSkillID);
        		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        		{
	        		return iRet;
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
				
				// The visual text is returned even if printing stopped at an error.
				buffer = hostVisualBuf.getVisualBuf();

				return iRet;
			}

			// 从结构体生成文本
			public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
			{
				tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;




				// The two ids print in decimal and the count in hex, so iSkillID 1203 shows as
				// 1203 and chReviveNum 3 as 0x03.
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf,  indent,  separator, "[iRaiderID]", "{0:d}", iRaiderID);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf,  indent,  separator, "[iSkillID]", "{0:d}", iSkillID);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				// Any printVariable failure returns at once, so later fields are left out of the
				// text.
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

			// After the length checks, this returns whatever the overload below gives, which is
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
			return this.getSizeInfo(hostReadBuf, ref sizeInfo);
		}

		// 当级读缓冲区buffer中的偏移位置开始计算变长结构体的大小
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{	
			

			// Nothing is read from srcBuf and sizeInfo is left unchanged.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}


    }

}
