/*
 * Serializes two small lottery records through the tsf4g TDR buffer classes. The first is a fixed
 * two-byte record. The second is a wrapper that holds either that record or a single request byte,
 * chosen by a selector the caller supplies. Each array-taking method checks the array, wraps it in
 * a TdrWriteBuf, TdrReadBuf or TdrVisualBuf, and hands it to the buffer-taking overload, which
 * does the field-by-field work. Every buffer-taking pack, unpack and load first clamps cutVer into
 * the supported version range. The wrapper stores no discriminator, so the selector passed to pack
 * must also be passed to unpack or load for the bytes to line up.
 */
namespace cs
{
/// <summary>
/// Fixed-size record of chType then chNum, one signed byte each. A successful pack writes exactly
/// two bytes, and unpack and load read them back in the same order.
/// </summary>
public class CSLotteryOpData : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
  {
    public sbyte chType = 0;
    public sbyte chNum = 0;

    /// <summary>
    /// BASEVERSION and CURRVERSION bound the cutVer accepted by pack, unpack and load; with both at
    /// 1 there is a single layout.
    /// </summary>
    public static readonly uint BASEVERSION = 0x1;
    public static readonly uint CURRVERSION = 0x1;

    /// <summary>
    /// There is nothing to initialise beyond the field initialisers, so this reports success
    /// without touching chType or chNum.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      // Rejects a null or empty array and a size larger than the array, so the write buffer is
      // never told it has more room than the array holds.
      if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref srcBuf, cutVer);

      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == ret) {
        // Buffer and usedSize are only updated on success; on any error the caller's array and
        // count stay as they were. Example: a successful pack into a 16-byte array gives usedSize
        // 2.
        buffer = srcBuf.getBeginPtr();
        usedSize = srcBuf.getUsedSize();
      }

      return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

      // Normalises cutVer: 0 or anything above CURRVERSION becomes CURRVERSION, so 0 gives 1, 7
      // gives 1, and 1 stays 1.
      if (0 == cutVer || CURRVERSION < cutVer) {
        cutVer = CURRVERSION;
      }

      // With both constants at 1 the normalised cutVer is always 1, so this only fires once
      // BASEVERSION exceeds 1 and the caller passes a smaller nonzero cutVer.
      if (BASEVERSION > cutVer) {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      // This field order is the wire layout, and unpack and load must read in the same order. The
      // method stops at the first failed write, so chNum is not written if writing chType fails.
      ret = destBuf.writeInt8(chType);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret;
      }
      ret = destBuf.writeInt8(chNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret;
      }

      return ret;
    }


    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrReadBuf destBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref destBuf, cutVer);
      // usedSize reports the read buffer's used size whether or not unpack succeeded.
      usedSize = destBuf.getUsedSize();

      return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

      if (0 == cutVer || CURRVERSION < cutVer) {
        cutVer = CURRVERSION;
      }

      if (BASEVERSION > cutVer) {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }
      // Reads go straight into the fields, so after a failure partway chType may already hold the
      // new value while chNum keeps its old one.
      ret = srcBuf.readInt8(ref chType);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret;
      }
      ret = srcBuf.readInt8(ref chNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret;
      }

      return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrReadBuf destBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref destBuf, cutVer);
      usedSize = destBuf.getUsedSize();

      return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
      // This call is the only difference from unpack. It is made on the caller's buffer before
      // anything else, even before the version check, and nothing here undoes it.
      srcBuf.disableEndian();
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

      if (0 == cutVer || CURRVERSION < cutVer) {
        cutVer = CURRVERSION;
      }

      if (BASEVERSION > cutVer) {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }
      ret = srcBuf.readInt8(ref chType);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret;
      }
      ret = srcBuf.readInt8(ref chNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret;
      }

      return ret;
    }

    /// <summary>
    /// Builds a fresh TdrVisualBuf, fills it through the overload below, and hands back its text
    /// even when printing failed partway.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {

      tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
      tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);

      buffer = destBuf.getVisualBuf();

      return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

      // Each field is printed as a labelled line with a two-digit hex format, so chType 10 shows
      // as 0x0a.
      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chType]", "0x{0:x2}", chType);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret;
      }

      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chNum]", "0x{0:x2}", chNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret;
      }

      return ret;
    }

    /// <summary>
    /// Returns TDR_ERR_INVALID_BUFFER_PARAMETER for an empty array or a size beyond its length;
    /// otherwise returns whatever the overload below returns.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
      if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrReadBuf destBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
      return getSizeInfo(destBuf, ref sizeInfo);
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo, so no size prefix
    /// can be obtained for this record.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
      return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

  }
  
  /// <summary>
  /// Selector-driven union: selector 1 means the payload is stLottery, and any other value means
  /// the single byte chReq. The class keeps no record of which case was used, so callers must carry
  /// the selector alongside the bytes.
  /// </summary>
  public class CSLotteryDataC
  {
    public sbyte chReq = 0;
    /// <summary>
    /// Created on demand by select. It stays null until selector 1 is first used and is then reused
    /// by every later call.
    /// </summary>
    public CSLotteryOpData stLottery = null;

    public CSLotteryDataC()
    {
	  }

    public static readonly uint BASEVERSION = 0x1;
    public static readonly uint CURRVERSION = 0x1;

    /// <summary>
    /// Returns stLottery for selector 1, creating it on first use, and null for any other value; a
    /// null result sends every other method down the chReq path. Example: select(1) twice returns
    /// the same object, while select(0) or select(2) returns null.
    /// </summary>
    public tsf4g_csharp_interface select(long selector)
    {
      long selectorTemp = selector;
      if (1 == selectorTemp) {
        if (null == stLottery)
        {
          stLottery = new CSLotteryOpData();
        }
        return stLottery;
      }
      return null;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType construct(long selector)
    {

      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

      // Selector 1 defers to CSLotteryOpData.construct and leaves chReq alone; any other selector
      // resets chReq to 0.
      tsf4g_csharp_interface data = select(selector);
      if (null != data)
      {
        return data.construct();
      }

      chReq = 0;

      return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(selector, ref srcBuf, cutVer);

      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == ret) {
        buffer = srcBuf.getBeginPtr();
        usedSize = srcBuf.getUsedSize();
      }

      return ret;
    }

    /// <summary>
    /// Example: selector 1 writes chType and chNum (two bytes), while selector 0 writes only chReq
    /// (one byte).
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
      if (0 == cutVer || CURRVERSION < cutVer) {
        cutVer = CURRVERSION;
      }

      if (BASEVERSION > cutVer) {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }


      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

      tsf4g_csharp_interface data = select(selector);
      if (null != data)
      {
        // The normalised cutVer is forwarded, and the nested pack clamps it again in the same way.
        return data.pack(ref destBuf, cutVer);
      }

      ret = destBuf.writeInt8(chReq);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret;
      }

      return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrReadBuf destBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(selector, ref destBuf, cutVer);

      usedSize = destBuf.getUsedSize();

      return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
      if (0 == cutVer || CURRVERSION < cutVer) {
        cutVer = CURRVERSION;
      }

      if (BASEVERSION > cutVer) {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }


      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

      // Must match the selector used when packing: reading with 1 bytes that were written with 0
      // would try to consume two bytes where only one was written.
      tsf4g_csharp_interface data = select(selector);
      if (null != data)
      {
        return data.unpack(ref srcBuf, cutVer);
      }
      ret = srcBuf.readInt8(ref chReq);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret;
      }

      return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }

      tsf4g_tdr_csharp.TdrReadBuf destBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
      tsf4g_tdr_csharp.TdrError.ErrorType ret = load(selector, ref destBuf, cutVer);

      usedSize = destBuf.getUsedSize();

      return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
      // As in CSLotteryOpData.load, disableEndian is applied before the version check and before
      // dispatch; selector 1 then calls it again inside the nested load.
      srcBuf.disableEndian();

      if (0 == cutVer || CURRVERSION < cutVer) {
        cutVer = CURRVERSION;
      }

      if (BASEVERSION > cutVer) {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }


      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

      tsf4g_csharp_interface data = select(selector);
      if (null != data)
      {
        return data.load(ref srcBuf, cutVer);
      }
      ret = srcBuf.readInt8(ref chReq);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret;
      }

      return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator) {

      tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
      tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(selector, ref destBuf, indent, separator);

      buffer = destBuf.getVisualBuf();

      return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(long selector, ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

      // Calling visualize with selector 1 creates stLottery if it was null and prints that default
      // record's fields.
      tsf4g_csharp_interface data = select(selector);
      if (null != data)
      {
        return data.visualize(ref destBuf, indent, separator);
      }

      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chReq]", "0x{0:x2}", chReq);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
        return ret;
      }

      return ret;
    }

  }
}
