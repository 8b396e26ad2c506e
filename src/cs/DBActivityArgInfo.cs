/*
 * DBActivityArgInfo carries eleven public numeric fields and converts them to and from the TDR
 * library's binary buffers, and to indented text. The byte-array overloads of pack, unpack, load
 * and getSizeInfo check the array, wrap it in a TdrWriteBuf or TdrReadBuf and pass it to the
 * matching buffer overload. Every binary path first clamps cutVer between BASEVERSION and
 * CURRVERSION, then handles the fields in one fixed order and stops at the first error. load
 * differs from unpack only by calling disableEndian on the read buffer before reading. Because
 * unpack and load read fields back in pack's order, that order is the wire layout.
 */
using tsf4g_tdr_csharp;

namespace cs{
public class DBActivityArgInfo: tsf4g_csharp_interface, IPackable, IUnpackable
{
	public DBActivityArgInfo()
	{
		construct();
	}

	/// <summary>
	/// Both bounds are 1, so every version this class accepts uses the same eleven-field layout.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	/// <summary>
	/// Declaration order matches the read and write order below: eight int fields at 4 bytes and
	/// three byte fields at 1 byte each, so one record takes 8 × 4 + 3 × 1 = 35 bytes.
	/// </summary>
	public int iCon1;
	public int iCon2;
	public int iDiamond;
	public int iMoney;
	public int iPhysical;
	public int iXp;
	public byte bItemType;
	public int iItemId;
	public byte bQuality;
	public byte bStar;
	public int iItemNum;


	/// <summary>
	/// Nothing is set here and success is always returned, so a new instance keeps the C# defaults
	/// of zero in every field.
	/// </summary>
	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	/// <summary>
	/// size is the number of bytes of buffer that may be used, and it is rejected if it exceeds the
	/// array length. buffer and usedSize are updated only on success, so after a failure usedSize
	/// keeps the caller's value even if some bytes were already written.
	/// </summary>
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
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

	/// <summary>
	/// An example of the version clamp: a cutVer of 0 or 5 becomes CURRVERSION, which is 1, and a
	/// cutVer of 1 is kept as it is.
	/// </summary>
	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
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

		// Each write returns at its first error, so destBuf then holds only the fields written
		// before the one that failed.
		iRet = destBuf.writeInt32(this.iCon1);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(this.iCon2);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(this.iDiamond);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(this.iMoney);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(this.iPhysical);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(this.iXp);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Byte fields go out through writeUInt8 as a single byte, between the 4-byte int fields,
		// so the layout has no padding.
		iRet = destBuf.writeUInt8(this.bItemType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(this.iItemId);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeUInt8(this.bQuality);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeUInt8(this.bStar);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(this.iItemNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}


		return iRet;
	}

	/// <summary>
	/// Unlike pack, usedSize is set even when unpacking fails, so the caller can see how many bytes
	/// were read before the error.
	/// </summary>
	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
	
		return iRet;
	}

	/// <summary>
	/// Fields are overwritten in place as they are read. If a read fails partway, the fields before
	/// it hold new values and the later ones keep their old values.
	/// </summary>
	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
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

		// The reads must mirror pack's order and widths exactly, or each later field would be read
		// from the wrong offset.
		iRet = srcBuf.readInt32(ref this.iCon1);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iCon2);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iDiamond);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iMoney);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iPhysical);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iXp);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readUInt8(ref this.bItemType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iItemId);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readUInt8(ref this.bQuality);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readUInt8(ref this.bStar);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iItemNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}


		return iRet;
	}

	/// <summary>
	/// This wrapper matches unpack's wrapper, including setting usedSize when the load fails, but
	/// it calls load.
	/// </summary>
	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();

		return iRet;
	}

	/// <summary>
	/// Reads the same 35-byte layout as unpack, in the same order, after the disableEndian call
	/// below.
	/// </summary>
	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// The call is made on the caller's TdrReadBuf, so whatever it changes stays in effect on
		// that buffer after load returns.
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

		iRet = srcBuf.readInt32(ref this.iCon1);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iCon2);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iDiamond);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iMoney);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iPhysical);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iXp);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readUInt8(ref this.bItemType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iItemId);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readUInt8(ref this.bQuality);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readUInt8(ref this.bStar);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iItemNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}



		return iRet;
	}

	/// <summary>
	/// The text in destBuf is copied into buffer whether or not an error occurred, so a failure
	/// yields the lines printed before it.
	/// </summary>
	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return iRet;
	}

	/// <summary>
	/// Writes one line per field through TdrBufUtil.printVariable, in the same order as pack. Int
	/// fields are printed in decimal, and byte fields as "0x" plus two hex digits, so a bStar of 5
	/// prints as 0x05.
	/// </summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCon1]", "{0:d}", iCon1);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCon2]", "{0:d}", iCon2);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDiamond]", "{0:d}", iDiamond);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMoney]", "{0:d}", iMoney);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPhysical]", "{0:d}", iPhysical);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iXp]", "{0:d}", iXp);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bItemType]", "0x{0:x2}", bItemType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemId]", "{0:d}", iItemId);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bQuality]", "0x{0:x2}", bQuality);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bStar]", "0x{0:x2}", bStar);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemNum]", "{0:d}", iItemNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		return iRet;
	}

	/// <summary>
	/// Once the array passes the same checks as pack, the result always comes from the buffer
	/// overload below.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return this.getSizeInfo(srcBuf, ref sizeInfo);
	}

	/// <summary>
	/// The return value is always TDR_ERR_HAVE_NOT_SET_SIZEINFO, and sizeInfo is never written.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}

/*
<types name="DBActivityArgInfo">
	<metalib tagsetversion="1"/>
	<struct name="DBActivityArgInfo" splitsignal="false">
		<entry name="iCon1" type="int"/>
		<entry name="iCon2" type="int"/>
		<entry name="iDiamond" type="int"/>
		<entry name="iMoney" type="int"/>
		<entry name="iPhysical" type="int"/>
		<entry name="iXp" type="int"/>
		<entry name="bItemType" type="uint8"/>
		<entry name="iItemId" type="int"/>
		<entry name="bQuality" type="uint8"/>
		<entry name="bStar" type="uint8"/>
		<entry name="iItemNum" type="int"/>
	</struct>

</types>
*/
