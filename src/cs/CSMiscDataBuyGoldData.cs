/*
 * Encodes, decodes and renders two records. One is a gold entry holding a 32-bit amount and a
 * one-byte multiplier. The other is a container holding a one-byte purchase counter, a 32-bit
 * entry count and room for ten gold entries. The container's pack and unpack check the count
 * against 0..10 and handle exactly that many entries. Its load always reads ten entries, whatever
 * the count says. Every method checks the result after each field and returns the first error,
 * leaving later fields unprocessed.
 */
using tsf4g_tdr_csharp;

namespace cs
{
    /// <summary>
    /// Layout on the wire is iGold as a 32-bit integer followed by chMulti as a single byte, with
    /// no count or selector.
    /// </summary>
    public class CSMiscDataBuyGoldData : tsf4g_csharp_interface, IPackable, IUnpackable
    {
          public static readonly uint BASEVERSION = 1;
          public static readonly uint CURRVERSION = 1;
          public TdrError.ErrorType construct()
          {
              return TdrError.ErrorType.TDR_NO_ERROR;
          }
          /// <summary>
          /// Returns an error for a null or empty array, or a size past its end. buffer and
          /// usedSize change only when packing succeeds.
          /// </summary>
          public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
          {
              if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
              {
                  return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
              }

              TdrWriteBuf hostBuf = new TdrWriteBuf(ref buffer, size);
              TdrError.ErrorType iRet = pack(ref hostBuf, cutVer);
              if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
              {
                  buffer = hostBuf.getBeginPtr();
                  usedSize = hostBuf.getUsedSize();
              }

              return iRet;
          }

          public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
          {
              TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
              // cutVer 0, or any value above CURRVERSION, is treated as CURRVERSION. With both
              // version constants at 1, the too-small check below never triggers.
              if (0 == cutVer || CURRVERSION < cutVer)
              {
                  cutVer = CURRVERSION;
              }
              if(BASEVERSION > cutVer)
              {
                  return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
              }

              // iGold must be written before chMulti; unpack and load read them in this same
              // order.
              iRet = destBuf.writeInt32(iGold);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              iRet = destBuf.writeInt8(chMulti);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              return iRet;
          }

          public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
          {
              if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
              {
                  return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
              }

              TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
              TdrError.ErrorType iRet = unpack(ref hostBuf, cutVer);
              // usedSize is filled in whether or not unpacking succeeded.
              usedSize = hostBuf.getUsedSize();
              return iRet;
          }

          public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
          {
              TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
              if (0 == cutVer || CURRVERSION < cutVer)
              {
                  cutVer = CURRVERSION;
              }
              if(BASEVERSION > cutVer)
              {
                  return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
              }
 
              // Reads fields in the order pack wrote them: first the 32-bit amount, then the
              // multiplier byte.
              iRet = srcBuf.readInt32(ref iGold);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              iRet = srcBuf.readInt8(ref chMulti);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              return iRet;
          }

          public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
          {
              if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
              {
                  return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
              }

              TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
              TdrError.ErrorType iRet = load(ref hostBuf, cutVer);
              usedSize = hostBuf.getUsedSize();
              return iRet;
          }

          public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
          {
              // Endian handling is switched off on the read buffer before reading; otherwise the
              // field sequence matches unpack.
              srcBuf.disableEndian();

              TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
              if (0 == cutVer || CURRVERSION < cutVer)
              {
                  cutVer = CURRVERSION;
              }
              if(BASEVERSION > cutVer)
              {
                  return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
              }
 
              iRet = srcBuf.readInt32(ref iGold);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              iRet = srcBuf.readInt8(ref chMulti);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              return iRet;
          }

          public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
          {
              TdrVisualBuf hostBuf = new TdrVisualBuf();
              TdrError.ErrorType iRet = visualize(ref hostBuf, indent, separator);
              buffer = hostBuf.getVisualBuf(); 
              return iRet;
          }

          public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
          {
              TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

              // iGold is printed as a decimal and chMulti as two hex digits. For example, 500 and
              // 3 render as 500 and 0x03.
              iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGold]", "{0:d}", iGold);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chMulti]", "0x{0:x2}", chMulti);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              return iRet;
          }
          /// <summary>
          /// Wraps the array only. The buffer overload always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO
          /// without setting sizeInfo.
          /// </summary>
          public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
          {
              if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
              {
                  return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
              }

              TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
              return getSizeInfo(hostBuf, ref sizeInfo);
          }
          public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
          {
              return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
          }
       /// <summary>
       /// Gold amount, stored as a signed 32-bit value.
       /// </summary>
       public int iGold;
       /// <summary>
       /// Multiplier byte, stored signed.
       /// </summary>
       public sbyte chMulti;
    }
    /// <summary>
    /// Layout on the wire is chBuyGoldTimes as one byte, iNum as a 32-bit count, then iNum gold
    /// entries back to back. The count may range from 0 to 10.
    /// </summary>
    public class CSMiscDataBuyGoldS : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// Fills all ten slots with fresh entries, so pack, load and visualize can index any slot
        /// up to the cap without allocating.
        /// </summary>
        public CSMiscDataBuyGoldS() 
        {
                this.astBuyGoldData = new CSMiscDataBuyGoldData[10];
                for( int ai_loop = 0; ai_loop < 10; ai_loop++)
                {
                    this.astBuyGoldData[ai_loop] = new CSMiscDataBuyGoldData();
                }
        }
          public static readonly uint BASEVERSION = 1;
          public static readonly uint CURRVERSION = 1;
          /// <summary>
          /// Does nothing beyond reporting success; the constructor has already built the ten
          /// entries.
          /// </summary>
          public TdrError.ErrorType construct()
          {
              return TdrError.ErrorType.TDR_NO_ERROR;
          }
          /// <summary>
          /// Returns an error for a null or empty array, or a size beyond the array. buffer and
          /// usedSize are updated only on success.
          /// </summary>
          public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
          {
              if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
              {
                  return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
              }

              TdrWriteBuf hostBuf = new TdrWriteBuf(ref buffer, size);
              TdrError.ErrorType iRet = pack(ref hostBuf, cutVer);
              if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
              {
                  buffer = hostBuf.getBeginPtr();
                  usedSize = hostBuf.getUsedSize();
              }

              return iRet;
          }

          public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
          {
              TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
              // cutVer 0, or anything above CURRVERSION, becomes CURRVERSION. The same cutVer is
              // then passed down to each entry.
              if (0 == cutVer || CURRVERSION < cutVer)
              {
                  cutVer = CURRVERSION;
              }
              if(BASEVERSION > cutVer)
              {
                  return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
              }

              // The counter byte comes first, then the count, then the entries; unpack and load
              // expect this order.
              iRet = destBuf.writeInt8(chBuyGoldTimes);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              iRet = destBuf.writeInt32(iNum);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              // A negative count is rejected before the loop, so the loop below never runs with a
              // negative bound.
              if (0 > iNum)
              {
                  return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
              }

              // The count may not exceed the fixed capacity of ten. For example, iNum 11 returns
              // TDR_ERR_REFER_SURPASS_COUNT.
              if (10 < iNum)
              {
                  return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
              }

              // Guards against astBuyGoldData being replaced by a shorter array. With the
              // constructor's ten slots and iNum capped at 10, this check passes.
              if (astBuyGoldData.Length < iNum)
              {
                  return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
              }

              // Only the first iNum slots are written. With iNum 3, slots 0 to 2 are packed and
              // slots 3 to 9 are left out of the output.
              for (int ai_loop = 0; ai_loop < iNum; ai_loop++)
              {
                  iRet = astBuyGoldData[ai_loop].pack(ref destBuf, cutVer);
                  if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                  {
                      return iRet;
                  }
              }

              return iRet;
          }

          public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
          {
              if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
              {
                  return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
              }

              TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
              TdrError.ErrorType iRet = unpack(ref hostBuf, cutVer);
              // usedSize is set even on failure, reporting how many bytes were consumed.
              usedSize = hostBuf.getUsedSize();
              return iRet;
          }

          public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
          {
              TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
              // Same version clamp as pack; an unsupported cutVer falls back to the current
              // version.
              if (0 == cutVer || CURRVERSION < cutVer)
              {
                  cutVer = CURRVERSION;
              }
              if(BASEVERSION > cutVer)
              {
                  return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
              }
 
              iRet = srcBuf.readInt8(ref chBuyGoldTimes);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              // The count is read before any entries, and the range checks below bound the loop
              // that reads them.
              iRet = srcBuf.readInt32(ref iNum);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              // A negative count read from the data is rejected rather than used as a loop bound.
              if (0 > iNum)
              {
                  return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
              }

              // A count above ten means the data does not fit this record, so reading stops with
              // an error.
              if (10 < iNum)
              {
                  return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
              }

              // Grows storage only when the array holds fewer than iNum slots. The whole array is
              // then replaced with exactly iNum fresh entries, discarding old ones.
              if (astBuyGoldData.Length < iNum)
              {
                    this.astBuyGoldData = new CSMiscDataBuyGoldData[iNum];
                    for( int ai_loop = 0; ai_loop < iNum; ai_loop++)
                    {
                        this.astBuyGoldData[ai_loop] = new CSMiscDataBuyGoldData();
                    }
              }

              // Reads into existing entry objects in place. Slots at or beyond iNum keep whatever
              // they held before.
              for (int ai_loop = 0; ai_loop < iNum; ai_loop++)
              {
                  iRet = astBuyGoldData[ai_loop].unpack(ref srcBuf, cutVer);
                  if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                  {
                      return iRet;
                  }
              }

              return iRet;
          }

          public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
          {
              if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
              {
                  return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
              }

              TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
              // usedSize reflects bytes read even when load returns an error.
              TdrError.ErrorType iRet = load(ref hostBuf, cutVer);
              usedSize = hostBuf.getUsedSize();
              return iRet;
          }

          public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
          {
              // Turns off endian handling before reading; the count handling below also differs
              // from unpack.
              srcBuf.disableEndian();

              TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
              if (0 == cutVer || CURRVERSION < cutVer)
              {
                  cutVer = CURRVERSION;
              }
              if(BASEVERSION > cutVer)
              {
                  return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
              }
 
              iRet = srcBuf.readInt8(ref chBuyGoldTimes);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              // iNum is stored as read, with no range check here; load does not use it to choose
              // how many entries to read.
              iRet = srcBuf.readInt32(ref iNum);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              // Makes sure at least ten slots exist before the fixed-length read below. An array
              // with ten or more slots is kept as it is.
              if (astBuyGoldData.Length < 10)
              {
                    this.astBuyGoldData = new CSMiscDataBuyGoldData[10];
                    for( int ai_loop = 0; ai_loop < 10; ai_loop++)
                    {
                        this.astBuyGoldData[ai_loop] = new CSMiscDataBuyGoldData();
                    }
              }
              // Always loads ten entries, regardless of iNum. With iNum 2, this still consumes ten
              // gold records from the buffer.
              for (int ai_loop = 0; ai_loop < 10; ai_loop++)
              {
                  iRet = astBuyGoldData[ai_loop].load(ref srcBuf, cutVer);
                  if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                  {
                      return iRet;
                  }
              }

              return iRet;
          }

          public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
          {
              TdrVisualBuf hostBuf = new TdrVisualBuf();
              // The text is copied into buffer even when rendering fails partway, so the caller
              // sees whatever was printed before the error.
              TdrError.ErrorType iRet = visualize(ref hostBuf, indent, separator);
              buffer = hostBuf.getVisualBuf(); 
              return iRet;
          }

          public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
          {
              TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

              // The counter is printed as two hex digits and the count as a decimal, before any
              // entries.
              iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chBuyGoldTimes]", "0x{0:x2}", chBuyGoldTimes);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNum]", "{0:d}", iNum);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              // The count is checked to lie within 0..10 before indexing, so the loop below stays
              // inside the ten slots.
              if (0 > iNum)
              {
                  return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
              }

              if (10 < iNum)
              {
                  return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
              }

              // Prints only the first iNum entries, matching what pack writes.
              for (int ai_loop = 0; ai_loop < iNum; ai_loop++)
              {
                // Empty slots are skipped silently rather than reported as an error.
                if (astBuyGoldData[ai_loop] == null)
                {
                    continue;
                }
                  // Prints a header line tagged with the slot index, then the entry itself below
                  // it.
                  iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astBuyGoldData]", ai_loop, true);
                  if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                  {
                      return iRet;
                  }

                  // A negative indent is passed to entries unchanged; otherwise each entry is
                  // indented one level deeper than its header.
                  if (0 > indent)
                  {
                      iRet = astBuyGoldData[ai_loop].visualize(ref destBuf, indent, separator);
                  }
                  else
                  {
                      iRet = astBuyGoldData[ai_loop].visualize(ref destBuf, indent + 1, separator);
                  }
                  if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                  {
                      return iRet;
                  }
              }

              return iRet;
          }
          /// <summary>
          /// Only checks and wraps the array. The buffer overload always answers that no size
          /// information is set.
          /// </summary>
          public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
          {
              if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
              {
                  return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
              }

              TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
              return getSizeInfo(hostBuf, ref sizeInfo);
          }
          public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
          {
              return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
          }
       /// <summary>
       /// Purchase counter byte, written and read before the count.
       /// </summary>
       public sbyte chBuyGoldTimes;
       /// <summary>
       /// Number of valid entries in astBuyGoldData. pack, unpack and visualize require it to be
       /// between 0 and 10.
       /// </summary>
       public int iNum;
       /// <summary>
       /// Entry storage. The constructor sizes it to ten, unpack can replace it with an array of
       /// exactly iNum, and load expands it back to ten.
       /// </summary>
       public CSMiscDataBuyGoldData[] astBuyGoldData ;
    }
}
