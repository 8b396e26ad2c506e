/*
 * Holds two lists of Pass records and several nested structures, and serializes them with
 * version-aware TDR packing. Each field appears only from the version named in its VERSION_
 * constant. pack writes a count byte followed by that many list entries, then the nested structs,
 * and passes the clamped cutVer down to every child. unpack reads the same layout, growing a list
 * only when the count needs it, and resets version-gated fields that an older layout lacks. load
 * reads a fixed layout in which all 160 entries of each list are present whatever the count says.
 * visualize prints the counted entries and every nested struct, one indent level deeper.
 */
namespace cs{
public class DBPass:tsf4g_csharp_interface,tsf4g_tdr_csharp.IPackable,tsf4g_tdr_csharp.IUnpackable
{
    /// <summary>
    /// Only the first bComPassNum entries of astComPassList are packed, unpacked and printed. pack,
    /// unpack and visualize reject a count above 160, although the byte itself can hold up to 255.
    /// </summary>
    public byte bComPassNum;
    public Pass[] astComPassList;
    /// <summary>
    /// Counts entries in astElitePassList under the same rules, including the same 160 limit.
    /// </summary>
    public byte bElitePassNum;
    public Pass[] astElitePassList;
    public PassCacheData stPassCacheData;
    /// <summary>
    /// Present in the layout only from version 29. Reading an older layout sets it to 0.
    /// </summary>
    public uint dwMaxComPassID;
    /// <summary>
    /// Present in the layout from version 36. stOneVsNData starts at 38 and stFortData at 44. When
    /// an older layout is read, each of these is reset through construct().
    /// </summary>
    public FriendHelpRecord stFriendHelpRecord;
    public OneVsNData stOneVsNData;
    public FortDataDB stFortData;

    /// <summary>
    /// Preallocates 160 Pass objects in each list and creates every nested struct. This lets pack,
    /// load and visualize call into them before any data has been read. The size of 160 matches the
    /// limit checked in pack, unpack and load.
    /// </summary>
    public DBPass()
    {
        astComPassList = new Pass[160];
        for (int i = 0; i < 160; i++)
        {
            astComPassList[i] = new Pass();
        }
        astElitePassList = new Pass[160];
        for (int i = 0; i < 160; i++)
        {
            astElitePassList[i] = new Pass();
        }
        stPassCacheData = new PassCacheData();
        stFriendHelpRecord = new FriendHelpRecord();
        stOneVsNData = new OneVsNData();
        stFortData = new FortDataDB();
    }

    public static readonly uint BASEVERSION = 1;
    /// <summary>
    /// CURRVERSION is the newest layout, and each VERSION_ constant is the first cutVer that
    /// includes its field. For example, at cutVer 37 dwMaxComPassID and stFriendHelpRecord are on
    /// the wire, while stOneVsNData and stFortData are not.
    /// </summary>
    public static readonly uint CURRVERSION = 67;
    public static readonly uint VERSION_dwMaxComPassID = 29;
    public static readonly uint VERSION_stFriendHelpRecord = 36;
    public static readonly uint VERSION_stOneVsNData = 38;
    public static readonly uint VERSION_stFortData = 44;
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }
    /// <summary>
    /// Validates the array and size, then packs through a TdrWriteBuf. buffer and usedSize change
    /// only on success.
    /// </summary>
    public  tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if( buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrWriteBuf destBuf  = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return iRet;
    }
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        // A cutVer of 0 or one above 67 becomes 67, so for example 100 packs as 67. The clamped
        // value is what every nested pack receives, so all children use the same layout version.
        if( 0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if( BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        // The count byte is written before it is checked. A count above 160 therefore fails with
        // that byte already in the destination buffer.
        iRet = destBuf.writeUInt8(bComPassNum);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if(160 < bComPassNum)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        // pack never grows a list. If the array has been replaced by one shorter than the count,
        // this returns an error instead of indexing past the end.
        if(astComPassList.Length < bComPassNum)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }
        // Only entries 0 to count-1 are written. Slots beyond the count are not part of the packed
        // data.
        for(int i = 0; i < bComPassNum; i++)
        {
            iRet = astComPassList[i].pack(ref destBuf, cutVer);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        iRet = destBuf.writeUInt8(bElitePassNum);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if(160 < bElitePassNum)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        if(astElitePassList.Length < bElitePassNum)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }
        for(int i = 0; i < bElitePassNum; i++)
        {
            iRet = astElitePassList[i].pack(ref destBuf, cutVer);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        // stPassCacheData has no version gate and is written for every cutVer from 1 to 67.
        iRet = stPassCacheData.pack(ref destBuf, cutVer);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // Gated fields are written in ascending version order, each only once cutVer has reached
        // its version. A reader must use the same cutVer to find the same byte positions.
        if(VERSION_dwMaxComPassID <= cutVer)
        {
            iRet = destBuf.writeUInt32(dwMaxComPassID);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        if(VERSION_stFriendHelpRecord <= cutVer)
        {
            iRet = stFriendHelpRecord.pack(ref destBuf, cutVer);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        if(VERSION_stOneVsNData <= cutVer)
        {
            iRet = stOneVsNData.pack(ref destBuf, cutVer);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        if(VERSION_stFortData <= cutVer)
        {
            iRet = stFortData.pack(ref destBuf, cutVer);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        return iRet;
    }
    /// <summary>
    /// usedSize is set from the reader after every call, including a failed one, so it shows how
    /// far reading got.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if( buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        if( 0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if( BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        iRet = srcBuf.readUInt8(ref bComPassNum);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // A count above 160 fails before any entry is read. bComPassNum keeps the rejected value.
        if(160 < bComPassNum)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        // The list grows only when the count exceeds its length, and then holds exactly count new
        // Pass objects. When the count is smaller, the existing array is kept, and entries past
        // the count keep their previous contents. With the constructor's array of 160, a valid
        // count never triggers the grow.
        if(astComPassList.Length < bComPassNum)
        {
            astComPassList = new Pass[bComPassNum];
            for(int i = 0; i < bComPassNum; i++)
            {
                astComPassList[i] = new Pass();
            }
        }
        for(int i = 0; i < bComPassNum; i++)
        {
            iRet = astComPassList[i].unpack(ref srcBuf, cutVer);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        iRet = srcBuf.readUInt8(ref bElitePassNum);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if(160 < bElitePassNum)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        // Same grow rule for the elite list. Entries past bElitePassNum are neither read nor
        // cleared.
        if(astElitePassList.Length < bElitePassNum)
        {
            astElitePassList = new Pass[bElitePassNum];
            for(int i = 0; i < bElitePassNum; i++)
            {
                astElitePassList[i] = new Pass();
            }
        }
        for(int i = 0; i < bElitePassNum; i++)
        {
            iRet = astElitePassList[i].unpack(ref srcBuf, cutVer);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        // Always read, because stPassCacheData has no version gate.
        iRet = stPassCacheData.unpack(ref srcBuf, cutVer);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // A field that an older layout lacks is reset instead of left stale: dwMaxComPassID
        // becomes 0 and the structs go through construct(). For example, with cutVer 40,
        // dwMaxComPassID, stFriendHelpRecord and stOneVsNData are read, while stFortData is
        // constructed.
        if(VERSION_dwMaxComPassID <= cutVer)
        {
            iRet = srcBuf.readUInt32(ref dwMaxComPassID);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            dwMaxComPassID = 0;
        }
        if(VERSION_stFriendHelpRecord <= cutVer)
        {
            iRet = stFriendHelpRecord.unpack(ref srcBuf, cutVer);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            iRet = stFriendHelpRecord.construct();
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        if(VERSION_stOneVsNData <= cutVer)
        {
            iRet = stOneVsNData.unpack(ref srcBuf, cutVer);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            iRet = stOneVsNData.construct();
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        if(VERSION_stFortData <= cutVer)
        {
            iRet = stFortData.unpack(ref srcBuf, cutVer);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            iRet = stFortData.construct();
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        return iRet;
    }
    /// <summary>
    /// Same wrapper flow as unpack, but it calls load on the reader, and usedSize is set even on
    /// failure.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if( buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        // Before any read, disableEndian is called on the reader. After that, load follows
        // unpack's version gating but lays out both lists at a fixed size.
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        if( 0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if( BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        // The count byte is stored but does not drive the loop below. For example, a count of 3
        // still consumes 160 Pass records, and this path does not check the count against 160.
        iRet = srcBuf.readUInt8(ref bComPassNum);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // If the array is shorter than 160, it is replaced with 160 new Pass objects, so every
        // slot can be loaded. A longer array is kept, and only its first 160 entries are loaded.
        if(astComPassList.Length < 160)
        {
            astComPassList = new Pass[160];
            for(int i = 0; i < 160; i++)
            {
                astComPassList[i] = new Pass();
            }
        }
        for(int i = 0; i < 160; i++)
        {
            iRet = astComPassList[i].load(ref srcBuf, cutVer);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        // As with the first list, this count byte is only stored. The loop always loads 160 elite
        // entries.
        iRet = srcBuf.readUInt8(ref bElitePassNum);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if(astElitePassList.Length < 160)
        {
            astElitePassList = new Pass[160];
            for(int i = 0; i < 160; i++)
            {
                astElitePassList[i] = new Pass();
            }
        }
        for(int i = 0; i < 160; i++)
        {
            iRet = astElitePassList[i].load(ref srcBuf, cutVer);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        iRet = stPassCacheData.load(ref srcBuf, cutVer);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // Version gating and resets here match unpack exactly. The field order is also the same:
        // cache data, dwMaxComPassID, friend-help record, the OneVsN data, then the fort data.
        if(VERSION_dwMaxComPassID <= cutVer)
        {
            iRet = srcBuf.readUInt32(ref dwMaxComPassID);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            dwMaxComPassID = 0;
        }
        if(VERSION_stFriendHelpRecord <= cutVer)
        {
            iRet = stFriendHelpRecord.load(ref srcBuf, cutVer);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            iRet = stFriendHelpRecord.construct();
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        if(VERSION_stOneVsNData <= cutVer)
        {
            iRet = stOneVsNData.load(ref srcBuf, cutVer);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            iRet = stOneVsNData.construct();
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        if(VERSION_stFortData <= cutVer)
        {
            iRet = stFortData.load(ref srcBuf, cutVer);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        else
        {
            iRet = stFortData.construct();
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        return iRet;
    }
    /// <summary>
    /// Builds a new TdrVisualBuf, prints into it and returns its text even if printing failed part
    /// way.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer,int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        // Each count is printed before it is checked against 160. A count above 160 therefore
        // fails with the count already in the output.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bComPassNum]", "0x{0:x2}", new object[]{bComPassNum});
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if(160 < bComPassNum)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        for(int i = 0; i < bComPassNum; i++)
        {
            // Null entries within the counted range are skipped, so they print neither a header
            // nor contents.
            if(astComPassList[i] == null)
            {
                continue;
            }
            // Prints an indexed header for entry i. The entry's own fields follow it at the deeper
            // indent.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astComPassList]", i, true);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // A negative indent is passed down unchanged, otherwise nesting adds one level. For
            // example, indent 2 prints entries at 3, and indent -1 stays -1.
            if(0 > indent)
            {
                iRet = astComPassList[i].visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = astComPassList[i].visualize(ref destBuf, indent + 1, separator);
            }
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bElitePassNum]", "0x{0:x2}", new object[]{bElitePassNum});
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if(160 < bElitePassNum)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        for(int i = 0; i < bElitePassNum; i++)
        {
            if(astElitePassList[i] == null)
            {
                continue;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astElitePassList]", i, true);
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if(0 > indent)
            {
                iRet = astElitePassList[i].visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = astElitePassList[i].visualize(ref destBuf, indent + 1, separator);
            }
            if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
        }
        // Each nested struct prints a name header at the current indent, then its contents at the
        // same nesting rule used for list entries.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPassCacheData]", true);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if(0 > indent)
        {
            iRet = stPassCacheData.visualize(ref destBuf, indent, separator);
        }
        else
        {
            iRet = stPassCacheData.visualize(ref destBuf, indent + 1, separator);
        }
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // Every field is printed regardless of version, including those that a given cutVer would
        // leave out of the packed data.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwMaxComPassID]", "{0:d}", new object[]{dwMaxComPassID});
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stFriendHelpRecord]", true);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if(0 > indent)
        {
            iRet = stFriendHelpRecord.visualize(ref destBuf, indent, separator);
        }
        else
        {
            iRet = stFriendHelpRecord.visualize(ref destBuf, indent + 1, separator);
        }
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stOneVsNData]", true);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if(0 > indent)
        {
            iRet = stOneVsNData.visualize(ref destBuf, indent, separator);
        }
        else
        {
            iRet = stOneVsNData.visualize(ref destBuf, indent + 1, separator);
        }
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        // stFortData is printed last, matching its last position in the packed layout.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stFortData]", true);
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        if(0 > indent)
        {
            iRet = stFortData.visualize(ref destBuf, indent, separator);
        }
        else
        {
            iRet = stFortData.visualize(ref destBuf, indent + 1, separator);
        }
        if(iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
        {
            return iRet;
        }
        return iRet;
    }
    /// <summary>
    /// After the array length check, this forwards to the reader overload.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if( 0==buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }
    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO on every call and never writes sizeInfo.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
