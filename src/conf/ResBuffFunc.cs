/*
 * Holds one buff-function record of five numeric fields and converts it to and from a TDR byte
 * stream or a readable text dump. Each byte-array entry point checks the array, wraps it in a
 * TdrWriteBuf or TdrReadBuf and hands off to the buffer overload. That overload writes or reads
 * the fields in one fixed order: bFuncType, iFuncValue, iFuncValuePara, bFunGrowType,
 * iFuncGrowValue. pack, unpack, load and visualize all repeat that order, so adding or moving a
 * field means changing each of them. Every step stops at the first non-success code and returns
 * it.
 */
using tsf4g_tdr_csharp;

namespace conf
{
public class ResBuffFunc : tsf4g_csharp_interface, IPackable, IUnpackable
{
    public byte bFuncType; //功能类型
    public int iFuncValue; //功能数值1
    public int iFuncValuePara; //功能数值2
    public byte bFunGrowType; // 功能增值类型
    public int iFuncGrowValue; // 功能增值
    public ResBuffFunc()
    {
    }
    /// <summary>
    /// Both versions are 1, so the cutVer handling below always settles on version 1, and no field
    /// depends on the version.
    /// </summary>
    public static readonly uint BASEVERSION = (uint)1;
    public static readonly uint CURRVERSION = (uint)1;
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }
    public TdrError.ErrorType pack(ref byte [] buffer, int size, ref int usedSize, uint cutVer)
    {
        // A null or empty array, or a size larger than the array, is rejected before any writer is
        // built.
        if (buffer == null || buffer.GetLength(0)  == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType rtnCode = pack(ref destBuf, cutVer);
        if (rtnCode == TdrError.ErrorType.TDR_NO_ERROR)
        {
            // buffer and usedSize are updated only on success, so after a failed write the
            // caller's usedSize keeps its old value. A full pack writes a 1-, 4-, 4-, 1- and
            // 4-byte value, 14 bytes in all.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return rtnCode;
    }
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType rtnCode = TdrError.ErrorType.TDR_NO_ERROR;

        // A cutVer of 0 or one above CURRVERSION is clamped to CURRVERSION, so 0 becomes 1 and 7
        // becomes 1. A value still below BASEVERSION is refused with TDR_ERR_CUTVER_TOO_SMALL.
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


        rtnCode = destBuf.writeUInt8(bFuncType);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }


        rtnCode = destBuf.writeInt32(iFuncValue);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }


        rtnCode = destBuf.writeInt32(iFuncValuePara);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }


        rtnCode = destBuf.writeUInt8(bFunGrowType);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }


        // If a write fails partway, destBuf already holds the earlier fields, but the outer pack
        // then reports no used size.
        rtnCode = destBuf.writeInt32(iFuncGrowValue);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }
        return rtnCode;
    }
    public TdrError.ErrorType unpack(ref byte [] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0)  == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }        

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType rtnCode = unpack(ref srcBuf, cutVer);
        // Unlike pack, usedSize is set even when reading fails, so it then shows how far the
        // reader got before the error.
        usedSize = srcBuf.getUsedSize();
        return rtnCode;
    }
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType rtnCode = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


        // Fields are assigned as they are read, so a failure partway leaves the earlier fields
        // updated and the later ones holding their previous values.
        rtnCode = srcBuf.readUInt8(ref bFuncType);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }


        rtnCode = srcBuf.readInt32(ref iFuncValue);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }


        rtnCode = srcBuf.readInt32(ref iFuncValuePara);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }


        rtnCode = srcBuf.readUInt8(ref bFunGrowType);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }


        rtnCode = srcBuf.readInt32(ref iFuncGrowValue);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }
        return rtnCode;
    }
    public TdrError.ErrorType  load(ref byte [] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0)  == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }        

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType rtnCode = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return rtnCode;
    }    
    public TdrError.ErrorType  load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // Reads the same layout as unpack, but first calls disableEndian on the caller's reader.
        // This method does not re-enable it, so later reads through the same srcBuf keep that
        // setting.
        srcBuf.disableEndian();
        TdrError.ErrorType rtnCode = TdrError.ErrorType.TDR_NO_ERROR;

        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


        rtnCode = srcBuf.readUInt8(ref bFuncType);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }


        rtnCode = srcBuf.readInt32(ref iFuncValue);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }


        rtnCode = srcBuf.readInt32(ref iFuncValuePara);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }


        rtnCode = srcBuf.readUInt8(ref bFunGrowType);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }


        rtnCode = srcBuf.readInt32(ref iFuncGrowValue);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }
        return rtnCode;
    }
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {

      
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType rtnCode = visualize(ref destBuf, indent, separator);
        // The text is copied out even when a field fails to print, so an error can leave a partial
        // dump in buffer.
        buffer = destBuf.getVisualBuf();
        return rtnCode;
    }
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType rtnCode = TdrError.ErrorType.TDR_NO_ERROR;

        

        // Byte fields print as two hex digits, so a bFuncType of 10 shows as 0x0a. Int fields
        // print in decimal, so -5 shows as -5.
        rtnCode = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bFuncType]", "0x{0:x2}", bFuncType);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }





        rtnCode = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFuncValue]", "{0:d}", iFuncValue);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }





        rtnCode = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFuncValuePara]", "{0:d}", iFuncValuePara);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }





        rtnCode = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bFunGrowType]", "0x{0:x2}", bFunGrowType);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }





        rtnCode = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFuncGrowValue]", "{0:d}", iFuncGrowValue);
        if (rtnCode != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return rtnCode;
        }
        return rtnCode;
    }

    public TdrError.ErrorType  getSizeInfo(byte [] buffer, int size, ref uint sizeInfo)
    {
        // Rejects an empty array or a size beyond its length; otherwise the result comes from the
        // overload below.
        if (buffer.GetLength(0)  == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }
    public TdrError.ErrorType  getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        // This record defines no size-info field, so the answer is always
        // TDR_ERR_HAVE_NOT_SET_SIZEINFO and sizeInfo is left unchanged.
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
} // end of namespace
