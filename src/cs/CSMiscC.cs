/*
 * Encodes and decodes a one-byte operation code together with a payload object whose contents that
 * code selects, and renders both as indented text. Each entry point that takes a raw byte array
 * checks it, wraps it in a TDR read or write buffer and hands off to the overload that takes that
 * buffer. Every path handles chOp first and then passes it, widened to long, to stMiscData.
 * Writing and reading must therefore keep that order, because the payload side needs the code
 * before it can act.
 */
using tsf4g_tdr_csharp;

namespace cs
{
    public class CSMiscC : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// Creates the payload object up front, so pack, unpack, load and visualize can call into
        /// stMiscData without a null check.
        /// </summary>
        public CSMiscC() 
        {
            stMiscData = new CSMiscDataC();
        }
          /// <summary>
          /// BASEVERSION and CURRVERSION are both 1. After the clamp in each method cutVer is
          /// always 1, so the too-small branch cannot fire unless these values change.
          /// </summary>
          public static readonly uint BASEVERSION = 1;
          public static readonly uint CURRVERSION = 1;
          public TdrError.ErrorType construct()
          {
              return TdrError.ErrorType.TDR_NO_ERROR;
          }
          /// <summary>
          /// Rejects a null or empty array, or a size larger than the array. The caller's buffer
          /// and usedSize are updated only when the inner pack succeeds, so on failure usedSize
          /// keeps its old value.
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
              // A cutVer of 0 means "use the current version", and any value above CURRVERSION
              // falls back to it. For example, cutVer 5 becomes 1.
              if (0 == cutVer || CURRVERSION < cutVer)
              {
                  cutVer = CURRVERSION;
              }
              if(BASEVERSION > cutVer)
              {
                  return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
              }

              // The selector byte goes out before the payload, so a reader knows which payload
              // member follows.
              iRet = destBuf.writeInt8(chOp);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              // Sign-extends the sbyte. A stored byte 0xFF arrives at stMiscData as -1, not 255.
              long iSelectedUnionEntry = chOp;
                 
              iRet = stMiscData.pack(iSelectedUnionEntry, ref destBuf, cutVer);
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
              // Unlike pack, usedSize is set even when unpacking fails, so it reports how far
              // reading got.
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
 
              iRet = srcBuf.readInt8(ref chOp);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              long iSelectedUnionEntry = chOp;

              iRet = stMiscData.unpack(iSelectedUnionEntry, ref srcBuf, cutVer);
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
              // Turns off endian handling on the read buffer before any field is read; this is
              // what sets load apart from unpack.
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
 
              iRet = srcBuf.readInt8(ref chOp);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              long iSelectedUnionEntry = chOp;

              // Uses the payload's load rather than its unpack, so the nested read follows the
              // same load path.
              iRet = stMiscData.load(iSelectedUnionEntry, ref srcBuf, cutVer);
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

              // Prints chOp as two lowercase hex digits, for example 0x0a for 10.
              iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOp]", "0x{0:x2}", chOp);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stMiscData]", true);
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              long iSelectedUnionEntry = chOp;

              // A negative indent is passed through unchanged; otherwise the payload is printed
              // one level deeper than this record.
              if (0 > indent)
              {
                  iRet = stMiscData.visualize(iSelectedUnionEntry, ref destBuf, indent, separator);
              }
              else
              {
                  iRet = stMiscData.visualize(iSelectedUnionEntry, ref destBuf, indent + 1, separator);
              }
              if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
              {
                  return iRet;
              }

              return iRet;
          }
          /// <summary>
          /// Only checks and wraps the array. The result comes from the buffer overload below,
          /// which always reports that no size information is set and leaves sizeInfo untouched.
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
       /// Selector read and written ahead of stMiscData; it decides which payload member is
       /// encoded.
       /// </summary>
       public sbyte chOp;
       public CSMiscDataC stMiscData;
    }
}
