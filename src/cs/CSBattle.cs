/*
 * Defines four battle messages that turn their public fields into bytes and back with the TDR
 * buffer library, and render those fields as indented text. Every class follows one pattern. A
 * byte-array entry point checks the buffer and wraps it in a TdrWriteBuf or TdrReadBuf, then a
 * buffer-level overload normalizes the cut version and handles each field in declaration order,
 * stopping at the first nonzero status. unpack and load read the same layout, but load first calls
 * disableEndian on the reader. CSBattleReviveC holds a nested CSBattleReviveDataC and passes its
 * own bType into that member's calls, so bType must be handled before the member.
 */
using tsf4g_tdr_csharp;

namespace cs
{
/// <summary>
/// Message made of a one-byte bType followed by a nested CSBattleReviveDataC; bType always comes
/// first in the byte layout.
/// </summary>
public class CSBattleReviveC : tsf4g_csharp_interface, IPackable, IUnpackable
{
    /// <summary>
    /// Creating stReviveData here means pack, unpack, load and visualize can call into it directly;
    /// setting the field to null later would make those calls throw.
    /// </summary>
    public CSBattleReviveC ()
    {
        stReviveData = new CSBattleReviveDataC();
    }

    /// <summary>
    /// BASEVERSION and CURRVERSION bound the cut version every method accepts; with both at 1, each
    /// request is served at version 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;

    public byte bType;
    public CSBattleReviveDataC stReviveData;
    /// <summary>
    /// Reports success without touching any field, so it does not reset bType or stReviveData.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }


    /// <summary>
    /// Rejects a null or empty array, or a size larger than the array, then writes through a
    /// TdrWriteBuf limited to size bytes. Only on success does it reassign buffer from getBeginPtr
    /// and set usedSize, so after a failed pack, usedSize keeps the caller's value.
    /// </summary>
    public TdrError.ErrorType pack(  ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

        TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }


    public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // A cut version of 0 means current, and anything above CURRVERSION is clamped down to it;
        // for example, cutVer 0 becomes 1 and cutVer 5 also becomes 1.
        if (cutVer==0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        // Refuses a version older than the oldest layout this class can produce.
        if( BASEVERSION > cutVer )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // bType goes out as a single byte before the nested data, and every reader in this class
        // expects that order.
        iRet = destBuf.writeUInt8( bType );
        if (iRet!=0)
        {
            return iRet;
        }

        // bType is widened to long and handed to the nested pack as its first argument; how it is
        // used there depends on CSBattleReviveDataC.
        long dummyForEndian = bType;
        iRet = stReviveData.pack( dummyForEndian, ref destBuf, cutVer );
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }


    /// <summary>
    /// After the same buffer checks, it reads through a TdrReadBuf. It copies the consumed byte
    /// count into usedSize whether or not the read succeeded, so on failure usedSize shows how far
    /// reading got.
    /// </summary>
    public TdrError.ErrorType unpack(  ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer );
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Reads fields in the order pack writes them; if a later read fails, fields read before it
    /// already hold their new values.
    /// </summary>
    public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer==0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readUInt8( ref bType );
        if (iRet!=0)
        {
            return iRet;
        }

        // bType was just read from this buffer, so the nested unpack receives this message's
        // value; reading the nested data first would hand it the previous bType instead.
        long dummyForEndian = bType;
        iRet = stReviveData.unpack( dummyForEndian, ref srcBuf, cutVer );
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Same buffer checks and usedSize reporting as unpack, but it routes through load.
    /// </summary>
    public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType iRet = load( ref srcBuf, cutVer );
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    public TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer)
    {
        // This is the only step that differs from unpack: endian handling is switched off on the
        // reader before any field is read, and the change stays on the caller's reader after load
        // returns.
        srcBuf.disableEndian();

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer==0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readUInt8( ref bType );
        if (iRet!=0)
        {
            return iRet;
        }

        long dummyForEndian = bType;
        iRet = stReviveData.load( dummyForEndian, ref srcBuf, cutVer );
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Fills a fresh TdrVisualBuf through the overload below and hands back its text even when a
    /// field failed, so partial output still reaches the caller.
    /// </summary>
    public TdrError.ErrorType visualize(  ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize( ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    public TdrError.ErrorType visualize(  ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // Byte fields print as two-digit hex, so a bType of 5 prints as 0x05.
        iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[bType]", "0x{0:x2}", bType );
        if (iRet!=0)
        {
            return iRet;
        }

        // Prints only the [stReviveData] heading; the member's own fields come from its visualize
        // call below.
        iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[stReviveData]", true);
        if (iRet!=0)
        {
            return iRet;
        }
        long dummyForEndian = bType;
        // A negative indent is passed through unchanged. Otherwise the nested fields move one
        // level deeper, so indent 2 prints them at 3.
        if ( 0 > indent)
        {
            iRet = stReviveData.visualize( dummyForEndian, ref destBuf, indent, separator);
        }
        else
        {
            iRet = stReviveData.visualize( dummyForEndian, ref destBuf, indent+1, separator);
        }
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }


    /// <summary>
    /// Checks the array length and the size bound, then defers to the overload below, which decides
    /// the result.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// This message provides no size info: the call returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
    /// leaves sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

} // cs

namespace cs
{

/// <summary>
/// Message holding only bType, which packs to exactly one byte with no nested members.
/// </summary>
public class CSBattleReviveS : tsf4g_csharp_interface, IPackable, IUnpackable
{

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;

    public byte bType;
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }


    /// <summary>
    /// Same entry checks as the other pack methods; buffer and usedSize change only when the write
    /// succeeds.
    /// </summary>
    public TdrError.ErrorType pack(  ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

        TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }


    /// <summary>
    /// After version normalization, bType is written as this message's single byte.
    /// </summary>
    public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer==0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = destBuf.writeUInt8( bType );
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }


    /// <summary>
    /// usedSize is set even on failure; with a valid one-byte read it becomes 1.
    /// </summary>
    public TdrError.ErrorType unpack(  ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer );
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Reads the single byte into bType; on failure bType keeps its earlier value only if the
    /// reader left it untouched, since the ref is passed straight through.
    /// </summary>
    public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer==0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readUInt8( ref bType );
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Buffer checks match unpack; reading goes through load.
    /// </summary>
    public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType iRet = load( ref srcBuf, cutVer );
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    public TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer)
    {
        // Endian handling is turned off on the reader before the byte is read, exactly as in the
        // other load methods.
        srcBuf.disableEndian();

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer==0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readUInt8( ref bType );
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }

    public TdrError.ErrorType visualize(  ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize( ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    /// <summary>
    /// bType prints in hex, so a value of 200 appears as 0xc8.
    /// </summary>
    public TdrError.ErrorType visualize(  ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[bType]", "0x{0:x2}", bType );
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }


    /// <summary>
    /// Validates the array length and size, then defers to the overload below.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Size info is unavailable here as well, and sizeInfo is never written.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

} // cs

namespace cs
{

/// <summary>
/// Message with dwPassID and bSweepCount that packs to 5 bytes: 4 for dwPassID followed by 1 for
/// bSweepCount.
/// </summary>
public class CSBattleSweepC : tsf4g_csharp_interface, IPackable, IUnpackable
{

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;

    public uint dwPassID;
    public byte bSweepCount;
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }


    /// <summary>
    /// Entry point with the shared buffer checks; on success, usedSize reports the bytes written by
    /// the overload below.
    /// </summary>
    public TdrError.ErrorType pack(  ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

        TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }


    public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // The same clamp applies: cutVer 0 or any value above 1 is treated as 1.
        if (cutVer==0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // dwPassID is written as a 32-bit unsigned value ahead of bSweepCount; unpack and load
        // read the two back in this order.
        iRet = destBuf.writeUInt32( dwPassID );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = destBuf.writeUInt8( bSweepCount );
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }


    /// <summary>
    /// usedSize reflects the bytes consumed, including a partial read when the overload below
    /// fails.
    /// </summary>
    public TdrError.ErrorType unpack(  ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer );
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// If reading bSweepCount fails, dwPassID has already been overwritten with the value from the
    /// buffer.
    /// </summary>
    public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer==0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readUInt32( ref dwPassID );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = srcBuf.readUInt8( ref bSweepCount );
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Same checks as unpack, routed through load.
    /// </summary>
    public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType iRet = load( ref srcBuf, cutVer );
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    public TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer)
    {
        // Endian handling is disabled before the 4-byte and 1-byte reads that follow.
        srcBuf.disableEndian();

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer==0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readUInt32( ref dwPassID );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = srcBuf.readUInt8( ref bSweepCount );
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }

    public TdrError.ErrorType visualize(  ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize( ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    /// <summary>
    /// dwPassID prints in decimal and bSweepCount in hex, so values 1001 and 3 show as 1001 and
    /// 0x03.
    /// </summary>
    public TdrError.ErrorType visualize(  ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[dwPassID]", "{0:d}", dwPassID );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[bSweepCount]", "0x{0:x2}", bSweepCount );
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }


    /// <summary>
    /// Checks the array and size, then defers to the overload that always refuses.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without setting sizeInfo.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

} // cs

namespace cs
{

/// <summary>
/// Message with iEno, dwPassID, bSweepSucCount and bFinishCount, which packs to 10 bytes in that
/// order: 4 + 4 + 1 + 1.
/// </summary>
public class CSBattleSweepS : tsf4g_csharp_interface, IPackable, IUnpackable
{

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;

    public int iEno;
    public uint dwPassID;
    public byte bSweepSucCount;
    public byte bFinishCount;
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }


    /// <summary>
    /// Shared pack entry; buffer and usedSize are updated only when every field was written.
    /// </summary>
    public TdrError.ErrorType pack(  ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

        TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }


    /// <summary>
    /// The version is normalized first, and the four fields follow; a failure on any field returns
    /// at once, leaving the earlier bytes already in destBuf.
    /// </summary>
    public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer==0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // iEno is written first and is the only signed field in this message; the three writes
        // after it must keep this order to match unpack and load.
        iRet = destBuf.writeInt32( iEno );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = destBuf.writeUInt32( dwPassID );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = destBuf.writeUInt8( bSweepSucCount );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = destBuf.writeUInt8( bFinishCount );
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }


    /// <summary>
    /// usedSize is copied from the reader after the call, successful or not.
    /// </summary>
    public TdrError.ErrorType unpack(  ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer );
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    /// <summary>
    /// Reads the four fields in pack order; a failure on a later field leaves the earlier ones
    /// already updated.
    /// </summary>
    public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer==0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32( ref iEno );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = srcBuf.readUInt32( ref dwPassID );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = srcBuf.readUInt8( ref bSweepSucCount );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = srcBuf.readUInt8( ref bFinishCount );
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Same buffer checks as unpack; reading goes through load.
    /// </summary>
    public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType iRet = load( ref srcBuf, cutVer );
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }

    public TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer)
    {
        // Endian handling is disabled for all four reads that follow.
        srcBuf.disableEndian();

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer==0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer )
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32( ref iEno );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = srcBuf.readUInt32( ref dwPassID );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = srcBuf.readUInt8( ref bSweepSucCount );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = srcBuf.readUInt8( ref bFinishCount );
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Returns the rendered text through buffer along with the status of the first failing field,
    /// if any.
    /// </summary>
    public TdrError.ErrorType visualize(  ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize( ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    public TdrError.ErrorType visualize(  ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // iEno and dwPassID print in decimal and the two counts in hex, so a bFinishCount of 10
        // shows as 0x0a.
        iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iEno]", "{0:d}", iEno );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[dwPassID]", "{0:d}", dwPassID );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[bSweepSucCount]", "0x{0:x2}", bSweepSucCount );
        if (iRet!=0)
        {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[bFinishCount]", "0x{0:x2}", bFinishCount );
        if (iRet!=0)
        {
            return iRet;
        }

        return iRet;
    }


    /// <summary>
    /// Validates the array length and size bound before deferring below.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// No size info is defined for this message, so the call returns the not-set error and sizeInfo
    /// stays as passed.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}

} // cs
