/*
 * Holds five signed integer fields and converts them to and from TDR byte buffers: pack writes
 * them in declaration order, unpack and load read them back in that same order, and visualize
 * renders them as text. Each byte-array overload checks the array, wraps it in a TdrWriteBuf or
 * TdrReadBuf and hands off to the buffer overload. Because of that split, an enclosing record can
 * call the buffer overloads directly on a buffer it shares. The record has a single version, so
 * the layout never changes with cutVer.
 */
namespace cs
{
	using tsf4g_tdr_csharp;

	public class AttrUnit : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public AttrUnit ()
		{
		}
		/// <summary>
		/// BASEVERSION and CURRVERSION are both 1, so the cutVer clamp in pack, unpack and load
		/// turns 0 or any larger value into 1, and every accepted call uses version 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// No member needs setup, so construct only reports success.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			 return TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// Rejects a null or empty array, or a size larger than the array, before writing anything.
		/// On success, buffer is reassigned from the write buffer and usedSize is set to the bytes
		/// written; on failure, usedSize keeps whatever the caller passed in.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType ret = this.pack( ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				 buffer = destBuf.getBeginPtr();
				 usedSize = destBuf.getUsedSize();
			}
			return ret;
		}
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0 means the current version, and any value above CURRVERSION is lowered
			// to it; for example, 7 becomes 1.
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
			   return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The field order here is the wire layout and must match unpack and load: sbyte,
			// sbyte, short, int, int, which is 12 bytes by their C# sizes. Writing stops at the
			// first error, and bytes already written stay in the buffer.
			ret = destBuf.writeInt8(this.chAttrSrcType);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = destBuf.writeInt8(this.chAttrCalcType);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = destBuf.writeInt16(this.nAttrBaseID);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = destBuf.writeInt32(this.iAttrSrcID);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = destBuf.writeInt32(this.iValue);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			return ret;
		}

		/// <summary>
		/// Unlike pack, this sets usedSize even when unpacking fails, so it shows how far reading
		/// got before the error.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.unpack( ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
			   return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readInt8(ref this.chAttrSrcType);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = srcBuf.readInt8(ref this.chAttrCalcType);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = srcBuf.readInt16(ref this.nAttrBaseID);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = srcBuf.readInt32(ref this.iAttrSrcID);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = srcBuf.readInt32(ref this.iValue);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			return ret;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.load( ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// This call on srcBuf is the only difference between load and unpack; the fields are
			// then read in the same order and widths.
			srcBuf.disableEndian();
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
			   return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readInt8(ref this.chAttrSrcType);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = srcBuf.readInt8(ref this.chAttrCalcType);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = srcBuf.readInt16(ref this.nAttrBaseID);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = srcBuf.readInt32(ref this.iAttrSrcID);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = srcBuf.readInt32(ref this.iValue);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			return ret;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret  =  this.visualize( ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();		
			return ret;
		}
		/// <summary>
		/// The sbyte fields print as two-digit hex via 0x{0:x2} and the wider integers as decimal;
		/// output stops at the first failing print.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[chAttrSrcType]","0x{0:x2}" , this.chAttrSrcType );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[chAttrCalcType]","0x{0:x2}" , this.chAttrCalcType );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[nAttrBaseID]","{0:d}" , this.nAttrBaseID );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iAttrSrcID]","{0:d}" , this.iAttrSrcID );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iValue]","{0:d}" , this.iValue );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			return ret;
		}	
		/// <summary>
		/// Checks the array length, wraps the array in a read buffer and returns the result of the
		/// overload below unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return this.getSizeInfo( srcBuf, ref sizeInfo);
		}
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		public sbyte chAttrSrcType;
		public sbyte chAttrCalcType;
		public short nAttrBaseID;
		public  int iAttrSrcID;
		public  int iValue;
	};
}
