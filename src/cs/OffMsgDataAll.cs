//  tdr generated file.
//  自定义类OffMsgData 开始

namespace cs
{
/// <summary>
/// Holds two alternative message bodies and routes each construct, pack, unpack, load and visualize
/// call to one of them through a selector passed in by the caller. The selector is not stored in
/// this class, so the writer and the reader must supply the same value; OffMsg uses its nType for
/// this. A selector that matches neither body turns every operation into a no-op that returns
/// TDR_NO_ERROR.
/// </summary>
public class OffMsgData 
{
    public static readonly uint BASEVERSION = 1;
    /// <summary>
    /// Upper bound for cutVer. Every pack, unpack and load below replaces a cutVer of 0, or one
    /// above 50, with 50. For example, 0 and 60 both become 50, while 30 passes through unchanged.
    /// </summary>
    public static readonly uint CURRVERSION = 50;
    public static readonly uint VERSION_stCommand = 43;

    /// <summary>
    /// Body for selector 1. It is null after construction and is created on demand by select.
    /// </summary>
    public OffMsgMail stMail;

    /// <summary>
    /// Body for selector 3. Like stMail, it is created on demand by select.
    /// </summary>
    public OffMsgCommand stCommand;

    public OffMsgData(){
    }

    /// <summary>
    /// Maps a selector to its body and creates that body on first request, so unpack and load
    /// always have an object to fill. Creating one body leaves the other untouched, so both can be
    /// non-null after the selector changes. For example, select(1) on a fresh object creates
    /// stMail, and a later select(3) creates stCommand while keeping stMail. Any other value, such
    /// as 2, returns null and nothing is created.
    /// </summary>
    public tsf4g_csharp_interface select(long selector)
    {
        switch (selector)
        {
        case 1:  //UINT_MAIL

            if (null == stMail)
            {
                stMail = new OffMsgMail();
            }
            return stMail;

        case 3:  //USINT_COMMAND

            if (null == stCommand)
            {
                stCommand = new OffMsgCommand();
            }
            return stCommand;
        default:

            return null;
        }
    }
   
    /// <summary>
    /// Delegates to the selected body's construct. With no matching body it returns TDR_NO_ERROR
    /// without doing anything.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct(long selector)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface target;
        if (null != (target = select(selector) ) )
        {
            return target.construct();
        }
        return ret;
    }

    /// <summary>
    /// Byte-array entry point for pack. It wraps buffer in a TdrWriteBuf limited to size and
    /// delegates to the buffer-based overload. buffer and usedSize are written back only when
    /// packing succeeds; on any error both keep the values the caller passed.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        // An empty array is rejected, and so is a size larger than the array. A size smaller than
        // the array is accepted.
        if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf hostBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(selector, ref hostBuf, cutVer);

        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            // Reassigns the caller's array from the write buffer before reporting how many bytes
            // were written.
            buffer = hostBuf.getBeginPtr();
            usedSize = hostBuf.getUsedSize();
        }

        return iRet;
    }

    /// <summary>
    /// Normalizes cutVer before dispatching, so the chosen body always receives a version between
    /// BASEVERSION and CURRVERSION.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        
        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface target;
        if (null != (target = select(selector) ) )
        {
            // Bytes are written only for the selected body. An unknown selector adds nothing to
            // destBuf and still succeeds.
            return target.pack(ref  destBuf, cutVer);
        }
        return ret;
    }

    /// <summary>
    /// Byte-array entry point for unpack. It has the same buffer checks as pack, but it sets
    /// usedSize whether or not unpacking succeeds.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf hostBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(selector, ref hostBuf, cutVer);

        // Runs after a failure as well, so usedSize then reports how far reading had advanced
        // before the error.
        usedSize = hostBuf.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Normalizes cutVer in the same way as pack, then lets select create the body if needed before
    /// unpacking into it.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack( long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface target;
        if (null != (target = select(selector) ) )
        {
            return target.unpack(ref srcBuf, cutVer);
        }
        return ret;

    }

    /// <summary>
    /// Byte-array entry point for load. It has the same validation and usedSize behaviour as the
    /// unpack wrapper.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(selector, ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType load( long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        // disableEndian is applied to the shared srcBuf before anything is read, and the setting
        // remains on that buffer after this call returns.
        srcBuf.disableEndian();
        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface target;
        if (null != (target = select(selector) ) )
        {
            return target.load(ref srcBuf, cutVer);
        }
        return ret;
    }

    /// <summary>
    /// String entry point for visualize. buffer receives the text built so far even when an error
    /// is returned.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize( long selector, ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(selector, ref destBuf, indent, separator);

        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    /// <summary>
    /// An unknown selector produces no text and no error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize( long selector, ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface target;
        if (null != (target = select(selector) ) )
        {
            return target.visualize(ref destBuf, indent, separator);
        }
        return ret;
    }
}
}

//  自定义类OffMsgData 结束


//  自定义类OffMsg 开始

namespace cs
{

/// <summary>
/// Offline message made of a fixed header followed by a body whose kind is chosen by nType. In pack
/// and unpack order the header is ullGID (8 bytes), nType (2), tCreateTime (8) and dwReadTime (4),
/// so the body starts 22 bytes after the record's beginning.
/// </summary>
public class OffMsg : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable 
{
    public static readonly uint BASEVERSION = 1;
    /// <summary>
    /// Same cutVer clamping as OffMsgData: 0 or any value above 50 becomes 50.
    /// </summary>
    public static readonly uint CURRVERSION = 50;

    public ulong ullGID;
    public short nType;
    public ulong tCreateTime;
    public uint dwReadTime;
    public OffMsgData stData;

    public OffMsg(){
        // stData is allocated here, so pack, unpack and load can always call into it. The body
        // inside stData is still created lazily by its select.
        stData = new OffMsgData();
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Byte-array wrapper. It rejects a null or empty array, or a size beyond the array's length,
    /// and copies buffer and usedSize back only when packing succeeds.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf hostBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref hostBuf, cutVer);

        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            buffer = hostBuf.getBeginPtr();
            usedSize = hostBuf.getUsedSize();
        }

        return iRet;
    }

    /// <summary>
    /// Writes the four header fields and then the body, stopping at the first error. A partial
    /// record may then remain in destBuf.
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
        // Field order here must match unpack and load exactly, because no field carries a tag.
        ret = destBuf.writeUInt64(ullGID);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeInt16(nType);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt64(tCreateTime);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt32(dwReadTime);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        {
            long stDataSelector;
            // nType must be written before the body. A reader learns which body follows only from
            // this value. For example, nType 3 makes the body stCommand, while nType 2 writes no
            // body bytes at all.
            stDataSelector = nType;
            ret = stData.pack(stDataSelector, ref destBuf, cutVer);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        return ret;
    }

    /// <summary>
    /// Byte-array wrapper. usedSize is set after both success and failure.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf hostBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref hostBuf, cutVer);

        usedSize = hostBuf.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Reads fields in the same order as pack, returning at the first failed read and leaving later
    /// fields unchanged.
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
        ret = srcBuf.readUInt64(ref ullGID);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // nType is read before the body because it selects which body is decoded next.
        ret = srcBuf.readInt16( ref nType);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt64(ref tCreateTime);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt32(ref dwReadTime);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        {
            long stDataSelector;
            // Uses the nType just read from the stream rather than any earlier value. A record
            // carrying nType 1 is therefore decoded into stMail, even if the object last held a
            // command.
            stDataSelector = nType;
            ret = stData.unpack(stDataSelector, ref srcBuf, cutVer);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        return ret;
    }

    /// <summary>
    /// Byte-array wrapper for load, with the same checks and usedSize behaviour as unpack.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Same field sequence as unpack, but it first calls disableEndian and then passes the same
    /// srcBuf into stData.load, which calls it again.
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
        ret = srcBuf.readUInt64(ref ullGID);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt16(ref nType);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt64(ref tCreateTime);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt32(ref dwReadTime);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        {
            long stDataSelector;
            stDataSelector = nType;
            ret = stData.load(stDataSelector, ref srcBuf, cutVer);
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    /// <summary>
    /// Prints the four header fields, then a "[stData]" label, then the selected body, stopping at
    /// the first printing error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullGID]", "{0:d}", ullGID);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nType]", "{0:d}", nType);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // tCreateTime goes through the date-time printer rather than being shown as a raw number.
        ret = tsf4g_tdr_csharp.TdrBufUtil.printTdrDateTime(ref destBuf, indent, separator, "[tCreateTime]", tCreateTime);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwReadTime]", "{0:d}", dwReadTime);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stData]", true);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        {
            long stDataSelector;
            stDataSelector = nType;
            // A negative indent is passed to the body unchanged. A non-negative indent is
            // increased by one so the body is nested under its label; for example, 2 becomes 3.
            if (0 > indent)
            {
                ret = stData.visualize(stDataSelector, ref destBuf, indent, separator);
            }
            else
            {
                ret = stData.visualize(stDataSelector, ref destBuf, indent + 1, separator);
            }
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        return ret;
    }

    /// <summary>
    /// Validates the array and wraps it in a read buffer before delegating. A zero-length array
    /// returns TDR_ERR_INVALID_BUFFER_PARAMETER.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf,ref sizeInfo);
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO. It reads nothing and leaves sizeInfo
    /// unchanged.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO);
    }
}
}

//  自定义类OffMsg 结束


//  自定义类QQLoginInfo 开始

namespace cs
{

/// <summary>
/// Login data holding two null-terminated byte strings of at most 64 bytes, plus ulUserIp and
/// chGuest. It has two wire layouts. pack and unpack write each string as a 4-byte size followed by
/// its bytes and terminator. load instead reads each string from a fixed 64-byte slot with no size
/// prefix.
/// </summary>
public class QQLoginInfo : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable 
{
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// Capacity of szOpenId in bytes, terminator included. unpack refuses any declared size above
    /// this.
    /// </summary>
    public static readonly uint LENGTH_szOpenId = 64;
    public static readonly uint LENGTH_szOpenKey = 64;

    public byte[] szOpenId;
    public byte[] szOpenKey;
    public uint ulUserIp;
    public sbyte chGuest;

    /// <summary>
    /// Both string arrays start at their full 64-byte capacity.
    /// </summary>
    public QQLoginInfo(){
        szOpenId = new byte[64];
        szOpenKey = new byte[64];
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Byte-array wrapper. It rejects a null or empty array, or an oversized size, and writes
    /// buffer and usedSize back only on success.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf hostBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref hostBuf, cutVer);

        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            buffer = hostBuf.getBeginPtr();
            usedSize = hostBuf.getUsedSize();
        }

        return iRet;
    }

    /// <summary>
    /// Writes szOpenId and then szOpenKey, each as a backfilled 4-byte size plus the string and its
    /// terminator, followed by ulUserIp and chGuest.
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

        // Remembers where the size field goes, reserves 4 bytes for it, and then records where the
        // string bytes begin. The two positions let the real size be measured after writing and
        // stored in the reserved slot.
        int szOpenIdSizeValPos = destBuf.getUsedSize();
        ret = destBuf.reserve(4);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        int szOpenIdActSizePos = destBuf.getUsedSize();

        // cstrlen counts bytes up to the first zero. The length must stay under 64 so that the
        // string plus its terminator fits the 64-byte field; 63 is allowed and produces 64 bytes.
        int szOpenIdRealLen = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szOpenId);
        if (szOpenIdRealLen >= 64)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }

        ret = destBuf.writeCString(szOpenId, szOpenIdRealLen);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // The terminator is written explicitly, because writeCString is given only the counted
        // length.
        ret = destBuf.writeUInt8(0);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // Measures the bytes actually written. For "abc" that is 3 characters plus the terminator,
        // so 4 is stored at the position reserved earlier.
        uint szOpenIdActSize = (uint)destBuf.getUsedSize() - (uint)szOpenIdActSizePos;
        ret = destBuf.writeUInt32(szOpenIdActSize, szOpenIdSizeValPos);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // Same reserve, write and backfill sequence as szOpenId, applied to szOpenKey.
        int szOpenKeySizeValPos = destBuf.getUsedSize();
        ret = destBuf.reserve(4);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        int szOpenKeyActSizePos = destBuf.getUsedSize();

        int szOpenKeyRealLen = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szOpenKey);
        if (szOpenKeyRealLen >= 64)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }

        ret = destBuf.writeCString(szOpenKey, szOpenKeyRealLen);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8( 0);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        uint szOpenKeyActSize = (uint)destBuf.getUsedSize() - (uint)szOpenKeyActSizePos;
        ret = destBuf.writeUInt32(szOpenKeyActSize, szOpenKeySizeValPos);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // ulUserIp (4 bytes) and chGuest (1 byte) follow the strings with no size prefix.
        ret = destBuf.writeUInt32(ulUserIp);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeInt8(chGuest);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// Byte-array wrapper. usedSize is set whether or not unpacking succeeds.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf hostBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref hostBuf, cutVer);

        usedSize = hostBuf.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Reads each string's size prefix and checks it against the remaining input and the field
    /// capacity. It then verifies the terminator and the absence of embedded zeros before moving to
    /// the next field.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack( ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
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

        uint szOpenIdSizeInfo = 0;
        // The stored size counts the terminator, so "abc" arrives as 4.
        ret = srcBuf.readUInt32(ref szOpenIdSizeInfo);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        // A declared size larger than the unread input is rejected before any string bytes are
        // consumed.
        if (szOpenIdSizeInfo > srcBuf.getLeftSize())
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        // An array that is already large enough is reused. A smaller one is replaced by one
        // exactly szOpenIdSizeInfo bytes long, but only while that size stays within
        // LENGTH_szOpenId.
        if (szOpenIdSizeInfo > szOpenId.GetLength(0))
        {
            if (szOpenIdSizeInfo <= LENGTH_szOpenId)
            {
                szOpenId = new byte[szOpenIdSizeInfo];
            }
            else
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }
        // A size of 0 is rejected because at least the terminator must be present. Without this
        // check, the unsigned szOpenIdSizeInfo - 1 below would wrap around.
        if (1 > szOpenIdSizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        ret = srcBuf.readCString(ref szOpenId, (int)szOpenIdSizeInfo);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }

        // The last byte read must be the terminator.
        if (0 != szOpenId[szOpenIdSizeInfo - 1])
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        int cstrInfoLen = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szOpenId);
        // Catches embedded zeros. For a size of 4, "abc\0" gives cstrlen 3, and 3 + 1 matches.
        // "a\0c\0" gives cstrlen 1, and 2 does not equal 4, so it is rejected.
        if ((cstrInfoLen + 1) != szOpenIdSizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        // Same size, capacity, terminator and length checks, applied to szOpenKey.
        uint szOpenKeySizeInfo = 0;
        ret = srcBuf.readUInt32(ref szOpenKeySizeInfo);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }
        if (szOpenKeySizeInfo > srcBuf.getLeftSize())
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        if (szOpenKeySizeInfo > szOpenKey.GetLength(0))
        {
            if (szOpenKeySizeInfo <= LENGTH_szOpenKey)
            {
                szOpenKey = new byte[szOpenKeySizeInfo];
            }
            else
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }
        if (1 > szOpenKeySizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        ret = srcBuf.readCString(ref szOpenKey, (int)szOpenKeySizeInfo);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
        {
            return ret;
        }

        if (0 != szOpenKey[szOpenKeySizeInfo - 1])
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        cstrInfoLen = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szOpenKey);
        if ((cstrInfoLen + 1) != szOpenKeySizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        // The two fixed-size fields are read only after both strings have passed their checks.
        ret = srcBuf.readUInt32(ref ulUserIp);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt8(ref chGuest);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// Byte-array wrapper for load, with the same validation and usedSize behaviour as unpack.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Reads the fixed-slot layout: two 64-byte string slots, then ulUserIp and chGuest. It calls
    /// disableEndian on srcBuf before reading.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load( ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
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

        // Each string occupies exactly 64 bytes here, regardless of where its terminator falls.
        int szOpenIdCowNum = 64;
        // An array shorter than 64 bytes is replaced with a full-size one, so the 64-byte read has
        // room.
        if (szOpenId.GetLength(0) < szOpenIdCowNum)
        {
            szOpenId = new byte[LENGTH_szOpenId];
        }
        ret = srcBuf.readCString(ref szOpenId, szOpenIdCowNum);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // Same fixed 64-byte slot for szOpenKey.
        int szOpenKeyCowNum = 64;
        if (szOpenKey.GetLength(0) < szOpenKeyCowNum)
        {
            szOpenKey = new byte[LENGTH_szOpenKey];
        }
        ret = srcBuf.readCString(ref szOpenKey, szOpenKeyCowNum);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readUInt32(ref ulUserIp);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = srcBuf.readInt8(ref chGuest);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        return ret;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType visualize( ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    /// <summary>
    /// Prints both strings, the IP and chGuest in field order, stopping at the first printing
    /// error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize( ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        ret = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenId]", szOpenId);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szOpenKey]", szOpenKey);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // ulUserIp is rendered by the IP printer rather than as a plain integer.
        ret = tsf4g_tdr_csharp.TdrBufUtil.printTdrIP(ref destBuf, indent, separator, "[ulUserIp]", ulUserIp);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // chGuest is shown as a two-digit hexadecimal value with a 0x prefix.
        ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGuest]", "0x{0:x2}", chGuest);
        if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// Validates the array and wraps it before delegating. A zero-length array returns
    /// TDR_ERR_INVALID_BUFFER_PARAMETER.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf,ref sizeInfo);
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or changing sizeInfo.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO);
    }
}
}

//  自定义类QQLoginInfo 结束


//  tdr generated file. end.
