/*
 * Packs, unpacks and loads a record of two numbers: an unsigned 32-bit dwID followed by a signed
 * 32-bit iSingleMaxBuyNum, 8 bytes per record. The byte[] overloads check the caller's array and
 * delegate to the TdrWriteBuf or TdrReadBuf overloads. pack, unpack and load all use that same
 * two-field order, and load differs only by calling disableEndian on the read buffer first.
 * visualize prints both fields in decimal, and getSizeInfo reports no size information.
 */
using tsf4g_tdr_csharp;

namespace cs
{
	public class GoodsItem : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public GoodsItem()
		{
		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// Returns INVALID_BUFFER_PARAMETER for a null, empty or too-small array; buffer and
		/// usedSize change only when packing succeeds.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf dest_buf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType ret = pack(ref dest_buf, cutVer);
			if (ret == 0)
			{
				buffer = dest_buf.getBeginPtr();
				usedSize = dest_buf.getUsedSize();
			}
			return ret;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			// A cutVer of 0 or above CURRVERSION falls back to CURRVERSION; with both constants at
			// 1, the result is always 1.
			if(cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// dwID goes first, then iSingleMaxBuyNum; unpack and load read in this order, so both
			// must change with it.
			ret = destBuf.writeUInt32(dwID);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = destBuf.writeInt32(iSingleMaxBuyNum);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			return ret;
		}

		/// <summary>
		/// usedSize is set even on failure, showing how many bytes were consumed before the error.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf src_buf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = unpack(ref src_buf, cutVer);
			usedSize = src_buf.getUsedSize();
			return ret;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			if(cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			ret = srcBuf.readUInt32(ref dwID);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readInt32(ref iSingleMaxBuyNum);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			return ret;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf src_buf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = load(ref src_buf, cutVer);
			usedSize = src_buf.getUsedSize();
			return ret;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf,uint cutVer)
		{
			// This call on the buffer before reading is the only difference from unpack.
			srcBuf.disableEndian();
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			if(cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			ret = srcBuf.readUInt32(ref dwID);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readInt32(ref iSingleMaxBuyNum);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			return ret;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf dest_buf = new TdrVisualBuf();
			TdrError.ErrorType ret = visualize(ref dest_buf, indent, separator);
			buffer = dest_buf.getVisualBuf();
			return ret;
		}

		/// <summary>
		/// Stops at the first field that fails to print and returns that error.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwID]", "{0:d}", dwID);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSingleMaxBuyNum]", "{0:d}", iSingleMaxBuyNum);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			return ret;
		}

		/// <summary>
		/// Returns INVALID_BUFFER_PARAMETER or, through the overload below, HAVE_NOT_SET_SIZEINFO;
		/// sizeInfo is never written.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf src_buf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(src_buf,ref sizeInfo);
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

		public uint dwID;
		/// <summary>
		/// Signed, unlike dwID, so it goes through writeInt32 and readInt32 and can hold negative
		/// values.
		/// </summary>
		public int iSingleMaxBuyNum;
	};
}
