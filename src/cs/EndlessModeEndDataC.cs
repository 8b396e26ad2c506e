/*
 * Serializes a record of revive entries, used items and a boss-kill count to and from TDR buffers,
 * and renders it as text. Byte-array overloads wrap the caller's array in a TdrWriteBuf or
 * TdrReadBuf and delegate to the buffer overloads. Those overloads handle the fields in a fixed
 * order: revive count, revive entries, item count, item entries, then the kill count when the cut
 * version reaches 74. pack and unpack move only the counted entries, while load reads every slot
 * of both arrays. Each nested entry handles its own bytes through its own pack, unpack, load and
 * visualize, and gets the same buffer and cut version.
 */
using tsf4g_tdr_csharp;

namespace cs{
public class EndlessModeEndDataC : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
	/// <summary>
	/// Fills both arrays to full capacity with fresh element objects, so pack can index any slot up
	/// to the limit of 3 or 10 and load can read into every slot without allocating first.
	/// </summary>
	public EndlessModeEndDataC ()
	{
		astReviveList = new CSBattleReviveC[3];
		for (int i=0; i<3; ++i)
		{
			astReviveList[i] = new CSBattleReviveC();
		}
		astItemUsedList = new CSItemID[10];
		for (int i=0; i<10; ++i)
		{
			astItemUsedList[i] = new CSItemID();
		}
	}
	public static readonly uint BASEVERSION = 1;
	/// <summary>
	/// A cut version of 0, or one above this value, is replaced by this value before any field is
	/// written or read.
	/// </summary>
	public static readonly uint CURRVERSION = 74;

 /// <summary>
 /// Number of valid entries at the front of astReviveList; pack, unpack and visualize accept only 0
 /// to 3.
 /// </summary>
 public int iReviveInFightCount;
 public CSBattleReviveC[] astReviveList; /**<summary>astReviveList是可变数组，最多3个，符合变长数组定义规则</summary> */
 /// <summary>
 /// Number of valid entries at the front of astItemUsedList; pack, unpack and visualize accept only
 /// 0 to 10.
 /// </summary>
 public int iItemUsedInFightCount;
 public CSItemID[] astItemUsedList; /**<summary>astItemUsedList是可变数组，最多10个，符合变长数组定义规则</summary> */
 public int iKillBossCount; /**<summary>击杀BOSS个数</summary> */

 /// <summary>
 /// Lowest cut version whose layout carries iKillBossCount; with a cut version from 1 to 73 the
 /// field is neither written nor read.
 /// </summary>
 public readonly static uint   VERSION_iKillBossCount = 74;




        /** construct all */
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
                // Does no work and reports success; the constructor has already allocated both
                // arrays.
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }




	public tsf4g_tdr_csharp.TdrError.ErrorType pack( 
								 ref byte[] buffer, 
								int size, ref int usedSize, uint cutVer) 
		{ 
			
			// Rejects a null or empty array, or a size larger than the array, before anything is
			// written.
			if (null == buffer || 0 == buffer.GetLength(0) || size>buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				 // buffer and usedSize change only on success, so on any error the caller's values
				 // stay as they were.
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
			
			// Normalizes the cut version, e.g. 0 becomes 74, 100 becomes 74 and 60 stays 60; the
			// result decides below whether the kill count is written.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				 cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}


		ret = destBuf.writeInt32( iReviveInFightCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		// The count is checked after it is written: it must be 0 to 3, and an out-of-range value
		// returns an error before any entry is written.
		if (0 > iReviveInFightCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if (3 < iReviveInFightCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// The loop below indexes up to the count, so an array that is shorter than the count is
		// refused here instead.
		if (astReviveList.Length < iReviveInFightCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}

			
		// Only the first iReviveInFightCount entries go into the stream, e.g. a count of 2 writes
		// slots 0 and 1 and leaves slot 2 out.
		for (int i=0; i<iReviveInFightCount; ++i)
		{
		ret = astReviveList[i].pack(ref destBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		}


		ret = destBuf.writeInt32( iItemUsedInFightCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		if (0 > iItemUsedInFightCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if (10 < iItemUsedInFightCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		if (astItemUsedList.Length < iItemUsedInFightCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}

			
		for (int i=0; i<iItemUsedInFightCount; ++i)
		{
		ret = astItemUsedList[i].pack(ref destBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		}

			
		// Example: a cutVer of 74 (or 0) writes the kill count after the last item entry, while a
		// cutVer of 73 ends the record at the last item entry.
		if (VERSION_iKillBossCount <= cutVer)
		{
		ret = destBuf.writeInt32( iKillBossCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		}


			// ret is TDR_NO_ERROR here, because every failing step has already returned.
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
				 // usedSize is set whether or not unpack succeeded, so after a failure it shows
				 // how far reading got.
				 usedSize = srcBuf.getUsedSize();
				return iRet;
		} 




		public tsf4g_tdr_csharp.TdrError.ErrorType unpack( 
					ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
									uint cutVer) 
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			// Same normalization as pack, so both sides agree on whether the kill count is present
			// when given the same cut version.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				 cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readInt32( ref iReviveInFightCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		if (0 > iReviveInFightCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if (3 < iReviveInFightCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// The array is replaced only when it is too short, and then by exactly count fresh
		// elements. Otherwise existing elements are reused, and slots past the count keep their
		// old contents: with length 3 and count 2, slots 0 and 1 are overwritten and slot 2 is
		// untouched.
		if (astReviveList.Length < iReviveInFightCount)
		{
			astReviveList = new CSBattleReviveC[iReviveInFightCount];
			for (int i=0; i<iReviveInFightCount; ++i)
			{
				astReviveList[i] = new CSBattleReviveC();
			}
		}

			
		for (int i=0; i<iReviveInFightCount; ++i)
		{
		ret = astReviveList[i].unpack( ref srcBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		}

		ret = srcBuf.readInt32( ref iItemUsedInFightCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		if (0 > iItemUsedInFightCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if (10 < iItemUsedInFightCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		if (astItemUsedList.Length < iItemUsedInFightCount)
		{
			astItemUsedList = new CSItemID[iItemUsedInFightCount];
			for (int i=0; i<iItemUsedInFightCount; ++i)
			{
				astItemUsedList[i] = new CSItemID();
			}
		}

			
		for (int i=0; i<iItemUsedInFightCount; ++i)
		{
		ret = astItemUsedList[i].unpack( ref srcBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		}

			
		if (VERSION_iKillBossCount <= cutVer)
		{
		ret = srcBuf.readInt32( ref iKillBossCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		}
		else
		{
			// A cut version below 74 carries no kill count, so the field is reset to 0 rather than
			// kept from earlier data.
			iKillBossCount= 0;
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
			// Changes the endian setting of the shared read buffer before any read; the nested
			// load calls below receive this same buffer.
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

		// Unlike unpack, load does not range-check the count it reads, and the count does not
		// limit the loop below; it is just stored.
		ret = srcBuf.readInt32( ref iReviveInFightCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		// load treats both arrays as fixed blocks. All 3 revive slots and all 10 item slots are
		// read in order whatever the counts say, so the stream must hold every slot.
		if (astReviveList.Length < 3)
		{
			astReviveList = new CSBattleReviveC[3];
			for (int i=0; i<3; ++i)
			{
				astReviveList[i] = new CSBattleReviveC();
			}
		}

			
		for (int i=0; i<3; ++i)
		{
		ret = astReviveList[i].load( ref srcBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		}

		ret = srcBuf.readInt32( ref iItemUsedInFightCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}


		if (astItemUsedList.Length < 10)
		{
			astItemUsedList = new CSItemID[10];
			for (int i=0; i<10; ++i)
			{
				astItemUsedList[i] = new CSItemID();
			}
		}

			
		for (int i=0; i<10; ++i)
		{
		ret = astItemUsedList[i].load( ref srcBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		}

			
		if (VERSION_iKillBossCount <= cutVer)
		{
		ret = srcBuf.readInt32( ref iKillBossCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}
		}
		else
		{
			iKillBossCount= 0;
		}
 


			return ret;
		} 



		public tsf4g_tdr_csharp.TdrError.ErrorType visualize ( ref string buffer, 
								int indent, 
								char separator) 
	{
		// Builds the text in a fresh TdrVisualBuf and returns it through buffer even when an error
		// stopped the output partway.
		tsf4g_tdr_csharp.TdrVisualBuf outBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref outBuf, indent, separator);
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
		                                     "[iReviveInFightCount]", "{0:d}", iReviveInFightCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		// The count is printed before it is range-checked, so an out-of-range value still shows in
		// the text and then ends the output with an error.
		if (0 > iReviveInFightCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if (3 < iReviveInFightCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
	
			
		for (int i=0; i<iReviveInFightCount; ++i)
		{
		// Null slots are skipped without output, which leaves gaps in the printed indices.
		if (null == astReviveList[i])
		{
			continue;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, 
												separator, 
		                                     	"[astReviveList]", i, true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}


		// Nested entries are indented one level deeper, e.g. indent 0 gives children indent 1,
		// while a negative indent is passed on unchanged.
		if (0 > indent)
		{
			
		    ret = astReviveList[i].visualize(ref destBuf, indent, separator);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
		}
		else
		{
			
		    ret = astReviveList[i].visualize(ref destBuf, indent + 1, separator);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
		}
		}

		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(
												ref destBuf, indent, separator, 
		                                     "[iItemUsedInFightCount]", "{0:d}", iItemUsedInFightCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
		}

		if (0 > iItemUsedInFightCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if (10 < iItemUsedInFightCount)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
	
			
		for (int i=0; i<iItemUsedInFightCount; ++i)
		{
		if (null == astItemUsedList[i])
		{
			continue;
		}
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, 
												separator, 
		                                     	"[astItemUsedList]", i, true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}


		if (0 > indent)
		{
			
		    ret = astItemUsedList[i].visualize(ref destBuf, indent, separator);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
		}
		else
		{
			
		    ret = astItemUsedList[i].visualize(ref destBuf, indent + 1, separator);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				return ret;
			}
		}
		}

			
		// The kill count is printed in every case, because visualize takes no cut version.
		ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(
												ref destBuf, indent, separator, 
		                                     "[iKillBossCount]", "{0:d}", iKillBossCount);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
			return ret;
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
