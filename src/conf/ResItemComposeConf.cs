/*
 * Holds a record made of an integer iID, a fixed block of three ComposeMaterial entries and an
 * integer iGoldCost, rebuilds it from a TDR buffer, and prints it as text. The byte[] entry points
 * check the array and hand a TdrWriteBuf or TdrReadBuf to the buffer overloads. Those overloads
 * handle iID, then each material through that material's own buffer overload with the same clamped
 * cutVer, then iGoldCost. Because the materials share the caller's buffer, their bytes sit inline
 * between iID and iGoldCost; with four-byte integers a record is 4 + 3 × 8 + 4 = 32 bytes.
 */
using tsf4g_tdr_csharp;
namespace conf
{
   public class ResItemComposeConf: tsf4g_csharp_interface,IPackable,IUnpackable
   {
      public int iID;
      /// <summary>
      /// Always exactly three slots on the wire. pack, unpack and load index slots 0 to 2 directly,
      /// so this array must keep three non-null entries, as the constructor creates them.
      /// </summary>
      public ComposeMaterial[] astMaterials;
      public int iGoldCost;
      public ResItemComposeConf()
      {
         // Each slot gets its own ComposeMaterial so that unpack and load can fill them in place
         // without allocating.
         astMaterials = new ComposeMaterial[3];
      for (int i = 0; i < 3; ++i) 
      { 
         astMaterials[i] = new ComposeMaterial();
      }
      }
      /// <summary>
      /// Same clamp as in ComposeMaterial: with both values at 1, any cutVer becomes 1 before it is
      /// passed down to the materials.
      /// </summary>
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
            // buffer and usedSize change only when every field, including all three materials, was
            // written.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
         }
         return iRet;
      }
      
      public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
      {
         TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
         // The clamped cutVer, not the caller's value, is what each material receives.
         if (0 == cutVer || CURRVERSION < cutVer)
         {
            cutVer = CURRVERSION;
         }

         if (BASEVERSION > cutVer)
         {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
         }

            iRet = destBuf.writeInt32(iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
            }

            // All three slots are written even if their fields are zero, which keeps the record
            // length fixed. The first failing material stops the write, and iGoldCost is then not
            // written.
            for( int i = 0; i < 3; ++i ) 
            { 
               iRet = astMaterials[i].pack(ref destBuf, cutVer);
               if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
               {
                  return iRet;
               }
            }

            iRet = destBuf.writeInt32(iGoldCost);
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
         // Set regardless of the result, so on failure it counts the bytes consumed up to the
         // failing field.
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

            iRet = srcBuf.readInt32(ref iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
            }

            // Materials are read into the existing objects in order. If the second one fails, iID
            // and the first material already hold new data while the rest keep their old values.
            for( int i = 0; i < 3; ++i ) 
            { 
               iRet = astMaterials[i].unpack(ref srcBuf, cutVer);
               if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
               {
                  return iRet;
               }
            }

            iRet = srcBuf.readInt32(ref iGoldCost);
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
         // This call is the only difference from unpack, and each ComposeMaterial.load makes it
         // again on the same buffer.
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

            iRet = srcBuf.readInt32(ref iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
            }

            for( int i = 0; i < 3; ++i ) 
            { 
               iRet = astMaterials[i].load(ref srcBuf, cutVer);
               if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
               {
                  return iRet;
               }
            }

            iRet = srcBuf.readInt32(ref iGoldCost);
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

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", 
            "{0:d}", iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
               return iRet;
            }

            // Unlike pack, visualize checks for null slots and skips them, so a partly filled
            // array can still be printed.
            for (int i = 0; i < 3; ++i) 
            {
               if (null != astMaterials[i])
               {
                  // Prints an element header carrying index i before the element's own fields.
                  iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astMaterials]", i, true);
                  if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                  {
                     return iRet;
                  }
                  // A negative indent is passed on unchanged, while a non-negative one is raised
                  // by one so that nested fields print a level deeper; for example, indent 2 gives
                  // the materials indent 3.
                  if (0 > indent )
                  {
                     iRet = astMaterials[i].visualize(ref destBuf, indent, separator);
                  }
                  else
                  {
                     iRet = astMaterials[i].visualize(ref destBuf, indent + 1, separator);
                  }
                  if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                  {
                     return iRet;
                  }
               }
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGoldCost]", 
            "{0:d}", iGoldCost);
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
      /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO; no length is read from srcBuf.
      /// </summary>
      public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
      {
         return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
      }
   }
}
