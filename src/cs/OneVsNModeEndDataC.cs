/*
 * Serializes a rank identifier and a counted list of up to 16 per-enemy rank records to and from
 * TDR buffers, and renders them as text. Byte-array overloads wrap the caller's array and delegate
 * to the buffer overloads, which handle dwRankID, then iEnemyCount, then the entries in that
 * order. pack and unpack move only the first iEnemyCount entries, while load reads all 16 slots.
 * Each entry handles its own bytes through its own pack, unpack, load and visualize, with the same
 * buffer and cut version.
 */
using tsf4g_tdr_csharp;

namespace cs{
public class OneVsNModeEndDataC : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
	/// <summary>
	/// Preallocates all 16 slots with fresh records, so pack can index up to the limit and load can
	/// fill every slot without allocating first.
	/// </summary>
	public OneVsNModeEndDataC ()
	{
		astEnemyDataList = new CSUserRankInfo[16];
		for (int i=0; i<16; ++i)
		{
			astEnemyDataList[i] = new CSUserRankInfo();
		}
	}
	public static readonly uint BASEVERSION = 1;
	/// <summary>
	/// No field in this record depends on a version, so the cut version is only normalized and
	/// passed on to each entry.
	/// </summary>
	public static readonly uint CURRVERSION = 77;

 public uint dwRankID;
 /// <summary>
 /// Number of valid entries at the front of astEnemyDataList; pack, unpack and visualize accept
 /// only 0 to 16.
 /// </summary>
 public int iEnemyCount;
 public CSUserRankInfo[] astEnemyDataList;




        /** construct all */
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
                // Does no work and reports success; the constructor has already allocated the
                // array.
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }




	public tsf4g_tdr_csharp.TdrError.ErrorType pack( 
								 ref byte[] buffer, 
								int size, ref int usedSize, uint cutVer) 
		{ 
			
			if (null == buffer || 0 == buffer.GetLength(0) || size>buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				 // buffer and usedSize are updated only on success.
				 buffer = srcBuf.getBeginPtr();
				usedSize = srcBuf.getUsedSize();
			}

			 
			return iRet; 
		}  



	public tsf4g_tdr_csharp.TdrError.ErrorType pack( 
								ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, 
								 uint cutVer) 
		{ 
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			// Normalizes the cut version, e.g. 0 or 90 becomes 77 and 40 stays 40, before it is
			// passed to each entry.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				 cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		ret = destBuf.writeUInt32( dwRankID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		ret = destBuf.writeInt32( iEnemyCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		// The count is written first and then checked: it must be 0 to 16, and an out-of-range
		// value returns an error before any entry is written.
		if (0 > iEnemyCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if (16 < iEnemyCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		if (astEnemyDataList.Length < iEnemyCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}

			
		// Only the first iEnemyCount entries are packed, e.g. a count of 5 writes slots 0 to 4 and
		// leaves the other 11 out.
		for (int i=0; i<iEnemyCount; ++i)
		{
		ret = astEnemyDataList[i].pack(ref destBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		}


			return ret;
		} 



	public tsf4g_tdr_csharp.TdrError.ErrorType unpack( ref byte[] buffer, 
					int size, ref int usedSize, uint cutVer) 
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
				 // usedSize is set even when unpack fails, so it shows how far reading got.
				 usedSize = srcBuf.getUsedSize();
				return iRet;
		} 




		public tsf4g_tdr_csharp.TdrError.ErrorType unpack( 
					ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
									uint cutVer) 
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				 cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readUInt32( ref dwRankID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		ret = srcBuf.readInt32( ref iEnemyCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		if (0 > iEnemyCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if (16 < iEnemyCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// The array is replaced only when it is too short, and then by exactly count fresh
		// records. Otherwise existing records are reused, and slots past the count keep their old
		// contents.
		if (astEnemyDataList.Length < iEnemyCount)
		{
			astEnemyDataList = new CSUserRankInfo[iEnemyCount];
			for (int i=0; i<iEnemyCount; ++i)
			{
				astEnemyDataList[i] = new CSUserRankInfo();
			}
		}

			
		for (int i=0; i<iEnemyCount; ++i)
		{
		ret = astEnemyDataList[i].unpack( ref srcBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		}
 


			return ret;
		} 


		public tsf4g_tdr_csharp.TdrError.ErrorType load( ref byte[] buffer, 
					int size, ref int usedSize, uint cutVer) 
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
				 usedSize = srcBuf.getUsedSize();
				return iRet;
		} 



		public tsf4g_tdr_csharp.TdrError.ErrorType load( 
					ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
									uint cutVer) 
		{
			// Changes the endian setting of the shared read buffer before any read; every nested
			// load below receives this buffer.
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				 cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readUInt32( ref dwRankID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		// The count read here is stored without a range check and does not limit the loop below.
		ret = srcBuf.readInt32( ref iEnemyCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		// load treats the list as a fixed block: all 16 slots are read whatever iEnemyCount says,
		// so the stream must hold every slot.
		if (astEnemyDataList.Length < 16)
		{
			astEnemyDataList = new CSUserRankInfo[16];
			for (int i=0; i<16; ++i)
			{
				astEnemyDataList[i] = new CSUserRankInfo();
			}
		}

			
		for (int i=0; i<16; ++i)
		{
		ret = astEnemyDataList[i].load( ref srcBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		}
 


			return ret;
		} 



		public tsf4g_tdr_csharp.TdrError.ErrorType visualize ( ref string buffer, 
								int indent, 
								char separator) 
	{
		tsf4g_tdr_csharp.TdrVisualBuf outBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref outBuf, indent, separator);
		// The string is returned even when an error stopped the output partway.
		buffer = outBuf.getVisualBuf();
		return iRet;
	}




		public tsf4g_tdr_csharp.TdrError.ErrorType visualize ( 
												ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, 
																int indent, 
																char separator) 
	{
		tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;


		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(
												ref destBuf, indent, separator, 
		                                     "[dwRankID]", "{0:d}", dwRankID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

			
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(
												ref destBuf, indent, separator, 
		                                     "[iEnemyCount]", "{0:d}", iEnemyCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		// The count is printed before this check, so an out-of-range value still shows in the text
		// before the error.
		if (0 > iEnemyCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if (16 < iEnemyCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
	
			
		for (int i=0; i<iEnemyCount; ++i)
		{
		// Null slots produce no output, which leaves gaps in the printed indices.
		if (null == astEnemyDataList[i])
		{
			continue;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, 
												separator, 
		                                     	"[astEnemyDataList]", i, true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}


		// Nested records are indented one level deeper unless indent is negative, in which case it
		// is passed on unchanged.
		if (0 > indent)
		{
			
		    ret = astEnemyDataList[i].visualize(ref destBuf, indent, separator);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
		}
		else
		{
			
		    ret = astEnemyDataList[i].visualize(ref destBuf, indent + 1, separator);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
		}
		}
				return ret;
	}






 		 
 		/** get the variable-length array's size information */
 		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, 
 			int size, ref uint sizeInfo)
     	{
 
			// Checks only the length and the size, then wraps the array and delegates.
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
 
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
 
			
 			return getSizeInfo(srcBuf, ref sizeInfo);
 		}




 		/** get the variable-length array's size information */
 		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
     	{
 			// Always reports that no size information is set, so the byte-array overload returns
 			// either this code or the invalid-buffer error.
 			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;

     	}


}
}
