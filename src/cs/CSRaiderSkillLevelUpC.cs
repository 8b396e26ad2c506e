/*
 * Moves four integers between the object and TDR byte buffers, and renders them as text. pack
 * writes iID, iSkillID, nBeforeValue and nTargetValue in that order, and unpack and load read them
 * in the same order. The sequence in each method must stay in step, or values land in the wrong
 * fields. The byte-array overloads validate the array and size, wrap it in a TdrWriteBuf or
 * TdrReadBuf, and delegate to the buffer-object overloads. load differs from unpack only by
 * calling disableEndian on the reader first. getSizeInfo always returns an error.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
	public class CSRaiderSkillLevelUpC : tsf4g_csharp_interface, IPackable, IUnpackable 
	{
		public Int32 iID;		//觉醒ID
		public Int32 iSkillID;		//技能ID
		/// <summary>
		/// nBeforeValue and nTargetValue are Int16, so each holds only -32768 to 32767, and they go
		/// through the 16-bit write and read calls.
		/// </summary>
		public Int16 nBeforeValue;		//升级前的等级
		public Int16 nTargetValue;		//升级后的等级

		/// <summary>
		/// Both bounds are 1, so any cutVer is normalized to 1. For example, 0 and 9 both become 1,
		/// and every call passes the version check.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}


		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// A null or empty array, or a size beyond the array's length, returns
			// TDR_ERR_INVALID_BUFFER_PARAMETER before anything is written.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf (ref buffer,size);
			TdrError.ErrorType terrno = pack(ref destBuf, cutVer);

			if(terrno == TdrError.ErrorType.TDR_NO_ERROR)
			{	
				// buffer and usedSize are replaced only after all four writes succeed. A failure
				// on any field returns its code and leaves both as they were.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return terrno;
			
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

			
			if( cutVer == 0 || (cutVer > CURRVERSION) )
			{
				cutVer = CURRVERSION;
			}
						
			if ( cutVer < BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}		
			
			terrno = destBuf.writeInt32(iID);
			// Each write returns at its first error, so fields after a failed one are not written.
			if(terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}
			terrno = destBuf.writeInt32(iSkillID);
			if(terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}
			terrno = destBuf.writeInt16(nBeforeValue);
			if(terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}
			terrno = destBuf.writeInt16(nTargetValue);
			if(terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}
			return terrno;
		}

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType terrno = unpack(ref srcBuf, cutVer);
			// usedSize is taken from the reader even when unpack returned an error.
			usedSize = srcBuf.getUsedSize();
			return terrno;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

			if( cutVer == 0 || (cutVer > CURRVERSION) )
			{
				cutVer = CURRVERSION;
			}
			
			if ( cutVer < BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}		
			
			// A failed read returns at once. Fields already read keep their new values, and later
			// fields keep their previous ones.
			terrno = srcBuf.readInt32(ref iID);
			if( terrno != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return terrno;
			}
			terrno = srcBuf.readInt32(ref iSkillID);
			if( terrno != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return terrno;
			}
			terrno = srcBuf.readInt16(ref nBeforeValue);
			if( terrno != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return terrno;
			}
			terrno = srcBuf.readInt16(ref nTargetValue);
			if( terrno != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return terrno;
			}

			return terrno;
		}
		
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType terrno = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return terrno;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf,uint cutVer)
		{
			// This runs before the version check, so the reader is altered even if load returns an
			// error. The four reads that follow match unpack field for field.
			srcBuf.disableEndian();

			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

			if( cutVer == 0 || (cutVer > CURRVERSION) )
			{
				cutVer = CURRVERSION;
			}
			
			if ( cutVer < BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
		
			terrno = srcBuf.readInt32(ref iID);
			if( terrno != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return terrno;
			}
			terrno = srcBuf.readInt32(ref iSkillID);
			if( terrno != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return terrno;
			}
			terrno = srcBuf.readInt16(ref nBeforeValue);
			if( terrno != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return terrno;
			}
			terrno = srcBuf.readInt16(ref nTargetValue);
			if( terrno != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return terrno;
			}

			return terrno;
		}
		
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType terrno = visualize(ref destBuf, indent, separator);
			
			buffer = destBuf.getVisualBuf();
			
			return terrno;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
			
			// Each field is printed under its bracketed name with the {0:d} decimal format, and
			// printing stops at the first error.
			terrno = TdrBufUtil.printVariable(ref destBuf , indent,separator ,"[iID]" , "{0:d}",iID);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}
			terrno = TdrBufUtil.printVariable(ref destBuf , indent,separator ,"[iSkillID]" , "{0:d}",iSkillID);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}
			terrno = TdrBufUtil.printVariable(ref destBuf , indent,separator ,"[nBeforeValue]" , "{0:d}",nBeforeValue);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}
			terrno = TdrBufUtil.printVariable(ref destBuf , indent,separator ,"[nTargetValue]" , "{0:d}",nTargetValue);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}
			
			return terrno;
		}

		
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			// Unlike the other byte-array wrappers, this one skips the null test, so a null array
			// throws NullReferenceException from GetLength.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}		
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// This ignores srcBuf and leaves sizeInfo unchanged, always returning
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public TdrError.ErrorType getSizeInfo (TdrReadBuf srcBuf, ref uint sizeInfo)
		{

			//没有设置主版本依赖,不能生成该函数
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
			
		}

	}	

}
