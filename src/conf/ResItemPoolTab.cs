/*
 * Holds up to 512 ResItemPool entries with a count iTotal, and serializes them by writing or
 * reading iTotal and then passing the shared TdrWriteBuf or TdrReadBuf to the entries in index
 * order. pack and unpack treat iTotal as the number of entries that follow and reject counts below
 * 0 or above 512. load reads iTotal and then all 512 slots regardless of it. visualize shows only
 * the first iTotal entries, and each path returns the first error it meets.
 */
using tsf4g_tdr_csharp;

namespace conf
{
public class ResItemPoolTab : tsf4g_csharp_interface, IPackable, IUnpackable
{


  public int iTotal;
  /// <summary>
  /// Starts with 512 entries made by the constructor; unpack and load may replace it with a new
  /// array when it is shorter than they need.
  /// </summary>
  public ResItemPool[] astData = new ResItemPool[512];

  public ResItemPoolTab()
  {
    
    for (int i = 0; i < 512; ++ i)
    {
      this.astData[i] = new ResItemPool();
    }
  }
  
  public static readonly uint BASEVERSION = 1;
  public static readonly uint CURRVERSION = 1;
  /// <summary>
  /// Returns success without resetting iTotal or the entries.
  /// </summary>
  public TdrError.ErrorType construct()
  {
     return TdrError.ErrorType.TDR_NO_ERROR;
  }
  
  /// <summary>
  /// buffer and usedSize are updated only when packing succeeds.
  /// </summary>
  public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
  {
    if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
    {
        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }
    TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
    TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
    if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
    {
        buffer = destBuf.getBeginPtr();
        usedSize = destBuf.getUsedSize();
    }
    return iRet;
  }

  public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
  {
    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
    
    if (0 == cutVer || CURRVERSION < cutVer)
    {
      cutVer = CURRVERSION;
    }
    
    if (BASEVERSION > cutVer)
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }
    
    
    {
      // The count is written before it is checked, so a rejected iTotal has already put 4 bytes
      // into destBuf when the error is returned.
      ret = destBuf.writeInt32(this.iTotal);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
      // iTotal must lie in 0..512 and not exceed the array length; e.g. iTotal 3 packs
      // astData[0..2] and skips the rest.
      if (0 > this.iTotal)
	    {
	      return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
  	  }
  	  if (512 < this.iTotal)
	    {
	      return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	    }
      if (astData.Length < this.iTotal)
	    {
	      return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
	    }
	    for (int i = 0; i < this.iTotal; ++i)
	    {
	      ret = astData[i].pack(ref destBuf, cutVer);
	      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	      {
	        return ret;
	      }
	    } 
    }
    
    
    
    
    
    return ret;
  }

  public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
  {
    if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
    {
        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }
    TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
    TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
    // usedSize is set even when unpack fails.
    usedSize = srcBuf.getUsedSize();
    return iRet;
  }

  public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
  {
    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
    
    if (0 == cutVer || CURRVERSION < cutVer)
    {
      cutVer = CURRVERSION;
    }
    
    if (BASEVERSION > cutVer)
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }
    
    
    {
      ret = srcBuf.readInt32(ref this.iTotal);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
      // The count comes from the data: a negative value or one above 512 is rejected before
      // anything is allocated or read.
      if (0 > this.iTotal)
	    {
	      return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
  	  }
  	  if (512 < this.iTotal)
	    {
	      return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	    }
      // If the array is shorter than the count, it is replaced by a new one of exactly iTotal
      // fresh entries, and the old entries are dropped.
      if (astData.Length < this.iTotal)
	    {
	      this.astData = new ResItemPool[this.iTotal];
        for (int i = 0; i < this.iTotal; ++i)
        {
          this.astData[i] = new ResItemPool();
        } 
	    }
	    // Only the first iTotal entries are read; slots after them keep whatever they held before.
	    for (int i = 0; i < this.iTotal; ++i)
	    {
	      ret = astData[i].unpack(ref srcBuf, cutVer);
	      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	      {
	        return ret;
	      }
	    } 
    }
    
    
    
    
    
    return ret;
  }

  public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
  {
    if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
    {
        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }
    TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
    TdrError.ErrorType iRet = load(ref srcBuf, cutVer); 
    usedSize = srcBuf.getUsedSize();
    return iRet;
  }

  public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
  {
    // Fixed-layout path: the count read is stored, but every one of the 512 slots is loaded, so
    // iTotal 3 still reads 512 entries.
    srcBuf.disableEndian();

    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
    
    if (0 == cutVer || CURRVERSION < cutVer)
    {
      cutVer = CURRVERSION;
    }
    
    if (BASEVERSION > cutVer)
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }
    
    
    {
	    ret = srcBuf.readInt32(ref this.iTotal);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
  	  // A shorter array is swapped for 512 fresh entries so every slot exists before loading.
  	  if (astData.Length < 512)
	    {
	      this.astData = new ResItemPool[512];
        for (int i = 0; i < 512; ++i)
        {
          this.astData[i] = new ResItemPool();
        } 
	    }
	    for (int i = 0; i < 512; ++i)
	    {
	      ret = astData[i].load(ref srcBuf, cutVer);
	      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	      {
	        return ret;
	      }
	    } 
    }
    
    
    
    
    
    return ret;
  }

  public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
  {
    TdrVisualBuf destBuf = new TdrVisualBuf();
    TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
    buffer = destBuf.getVisualBuf();
    return iRet;
  }

  public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
  {
    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
    
    
    
    {
      ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}",iTotal);
      
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
  	  // The same 0..512 range as pack is checked before printing, since iTotal bounds the loop
  	  // below.
  	  if (0 > this.iTotal)
	    {
	      return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
  	  }
  	  if (512 < this.iTotal)
	    {
	      return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	    }
	    for (int i = 0; i < this.iTotal; ++i)
	    {
	      // Null slots are skipped without printing their label.
	      if(null == astData[i])
	      {
	          continue;
	      }
	      
	      ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]" , i, true);
	      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	      {
	        return ret;
	      }
	      // A negative indent passes through unchanged; otherwise entries print one level deeper.
	      if (0 > indent)
	      {
	        ret = astData[i].visualize(ref destBuf, indent, separator);
	      }
	      else
	      {
	        ret = astData[i].visualize(ref destBuf, indent + 1, separator);
	      }
	      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	      {
	        return ret;
	      }
	    } 
    }
    
    
    return ret;
  }

  public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
  {
    if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
    {
    	return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
    }

    TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

    return getSizeInfo(srcBuf, ref sizeInfo);
  }

  /// <summary>
  /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf.
  /// </summary>
  public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
  {

    return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;		
  }
}
}
