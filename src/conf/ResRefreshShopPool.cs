/*
 * Holds one refresh shop pool: an ID plus a fixed set of two ResGuaranteeItem and twenty
 * ResNonGuaranteeItem entries. It is serialised as the ID followed by every slot in array order.
 * The byte[] overloads validate and wrap the buffer; the buffer overloads then pass the same
 * TdrWriteBuf or TdrReadBuf by reference to each child's matching pack, unpack or load, so one
 * cursor advances through all 22 children. visualize prints the ID and then each child under an
 * indexed label, one indent level deeper. ResRefreshShopPoolTab holds up to 512 of these.
 */
using tsf4g_tdr_csharp;

namespace conf
{
public class ResRefreshShopPool : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
    public int iID;
    /// <summary>
    /// Always 2 elements; pack, unpack and load index exactly two.
    /// </summary>
    public ResGuaranteeItem[] astGuaranteeItem;
    /// <summary>
    /// Always 20 elements; pack, unpack and load index exactly twenty.
    /// </summary>
    public ResNonGuaranteeItem[] astNonGuaranteeItem;

    /// <summary>
    /// Constructor
    /// </summary> 
    public ResRefreshShopPool()
    {
      // Filling every slot here lets pack, unpack and load call members on each element without
      // null checks; the counts 2 and 20 must match the loops in those methods.
      this.astGuaranteeItem = new ResGuaranteeItem[2];
      for (int i=0; i<2; i++) {
        this.astGuaranteeItem[i] = new ResGuaranteeItem();
      }
      this.astNonGuaranteeItem = new ResNonGuaranteeItem[20];
      for (int i=0; i<20; i++) {
        this.astNonGuaranteeItem[i] = new ResNonGuaranteeItem();
      }
    }

    /// <summary>
    /// The baseline version no of the related architecture about ResRefreshShopPool.
    /// </summary> 
    public static readonly uint BASEVERSION = 1;

    /// <summary>
    /// The current version no of the related architecture about ResRefreshShopPool.
    /// </summary> 
    public static readonly uint CURRVERSION = 1;

    public TdrError.ErrorType construct()
    {
      return TdrError.ErrorType.TDR_NO_ERROR;
    }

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

    /// <summary>
    /// Clamps cutVer as the item types do, then writes the ID and passes the clamped value to every
    /// child. Every slot is written whether or not it holds meaningful data, so the record is
    /// always one ID followed by 2 guaranteed and 20 non-guaranteed records.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
      TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || CURRVERSION < cutVer) {
        cutVer = CURRVERSION;
      }
      if (BASEVERSION > cutVer) {
        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      iRet = destBuf.writeInt32(this.iID);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      // Guaranteed items go first, then non-guaranteed ones; unpack and load read them in the same
      // order.
      for (int i=0; i<2; i++) {
        iRet = astGuaranteeItem[i].pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
          return iRet;
        }
      }
      for (int i=0; i<20; i++) {
        iRet = astNonGuaranteeItem[i].pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
          return iRet;
        }
      }
      return iRet;
    }

    /// <summary>
    /// usedSize is updated even on failure, unlike pack, which leaves it untouched.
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

    /// <summary>
    /// Reads into the existing child objects in place; a failure at slot k leaves the slots after k
    /// holding their previous values.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
      TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || CURRVERSION < cutVer) {
        cutVer = CURRVERSION;
      }
      if (BASEVERSION > cutVer) {
        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      iRet = srcBuf.readInt32(ref this.iID);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      for (int i=0; i<2; i++) {
        iRet = astGuaranteeItem[i].unpack(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
          return iRet;
        }
      }
      for (int i=0; i<20; i++) {
        iRet = astNonGuaranteeItem[i].unpack(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
          return iRet;
        }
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

    /// <summary>
    /// Calls disableEndian on the buffer before reading the ID, and each child's load calls it
    /// again on the same buffer; the structure otherwise mirrors unpack.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
      srcBuf.disableEndian();
      TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
      if (0 == cutVer || CURRVERSION < cutVer) {
        cutVer = CURRVERSION;
      }
      if (BASEVERSION > cutVer) {
        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      iRet = srcBuf.readInt32(ref this.iID);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      for (int i=0; i<2; i++) {
        iRet = astGuaranteeItem[i].load(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
          return iRet;
        }
      }
      for (int i=0; i<20; i++) {
        iRet = astNonGuaranteeItem[i].load(ref srcBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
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
    /// Prints iID at the given indent, then, for each non-null slot, an indexed header at that
    /// indent followed by the child's fields.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
      TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

      iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", this.iID);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }

      for (int i=0; i<2; i++) {
        if (null == this.astGuaranteeItem[i]) {
          continue;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astGuaranteeItem]", i, true);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
          return iRet;
        }
        // A negative indent is passed on unchanged; otherwise children go one level deeper. For
        // example, indent 0 puts the header at 0 and the item's fields at 1.
        if (0 > indent) {
          iRet = this.astGuaranteeItem[i].visualize(ref destBuf, indent, separator);
        }else {
          iRet = this.astGuaranteeItem[i].visualize(ref destBuf, (indent+1), separator);
        }
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
          return iRet;
        }
      }
      for (int i=0; i<20; i++) {
        // Null slots are skipped silently, so a dump can show fewer than 20 entries.
        if (null == this.astNonGuaranteeItem[i]) {
          continue;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astNonGuaranteeItem]", i, true);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
          return iRet;
        }
        if (0 > indent) {
          iRet = this.astNonGuaranteeItem[i].visualize(ref destBuf, indent, separator);
        }else {
          iRet = this.astNonGuaranteeItem[i].visualize(ref destBuf, (indent+1), separator);
        }
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
          return iRet;
        }
      }
      return iRet;
    }

    /// <summary>
    /// Checks only the array length and size, then delegates.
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
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO; sizeInfo stays as passed.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
      return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

  };
}
