/*
 * Holds one shop snapshot and converts it to and from the TDR binary form, and can also dump it as
 * text. The byte-array overloads of pack, unpack and load check the buffer, wrap it in a
 * TdrWriteBuf or TdrReadBuf, and pass it to the buffer overloads. Those overloads write or read
 * the six fields in one fixed order, handing the third position to stShopData. Each step returns
 * at the first non-success code, so later fields stay untouched after a failure. pack, unpack and
 * load must keep the same field order, or reading will not line up with what was written.
 */
using System;
using tsf4g_tdr_csharp;
namespace cs
{
public class CSShopData : tsf4g_csharp_interface,IPackable,IUnpackable 
{
public CSShopData()
{ 
 // The nested refresh record is created here so pack, unpack, load and visualize can call into it
 // directly; assigning null to it would make those calls throw.
 stShopData = new CSShopRefresh();
}
	/// <summary>
	/// Both versions are 1, so after clamping every accepted cutVer is 1.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

public int iDayEndTime;
public int iSelfRefreshCount;
public CSShopRefresh stShopData;
public byte bMallID;
public byte bMallTabID;
public int iNextSystemRefreshTime;

public TdrError.ErrorType construct()
{
  return TdrError.ErrorType.TDR_NO_ERROR;
}

/// <summary>
/// Rejects a null or empty buffer, or a size larger than its length, before wrapping it. buffer and
/// usedSize are written back only when packing succeeds, so on error the caller keeps its previous
/// usedSize.
/// </summary>
public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
	if (buffer==null || ((buffer).GetLength(0) == 0) || size > (buffer).GetLength(0)){
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }
   TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
   TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
   if (ret == TdrError.ErrorType.TDR_NO_ERROR) { 
      buffer = destBuf.getBeginPtr();
      usedSize = destBuf.getUsedSize();
   }
   return ret;
}

public  TdrError.ErrorType pack( ref TdrWriteBuf destBuf,uint cutVer)
{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		// A cutVer of 0 or above CURRVERSION is clamped to CURRVERSION; for example, both 0 and 5
		// become 1. The clamped value is the one passed on to stShopData.
		if (cutVer == 0 || CURRVERSION < cutVer){
			cutVer = CURRVERSION;
		}
		/* version 1, */
		if (BASEVERSION > cutVer){
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = destBuf.writeInt32(iDayEndTime);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		ret = destBuf.writeInt32(iSelfRefreshCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		// The nested record sits between the two counters and the mall bytes, so its encoded
		// length moves the offset of every field after it.
		ret = stShopData.pack(ref destBuf, cutVer);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		ret = destBuf.writeUInt8(bMallID);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		ret = destBuf.writeUInt8(bMallTabID);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		ret = destBuf.writeInt32(iNextSystemRefreshTime);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		return ret;
}

/// <summary>
/// Unlike pack, this sets usedSize even on failure, reporting how far reading got before the error.
/// </summary>
public TdrError.ErrorType unpack(ref byte[] buffer,int size, ref int usedSize,uint cutVer)
{
	if (buffer==null || ((buffer).GetLength(0) == 0) || size> (buffer).GetLength(0)){
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }
   TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
   TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
   usedSize = srcBuf.getUsedSize();
   return ret;
}

public  TdrError.ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer)
{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if (cutVer == 0 || CURRVERSION < cutVer){
			cutVer = CURRVERSION;
		}
		/* version 1, */
		if (BASEVERSION > cutVer){
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readInt32(ref this.iDayEndTime);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		ret = srcBuf.readInt32(ref this.iSelfRefreshCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		// Reads into the existing stShopData in place, so a failure partway through leaves it
		// partly overwritten.
		ret = stShopData.unpack(ref srcBuf, cutVer);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		ret = srcBuf.readUInt8(ref this.bMallID);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		ret = srcBuf.readUInt8(ref this.bMallTabID);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		ret = srcBuf.readInt32(ref this.iNextSystemRefreshTime);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		return ret;
}

public TdrError.ErrorType load(ref byte[] buffer,int size, ref int usedSize,uint cutVer )
{
	if (buffer==null || ((buffer).GetLength(0) == 0) || size> (buffer).GetLength(0)){
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }
   TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
   TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
   usedSize = srcBuf.getUsedSize();
   return ret;
}

public TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer)
{

// load differs from unpack by calling disableEndian on the read buffer first; the nested
// stShopData.load then reads from that same buffer.
srcBuf.disableEndian();
TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if (cutVer == 0 || CURRVERSION < cutVer){
			cutVer = CURRVERSION;
		}
		/* version 1, */
		if (BASEVERSION > cutVer){
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readInt32(ref this.iDayEndTime);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		ret = srcBuf.readInt32(ref this.iSelfRefreshCount);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		ret = stShopData.load(ref srcBuf, cutVer);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		ret = srcBuf.readUInt8(ref this.bMallID);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		ret = srcBuf.readUInt8(ref this.bMallTabID);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		ret = srcBuf.readInt32(ref this.iNextSystemRefreshTime);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		return ret;

}

public TdrError.ErrorType visualize(ref String buffer,int indent, char separator)
{
	TdrVisualBuf destBuf = new TdrVisualBuf();
	TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
	buffer = destBuf.getVisualBuf();
	return ret;
}

public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent, char separator)
{

	TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
	ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDayEndTime]", "{0:d}", this.iDayEndTime);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR){
		return ret;
	}

	ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSelfRefreshCount]", "{0:d}", this.iSelfRefreshCount);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR){
		return ret;
	}

	// Prints a header for the nested record, whose fields follow one indent level deeper. A
	// negative indent is passed on unchanged instead of being incremented.
	ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stShopData]", true);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR){
		return ret;
	}
	if (0 > indent){
		 ret = stShopData.visualize(ref destBuf, indent, separator);
	} else {
		 ret = stShopData.visualize(ref destBuf, indent+1, separator);
	}
	if (ret != TdrError.ErrorType.TDR_NO_ERROR){
		return ret;
	}

	// Byte fields are shown as two hex digits, so a bMallID of 10 prints as 0x0a, while the int
	// fields print in decimal.
	ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bMallID]", "0x{0:x2}", this.bMallID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR){
		return ret;
	}

	ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bMallTabID]", "0x{0:x2}", this.bMallTabID);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR){
		return ret;
	}

	ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNextSystemRefreshTime]", "{0:d}", this.iNextSystemRefreshTime);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR){
		return ret;
	}

	return ret;

}
/// <summary>
/// Rejects an empty buffer or an oversize size, then defers to the buffer overload. That overload
/// always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading anything.
/// </summary>
public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
{

	if (((buffer).GetLength(0) == 0) || size > (buffer).GetLength(0)){
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }
   TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
   return this.getSizeInfo ( srcBuf, ref sizeInfo);

}
public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
}
} // public class CSShopData 
} // namespace cs
