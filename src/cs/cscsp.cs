/*
 * Defines three client-server message records that serialize themselves through the tsf4g TDR
 * buffer classes: a room entry, a list of up to 512 room entries, and a room-creation request.
 * Each record offers four matching paths. Pack writes fields in declaration order to a
 * TdrWriteBuf, and unpack reads them back in that order. Load reads a fixed-capacity layout in
 * which every array slot is present, and visualize renders the fields as text. Each byte-array
 * overload validates the array, wraps it in a buffer object and delegates to the buffer-object
 * overload. The list record drives its entries by calling each entry's matching method on the same
 * shared buffer, so the entries sit back to back after the count.
 */
using System;
using tsf4g_tdr_csharp;



namespace cs
{
/// <summary>
/// Holds one room: its ID, a count and up to 10 player IDs. The count decides how many IDs pack,
/// unpack and visualize touch, while load always reads all 10.
/// </summary>
public class CSGameRoomInfo : tsf4g_csharp_interface, IPackable, IUnpackable
{
    public CSGameRoomInfo() {
        // Presizes the ID array to the maximum of 10, so pack can index every allowed count and
        // unpack normally has no need to reallocate.
        RoomOwnerPlayerIDs = new ulong[10];
    }

    /// <summary>
    /// With BASEVERSION and CURRVERSION both 1, the version clamp in every method turns any cutVer
    /// into 1, so the too-small check passes as long as these stay equal.
    /// </summary>
    public static readonly uint BASEVERSION = 1;

    public static readonly uint CURRVERSION = 1;

    //房间的ID
    // @tdr:key=1
    public Int32 iRoomId;

    //本房间玩家的数组大小
    // @tdr:key=2
    public Int32 iCount;

    //本房间玩家的ID
    // @tdr:key=3
    public UInt64[] RoomOwnerPlayerIDs;

    /// <summary>
    /// Does no work and reports success; fields keep their construction-time values.
    /// </summary>
    public TdrError.ErrorType construct() {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Returns the invalid-buffer error before any write for a null or empty array, or when size
    /// exceeds the array length.
    /// </summary>
    public TdrError.ErrorType pack( ref byte[] buffer, int size,  ref int usedSize,  uint cutVer)
    {
        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf hostBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType ret = pack(ref hostBuf, cutVer);
        if(ret == TdrError.ErrorType.TDR_NO_ERROR)
        {
            // buffer and usedSize are assigned only on success; on any error the caller's array
            // reference and usedSize stay as they were.
            buffer = hostBuf.getBeginPtr();
            usedSize = hostBuf.getUsedSize();
        }

        return ret;
    }

    public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;

        // A cutVer of 0, or one above CURRVERSION, selects the newest layout: for example, cutVer
        // 7 becomes 1 and cutVer 0 becomes 1.
        if(cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if(BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        _error = destBuf.writeInt32(iRoomId);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }

        // iCount is written before its range checks, so if a check below fails, the room ID and
        // count are already in destBuf.
        _error = destBuf.writeInt32(iCount);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }

        // The count must lie in 0..10 and must not exceed the array length. For example, iCount 11
        // fails with the surpass-count error, and iCount 4 with a 2-element array fails with the
        // array-conflict error.
        if(0 > iCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if(10 < iCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        if(RoomOwnerPlayerIDs.Length < iCount)
        {
            return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }

        // Only the first iCount IDs are written; with iCount 0 nothing follows the count.
        for(int i0=0; i0<iCount; ++i0)
        {
            _error = destBuf.writeUInt64(RoomOwnerPlayerIDs[i0]);
            if(_error != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return _error;
            }
        }
        return _error;
    }

    /// <summary>
    /// Validates the buffer the same way pack does, but usedSize is taken from the reader even when
    /// unpacking fails, so it shows how far reading got.
    /// </summary>
    public TdrError.ErrorType unpack( ref byte[] buffer, int size,  ref int usedSize,  uint cutVer)
    {
        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = unpack(ref hostBuf, cutVer);
        usedSize = hostBuf.getUsedSize();

        return ret;
    }

    public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;

        if(cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if(BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        _error = srcBuf.readInt32(ref iRoomId);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }

        // The count read from the stream is checked against 0..10 before any ID is read, so a
        // negative or oversized count stops here with the IDs untouched.
        _error = srcBuf.readInt32(ref iCount);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }

        if(0 > iCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if(10 < iCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // The array is replaced only when it is shorter than the count. A longer array is reused,
        // and its slots past iCount keep their earlier values.
        if(RoomOwnerPlayerIDs.Length < iCount)
        {
            RoomOwnerPlayerIDs = new ulong[iCount];
        }

        // Reads exactly iCount IDs in the order pack wrote them; a read error returns at once,
        // leaving the slots already read filled.
        for(int i0=0; i0<iCount; ++i0)
        {
            _error = srcBuf.readUInt64(ref RoomOwnerPlayerIDs[i0]);
            if(_error != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return _error;
            }
        }
        return _error;
    }

    public TdrError.ErrorType load(ref  byte[] buffer, int size, ref  int usedSize,  uint cutVer)
    {
        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = load(ref hostBuf, cutVer);
        usedSize = hostBuf.getUsedSize();

        return ret;
    }

    /// <summary>
    /// Unlike unpack, this reads the fixed-capacity form. The count is read but not range-checked,
    /// and all 10 ID slots are always read, so the length read does not depend on iCount.
    /// </summary>
    public TdrError.ErrorType load(ref  TdrReadBuf srcBuf, uint cutVer)
    {
        // Calls disableEndian on the reader before any read. The list record's load does the same
        // and then hands this same reader to each entry's load.
        srcBuf.disableEndian();
        TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;

        if(cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if(BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        _error = srcBuf.readInt32(ref iRoomId);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }

        _error = srcBuf.readInt32(ref iCount);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }

        // Restores a full 10-slot array if an earlier unpack left a shorter one, so every index in
        // the loop below exists.
        if(RoomOwnerPlayerIDs.Length < 10)
        {
            RoomOwnerPlayerIDs = new ulong[10];
        }

        for(int i0=0; i0<10; ++i0)
        {
            _error = srcBuf.readUInt64(ref RoomOwnerPlayerIDs[i0]);
            if(_error != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return _error;
            }
        }
        return _error;
    }

    /// <summary>
    /// Renders into a fresh TdrVisualBuf and hands its text back through buffer even when rendering
    /// stops early with an error.
    /// </summary>
    public TdrError.ErrorType visualize( ref string buffer,  int indent,  char separator)
    {
        TdrVisualBuf hostBuf = new TdrVisualBuf();
        TdrError.ErrorType ret = visualize(ref hostBuf, indent, separator);
        buffer = hostBuf.getVisualBuf();

        return ret;
    }

    public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf,  int indent,  char separator)
    {
        TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;

        _error = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRoomId]", "{0:d}", iRoomId);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }

        _error = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCount]", "{0:d}", iCount);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }

        // The count is printed before its range check, so an out-of-range count still appears in
        // the output before the error is returned.
        if(0 > iCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if(10 < iCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }


        // After this array header, each of the first iCount IDs is appended after a space, and the
        // separator character then ends the line.
        _error = TdrBufUtil.printArray(ref destBuf, indent, separator, "[RoomOwnerPlayerIDs]", iCount);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }
        for (int i0 = 0; i0 < iCount; ++i0)
        {
            _error = destBuf.sprintf(" {0:d}", RoomOwnerPlayerIDs[i0]);
            if(_error != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return _error;
            }
        }

        _error = destBuf.sprintf("{0}", separator);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }
        return _error;
    }

    /// <summary>
    /// Checks that the array is non-empty and that size fits, then wraps it, but the overload it
    /// calls never reads the wrapped buffer.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo(hostBuf, ref sizeInfo);
    }

    /// <summary>
    /// Returns the not-set error for every input and leaves sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        //本结构体的大小信息在包外保存，需要使用者记录。还需要记录用于cut版本的信息。
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

/// <summary>
/// Carries a room list: a count followed by up to 512 CSGameRoomInfo entries. Each entry serializes
/// itself into the same buffer, starting where the previous entry ended.
/// </summary>
public class CSGetGameRoomListS : tsf4g_csharp_interface, IPackable, IUnpackable
{
    public CSGetGameRoomListS() {
        // Allocates all 512 entries up front, each with its own 10-slot ID array, so after
        // construction no index below the maximum holds null.
        astRoomInfo = new CSGameRoomInfo[512];
        for (int i = 0; i < 512; ++i) {
            astRoomInfo[i] = new CSGameRoomInfo();
        }
    }

    public static readonly uint BASEVERSION = 1;

    public static readonly uint CURRVERSION = 1;

    // @tdr:key=1
    public Int32 iCount;

    //服务器传给客户端一份房间信息，客户端选择指定房间加入
    // @tdr:max=512;refer=iCount;sortref=1;hostmov=1;key=2
    public CSGameRoomInfo[] astRoomInfo;

    public TdrError.ErrorType construct() {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    public TdrError.ErrorType pack( ref byte[] buffer, int size,  ref int usedSize,  uint cutVer)
    {
        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf hostBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType ret = pack(ref hostBuf, cutVer);
        if(ret == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = hostBuf.getBeginPtr();
            usedSize = hostBuf.getUsedSize();
        }

        return ret;
    }

    public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;

        if(cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if(BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // As in the room record, the count is written before it is checked against 0..512 and
        // against the array length.
        _error = destBuf.writeInt32(iCount);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }

        if(0 > iCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if(512 < iCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        if(astRoomInfo.Length < iCount)
        {
            return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }

        // Each entry is packed with the cutVer already clamped here. The first entry error aborts,
        // and the entries before it remain written.
        for(int i0=0; i0<iCount; ++i0)
        {
            _error = astRoomInfo[i0].pack(ref destBuf, cutVer);
            if(_error != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return _error;
            }
        }
        return _error;
    }

    public TdrError.ErrorType unpack( ref byte[] buffer, int size,  ref int usedSize,  uint cutVer)
    {
        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = unpack(ref hostBuf, cutVer);
        usedSize = hostBuf.getUsedSize();

        return ret;
    }

    public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;

        if(cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if(BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        _error = srcBuf.readInt32(ref iCount);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }

        if(0 > iCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if(512 < iCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // When the array is too short, it is rebuilt with exactly iCount new entries. A longer
        // array is reused, so entries past iCount keep older data.
        if(astRoomInfo.Length < iCount)
        {
            astRoomInfo = new CSGameRoomInfo[iCount];
            for (int _i = 0; _i < iCount; ++_i) {
                astRoomInfo[_i] = new CSGameRoomInfo();
            }
        }

        for(int i0=0; i0<iCount; ++i0)
        {
            // Each entry reads its room ID, count and IDs from where the previous entry stopped.
            // With iCount 2, if the first entry holds 3 IDs, the second starts after the first
            // entry's two Int32 values and three UInt64 values.
            _error = astRoomInfo[i0].unpack(ref srcBuf, cutVer);
            if(_error != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return _error;
            }
        }
        return _error;
    }

    public TdrError.ErrorType load(ref  byte[] buffer, int size, ref  int usedSize,  uint cutVer)
    {
        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = load(ref hostBuf, cutVer);
        usedSize = hostBuf.getUsedSize();

        return ret;
    }

    /// <summary>
    /// Fixed-capacity read: the list count is read without range checks, then all 512 entries are
    /// loaded, each reading 10 IDs, whatever the count says.
    /// </summary>
    public TdrError.ErrorType load(ref  TdrReadBuf srcBuf, uint cutVer)
    {
        srcBuf.disableEndian();
        TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;

        if(cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if(BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        _error = srcBuf.readInt32(ref iCount);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }

        // Rebuilds the full 512 entries when an earlier unpack left fewer, so every index in the
        // loop below exists.
        if(astRoomInfo.Length < 512)
        {
            astRoomInfo = new CSGameRoomInfo[512];
            for (int _i = 0; _i < 512; ++_i) {
                astRoomInfo[_i] = new CSGameRoomInfo();
            }
        }

        for(int i0=0; i0<512; ++i0)
        {
            _error = astRoomInfo[i0].load(ref srcBuf, cutVer);
            if(_error != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return _error;
            }
        }
        return _error;
    }

    public TdrError.ErrorType visualize( ref string buffer,  int indent,  char separator)
    {
        TdrVisualBuf hostBuf = new TdrVisualBuf();
        TdrError.ErrorType ret = visualize(ref hostBuf, indent, separator);
        buffer = hostBuf.getVisualBuf();

        return ret;
    }

    public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf,  int indent,  char separator)
    {
        TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;

        _error = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCount]", "{0:d}", iCount);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }

        if(0 > iCount)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if(512 < iCount)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // Null entries are skipped with no output. Each present entry gets an indexed header line
        // and then renders its own fields.
        for(int i0=0; i0 < iCount; ++i0)
        {
            if (astRoomInfo[i0] == null) continue;
            _error = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astRoomInfo]", i0, true);
            if(_error != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return _error;
            }
            // A negative indent is passed to entries unchanged, while a non-negative one grows by
            // one per nesting level; indent 0 renders entries at 1.
            if (0 > indent)
            {
                _error = astRoomInfo[i0].visualize(ref destBuf, indent, separator);
            }
            else
            {
                _error = astRoomInfo[i0].visualize(ref destBuf, indent + 1, separator);
            }
            if(_error != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return _error;
            }
        }
        return _error;
    }

    /// <summary>
    /// Validates and wraps the array just as the room record does; the call below returns the
    /// not-set error for any input.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo(hostBuf, ref sizeInfo);
    }

    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        //本结构体的大小信息在包外保存，需要使用者记录。还需要记录用于cut版本的信息。
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

// 客户端创建房间
public class CSCreateGameRoomC : tsf4g_csharp_interface, IPackable, IUnpackable
{
    /// <summary>
    /// Has no array to presize; iPointID starts at the Int32 default of 0.
    /// </summary>
    public CSCreateGameRoomC() {
    }

    public static readonly uint BASEVERSION = 1;

    public static readonly uint CURRVERSION = 1;

    //客户端连接的服务器ID
    // @tdr:key=1
    public Int32 iPointID;

    public TdrError.ErrorType construct() {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    public TdrError.ErrorType pack( ref byte[] buffer, int size,  ref int usedSize,  uint cutVer)
    {
        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf hostBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType ret = pack(ref hostBuf, cutVer);
        if(ret == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = hostBuf.getBeginPtr();
            usedSize = hostBuf.getUsedSize();
        }

        return ret;
    }

    /// <summary>
    /// Writes only iPointID. With no count or array there is nothing to range-check, so failures
    /// come only from the version check or the write itself.
    /// </summary>
    public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;

        if(cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if(BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        _error = destBuf.writeInt32(iPointID);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }
        return _error;
    }

    public TdrError.ErrorType unpack( ref byte[] buffer, int size,  ref int usedSize,  uint cutVer)
    {
        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = unpack(ref hostBuf, cutVer);
        usedSize = hostBuf.getUsedSize();

        return ret;
    }

    /// <summary>
    /// Reads back the single Int32 at the same position pack wrote it.
    /// </summary>
    public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;

        if(cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if(BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        _error = srcBuf.readInt32(ref iPointID);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }
        return _error;
    }

    public TdrError.ErrorType load(ref  byte[] buffer, int size, ref  int usedSize,  uint cutVer)
    {
        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = load(ref hostBuf, cutVer);
        usedSize = hostBuf.getUsedSize();

        return ret;
    }

    /// <summary>
    /// Reads the same single Int32 as unpack and differs only in calling disableEndian on the
    /// reader first.
    /// </summary>
    public TdrError.ErrorType load(ref  TdrReadBuf srcBuf, uint cutVer)
    {
        srcBuf.disableEndian();
        TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;

        if(cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if(BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        _error = srcBuf.readInt32(ref iPointID);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }
        return _error;
    }

    public TdrError.ErrorType visualize( ref string buffer,  int indent,  char separator)
    {
        TdrVisualBuf hostBuf = new TdrVisualBuf();
        TdrError.ErrorType ret = visualize(ref hostBuf, indent, separator);
        buffer = hostBuf.getVisualBuf();

        return ret;
    }

    /// <summary>
    /// Emits only the labeled iPointID value through printVariable.
    /// </summary>
    public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf,  int indent,  char separator)
    {
        TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;

        _error = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPointID]", "{0:d}", iPointID);
        if(_error != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return _error;
        }
        return _error;
    }

    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo(hostBuf, ref sizeInfo);
    }

    /// <summary>
    /// Like the other records, returns the not-set error without reading srcBuf.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        //本结构体的大小信息在包外保存，需要使用者记录。还需要记录用于cut版本的信息。
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

}
