/*
 * Serializes a single null-terminated byte string of up to 63 characters through the TDR buffer
 * library. pack writes a 4-byte length prefix, then the string bytes and a terminating zero, and
 * fills in the prefix once the size is known. unpack reads that prefix and checks the string
 * against it. load instead reads a fixed 64-byte field with endian handling disabled, and
 * visualize prints the field as text. Each byte[] overload wraps the array in a TDR reader or
 * writer and delegates to the buffer-based overload.
 */
using tsf4g_tdr_csharp;
using System;
namespace cs
{
    public class AccountKey : tsf4g_csharp_interface ,IPackable ,IUnpackable 
    {
        public byte[] szOpenID;
        public AccountKey()
        {
            // Default capacity matches LENGTH_szOpenID; pack requires the string to end before
            // this many bytes.
            szOpenID=new byte[64];
        }
        public static readonly uint BASEVERSION= 1;
        public static readonly uint CURRVERSION= 1;
        public static readonly uint LENGTH_szOpenID= 64;
        public TdrError.ErrorType construct()
        {
              return TdrError.ErrorType.TDR_NO_ERROR;
        }
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects a null or empty array, or a declared size larger than the array.
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                  return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
              TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
              TdrError.ErrorType ret = pack(ref destBuf, cutVer);
             if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                  // The caller's buffer and usedSize are updated only when packing succeeds.
                  buffer = destBuf.getBeginPtr();
                  usedSize = destBuf.getUsedSize();
            }
              return ret;
        }
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
              TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
             // A cut version of 0, or one above CURRVERSION, is clamped to CURRVERSION; only a
             // value below BASEVERSION fails. With both at 1, any cutVer becomes 1.
             if (0 == cutVer || CURRVERSION < cutVer)
            {
                  cutVer = CURRVERSION;
            }
             if (BASEVERSION > cutVer)
            {
                  return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
             int Size =0;
             int localUsedSize=0;
             Size = destBuf.getUsedSize();
             // Reserves 4 bytes for the length prefix at offset Size. The prefix is written after
             // the string, once its real length is known.
             ret = destBuf.reserve(BitConverter.ToUInt32(System.BitConverter.GetBytes(4), 0));
             if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                  return ret;
            }
             int buf_cur = destBuf.getUsedSize();
             int cstrlen_szOpenID = TdrTypeUtil.cstrlen(szOpenID);
             // The content must leave room for the terminator within 64 bytes, so 63 is the
             // longest accepted length.
             if (cstrlen_szOpenID >= 64)
            {
                  return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
             ret = destBuf.writeCString(szOpenID, cstrlen_szOpenID);
             if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                  return ret;
            }
             // Writes the terminating zero byte, which counts toward the stored length.
             ret = destBuf.writeUInt8( BitConverter.GetBytes(0)[0]);
             if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                  return ret;
             }
               localUsedSize = destBuf.getUsedSize() - buf_cur;
             // Writes the length back into the reserved slot; a 10-character ID stores 11.
             ret = destBuf.writeUInt32(BitConverter.ToUInt32(System.BitConverter.GetBytes(localUsedSize),0), Size);
             if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                  return ret;
            }
              return ret;
        }
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                  return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
              TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
              TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            // usedSize is set even when unpacking fails, unlike pack.
            usedSize = srcBuf.getUsedSize();
              return ret;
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
             UInt32 size_szOpenID = 0;
             ret = srcBuf.readUInt32(ref size_szOpenID);
             if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                  return ret;
            }
             // The declared length must fit in the bytes still unread.
             if (size_szOpenID > srcBuf.getLeftSize())
            {
                  return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
             }
             // The array grows to the declared length when needed, up to 64 bytes; larger lengths
             // are rejected.
             if (size_szOpenID >szOpenID.GetLength(0))
            {
                 if(size_szOpenID <=LENGTH_szOpenID)
                {
                    szOpenID = new byte[size_szOpenID];
                }
               else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }
             // A zero length is rejected, since at least the terminator must be present.
             if (1 > size_szOpenID)
            {
                  return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
             ret = srcBuf.readCString(ref szOpenID, (int)size_szOpenID);
             if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                  return ret;
            }
             // The last byte read must be the terminator, and no earlier zero may appear, so
             // cstrlen plus one must equal the prefix. A prefix of 11 with a zero at index 5 gives
             // 6, which is a conflict.
             if (szOpenID[size_szOpenID-1] != 0)
            {
                  return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
              int length = TdrTypeUtil.cstrlen(szOpenID) + 1;
             if ((uint)length != size_szOpenID)
            {
                  return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
              return ret;
        }
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                  return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
              TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
              TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
              return ret;
        }
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Endian conversion is switched off on the source buffer before reading.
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
             int localCount=0;
             // Always reads exactly 64 bytes as the field, with no length prefix and no terminator
             // check.
             localCount = 64;
             if(szOpenID.GetLength(0) <localCount)
                {
                    szOpenID = new byte[LENGTH_szOpenID];
                }
             ret = srcBuf.readCString(ref szOpenID, localCount);
             if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                  return ret;
            }
              return ret;
        }
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
              TdrVisualBuf visualBuf =new TdrVisualBuf();
              TdrError.ErrorType ret = visualize(ref visualBuf, indent, separator);
              buffer=visualBuf.getVisualBuf();
              return ret;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
              TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
             ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenID]", szOpenID);
             if (ret != TdrError.ErrorType.TDR_NO_ERROR)
           {
                 return ret;
           }
             return ret;
        }
        public TdrError.ErrorType getSizeInfo(byte[] buffer,int size, ref UInt32 sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                  return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
              TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
              return getSizeInfo(srcBuf, ref  sizeInfo);
        }
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf,ref UInt32 sizeInfo)
        {
             // Size info is never set for this type, so this overload always reports that error.
             return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
