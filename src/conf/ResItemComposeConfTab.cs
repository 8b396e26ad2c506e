/*
 * Holds a table of ResItemComposeConf records led by an integer count iTotal, rebuilds it from a
 * TDR buffer, and prints it as text. pack and unpack write or read iTotal first, check that it
 * lies in 0 to 256, and then process only the first iTotal entries of astData through each
 * record's buffer overload. The stream is therefore 4 + iTotal × 32 bytes; for example, iTotal 2
 * gives 68. load instead reads iTotal and then always reads 256 records, a fixed 4 + 256 × 32 =
 * 8196 bytes, whatever the count says. The byte[] overloads only check the array and wrap it for
 * the buffer overloads.
 */
using tsf4g_tdr_csharp;
namespace conf
{
   public class ResItemComposeConfTab: tsf4g_csharp_interface,IPackable,IUnpackable
   {
      /// <summary>
      /// Number of live entries in astData; pack, unpack and visualize reject values below 0 or
      /// above 256.
      /// </summary>
      public int iTotal;
      /// <summary>
      /// Filled with 256 records by the constructor so that unpack and load normally reuse these
      /// objects. Entries past iTotal are kept but are not written by pack or printed by visualize.
      /// </summary>
      public ResItemComposeConf[] astData;
      public ResItemComposeConfTab()
      {
         astData = new ResItemComposeConf[256];
      for (int i = 0; i < 256; ++i) 
      { 
         astData[i] = new ResItemComposeConf();
      }
      }
      public static readonly uint BASEVERSION = 1; 
      public static readonly uint CURRVERSION = 1; 
      public TdrError.ErrorType construct()
      {
         return TdrError.ErrorType.TDR_NO_ERROR;
      }

      public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
      {
         if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
         {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
         }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
         TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
          if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
          {
            // Like the nested records, buffer and usedSize change only when the whole table was
            // written.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
         }
         return iRet;
      }
      
      public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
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

            // The count is written before it is range-checked, so when one of the checks below
            // fails, the four count bytes are already in destBuf.
            iRet = destBuf.writeInt32(iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
            }

            if (0 > iTotal)
            {
               return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (256 < iTotal)
            {
               return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // pack refuses a count larger than the array rather than growing it; for example,
            // astData with 100 entries and iTotal 120 gives TDR_ERR_VAR_ARRAY_CONFLICT.
            if ( astData.Length < iTotal)
            {
               return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            // Entries from index iTotal up to the end of the array are not written.
            for( int i = 0; i < iTotal; ++i ) 
            { 
               iRet = astData[i].pack(ref destBuf, cutVer);
               if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
               {
                  return iRet;
               }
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

            iRet = srcBuf.readInt32(ref iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
            }

            // The range checks come after the read, so a bad count has already replaced iTotal
            // when the error is returned.
            if (0 > iTotal)
            {
               return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (256 < iTotal)
            {
               return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // When the array is shorter than the count, it is replaced by one of exactly iTotal
            // fresh records and the old entries are dropped. An array that is long enough is
            // reused and never shrunk, so entries past iTotal keep their previous contents.
            if ( astData.Length < iTotal)
            {
               astData = new ResItemComposeConf[iTotal];
               for (int j = 0; j < iTotal; j++) 
               { 
                  astData[j] = new ResItemComposeConf();
               }
            }
            for( int i = 0; i < iTotal; ++i ) 
            { 
               // Each record continues from where the previous one stopped in the shared srcBuf.
               // The first failure returns with the earlier records already overwritten.
               iRet = astData[i].unpack(ref srcBuf, cutVer);
               if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
               {
                  return iRet;
               }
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
         // As in the nested records, this call before reading is the only difference between load
         // and unpack.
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

            // iTotal is read here without any range check, and it does not bound the loop below.
            iRet = srcBuf.readInt32(ref iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
            }

            // Guarantees at least 256 slots before the fixed-size loop; a shorter array is
            // replaced by 256 new records.
            if ( astData.Length < 256)
            {
               astData = new ResItemComposeConf[256];
               for (int j = 0; j < 256; j++) 
               { 
                  astData[j] = new ResItemComposeConf();
               }
            }
            // Reads all 256 records whatever iTotal says, so the buffer must hold the full 8196
            // bytes. An array longer than 256 keeps its extra entries untouched.
            for( int i = 0; i < 256; ++i ) 
            { 
               iRet = astData[i].load(ref srcBuf, cutVer);
               if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
               {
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

      public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
      {
         TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", 
            "{0:d}", iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
            }

            // An out-of-range count stops the dump after iTotal has already been printed.
            if (0 > iTotal)
            {
               return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (256 < iTotal)
            {
               return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Only the first iTotal entries are printed, and null slots among them are skipped.
            // Each element is introduced with its index and printed one indent level deeper unless
            // indent is negative.
            for (int i = 0; i < iTotal; ++i) 
            {
               if (null != astData[i])
               {
                  iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
                  if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                  {
                     return iRet;
                  }
                  if (0 > indent )
                  {
                     iRet = astData[i].visualize(ref destBuf, indent, separator);
                  }
                  else
                  {
                     iRet = astData[i].visualize(ref destBuf, indent + 1, separator);
                  }
                  if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                  {
                     return iRet;
                  }
               }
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
      /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO; no length is read from srcBuf.
      /// </summary>
      public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
      {
         return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
      }
   }
}
