/*
 * Serializes a record made of a one-byte flag followed by one of two payload types, RoleDataDB or
 * DBCompress, chosen by that flag, using the TDR library. ZRoleDataDB writes or reads bIsCompress
 * first and passes it as the selector to RoleDataDBData. RoleDataDBData routes each call to
 * stUncompress for 0 or stCompress for 1, creating that member on first use. Every operation has a
 * byte-array overload that checks the buffer, wraps it in a TdrReadBuf or TdrWriteBuf and calls
 * the buffer overload. Both classes clamp cutVer the same way before any data moves.
 */
namespace cs
{
using System.Security.Cryptography;
using tsf4g_tdr_csharp;

/// <summary>
/// Acts as a union: only the member chosen by the selector is built, packed, read or printed, and
/// the other member is left as it is. Both fields stay null until select first asks for them.
/// </summary>
public class RoleDataDBData {
    public RoleDataDB stUncompress;
    public DBCompress stCompress;

    /// <summary>
    /// The same version range as ZRoleDataDB; each pack, unpack and load clamps cutVer into it
    /// before delegating.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 77;



    /// <summary>
    /// Maps selector 0 to stUncompress and 1 to stCompress, allocating the member lazily, so a
    /// later call returns the same instance with any data already read into it. Any other selector
    /// returns null, which every caller below turns into TDR_NO_ERROR without touching a buffer.
    /// </summary>
    public tsf4g_csharp_interface select (long selector) {
        switch (selector) {
        case 0:
            if (null == stUncompress) {
              stUncompress = new RoleDataDB(); 
           }
           return stUncompress;
        
        case 1:
           if (null == stCompress) {
              stCompress = new DBCompress(); 
           }
           return stCompress;
        
        default :
            break;
        }
        
        return null; 
    }

    /// <summary>
    /// For an unknown selector nothing is constructed and TDR_NO_ERROR is returned. For 0 or 1 the
    /// member is created if needed and its own construct result is returned.
    /// </summary>
    public TdrError.ErrorType construct (long selector) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface cs = select (selector);
        if (null != cs) {
           return cs.construct ();
        }

        return iRet;
    }

    public TdrError.ErrorType pack (long selector, ref byte[] buffer, int size, ref int usedSize,uint cutVer) {
      // buffer must be non-null here because GetLength is called on it directly. size may not
      // exceed its length, so size 10 with an 8-byte array fails before any writing.
      if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
          return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;    
      }

      TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
      TdrError.ErrorType iRet = pack (selector, ref destBuf,cutVer);

      // buffer and usedSize are updated only on success, so after a failed pack the caller's
      // usedSize keeps its old value.
      if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
          buffer = destBuf.getBeginPtr();
          usedSize = destBuf.getUsedSize();
      }

      return iRet;
    }

    public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf,uint cutVer) {
      // A cutVer of 0 or above CURRVERSION falls back to CURRVERSION: 0 and 100 both become 77,
      // while 5 is passed on as 5.
      if (0 == cutVer || CURRVERSION < cutVer) {
          cutVer = CURRVERSION;
      }

      if (BASEVERSION > cutVer)  {
          return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;   
      tsf4g_csharp_interface cs = select (selector);
      if (null != cs) {
            return cs.pack (ref destBuf, cutVer);
      }

      return iRet;
    }

    public TdrError.ErrorType unpack (long selector, ref byte[] buffer, int size, ref int usedSize,uint cutVer) {
      if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
          return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;    
      }

      TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
      TdrError.ErrorType iRet = unpack (selector, ref srcBuf,cutVer);
      // usedSize is set even when unpack fails, so it reports how far the read buffer had
      // advanced.
      usedSize = srcBuf.getUsedSize();        


      return iRet;
    }

    public TdrError.ErrorType unpack (long selector, ref TdrReadBuf srcBuf,uint cutVer) {
         if (0 == cutVer || CURRVERSION < cutVer) {
          cutVer = CURRVERSION;
      }

      if (BASEVERSION > cutVer)  {
          return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;   
      tsf4g_csharp_interface cs = select (selector);
      if (null != cs) {
            return cs.unpack (ref srcBuf, cutVer);
      }

      return iRet;
    }

    public TdrError.ErrorType load (long selector, ref byte[] buffer, int size, ref int usedSize,uint cutVer) {
      if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
          return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;    
      }

      TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
      TdrError.ErrorType iRet =load (selector, ref srcBuf,cutVer);
      usedSize = srcBuf.getUsedSize();        


      return iRet;
    }

    public TdrError.ErrorType load (long selector, ref TdrReadBuf srcBuf,uint cutVer) {
      // Load differs from unpack here only in switching off the read buffer's endian handling
      // before the member's own load is called.
      srcBuf.disableEndian();
      if (0 == cutVer || CURRVERSION < cutVer) {
          cutVer = CURRVERSION;
      }

      if (BASEVERSION > cutVer)  {
          return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }

      TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;   
      tsf4g_csharp_interface cs = select (selector);
      if (null != cs) {
            return cs.load (ref srcBuf, cutVer);
      }

      return iRet;
    }


    /// <summary>
    /// Text is collected in a fresh TdrVisualBuf and copied to buffer whatever the result, so a
    /// partial rendering comes back on error.
    /// </summary>
    public TdrError.ErrorType visualize (long selector, ref string buffer, int indent, char separator) {
        TdrVisualBuf  destBuf =  new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize (selector, ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();

        return iRet;
    }

    public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator) {
         TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface cs = select (selector);

        if (null != cs) {
            return cs.visualize (ref destBuf, indent, separator);
        }      

        return iRet;
    }

}

/// <summary>
/// Pairs the selector byte with the RoleDataDBData union. In the encoding the byte comes first and
/// decides which member follows.
/// </summary>
public class ZRoleDataDB : tsf4g_csharp_interface, IPackable, IUnpackable {
    /// <summary>
    /// 0 selects the RoleDataDB member and 1 the DBCompress member. Any other value carries no
    /// payload and still returns no error.
    /// </summary>
    public byte bIsCompress;
    public RoleDataDBData stData;

    /// <summary>
    /// stData is created eagerly, but its members are created only when construct, pack, unpack or
    /// load asks for one.
    /// </summary>
    public ZRoleDataDB () {
        stData =  new RoleDataDBData (); 
    }

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 77;



    /// <summary>
    /// Resets the flag to 0 and then constructs the matching member, so after construct
    /// stUncompress exists and stCompress is untouched.
    /// </summary>
    public TdrError.ErrorType construct () {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

                {
            bIsCompress = 0;
        }


        {
            long selector = bIsCompress;
            iRet = stData.construct (selector);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }            
        }


        return iRet;
    }

    public TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize,uint cutVer) {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;    
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = pack (ref destBuf,cutVer);

        if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }

    public TdrError.ErrorType pack (ref TdrWriteBuf destBuf,uint cutVer) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)  {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // The flag must be written before the payload because unpack reads it first to pick the
        // member. With bIsCompress 1 the output is a byte of value 1 followed by the DBCompress
        // encoding.
        iRet = destBuf.writeUInt8 (bIsCompress);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

        long selector = bIsCompress;
        iRet = stData.pack (selector, ref destBuf,cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

        return iRet;
    }

    public TdrError.ErrorType unpack (ref byte[] buffer, int size, ref int usedSize,uint cutVer) {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;    
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = unpack (ref srcBuf,cutVer);
        usedSize = srcBuf.getUsedSize();        


        return iRet;
    }

    public TdrError.ErrorType unpack (ref TdrReadBuf srcBuf,uint cutVer) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)  {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // The byte read here overwrites bIsCompress and drives the selector. Unpacking a record
        // with flag 1 therefore fills stCompress and leaves stUncompress as it was.
        iRet = srcBuf.readUInt8 (ref bIsCompress);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

        long selector = bIsCompress;
        iRet = stData.unpack (selector, ref srcBuf,cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

        return iRet;
    }

    public TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize,uint cutVer) {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;    
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet =load (ref srcBuf,cutVer);
        usedSize = srcBuf.getUsedSize();        


        return iRet;
    }

    public TdrError.ErrorType load (ref TdrReadBuf srcBuf,uint cutVer) {
        srcBuf.disableEndian();
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer) {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)  {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // Same order as unpack, but both the flag and the payload are read with endian handling
        // already disabled on srcBuf.
        iRet = srcBuf.readUInt8 (ref bIsCompress);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

        long selector = bIsCompress;
        iRet = stData.load (selector, ref srcBuf,cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
            return iRet;
        }

        return iRet;
    }

    public TdrError.ErrorType visualize (ref string buffer, int indent, char separator) {
        TdrVisualBuf  destBuf =  new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize (ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();

        return iRet;
    }

    public TdrError.ErrorType visualize (ref TdrVisualBuf destBuf, int indent, char separator) {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        {
            // The flag is printed as two hex digits, so 1 shows as 0x01.
            iRet = TdrBufUtil.printVariable (ref destBuf, indent,  separator, "[bIsCompress]",
                   "0x{0:x2}", bIsCompress);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }

        {
            long selector = bIsCompress;
            iRet = TdrBufUtil.printVariable (ref destBuf, indent,  separator, "[stData]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
    
            // A negative indent is passed through unchanged; otherwise the payload is printed one
            // level deeper than the [stData] header.
            if (0 > indent) {
                 iRet = stData.visualize (selector, ref destBuf, indent, separator);
            } else {
                 iRet = stData.visualize (selector, ref destBuf, indent + 1, separator);
            }
    
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
        }


        return iRet;
    }

    /// <summary>
    /// Validates the buffer first, so an empty array reports TDR_ERR_INVALID_BUFFER_PARAMETER
    /// rather than the size error from the overload below.
    /// </summary>
    public TdrError.ErrorType getSizeInfo (byte[] buffer, int size, ref uint sizeInfo) {
        if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;    
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo (srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// No size field is defined for this type, so this returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
    /// leaves sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo (TdrReadBuf srcBuf, ref uint sizeInfo) {

        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

}
