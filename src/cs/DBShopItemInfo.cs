/*
 * Serializes one shop item entry of seven small fields. Which fields are present depends on the
 * cut version: chIsSoldOut appears from version 6, bStar and bRank from 69, and the rest are
 * always there. pack writes iItemID, iItemNum, the optional chIsSoldOut, chMoneyType and
 * iMoneyPrice, then the optional bStar and bRank. unpack and load read that exact sequence and
 * zero any field the version omits. Because chIsSoldOut sits in the middle, a reader whose cut
 * version differs from the writer's misaligns every later field. DBShopRefresh packs, unpacks and
 * loads arrays of these entries and passes its own cut version down to each one.
 */
using tsf4g_tdr_csharp;

namespace cs
{
public class DBShopItemInfo: tsf4g_csharp_interface,IPackable, IUnpackable {

    public int iItemID;
    public int iItemNum;
    /// <summary>
    /// A signed byte written only for cut version 6 or later; it sits between iItemNum and
    /// chMoneyType in the stream.
    /// </summary>
    public sbyte chIsSoldOut;
    public sbyte chMoneyType;
    public int iMoneyPrice;
    /// <summary>
    /// bStar and bRank are unsigned bytes appended at the end, and only from cut version 69.
    /// </summary>
    public byte bStar;
    public byte bRank;
    public  DBShopItemInfo ()
    {
    }
    public readonly static uint BASEVERSION = 1;
    /// <summary>
    /// 0 or anything above 69 is treated as 69, so by default every field, including bStar and
    /// bRank, is present.
    /// </summary>
    public readonly static uint CURRVERSION = 69;
    public readonly static uint VERSION_chIsSoldOut = 6;
    public readonly static uint VERSION_bStar = 69;
    /// <summary>
    /// bStar and bRank share version 69, so cut versions 6 through 68 all produce the same layout.
    /// </summary>
    public readonly static uint VERSION_bRank = 69;

    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }	

    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {

        // Rejects a null or empty array, or a size beyond the array length, before any writer is
        // created.
        if ((null == buffer) || (buffer.GetLength(0) == 0) || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size); 

        TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        // On failure the caller's buffer and usedSize are left as they were; only a complete write
        // publishes them.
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


        // Worked example: cutVer 5 stays 5, so the layout is iItemID, iItemNum, chMoneyType,
        // iMoneyPrice; cutVer 0 becomes 69 and writes all seven fields.
        if ((cutVer == 0) || (cutVer > CURRVERSION))
            cutVer = CURRVERSION;

        if (cutVer < BASEVERSION)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = destBuf.writeInt32(iItemID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = destBuf.writeInt32(iItemNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // From version 6 this byte is inserted before chMoneyType rather than appended, so every
        // field after it shifts position between old and new layouts.
        if (VERSION_chIsSoldOut <= cutVer)
        {
            iRet = destBuf.writeInt8(chIsSoldOut);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        iRet = destBuf.writeInt8(chMoneyType);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = destBuf.writeInt32(iMoneyPrice);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // Trailing fields are the last thing written, so for cut versions below 69 the record
        // simply ends after iMoneyPrice.
        if (VERSION_bStar <= cutVer)
        {
            iRet = destBuf.writeUInt8(bStar);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        if (VERSION_bRank <= cutVer)
        {
            iRet = destBuf.writeUInt8(bRank);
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
        // usedSize is assigned even on error, reporting how many bytes the reader consumed before
        // failing.
        usedSize = srcBuf.getUsedSize(); 
        return iRet;
    }

    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


        // Same normalization as pack, so that a writer and reader given the same cutVer agree on
        // which optional fields exist.
        if ((cutVer == 0) || (cutVer > CURRVERSION))
            cutVer = CURRVERSION;

        if (cutVer < BASEVERSION)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = srcBuf.readInt32(ref iItemID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iItemNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if (VERSION_chIsSoldOut <= cutVer)
        {
            iRet = srcBuf.readInt8(ref chIsSoldOut);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            // Reset rather than left alone, so a reused instance never shows a sold-out flag from
            // an earlier, newer-layout read.
            chIsSoldOut = 0;
        }

        // Read unconditionally because chMoneyType exists in every version; its position depends
        // on whether chIsSoldOut preceded it.
        iRet = srcBuf.readInt8(ref chMoneyType);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iMoneyPrice);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if (VERSION_bStar <= cutVer)
        {
            iRet = srcBuf.readUInt8(ref bStar);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            // bStar and bRank are zeroed together for any cut version below 69, matching pack's
            // omission of both.
            bStar = 0;
        }

        if (VERSION_bRank <= cutVer)
        {
            iRet = srcBuf.readUInt8(ref bRank);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            bRank = 0;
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
        // load differs from unpack only by this call; DBShopRefresh.load calls this overload for
        // each array entry, so the call repeats on the same reader.
        srcBuf.disableEndian();

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


        if ((cutVer == 0) || (cutVer > CURRVERSION))
            cutVer = CURRVERSION;

        if (cutVer < BASEVERSION)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = srcBuf.readInt32(ref iItemID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iItemNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // Mirrors unpack's version gate: below 6 nothing is consumed for chIsSoldOut and it is set
        // to 0.
        if (VERSION_chIsSoldOut <= cutVer)
        {
            iRet = srcBuf.readInt8(ref chIsSoldOut);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            chIsSoldOut = 0;
        }


        iRet = srcBuf.readInt8(ref chMoneyType);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readInt32(ref iMoneyPrice);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // As in unpack, versions below 69 leave the reader positioned just after iMoneyPrice.
        if (VERSION_bStar <= cutVer)
        {
            iRet = srcBuf.readUInt8(ref bStar);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            bStar = 0;
        }

        if (VERSION_bRank <= cutVer)
        {
            iRet = srcBuf.readUInt8(ref bRank);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            bRank = 0;
        }

        return iRet;
    }

    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        // The text is copied into buffer whatever iRet is, so a partial dump can be returned
        // alongside an error.
        TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemID]","{0:d}",iItemID);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet; 
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemNum]","{0:d}",iItemNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet; 
        }

        // The signed and unsigned byte fields are printed as two hex digits after 0x, while the
        // int fields use decimal.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsSoldOut]","0x{0:x2}",chIsSoldOut);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet; 
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chMoneyType]","0x{0:x2}",chMoneyType);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet; 
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMoneyPrice]","{0:d}",iMoneyPrice);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet; 
        }

        // Printed regardless of cut version, so after reading a pre-69 layout bStar and bRank show
        // zero.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bStar]","0x{0:x2}",bStar);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet; 
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bRank]","0x{0:x2}",bRank);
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
        // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without touching sizeInfo; the byte[]
        // overload reaches this only after the buffer passes validation.
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }	
}
}
