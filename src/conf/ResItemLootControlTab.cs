/*
 * Holds a table of up to 200 ResItemLootControl entries plus a count, iTotal, and converts it to
 * and from a TDR buffer or readable text. pack and unpack use a variable-length layout: iTotal
 * followed by exactly iTotal entries, each handled by the entry's own pack or unpack. load instead
 * reads iTotal and then always 200 entries, whatever iTotal says, after calling disableEndian on
 * the buffer. The constructor fills astData with 200 entries so the loops can call into each slot
 * without creating it first.
 */
using tsf4g_tdr_csharp;

namespace conf
{
    public class ResItemLootControlTab : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public readonly static uint BASEVERSION = 1;
        public readonly static uint CURRVERSION = 1;

        public ResItemLootControlTab ()
        	{
        		// 200 is the fixed capacity used by the count checks and by load; changing it
        		// means changing every literal 200 in this class together.
        		astData = new ResItemLootControl[200];
    			for (int j=0; j<200; ++j)
    			{
    				astData[j] = new ResItemLootControl();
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
			
			if( 0 == cutVer || CURRVERSION < cutVer )
			{
				cutVer = CURRVERSION;
			}
			
			if( BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// The count is written before it is checked, so on the errors below it already sits in
			// destBuf.
			iRet = destBuf.writeInt32(iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			// iTotal must lie in 0..200 and fit in astData; for example iTotal 201 returns
			// TDR_ERR_REFER_SURPASS_COUNT, and 0 writes the count with no entries.
			if ( 0 > iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (200 < iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			if (astData.Length < iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}
			
			// Only the first iTotal entries are written; slots beyond it are left out of the
			// buffer.
			for( int i=0; i<iTotal; i++ )
			{
				
				iRet = astData[i].pack( ref destBuf, cutVer );
				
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

			iRet = srcBuf.readInt32(ref iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			if ( 0 > iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (200 < iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			

			// The array is replaced only when it is shorter than the incoming count, so with the
			// constructor's 200 slots in place this branch is skipped. Entries past iTotal keep
			// whatever they held before.
			if (astData.Length < iTotal)
			{
				astData = new ResItemLootControl[iTotal];

    			for (int j=0; j<iTotal; ++j)
    			{
    				astData[j] = new ResItemLootControl();
    			}
    			
			}
			
			for( int i=0; i<iTotal; i++ )
			{
				
				// Entries are unpacked into the existing objects in place, so the same objects are
				// reused across calls.
				iRet = astData[i].unpack(ref srcBuf, cutVer );
				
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

			iRet = srcBuf.readInt32(ref iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			
			
			// load does not check iTotal; it makes sure 200 slots exist and then loads every one
			// of them, so a table with iTotal 3 still consumes the count plus 200 entries.
			if (astData.Length < 200)
			{
				astData = new ResItemLootControl[200];

    			for (int j=0; j<200; ++j)
    			{
    				astData[j] = new ResItemLootControl();
    			}
    			
			}
			
			for( int i=0; i<200; i++ )
			{
				
				iRet = astData[i].load(ref srcBuf, cutVer );
				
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
            return iRet;
        }
        
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType	iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			
			iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator,
            "[iTotal]",
            "{0:d}",
            iTotal);
			
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet )
			{
			    return iRet;
			}
			if ( 0 > iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (200 < iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			
			// Each slot up to iTotal gets an index label and then its own dump; null slots are
			// skipped silently.
			for( int i=0; i<iTotal; i++ )
			{
				if( null == astData[i] )
				{
                    continue;
                }
                
				iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator,
				                            "[astData]",
				                            i,
				                            true);
                
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
                
				// A negative indent is passed through unchanged; otherwise nested entries are
				// indented one level deeper, e.g. 2 becomes 3.
				if( 0 > indent )
				{
					iRet = astData[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astData[i].visualize(ref destBuf, indent+1, separator);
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
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or setting sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }


        /// <summary>
        /// Number of valid entries in astData, written by pack as an int count ahead of them.
        /// </summary>
        public int iTotal;
        /// <summary>
        /// Entries 0 to iTotal-1 are the ones pack, unpack and visualize use; load fills all 200.
        /// </summary>
        public ResItemLootControl[] astData;


    }
}
