/*
 * Holds a three-field record and converts it to and from the TDR byte format: chType, nValue and
 * nValue2 as 8-, 16- and 16-bit values in that order. ResCreateTankOrder embeds two of these and
 * calls the buffer overloads of pack, unpack, load and visualize directly, so this record reads
 * and writes wherever the shared buffer has reached. The byte-array overloads instead check and
 * wrap a caller's array for standalone use. Every step returns the first non-success code it gets.
 */
namespace conf
{
	/// <summary>
	/// ResCreateTankPreCondition
	/// </summary>
	public class ResCreateTankPreCondition : tsf4g_csharp_interface,tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{
		/// <summary>
		/// First value on the wire, written as a single byte. visualize prints it as hex.
		/// </summary>
		public sbyte	chType;
		/// <summary>
		/// 16-bit value written after chType. It prints as decimal.
		/// </summary>
		public short	nValue;
		public short	nValue2;

		/// <summary>
		/// Needs no setup because all three fields are value types that start at 0.
		/// </summary>
		public ResCreateTankPreCondition()
		{
		}

		/// <summary>
		/// Lowest cutVer accepted after clamping. With CURRVERSION also 1, the clamp always leaves
		/// cutVer at 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;

		public static readonly uint CURRVERSION = 1;

		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// Packs only this record into a caller's array. buffer and usedSize change only when the
		/// write succeeds.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Rejects a null array, an empty array, or a size larger than the array.
			if (buffer==null || buffer.GetLength(0) ==0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf destBuf= new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		  	tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		  	if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		  	{
		  		buffer= destBuf.getBeginPtr();
		  		usedSize = destBuf.getUsedSize();
		  	}
		  	return iRet;
		}

		/// <summary>
		/// Writes one 8-bit and two 16-bit values. unpack and load must read them in this same
		/// order, or every field after the first mismatch is misread.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			// A cutVer of 0 or above 1 becomes 1; for example, 0 and 3 both end as 1.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
		
			iRet = destBuf.writeInt8(chType );
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = destBuf.writeInt16(nValue );
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = destBuf.writeInt16(nValue2 );
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
								
			return iRet;
		}
		
		/// <summary>
		/// usedSize is set even on failure, giving how far the read got.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer==null || buffer.GetLength(0) ==0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf= new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		  	tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		  	usedSize = srcBuf.getUsedSize();
		  	return iRet;
		}

		/// <summary>
		/// Reads into the existing fields in order. A failure on nValue2 leaves chType and nValue
		/// already replaced.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
		
			iRet = srcBuf.readInt8(ref chType);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt16(ref nValue);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt16(ref nValue2);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
								
			return iRet;
		}
		
		/// <summary>
		/// Same wrapper as unpack, but it calls load. usedSize is set whether or not load succeeds.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer==null || buffer.GetLength(0) ==0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf= new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		  	tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
		  	return iRet;
		}

		/// <summary>
		/// Same order as unpack. The only difference is the disableEndian call, which
		/// ResCreateTankOrder.load also makes on the shared buffer before reaching this record.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
		    srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
		
			iRet = srcBuf.readInt8(ref chType);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt16(ref nValue);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt16(ref nValue2);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
								
			return iRet;
		}

		/// <summary>
		/// Returns the built text through buffer even if formatting stops with an error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();			
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
					
			// Formatted as two hex digits after 0x: chType 5 prints 0x05 and -2 prints 0xfe. The
			// two shorts print as decimal.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chType]", "0x{0:x2}", chType);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nValue]", "{0:d}", nValue);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nValue2]", "{0:d}", nValue2);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// After the buffer check it always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO from the overload
		/// below, and it leaves sizeInfo unchanged.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer==null || buffer.GetLength(0) ==0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf= new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO ;
		}
	}// end of class ResCreateTankPreCondition
}
