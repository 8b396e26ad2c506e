/*
 * Maps one record of seven numeric fields to and from TDR buffers and to a readable text dump.
 * pack, unpack and load each walk the fields in the same fixed order, iID through chIsCanShoot,
 * and stop at the first buffer error. Any change to a field therefore has to be made in all three,
 * plus visualize. The byte[] overloads only validate and wrap the array before handing off to the
 * buffer overloads. load differs from unpack only in first switching off endian conversion on the
 * buffer. A record carries no count or length of its own, so the tables that hold these records
 * depend on this fixed field order.
 */
using System;
using tsf4g_tdr_csharp;

namespace conf
{
	public class ResSelfExplosion : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public static readonly UInt32 BASEVERSION = 1;
		public static readonly UInt32 CURRVERSION = 1;

		/// <summary>
		/// Has nothing to set up; the fields keep their current values, which are zero on a new
		/// instance.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			// A null or empty array, or a size larger than the array, is refused before any byte
			// is written.
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// buffer and usedSize change only after a successful pack; on failure the caller
				// keeps the values it passed in.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Both version constants are 1, so a cutVer of 0 or above 1 is turned into 1, and
			// every call ends up working at version 1.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			// Field widths follow their C# types, 4+2+2+4+2+1+1, giving 16 bytes per record when
			// all writes succeed.
			iRet = destBuf.writeInt32(iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeInt16(nVisionDistance);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeInt16(nExplosionDistance);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeInt32(iDamageValue);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeInt16(nDamageRange);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The two SByte fields are written as single bytes, so they only hold values from -128
			// to 127.
			iRet = destBuf.writeInt8(chHurtBuildingMaxLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeInt8(chIsCanShoot);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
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
			// usedSize is set even on failure, so a caller can see how far reading got.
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

			// Reads must follow the pack order exactly; reading a field out of order would shift
			// every field after it.
			iRet = srcBuf.readInt32(ref this.iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt16(ref this.nVisionDistance);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt16(ref this.nExplosionDistance);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iDamageValue);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt16(ref this.nDamageRange);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt8(ref this.chHurtBuildingMaxLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt8(ref this.chIsCanShoot);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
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
		/// Calls disableEndian before any read, so every field below is read under that setting.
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

			iRet = srcBuf.readInt32(ref this.iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt16(ref this.nVisionDistance);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt16(ref this.nExplosionDistance);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iDamageValue);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt16(ref this.nDamageRange);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt8(ref this.chHurtBuildingMaxLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt8(ref this.chIsCanShoot);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// The text gathered so far is returned in buffer even when a field fails to print.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();

			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// Integer fields print in decimal. The two SByte fields print as two hex digits, so
			// chIsCanShoot 1 shows as 0x01 and -1 as 0xff.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nVisionDistance]", "{0:d}", nVisionDistance);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nExplosionDistance]", "{0:d}", nExplosionDistance);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDamageValue]", "{0:d}", iDamageValue);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nDamageRange]", "{0:d}", nDamageRange);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chHurtBuildingMaxLevel]", "0x{0:x2}", chHurtBuildingMaxLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsCanShoot]", "0x{0:x2}", chIsCanShoot);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			return iRet;
		}

		/// <summary>
		/// Checks the array and size, then defers to the overload below, which always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO without setting sizeInfo.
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

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return  TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

		public Int32 iID;

		public Int16 nVisionDistance;

		public Int16 nExplosionDistance;

		public Int32 iDamageValue;

		public Int16 nDamageRange;

		/// <summary>
		/// Stored as SByte, so visualize prints it in hex rather than decimal.
		/// </summary>
		public SByte chHurtBuildingMaxLevel;

		public SByte chIsCanShoot;
	}
}
