/*
 * Holds a table of up to 500 ResTank records plus a count, and moves it to and from TDR buffers.
 * pack writes the count and then the first iTotal records. unpack reads the count and then that
 * many records, enlarging astData if it is too short. load calls disableEndian on the source
 * buffer, then reads the count and a fixed 500 records whatever the count says. The byte-array
 * overloads wrap the array in a TDR buffer and delegate to the buffer overloads. construct is
 * meant to run after creation to reset the count and every record.
 */
namespace conf
{
	// define the class for ResTankTab
	public class ResTankTab: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{
		/// <summary>
		/// Count of meaningful entries in astData; pack, unpack and visualize reject values below 0
		/// or above 500, while load stores whatever it reads.
		/// </summary>
		public int iTotal;
		public ResTank[] astData;

		public ResTankTab() // constructor
		{
			// Every slot is filled here so that construct, pack, load and visualize can call
			// methods on astData[i] without meeting null.
			astData = new ResTank[500];
			for (int i = 0; i < 500; ++i)
			{
				astData[i] = new conf.ResTank();
			}
		}
		/// <summary>
		/// Both versions are 1, so the cutVer normalization in pack, unpack and load turns 0 or any
		/// larger value, such as 7, into 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		// please call this function to initial this struct after create object of this struct!!
		public tsf4g_tdr_csharp.TdrError.ErrorType construct() 
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			// Resets the count, then constructs all 500 records in order, stopping at the first
			// record that fails and returning its error.
			iTotal  = 0;
			for( int i=0;i<500; ++ i)
			{
				iRet = astData[i].construct();
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}

			return iRet;
		}



		// network pack 
		public tsf4g_tdr_csharp.TdrError.ErrorType pack( 
		ref byte[] buffer, int size, ref int usedSize, uint cutVer )			    
		{
			// A size smaller than the array is accepted and limits the writable region; a size
			// larger than the array, or a null or empty array, is rejected.
			if (null==buffer || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrWriteBuf theDestBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref theDestBuf,cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				//Update the buffer pointer
				buffer = theDestBuf.getBeginPtr();
				// usedSize and buffer are updated only on success, so after a failure the caller's
				// values are left as they were.
				usedSize = theDestBuf.getUsedSize();
			}			
			return iRet;
		}		
		// network pack 
        public tsf4g_tdr_csharp.TdrError.ErrorType pack( 
            ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer )			    
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			if (0==cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer) 
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			//Pack iTotal
			iRet = destBuf.writeInt32(iTotal); 
			if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			} 
			// check 'iTotal' whether < 0.
			if (0 > iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			// check 'iTotal' whether > max.
			if ( 500 < iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// check whether array 'astData' max < 'iTotal'.
			if (astData.Length < iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}
			//Pack astData
			for(int i=0; i< iTotal; ++i)
			{
				// Only the first iTotal records go out; for example, iTotal 3 writes the count
				// followed by records 0, 1 and 2.
				iRet = astData[i].pack(ref destBuf, cutVer); 
				if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				} 
			} 
			return iRet;
		}
		// network unpack
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(
			ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null==buffer || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf theSrcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref theSrcBuf,cutVer);	
			// Unlike pack, usedSize is set even when unpacking fails, reporting how many bytes
			// were consumed before the error.
			usedSize = theSrcBuf.getUsedSize();
			return iRet;
		}		
		// network unpack
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack( 
			ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (0==cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			//Unpack iTotal
			iRet = srcBuf.readInt32( ref iTotal); 
			if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			} 
			// check 'iTotal' whether < 0.
			if (0 > iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			// check 'iTotal' whether > max.
			if ( 500 < iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// check whether array 'astData' max < 'iTotal'.
			if (astData.Length < iTotal)
			{
				// A short array is replaced by exactly iTotal fresh records, so any earlier
				// contents are dropped.
				astData = new ResTank[iTotal];
				for (int i = 0; i < iTotal; ++i)
				{
					astData[i] = new conf.ResTank();
				}
			}
			//Unpack astData
			for(int i=0; i< iTotal; ++i)
			{
				// Slots at index iTotal and above are not touched and keep whatever they held
				// before.
				iRet = astData[i].unpack(ref srcBuf, cutVer); 
				if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				} 
			} 
			return iRet;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType load(
			ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null==buffer || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf theSrcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref theSrcBuf, cutVer);	
			usedSize = theSrcBuf.getUsedSize();
			return iRet;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType load( 
			ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (0==cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// No range check follows this read, so a negative or oversized count is kept as is
			// while the fixed 500 records are still read.
			iRet = srcBuf.readInt32( ref iTotal); 
			if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			} 
			// check whether array 'astData' <500.
			if (astData.Length < 500)
			{
				// Guarantees 500 slots, since the loop below always loads exactly 500 records.
				astData = new ResTank[500];
				for (int i = 0; i < 500; ++i)
				{
					astData[i] = new conf.ResTank();
				}
			}
			//Load astData
			for(int i=0; i< 500; ++i)
			{
				iRet = astData[i].load(ref srcBuf, cutVer); 
				if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				} 
			} 
			return iRet;
		}
		// Visualize 
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(
			ref string buffer, int indent, char separator)			
		{
			tsf4g_tdr_csharp.TdrVisualBuf theDestBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref theDestBuf,indent, separator);
			buffer = theDestBuf.getVisualBuf();
			return iRet;
		}		
		// Visualize 
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize( 
			ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			//Print Element 'iTotal'
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, 
					"[iTotal]", "{0:d}", iTotal);
         	// The count is printed before its range is checked, so a bad count still appears in
         	// the output before the error is returned.
         	if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
		        return iRet;
			} 
			// check 'iTotal' whether < 0.
			if (0 > iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			// check 'iTotal' whether > max.
			if ( 500 < iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			//Print Element 'astData' 
			
			for (int i=0;i<iTotal; ++i)
			{
				// Null slots are skipped without printing their index header.
				if (null==astData[i])
				{
					continue;
				}
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]",i,true);
				if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				// A negative indent is passed through unchanged, while a non-negative one grows by
				// one for each nested record.
				if (0 > indent)
				{
					iRet = astData[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astData[i].visualize(ref destBuf, indent+1, separator);
				}

				if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
	 				return iRet;
				}
			}
			return iRet;
		}
		
 		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(
		                   byte[] buffer, int size, ref uint sizeInfo)
		{
			if (null==buffer || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf theSrcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

			// Validates the array the same way as pack and unpack, then delegates to the buffer
			// overload.
			return getSizeInfo(theSrcBuf, ref sizeInfo);
		}		
 		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(
                           tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf, and leaves sizeInfo
			// unchanged.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	};
}
