/*
 * Holds one drop entry of six integer fields and moves it between those fields and a TDR byte
 * buffer or a readable text dump. Each byte-array overload checks the buffer, wraps it in a
 * TdrReadBuf or TdrWriteBuf, and hands off to the buffer overload. That overload reads or writes
 * the fields in one fixed order: iItemID, chIDType, iNum, iProb, iRank, iStar. pack, unpack and
 * load must all keep that same order or records will not round-trip. load reads the same layout as
 * unpack after calling disableEndian on the source buffer. The object keeps no state besides the
 * six public fields, which unpack and load overwrite in place.
 */
using tsf4g_tdr_csharp;

namespace conf
{
    public class ResItemDrop : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// BASEVERSION and CURRVERSION bound the cutVer that pack, unpack and load accept; with
        /// both at 1 the layout has a single version.
        /// </summary>
        public readonly static uint BASEVERSION = 1;
        public readonly static uint CURRVERSION = 1;

        public ResItemDrop ()
        	{
        	}

        /// <summary>
        /// Does no work and always reports success; the fields keep their default zero values.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

		
		/// <summary>
		/// Rejects a null or empty buffer, or a size larger than the array, before any write.
		/// usedSize is updated only when packing succeeds, so on an error it keeps whatever the
		/// caller passed in.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			//判断参数的有效性
			if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            
            return iRet;
        }
        

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType	iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			// A cutVer of 0, or one above CURRVERSION, is taken as CURRVERSION; for example 0 or 7
			// both become 1, and then the check below passes.
			if( 0 == cutVer || CURRVERSION < cutVer )
			{
				cutVer = CURRVERSION;
			}
			
			if( BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// Fields go out in declaration order and the first write error is returned at once,
			// with the earlier fields already in destBuf.
			iRet = destBuf.writeInt32(iItemID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = destBuf.writeInt8(chIDType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = destBuf.writeInt32(iNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = destBuf.writeInt32(iProb);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = destBuf.writeInt32(iRank);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = destBuf.writeInt32(iStar);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			return iRet;
		}

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int	usedSize, uint cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            // usedSize is taken from srcBuf even when unpacking fails.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        
		public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType	iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if( 0 == cutVer || CURRVERSION < cutVer )
			{
				cutVer = CURRVERSION;
			}
			
			if( BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Reads must follow the order pack writes; a failed read returns at once and leaves
			// the later fields with their old values.
			iRet = srcBuf.readInt32(ref iItemID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = srcBuf.readInt8(ref chIDType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = srcBuf.readInt32(ref iNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = srcBuf.readInt32(ref iProb);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = srcBuf.readInt32(ref iRank);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = srcBuf.readInt32(ref iStar);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			return iRet;
		}
        
        
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
		    // This call is the only difference from unpack; the field order and error handling
		    // below are the same.
		    srcBuf.disableEndian();
			TdrError.ErrorType	iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if( 0 == cutVer || CURRVERSION < cutVer )
			{
				cutVer = CURRVERSION;
			}
			
			if( BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref iItemID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = srcBuf.readInt8(ref chIDType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = srcBuf.readInt32(ref iNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = srcBuf.readInt32(ref iProb);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = srcBuf.readInt32(ref iRank);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = srcBuf.readInt32(ref iStar);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			return iRet;
		}
		
		
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            // The text is copied out even when visualize stops on an error, so buffer may hold
            // only the fields printed before it.
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType	iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator,
            "[iItemID]",
            "{0:d}",
            iItemID);
			
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			
			// chIDType is shown as two hex digits with a 0x prefix, the other fields as decimal.
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator,
            "[chIDType]",
            "0x{0:x2}",
            chIDType);
			
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator,
            "[iNum]",
            "{0:d}",
            iNum);
			
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator,
            "[iProb]",
            "{0:d}",
            iProb);
			
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator,
            "[iRank]",
            "{0:d}",
            iRank);
			
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator,
            "[iStar]",
            "{0:d}",
            iStar);
			
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			return iRet;
		}
		

		
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
             
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
		
        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched; the
        /// byte-array overload only adds its buffer check in front.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }


        public int iItemID;
        /// <summary>
        /// Signed 8-bit field, read and written with readInt8 and writeInt8; the other five fields
        /// are int.
        /// </summary>
        public sbyte chIDType;
        public int iNum;
        public int iProb;
        public int iRank;
        public int iStar;


    }
}
