/*
 * Holds one game-score record (an id, a minimum, a maximum and two 64-byte zero-terminated byte
 * strings) and converts it to and from bytes through the tsf4g TDR buffer types. The byte[]
 * overloads of pack, unpack and load check the buffer, wrap it in a TdrWriteBuf or TdrReadBuf and
 * call the buffer overloads, which handle the fields in one fixed order: iID, iMinValue,
 * iMaxValue, szName, szIcon. pack and unpack use a format where each string carries a 4-byte
 * length prefix. load reads a fixed 64-byte slot per string with no prefix, so bytes from one path
 * don't match the other. Each step returns the first non-success code at once, and any fields read
 * before it stay overwritten.
 */
using System;
using tsf4g_tdr_csharp;

namespace conf
{
public class ResGameScore : tsf4g_csharp_interface, IPackable, IUnpackable
{


  public int iID;
  public int iMinValue;
  public int iMaxValue;
  /// <summary>
  /// Name as a zero-terminated byte string; pack accepts at most 63 bytes before the terminator,
  /// and unpack may swap this array for a larger one of up to 64 bytes.
  /// </summary>
  public byte[] szName = new byte[64];
  public byte[] szIcon = new byte[64];

  public ResGameScore()
  {
    
  }
  
  /// <summary>
  /// Both versions are 1, so the clamping in pack, unpack and load turns every cutVer into 1.
  /// </summary>
  public static readonly uint BASEVERSION = 1;
  public static readonly uint CURRVERSION = 1;
  public static readonly uint LENGTH_szName = 64;
  public static readonly uint LENGTH_szIcon = 64;
  /// <summary>
  /// Sets defaults a plain new ResGameScore lacks: the constructor leaves all three ints at 0,
  /// while construct puts iMinValue at -1 and iMaxValue at 65535; szName and szIcon are left
  /// unchanged.
  /// </summary>
  public TdrError.ErrorType construct()
  {
     TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
		iID = 0;
		iMinValue = -1;
		iMaxValue = 65535;
		
		return ret;
  }
  
  /// <summary>
  /// On success the caller's buffer reference is replaced by the write buffer's start and usedSize
  /// gets the bytes written; on failure both keep their old values. size may not exceed the array
  /// length.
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
    
    // A cutVer of 0 means the current version, and one above CURRVERSION is lowered to it, e.g. 5
    // becomes 1.
    if (0 == cutVer || CURRVERSION < cutVer)
    {
      cutVer = CURRVERSION;
    }
    
    if (BASEVERSION > cutVer)
    {
      return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    }
    
    
    {
      ret = destBuf.writeInt32(this.iID);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }

      ret = destBuf.writeInt32(this.iMinValue);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }

      ret = destBuf.writeInt32(this.iMaxValue);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
	    {
	    // Remember where the 4-byte length goes and reserve it; the real length is written back
	    // there once the string and its terminator are out.
	    int usedbyVarStrLen = destBuf.getUsedSize();
      ret = destBuf.reserve(4);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
	    int begPosOfStr = destBuf.getUsedSize();
      int bufLenOfStr = TdrTypeUtil.cstrlen(szName);
      // cstrlen counts bytes up to the first zero; 64 or more would leave no room for the
      // terminator within LENGTH_szName.
      if(64 <= bufLenOfStr)
	    {
	      return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
	    }
      ret = destBuf.writeCString(szName, bufLenOfStr);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
      ret = destBuf.writeUInt8(0x00);
      if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
	    // The prefix counts the terminator: "Gold" gives 4 bytes plus the 0, so 5 goes into the
	    // reserved slot and the whole field takes 9 bytes.
	    int lenOfStr = destBuf.getUsedSize() - begPosOfStr;
      ret = destBuf.writeUInt32((UInt32)lenOfStr, usedbyVarStrLen);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
	    }
	    {
	    // Same prefix-then-string layout as szName.
	    int usedbyVarStrLen = destBuf.getUsedSize();
      ret = destBuf.reserve(4);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
	    int begPosOfStr = destBuf.getUsedSize();
      int bufLenOfStr = TdrTypeUtil.cstrlen(szIcon);
      if(64 <= bufLenOfStr)
	    {
	      return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
	    }
      ret = destBuf.writeCString(szIcon, bufLenOfStr);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
      ret = destBuf.writeUInt8(0x00);
      if (ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
	    int lenOfStr = destBuf.getUsedSize() - begPosOfStr;
      ret = destBuf.writeUInt32((UInt32)lenOfStr, usedbyVarStrLen);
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
    // usedSize is set even when unpacking fails, showing how far the read got.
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
      ret = srcBuf.readInt32(ref this.iID);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }

      ret = srcBuf.readInt32(ref this.iMinValue);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }

      ret = srcBuf.readInt32(ref this.iMaxValue);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
	    {
	      UInt32 usedbyStrLen = 0;
	      ret = srcBuf.readUInt32(ref usedbyStrLen);
 	      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	      {
	        return ret;
	      }
	      // The prefix comes from the data: it must fit in the bytes left, and a value above the
	      // current array size may grow the array only up to LENGTH_szName (64).
	      if (usedbyStrLen > srcBuf.getLeftSize())
	      {
	        return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
	      }
	      if (usedbyStrLen > szName.GetLength(0))
	      {
          if (usedbyStrLen <= LENGTH_szName)
          {
	          szName = new byte[usedbyStrLen];
	        }
	        else
	        {
	          return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
	        }
	      }
	      // A length of 0 would leave no place for the terminator checked below.
	      if (1 > usedbyStrLen)
	      {
	        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
	      }
        ret = srcBuf.readCString(ref szName, (int)usedbyStrLen);
	      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	      {
	        return ret;
	      }
        // The last byte read must be the terminator; this also makes cstrlen below stop inside the
        // bytes just read rather than in older contents of the array.
        if (0x00 != szName[usedbyStrLen-1])
        {
          return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
	      // Requiring cstrlen + 1 to equal the prefix rejects an embedded zero: prefix 5 with
	      // bytes "Go\0d\0" gives 2 + 1 = 3 and fails, while "Gold\0" gives 4 + 1 = 5 and passes.
	      int realBufLenOfAlignedStr = TdrTypeUtil.cstrlen(szName) + 1;
	      if(usedbyStrLen != realBufLenOfAlignedStr)
	      {
	        return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
	      }
	    }
	    {
	      // szIcon gets the same checks as szName.
	      UInt32 usedbyStrLen = 0;
	      ret = srcBuf.readUInt32(ref usedbyStrLen);
 	      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	      {
	        return ret;
	      }
	      if (usedbyStrLen > srcBuf.getLeftSize())
	      {
	        return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
	      }
	      if (usedbyStrLen > szIcon.GetLength(0))
	      {
          if (usedbyStrLen <= LENGTH_szIcon)
          {
	          szIcon = new byte[usedbyStrLen];
	        }
	        else
	        {
	          return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
	        }
	      }
	      if (1 > usedbyStrLen)
	      {
	        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
	      }
        ret = srcBuf.readCString(ref szIcon, (int)usedbyStrLen);
	      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	      {
	        return ret;
	      }
        if (0x00 != szIcon[usedbyStrLen-1])
        {
          return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
	      int realBufLenOfAlignedStr = TdrTypeUtil.cstrlen(szIcon) + 1;
	      if(usedbyStrLen != realBufLenOfAlignedStr)
	      {
	        return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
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

  /// <summary>
  /// Fixed-width path: 3 × 4 + 64 + 64 = 140 bytes per record, with no length prefixes and no
  /// terminator checks, each string slot copied as 64 raw bytes. disableEndian is called on the
  /// buffer before any read.
  /// </summary>
  public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
  {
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
      ret = srcBuf.readInt32(ref this.iID);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
      ret = srcBuf.readInt32(ref this.iMinValue);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
      ret = srcBuf.readInt32(ref this.iMaxValue);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
      int strPartLen = 64;
	    // An array shorter than the 64-byte slot is replaced so the whole slot fits.
	    if (szName.GetLength(0) < strPartLen)
	    {
        szName = new byte[LENGTH_szName];
	    }
      ret = srcBuf.readCString(ref szName, strPartLen);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
      strPartLen = 64;
	    if (szIcon.GetLength(0) < strPartLen)
	    {
        szIcon = new byte[LENGTH_szIcon];
	    }
      ret = srcBuf.readCString(ref szIcon, strPartLen);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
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

  /// <summary>
  /// Prints each field as a labelled entry through TdrBufUtil, the integers with the "{0:d}" format
  /// and the strings via printString, all at the given indent.
  /// </summary>
  public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
  {
    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
    
    
    
    {
      ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}",iID);
      
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
      ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMinValue]", "{0:d}",iMinValue);
      
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }
      ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMaxValue]", "{0:d}",iMaxValue);
      
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }

      ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szName]", szName);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
	    }

      ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szIcon]", szIcon);
      if(ret != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	      return ret;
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
  /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf and leaves sizeInfo as given; the
  /// byte[] overload reaches this after its bounds check.
  /// </summary>
  public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
  {

    return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;		
  }
}
}
