/*
 * Holds one non-guaranteed item entry of five numeric fields and converts it to and from a binary
 * buffer and a text dump. The byte[] overloads of pack, unpack and load check the buffer, wrap it
 * in a TdrWriteBuf or TdrReadBuf and call the buffer overloads. Those overloads handle the fields
 * one by one in declaration order and stop at the first error. ResRefreshShopPool calls the buffer
 * overloads for each of its twenty slots, so one stream cursor runs through every item in turn.
 */
using tsf4g_tdr_csharp;

namespace conf
{
public class ResNonGuaranteeItem : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
    /// <summary>
    /// Field order here matches the write order in pack and the read order in unpack and load;
    /// reordering any of them changes the binary layout and breaks reading of data written before
    /// the change.
    /// </summary>
    public int iResID;
    public ushort wNum;
    public int iProb;
    public sbyte chMoneyType;
    public int iMoneyPrice;

    /// <summary>
    /// The baseline version no of the related architecture about ResNonGuaranteeItem.
    /// </summary> 
    public static readonly uint BASEVERSION = 1;

    /// <summary>
    /// The current version no of the related architecture about ResNonGuaranteeItem.
    /// </summary> 
    public static readonly uint CURRVERSION = 1;

    public TdrError.ErrorType construct()
    {
      return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Rejects a null or empty buffer and a size larger than the array, then serialises into the
    /// first size bytes. Only on success are buffer and usedSize replaced, with the write buffer's
    /// start array and used count; on any error both keep the values the caller passed in.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || 0 == buffer.GetLength(0) || size>buffer.GetLength(0)) {
        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }
      TdrWriteBuf refBeginWriteBuf = new TdrWriteBuf(ref buffer, size);
      TdrError.ErrorType iRet = pack(ref refBeginWriteBuf, cutVer);
      if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
        buffer = refBeginWriteBuf.getBeginPtr();
        usedSize = refBeginWriteBuf.getUsedSize();
      }
      return iRet;
    }

    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
      TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
      // A cutVer of 0 or above CURRVERSION is clamped: with CURRVERSION 1, a cutVer of 0 or 7 both
      // become 1. No field of this type depends on cutVer beyond this check.
      if (0 == cutVer || CURRVERSION < cutVer) {
        cutVer = CURRVERSION;
      }
      if (BASEVERSION > cutVer) {
        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      // Each write result is checked at once; on a failure the remaining fields are not written,
      // and whatever was already written stays in destBuf.
      iRet = destBuf.writeInt32(this.iResID);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      iRet = destBuf.writeUInt16(this.wNum);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      iRet = destBuf.writeInt32(this.iProb);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      iRet = destBuf.writeInt8(this.chMoneyType);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      iRet = destBuf.writeInt32(this.iMoneyPrice);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }
      return iRet;
    }

    /// <summary>
    /// Same buffer checks as pack, but usedSize is set from the read buffer even when unpacking
    /// fails.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || 0 == buffer.GetLength(0) || size>buffer.GetLength(0)) {
        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }
      TdrReadBuf refBeginReadBuf = new TdrReadBuf(ref buffer, size);
      TdrError.ErrorType iRet = unpack(ref refBeginReadBuf, cutVer);
      usedSize = refBeginReadBuf.getUsedSize();
      return iRet;
    }

    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
      TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || CURRVERSION < cutVer) {
        cutVer = CURRVERSION;
      }
      if (BASEVERSION > cutVer) {
        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      // Reads back in the same order pack writes; a read error leaves the later fields holding
      // their old values.
      iRet = srcBuf.readInt32(ref this.iResID);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      iRet = srcBuf.readUInt16(ref this.wNum);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      iRet = srcBuf.readInt32(ref this.iProb);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      iRet = srcBuf.readInt8(ref this.chMoneyType);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      iRet = srcBuf.readInt32(ref this.iMoneyPrice);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }
      return iRet;
    }

    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
      if (null == buffer || 0 == buffer.GetLength(0) || size>buffer.GetLength(0)) {
        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }
      TdrReadBuf refBeginReadBuf = new TdrReadBuf(ref buffer, size);
      TdrError.ErrorType iRet = load(ref refBeginReadBuf, cutVer);
      usedSize = refBeginReadBuf.getUsedSize();
      return iRet;
    }

    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
      // load differs from unpack only in this call, made on the shared read buffer before any
      // field is read; field order and error handling are otherwise the same.
      srcBuf.disableEndian();
      TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || CURRVERSION < cutVer) {
        cutVer = CURRVERSION;
      }
      if (BASEVERSION > cutVer) {
        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      iRet = srcBuf.readInt32(ref this.iResID);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      iRet = srcBuf.readUInt16(ref this.wNum);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      iRet = srcBuf.readInt32(ref this.iProb);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      iRet = srcBuf.readInt8(ref this.chMoneyType);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      iRet = srcBuf.readInt32(ref this.iMoneyPrice);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }
      return iRet;
    }

    /// <summary>
    /// Builds a fresh TdrVisualBuf, dumps into it and hands back its text even when a print step
    /// failed, so buffer may then hold a partial dump.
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

      // Each field is printed with its bracketed name as the label; indent and separator are
      // passed through unchanged.
      iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResID]", "{0:d}", this.iResID);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wNum]", "{0:d}", this.wNum);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iProb]", "{0:d}", this.iProb);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      // chMoneyType is the only field printed in hexadecimal with two digits; the others are
      // printed as decimal.
      iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chMoneyType]", "0x{0:x2}", this.chMoneyType);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMoneyPrice]", "{0:d}", this.iMoneyPrice);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }
      return iRet;
    }

    /// <summary>
    /// Only the array length and size are checked before delegating.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
      if (0 == buffer.GetLength(0) || size>buffer.GetLength(0)) {
        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
      }
      TdrReadBuf refBeginReadBuf = new TdrReadBuf(ref buffer, size);
      return getSizeInfo(refBeginReadBuf, ref sizeInfo);
    }

    /// <summary>
    /// Ignores srcBuf and always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, leaving sizeInfo as passed.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
      return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

  };
}
