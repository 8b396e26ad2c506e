/*
 * Serializes pay operation data. CSPayOpRechargeC writes or reads a signed 32-bit iPayID followed
 * by a nested TankPayInfo. CSPayOpDataC is a union whose caller-supplied selector picks between
 * that recharge record and a single signed byte, chData. Selector 2 sends every union operation to
 * the lazily created stRechargeData, and any other selector handles chData directly. Byte-array
 * overloads wrap the array in a TDR read or write buffer and call the buffer overload, and since
 * both version bounds are 1, every cutVer is turned into 1 before use.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
	/// <summary>
	/// Recharge request record. Its field order on the wire is iPayID, then stPayInfo.
	/// </summary>
	public class CSPayOpRechargeC: tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public Int32 iPayID;
		public TankPayInfo stPayInfo;
		/// <summary>
		/// stPayInfo is created up front so the nested pack, unpack and load calls have an instance
		/// to work on.
		/// </summary>
		public CSPayOpRechargeC()
		{
			this.stPayInfo = new TankPayInfo();
		}

		/// <summary>
		/// With both versions equal to 1, any incoming cutVer ends up as 1: 0 is replaced, and a
		/// value such as 5 is above CURRVERSION and is clamped.
		/// </summary>
		public static readonly UInt32 BASEVERSION = (UInt32)1;
		public static readonly UInt32 CURRVERSION = (UInt32)1;

		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// A null array, an empty array or a size beyond the array's length is rejected before any
		/// write. The array reference and usedSize are only updated when packing succeeds.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = destBuf.writeInt32(this.iPayID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// An error from the nested record is returned at once, by which point iPayID has
			// already gone into the buffer.
			iRet = this.stPayInfo.pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			// usedSize is assigned whatever the result, so it reflects the read buffer's position
			// after either success or failure.
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref this.iPayID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = this.stPayInfo.unpack(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		/// <summary>
		/// Identical to unpack apart from disableEndian being applied first. The nested TankPayInfo
		/// load then reads from that same buffer.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref this.iPayID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = this.stPayInfo.load(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();

			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();

			return iRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPayID]", "{0:d}", this.iPayID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPayInfo]", true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// A negative indent is forwarded unchanged. Otherwise the nested record is indented
			// one level deeper; for example, 0 becomes 1.
			if (0 > indent) // indent will not be minus
			{
				iRet = this.stPayInfo.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = this.stPayInfo.visualize(ref destBuf, indent+1, separator);
			}

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO unconditionally and does not write sizeInfo.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}

	/// <summary>
	/// Union of pay operation payloads. The selector is supplied by the caller on each call and is
	/// not stored here.
	/// </summary>
	public class CSPayOpDataC
	{
		public SByte chData;
		public CSPayOpRechargeC stRechargeData;
		public CSPayOpDataC()
		{
		}

		public static readonly UInt32 BASEVERSION = (UInt32)1;
		public static readonly UInt32 CURRVERSION = (UInt32)1;

		/// <summary>
		/// Only selector 2 has a member: it returns stRechargeData, creating it on the first call.
		/// Any other value, including 0 and negatives, returns null, which sends callers to the
		/// chData fallback.
		/// </summary>
		public tsf4g_csharp_interface select(Int64 selector)
		{
            Int64 tmp_0 = selector;
            if (tmp_0 == 2)
            {
                if (null == this.stRechargeData)
				{
					this.stRechargeData = new CSPayOpRechargeC();
				}
				return this.stRechargeData;
			}
            return null;
		}

		/// <summary>
		/// With selector 2 this resets the recharge record through its construct and leaves chData
		/// untouched; it also creates stRechargeData if it is absent. With any other selector it
		/// sets chData to 0.
		/// </summary>
		public TdrError.ErrorType construct(Int64 selector)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface x = this.select(selector);
			if (null != x)
			{
				return x.construct();
			}

			this.chData = 0;

			return iRet;
		}

		public TdrError.ErrorType pack(Int64 selector, ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);


			TdrError.ErrorType iRet = pack(selector, ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		/// <summary>
		/// Selector 2 writes the recharge record in place of chData. Any other selector writes only
		/// chData.
		/// </summary>
		public TdrError.ErrorType pack(Int64 selector, ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface x = this.select(selector);
			if (null != x)
			{
				return x.pack(ref destBuf, cutVer);
			}

			// Fallback branch, reached only when select found no member.
			iRet = destBuf.writeInt8(this.chData);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			return iRet;
		}

		public TdrError.ErrorType unpack(Int64 selector, ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = this.unpack(selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		/// <summary>
		/// Must be called with the same selector used to pack, because the two branches read
		/// different data. One reads a single byte into chData, the other an Int32 followed by a
		/// TankPayInfo.
		/// </summary>
		public TdrError.ErrorType unpack(Int64 selector, ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface x = this.select(selector);
			if (null != x)
			{
				return x.unpack(ref srcBuf, cutVer);
			}

			iRet = srcBuf.readInt8(ref this.chData);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			return iRet;
		}

		public TdrError.ErrorType load(Int64 selector, ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = this.load(selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		/// <summary>
		/// disableEndian is applied before the version checks and before the branch, so it affects
		/// the buffer on both paths.
		/// </summary>
		public TdrError.ErrorType load(Int64 selector, ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			srcBuf.disableEndian();

			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface x = this.select(selector);
			if (null != x)
			{
				return x.load(ref srcBuf, cutVer);
			}

			iRet = srcBuf.readInt8(ref this.chData);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			return iRet;
		}

		public TdrError.ErrorType visualize(Int64 selector, ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();

			TdrError.ErrorType iRet = this.visualize(selector, ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();

			return iRet;
		}

		/// <summary>
		/// Selector 2 prints the recharge record at the same indent with no header line. Otherwise
		/// chData is printed as two-digit hex.
		/// </summary>
		public TdrError.ErrorType visualize(Int64 selector, ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface x = this.select(selector);
			if (null != x)
			{
				return x.visualize(ref destBuf, indent, separator);
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chData]", "0x{0:x2}", this.chData);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			
			return iRet;
		}

	}
}
