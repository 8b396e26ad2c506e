/*
 * Converts a zone record between objects, a binary stream and readable text. The record is a
 * 32-bit zone id followed by three lists: activity items (up to 1000), notices (up to 200) and
 * goods (up to 1024). Each list is preceded by a 16-bit count. pack and unpack move only the
 * counted elements, and the notice and goods parts are included only when the cut version reaches
 * their version constant. load instead reads every slot of the fixed-capacity arrays whatever the
 * counts say, while visualize prints the counted elements as indented text. Every byte[] overload
 * wraps the array in a TDR buffer and delegates to the buffer overload, and each element's own
 * pack, unpack, load or visualize is called with the same cut version.
 */
namespace cs
{
	using System;
	
	using tsf4g_tdr_csharp;

	public class DBZoneData : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// BASEVERSION and CURRVERSION bound the cut version every entry point accepts: 0 or any
		/// value above CURRVERSION is clamped to CURRVERSION, for example 0 or 100 becomes 64.
		/// </summary>
		public static readonly uint BASEVERSION	=	1;
		public static readonly uint CURRVERSION	=	64;

		/// <summary>
		/// The notice count and notice list are written and read only when the cut version is at
		/// least 63; with cut version 62 neither appears in the stream.
		/// </summary>
		public static readonly uint VERSION_wNoticeNum	=	63;
		public static readonly uint VERSION_astNoticeList	=	63;

		/// <summary>
		/// The goods count and goods list need cut version 64, so a stream cut at 63 carries
		/// notices but no goods.
		/// </summary>
		public static readonly uint VERSION_wGoodsNum	=	64;
		public static readonly uint VERSION_astGoodsList	=	64;

		public UInt32 dwZoneID;
		/// <summary>
		/// wActNum says how many leading entries of astActList are in use; pack, unpack and
		/// visualize all reject counts above 1000.
		/// </summary>
		public UInt16 wActNum;
		public DBActItem[] astActList;

		public UInt16 wNoticeNum;
		public DBCycleTip[] astNoticeList;

		public UInt16 wGoodsNum;
		public DBGoodsItem[] astGoodsList;
			/// <summary>
			/// Every slot is filled with a fresh element so that the element calls in pack, load
			/// and visualize never meet an empty slot at any index below capacity.
			/// </summary>
			public DBZoneData()
		{
			astActList = new DBActItem[1000];
			for(Int32 i = 0; i < 1000; ++i)			
			{
				astActList[i] = new DBActItem();
			}
			astNoticeList = new DBCycleTip[200];
			for(Int32 i = 0; i < 200; ++i)			
			{
				astNoticeList[i] = new DBCycleTip();
			}
			astGoodsList = new DBGoodsItem[1024];
			for(Int32 i = 0; i < 1024; ++i)			
			{
				astGoodsList[i] = new DBGoodsItem();
			}
		}


		/// <summary>
		/// Nothing to initialise beyond the constructor, so this always reports success.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}


		public TdrError.ErrorType pack(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
		{
			// Fails before touching anything if the array is null, empty, or shorter than the
			// requested size.
			if (  null == buffer  || 0 == buffer.GetLength(0) ||  size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf,cutVer);
			// buffer and usedSize are updated only on success; on any error the caller's values
			// are left as they were.
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize =  destBuf.getUsedSize();
			}
			
			return iRet;
		}


		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Clamping happens before the lower-bound test, so a cut version of 0 means the newest
			// layout rather than an error.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = destBuf.writeUInt32(dwZoneID);
			if (iRet!= TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// The count is written before it is range-checked, so a count error leaves those two
			// bytes already in the buffer.
			iRet = destBuf.writeUInt16(this.wActNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			if (1000 < this.wActNum)			
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Because the array fields are public, a caller can swap in a shorter array; a count
			// larger than the array is reported instead of indexing past its end.
			if (astActList.Length < this.wActNum)
			{
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}
			for (Int32 i = 0; i < this.wActNum; ++i )
			{
				iRet = astActList[i].pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			if (VERSION_wNoticeNum <= cutVer)
			{
				iRet = destBuf.writeUInt16(this.wNoticeNum);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			// Elements are packed with the same cutVer, so nested records drop their own newer
			// fields consistently with this one.
			if (VERSION_astNoticeList <= cutVer)
			{
				if (200 < this.wNoticeNum)
				{
					return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				}

				if (astNoticeList.Length < this.wNoticeNum)
				{
					return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
				}
				for (Int32 i = 0; i < this.wNoticeNum; ++i)
				{
					iRet = astNoticeList[i].pack(ref destBuf, cutVer);
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					{
						return iRet;
					}
				}
			}
			if (VERSION_wGoodsNum <= cutVer)
			{
				iRet = destBuf.writeUInt16(this.wGoodsNum);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			if (VERSION_astGoodsList <= cutVer)
			{
				if (1024 < this.wGoodsNum)
				{
					return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				}

				if (astGoodsList.Length < this.wGoodsNum)
				{
					return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
				}
				for (Int32 i = 0; i < this.wGoodsNum; ++i)
				{
					iRet = astGoodsList[i].pack(ref destBuf, cutVer);
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					{
						return iRet;
					}
				}
			}

			return iRet;
		}


		public TdrError.ErrorType unpack(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
		{
			if (  null == buffer  || 0 == buffer.GetLength(0) ||  size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			// Unlike pack, usedSize is set even when unpacking fails, telling the caller how far
			// reading got.
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readUInt32(ref dwZoneID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt16(ref this.wActNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			if (1000 < this.wActNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// The array is only ever grown, to exactly the count; an existing larger array is
			// reused, and slots past the count keep whatever they held before.
			if (astActList.Length < this.wActNum)
			{
				astActList = new DBActItem[(Int32)this.wActNum];
				for (Int32 i = 0; i < this.wActNum; ++i)
				{				
					astActList[i] = new DBActItem();
				}
			}
			for (Int32 i = 0; i < this.wActNum; ++i )
			{
				iRet = astActList[i].unpack(ref srcBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			if (VERSION_wNoticeNum <= cutVer)
			{
				iRet = srcBuf.readUInt16(ref this.wNoticeNum);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			else
			{
				// For streams older than version 63 the count is forced to 0, so the later
				// per-element loop for notices does no work.
				this.wNoticeNum = 0;
			}
			if (VERSION_astNoticeList <= cutVer)
			{
				if (200 < this.wNoticeNum)
				{
					return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				}

				if (astNoticeList.Length < this.wNoticeNum)
				{
					astNoticeList = new DBCycleTip[(Int32)this.wNoticeNum];
					for (Int32 i = 0; i < this.wNoticeNum; ++i)
					{				
						astNoticeList[i] = new DBCycleTip();
					}
				}
				for (Int32 i = 0; i < this.wNoticeNum; ++i)
				{
					iRet = astNoticeList[i].unpack(ref srcBuf, cutVer);
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					{
						return iRet;
					}
				}
			}
			else
			{
				// The bound check repeats here because wNoticeNum may have come from the stream
				// even on this path; with a count of 0 both checks pass trivially.
				if (200 < this.wNoticeNum)
				{
					return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				}

				for (Int32 i = 0; i < this.wNoticeNum; ++i)
				{
					iRet = astNoticeList[i].construct();
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					{
						return iRet;
					}
				}
			}
			if (VERSION_wGoodsNum <= cutVer)
			{
				iRet = srcBuf.readUInt16(ref this.wGoodsNum);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			else
			{
				this.wGoodsNum = 0;
			}
			if (VERSION_astGoodsList <= cutVer)
			{
				if (1024 < this.wGoodsNum)
				{
					return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				}

				if (astGoodsList.Length < this.wGoodsNum)
				{
					astGoodsList = new DBGoodsItem[(Int32)this.wGoodsNum];
					for (Int32 i = 0; i < this.wGoodsNum; ++i)
					{				
						astGoodsList[i] = new DBGoodsItem();
					}
				}
				for (Int32 i = 0; i < this.wGoodsNum; ++i)
				{
					iRet = astGoodsList[i].unpack(ref srcBuf, cutVer);
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					{
						return iRet;
					}
				}
			}
			else
			{
				if (1024 < this.wGoodsNum)
				{
					return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				}

				for (Int32 i = 0; i < this.wGoodsNum; ++i)
				{
					iRet = astGoodsList[i].construct();
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					{
						return iRet;
					}
				}
			}

			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
		{
			if (  null == buffer  || 0 == buffer.GetLength(0) ||  size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}


		public TdrError.ErrorType load(ref TdrReadBuf srcBuf,UInt32 cutVer)
		{
			// Byte-order conversion is turned off on the caller's buffer before any field is read
			// and is not turned back on afterwards.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readUInt32(ref dwZoneID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt16(ref this.wActNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// load treats the stream as a fixed layout: all 1000 activity slots are read whatever
			// wActNum holds, so the array is regrown to full capacity if it is shorter.
			if (astActList.Length < 1000)
			{
				astActList = new DBActItem[1000];
				for (Int32 i = 0; i < 1000; ++i)
				{
					astActList[i] = new DBActItem();
				}
			}
			for (Int32 i = 0; i < 1000; ++i )
			{
				iRet = astActList[i].load(ref srcBuf,cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			if (VERSION_wNoticeNum <= cutVer)
			{
				iRet = srcBuf.readUInt16(ref this.wNoticeNum);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			else
			{
				this.wNoticeNum = 0;
			}
			if (VERSION_astNoticeList <= cutVer)
			{
				// As with activities, all 200 notice slots are read from the stream, not just
				// wNoticeNum of them.
				if (astNoticeList.Length < 200)
				{
					astNoticeList = new DBCycleTip[200];
					for (Int32 i = 0; i < 200; ++i)
					{
						astNoticeList[i] = new DBCycleTip();
					}
				}
				for (Int32 i = 0; i < 200; ++i)
				{
					iRet = astNoticeList[i].load(ref srcBuf,cutVer);
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					{
						return iRet;
					}
				}
			}
			else
			{
				// When the stream predates notices, all 200 slots are passed through construct
				// instead of being read.
				for (Int32 i = 0; i < 200; ++i)
				{
					iRet = astNoticeList[i].construct();
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					{
						return iRet;
					}
				}
			}
			if (VERSION_wGoodsNum <= cutVer)
			{
				iRet = srcBuf.readUInt16(ref this.wGoodsNum);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			else
			{
				this.wGoodsNum = 0;
			}
			if (VERSION_astGoodsList <= cutVer)
			{
				// All 1024 goods slots are consumed, so a stream for this method must hold every
				// slot even if wGoodsNum is small.
				if (astGoodsList.Length < 1024)
				{
					astGoodsList = new DBGoodsItem[1024];
					for (Int32 i = 0; i < 1024; ++i)
					{
						astGoodsList[i] = new DBGoodsItem();
					}
				}
				for (Int32 i = 0; i < 1024; ++i)
				{
					iRet = astGoodsList[i].load(ref srcBuf,cutVer);
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					{
						return iRet;
					}
				}
			}
			else
			{
				for (Int32 i = 0; i < 1024; ++i)
				{
					iRet = astGoodsList[i].construct();
					if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
					{
						return iRet;
					}
				}
			}

			return iRet;
		}



		public TdrError.ErrorType visualize(ref string buffer, Int32 indent, char separator)
		{
			// Text builds up in a fresh visual buffer, and the string is handed back even when an
			// error stopped printing part way.
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}


		public TdrError.ErrorType	visualize(ref TdrVisualBuf destBuf, Int32 indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwZoneID]", "{0:d}", dwZoneID); 
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)			
			{
				return iRet;
			}
		
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wActNum]", "{0:d}", wActNum); 
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)			
			{
				return iRet;
			}
		
			// The count is printed before being validated, so an oversized count appears in the
			// output just ahead of the error.
			if (1000 < this.wActNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (Int32 i = 0; i < wActNum; ++i )
			{
				// Empty slots are skipped silently, so the printed indices can have gaps.
				if (null == astActList[i])
				{
					continue;
				}

				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astActList]", i, true);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)			
				{
					return iRet;
				}
				// A negative indent is passed to children unchanged, while a non-negative one
				// nests them one level deeper, for example indent 2 prints elements at indent 3.
				if ( 0 > indent)
				{
					iRet = astActList[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astActList[i].visualize(ref destBuf, indent + 1, separator);
				}
				

				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)			
				{
					return iRet;
				}
			}
		
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wNoticeNum]", "{0:d}", wNoticeNum); 
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)			
			{
				return iRet;
			}
		
			// Uses the same bounds as pack but does not compare the count with the array length.
			if (200 < this.wNoticeNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (Int32 i = 0; i < wNoticeNum; ++i )
			{
				if (null == astNoticeList[i])
				{
					continue;
				}

				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astNoticeList]", i, true);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)			
				{
					return iRet;
				}
				if ( 0 > indent)
				{
					iRet = astNoticeList[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astNoticeList[i].visualize(ref destBuf, indent + 1, separator);
				}
				

				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)			
				{
					return iRet;
				}
			}
		
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wGoodsNum]", "{0:d}", wGoodsNum); 
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)			
			{
				return iRet;
			}
		
			// Goods are printed whatever the cut version; visualize has no version gating.
			if (1024 < this.wGoodsNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (Int32 i = 0; i < wGoodsNum; ++i )
			{
				if (null == astGoodsList[i])
				{
					continue;
				}

				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astGoodsList]", i, true);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)			
				{
					return iRet;
				}
				if ( 0 > indent)
				{
					iRet = astGoodsList[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astGoodsList[i].visualize(ref destBuf, indent + 1, separator);
				}
				

				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)			
				{
					return iRet;
				}
			}

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, Int32 size, ref uint sizeInfo)
		{
			// The buffer is wrapped in a read buffer only to delegate; no reading happens.
			if (  0 == buffer.GetLength(0) ||  size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}


		/// <summary>
		/// No size field is defined for this record, so this always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	};

}
