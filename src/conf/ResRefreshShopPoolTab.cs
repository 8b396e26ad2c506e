/*
 * Holds a table of refresh shop pools: a count iTotal and a 512-slot array, read and written
 * through the same TDR buffer protocol as its entries. pack and unpack treat iTotal as the number
 * of used entries: they check that it lies in 0..512 and handle only that many pools after the
 * count. load instead reads the count and then all 512 pools, whatever the count says. Each
 * entry's methods share the caller's buffer, so the whole table passes through one read or write
 * cursor.
 */
using tsf4g_tdr_csharp;

namespace conf
{
public class ResRefreshShopPoolTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
    public int iTotal;
    /// <summary>
    /// Preallocated to 512 by the constructor; only the first iTotal entries are used by pack,
    /// unpack and visualize.
    /// </summary>
    public ResRefreshShopPool[] astData;

    /// <summary>
    /// Constructor
    /// </summary> 
    public ResRefreshShopPoolTab()
    {
      // Allocating 512 pools up front means load and unpack normally fill existing objects instead
      // of allocating new ones.
      this.astData = new ResRefreshShopPool[512];
      for (int i=0; i<512; i++) {
        this.astData[i] = new ResRefreshShopPool();
      }
    }

    /// <summary>
    /// The baseline version no of the related architecture about ResRefreshShopPoolTab.
    /// </summary> 
    public static readonly uint BASEVERSION = 1;

    /// <summary>
    /// The current version no of the related architecture about ResRefreshShopPoolTab.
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
    /// Writes iTotal first and only then range-checks it, so an out-of-range count returns an error
    /// after the count is already in destBuf. The byte[] wrapper then leaves buffer and usedSize as
    /// they were.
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

      iRet = destBuf.writeInt32(this.iTotal);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }
      // Example: iTotal -1 gives TDR_ERR_MINUS_REFER_VALUE, and 600 gives
      // TDR_ERR_REFER_SURPASS_COUNT. A count of 3 with a 2-element astData gives
      // TDR_ERR_VAR_ARRAY_CONFLICT, and iTotal 0 writes only the count.
      if (0 > this.iTotal) {
        return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
      }
      if (512 < this.iTotal) {
        return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
      }
      if (astData.Length < this.iTotal) {
        return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
      }
      for(int i=0; i<this.iTotal; i++) {
        iRet = astData[i].pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
          return iRet;
        }
      }
      return iRet;
    }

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
    /// Mirrors pack: reads the count, applies the same 0..512 bounds, then unpacks that many pools
    /// in place.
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

      iRet = srcBuf.readInt32(ref this.iTotal);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }
      if (0 > this.iTotal) {
        return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
      }
      if (512 < this.iTotal) {
        return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
      }
      // If astData was replaced with a shorter array, it is reallocated to exactly iTotal fresh
      // pools and the old entries are dropped; for example, length 10 and iTotal 40 gives 40 new
      // objects. A long enough array is kept, and slots from iTotal on keep their old contents.
      if (astData.Length < this.iTotal) {
        astData = new ResRefreshShopPool[this.iTotal];
        for (int i=0; i<this.iTotal; i++) {
          astData[i] = new ResRefreshShopPool();
        }
      }
      for(int i=0; i<this.iTotal; i++) {
        iRet = astData[i].unpack(ref srcBuf, cutVer);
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
    /// Unlike unpack, the layout read here always has 512 pool records after the count, and iTotal
    /// is stored without any range check. A later visualize or pack returns an error if the count
    /// falls outside 0..512.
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

      iRet = srcBuf.readInt32(ref this.iTotal);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }
      // Ensures there are 512 entries before the fixed-length loop; a shorter array is replaced by
      // 512 fresh pools.
      if (astData.Length < 512) {
        astData = new ResRefreshShopPool[512];
        for(int i=0; i<512; i++) {
          astData[i] = new ResRefreshShopPool();
        }
      }
      for(int i=0; i<512; i++) {
        iRet = astData[i].load(ref srcBuf, cutVer);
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
    /// Prints iTotal first, so an out-of-range count still appears in the dump before the error is
    /// returned.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
      TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

      iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", this.iTotal);
      if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
        return iRet;
      }
      if (0 > this.iTotal) {
        return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
      }
      if (512 < this.iTotal) {
        return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
      }
      // Only the first iTotal entries are dumped; null ones are skipped, and a non-negative indent
      // moves each pool one level deeper.
      for (int i=0; i<this.iTotal; i++) {
        if (null == this.astData[i]) {
          continue;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
          return iRet;
        }
        if (0 > indent) {
          iRet = this.astData[i].visualize(ref destBuf, indent, separator);
        }else {
          iRet = this.astData[i].visualize(ref destBuf, (indent+1), separator);
        }
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
          return iRet;
        }
      }
      return iRet;
    }

    /// <summary>
    /// Validates only the array length and size before delegating.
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
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, leaving sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
      return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

  };
}
