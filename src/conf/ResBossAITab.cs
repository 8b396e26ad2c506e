/*
 * Holds the boss AI table as a count, iTotal, and an array of ResBossAI records preallocated to
 * 4096 entries. pack and unpack treat it as a variable-length list: iTotal must lie in 0..4096,
 * and only the first iTotal records are processed. load instead reads the count and then always
 * reads all 4096 records, so its input must be a full-size table. visualize prints the count and
 * the first iTotal records, each record delegating to ResBossAI.
 */
using System.Xml.Serialization;

namespace conf 
{
	public class ResBossAITab: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
		{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

			/// <summary>
		/// 总个数
		/// </summary>
		public int	iTotal;
		/// <summary>
		/// astData[0, aiMAX_ResBossAI].
		/// </summary>
        public ResBossAI[] astData;

	/// <summary>
	/// Allocates all 4096 records up front. Each ResBossAI allocates two conditions and five
	/// actions, so one table constructs at least 4096 × (1 + 2 + 5) = 32768 objects besides the
	/// arrays.
	/// </summary>
	public ResBossAITab()
		{
		astData = new ResBossAI[4096];
		for (int i=0; i<4096; ++i)
			{
			astData[i] = new ResBossAI();
			}
	    }


		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// Same wrapper contract as ResBossAI.pack: buffer and usedSize are reassigned only on
		/// success.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
				{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
            {
        			cutVer = CURRVERSION;
            }

        if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = destBuf.writeInt32(iTotal);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
	        }
			// Range checks on iTotal. A negative value gives TDR_ERR_MINUS_REFER_VALUE, a value
			// above 4096 gives TDR_ERR_REFER_SURPASS_COUNT, and a value larger than astData holds
			// gives TDR_ERR_VAR_ARRAY_CONFLICT.
			if (0 > iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	        }
			if (4096 < iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			if (astData.Length < iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}
			// Only the first iTotal records are packed; with iTotal 3, entries 0 to 2 are written
			// and entries 3 to 4095 are skipped.
			for (int i1=0; i1<iTotal; ++i1)
			{
			iRet = astData[i1].pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
				}
			}

		return iRet;
		}

		/// <summary>
		/// usedSize is assigned even when unpacking fails.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
		if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
				{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
                    usedSize = srcBuf.getUsedSize();

		return iRet;
		}

	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
            {
        			cutVer = CURRVERSION;
            }

        if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref iTotal);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
        }
			if (0 > iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	        }
	        if (4096 < iTotal)
	        {
		        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
			// The array grows only when it is shorter than the incoming count. With the
			// constructor's 4096 slots and the check above, that happens only if astData was
			// replaced; the new array then holds exactly iTotal fresh records.
			if (astData.Length < iTotal)
			{
				astData = new ResBossAI[iTotal];
				for (int i_iTotal=0; i_iTotal<iTotal; ++i_iTotal)
				{
					astData[i_iTotal] = new ResBossAI();
				}
			}
			// Records past iTotal are not touched, so after unpacking 10 records into a 4096-slot
			// array, entries 10 to 4095 keep whatever they held before.
			for (int i1=0; i1<iTotal; ++i1)
			{
			iRet = astData[i1].unpack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
				}
			}

		return iRet;
		}


		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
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

	/// <summary>
	/// Unlike unpack, iTotal is read but not range-checked here, and the loop below loads a fixed
	/// 4096 records whatever its value.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
		// Called first, and each nested ResBossAI.load calls it again on the same buffer.
		srcBuf.disableEndian();

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
            {
        			cutVer = CURRVERSION;
            }

        if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref iTotal);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
	        }
			// Ensures at least 4096 slots before the fixed-count loop; a larger array keeps its
			// extra entries unread.
			if (astData.Length < 4096)
			{
				astData = new ResBossAI[4096];
				for (int i_4096=0; i_4096<4096; ++i_4096)
				{
					astData[i_4096] = new ResBossAI();
				}
			}
			for (int i1=0; i1<4096; ++i1)
			{
			iRet = astData[i1].load(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
				}
			}

		return iRet;
		}


	/// <summary>
	/// The text built so far is returned even if visualize fails.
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

		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}",
			new object[]{
			iTotal});
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
			// The count is printed before it is checked. An out-of-range iTotal therefore leaves
			// its line in the output, then returns the matching range error without printing any
			// record.
			if (0 > iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	        }
	        if (4096 < iTotal)
	        {
		        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
			for (int i0=0; i0<iTotal; ++i0)
			{
			if (null == astData[i0])
				{
				continue;
				}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i0, true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		
			// A negative indent passes through unchanged; otherwise each record prints one level
			// deeper than the table.
			if (0 > indent)
			{
				iRet = astData[i0].visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = astData[i0].visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			}
		return iRet;
		}
		
		/// <summary>
		/// Checks the buffer, then always ends with TDR_ERR_HAVE_NOT_SET_SIZEINFO from the overload
		/// below.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	};
}
