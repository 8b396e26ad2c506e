/*
 * Holds one record made of a signed 32-bit type code and five zero-terminated byte strings of up
 * to 64 bytes each, and converts it to and from byte buffers in two layouts. pack and unpack use a
 * compact layout where each string is preceded by a 4-byte size. load reads a fixed layout where
 * every string occupies its full 64-byte slot. The byte-array overloads of pack, unpack, load and
 * getSizeInfo check the caller's array, wrap it in a TdrWriteBuf or TdrReadBuf, and delegate to
 * the buffer overloads that do the work. visualize renders the fields as text.
 */
using tsf4g_tdr_csharp;
namespace conf
{
public class ResBossAIAction : tsf4g_csharp_interface, IPackable, IUnpackable
{
    /// <summary>
    /// Allocates every string at its full 64-byte capacity, so pack, visualize and the cstrlen
    /// calls always have an array to scan, and load usually reuses these arrays instead of
    /// replacing them.
    /// </summary>
    public ResBossAIAction()
    {
        szParam1 = new byte[(int)LENGTH_szParam1];
        szParam2 = new byte[(int)LENGTH_szParam2];
        szParam3 = new byte[(int)LENGTH_szParam3];
        szParam4 = new byte[(int)LENGTH_szParam4];
        szParam5 = new byte[(int)LENGTH_szParam5];
    }

    /// <summary>
    /// Written first in both layouts as a signed 32-bit integer, before any string.
    /// </summary>
    public int iType;
    /// <summary>
    /// Zero-terminated text; pack accepts at most 63 bytes before the first zero, and unpack may
    /// replace this array with a larger one sized exactly to the received string.
    /// </summary>
    public byte[] szParam1;
    public byte[] szParam2;
    public byte[] szParam3;
    public byte[] szParam4;
    public byte[] szParam5;
    /// <summary>
    /// Both versions are 1, so the clamping in pack, unpack and load turns every cutVer into 1, and
    /// the TDR_ERR_CUTVER_TOO_SMALL branch is not reached.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// Capacity in bytes including the terminator, so the longest accepted text is 63 bytes.
    /// </summary>
    public static readonly uint LENGTH_szParam1 = 64;
    public static readonly uint LENGTH_szParam2 = 64;
    public static readonly uint LENGTH_szParam3 = 64;
    public static readonly uint LENGTH_szParam4 = 64;
    public static readonly uint LENGTH_szParam5 = 64;

    /// <summary>
    /// Does nothing and reports success; the field values set by the constructor or by earlier
    /// calls stay as they are.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// The array must be non-null and non-empty, and size must not exceed its length. buffer and
    /// usedSize are assigned only when packing succeeds; on any error usedSize keeps the caller's
    /// value.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null 
            || (buffer.GetLength(0) == 0)
            || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

        TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
        if (ret == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return ret;
    }
    
    /// <summary>
    /// Produces iType followed by five entries of a 4-byte size, the text bytes and one zero byte.
    /// For example, five empty strings give 4 + 5 × (4 + 0 + 1) = 29 bytes, and szParam1 = "abc"
    /// adds 3 more.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        // A cutVer of 0 or one newer than this record supports is treated as the current version.
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // 写入字段iType
        ret = destBuf.writeInt32(this.iType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // 写入元素个数变量szParam1
        int iCountOffset = destBuf.getUsedSize();
        ret = destBuf.reserve(sizeof(uint));
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // The size is measured from here, after the prefix, so it counts the text and terminator
        // but not the 4 prefix bytes.
        int iSizeInfoOffset = destBuf.getUsedSize();
        int iActualCount = TdrTypeUtil.cstrlen(szParam1);
        // A length of 64 would leave no room for the terminator within the 64-byte capacity, so
        // only 0 to 63 is accepted.
        if (iActualCount >= LENGTH_szParam1)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        ret = destBuf.writeCString(szParam1, iActualCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // The terminator is written as its own byte, so the stored string always ends in zero even
        // though only the counted text bytes were copied.
        ret = destBuf.writeUInt8((byte)0);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // For "abc" this is 3 text bytes plus 1 terminator, giving 4.
        uint iActualSize = (uint)(destBuf.getUsedSize() - iSizeInfoOffset);
        // Back-fills the slot reserved at iCountOffset; a failure here also aborts the pack.
        ret = destBuf.writeUInt32(iActualSize, iCountOffset);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }


        // 写入元素个数变量szParam2
        iCountOffset = destBuf.getUsedSize();
        ret = destBuf.reserve(sizeof(uint));
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        iSizeInfoOffset = destBuf.getUsedSize();
        iActualCount = TdrTypeUtil.cstrlen(szParam2);
        if (iActualCount >= LENGTH_szParam2)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        ret = destBuf.writeCString(szParam2, iActualCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8((byte)0);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        iActualSize = (uint)(destBuf.getUsedSize() - iSizeInfoOffset);
        ret = destBuf.writeUInt32(iActualSize, iCountOffset);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }


        // 写入元素个数变量szParam3
        iCountOffset = destBuf.getUsedSize();
        ret = destBuf.reserve(sizeof(uint));
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        iSizeInfoOffset = destBuf.getUsedSize();
        iActualCount = TdrTypeUtil.cstrlen(szParam3);
        if (iActualCount >= LENGTH_szParam3)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        ret = destBuf.writeCString(szParam3, iActualCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8((byte)0);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        iActualSize = (uint)(destBuf.getUsedSize() - iSizeInfoOffset);
        ret = destBuf.writeUInt32(iActualSize, iCountOffset);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }


        // 写入元素个数变量szParam4
        iCountOffset = destBuf.getUsedSize();
        ret = destBuf.reserve(sizeof(uint));
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        iSizeInfoOffset = destBuf.getUsedSize();
        iActualCount = TdrTypeUtil.cstrlen(szParam4);
        if (iActualCount >= LENGTH_szParam4)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        ret = destBuf.writeCString(szParam4, iActualCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8((byte)0);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        iActualSize = (uint)(destBuf.getUsedSize() - iSizeInfoOffset);
        ret = destBuf.writeUInt32(iActualSize, iCountOffset);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }


        // 写入元素个数变量szParam5
        iCountOffset = destBuf.getUsedSize();
        ret = destBuf.reserve(sizeof(uint));
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        iSizeInfoOffset = destBuf.getUsedSize();
        iActualCount = TdrTypeUtil.cstrlen(szParam5);
        if (iActualCount >= LENGTH_szParam5)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
        ret = destBuf.writeCString(szParam5, iActualCount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8((byte)0);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        iActualSize = (uint)(destBuf.getUsedSize() - iSizeInfoOffset);
        ret = destBuf.writeUInt32(iActualSize, iCountOffset);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// Unlike pack, usedSize is assigned even when unpacking fails, reporting how far reading got
    /// before the error.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null 
            || (buffer.GetLength(0) == 0)
            || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();
        return ret;
    }

    /// <summary>
    /// Reads the layout written by pack. Each string goes through the same checks: its size must
    /// fit the remaining input, be between 1 and 64, end in zero and contain no earlier zero.
    /// Fields read before a failure keep their new values.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {    
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // 读入字段iType
        ret = srcBuf.readInt32(ref this.iType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // 读入实体占用的内存大小变量stz_szParam1
        uint iActualSize = 0;
        ret = srcBuf.readUInt32(ref iActualSize);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // 判断是否有足够的内容可以读取
        if ((int)iActualSize > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        // The array is replaced only when the incoming size exceeds its current length and stays
        // within 64; a smaller size reuses the existing array, so bytes past the new terminator
        // can remain from before.
        if ((int)iActualSize > szParam1.GetLength(0))
        {
            if (iActualSize <= LENGTH_szParam1)
            {
                this.szParam1 = new byte[iActualSize];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }


        // A size of 0 cannot hold even the terminator, so it is rejected.
        if (1 > iActualSize)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }

        // 读入字符串字段szParam1
        ret = srcBuf.readCString(ref this.szParam1, (int)iActualSize);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // The last byte covered by the size must be the terminator; for example size 3 with bytes
        // "abc" fails here.
        if (this.szParam1[iActualSize - 1] != 0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        // Rejects a zero before the last byte. Bytes "ab\0" with size 3 give 2 + 1 = 3 and pass,
        // while "a\0\0" gives 1 + 1 = 2 and fails.
        int iStrLen = TdrTypeUtil.cstrlen(szParam1) + 1;
        if (iActualSize != iStrLen)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        // 读入实体占用的内存大小变量stz_szParam2
        ret = srcBuf.readUInt32(ref iActualSize);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // 判断是否有足够的内容可以读取
        if ((int)iActualSize > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        if ((int)iActualSize > szParam2.GetLength(0))
        {
            if (iActualSize <= LENGTH_szParam2)
            {
                this.szParam2 = new byte[iActualSize];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }


        if (1 > iActualSize)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }

        // 读入字符串字段szParam2
        ret = srcBuf.readCString(ref this.szParam2, (int)iActualSize);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (this.szParam2[iActualSize - 1] != 0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        iStrLen = TdrTypeUtil.cstrlen(szParam2) + 1;
        if (iActualSize != iStrLen)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        // 读入实体占用的内存大小变量stz_szParam3
        ret = srcBuf.readUInt32(ref iActualSize);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // 判断是否有足够的内容可以读取
        if ((int)iActualSize > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        if ((int)iActualSize > szParam3.GetLength(0))
        {
            if (iActualSize <= LENGTH_szParam3)
            {
                this.szParam3 = new byte[iActualSize];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }


        if (1 > iActualSize)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }

        // 读入字符串字段szParam3
        ret = srcBuf.readCString(ref this.szParam3, (int)iActualSize);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (this.szParam3[iActualSize - 1] != 0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        iStrLen = TdrTypeUtil.cstrlen(szParam3) + 1;
        if (iActualSize != iStrLen)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        // 读入实体占用的内存大小变量stz_szParam4
        ret = srcBuf.readUInt32(ref iActualSize);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // 判断是否有足够的内容可以读取
        if ((int)iActualSize > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        if ((int)iActualSize > szParam4.GetLength(0))
        {
            if (iActualSize <= LENGTH_szParam4)
            {
                this.szParam4 = new byte[iActualSize];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }


        if (1 > iActualSize)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }

        // 读入字符串字段szParam4
        ret = srcBuf.readCString(ref this.szParam4, (int)iActualSize);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (this.szParam4[iActualSize - 1] != 0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        iStrLen = TdrTypeUtil.cstrlen(szParam4) + 1;
        if (iActualSize != iStrLen)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        // 读入实体占用的内存大小变量stz_szParam5
        ret = srcBuf.readUInt32(ref iActualSize);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // 判断是否有足够的内容可以读取
        if ((int)iActualSize > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        if ((int)iActualSize > szParam5.GetLength(0))
        {
            if (iActualSize <= LENGTH_szParam5)
            {
                this.szParam5 = new byte[iActualSize];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }


        if (1 > iActualSize)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }

        // 读入字符串字段szParam5
        ret = srcBuf.readCString(ref this.szParam5, (int)iActualSize);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        if (this.szParam5[iActualSize - 1] != 0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        iStrLen = TdrTypeUtil.cstrlen(szParam5) + 1;
        if (iActualSize != iStrLen)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        return ret;
    }

    /// <summary>
    /// Same array checks and delegation as unpack, and usedSize is assigned whether or not loading
    /// succeeds.
    /// </summary>
    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null 
            || (buffer.GetLength(0) == 0)
            || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();
        return ret;
    }

    /// <summary>
    /// Reads the fixed layout of 4 bytes for iType followed by five 64-byte string slots, 324 bytes
    /// in all. Unlike unpack, it does not check terminators or string lengths.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // Byte-order conversion is turned off on the caller's buffer before anything is read, and
        // the change stays on that buffer after this method returns.
        srcBuf.disableEndian();
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // 读入基础类型变量iType
        ret = srcBuf.readInt32(ref this.iType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // 读入定长字符串变量szParam1
        int iRealNum = (int)LENGTH_szParam1;
        // Restores a full 64-byte array if a shorter one is present, for example one set by unpack
        // or assigned from outside, so the whole slot can be read.
        if (szParam1.GetLength(0) < iRealNum)
        {
            szParam1 = new byte[LENGTH_szParam1];
        }
        // Exactly 64 bytes are consumed whatever the text length, keeping the following slots
        // aligned.
        ret = srcBuf.readCString(ref this.szParam1, iRealNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // 读入定长字符串变量szParam2
        iRealNum = (int)LENGTH_szParam2;
        if (szParam2.GetLength(0) < iRealNum)
        {
            szParam2 = new byte[LENGTH_szParam2];
        }
        ret = srcBuf.readCString(ref this.szParam2, iRealNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // 读入定长字符串变量szParam3
        iRealNum = (int)LENGTH_szParam3;
        if (szParam3.GetLength(0) < iRealNum)
        {
            szParam3 = new byte[LENGTH_szParam3];
        }
        ret = srcBuf.readCString(ref this.szParam3, iRealNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // 读入定长字符串变量szParam4
        iRealNum = (int)LENGTH_szParam4;
        if (szParam4.GetLength(0) < iRealNum)
        {
            szParam4 = new byte[LENGTH_szParam4];
        }
        ret = srcBuf.readCString(ref this.szParam4, iRealNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // 读入定长字符串变量szParam5
        iRealNum = (int)LENGTH_szParam5;
        if (szParam5.GetLength(0) < iRealNum)
        {
            szParam5 = new byte[LENGTH_szParam5];
        }
        ret = srcBuf.readCString(ref this.szParam5, iRealNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// buffer receives whatever text was produced, even when an error stops rendering part way.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();

        TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);

        buffer = destBuf.getVisualBuf();
        return ret;
    }

    /// <summary>
    /// Prints iType and then the five strings in field order, passing the same indent and separator
    /// to each call. It stops at the first failing print, so the text can end part way through.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

        // 打印成员iType
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iType]", "{0:d}", this.iType); 
        if(ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // 打印成员szParam1
        ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szParam1]", szParam1);
        if(ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // 打印成员szParam2
        ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szParam2]", szParam2);
        if(ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // 打印成员szParam3
        ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szParam3]", szParam3);
        if(ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // 打印成员szParam4
        ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szParam4]", szParam4);
        if(ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // 打印成员szParam5
        ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szParam5]", szParam5);
        if(ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// Checks the array the same way as pack before wrapping it; an invalid array yields
    /// TDR_ERR_INVALID_BUFFER_PARAMETER without reading.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if(buffer == null
            || (buffer.GetLength(0) == 0)
            || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        return this.getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf, and sizeInfo keeps the
    /// caller's value.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
