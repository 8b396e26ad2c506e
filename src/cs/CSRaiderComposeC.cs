/*
 * Moves a single 32-bit integer, iID, between the object and TDR byte buffers, and renders it as
 * text. The byte-array overloads of pack, unpack and load check the array and size, wrap it in a
 * TdrWriteBuf or TdrReadBuf, and pass it to the buffer-object overloads. Those overloads normalize
 * cutVer and then write or read iID. load follows the unpack path but calls disableEndian on the
 * reader first. getSizeInfo never produces a size.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
	public class CSRaiderComposeC : tsf4g_csharp_interface, IPackable, IUnpackable 
	{
		/// <summary>
		/// This is the only data member: pack writes it, unpack and load overwrite it, and
		/// visualize prints it.
		/// </summary>
		public Int32 iID;		//觉醒角色ID

		/// <summary>
		/// With BASEVERSION and CURRVERSION both 1, every cutVer ends up as 1: 0 becomes 1, 7
		/// becomes 1, and 1 stays 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}


		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// A null or empty array, or a size larger than the array, is rejected before any
			// writer is built, and usedSize is left untouched.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf (ref buffer,size);
			TdrError.ErrorType terrno = pack(ref destBuf, cutVer);

			if(terrno == TdrError.ErrorType.TDR_NO_ERROR)
			{	
				// The caller's array reference and usedSize change only when the write succeeded.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return terrno;
			
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

			
			// A cutVer of 0 means the current version, and anything newer than CURRVERSION is
			// lowered to it.
			if( cutVer == 0 || (cutVer > CURRVERSION) )
			{
				cutVer = CURRVERSION;
			}
						
			if ( cutVer < BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}		
			
			terrno = destBuf.writeInt32(iID);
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
			// usedSize is copied from the reader whether or not unpack succeeded.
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
			
			terrno = srcBuf.readInt32(ref iID);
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
			// This call comes before the version check, so the reader is changed even when load
			// then returns an error. After it, iID is read exactly as in unpack.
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

			return terrno;
		}
		
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType terrno = visualize(ref destBuf, indent, separator);
			
			// buffer receives the visual text whatever terrno holds.
			buffer = destBuf.getVisualBuf();
			
			return terrno;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
			
			terrno = TdrBufUtil.printVariable(ref destBuf , indent,separator ,"[iID]" , "{0:d}",iID);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}
			
			return terrno;
		}

		
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			// There is no null check here, so a null array throws NullReferenceException from
			// GetLength instead of returning an error code.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}		
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// This returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or setting sizeInfo,
		/// so both getSizeInfo overloads end in an error code.
		/// </summary>
		public TdrError.ErrorType getSizeInfo (TdrReadBuf srcBuf, ref uint sizeInfo)
		{

			//没有设置主版本依赖,不能生成该函数
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
			
		}

	}	

}
