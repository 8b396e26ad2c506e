/*
 * Acts as a selector-keyed union over four shop messages. Selector 1 picks stShopBuy, and 2, 3 and
 * 4 each pick one of three CSShopData members. Every operation first calls select, which creates
 * the chosen member on first use, then forwards construct, pack, unpack, load or visualize to it.
 * Any other selector makes these return TDR_NO_ERROR without reading or writing. pack here writes
 * no selector into the stream, so the caller must read with the same selector it used to write.
 */
using System;
using tsf4g_tdr_csharp;
namespace cs {
public class CSShopRes
{
public CSShopBuyS stShopBuy;
public CSShopData stShopView;
public CSShopData stShopRefresh;
public CSShopData stShopBuyEx;

public CSShopRes()
{
}
	public static readonly uint BASEVERSION = 1;
	/// <summary>
	/// CURRVERSION here is 64, above the 1 used by CSShopData. The clamped cutVer is forwarded, and
	/// CSShopData clamps it again to its own version.
	/// </summary>
	public static readonly uint CURRVERSION = 64;


/// <summary>
/// Because select allocates any missing member, packing or visualizing a member that was never set
/// uses a default-constructed instance. For example, selector 3 on a fresh object packs a
/// CSShopData whose fields are all zero.
/// </summary>
public tsf4g_csharp_interface select(Int64 selector)
{
	switch (selector)
	{
	case 1:
		if (this.stShopBuy == null)
			this.stShopBuy = new CSShopBuyS();
		return this.stShopBuy;
	case 2:
		if (this.stShopView == null)
			this.stShopView = new CSShopData();
		return this.stShopView;
	case 3:
		if (this.stShopRefresh == null)
			this.stShopRefresh = new CSShopData();
		return this.stShopRefresh;
	case 4:
		if (this.stShopBuyEx == null)
			this.stShopBuyEx = new CSShopData();
		return this.stShopBuyEx;
	default:
		return null;
	}
}
public TdrError.ErrorType construct(long selector)
{
   TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
   tsf4g_csharp_interface val = select(selector);
   if (val != null) {
      return val.construct();
   } 
   return ret;
}

/// <summary>
/// Wraps the caller's buffer; buffer and usedSize are written back only on success.
/// </summary>
public TdrError.ErrorType pack( long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
	if (((buffer).GetLength(0) == 0) || size > (buffer).GetLength(0)){
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}
	TdrWriteBuf destBuf = new TdrWriteBuf (ref buffer, size);
	TdrError.ErrorType ret = pack (selector, ref destBuf, cutVer);
	if (ret == TdrError.ErrorType.TDR_NO_ERROR) { /* get used buffer size only packed successfully */
		buffer = destBuf.getBeginPtr();
		usedSize = destBuf.getUsedSize();
	}
	return ret;

}

public TdrError.ErrorType pack (long selector, ref TdrWriteBuf destBuf, uint cutVer)
{

	// A cutVer of 0 or above 64 becomes 64; for example, 100 becomes 64 before it is forwarded.
	if (cutVer == 0 || CURRVERSION < cutVer){
		cutVer = CURRVERSION;
	}
	if (BASEVERSION > cutVer){
		return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	}
	TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
   tsf4g_csharp_interface val = select(selector);
   if (val != null) {
      return val.pack(ref destBuf, cutVer);
   } 
   return ret;

}


public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
	if (((buffer).GetLength(0) == 0) || size > (buffer).GetLength(0)){
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}
	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	TdrError.ErrorType ret = unpack (selector, ref srcBuf, cutVer);
	// usedSize is set even when reading fails or the selector is unknown.
	usedSize = srcBuf.getUsedSize();
	return ret;
}

public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
{
	if (cutVer == 0 || CURRVERSION < cutVer){
		cutVer = CURRVERSION;
	}
	if (BASEVERSION > cutVer){
		return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	}	
	TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
   tsf4g_csharp_interface val = select(selector);
   if (val != null) {
      return val.unpack(ref srcBuf, cutVer);
   } 
   return ret;
}
public TdrError.ErrorType load (long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
	if (((buffer).GetLength(0) == 0) || size > (buffer).GetLength(0)){
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}
	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	TdrError.ErrorType ret = load(selector, ref srcBuf, cutVer);
	usedSize = srcBuf.getUsedSize();
	return ret;

}

public TdrError.ErrorType load (long selector, ref TdrReadBuf srcBuf, uint cutVer)
{
	// disableEndian is called here before forwarding, and CSShopData.load calls it again on the
	// same buffer.
	srcBuf.disableEndian();
	if (cutVer == 0 || CURRVERSION < cutVer){
		cutVer = CURRVERSION;
	}
	if (BASEVERSION > cutVer){
		return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	}
	TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
   tsf4g_csharp_interface val = select(selector);
   if (val != null) {
      return val.load(ref srcBuf, cutVer);
   } 
   return ret;
}

/* visualize print interface */
public TdrError.ErrorType visualize(long selector, ref String buffer, int indent, char separator)
{

	TdrVisualBuf destBuf = new TdrVisualBuf();
	TdrError.ErrorType ret = visualize (selector, ref destBuf, indent, separator);
	buffer = destBuf.getVisualBuf();
	return ret;
}
public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
{

	TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
   tsf4g_csharp_interface val = select(selector);
   if (val != null) {
      return val.visualize (ref destBuf, indent, separator);
   } 
   return ret;
}
} // public class CSShopRes
} // namespace cs
