/*
 * Holds two 32-bit integers, iItemID and iCount, moves them to and from a TDR binary buffer, and
 * prints them as text. The byte[] overloads of pack, unpack and load check the array, wrap it in a
 * TdrWriteBuf or TdrReadBuf, and pass it to the buffer overloads, which do the field work.
 * Containing records call the buffer overloads directly, so one buffer advances across nested
 * records. Fields are always handled in the same order, iItemID then iCount, so with four-byte
 * integers a record takes eight bytes.
 */
using tsf4g_tdr_csharp;
namespace conf
{
   public class ComposeMaterial: tsf4g_csharp_interface,IPackable,IUnpackable
   {
      public int iItemID;
      public int iCount;
      public ComposeMaterial()
      {
      }
      /// <summary>
      /// Every cutVer argument is clamped against these two values: 0, or anything above
      /// CURRVERSION, becomes CURRVERSION, and anything still below BASEVERSION is rejected with
      /// TDR_ERR_CUTVER_TOO_SMALL.
      /// </summary>
      public static readonly uint BASEVERSION = 1; 
      public static readonly uint CURRVERSION = 1; 
      /// <summary>
      /// Changes no state and returns TDR_NO_ERROR unconditionally.
      /// </summary>
      public TdrError.ErrorType construct()
      {
         return TdrError.ErrorType.TDR_NO_ERROR;
      }

      public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
      {
         // A null or empty array, or a size larger than the array, is rejected before any write
         // buffer is built, and buffer and usedSize are left untouched.
         if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
         {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
         }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
         TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
          if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
          {
            // buffer and usedSize change only on success, so after a failed pack usedSize still
            // holds whatever the caller passed in.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
         }
         return iRet;
      }
      
      public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
      {
         TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
         // Example: cutVer 0 and cutVer 7 both become 1, so a caller can pass 0 to get the current
         // layout.
         if (0 == cutVer || CURRVERSION < cutVer)
         {
            cutVer = CURRVERSION;
         }

         if (BASEVERSION > cutVer)
         {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
         }

            // Any write error is returned at once, and iCount is then not written.
            iRet = destBuf.writeInt32(iItemID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
            }

            iRet = destBuf.writeInt32(iCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
            }

         return iRet;
      }
      
      public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
      {
         if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
         {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
         }
         
         TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
         TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
         // usedSize is set even when unpack fails, so the caller can see how many bytes were
         // consumed before the error.
         usedSize = srcBuf.getUsedSize();
         return iRet;
      }

      public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
      {
         TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
         if (0 == cutVer || CURRVERSION < cutVer)
         {
            cutVer = CURRVERSION;
         }

         if (BASEVERSION > cutVer)
         {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
         }

            // Fields are overwritten in place, so a failure on iCount leaves iItemID already
            // holding the new value.
            iRet = srcBuf.readInt32(ref iItemID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
            }

            iRet = srcBuf.readInt32(ref iCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
            }

         return iRet;
      }
      
      public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
      {
         if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
         {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
         }
         
         TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
         TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
         usedSize = srcBuf.getUsedSize();
         return iRet;
      }
      
      public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
      {
         // This call on the read buffer is the only difference between load and unpack; field
         // order and version handling are the same.
         srcBuf.disableEndian();
         TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
         if (0 == cutVer || CURRVERSION < cutVer)
         {
            cutVer = CURRVERSION;
         }

         if (BASEVERSION > cutVer)
         {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
         }

            iRet = srcBuf.readInt32(ref iItemID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
            }

            iRet = srcBuf.readInt32(ref iCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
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

      public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
      {
         TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // Each field is printed under its bracketed name in decimal format, and the first
            // printing error stops the dump and is returned.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemID]", 
            "{0:d}", iItemID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCount]", 
            "{0:d}", iCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
            }
         return iRet;
      }

      public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
      {
         if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
         else
         {
             TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
             return getSizeInfo(srcBuf, ref sizeInfo);
         }
      }

      /// <summary>
      /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO whatever the buffer holds; no length is read from
      /// srcBuf.
      /// </summary>
      public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
      {
         return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
      }
   }
}
