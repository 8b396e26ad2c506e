/*
 * Defines three records that write themselves field by field into a binary buffer, read themselves
 * back, and render themselves as text through the tsf4g_tdr_csharp buffer types. ResOneVsNRankConf
 * holds a fixed block of ten ResPvpMapInfo and five ResPvpAIInfo entries. Its pack, unpack, load
 * and visualize methods handle its own scalar fields in declaration order, then call the same
 * method on each entry with the same buffer object, so one cursor runs through the whole record.
 * Each byte[] overload checks the array, wraps it in a read, write or visual buffer, and delegates
 * to the buffer overload. Every method stops at the first error code and returns it, and fields
 * read before the failure keep their new values.
 */
using System;

namespace conf
{
/// <summary>
/// Holds one map ID and its selection ratio. ResOneVsNRankConf serializes ten of these back to
/// back, so the order iMapID then nSelectRatio here fixes the layout inside the enclosing record.
/// Changing that order or the field types shifts every later field of the outer record.
/// </summary>
public class ResPvpMapInfo : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
    public int iMapID;	//地图ID
    public short nSelectRatio;	//选择率

    /// <summary>
    /// These bounds decide which cutVer the serialization methods accept. Both are 1, so after the
    /// clamp in pack, unpack and load every call works with cutVer 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;

    /// <summary>
    /// Does no setup. Fields keep their C# default of zero until they are assigned or read from a
    /// buffer.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Wraps the caller's array in a TdrWriteBuf limited to size bytes and writes through the
    /// buffer overload. A null or empty array is rejected before anything is written, and so is a
    /// size larger than the array, for example size 20 with a 16-element array. buffer and usedSize
    /// are reassigned only on success, so after an error usedSize keeps whatever the caller passed
    /// in.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }

    /// <summary>
    /// Writes at the buffer's current position and leaves the cursor after the last field. This
    /// lets ResOneVsNRankConf call it ten times in a row on one buffer.
    /// </summary>
    public  tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // A cutVer of 0 means "current version", and anything above CURRVERSION is lowered to it.
        // For example, 0 becomes 1 and 7 becomes 1, while 1 stays 1.
        if ((cutVer == 0) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }

        // Fails only when a cutVer left by the clamp is below BASEVERSION. With both constants at
        // 1 the clamp always leaves 1, so this check passes.
        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // Each write's result is checked before the next one, so a buffer that runs out of room
        // stops packing at the first field that does not fit.
        iRet = destBuf.writeInt32(iMapID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        

        // The field is a short; 2 bytes are written after the 4-byte map ID, 6 bytes per entry.
        iRet = destBuf.writeInt16(nSelectRatio);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        

        return iRet;
    }

    /// <summary>
    /// usedSize is assigned even when unpacking fails, so it then tells how far reading got before
    /// the error. Unlike pack, this wrapper gives no buffer back to the caller.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Mirrors pack field for field: iMapID first, then nSelectRatio. If the first read fails,
    /// nSelectRatio is left as it was.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if ((cutVer == 0) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // The read order must match the write order in pack; a mismatch would put bytes into the
        // wrong field without any error.
        iRet = srcBuf.readInt32(ref iMapID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt16(ref nSelectRatio);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Makes the same array checks and the same usedSize report as unpack, but delegates to the
    /// load overload.
    /// </summary>
    public  tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {

        if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    public  tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        // disableEndian is called on the read buffer before any field is read, and this call is
        // the only difference from unpack. When ResOneVsNRankConf.load calls this method, the
        // shared buffer has already had disableEndian called, and it is called again here.
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if ((cutVer == 0) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }


        iRet = srcBuf.readInt32(ref iMapID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt16(ref nSelectRatio);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Builds the text in a fresh TdrVisualBuf and assigns it to buffer even when an error comes
    /// back, so a partial dump can reach the caller.
    /// </summary>
    public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        
        // Each field is printed under a bracketed name with decimal formatting, so iMapID 1001
        // prints as 1001. indent and separator are passed straight to printVariable.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMapID]", "{0:d}", new Object[]{iMapID});
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[nSelectRatio]","{0:d}", new Object[]{nSelectRatio});
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Checks the array length against size the same way the other wrappers do, then hands a read
    /// buffer to the overload below.
    /// </summary>
    public  tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {

        if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    public  tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or touching
        // sizeInfo, so callers get no size value from this record.
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
};

/// <summary>
/// Has the same shape and method behavior as ResPvpMapInfo, with iAIID in place of the map ID.
/// ResOneVsNRankConf stores five of these after its map entries and bAICount.
/// </summary>
public class ResPvpAIInfo : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
    public int iAIID;	//ai id
    public short nSelectRatio;	//ai 选择系数

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;

    /// <summary>
    /// Does no setup; iAIID and nSelectRatio stay zero until assigned or read.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Validates the array and size, packs through the buffer overload, and updates buffer and
    /// usedSize only on success.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }

    /// <summary>
    /// Writes iAIID and then nSelectRatio. unpack and load read in that same order, so the three
    /// methods must change together.
    /// </summary>
    public  tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // Clamps cutVer the same way ResPvpMapInfo does: 0 or any value above CURRVERSION becomes
        // CURRVERSION.
        if ((cutVer == 0) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = destBuf.writeInt32(iAIID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        

        iRet = destBuf.writeInt16(nSelectRatio);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        

        return iRet;
    }

    /// <summary>
    /// usedSize is set whether or not the read succeeds, so after an error it shows the point where
    /// reading stopped.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Reads the two fields in pack's order from the current cursor, leaving the cursor after
    /// nSelectRatio for the next entry.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if ((cutVer == 0) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32(ref iAIID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt16(ref nSelectRatio);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Has the same validation and usedSize behavior as unpack, but goes through load.
    /// </summary>
    public  tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {

        if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    public  tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        // Calls disableEndian before reading; apart from this, the method matches unpack.
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if ((cutVer == 0) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }


        iRet = srcBuf.readInt32(ref iAIID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt16(ref nSelectRatio);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Returns whatever text was built, even if printing stopped on an error.
    /// </summary>
    public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        
        // Both fields print in decimal under their bracketed names at the given indent.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAIID]", "{0:d}", new Object[]{iAIID});
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[nSelectRatio]","{0:d}", new Object[]{nSelectRatio});
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Checks the length and size, then defers to the overload below.
    /// </summary>
    public  tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {

        if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    public  tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        // Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
};

/// <summary>
/// The top-level rank configuration record. It holds scalar settings, then a count byte and ten map
/// entries, then a count byte and five AI entries. Each entry is serialized by calling its own
/// method on the shared buffer.
/// </summary>
public class ResOneVsNRankConf : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
    /// <summary>
    /// Written and read first, as a 32-bit integer through writeInt32 and readInt32.
    /// </summary>
    public int iID;	//门派pvp的id, 门派pvp与baseconf相同一定同一个iID
    /// <summary>
    /// Handled as a single unsigned byte and shown in hex by visualize.
    /// </summary>
    public byte bIsOpen;	//门派pvp段位是否开启
    public int iBpDownLimit;	//进入当前段位的最低段位点数
    public int iBpUpLimit;	//进入下一段位所需要的段位点数目
    public int iWeakenBpCount;	//段位衰减一次需要减少段位点数
    public int iWeakenBpUpLimit;	//段位衰减段位点上限 衰减到段位点和上限一样时 不能再衰减
    public byte bEnemyCount;	//匹配到的敌人个数
    /// <summary>
    /// Serialized as its own byte. pack, unpack, load and visualize still walk all ten slots of
    /// astMapInfo whatever value it holds; for example, with bMapCount 3, slots 3 to 9 are still
    /// written and read.
    /// </summary>
    public byte bMapCount;	//地图配置条目数
    /// <summary>
    /// Must hold at least ten non-null entries, because pack, unpack and load index slots 0 to 9
    /// directly without checking the length.
    /// </summary>
    public ResPvpMapInfo[] astMapInfo;	//地图信息
    /// <summary>
    /// Serialized between the map block and the AI block. The AI loops still cover all five slots
    /// regardless of its value.
    /// </summary>
    public byte bAICount;	//AI配置条目数
    /// <summary>
    /// Must hold at least five non-null entries for the fixed loops in pack, unpack and load.
    /// </summary>
    public ResPvpAIInfo[] astAIInfo;	//AI信息

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;

    /// <summary>
    /// Fills both arrays with fresh entries, so pack, unpack and load can reach every slot right
    /// after construction. Replacing an array with a shorter one would make those fixed loops index
    /// past its end.
    /// </summary>
    public ResOneVsNRankConf()
    {
        astMapInfo = new ResPvpMapInfo[10];
        for(int i=0; i<10; ++i)
        {
            astMapInfo[i] = new ResPvpMapInfo();
        }
        astAIInfo = new ResPvpAIInfo[5];
        for(int i=0; i<5; ++i)
        {
            astAIInfo[i] = new ResPvpAIInfo();
        }
    }

    /// <summary>
    /// Does no work; the constructor has already created the entry arrays.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Wraps the array in a TdrWriteBuf and packs the whole record, including all fifteen nested
    /// entries, through the buffer overload. buffer and usedSize change only on success.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }

    /// <summary>
    /// The write order is iID, bIsOpen, the four limit fields, bEnemyCount, bMapCount, ten map
    /// entries, bAICount and five AI entries. unpack and load expect exactly this interleaving of
    /// count bytes and entry blocks.
    /// </summary>
    public  tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // The clamped cutVer, not the caller's raw value, is passed to each entry. Each entry
        // clamps it again against its own constants, which are equal to these.
        if ((cutVer == 0) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = destBuf.writeInt32(iID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        

        iRet = destBuf.writeUInt8(bIsOpen);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        

        iRet = destBuf.writeInt32(iBpDownLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        

        iRet = destBuf.writeInt32(iBpUpLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        

        iRet = destBuf.writeInt32(iWeakenBpCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        

        iRet = destBuf.writeInt32(iWeakenBpUpLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        

        iRet = destBuf.writeUInt8(bEnemyCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        

        iRet = destBuf.writeUInt8(bMapCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
		// The loop is fixed at ten to match the array size, not bMapCount, so the packed form
		// always carries all ten entries. An error in entry i returns at once, with entries 0 to
		// i-1 already written.
		for (int i = 0; i < 10; i++)  
        {

            iRet = astMapInfo[i].pack(ref destBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }

        iRet = destBuf.writeUInt8(bAICount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        
		// The loop is fixed at five regardless of bAICount. Each AI entry advances the same
		// destBuf cursor.
		for (int i = 0; i < 5; i++)  
        {

            iRet = astAIInfo[i].pack(ref destBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }

        return iRet;
    }

    /// <summary>
    /// usedSize is set even on failure and then reports how many bytes were consumed before the
    /// error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Reads in exactly pack's order, with each nested unpack continuing from where the previous
    /// field left the cursor.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if ((cutVer == 0) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32(ref iID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readUInt8(ref bIsOpen);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt32(ref iBpDownLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt32(ref iBpUpLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt32(ref iWeakenBpCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt32(ref iWeakenBpUpLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readUInt8(ref bEnemyCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // The count is only stored. The loop below does not use it, so input packed with bMapCount
        // 2 still needs all ten map entries present.
        iRet = srcBuf.readUInt8(ref bMapCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

		// Reads all ten slots in place into the existing entry objects, which is why the
		// constructor must have created them.
		for (int i = 0; i < 10; i++)  
        {

            iRet = astMapInfo[i].unpack(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }

        iRet = srcBuf.readUInt8(ref bAICount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

		// Reads all five AI slots, whatever bAICount says, into the objects already in the array.
		for (int i = 0; i < 5; i++)  
        {

            iRet = astAIInfo[i].unpack(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }

        return iRet;
    }

    /// <summary>
    /// Has the same checks and usedSize reporting as unpack, then delegates to the load overload.
    /// </summary>
    public  tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {

        if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    public  tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        // disableEndian is called once on the shared buffer before any field, and the nested loads
        // below call it again on the same buffer.
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if ((cutVer == 0) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }


        iRet = srcBuf.readInt32(ref iID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readUInt8(ref bIsOpen);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt32(ref iBpDownLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt32(ref iBpUpLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt32(ref iWeakenBpCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readInt32(ref iWeakenBpUpLimit);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readUInt8(ref bEnemyCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = srcBuf.readUInt8(ref bMapCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

		// Uses each entry's load rather than unpack, so the nested fields are read after the
		// entry's own disableEndian call, like the outer fields.
		for (int i = 0; i < 10; i++)  
        {
            iRet = astMapInfo[i].load(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }

        iRet = srcBuf.readUInt8(ref bAICount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

		// Loads all five AI slots from the same buffer, stopping at the first entry that returns
		// an error.
		for (int i = 0; i < 5; i++)  
        {
            iRet = astAIInfo[i].load(ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }

        return iRet;
    }

    /// <summary>
    /// Collects the dump in a new TdrVisualBuf and returns its text through buffer, including
    /// partial text after an error.
    /// </summary>
    public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    /// <summary>
    /// Prints the scalars first, then each array slot as an indexed header followed by that entry's
    /// own fields.
    /// </summary>
    public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", new Object[]{iID});
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // Byte fields use hex formatting, so bIsOpen 1 prints as 0x01 and bEnemyCount 12 as 0x0c,
        // while the int fields print in decimal.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bIsOpen]","0x{0:x2}", new Object[]{bIsOpen});
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iBpDownLimit]","{0:d}", new Object[]{iBpDownLimit});
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iBpUpLimit]","{0:d}", new Object[]{iBpUpLimit});
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iWeakenBpCount]","{0:d}", new Object[]{iWeakenBpCount});
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iWeakenBpUpLimit]","{0:d}", new Object[]{iWeakenBpUpLimit});
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bEnemyCount]","0x{0:x2}", new Object[]{bEnemyCount});
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bMapCount]","0x{0:x2}", new Object[]{bMapCount});
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // Covers all ten slots rather than bMapCount. A null slot is skipped with no header, so
        // its index is simply missing from the output.
        for (int i = 0; i < 10; i++)  
        {
            if (null == astMapInfo[i])
                continue;
            // Writes a header carrying the array name and the slot index i before the entry's own
            // fields.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[astMapInfo]", i, true);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // A negative indent is passed down unchanged, while a non-negative one grows by one.
            // For example, indent 0 prints the entry fields at 1, and indent -1 keeps them at -1.
            if (0 > indent)
            {
                iRet = astMapInfo[i].visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = astMapInfo[i].visualize(ref destBuf, indent + 1, separator);
            }
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }

        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bAICount]","0x{0:x2}", new Object[]{bAICount});
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // Handles the five AI slots like the map slots: null ones are skipped, and the same indent
        // rule applies.
        for (int i = 0; i < 5; i++)  
        {
            if (null == astAIInfo[i])
                continue;
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[astAIInfo]", i, true);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            if (0 > indent)
            {
                iRet = astAIInfo[i].visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = astAIInfo[i].visualize(ref destBuf, indent + 1, separator);
            }
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }

        return iRet;
    }

    /// <summary>
    /// Validates the length and size, then calls the overload below, which does not read the
    /// buffer.
    /// </summary>
    public  tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {

        if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    public  tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo as the caller passed
        // it, like the nested entry types.
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
};
}
