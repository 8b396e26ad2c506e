/*
 * Converts three message records to and from TDR byte buffers: a mail entry with two
 * zero-terminated byte strings around a nested MailAccData, a set of numeric item fields, and a
 * counted list of up to eight such items. Each class has two encodings. pack and unpack use a
 * variable-length form, where each string carries a 4-byte length prefix and the list holds only
 * its counted entries. load reads a fixed-width form with full-size string fields and all eight
 * list slots. The buffer-level pack, unpack and load first normalize cutVer, then handle fields in
 * declaration order and stop at the first result that is not TDR_NO_ERROR. Nested records are
 * handled by calling the child's method of the same name on the same buffer, so one cursor runs
 * through the whole tree.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
/// <summary>
/// On the wire the fields come in this order in pack, unpack and load alike: szTitle, iID,
/// ullSrcGID, stAccData, szContent. Changing the order in one method and not the others breaks
/// round trips.
/// </summary>
public class OffMsgMail : tsf4g_csharp_interface, IPackable, IUnpackable
{
    /// <summary>
    /// With CURRVERSION below, this bounds cutVer: 0 or any value above 50 becomes 50, and 1
    /// through 50 is kept as given.
    /// </summary>
    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 50;
    /// <summary>
    /// Capacity of szTitle including its terminating zero. pack accepts at most 63 text bytes, and
    /// unpack accepts a length prefix of at most 64.
    /// </summary>
    public static readonly UInt32 LENGTH_szTitle = 64;
    /// <summary>
    /// Capacity of szContent including its terminating zero: at most 511 text bytes on pack, and a
    /// length prefix of at most 512 on unpack.
    /// </summary>
    public static readonly UInt32 LENGTH_szContent = 512;
    /// <summary>
    /// Zero-terminated byte string. Only the bytes before the first zero are packed, and load
    /// always fills a full 64-byte slot.
    /// </summary>
    public System.Byte[] szTitle;
    public System.Int32 iID;
    public System.UInt64 ullSrcGID;
    /// <summary>
    /// Created in the constructor and used by every serialization method without a null check, so
    /// it has to stay non-null.
    /// </summary>
    public MailAccData stAccData;
    public System.Byte[] szContent;
    public OffMsgMail()
    {
        // The cast through Byte keeps the value 64, so both string arrays start at their full
        // LENGTH_ sizes.
        szTitle = new System.Byte[(int)((System.Byte)(64))];
        stAccData = new MailAccData();
        szContent = new System.Byte[512];
    }

    /// <summary>
    /// Does no initialization and always reports success; the defaults come from the constructor.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Rejects a null or empty buffer, or a size larger than the array, then wraps the first size
    /// bytes in a TdrWriteBuf and calls the buffer-level pack. buffer and usedSize are updated only
    /// on success, so after a failure usedSize keeps the caller's value.
    /// </summary>
    public TdrError.ErrorType pack(ref System.Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
        TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            // buffer is set to the write buffer's begin array, and usedSize to the number of bytes
            // written from the start.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return iRet;
    }
    /// <summary>
    /// Writes the variable-length form. Example: with title "abc" and empty content you get a
    /// 4-byte prefix plus 4 bytes for the title, 4 for iID, 8 for ullSrcGID, stAccData's bytes,
    /// then a 4-byte prefix and a single 0 for the content. That is 25 bytes plus stAccData's.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


        /* pack in version */
        if (cutVer == 0 || CURRVERSION < cutVer)
            cutVer = CURRVERSION;
        // After the normalization above, cutVer is at least 1, so with BASEVERSION 1 this test
        // compares against an already clamped value.
        if (BASEVERSION > cutVer)
        {    
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // Records where the title's length prefix goes and reserves 4 bytes for it now. The real
        // byte count is only known after the string is written, so it is filled in at usedSize_Pos
        // afterwards.
        int usedSize_Pos = destBuf.getUsedSize();
        iRet = destBuf.reserve(sizeof(UInt32));
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
         int szTitle_BeginPos = destBuf.getUsedSize();
        {
            // cstrlen counts the bytes before the first zero. A count of 64 or more is rejected so
            // that the appended terminator still fits within LENGTH_szTitle.
            int cstrlenValue = TdrTypeUtil.cstrlen(szTitle);
            if (cstrlenValue >= LENGTH_szTitle)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            // Writes only the counted text bytes and then an explicit 0. The encoded string is
            // therefore terminated no matter what the array holds after its first zero.
            iRet = destBuf.writeCString(szTitle, cstrlenValue);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(0);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        // The patched length counts the text plus its terminator, so "abc" gives 4, and it is
        // written into the slot reserved above.
        int szTitle_UsedLen = destBuf.getUsedSize() - szTitle_BeginPos;
        iRet = destBuf.writeUInt32((UInt32)szTitle_UsedLen, usedSize_Pos);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = destBuf.writeInt32(iID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = destBuf.writeUInt64(ullSrcGID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // stAccData is packed into the same buffer with the already normalized cutVer, so its
        // bytes sit between ullSrcGID and the content prefix.
        iRet = stAccData.pack(ref destBuf, cutVer);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // Uses the same reserve-then-patch scheme for szContent. usedSize_Pos can be reused
        // because the title's prefix has already been filled.
        usedSize_Pos = destBuf.getUsedSize();
        iRet = destBuf.reserve(sizeof(UInt32));
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
         int szContent_BeginPos = destBuf.getUsedSize();
        {
            // Text of 512 or more bytes is rejected, leaving room for the terminator within
            // LENGTH_szContent.
            int cstrlenValue = TdrTypeUtil.cstrlen(szContent);
            if (cstrlenValue >= LENGTH_szContent)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            iRet = destBuf.writeCString(szContent, cstrlenValue);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            iRet = destBuf.writeUInt8(0);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        int szContent_UsedLen = destBuf.getUsedSize() - szContent_BeginPos;
        iRet = destBuf.writeUInt32((UInt32)szContent_UsedLen, usedSize_Pos);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        return iRet;
    }

    /// <summary>
    /// Does the same buffer checks as pack. Unlike pack, it sets usedSize whether or not decoding
    /// succeeded, so after an error usedSize tells how far reading got.
    /// </summary>
    public TdrError.ErrorType unpack(ref System.Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
        TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }
    /// <summary>
    /// Reverses pack. Before the next field is read, each string is checked against the remaining
    /// input, the array's capacity, its final terminator and any earlier zero.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        /* unpack in version */
        if (cutVer == 0 || CURRVERSION < cutVer)
            cutVer = CURRVERSION;
        if (BASEVERSION > cutVer)
        {    
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        UInt32 szTitle_UsedLen = 0;
        iRet = srcBuf.readUInt32(ref szTitle_UsedLen);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }

        // A prefix larger than the unread input fails here, before the array is touched.
        if (szTitle_UsedLen > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }

        // A prefix longer than the current array but at most 64 gets a new array of exactly that
        // length. Anything above 64 fails. A prefix of 0 always ends in TOO_SMALL, because a valid
        // string holds at least its terminator. Example: a prefix of 10 with a 4-byte array
        // assigned by a caller allocates 10 bytes, and a prefix of 65 fails.
        if (szTitle_UsedLen > szTitle.GetLength(0))
        {
            if (szTitle_UsedLen <= LENGTH_szTitle)
            {
                szTitle = new System.Byte[(int)(szTitle_UsedLen)];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }
        else if(1 > szTitle_UsedLen)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        iRet = srcBuf.readCString(ref szTitle, (int)szTitle_UsedLen);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // The received string must end in 0 at index UsedLen-1. Example: with a prefix of 4, "abc"
        // followed by 0 passes, while four nonzero bytes fail here.
        if (szTitle[szTitle_UsedLen-1] != 0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        // Rejects an embedded zero. With a prefix of 4, "abc\0" gives cstrlen 3, plus 1 is 4,
        // which matches. "a\0c\0" gives 2 and fails with a length conflict.
        int szTitle_CstrLen = TdrTypeUtil.cstrlen(szTitle) + 1;/* Ignore 0 */
        if (szTitle_UsedLen != szTitle_CstrLen)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        // iID and ullSrcGID follow with no prefix, in the same order as pack.
        iRet = srcBuf.readInt32(ref iID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt64(ref ullSrcGID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // A failure in stAccData stops decoding. Fields read up to that point keep their new
        // values, and later ones keep their old values.
        iRet = stAccData.unpack(ref srcBuf, cutVer);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // szContent is decoded with the same prefix, capacity, terminator and embedded-zero checks
        // as the title, using the 512-byte limit.
        UInt32 szContent_UsedLen = 0;
        iRet = srcBuf.readUInt32(ref szContent_UsedLen);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }

        if (szContent_UsedLen > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }

        if (szContent_UsedLen > szContent.GetLength(0))
        {
            if (szContent_UsedLen <= LENGTH_szContent)
            {
                szContent = new System.Byte[(int)(szContent_UsedLen)];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }
        else if(1 > szContent_UsedLen)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        iRet = srcBuf.readCString(ref szContent, (int)szContent_UsedLen);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if (szContent[szContent_UsedLen-1] != 0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        int szContent_CstrLen = TdrTypeUtil.cstrlen(szContent) + 1;/* Ignore 0 */
        if (szContent_UsedLen != szContent_CstrLen)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        return iRet;
    }

    /// <summary>
    /// Same buffer checks and usedSize handling as the unpack wrapper, but it reads the fixed-width
    /// layout.
    /// </summary>
    public TdrError.ErrorType  load(ref System.Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
        TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Reads the fixed-width layout: 64 title bytes, a 4-byte iID, an 8-byte ullSrcGID, stAccData's
    /// own load layout, then 512 content bytes. There are no length prefixes and no terminator
    /// checks, so this record's own fields take 76 bytes before stAccData and 512 after.
    /// </summary>
    public TdrError.ErrorType  load(ref TdrReadBuf srcBuf, UInt32 cutVer)
    {
        // Called before any read and never reversed here, so the setting stays on the shared
        // srcBuf for stAccData.load and for anything the caller reads from srcBuf afterwards.
        srcBuf.disableEndian();
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        /* load in version */
        if (cutVer == 0 || CURRVERSION < cutVer)
            cutVer = CURRVERSION;
        if (BASEVERSION > cutVer)
        {    
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        int szTitle_Size = 64;
        // An array shorter than 64 bytes, such as one a caller assigned to the public field, is
        // replaced by a full LENGTH_szTitle array so all 64 bytes can be read into it.
        if (szTitle.GetLength(0) < szTitle_Size)
        {
            szTitle = new System.Byte[(int)(LENGTH_szTitle)];
        }
        // All 64 bytes are consumed even when the text ends earlier, which keeps every later field
        // at a fixed offset.
        iRet = srcBuf.readCString(ref szTitle,szTitle_Size);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt64(ref ullSrcGID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = stAccData.load(ref srcBuf, cutVer);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }

        int szContent_Size = 512;

        // Same replacement for the content array, so that all 512 bytes can be read.
        if (szContent.GetLength(0) < szContent_Size)
        {
            szContent = new System.Byte[(int)(LENGTH_szContent)];
        }
        iRet = srcBuf.readCString(ref szContent,szContent_Size);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        return iRet;
    }

    /// <summary>
    /// Builds a fresh TdrVisualBuf and returns its text through buffer, including the partial text
    /// when an error stops the dump.
    /// </summary>
    public TdrError.ErrorType  visualize(ref System.String buffer,  int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }
    /// <summary>
    /// Writes one labelled entry per field, in wire order. Strings go through printString and
    /// numbers through printVariable with a decimal format.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,  int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        iRet = TdrBufUtil.printString(ref destBuf, indent, separator,"[szTitle]", szTitle);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iID]", "{0:d}", iID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[ullSrcGID]", "{0:d}", ullSrcGID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // Writes a header entry for stAccData, then its fields one indent deeper. A negative
        // indent is passed on unchanged instead of being incremented.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[stAccData]", true);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if (0 > indent)
        {
            iRet = stAccData.visualize(ref destBuf,indent, separator);
        }
        else
        {
            iRet = stAccData.visualize(ref destBuf,indent + 1, separator);
        }
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printString(ref destBuf, indent, separator,"[szContent]", szContent);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        return iRet;
    }

    /// <summary>
    /// Wraps the bytes in a TdrReadBuf and delegates. The delegate below always returns
    /// TDR_ERR_HAVE_NOT_SET_SIZEINFO, so this record never reports a size from a buffer.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(System.Byte[] buffer, int size, ref UInt32 sizeInfo)
    {
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Ignores both arguments and leaves sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

/// <summary>
/// Holds five fixed-size fields that take 12 bytes in every encoding: iID 4, iNum 4, bStar 1, bRank
/// 1 and nLevel 2.
/// </summary>
public class OffMsgItemInfo : tsf4g_csharp_interface, IPackable, IUnpackable
{
    /// <summary>
    /// Both version bounds are 1, so any cutVer passed in, including 0, is normalized to 1 before
    /// use.
    /// </summary>
    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 1;
    public System.Int32 iID;
    public System.Int32 iNum;
    public System.Byte bStar;
    public System.Byte bRank;
    public System.Int16 nLevel;
    public OffMsgItemInfo()
    {
    }

    /// <summary>
    /// Does nothing and always reports success.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Same checks and success-only update of buffer and usedSize as the other pack wrappers.
    /// </summary>
    public TdrError.ErrorType pack(ref System.Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
        TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return iRet;
    }
    /// <summary>
    /// Writes the five fields back to back with no prefixes or padding, stopping at the first write
    /// that fails.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


        /* pack in version */
        if (cutVer == 0 || CURRVERSION < cutVer)
            cutVer = CURRVERSION;
        if (BASEVERSION > cutVer)
        {    
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = destBuf.writeInt32(iID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = destBuf.writeInt32(iNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = destBuf.writeUInt8(bStar);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = destBuf.writeUInt8(bRank);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = destBuf.writeInt16(nLevel);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        return iRet;
    }

    /// <summary>
    /// Sets usedSize even on failure, so it reports how many bytes were consumed before an error.
    /// </summary>
    public TdrError.ErrorType unpack(ref System.Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
        TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }
    /// <summary>
    /// Reads the same five fields in pack's order. There are no range checks, so any stored value
    /// is accepted.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        /* unpack in version */
        if (cutVer == 0 || CURRVERSION < cutVer)
            cutVer = CURRVERSION;
        if (BASEVERSION > cutVer)
        {    
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32(ref iID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bStar);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bRank);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readInt16(ref nLevel);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        return iRet;
    }

    /// <summary>
    /// Same buffer checks and usedSize handling as unpack.
    /// </summary>
    public TdrError.ErrorType  load(ref System.Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
        TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Uses the same 12-byte field sequence as unpack; the only difference is the disableEndian
    /// call on the shared buffer.
    /// </summary>
    public TdrError.ErrorType  load(ref TdrReadBuf srcBuf, UInt32 cutVer)
    {
        srcBuf.disableEndian();
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        /* load in version */
        if (cutVer == 0 || CURRVERSION < cutVer)
            cutVer = CURRVERSION;
        if (BASEVERSION > cutVer)
        {    
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32(ref iID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bStar);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bRank);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readInt16(ref nLevel);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        return iRet;
    }

    public TdrError.ErrorType  visualize(ref System.String buffer,  int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }
    /// <summary>
    /// bStar and bRank are printed as two-digit hex, and the other fields in decimal.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,  int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iID]", "{0:d}", iID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iNum]", "{0:d}", iNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bStar]", "0x{0:x2}", bStar);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bRank]", "0x{0:x2}", bRank);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[nLevel]", "{0:d}", nLevel);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        return iRet;
    }

    /// <summary>
    /// Delegates to the overload below, which always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(System.Byte[] buffer, int size, ref UInt32 sizeInfo)
    {
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

/// <summary>
/// Holds a count plus up to eight OffMsgItemInfo slots. pack, unpack and visualize use only the
/// first iNum slots, while load always reads all eight.
/// </summary>
public class OffMsgItem : tsf4g_csharp_interface, IPackable, IUnpackable
{
    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 1;
    /// <summary>
    /// Number of astItem slots in use. pack, unpack and visualize require it to be between 0 and 8;
    /// load reads it but does not range-check it.
    /// </summary>
    public System.Int32 iNum;
    public OffMsgItemInfo[] astItem;
    /// <summary>
    /// Filling all eight slots with new objects means a freshly built instance never hands a null
    /// slot to pack, unpack or load.
    /// </summary>
    public OffMsgItem()
    {
        astItem = new OffMsgItemInfo[8];
        for (int i = 0; i < 8; ++i)
        {
            astItem[i] = new OffMsgItemInfo();
        }
    }

    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    public TdrError.ErrorType pack(ref System.Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
        TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return iRet;
    }
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


        /* pack in version */
        if (cutVer == 0 || CURRVERSION < cutVer)
            cutVer = CURRVERSION;
        if (BASEVERSION > cutVer)
        {    
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // The count is written first. If the range checks below fail, the method returns an error
        // with those 4 bytes already in destBuf.
        iRet = destBuf.writeInt32(iNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // Rejects a negative count, a count above 8, and a count above the array's length, which
        // can only happen if a caller assigned a shorter astItem. Example: iNum 3 writes 4 + 3×12
        // = 40 bytes, and slots 3 to 7 are left out.
        if (0 > iNum)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (8 < iNum)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        if(astItem.Length < iNum)
        {
            return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }

        for (int i0 = 0; i0 < iNum; ++i0)
        {
            iRet = astItem[i0].pack(ref destBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        return iRet;
    }

    public TdrError.ErrorType unpack(ref System.Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
        TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }
    /// <summary>
    /// Reads the count, applies the same 0 to 8 range checks as pack, then unpacks exactly iNum
    /// entries from the same buffer.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        /* unpack in version */
        if (cutVer == 0 || CURRVERSION < cutVer)
            cutVer = CURRVERSION;
        if (BASEVERSION > cutVer)
        {    
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32(ref iNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if (0 > iNum)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (8 < iNum)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // Allocates iNum new entries only when the array is shorter than the count. The usual
        // 8-slot array is reused, and slots at or beyond iNum keep their previous contents.
        if(astItem.Length < iNum)
        {
            astItem = new OffMsgItemInfo[iNum];
            for (int i = 0; i < iNum; ++i)
            {
                astItem[i] = new OffMsgItemInfo();
            }
        }

        for (int i0 = 0; i0 < iNum; ++i0)
        {
            iRet = astItem[i0].unpack(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        return iRet;
    }

    public TdrError.ErrorType  load(ref System.Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
        TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Reads iNum, then always loads eight entries whatever its value, so this record takes 4 +
    /// 8×12 = 100 bytes in the fixed-width layout.
    /// </summary>
    public TdrError.ErrorType  load(ref TdrReadBuf srcBuf, UInt32 cutVer)
    {
        srcBuf.disableEndian();
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        /* load in version */
        if (cutVer == 0 || CURRVERSION < cutVer)
            cutVer = CURRVERSION;
        if (BASEVERSION > cutVer)
        {    
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32(ref iNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }

        // Makes sure eight non-null slots exist before the fixed eight-entry loop reads into them.
        if(astItem.Length < 8)
        {
            astItem = new OffMsgItemInfo[8];
            for (int i = 0; i < 8; ++i)
            {
                astItem[i] = new OffMsgItemInfo();
            }
        }

        for (int i0 = 0; i0 < 8; ++i0)
        {
            iRet = astItem[i0].load(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        return iRet;
    }

    public TdrError.ErrorType  visualize(ref System.String buffer,  int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }
    /// <summary>
    /// Applies the same count checks as pack, then prints each slot in use with its index and nests
    /// its fields one indent deeper unless indent is negative.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,  int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iNum]", "{0:d}", iNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if (0 > iNum)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (8 < iNum)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for (int i0 = 0; i0 < iNum; ++i0)
        {
            // A null slot within the count is skipped without output instead of stopping the dump.
            if (null == astItem[i0])
            {
                continue;
            }
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[astItem]", i0, true);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if (0 > indent)
            {
                iRet = astItem[i0].visualize(ref destBuf,indent, separator);
            }
            else
            {
                iRet = astItem[i0].visualize(ref destBuf,indent + 1, separator);
            }
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        return iRet;
    }

    /// <summary>
    /// Delegates to the overload below, which always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
    /// leaves sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(System.Byte[] buffer, int size, ref UInt32 sizeInfo)
    {
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
