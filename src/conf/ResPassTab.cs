/*
 * Holds a table of up to 300 ResPass records plus a count, iTotal, and moves it between objects
 * and TDR byte buffers. The byte[] overloads check the array, wrap it in a TdrReadBuf or
 * TdrWriteBuf and hand off to the buffer overloads. Those overloads pass each record to ResPass.
 * pack and unpack use a count-prefixed form holding only the first iTotal records. load reads the
 * count and then all 300 slots with endian conversion switched off, so the two input paths expect
 * different layouts.
 */
using System;
using tsf4g_tdr_csharp;

namespace conf
{
	public class ResPassTab : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public static readonly UInt32 BASEVERSION = 1;
		public static readonly UInt32 CURRVERSION = 1;

		/// <summary>
		/// Resets the count to zero and re-initialises each of the 300 slots, stopping at the first
		/// slot that reports an error.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iTotal = 0;
			for (int i=0; i<300; ++i)
			{
				iRet = astData[i].construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			return iRet;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			// A null or empty array, or a size larger than the array, is refused before any writer
			// is created.
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// buffer and usedSize are updated only when packing succeeds; on failure the
				// caller's values stay as passed in.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// With both version constants at 1, a cutVer of 0 or anything above 1 becomes 1, so
			// every record is written in version 1 form.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			// The count goes out before its range is checked, and only that many records follow
			// it; iTotal 3 writes the count, then astData[0] to astData[2].
			iRet = destBuf.writeInt32(iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (0 > iTotal)
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;

			if (300 < iTotal)
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

			if (astData.Length < iTotal)
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;

			for (int i=0; i<iTotal; ++i)
			{
				iRet = astData[i].pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			return iRet;
		}

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType iRet =  unpack(ref srcBuf, cutVer);
			// usedSize is set even when unpacking fails, reporting how far reading got.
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
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			iRet = srcBuf.readInt32(ref this.iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (0 > this.iTotal)
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;

			if (300 < this.iTotal)
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

			// The array is replaced only when it is too short, and then by exactly iTotal fresh
			// records. Otherwise existing records are reused, so with a 300-slot array and iTotal
			// 5, slots 5 to 299 keep whatever they held before.
			if (astData.Length < this.iTotal)
			{
				astData = new ResPass[this.iTotal];
				for (int i=0; i<this.iTotal; ++i)
				{
					astData[i] = new ResPass();
				}
			}

			for (int i=0; i<this.iTotal; ++i)
			{
				iRet = astData[i].unpack(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}

		/// <summary>
		/// Unlike unpack, this reads the stored count without range checks and always fills 300
		/// slots, so the input must hold a full 300-record table whatever iTotal says.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			// 默认小头,禁用网络序转换.
			srcBuf.disableEndian();
			
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			iRet = srcBuf.readInt32(ref this.iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Grows a shorter array back to 300 fresh records so the fixed loop below has a slot
			// for every record it reads.
			if (astData.Length < 300)
			{
				astData = new ResPass[300];
				for (int i=0; i<300; ++i)
				{
					astData[i] = new ResPass();
				}
			}

			for (int i=0; i<300; ++i)
			{
				iRet = astData[i].load(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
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

		/// <summary>
		/// Writes iTotal, then, for each of the first iTotal non-null records, an "[astData]" index
		/// line followed by the record one indent level deeper; a negative indent is passed down
		/// unchanged.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			if (0 > this.iTotal)
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;

			if (300 < this.iTotal)
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

			for (int i=0; i<this.iTotal; ++i)
			{
				if (null == astData[i])
				{
					continue;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
				
				if (0 > indent)
					iRet = astData[i].visualize(ref destBuf, indent, separator);
				else
					iRet = astData[i].visualize(ref destBuf, indent + 1, separator);
				
				
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Returns TDR_ERR_INVALID_BUFFER_PARAMETER for an empty or too-short array, and otherwise
		/// the result of the overload below.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return  TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

		/// <summary>
		/// Pre-fills all 300 slots so construct, pack and load can index them without allocating.
		/// </summary>
		public ResPassTab()
		{
			astData = new ResPass[300];
			for (int i=0; i<300; i++)
			{
				astData[i] = new ResPass();
			}
		}

		/// <summary>
		/// Number of used slots in astData; pack, unpack and visualize accept values from 0 to 300.
		/// </summary>
		public Int32 iTotal;

		public ResPass[] astData;
	}
}
