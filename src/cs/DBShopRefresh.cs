/*
 * Serializes a shop refresh record: a timestamp, an item count, up to 12 DBShopItemInfo entries
 * and, from cut version 68, the byte bIID. pack and unpack treat the array as variable length,
 * writing or reading only bItemNum entries after the count and rejecting counts above
 * MAX_ROLL_ITEM_NUM. load always reads all 12 entries whatever the count, so data from pack must
 * go through unpack, not load. Each entry is handled by DBShopItemInfo's method of the same name
 * with the same cut version, so the entry layout tracks this record's version. The constructor
 * fills all 12 slots, so pack and visualize find an object at every index up to the limit.
 */
using tsf4g_tdr_csharp;

namespace cs
{
public class DBShopRefresh: tsf4g_csharp_interface,IPackable, IUnpackable {

    public int iLastRefreshTime;
    public byte bItemNum;
    /// <summary>
    /// pack, unpack and visualize reject a bItemNum above this limit, and load always reads exactly
    /// this many entries.
    /// </summary>
    public const int MAX_ROLL_ITEM_NUM = 12;
    /// <summary>
    /// Only the first bItemNum entries are packed, unpacked or visualized; load overwrites all 12
    /// entries.
    /// </summary>
    public DBShopItemInfo[] astItemInfo;
    public byte bIID;
    public  DBShopRefresh ()
    {
        astItemInfo = new DBShopItemInfo[12];
        for (int i=0;i<12;i++)
        {
            astItemInfo[i] = new DBShopItemInfo();
        }
    }
    public readonly static uint BASEVERSION = 1;
    public readonly static uint CURRVERSION = 69;
    /// <summary>
    /// One below CURRVERSION: a cut version of 68 includes bIID, but each item then omits bStar and
    /// bRank, which start at 69.
    /// </summary>
    public readonly static uint VERSION_bIID = 68;

    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }	

    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {

        if ((null == buffer) || (buffer.GetLength(0) == 0) || size > buffer.GetLength(0))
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

    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


        // Example: cutVer 0 becomes 69 and includes bIID, while cutVer 67 is kept and ends the
        // record after the last item entry.
        if ((cutVer == 0) || (cutVer > CURRVERSION))
            cutVer = CURRVERSION;

        if (cutVer < BASEVERSION)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = destBuf.writeInt32(iLastRefreshTime);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // The count is written before it is validated, so if a check below fails the byte is
        // already in destBuf; the byte[] wrapper then leaves buffer and usedSize untouched.
        iRet = destBuf.writeUInt8(bItemNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // Example: a bItemNum of 13 exceeds 12 and fails with TDR_ERR_REFER_SURPASS_COUNT before
        // any item is written.
        if (MAX_ROLL_ITEM_NUM < bItemNum)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // Reached only if a caller swapped in a shorter array; unlike unpack, pack does not grow
        // it.
        if (astItemInfo.Length < bItemNum)
        {
            return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }

        // Each entry gets the same cutVer, so a count of 3 at cut version 68 emits three item
        // records without bStar and bRank.
        for (int i=0;i<bItemNum;i++)
        {
            iRet = astItemInfo[i].pack(ref destBuf,cutVer  );
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        if (VERSION_bIID <= cutVer)
        {
            iRet = destBuf.writeUInt8(bIID);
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
        iRet = srcBuf.readInt32(ref iLastRefreshTime);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bItemNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if (MAX_ROLL_ITEM_NUM < bItemNum)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // Grows the array only when it is shorter than the count and never shrinks it; entries
        // past bItemNum keep values from earlier reads.
        if (astItemInfo.Length < bItemNum)
        {
            astItemInfo = new DBShopItemInfo[bItemNum];
            for (int i=0;i<bItemNum;i++)
            {
                astItemInfo[i] = new DBShopItemInfo();
            }
        }

        // Reads exactly bItemNum nested records; a count of 0 reads none and moves straight on to
        // bIID.
        for (int i=0;i<bItemNum;i++)
        {
            iRet = astItemInfo[i].unpack(ref srcBuf,cutVer );
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        if (VERSION_bIID <= cutVer)
        {
            iRet = srcBuf.readUInt8(ref bIID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            // Zeroed for cut versions below 68, so a reused instance does not keep a bIID from a
            // newer-layout read.
            bIID = 0;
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
        // Only this outer reader is affected here; each item's load calls disableEndian again on
        // the same reader.
        srcBuf.disableEndian();

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


        if ((cutVer == 0) || (cutVer > CURRVERSION))
            cutVer = CURRVERSION;

        if (cutVer < BASEVERSION)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = srcBuf.readInt32(ref iLastRefreshTime);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = srcBuf.readUInt8(ref bItemNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }

        // load needs all 12 slots because it reads a fixed 12 entries, so a shorter array is
        // replaced with a full one.
        if (astItemInfo.Length < MAX_ROLL_ITEM_NUM)
        {
            astItemInfo = new DBShopItemInfo[MAX_ROLL_ITEM_NUM];
            for (int i=0;i<MAX_ROLL_ITEM_NUM;i++)
            {
                astItemInfo[i] = new DBShopItemInfo();
            }
        }

        // Reads all 12 entries whatever bItemNum holds, and bItemNum is not checked against the
        // limit here, so the stream must carry 12 item records even when the count is smaller.
        for (int i=0;i<MAX_ROLL_ITEM_NUM;i++)
        {
            iRet = astItemInfo[i].load(ref srcBuf,cutVer );
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        if (VERSION_bIID <= cutVer)
        {
            iRet = srcBuf.readUInt8(ref bIID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            bIID = 0;
        }

        return iRet;
    }

    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        // The text is copied out even if printing stops early, so buffer can hold a partial dump.
        buffer = destBuf.getVisualBuf();
        return iRet;
    }

    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLastRefreshTime]","{0:d}",iLastRefreshTime);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet; 
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bItemNum]","0x{0:x2}",bItemNum);
        if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet; 
        }
        // On this failure the count line has already been printed into destBuf.
        if (MAX_ROLL_ITEM_NUM < bItemNum)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for (int i=0;i<bItemNum;i++)
        {
            // Null slots are skipped entirely, so their index line is not printed either.
            if (null == astItemInfo[i] )
            {
                continue;
            }

            // Emits an [astItemInfo] line carrying index i before the entry's own fields.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astItemInfo]", i, true);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // A negative indent is passed through unchanged; otherwise entry fields go one level
            // deeper, so indent 2 prints them at 3.
            if (indent < 0)
            {
                iRet = astItemInfo[i].visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = astItemInfo[i].visualize(ref destBuf, indent + 1, separator);
            }

            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        } 
        // Printed regardless of cut version, so after a pre-68 read bIID shows 0.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIID]","0x{0:x2}",bIID);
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
        // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo; no size prefix
        // is decoded from srcBuf.
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }	
}
}
