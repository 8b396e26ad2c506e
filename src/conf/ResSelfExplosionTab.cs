/*
 * Holds up to 16 ResSelfExplosion records and a count, iTotal, and moves them between objects and
 * TDR buffers by passing each record to ResSelfExplosion. pack and unpack handle a count-prefixed
 * form that carries only the first iTotal records. load reads the count and then all 16 slots with
 * endian conversion off. With 16-byte records, a load input is 4 + 16 × 16 = 260 bytes, whatever
 * count it stores.
 */
using System;
using tsf4g_tdr_csharp;

namespace conf
{
	public class ResSelfExplosionTab : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public static readonly UInt32 BASEVERSION = 1;
		public static readonly UInt32 CURRVERSION = 1;

		/// <summary>
		/// Unlike the ResPassTab version, this neither resets iTotal nor touches the records.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// On success, the caller's buffer and usedSize are replaced with the writer's
				// start and its used byte count; on failure they are left alone.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			// The count is written before the 0 to 16 check. iTotal 2 produces the count followed
			// by two 16-byte records, 36 bytes in all.
			iRet = destBuf.writeInt32(iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (0 > iTotal)
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;

			if (16 < iTotal)
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

			// Refuses to pack when astData has fewer elements than iTotal, since the loop below
			// indexes up to iTotal - 1.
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

			// Counts above 16 are refused before any record is read or any array is allocated.
			if (16 < this.iTotal)
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

			// The array is replaced only when it is shorter than iTotal; records past iTotal in a
			// longer array keep their earlier values.
			if (astData.Length < this.iTotal)
			{
				astData = new ResSelfExplosion[this.iTotal];
				for (int i=0; i<this.iTotal; ++i)
				{
					astData[i] = new ResSelfExplosion();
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

			// Restores a 16-slot array if a shorter one was assigned, since load reads exactly 16
			// records.
			if (astData.Length < 16)
			{
				astData = new ResSelfExplosion[16];
				for (int i=0; i<16; ++i)
				{
					astData[i] = new ResSelfExplosion();
				}
			}

			// Every slot is overwritten from the input regardless of iTotal, so after a successful
			// load all 16 records reflect the input.
			for (int i=0; i<16; ++i)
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
		/// Prints the count, then only the first iTotal records, each with an index line and nested
		/// one level deeper unless indent is negative.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			if (0 > this.iTotal)
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;

			if (16 < this.iTotal)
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
		/// Always answers TDR_ERR_HAVE_NOT_SET_SIZEINFO; sizeInfo is never set.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return  TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

		/// <summary>
		/// Starts with 16 ready records and iTotal 0, matching the largest count that pack and
		/// unpack accept.
		/// </summary>
		public ResSelfExplosionTab()
		{
			astData = new ResSelfExplosion[16];
			for (int i=0; i<16; i++)
			{
				astData[i] = new ResSelfExplosion();
			}
		}

		/// <summary>
		/// Count of meaningful records; pack, unpack and visualize accept values from 0 to 16.
		/// </summary>
		public Int32 iTotal;

		public ResSelfExplosion[] astData;
	}
}
