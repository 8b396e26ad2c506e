/*
 * Maps one boss ID to a fixed list of twenty AI entries and serialises it through the same TDR
 * interfaces as the other records. The byte-array methods validate the buffer and delegate to the
 * buffer-object overloads. Those overloads normalise cutVer, then read or write iId followed by
 * all twenty ais values as 32-bit integers, 84 bytes per record. Any failing step returns its
 * TdrError code at once.
 */
using System.Xml.Serialization;

namespace conf 
{
	public class ResBossAIConf: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
		{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

			/// <summary>
		/// boss ID
		/// </summary>
		public int	iId;
		/// <summary>
		/// boss ai列表，[0, aiMAX_ResBossAI]
		/// </summary>
		public int[] ais;
	
	public ResBossAIConf()
		{
		// Always twenty zero-filled slots. pack, unpack, load and visualize all loop to the
		// literal 20, so the array must not be replaced by a shorter one.
		ais = new int[20];
	    }
	

		/// <summary>
		/// Nothing to set up; reports success.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// On success, buffer becomes destBuf.getBeginPtr() and usedSize the bytes written; on
		/// failure neither is reassigned.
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
		
			// iId goes first, and unpack and load expect it there.
			iRet = destBuf.writeInt32(iId);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Every slot is written, including unused zero slots, so the record size is fixed at 4
			// + 20 × 4 = 84 bytes.
			for (int i1=0; i1<20; ++i1)
			{
			iRet = destBuf.writeInt32(ais[i1]);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
				}
			}
			return iRet;
		}

		/// <summary>
		/// usedSize is assigned whether or not unpacking succeeds.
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
		
			// A cutVer of 0, or one above CURRVERSION, becomes CURRVERSION, so with both bounds at
			// 1 every call proceeds as version 1.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
		
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
		
			iRet = srcBuf.readInt32(ref iId);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Values are read into the existing ais array in place; an error part-way leaves the
			// later slots with their old values.
			for (int i1=0; i1<20; ++i1)
			{
			iRet = srcBuf.readInt32(ref ais[i1]);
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
		/// Same layout as unpack, read after disableEndian is called on srcBuf.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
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
		
			iRet = srcBuf.readInt32(ref iId);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			for (int i1=0; i1<20; ++i1)
			{
			iRet = srcBuf.readInt32(ref ais[i1]);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
				}
			}
			return iRet;
		}
		
		/// <summary>
		/// Returns the text built so far even when visualize reports an error.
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
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iId]", "{0:d}",
				new object[]{
				iId});
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The array is printed as a printArray header with count 20, then the twenty values
			// back to back in the {0:d} format with nothing written between them by this code. A
			// single separator character then ends the entry.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[ais]", 20);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				for (int i1=0; i1<20; ++i1)
				{
					iRet = destBuf.sprintf("{0:d}",
						new object[]{
						ais[i1]
	});
					if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;
					}
				}
				iRet = destBuf.sprintf("{0}", new object[]{separator});
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			return iRet;
		}
		
		/// <summary>
		/// Validates the buffer, then gets TDR_ERR_HAVE_NOT_SET_SIZEINFO from the overload below,
		/// the only result it can return once past the checks.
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
