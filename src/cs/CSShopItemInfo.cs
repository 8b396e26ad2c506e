/*
 * Converts a shop item record between its fields and bytes in two layouts, and renders it as text.
 * pack and unpack use a compact layout: each string carries a 4-byte length prefix, and only the
 * first bSubItemNum sub-items are written or read. load reads a fixed layout with full 64- and
 * 256-byte string fields and all 20 sub-item slots. The byte[] overloads check the caller's array,
 * wrap it in a TdrWriteBuf or TdrReadBuf, and delegate to the buffer overloads, which handle
 * fields in one fixed order and return the first error code met. Sub-items go through GoodsItem's
 * own methods with the same cutVer.
 */
using tsf4g_tdr_csharp;
namespace cs
{
public class CSShopItemInfo : tsf4g_csharp_interface, IPackable, IUnpackable
{
    /// <summary>
    /// Allocates both string arrays at their maximum lengths and fills all 20 sub-item slots, so
    /// every index a count up to 20 can select holds an object before pack, load or visualize runs.
    /// </summary>
    public CSShopItemInfo()
    {
        szGoodsName = new byte[64];
        szGoodsDesc = new byte[256];
        astSubItemList = new GoodsItem[20];
        for (int i = 0; i < 20; ++i)
        {
            astSubItemList[i] = new GoodsItem();
        }
    }

    /// <summary>
    /// pack, unpack and load use these to resolve the caller's cutVer. Because both are 1, a cutVer
    /// of 0, 1 or anything larger always resolves to 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// unpack and load use these as the upper limits when they reallocate the string arrays.
    /// </summary>
    public static readonly uint LENGTH_szGoodsName = 64;
    public static readonly uint LENGTH_szGoodsDesc = 256;

    /// <summary>
    /// Does nothing and reports success, because the constructor already sets up every array.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }
    
    /// <summary>
    /// Rejects a null or empty array, or a size larger than the array, before writing anything.
    /// buffer and usedSize are assigned only on success, so after a failed pack the caller's
    /// usedSize keeps its old value.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        
        TdrError.ErrorType ret = pack(ref destBuf, cutVer);

        if (ret == TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return ret;
    }
    
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        // Zero means "current version", and a version newer than this type knows is cut down to
        // CURRVERSION. For example, a cutVer of 0 or 7 both become 1.
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        
        // Scalars go out in this exact order and width. unpack and load must read them back in the
        // same sequence, or every later field shifts.
        ret = destBuf.writeInt32(iItemID);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = destBuf.writeInt32(iItemNum);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = destBuf.writeInt8(chIsSoldOut);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = destBuf.writeInt8(chMoneyType);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = destBuf.writeInt32(iMoneyPrice);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = destBuf.writeUInt8(bIsVipGoods);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        // The length prefix is filled in afterwards: 4 bytes are reserved and their offset
        // remembered, the string and its zero byte are written, and the measured size is then
        // stored at the remembered offset.
        int szGoodsName_begin_pos = destBuf.getUsedSize();
        ret = destBuf.reserve(4);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        int szGoodsName_pos = destBuf.getUsedSize();

        int szGoodsName_len = TdrTypeUtil.cstrlen(szGoodsName);
        // At most 63 characters are allowed, so the text plus its zero terminator fits the 64-byte
        // field. For example, a name with no zero byte within its first 64 bytes is refused here.
        if (szGoodsName_len >= 64)
        {
             return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }

        ret = destBuf.writeCString(szGoodsName, szGoodsName_len);

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8(0);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        
        // The stored size counts the terminator but not the 4-byte prefix. For example, "Sword"
        // gives cstrlen 5, and 5 bytes plus the zero make a size of 6.
        int szGoodsName_size = destBuf.getUsedSize() - szGoodsName_pos;
        ret = destBuf.writeUInt32((uint)(szGoodsName_size), szGoodsName_begin_pos);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // The description uses the same reserve, write and backfill sequence, with a 255-character
        // limit for the 256-byte field.
        int szGoodsDesc_begin_pos = destBuf.getUsedSize();
        ret = destBuf.reserve(4);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        int szGoodsDesc_pos = destBuf.getUsedSize();

        int szGoodsDesc_len = TdrTypeUtil.cstrlen(szGoodsDesc);
        if (szGoodsDesc_len >= 256)
        {
             return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }

        ret = destBuf.writeCString(szGoodsDesc, szGoodsDesc_len);

        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        ret = destBuf.writeUInt8(0);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        
        int szGoodsDesc_size = destBuf.getUsedSize() - szGoodsDesc_pos;
        ret = destBuf.writeUInt32((uint)(szGoodsDesc_size), szGoodsDesc_begin_pos);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // The count goes on the wire ahead of the sub-items so unpack knows how many follow. A
        // count above 20 is then refused.
        ret = destBuf.writeUInt8(bSubItemNum);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        if (20 < bSubItemNum)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // This check matters after unpack has replaced the array with a shorter one. A count
        // larger than the array returns an error instead of indexing past its end.
        if (astSubItemList.Length < bSubItemNum)
        {
            return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }
        // Only the first bSubItemNum slots are written. Any slots after them are not serialized at
        // all in this layout.
        for (int i = 0; i < bSubItemNum; ++i)
        {
            ret = astSubItemList[i].pack(ref destBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        // The fixed-width trailer fields follow the sub-items in this order.
        ret = destBuf.writeUInt8(bStatus);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = destBuf.writeUInt8(bDiscount);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = destBuf.writeUInt16(wSingleBuyNum);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = destBuf.writeInt32(iSingleMaxBuyNum);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = destBuf.writeUInt32(dwBeginTime);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = destBuf.writeUInt32(dwEndTime);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = destBuf.writeUInt32(dwResID);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }
        
        return ret;
    }

    /// <summary>
    /// Unlike pack, usedSize is set whether or not unpack succeeds, so on failure it shows how far
    /// reading got.
    /// </summary>
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return ret;
    }

    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // Fields are read in the same order and widths that pack writes them.
        ret = srcBuf.readInt32(ref iItemID);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = srcBuf.readInt32(ref iItemNum);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = srcBuf.readInt8(ref chIsSoldOut);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = srcBuf.readInt8(ref chMoneyType);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = srcBuf.readInt32(ref iMoneyPrice);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = srcBuf.readUInt8(ref bIsVipGoods);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        // The 4-byte prefix gives the string size, including the terminator. It is checked against
        // the bytes left in the buffer before any allocation or copy.
        uint szGoodsName_size = 0;
        ret = srcBuf.readUInt32(ref szGoodsName_size);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        if ((int)(szGoodsName_size) > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        // The array is reallocated only when the incoming size is larger than the current array.
        // The new array is exactly that size, and 64 is the ceiling. For example, a size of 70
        // returns TDR_ERR_STR_LEN_TOO_BIG, and a size of 10 reuses a 64-byte array as it is.
        if ((int)(szGoodsName_size) > szGoodsName.GetLength(0))
        {
            if ((int)(szGoodsName_size) <= LENGTH_szGoodsName)
            {
                szGoodsName = new byte[(int)(szGoodsName_size)];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }
        // A size of 0 is refused because even an empty string has its zero terminator on the wire.
        if (1 > szGoodsName_size)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        ret = srcBuf.readCString(ref szGoodsName, (int)(szGoodsName_size));
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        // The final byte must be zero, and the first zero must be that final byte. For example,
        // size 6 with "Sword\0" passes (5+1=6), but "Sw\0rd\0" gives 2+1=3, which is not 6, so it
        // fails.
        if (szGoodsName[(int)(szGoodsName_size) - 1] != 0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        int szGoodsName_len = TdrTypeUtil.cstrlen(szGoodsName)+1;
        if (szGoodsName_size != szGoodsName_len)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        // The description is validated the same way, against the 256-byte limit.
        uint szGoodsDesc_size = 0;
        ret = srcBuf.readUInt32(ref szGoodsDesc_size);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        if ((int)(szGoodsDesc_size) > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }
        if ((int)(szGoodsDesc_size) > szGoodsDesc.GetLength(0))
        {
            if ((int)(szGoodsDesc_size) <= LENGTH_szGoodsDesc)
            {
                szGoodsDesc = new byte[(int)(szGoodsDesc_size)];
            }
            else
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }
        if (1 > szGoodsDesc_size)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }
        ret = srcBuf.readCString(ref szGoodsDesc, (int)(szGoodsDesc_size));
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        if (szGoodsDesc[(int)(szGoodsDesc_size) - 1] != 0)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }
        int szGoodsDesc_len = TdrTypeUtil.cstrlen(szGoodsDesc)+1;
        if (szGoodsDesc_size != szGoodsDesc_len)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        ret = srcBuf.readUInt8(ref bSubItemNum);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        // A count above the 20-slot maximum is rejected before any sub-item is read.
        if (20 < bSubItemNum)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // The array only grows, never shrinks. When it is too short, it becomes exactly
        // bSubItemNum fresh items, which can leave fewer than 20 slots for later calls.
        if (astSubItemList.Length < bSubItemNum)
        {
            astSubItemList = new GoodsItem[(int)bSubItemNum];
            for (int i = 0; i < bSubItemNum; ++i)
            {
                astSubItemList[i] = new GoodsItem();
            }
        }
        // Each sub-item reads its own bytes from the shared buffer in sequence, using the resolved
        // cutVer.
        for (int i = 0; i < bSubItemNum; ++i)
        {
            ret = astSubItemList[i].unpack(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        // The trailer is read in the same order pack writes it.
        ret = srcBuf.readUInt8(ref bStatus);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = srcBuf.readUInt8(ref bDiscount);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = srcBuf.readUInt16(ref wSingleBuyNum);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = srcBuf.readInt32(ref iSingleMaxBuyNum);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = srcBuf.readUInt32(ref dwBeginTime);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = srcBuf.readUInt32(ref dwEndTime);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        ret = srcBuf.readUInt32(ref dwResID);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }
        
        return ret;
    }
    
    /// <summary>
    /// Same parameter checks as unpack. usedSize is likewise set even when load fails.
    /// </summary>
    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        
        TdrError.ErrorType ret = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return ret;
    }
    
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // disableEndian is called on the buffer before the version check and before any read.
        // Every field below, including those read by GoodsItem.load, is read after that call.
        srcBuf.disableEndian();
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        
        ret = srcBuf.readInt32(ref iItemID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readInt32(ref iItemNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readInt8(ref chIsSoldOut);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readInt8(ref chMoneyType);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readInt32(ref iMoneyPrice);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt8(ref bIsVipGoods);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // The fixed layout has no length prefix. Exactly 64 bytes are read whatever the text
        // length, with no terminator check. An array that unpack left shorter is first restored to
        // full length.
        int szGoodsName_len=64;
        if (szGoodsName.GetLength(0) < szGoodsName_len)
        {
            szGoodsName = new byte[LENGTH_szGoodsName];
        }
        ret = srcBuf.readCString(ref szGoodsName, szGoodsName_len);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // Likewise, exactly 256 bytes are read for the description, into an array of at least that
        // length.
        int szGoodsDesc_len=256;
        if (szGoodsDesc.GetLength(0) < szGoodsDesc_len)
        {
            szGoodsDesc = new byte[LENGTH_szGoodsDesc];
        }
        ret = srcBuf.readCString(ref szGoodsDesc, szGoodsDesc_len);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        // bSubItemNum is stored but does not limit the loop below, because the fixed layout always
        // carries all 20 sub-item slots.
        ret = srcBuf.readUInt8(ref bSubItemNum);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }

        // All 20 slots are rebuilt if unpack had shrunk the array, since the loop below touches
        // every index up to 19.
        if (astSubItemList.Length < 20)
        {
            astSubItemList = new GoodsItem[20];
            for (int i = 0; i < 20; ++i)
            {
                astSubItemList[i] = new GoodsItem();
            }
        }
        for (int i = 0; i < 20; ++i)
        {
            ret = astSubItemList[i].load(ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }

        // The trailer fields come after the 20 sub-items.
        ret = srcBuf.readUInt8(ref bStatus);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt8(ref bDiscount);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt16(ref wSingleBuyNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readInt32(ref iSingleMaxBuyNum);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt32(ref dwBeginTime);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt32(ref dwEndTime);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }

        ret = srcBuf.readUInt32(ref dwResID);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
        {
            return ret;
        }
        
        return ret;
    }

    /// <summary>
    /// Output is built in a fresh TdrVisualBuf, and buffer receives the text even on error, so a
    /// failure returns the lines produced up to that point.
    /// </summary>
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();

        TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);

        buffer = destBuf.getVisualBuf();

        return ret;
    }
    
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        // Each field is printed as one labelled entry. Ints use decimal, while signed bytes and
        // flag bytes use two hex digits; for example, chMoneyType 10 prints as 0x0a.
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemID]", "{0:d}", iItemID);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
            return ret;
        }

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemNum]", "{0:d}", iItemNum);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
            return ret;
        }

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsSoldOut]", "0x{0:x2}", chIsSoldOut);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }  

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chMoneyType]", "0x{0:x2}", chMoneyType);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }  

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMoneyPrice]", "{0:d}", iMoneyPrice);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
            return ret;
        }

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsVipGoods]", "0x{0:x2}", bIsVipGoods);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }  

        // Strings are printed straight from their byte arrays.
        ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szGoodsName]", szGoodsName);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
            return ret;
        }

        ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szGoodsDesc]", szGoodsDesc);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
            return ret;
        }

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bSubItemNum]", "0x{0:x2}", bSubItemNum);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
            return ret;
        }

        // A count above 20 stops the output here, leaving the fields before it already printed.
        if (20 < bSubItemNum)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // Null slots are skipped. Each other slot prints an indexed header and then its own
        // fields.
        for (int i = 0; i < bSubItemNum; ++i)
        {
            if(astSubItemList[i]==null)
            {
                continue;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astSubItemList]", i, true);
            if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
            {
                 return ret;
            }  

            // A negative indent is passed through unchanged. Otherwise sub-item fields are nested
            // one level deeper than this record's.
            if (0 > indent)
            {
                ret = astSubItemList[i].visualize(ref destBuf, indent, separator);
            }
            else
            {
                ret = astSubItemList[i].visualize(ref destBuf, indent + 1, separator);
            }
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        }        

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bStatus]", "0x{0:x2}", bStatus);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }  

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bDiscount]", "0x{0:x2}", bDiscount);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }  

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wSingleBuyNum]", "{0:d}", wSingleBuyNum);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }  

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSingleMaxBuyNum]", "{0:d}", iSingleMaxBuyNum);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
            return ret;
        }

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwBeginTime]", "{0:d}", dwBeginTime);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }  

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwEndTime]", "{0:d}", dwEndTime);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }  

        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwResID]", "{0:d}", dwResID);
        if ((ret != TdrError.ErrorType.TDR_NO_ERROR))
        {
             return ret;
        }  
        
        return ret;
    }
    
    /// <summary>
    /// Applies the same buffer checks as the other byte[] overloads, then delegates.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        // Always reports that no size info is defined for this record, and leaves sizeInfo
        // unchanged.
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

    public int iItemID;
    public int iItemNum;
    public sbyte chIsSoldOut;
    public sbyte chMoneyType;
    public int iMoneyPrice;
    public byte bIsVipGoods;
    
    /// <summary>
    /// Zero-terminated text. pack writes up to the first zero byte, and after unpack an array may
    /// be shorter than its LENGTH constant.
    /// </summary>
    public byte[] szGoodsName;
    public byte[] szGoodsDesc;
    
    /// <summary>
    /// Selects how many leading entries of astSubItemList pack, unpack and visualize handle. load
    /// reads it but always processes all 20 slots.
    /// </summary>
    public byte bSubItemNum;
    public GoodsItem[] astSubItemList;
    
    public byte bStatus;
    public byte bDiscount;
    public ushort wSingleBuyNum;
    public int iSingleMaxBuyNum;
    public uint dwBeginTime;
    public uint dwEndTime;
    public uint dwResID;
}
}
