/*
 * Holds a counted table of ResBossAIConf entries and converts it to and from TDR byte buffers and
 * a text dump. The byte-array overloads of pack, unpack and load check the caller's array, wrap it
 * in a TdrWriteBuf or TdrReadBuf, and hand off to the buffer overloads. Those overloads then call
 * the same method on each entry, passing the same buffer and the normalized cutVer. pack and
 * unpack handle iTotal followed by only the first iTotal entries, while load reads iTotal and then
 * every one of the MAX_BOSS_AI slots. unpack and load overwrite iTotal and may replace astData.
 */
using System.Runtime.InteropServices;
using tsf4g_tdr_csharp;

namespace conf{
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
    public class ResBossAIConfTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Fills every slot up front, so the entry loops can call into any astData[i] below
        /// MAX_BOSS_AI until unpack or load replaces the array.
        /// </summary>
        public ResBossAIConfTab()
        {
            astData = new ResBossAIConf[ResDefine.MAX_BOSS_AI];
            for(int i = 0;i < ResDefine.MAX_BOSS_AI; i++)
            {
                astData[i] = new ResBossAIConf();
            }
        }                       // 构造函数
     
        /// <summary>
        /// Both versions are 1, so the cutVer normalization always leaves cutVer at 1 and the
        /// BASEVERSION checks do not return TDR_ERR_CUTVER_TOO_SMALL while these values stay as
        /// they are.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
	
        /// <summary>
        /// Number of leading astData entries that pack, unpack and visualize treat as in use; those
        /// three reject values below 0 or above MAX_BOSS_AI.
        /// </summary>
        public int			iTotal;
		/// <summary>
		/// The attribute fixes the array at MAX_BOSS_AI elements for marshalling, though unpack may
		/// replace it with an array sized to iTotal.
		/// </summary>
		[ MarshalAs( UnmanagedType.ByValArray, SizeConst=ResDefine.MAX_BOSS_AI) ]
        public ResBossAIConf[]			astData;

		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
        
		// 序列化函数
        public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
            // Rejects a null or empty array, or a size larger than the array, before any buffer
            // object is built.
            if ( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
            TdrError.ErrorType ret = pack(ref destBuf,cutVer);

			if (ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
                // The caller's array and usedSize are updated only on success; on failure both
                // keep their previous values.
                buffer = destBuf.getBeginPtr();	
				usedSize = destBuf.getUsedSize();
			}

			return ret;
		}

        public TdrError.ErrorType pack( ref TdrWriteBuf destBuf,uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;	
            // A cutVer of 0 or above CURRVERSION means the current version; for example, cutVer 7
            // becomes 1.
            if ( cutVer == 0 || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            if ( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The count is written first, so a reader learns how many entries follow; the range
            // checks below run after this write.
            ret = destBuf.writeInt32(iTotal );

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            if  (0 > iTotal  )
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if (ResDefine.MAX_BOSS_AI < iTotal  )
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Stops before indexing when the array is shorter than the count, for example iTotal 3
            // with a 2-element array.
            if (astData.Length < iTotal )
            {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            // Entries at index iTotal and above are not written; with iTotal 3 the output is the
            // count followed by three packed entries.
            for (int iastData = 0;iastData < iTotal;iastData++)
            {
                ret = astData[iastData].pack(ref destBuf, cutVer);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
	

			return ret;
		}

		// 反序列化函数
        public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
            if ( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType ret = unpack(ref srcBuf,cutVer);
			// usedSize is set even when unpack fails.
			usedSize = srcBuf.getUsedSize();

			return ret;
		}

        public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf,uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;	
            if ( cutVer == 0 || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            if ( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = srcBuf.readInt32( ref iTotal );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }


            // Same range rules as pack, checked before any entry is read so that a bad count stops
            // decoding.
            if  (0 > iTotal  )
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if (ResDefine.MAX_BOSS_AI < iTotal  )
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // The constructor allocates MAX_BOSS_AI slots and iTotal is at most that here, so this
            // runs only after astData has been replaced by a shorter array. For example, length 2
            // with iTotal 4 gives a new 4-element array and drops the old entries.
            if (astData.Length < iTotal )
            {
                astData = new ResBossAIConf[iTotal];
                for(int i=0; i<iTotal;++i)
                {
                    astData[i] = new ResBossAIConf();
                }
            }
            for (int iastData = 0;iastData < iTotal;iastData++)
            {
                ret = astData[iastData].unpack(ref srcBuf, cutVer);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
	

			return ret;
		}

        public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
             if ( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType ret = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return ret;
		}

        public TdrError.ErrorType load( ref TdrReadBuf srcBuf,uint cutVer)
		{
			// Set before any read; the entry loads below share srcBuf, so the setting covers them
			// too.
			srcBuf.disableEndian();
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;	
            if ( cutVer == 0 || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            if ( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Unlike unpack, load does not range-check iTotal; it is stored as read.
            ret = srcBuf.readInt32( ref iTotal );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }


			// load needs all MAX_BOSS_AI slots, so an array left shorter by unpack is replaced
			// with a full one of fresh entries.
			if (astData.Length < ResDefine.MAX_BOSS_AI )
            {
                astData = new ResBossAIConf[ResDefine.MAX_BOSS_AI];
                for(int i=0; i<ResDefine.MAX_BOSS_AI;++i)
                {
                    astData[i] = new ResBossAIConf();
                }
            }
			// Every slot is loaded regardless of iTotal, so the input must hold MAX_BOSS_AI
			// entries after the count; reading stops at the first entry that fails.
			for(int iastData = 0;iastData < ResDefine.MAX_BOSS_AI ;iastData++)
			{
				ret = astData[iastData].load(ref srcBuf, cutVer);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
	

			return ret;
		}

		public TdrError.ErrorType visualize( ref string buffer, int indent, char separator)
		{
			// A fresh text buffer is used, and its contents are handed back even when visualize
			// fails, so a partial dump may be returned.
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();

			return ret;
		}

        // 可视化函数
        public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf ,int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		  // The count is printed before it is range-checked, so an out-of-range iTotal still
		  // appears in the output before the error is returned.
		  ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,
                     "[iTotal]", "{0:d}", iTotal);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (ResDefine.MAX_BOSS_AI < iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            for(int iastData = 0;iastData < iTotal;iastData++)
			{
			    
                // Null slots within the first iTotal are skipped without printing a label.
                if (astData[iastData] == null)
                {
                    continue;
                }

				   ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", iastData, true);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}


				// A negative indent is passed through unchanged; any other indent grows by one for
				// the nested entry.
				if (indent < 0)
				{
					ret = astData[iastData].visualize(ref destBuf, indent, separator);
				}
				else
				{
					ret = astData[iastData].visualize(ref destBuf, indent + 1, separator);
				}

				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
	

			return ret;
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

        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input and leaves sizeInfo unchanged.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}  
    }
}
