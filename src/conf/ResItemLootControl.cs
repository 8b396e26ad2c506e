/*
 * Holds one loot-control record and converts it between its fields and bytes in two layouts, and
 * also into a text dump. pack and unpack share a compact layout in which each time string carries
 * a 4-byte length prefix and is checked against its terminator. load reads a fixed layout instead,
 * calling disableEndian first and giving each string its full 256 bytes with no prefix. Every
 * method handles the fields in the same order and returns the first code other than TDR_NO_ERROR
 * at once, so fields read before a failure are already overwritten. The byte-array overloads only
 * check the buffer, wrap it and delegate to the buffer overloads.
 */
namespace conf
{
public class ResItemLootControl : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{

   /// <summary>
   /// Oldest and newest layout versions. Every entry point clamps cutVer into this range, and since
   /// both are 1, any accepted cutVer ends up as 1.
   /// </summary>
   public static readonly uint BASEVERSION = 1u;
   public static readonly uint CURRVERSION = 1u;
   /// <summary>
   /// Capacity of each time string in bytes, terminator included. pack accepts at most 255
   /// characters, unpack accepts a stored size of up to 256, and load always reads exactly 256
   /// bytes per string.
   /// </summary>
   public static readonly uint LENGTH_szBeginTime = 256u;
   public static readonly uint LENGTH_szEndTime = 256u;
    /// <summary>
    ///Id字段说明:,成员数值，没有初始化
    /// </summary>
   public int iID;
    /// <summary>
    ///套装列表说明:,成员数值，没有初始化
    /// </summary>
   public int iItemID;
    /// <summary>
    ///最小掉落个数说明:,成员数值，没有初始化
    /// </summary>
   public int iMinNum;
    /// <summary>
    ///最大掉落个数说明:,成员数值，没有初始化
    /// </summary>
   public int iMaxNum;
    /// <summary>
    ///掉落概率说明:,成员数值，没有初始化
    /// </summary>
   public short nProb;
    /// <summary>
    ///保底时间说明:,成员数值，没有初始化
    /// </summary>
   public short nGuaranteeTime;
    /// <summary>
    ///强化等级说明:,成员数值，没有初始化
    /// </summary>
   public int iEnhanceLevel;
    /// <summary>
    ///品质说明:,成员数值，没有初始化
    /// </summary>
   public int iQuality;
    /// <summary>
    ///星级说明:,成员数值，没有初始化
    /// </summary>
   public int iStarLevel;
    /// <summary>
    ///ResServerBeginTime说明:,成员数值，没有初始化
    /// </summary>
   public byte[] szBeginTime;
    /// <summary>
    ///ResServerEndTime说明:,成员数值，没有初始化
    /// </summary>
   public byte[] szEndTime;
    /// <summary>
    ///每日掉落上限说明:,成员数值，没有初始化
    /// </summary>
   public int iMaxByDay;
    /// <summary>
    ///每周掉落上限说明:,成员数值，没有初始化
    /// </summary>
   public int iMaxByWeek;
    /// <summary>
    ///每日限制表说明:,成员数值，没有初始化
    /// </summary>
   public int iMaxByDayCounterID;
    /// <summary>
    ///每周限制表说明:,成员数值，没有初始化
    /// </summary>
   public int iMaxByWeekCounterID;
    /// <summary>
    ///FirstPass说明:,成员数值，没有初始化
    /// </summary>
   public sbyte chFirstPass;


   /// <summary>
   /// Preallocates both time strings at full capacity. A new C# array is zero-filled, so until they
   /// are set each string has length 0 and packs as a single terminator byte.
   /// </summary>
   public ResItemLootControl()
   {
       szBeginTime = new byte[256];

       szEndTime = new byte[256];


   }


   /// <summary>
   /// Does no work and always succeeds; the constructor has already given every field its default.
   /// </summary>
   public tsf4g_tdr_csharp.TdrError.ErrorType construct()
   {
      return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
   }


   /// <summary>
   /// Rejects a null or empty buffer, or a size larger than the array, then packs into a
   /// TdrWriteBuf limited to size bytes. buffer and usedSize are updated from destBuf only on
   /// success; on any error usedSize keeps the caller's value.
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
   /// Writes the fields in declaration order, each string as a 4-byte length followed by its bytes
   /// and a zero terminator. It returns at the first failed write, so destBuf may then hold a
   /// partial record.
   /// </summary>
   public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
   {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

      // A cutVer of 0, or one newer than CURRVERSION, selects the current layout: 0 becomes 1, and
      // 7 also becomes 1.
      if (0 == cutVer || CURRVERSION < cutVer)
      {
          cutVer = CURRVERSION;
      }

      if (BASEVERSION > cutVer)
      {
          return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }





      // The nine numeric fields before the strings go out as Int32, except nProb and
      // nGuaranteeTime, which are written as Int16.
      ret = destBuf.writeInt32(iID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = destBuf.writeInt32(iItemID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = destBuf.writeInt32(iMinNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = destBuf.writeInt32(iMaxNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = destBuf.writeInt16(nProb);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = destBuf.writeInt16(nGuaranteeTime);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = destBuf.writeInt32(iEnhanceLevel);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = destBuf.writeInt32(iQuality);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = destBuf.writeInt32(iStarLevel);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      // Remembers where the length prefix goes and reserves its 4 bytes, because the string's
      // encoded size is known only after the string is written.
      int iRefPos1 = destBuf.getUsedSize();
      ret = destBuf.reserve((uint)4);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      int iUsedSize1 = destBuf.getUsedSize();
       // Counts the characters before the first zero byte. A count of 256 or more leaves no room
       // for the terminator within LENGTH_szBeginTime, so the record is refused before any of this
       // string is written.
       int iCount1 = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szBeginTime);
       if (iCount1 >= ((int)LENGTH_szBeginTime))
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
       }

      ret = destBuf.writeCString(szBeginTime, iCount1);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
      // Writes the terminator explicitly, because writeCString is given only the counted
      // characters.
      ret = destBuf.writeUInt8(0);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      // The size is measured from just after the prefix, so it covers characters plus terminator:
      // "abc" gives 3 + 1 = 4. writeUInt32 then back-fills that value into the slot reserved at
      // iRefPos1.
      int iDataSize1 = destBuf.getUsedSize() - iUsedSize1;
      ret = destBuf.writeUInt32((uint)iDataSize1,iRefPos1);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      // Same prefix, string and terminator steps as for szBeginTime, with its own reserved
      // position and the same 255-character limit.
      int iRefPos2 = destBuf.getUsedSize();
      ret = destBuf.reserve((uint)4);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

      int iUsedSize2 = destBuf.getUsedSize();
       int iCount2 = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szEndTime);
       if (iCount2 >= ((int)LENGTH_szEndTime))
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
       }

      ret = destBuf.writeCString(szEndTime, iCount2);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
      ret = destBuf.writeUInt8(0);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      int iDataSize2 = destBuf.getUsedSize() - iUsedSize2;
      ret = destBuf.writeUInt32((uint)iDataSize2,iRefPos2);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      // The four limit and counter fields follow the strings as Int32 values, in the same order
      // that unpack and load read them.
      ret = destBuf.writeInt32(iMaxByDay);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = destBuf.writeInt32(iMaxByWeek);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = destBuf.writeInt32(iMaxByDayCounterID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = destBuf.writeInt32(iMaxByWeekCounterID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      // chFirstPass is the only single-byte field and ends the record.
      ret = destBuf.writeInt8(chFirstPass);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      return ret;
   }

   /// <summary>
   /// Validates the buffer the same way as pack and unpacks from the first size bytes. usedSize is
   /// set even when unpacking fails, so it then shows how far reading got.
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
   /// Reads the fields in the order pack writes them and returns at the first error, with earlier
   /// fields already overwritten. Each string is read through its length prefix and must end in a
   /// zero byte that is also its first zero byte.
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





      ret = srcBuf.readInt32(ref iID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iItemID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iMinNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iMaxNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt16(ref nProb);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt16(ref nGuaranteeTime);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iEnhanceLevel);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iQuality);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iStarLevel);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



       // The prefix holds the string's byte count including its terminator, as pack writes it.
       uint unDataSzBeginTime = 0;
      ret = srcBuf.readUInt32(ref unDataSzBeginTime);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
       // Refuses a prefix larger than the bytes still unread, before any string bytes are
       // consumed.
       if ((int)unDataSzBeginTime > srcBuf.getLeftSize())
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
       }
       // A stored array smaller than the prefix is replaced by one of exactly the prefix size, up
       // to 256; a larger prefix fails. An array that is already large enough is kept, so it may
       // stay longer than the data read into it.
       if ((int)unDataSzBeginTime > szBeginTime.GetLength(0))
       {
           if ((int)unDataSzBeginTime <= LENGTH_szBeginTime)
           {
               szBeginTime = new byte[unDataSzBeginTime];
           }
           else
           {
               return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
           }
       }
       // A prefix of 0 cannot hold even the terminator, so it fails before anything is read.
       if (1 > unDataSzBeginTime)
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
       }

      ret = srcBuf.readCString(ref szBeginTime, (int)unDataSzBeginTime);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

       // The last byte read must be the terminator: for a prefix of 4, index 3 must be 0.
       if (0 != szBeginTime[unDataSzBeginTime-1])
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
       }

       // The first zero must also be that last byte. For a prefix of 4, the bytes 'ab\0\0' give
       // cstrlen 2, and 2 + 1 != 4, so a zero inside the string is refused.
       if (unDataSzBeginTime != tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szBeginTime)+1)
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
       }


       // szEndTime goes through the same prefix, capacity, reallocation and terminator checks as
       // szBeginTime.
       uint unDataSzEndTime = 0;
      ret = srcBuf.readUInt32(ref unDataSzEndTime);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }
       if ((int)unDataSzEndTime > srcBuf.getLeftSize())
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
       }
       if ((int)unDataSzEndTime > szEndTime.GetLength(0))
       {
           if ((int)unDataSzEndTime <= LENGTH_szEndTime)
           {
               szEndTime = new byte[unDataSzEndTime];
           }
           else
           {
               return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
           }
       }
       if (1 > unDataSzEndTime)
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
       }

      ret = srcBuf.readCString(ref szEndTime, (int)unDataSzEndTime);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }

       if (0 != szEndTime[unDataSzEndTime-1])
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
       }

       if (unDataSzEndTime != tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szEndTime)+1)
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
       }




      ret = srcBuf.readInt32(ref iMaxByDay);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iMaxByWeek);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iMaxByDayCounterID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iMaxByWeekCounterID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt8(ref chFirstPass);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      return ret;
   }

   /// <summary>
   /// Same buffer checks and delegation as the unpack wrapper, but it reads the fixed layout of the
   /// other load overload. usedSize is set whatever the result.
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
   /// Reads the fixed layout: the same field order as unpack, but each string is a block of exactly
   /// LENGTH bytes with no prefix and no terminator check. disableEndian is called on srcBuf before
   /// any read.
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





      ret = srcBuf.readInt32(ref iID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iItemID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iMinNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iMaxNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt16(ref nProb);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt16(ref nGuaranteeTime);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iEnhanceLevel);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iQuality);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iStarLevel);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }





      // Makes sure the array can take all 256 bytes; an array that is already larger is kept.
      int iStrCount3 = (int)LENGTH_szBeginTime;
       if (szBeginTime.GetLength(0) < iStrCount3)
       {
           szBeginTime = new byte[LENGTH_szBeginTime];
       }


      // Always consumes 256 bytes whatever the string length, so the next field starts at a fixed
      // offset.
      ret = srcBuf.readCString(ref szBeginTime, iStrCount3);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }


      int iStrCount4 = (int)LENGTH_szEndTime;
       if (szEndTime.GetLength(0) < iStrCount4)
       {
           szEndTime = new byte[LENGTH_szEndTime];
       }


      ret = srcBuf.readCString(ref szEndTime, iStrCount4);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iMaxByDay);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iMaxByWeek);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iMaxByDayCounterID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt32(ref iMaxByWeekCounterID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }




      ret = srcBuf.readInt8(ref chFirstPass);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      return ret;
   }

   /// <summary>
   /// Builds the dump in a fresh TdrVisualBuf and returns its text in buffer even when a field
   /// fails to print, so the text may then be partial.
   /// </summary>
   public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
   {
       tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
       tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);

       buffer = destBuf.getVisualBuf();

       return iRet;
   }

   /// <summary>
   /// Prints each field as an entry labelled with its name, numbers in decimal and the two strings
   /// through printString, and stops at the first error.
   /// </summary>
   public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
   {
      tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;





      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iID]", "{0:d}",iID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iItemID]", "{0:d}",iItemID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iMinNum]", "{0:d}",iMinNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iMaxNum]", "{0:d}",iMaxNum);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nProb]", "{0:d}",nProb);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nGuaranteeTime]", "{0:d}",nGuaranteeTime);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iEnhanceLevel]", "{0:d}",iEnhanceLevel);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iQuality]", "{0:d}",iQuality);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iStarLevel]", "{0:d}",iStarLevel);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      ret = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szBeginTime]", szBeginTime);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }


      ret = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szEndTime]", szEndTime);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iMaxByDay]", "{0:d}",iMaxByDay);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iMaxByWeek]", "{0:d}",iMaxByWeek);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iMaxByDayCounterID]", "{0:d}",iMaxByDayCounterID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iMaxByWeekCounterID]", "{0:d}",iMaxByWeekCounterID);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      // chFirstPass alone is printed as two hex digits after 0x; for example, 5 appears as 0x05.
      ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chFirstPass]", "0x{0:x2}",chFirstPass);
      if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
      {
          return ret;
      }



      return ret;
   }

   /// <summary>
   /// Checks and wraps the buffer, then defers to the other overload, whose answer does not depend
   /// on the data.
   /// </summary>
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
