/*
 * Holds a refresh time and a counted list of up to 128 item entries, and moves them to and from
 * the TDR binary form. pack and unpack handle iLastRefreshTime, the one-byte bItemNum, and then
 * exactly bItemNum entries, each delegated to CSShopItemInfo. load instead reads all 128 entries
 * whatever the count is. Before any entry is touched, the count is checked against 128 and against
 * the array length. visualize prints only the first bItemNum entries.
 */
using System;
using tsf4g_tdr_csharp;
namespace cs
{
public class CSShopRefresh : tsf4g_csharp_interface,IPackable,IUnpackable 
{
public CSShopRefresh()
{ 
 // All 128 slots are filled up front so pack and load can index any entry up to the limit without
 // a null check.
 astItemInfo = new CSShopItemInfo[128];
for (int i = 0; i < 128; ++i)
{
astItemInfo[i] = new CSShopItemInfo();
}
}
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

public int iLastRefreshTime;
/// <summary>
/// The count is a byte, so it can hold up to 255, but every method that uses it rejects values
/// above 128.
/// </summary>
public byte bItemNum;
public CSShopItemInfo[] astItemInfo;

public TdrError.ErrorType construct()
{
  return TdrError.ErrorType.TDR_NO_ERROR;
}

/// <summary>
/// Uses the same wrapper pattern as the other types: buffer and usedSize are updated only on
/// success.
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
		if (cutVer == 0 || CURRVERSION < cutVer){
			cutVer = CURRVERSION;
		}
		/* version 1, */
		if (BASEVERSION > cutVer){
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = destBuf.writeInt32(iLastRefreshTime);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		// The count byte is written before its range check. A count of 200 therefore leaves the
		// time and count in the buffer and then returns TDR_ERR_REFER_SURPASS_COUNT.
		ret = destBuf.writeUInt8(bItemNum);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		if ( (128) < bItemNum){
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// unpack can replace the array with a shorter one. A count larger than the current array
		// then returns TDR_ERR_VAR_ARRAY_CONFLICT instead of indexing past the end.
		if ((astItemInfo).Length < bItemNum){
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}
		for (int i=0; i<(int)bItemNum; ++i){
			ret = astItemInfo[i].pack(ref destBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR){
				return ret;
			}
		}
		return ret;
}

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

		ret = srcBuf.readInt32(ref this.iLastRefreshTime);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		ret = srcBuf.readUInt8(ref this.bItemNum);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		if ( (128) < this.bItemNum){
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// A too-short array is replaced by one exactly bItemNum long; for example, a 5-entry array
		// with a count of 7 becomes a new 7-entry array. A longer array is kept as is, and entries
		// past the count keep their old values.
		if ((astItemInfo).Length < this.bItemNum){
			this.astItemInfo = new CSShopItemInfo[this.bItemNum];
			for (int m = 0; m < this.bItemNum; ++m){
				this.astItemInfo[m] = new CSShopItemInfo();
			}
		}
		for (int i=0; i<this.bItemNum; ++i){
			ret = astItemInfo[i].unpack(ref srcBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR){
				return ret;
			}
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

srcBuf.disableEndian();
TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if (cutVer == 0 || CURRVERSION < cutVer){
			cutVer = CURRVERSION;
		}
		/* version 1, */
		if (BASEVERSION > cutVer){
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readInt32(ref this.iLastRefreshTime);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		ret = srcBuf.readUInt8(ref this.bItemNum);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}

		// load always reads 128 entries, so the array is first grown to at least 128. bItemNum
		// plays no part in how many entries are read.
		if ((astItemInfo).Length < 128){
			this.astItemInfo = new CSShopItemInfo[128];
			for (int m = 0; m < 128; ++m){
				this.astItemInfo[m] = new CSShopItemInfo();
			}
		}
		for (int i=0; i<128; ++i){
			ret = astItemInfo[i].load(ref srcBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR){
				return ret;
			}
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
	ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLastRefreshTime]", "{0:d}", this.iLastRefreshTime);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR){
		return ret;
	}

	ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bItemNum]", "0x{0:x2}", this.bItemNum);
	if (ret != TdrError.ErrorType.TDR_NO_ERROR){
		return ret;
	}

	// Entries are printed only up to bItemNum, each labelled with its index; null slots are
	// skipped without output.
	if ( (128) < this.bItemNum){
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
	for (int i=0; i<this.bItemNum; ++i){
		if (astItemInfo[i] == null) continue;
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astItemInfo]", i, true);
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}
		if (0 > indent){
			 ret = astItemInfo[i].visualize(ref destBuf, indent, separator);
		} else {
			 ret = astItemInfo[i].visualize(ref destBuf, indent+1, separator);
		}
		if (ret != TdrError.ErrorType.TDR_NO_ERROR){
			return ret;
		}
	}
	return ret;

}
public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
{

	if (((buffer).GetLength(0) == 0) || size > (buffer).GetLength(0)){
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }
   TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
   return this.getSizeInfo ( srcBuf, ref sizeInfo);

}
/// <summary>
/// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves both srcBuf and sizeInfo untouched.
/// </summary>
public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
}
} // public class CSShopRefresh 
} // namespace cs
