/*
 * Holds a table of exactly 30 ResGameScore records plus a count iTotal, and serializes it by
 * writing or reading iTotal and then handing the same TdrWriteBuf or TdrReadBuf to each record in
 * index order. iTotal is carried through every path but never bounds a loop, so all 30 slots are
 * packed, unpacked and loaded, and visualize walks all 30 too. An error from any record stops the
 * walk and is returned, and records already read stay changed. Because the records read one after
 * another from the shared buffer, the table's bytes are iTotal followed by the 30 records' own
 * formats.
 */
using tsf4g_tdr_csharp;

namespace conf
{
public class ResGameScoreTab : tsf4g_csharp_interface, IPackable, IUnpackable
{


  public int iTotal;
  /// <summary>
  /// Fixed at 30 slots, each filled by the constructor, since pack, unpack and load call into every
  /// slot without null checks.
  /// </summary>
  public ResGameScore[] astGameScoreList = new ResGameScore[30];

  public ResGameScoreTab()
  {
    
    for (int i = 0; i < 30; ++ i)
    {
      this.astGameScoreList[i] = new ResGameScore();
    }
  }
  
  public static readonly uint BASEVERSION = 1;
  public static readonly uint CURRVERSION = 1;
  /// <summary>
  /// Resets iTotal to 0 and applies each record's own defaults (iMinValue -1, iMaxValue 65535); the
  /// first failing record stops the loop.
  /// </summary>
  public TdrError.ErrorType construct()
  {
     TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
		iTotal = 0;
		for (int i = 0; i < 30; ++i)
		{
			ret = astGameScoreList[i].construct();
			if(ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
		}
		
		
		
		
		
		return ret;
  }
  
  /// <summary>
  /// On success buffer is replaced by the write buffer's start and usedSize holds the bytes
  /// written; on failure both are left as they were.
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
    
    // cutVer 0 or above CURRVERSION is clamped to 1 and then passed unchanged to every record.
    if (0 == cutVer || CURRVERSION < cutVer)
    {
      cutVer = CURRVERSION;
    }
    
    if (BASEVERSION > cutVer)
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }
    
    
    {
      ret = destBuf.writeInt32(this.iTotal);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    } 
      // Writes all 30 records whatever iTotal says, each in ResGameScore's length-prefixed string
      // format.
      for (int i = 0; i < 30; ++i)
      {
        ret = astGameScoreList[i].pack(ref destBuf, cutVer);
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
    // usedSize reports the bytes consumed even after a failed unpack.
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
      // Reads the 30 records back in the order pack wrote them; a record whose string prefix fails
      // its checks ends the table read there.
      for (int i = 0; i < 30; ++i)
      {
        ret = astGameScoreList[i].unpack(ref srcBuf, cutVer);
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
    // load uses each record's fixed 140-byte layout, so a full table read takes 4 + 30 × 140 =
    // 4204 bytes.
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
      for (int i = 0; i < 30; ++i)
      {
        ret = astGameScoreList[i].load(ref srcBuf, cutVer);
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
	    for (int i = 0; i < 30; ++i)
	    {
	      if(null == astGameScoreList[i])
	      {
	          continue;
	      }
	      
	      // Prints the array label with index i before the record's own fields.
	      ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astGameScoreList]" , i, true);
	      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	      {
	        return ret;
	      }
	      // A negative indent is handed down as is; otherwise nested records print one level
	      // deeper, e.g. indent 0 here prints records at 1.
	      if (0 > indent)
	      {
	        ret = astGameScoreList[i].visualize(ref destBuf, indent, separator);
	      }
	      else
	      {
	        ret = astGameScoreList[i].visualize(ref destBuf, indent + 1, separator);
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
  /// Reports TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf.
  /// </summary>
  public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
  {

    return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;		
  }
}
}
