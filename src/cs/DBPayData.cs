/*
 * Holds four payment-related integers and moves them between this object and a byte stream, and
 * can also render them as text. Each byte[] entry point checks the buffer, wraps it in a
 * TdrWriteBuf or TdrReadBuf and hands off to the overload of the same name. That overload writes
 * or reads iFlag, iAccTb and iPayID, then dwMonthVipEndTime only for a cut version of 27 or more.
 * Writer and reader must use the same cut version, because the field list depends on it. load
 * reads the same sequence as unpack but first calls disableEndian on the reader.
 */
using tsf4g_tdr_csharp;

namespace cs
{
public class DBPayData: tsf4g_csharp_interface,IPackable, IUnpackable {

    public int iFlag;
    public int iAccTb;
    public int iPayID;
    /// <summary>
    /// Present in the stream only from cut version 27; unpack and load set it to 0 when they read
    /// an older layout.
    /// </summary>
    public uint dwMonthVipEndTime;
    public  DBPayData ()
    {
    }
    /// <summary>
    /// Together with CURRVERSION this bounds the cut versions accepted: anything from 1 to 27, with
    /// 0 meaning current.
    /// </summary>
    public readonly static uint BASEVERSION = 1;
    public readonly static uint CURRVERSION = 27;
    /// <summary>
    /// Equal to CURRVERSION, so a default or out-of-range cut version always includes
    /// dwMonthVipEndTime.
    /// </summary>
    public readonly static uint VERSION_dwMonthVipEndTime = 27;

    /// <summary>
    /// Does no work and reports success; the fields keep the C# default of zero from construction.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }	

    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {

        // Rejects a null or empty array, or a size larger than the array; a size of 10 on an
        // 8-byte array fails here before anything is written.
        if ((null == buffer) || (buffer.GetLength(0) == 0) || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size); 

        TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        // buffer and usedSize are updated only on success, so after a failed write the caller's
        // array reference and usedSize keep their previous values.
        if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        } 

        return iRet;
    }

    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


        // cutVer 0 or above 27 selects the current layout: 0 and 100 both become 27, while 20 is
        // kept and yields the shorter layout without dwMonthVipEndTime.
        if ((cutVer == 0) || (cutVer > CURRVERSION))
            cutVer = CURRVERSION;

        // Zero was already replaced above, so with BASEVERSION at 1 this branch is reached only if
        // BASEVERSION is raised.
        if (cutVer < BASEVERSION)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        // Fields go out in a fixed order that unpack and load read back identically; reordering
        // any write here without the readers misaligns every later field.
        iRet = destBuf.writeInt32(iFlag);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = destBuf.writeInt32(iAccTb);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = destBuf.writeInt32(iPayID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if (VERSION_dwMonthVipEndTime <= cutVer)
        {
            iRet = destBuf.writeUInt32(dwMonthVipEndTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        return iRet;
    }

    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize,uint cutVer)
    {
        if ((null == buffer) || (buffer.GetLength(0) == 0) || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size); 

        TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
        // usedSize is set even when unpacking fails, so it reports how far the reader got before
        // stopping.
        usedSize = srcBuf.getUsedSize(); 
        return iRet;
    }

    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


        if ((cutVer == 0) || (cutVer > CURRVERSION))
            cutVer = CURRVERSION;

        if (cutVer < BASEVERSION)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = srcBuf.readInt32(ref iFlag);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iAccTb);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iPayID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if (VERSION_dwMonthVipEndTime <= cutVer)
        {
            iRet = srcBuf.readUInt32(ref dwMonthVipEndTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            // Zeroed so that a reused object does not keep a value from an earlier read of a newer
            // layout.
            dwMonthVipEndTime = 0;
        }

        return iRet;
    }
    public TdrError.ErrorType load(ref byte[] buffer,int size,ref int usedSize,uint cutVer)
    {
        if ((null == buffer) || (buffer.GetLength(0) == 0) || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
        TdrError.ErrorType iRet = load(ref srcBuf,  cutVer);
        usedSize = srcBuf.getUsedSize(); 
        return iRet;
    }
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // This call is the only difference from unpack; the field sequence and version handling
        // that follow are the same.
        srcBuf.disableEndian();

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


        if ((cutVer == 0) || (cutVer > CURRVERSION))
            cutVer = CURRVERSION;

        if (cutVer < BASEVERSION)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = srcBuf.readInt32(ref iFlag);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iAccTb);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iPayID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if (VERSION_dwMonthVipEndTime <= cutVer)
        {
            iRet = srcBuf.readUInt32(ref dwMonthVipEndTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            dwMonthVipEndTime = 0;
        }

        return iRet;
    }

    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        // The text is copied out even when a field fails to print, so buffer may hold a partial
        // dump alongside an error code.
        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFlag]","{0:d}",iFlag);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet; 
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAccTb]","{0:d}",iAccTb);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet; 
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPayID]","{0:d}",iPayID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet; 
        }

        // Printed regardless of cut version, so after reading an old layout it shows 0.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwMonthVipEndTime]","{0:d}",dwMonthVipEndTime);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet; 
        }
        return iRet;
    }

    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (((null == buffer) || buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged; through the
        // byte[] overload an invalid buffer yields TDR_ERR_INVALID_BUFFER_PARAMETER instead.
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }	
}
}
