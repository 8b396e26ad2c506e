/*
 * Holds a table of up to 1024 ResItemLootSolution entries together with iTotal, and converts it to
 * and from bytes or text by calling each entry's own method of the same kind. pack and unpack put
 * iTotal first, followed by exactly iTotal entries, and refuse counts below 0 or above 1024. load
 * reads iTotal without checking it and then always reads 1024 entries. The constructor fills all
 * 1024 slots before any of these calls.
 */
namespace conf
{
public class ResItemLootSolutionTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{

   public static readonly uint BASEVERSION = 1u;
   public static readonly uint CURRVERSION = 1u;
    /// <summary>
    ///成员数值，没有初始化
    /// </summary>
   public int iTotal;
    /// <summary>
    ///成员数值，没有初始化
    /// </summary>
   public ResItemLootSolution[] astData;


   /// <summary>
   /// Fills all 1024 slots, the table's capacity, so pack and load can use any index up to that
   /// count without creating entries first.
   /// </summary>
   public ResItemLootSolutionTab()
   {
       astData = new ResItemLootSolution[1024];
       for (int i=0; i<1024; ++i)
       {
           astData[i] = new ResItemLootSolution();

       }


   }


   public tsf4g_tdr_csharp.TdrError.ErrorType construct()
   {
      return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
   }


   /// <summary>
   /// Same buffer checks as the other wrappers. buffer and usedSize change only when the whole
   /// table packs without error.
   /// </summary>
   public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
   {
       if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
       }

       tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
       tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);

       if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
       {
           buffer = destBuf.getBeginPtr();
           usedSize = destBuf.getUsedSize();
       }

       return iRet;
   }

   /// <summary>
   /// Writes iTotal before checking it, so a count outside 0 to 1024, or above astData.Length,
   /// fails with that count already in destBuf. It then packs entries 0 to iTotal - 1 in order and
   /// stops at the first error; entries beyond iTotal are never written.
   /// </summary>
   public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
   {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

      if (0 == cutVer || CURRVERSION < cutVer)
      {
          cutVer = CURRVERSION;
      }

      if (BASEVERSION > cutVer)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }




      ret = destBuf.writeInt32(iTotal);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      if ((0 > iTotal))
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
      }


      if ((1024) < iTotal)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
      }


      if (astData.Length < iTotal)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
      }

      for (int i=0; i<iTotal; ++i)
      {

      ret = astData[i].pack(ref destBuf, cutVer);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }


      }



      return ret;
   }

   /// <summary>
   /// usedSize is taken from srcBuf whether or not unpacking succeeds.
   /// </summary>
   public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
   {
       if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
       }

       tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
       tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);

       usedSize = srcBuf.getUsedSize();

       return iRet;
   }

   /// <summary>
   /// Reads iTotal, refuses a value below 0 or above 1024, then unpacks that many entries into
   /// astData, stopping at the first error. Entries at or beyond iTotal keep whatever they held
   /// before.
   /// </summary>
   public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
   {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

      if (0 == cutVer || CURRVERSION < cutVer)
      {
          cutVer = CURRVERSION;
      }

      if (BASEVERSION > cutVer)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }




      ret = srcBuf.readInt32(ref iTotal);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      if ((0 > iTotal))
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
      }


      if ((1024) < iTotal)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
      }


      // Only an array that is too short is replaced, by one holding exactly iTotal fresh entries.
      // For example, with 10 slots and iTotal 20, the 10 old entries are dropped and 20 new ones
      // are created.
      if (astData.Length < iTotal)
      {
         astData = new ResItemLootSolution[iTotal];
       
          for (int i=0; i<iTotal; ++i)
          {
             astData[i] = new ResItemLootSolution();
       
          }

      }

      for (int i=0; i<iTotal; ++i)
      {

      ret = astData[i].unpack(ref srcBuf, cutVer);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }


      }



      return ret;
   }

   /// <summary>
   /// Same checks as the unpack wrapper, but delegates to the fixed layout; usedSize is set
   /// whatever the result.
   /// </summary>
   public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
   {
       if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
       }

       tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
       tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);

       usedSize = srcBuf.getUsedSize();

       return iRet;
   }

   /// <summary>
   /// Fixed layout: iTotal is read but not range-checked, and all 1024 entries are read after it
   /// whatever its value, each through that entry's load.
   /// </summary>
   public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
   {
       srcBuf.disableEndian();

      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

      if (0 == cutVer || CURRVERSION < cutVer)
      {
          cutVer = CURRVERSION;
      }

      if (BASEVERSION > cutVer)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }




      ret = srcBuf.readInt32(ref iTotal);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }


      // Grows a short array to the full 1024 slots, since the loop below always visits every one
      // of them.
      if (astData.Length < 1024)
      {
         astData = new ResItemLootSolution[1024];
       
          for (int i=0; i<1024; ++i)
          {
             astData[i] = new ResItemLootSolution();
       
          }

      }

      for (int i=0; i<1024; ++i)
      {

      ret = astData[i].load(ref srcBuf, cutVer);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }


      }



      return ret;
   }

   public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
   {
       tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
       tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);

       buffer = destBuf.getVisualBuf();

       return iRet;
   }

   /// <summary>
   /// Prints iTotal, checks that it lies between 0 and 1024, then for each of the first iTotal
   /// slots prints an indexed [astData] header followed by the entry. A null slot is skipped
   /// instead of failing.
   /// </summary>
   public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
   {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;




      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iTotal]", "{0:d}",iTotal);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      if ((0 > iTotal))
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
      }


      if ((1024) < iTotal)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
      }

      for (int i=0; i<iTotal; ++i)
      {
         if (null == astData[i])
         {
            continue;
         }


      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      // A negative indent is passed on unchanged; otherwise each entry is nested one level deeper,
      // so indent 2 becomes 3.
      if (0 > indent)
      {
      ret = astData[i].visualize(ref destBuf, indent, separator);
      }
      else
      {
      ret = astData[i].visualize(ref destBuf, indent+1, separator);
      }
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }


      }



      return ret;
   }

   public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
   {
       if (buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
       }

       tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
       return getSizeInfo(srcBuf, ref sizeInfo);
   }

   /// <summary>
   /// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
   /// </summary>
   public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
   {
       return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}



};
}
