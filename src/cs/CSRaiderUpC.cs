/*
 * Moves one 32-bit and two 16-bit integers between the object and TDR byte buffers, and renders
 * them as text. pack writes iID, nBeforeValue and nTargetValue in that order. unpack and load read
 * them back in the same order, so all three sequences must change together. The byte-array
 * overloads check the array and size, wrap it in a reader or writer, and call the buffer-object
 * overloads. load adds a disableEndian call on the reader before reading, and getSizeInfo only
 * ever returns an error code.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
	public class CSRaiderUpC : tsf4g_csharp_interface, IPackable, IUnpackable 
	{
		public Int32 iID;		//觉醒角色ID
		/// <summary>
		/// nBeforeValue and nTargetValue are Int16, limited to -32768 through 32767, and are
		/// handled by writeInt16 and readInt16.
		/// </summary>
		public Int16 nBeforeValue;		//升级前的等级
		public Int16 nTargetValue;		//升级后的等级

		/// <summary>
		/// Since both bounds are 1, a cutVer of 0, 1 or any larger number is normalized to 1 and
		/// never fails the version check.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}


		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// A null or empty array, or a size larger than the array, is refused with
			// TDR_ERR_INVALID_BUFFER_PARAMETER, and usedSize is not touched.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf (ref buffer,size);
			TdrError.ErrorType terrno = pack(ref destBuf, cutVer);

			if(terrno == TdrError.ErrorType.TDR_NO_ERROR)
			{	
				// The caller's buffer and usedSize are updated only when all three writes succeed.
				// A failed write leaves them as passed in.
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
			if(terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return terrno;
			}
			// nBeforeValue must directly follow iID here, as it does in unpack and load, or the
			// two 16-bit values would be read into the wrong fields.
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
			// usedSize is assigned from the reader on both success and failure.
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
			
			// On a read error the method returns immediately. Earlier fields already hold new
			// values, and later ones keep their prior contents.
			terrno = srcBuf.readInt32(ref iID);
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
			// disableEndian is applied before cutVer is checked, so the reader stays changed even
			// on an error return. The three reads match unpack.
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
			
			// The string is assigned whatever terrno is.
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
			// No null test is made, so a null array throws NullReferenceException from GetLength
			// rather than returning an error code.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}		
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// This neither reads srcBuf nor sets sizeInfo, and always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public TdrError.ErrorType getSizeInfo (TdrReadBuf srcBuf, ref uint sizeInfo)
		{

			//没有设置主版本依赖,不能生成该函数
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
			
		}

	}	

}
