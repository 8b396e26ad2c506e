/*
 * Holds one item pool, made of an ID, a byte-sized drop-number type and a fixed block of 30
 * ResItemDrop entries. It converts the pool to and from a TDR buffer or readable text. pack,
 * unpack and load each write or read iID, then bDropNumType, then all 30 entries in index order,
 * with each entry handling its own fields. There is no count field, so all 30 slots are on the
 * wire even when unused. load reads the same layout as unpack but calls disableEndian first, and
 * each entry's load calls it again on the same buffer.
 */
using tsf4g_tdr_csharp;

namespace conf
{
    public class ResItemPool : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public readonly static uint BASEVERSION = 1;
        public readonly static uint CURRVERSION = 1;

        public ResItemPool ()
        	{
        		// The constructor creates all 30 entries because pack, unpack and load index slots
        		// 0 to 29 and call into them without a null check.
        		astItemDropArray = new ResItemDrop[30];
    			for (int j=0; j<30; ++j)
    			{
    				astItemDropArray[j] = new ResItemDrop();
    			}
        	}

        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

		
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			//判断参数的有效性
			if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

            // usedSize is updated only when the whole pool packs without error.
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
			
			// cutVer 0, or anything above 1, is clamped to 1, and that clamped value is passed
			// down to each ResItemDrop.
			if( 0 == cutVer || CURRVERSION < cutVer )
			{
				cutVer = CURRVERSION;
			}
			
			if( BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = destBuf.writeInt32(iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			// bDropNumType is unsigned 8-bit, unlike the signed chIDType inside each ResItemDrop.
			iRet = destBuf.writeUInt8(bDropNumType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			// Exactly 30 entries are written, so an unused slot still adds a full ResItemDrop
			// record.
			for( int i=0; i<30; i++ )
			{
				iRet = astItemDropArray[i].pack( ref destBuf, cutVer );
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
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
            // usedSize comes from srcBuf even if unpacking failed part way through the entries.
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

			iRet = srcBuf.readInt32(ref iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = srcBuf.readUInt8(ref bDropNumType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}

			// Entries are filled in place; if entry i fails, the entries after it keep their
			// earlier values.
			for( int i=0; i<30; i++ )
			{
				
				iRet = astItemDropArray[i].unpack(ref srcBuf, cutVer );
				
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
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
		    // load differs from unpack only by this call; the layout read below is the same.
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

			iRet = srcBuf.readInt32(ref iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			iRet = srcBuf.readUInt8(ref bDropNumType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			
			
			for( int i=0; i<30; i++ )
			{
				
				iRet = astItemDropArray[i].load(ref srcBuf, cutVer );
				
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
				{
					return iRet;
				}
			}

			return iRet;
		}
		
		
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            // buffer receives the text even when visualize returns an error, holding only what was
            // printed.
            return iRet;
        }
        
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType	iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator,
            "[iID]",
            "{0:d}",
            iID);
			
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			
			// The drop-number type prints as two hex digits with a 0x prefix, for example 5 as
			// 0x05.
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator,
            "[bDropNumType]",
            "0x{0:x2}",
            bDropNumType);
			
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			
			
			
			// All 30 slots are listed, each preceded by an index label; a null slot is skipped.
			for( int i=0; i<30; i++ )
			{
				if( null == astItemDropArray[i] )
				{
                    continue;
                }
                
				iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator,
				                            "[astItemDropArray]",
				                            i,
				                            true);
                
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
                
				// A negative indent stays as is; otherwise each entry dumps one level deeper than
				// the pool's own fields.
				if( 0 > indent )
				{
					iRet = astItemDropArray[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astItemDropArray[i].visualize(ref destBuf, indent+1, separator);
				}
				
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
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
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO; sizeInfo is never written.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }


        public int iID;
        public byte bDropNumType;
        /// <summary>
        /// Must keep at least 30 slots, since pack, unpack and load index 0 to 29 with no length
        /// check.
        /// </summary>
        public ResItemDrop[] astItemDropArray;


    }
}
