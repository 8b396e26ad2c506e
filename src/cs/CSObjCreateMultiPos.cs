/*
 * Defines a message that holds several integer fields, a float, a count and an array of up to 15
 * CSObjPos values, and converts it to and from TDR buffers. The count is written and read just
 * before the positions. pack and unpack handle only that many positions, while load always reads
 * 15 position records whatever the count says. Each byte-array overload checks the array, wraps
 * it, and calls the matching buffer overload. visualize prints each field and then the counted
 * positions, one level deeper, and getSizeInfo reports that no size information is set.
 */
using tsf4g_tdr_csharp;
namespace cs
{
public class CSObjCreateMultiPos: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
    /// <summary>
    /// With both set to 1, every cutVer passed to this class ends up as 1 after clamping.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    public ulong ullPlayerGID;
    public int iObjType;
    public int iObjID;
    public int iResID;
    public float fReserveValue1;
    public int iReserveValue2;
    /// <summary>
    /// Gives how many entries at the front of astPosList are in use; pack, unpack and visualize
    /// reject values above 15.
    /// </summary>
    public byte bPosNum;
    /// <summary>
    /// The constructor makes 15 slots; unpack may replace this array with a larger one when it is
    /// shorter than the count being read.
    /// </summary>
    public CSObjPos[] astPosList;

    /// <summary>
    /// Fills all 15 slots with instances, so the pack, load and visualize loops can call methods on
    /// each slot.
    /// </summary>
    public CSObjCreateMultiPos()
    {
        astPosList = new CSObjPos[15];
        for (int i = 0; i < 15; ++i)
        {
            astPosList[i] = new CSObjPos();
        }
    }

    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

    /// <summary>
    /// Writes through a TdrWriteBuf limited to size bytes; buffer and usedSize are assigned only if
    /// the whole message was written.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        // Rejects a null array, an array of length zero, or a size larger than the array.
        if (null == buffer ||
            0 == buffer.GetLength(0) ||
            size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf hostBuf=new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.pack(ref hostBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
        {
            buffer = hostBuf.getBeginPtr();
            usedSize = hostBuf.getUsedSize();
        }
        return iRet;
    }

    /// <summary>
    /// Writes ullPlayerGID, iObjType, iObjID, iResID, fReserveValue1, iReserveValue2, then bPosNum,
    /// and then that many positions, stopping at the first error.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // A cutVer of 0, or any value above CURRVERSION, becomes 1.
        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = destBuf.writeUInt64(this.ullPlayerGID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = destBuf.writeInt32(this.iObjType);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = destBuf.writeInt32(this.iObjID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = destBuf.writeInt32(this.iResID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = destBuf.writeFloat(this.fReserveValue1);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = destBuf.writeInt32(this.iReserveValue2);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        // The count is written before the bound checks below, so if one of them fails the count
        // has already gone into destBuf.
        iRet = destBuf.writeUInt8(this.bPosNum);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // A count of 16 or more gives TDR_ERR_REFER_SURPASS_COUNT and no positions are written.
        if (15 < this.bPosNum) 
        { 
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }
        // This applies when astPosList has been replaced by a shorter array: a count of 5 with a
        // 3-slot array gives TDR_ERR_VAR_ARRAY_CONFLICT.
        if (this.astPosList.Length < this.bPosNum)
        {
            return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }
        // Only the first bPosNum slots are written; with a count of 2, slots 2 to 14 add nothing
        // to the output.
        for (int i = 0; i < this.bPosNum; ++i)
        {
            iRet = this.astPosList[i].pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

        }


        return iRet;
    }

    /// <summary>
    /// usedSize is set even when reading fails, so it shows how far reading got.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer ||
            0 == buffer.GetLength(0) ||
            size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Reads the fields in pack's order; a failure partway leaves the fields already read updated
    /// and the rest untouched.
    /// </summary>
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readUInt64(ref this.ullPlayerGID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = srcBuf.readInt32(ref this.iObjType);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = srcBuf.readInt32(ref this.iObjID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = srcBuf.readInt32(ref this.iResID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = srcBuf.readFloat(ref this.fReserveValue1);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = srcBuf.readInt32(ref this.iReserveValue2);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        // The count has to be read before the positions, because it decides how many position
        // records follow.
        iRet = srcBuf.readUInt8(ref this.bPosNum);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // Count values from 16 to 255 are rejected before any position is read.
        if (15 < this.bPosNum) 
        { 
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }
        // Replaces the array with one of exactly bPosNum fresh entries, dropping the old contents:
        // a 3-slot array and a count of 5 give a new 5-slot array.
        if (this.astPosList.Length < this.bPosNum)
        {
            this.astPosList = new CSObjPos[this.bPosNum];
            for (int i = 0; i < this.bPosNum; ++i)
            {
                this.astPosList[i] = new CSObjPos();
            }
        }
        // Reads into slots 0 to bPosNum-1; any slot past the count keeps the value it already had.
        for (int i = 0; i < this.bPosNum; ++i)
        {
            iRet = this.astPosList[i].unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

        }


        return iRet;
    }

    /// <summary>
    /// Same array checks as unpack, but reading is done by load.
    /// </summary>
    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer ||
            0 == buffer.GetLength(0) ||
            size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }

    /// <summary>
    /// Reads the same scalar fields as unpack, then a fixed block of 15 positions instead of a
    /// counted list.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // Called on the read buffer before any reads; the nested loads below use this same buffer.
        srcBuf.disableEndian();  

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if (0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readUInt64(ref this.ullPlayerGID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = srcBuf.readInt32(ref this.iObjType);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = srcBuf.readInt32(ref this.iObjID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = srcBuf.readInt32(ref this.iResID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = srcBuf.readFloat(ref this.fReserveValue1);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        iRet = srcBuf.readInt32(ref this.iReserveValue2);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        // Unlike unpack, this path does not check the count against 15, and the count does not
        // change how many positions are read.
        iRet = srcBuf.readUInt8(ref this.bPosNum);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // Makes sure 15 slots exist before the fixed-length loop below; an array that is already
        // 15 or longer is kept.
        if (this.astPosList.Length < 15)
        {
            this.astPosList = new CSObjPos[15];
            for (int i = 0; i < 15; ++i)
            {
                this.astPosList[i] = new CSObjPos();
            }
        }
        // Reads exactly 15 position records whatever bPosNum says: with a count of 2, slots 2 to
        // 14 are still filled from the buffer.
        for (int i = 0; i < 15; ++i)
        {
            iRet = this.astPosList[i].load(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

        }


        return iRet;
    }

    /// <summary>
    /// Renders into a new TdrVisualBuf and returns its text even when an error code is returned.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf tmpBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = this.visualize(ref tmpBuf, indent, separator);
        buffer = tmpBuf.getVisualBuf();

        return iRet;
    }

    /// <summary>
    /// Prints the scalar fields and the count, then one indexed header and a nested dump for each
    /// counted position.
    /// </summary>
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        iRet = TdrBufUtil.printVariable(ref destBuf, indent,  separator, "[ullPlayerGID]", "{0:d}", this.ullPlayerGID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent,  separator, "[iObjType]", "{0:d}", this.iObjType);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent,  separator, "[iObjID]", "{0:d}", this.iObjID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent,  separator, "[iResID]", "{0:d}", this.iResID);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent,  separator, "[fReserveValue1]", "{0:g}", this.fReserveValue1);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent,  separator, "[iReserveValue2]", "{0:d}", this.iReserveValue2);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // The count is printed as two hex digits, so 5 appears as 0x05 and 15 as 0x0f.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent,  separator, "[bPosNum]", "0x{0:x2}", this.bPosNum);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }
        // As in pack, a count above 15 stops the output here, after the count itself has been
        // printed.
        if (15 < this.bPosNum) 
        { 
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
        }
        for (int  j = 0; j < this.bPosNum; j++)
        {
            // Null slots are skipped, so they produce no header and no nested output.
            if (null == this.astPosList[j]) 
            {
                continue;
            }
            // The index j is passed with the name so that each entry gets its own header.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent,  separator, "[astPosList]", j, true);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // A negative indent is passed through unchanged; otherwise entries go one level
            // deeper, so indent 0 becomes 1.
            if (0 > indent)
            {
                iRet = (this.astPosList[j]).visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = (this.astPosList[j]).visualize(ref destBuf, indent + 1, separator);
            }
			
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }

        return iRet;
    }

    /// <summary>
    /// Checks only the array's length against size, then delegates to the overload below.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (0 == buffer.GetLength(0) ||
            size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return this.getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO in every case and leaves sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }



}
}
