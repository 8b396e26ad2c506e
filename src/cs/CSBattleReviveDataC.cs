/*
 * Holds three revive-data variants and forwards each operation to the one a selector picks: 1 for
 * normal, 2 for enhanced, 3 for skill. select is the single lookup point and creates the chosen
 * member on first use. For any other selector it returns null, and construct, pack, unpack, load
 * and visualize then do nothing and return TDR_NO_ERROR. The selector itself is never written or
 * read here, so the caller must pass the same value to pack and to the matching unpack or load.
 * cutOffVersion is clamped here and then again inside the member.
 */
namespace cs

{
    public class CSBattleReviveDataC 
    {      		
		
		/// <summary>
		/// Each variant field stays null until select creates it. select never clears the others,
		/// so more than one can be non-null at once.
		/// </summary>
		public CSBattleNormalReviveData stNormalReviveData ;
		
		public CSBattleEnhancedReviveData stEnhancedReviveData ;
		
		public CSBattleSkillReviveData stSkillReviveData ;
		
		
		
		
		public  static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		
				/// <summary>
				/// Repeated calls return the same instance, so select(2) twice yields one
				/// CSBattleEnhancedReviveData. select(4) returns null and allocates nothing.
				/// </summary>
				public tsf4g_csharp_interface select(long selector)
					{
						switch(selector)
						{
							case 1:
							return ( (stNormalReviveData != null))  ? (stNormalReviveData) : (stNormalReviveData=new CSBattleNormalReviveData() );
						
							case 2:
							return ( (stEnhancedReviveData != null))  ? (stEnhancedReviveData) : (stEnhancedReviveData=new CSBattleEnhancedReviveData() );
						
							case 3:
							return ( (stSkillReviveData != null))  ? (stSkillReviveData) : (stSkillReviveData=new CSBattleSkillReviveData() );
						
							default:
							return null;
						
						}
					}
			
			
					        
		     
		        /// <summary>
		        /// Because this goes through select, construct(1) also allocates stNormalReviveData
		        /// if it was null. An unknown selector still returns success.
		        /// </summary>
		        public tsf4g_tdr_csharp.TdrError.ErrorType construct(long selector) 
		        {
		            tsf4g_tdr_csharp.TdrError.ErrorType nRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
					tsf4g_csharp_interface unionItem = select(selector);
					if(unionItem != null)
					{
						return unionItem.construct();
					}
					return nRet;
		        }
    		

			public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref byte[] buffer, int size,ref int usedSize, uint cutOffVersion)
			{
			    if ((0 == buffer.GetLength(0))||(size > buffer.GetLength(0)))
			    {
			        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			    }

			    tsf4g_tdr_csharp.TdrWriteBuf hostWriteBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			    tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(selector, ref hostWriteBuf, cutOffVersion);
			    // buffer and usedSize are written back only when the selected member packed
			    // without error.
			    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
                {
				    buffer = hostWriteBuf.getBeginPtr();
				    usedSize = hostWriteBuf.getUsedSize();
	
                }
				
				
				return iRet;
			
			}

			public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref tsf4g_tdr_csharp.TdrWriteBuf destBuf,  uint cutOffVersion)
			{
				
				// A cutOffVersion of 0 or above CURRVERSION becomes CURRVERSION, which is 1. The
				// member then applies its own clamp to this value.
				if (CURRVERSION < cutOffVersion || 0x0 == cutOffVersion)
				{
					cutOffVersion = CURRVERSION;
				}
				if (BASEVERSION> cutOffVersion)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				}


				tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
				// For an unknown selector nothing is written and TDR_NO_ERROR is returned. A wrong
				// selector therefore cannot be detected from this return code or from usedSize
				// alone.
				tsf4g_csharp_interface unionItem = select(selector);
				if (unionItem!=null)
				{
					return unionItem.pack(ref destBuf, cutOffVersion);
				}
				return iRet;
				
			}

			public tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size,ref int usedSize, uint cutOffVersion)
			{
			    if ((0 == buffer.GetLength(0))||(size > buffer.GetLength(0)))
			    {
			        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			    }

			    tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			    
			    tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(selector, ref hostReadBuf,cutOffVersion);
			    
				// usedSize is reported whether or not the member's unpack succeeded.
				usedSize = hostReadBuf.getUsedSize();
				
				return iRet;
			}

			public tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,  uint cutOffVersion)
			{
				if (CURRVERSION < cutOffVersion || 0x0 == cutOffVersion)
				{
					cutOffVersion = CURRVERSION;
				}
				if (BASEVERSION > cutOffVersion)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				}


				tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
				// The selector decides which type the bytes are read into. Reading with 2 what was
				// packed with 1 succeeds silently, because both variants are one sbyte.
				tsf4g_csharp_interface unionItem = select(selector);
				if (unionItem!=null)
				{
					return unionItem.unpack(ref srcBuf, cutOffVersion);
				}
				return iRet;


			}
			// 从输入的buffer的Offset偏移位置开始unpack 
			public tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref byte[] buffer, int size,ref int usedSize, uint cutOffVersion)
			{
			    if ((0 == buffer.GetLength(0))||(size > buffer.GetLength(0)))
			    {
			        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			    }

			    tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

			    tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(selector, ref hostReadBuf, cutOffVersion);
				usedSize = hostReadBuf.getUsedSize();
				return iRet;
			}

			public tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,  uint cutOffVersion)
			{
				// disableEndian is set here before the version check and before dispatch, and the
				// selected member's load sets it again.
				srcBuf.disableEndian();
				if (CURRVERSION < cutOffVersion || 0x0 == cutOffVersion)
				{
					cutOffVersion = CURRVERSION;
				}
				if (BASEVERSION > cutOffVersion)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
				}



				tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
				// An unknown selector reads nothing and reports success.
				tsf4g_csharp_interface unionItem = select(selector);
				if (unionItem!=null)
				{
					return unionItem.load(ref srcBuf, cutOffVersion);
				}
				return iRet;


			}

			// 从结构体生成文本
			public tsf4g_tdr_csharp.TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
			{
				tsf4g_tdr_csharp.TdrVisualBuf hostVisualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
				
				tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(selector, ref hostVisualBuf, indent, separator);
				
				// The text is copied out even when the member's visualize returned an error.
				buffer = hostVisualBuf.getVisualBuf();

				return iRet;
			}

			// 从结构体生成文本
			public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(long selector, ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
			{
				tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
				// Printing also goes through select, so visualizing a variant that was never
				// filled creates it and prints its default field values.
				tsf4g_csharp_interface unionItem = select(selector);
				if (unionItem!=null)
				{
					return unionItem.visualize(ref destBuf, indent, separator);
				}
				return iRet;
			}



    }

}
