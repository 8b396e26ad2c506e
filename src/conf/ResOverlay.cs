/*
 * Holds an overlay record of a function-type byte and one 32-bit value, and serializes it to and
 * from TDR buffers or a text dump. The byte-array methods check the array and wrap it in a reader
 * or writer, then delegate to the buffer overloads. Those overloads handle bFuncType and then
 * iFuncValue, the same leading layout as ResBuffFunc. pack, unpack, load and visualize all rely on
 * that order, and each returns the first error code it meets.
 */
using tsf4g_tdr_csharp;

namespace conf
{
public class ResOverlay : tsf4g_csharp_interface, IPackable, IUnpackable
{
    public byte bFuncType; //功能类型
    public int iFuncValue; //功能数值
    public ResOverlay()
    {
    }
    /// <summary>
    /// With both versions at 1, every cutVer normalizes to 1 and no field is version-gated.
    /// </summary>
    public static readonly uint BASEVERSION = (uint)1;
    public static readonly uint CURRVERSION = (uint)1;
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }
    public TdrError.ErrorType pack(ref byte [] buffer, int size, ref int usedSize, uint cutVer)
    {
        // A null or empty array, or a size larger than the array, is refused before any writer
        // exists.
        if (buffer == null || buffer.GetLength(0)  == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType rtnCode = pack(ref destBuf, cutVer);
        if (rtnCode == TdrError.ErrorType.TDR_NO_ERROR)
        {
            // These are copied back only on success. A complete pack writes a 1-byte and a 4-byte
            // value, 5 bytes in all.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return rtnCode;
    }
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType rtnCode = TdrError.ErrorType.TDR_NO_ERROR;

        // 0 or any value above CURRVERSION becomes CURRVERSION, so 0 becomes 1 and 3 becomes 1.
        // The BASEVERSION check then compares against that clamped value.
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
        // usedSize is filled in even on failure, so it then shows how many bytes were consumed
        // before the error.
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


        // Fields are overwritten as they are read, so if iFuncValue fails, bFuncType already holds
        // the new byte.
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
        // Same layout as unpack, but disableEndian is called on the caller's reader first and is
        // not turned back on before returning.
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
        return rtnCode;
    }
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {

      
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType rtnCode = visualize(ref destBuf, indent, separator);
        // The dump is handed back even after an error, so it may hold only the fields printed so
        // far.
        buffer = destBuf.getVisualBuf();
        return rtnCode;
    }
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType rtnCode = TdrError.ErrorType.TDR_NO_ERROR;

        

        // bFuncType prints in hex as 0x plus two digits, so 255 shows as 0xff; iFuncValue prints
        // as a plain decimal.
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
        return rtnCode;
    }

    public TdrError.ErrorType  getSizeInfo(byte [] buffer, int size, ref uint sizeInfo)
    {
        // Only an empty array or an oversized size is rejected here; anything else goes to the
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
        // No size-info field exists for this record, so this always reports
        // TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo.
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
} // end of namespace
