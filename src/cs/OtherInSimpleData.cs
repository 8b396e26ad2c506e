/*
 * Holds a record of tank, score, driver, raider, nickname, picture-URL and membership fields, and
 * converts it to and from TDR binary buffers. pack and unpack use a versioned layout: fields go
 * out in declaration order, and each tagged field appears only when the cut version reaches its
 * VERSION_ constant. The raider list carries only bRaiderNum entries, and strings carry a 4-byte
 * length prefix. load reads a fixed-width layout instead, with all five raider slots and full 32-
 * and 256-byte string blocks. Each byte[] entry point wraps the array in a TDR buffer and
 * delegates to the buffer overload. Every step returns the first error it meets, so fields after
 * the failing one keep their old values.
 */
namespace cs{

/// <summary>
/// Instances are meant to be reused: construct, unpack and load overwrite fields in place, and they
/// reallocate arrays only when the existing ones are too short.
/// </summary>
public class OtherInSimpleData: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
    /// <summary>
    /// Preallocates the five raider slots and both string buffers at their maximum lengths, so
    /// unpack and load normally read into existing arrays. Scalars keep C# defaults, so nRank is 0
    /// after construction until construct sets it to 1.
    /// </summary>
    public OtherInSimpleData()
    {
        astRaiderList = new SimpleRaiderDB[5];
        for (int i = 0; i < 5; ++i )
        {
            astRaiderList[i] = new SimpleRaiderDB();
        }
        szNickName = new byte[32];
        szPicUrl = new byte[256];

    }
    public int iTankResID;
    public short nTankLevel;
    public int iWeekBestScore;
    public int iWeekScoreTime;
    public int iMonthBestLayer;
    public int iMonthLayerTime;
    public byte bGender;
    public uint dwSaveTime;
    public int iMasterDriverResID;
    public short nMasterDriverLevel;
    public sbyte chQuality;
    public sbyte chStar;
    public short nRank;
    public uint dwPassID;
    /// <summary>
    /// Number of leading astRaiderList entries that pack, unpack and visualize act on; each of them
    /// rejects a value above 5 with TDR_ERR_REFER_SURPASS_COUNT.
    /// </summary>
    public byte bRaiderNum;
    /// <summary>
    /// Fixed pool of raider records; pack writes only the first bRaiderNum of them, while load
    /// always reads all five.
    /// </summary>
    public SimpleRaiderDB[] astRaiderList;
    public int iRoleBP;
    /// <summary>
    /// Zero-terminated byte string; pack accepts at most 31 content bytes so the terminator still
    /// fits within LENGTH_szNickName.
    /// </summary>
    public byte[] szNickName;
    /// <summary>
    /// Zero-terminated byte string; pack accepts at most 255 content bytes so the terminator fits
    /// within LENGTH_szPicUrl.
    /// </summary>
    public byte[] szPicUrl;
    public byte bIsMember;
    public byte bIsSuperMember;

    /// <summary>
    /// Lowest cut version accepted; a cutVer below it fails with TDR_ERR_CUTVER_TOO_SMALL.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    /// <summary>
    /// Newest layout; a cutVer of 0 or one above this value is clamped to it, so passing 0 means
    /// the latest layout.
    /// </summary>
    public static readonly uint CURRVERSION = 77;
    /// <summary>
    /// Each VERSION_ value is the first cut version whose layout includes that field. Fields tagged
    /// 19 appear for cutVer 19 and above, and those tagged 77 appear only at 77. Untagged fields,
    /// iTankResID through nMasterDriverLevel, appear in every version.
    /// </summary>
    public static readonly uint VERSION_chQuality = 19;
    public static readonly uint VERSION_chStar = 19;
    public static readonly uint VERSION_nRank = 19;
    public static readonly uint VERSION_dwPassID = 19;
    public static readonly uint VERSION_bRaiderNum = 19;
    public static readonly uint VERSION_astRaiderList = 19;
    public static readonly uint VERSION_iRoleBP = 19;
    public static readonly uint VERSION_szNickName = 77;
    public static readonly uint VERSION_szPicUrl = 77;
    public static readonly uint VERSION_bIsMember = 77;
    public static readonly uint VERSION_bIsSuperMember = 77;
    /// <summary>
    /// Maximum buffer lengths with the terminator included; they bound the strings in pack and
    /// unpack and size the arrays in load.
    /// </summary>
    public static readonly uint LENGTH_szNickName = 32;
    public static readonly uint LENGTH_szPicUrl = 256;

    #region construct
    /// <summary>
    /// Restores defaults: every scalar becomes 0 except nRank, which becomes 1, and each of the
    /// five raiders is constructed. The nickname and picture-URL byte arrays are not cleared. If a
    /// raider's construct fails, the method returns at once, and iRoleBP and the membership flags
    /// keep their previous values.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        iTankResID = 0;
        nTankLevel = 0;
        iWeekBestScore = 0;
        iWeekScoreTime = 0;
        iMonthBestLayer = 0;
        iMonthLayerTime = 0;
        bGender = 0;
        dwSaveTime = 0;
        iMasterDriverResID = 0;
        nMasterDriverLevel = 0;
        chQuality = 0;
        chStar = 0;
        nRank = 1;
        dwPassID = 0;
        bRaiderNum = 0;
        for (int i = 0; i < 5; ++i)
        {
            iRet = astRaiderList[i].construct();
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        iRoleBP = 0;
        bIsMember = 0;
        bIsSuperMember = 0;
        return iRet;
    }
    #endregion
    #region pack
    /// <summary>
    /// Rejects a null or empty array, or a size larger than the array, then packs into the first
    /// size bytes. Only on success are buffer and usedSize updated; on failure both keep the
    /// caller's values.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ( null== buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR== iRet)
        {
            // The caller's reference is replaced with the write buffer's array, and usedSize
            // receives the number of bytes written.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return iRet;
        
    }


    /// <summary>
    /// Writes fields in declaration order with no markers, so the reader must use the same cutVer
    /// to stay aligned. At cutVer 18 only the ten untagged fields are written: 4+2+4+4+4+4+1+4+4+2
    /// = 33 bytes. At 19, quality, star, rank, pass ID, raider count, raider records and iRoleBP
    /// follow. Only at 77 do the two strings and the membership flags appear.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        // Normalises the version, so a cutVer of 100 packs exactly the same bytes as 77.
        if ( 0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        

        // The ten untagged fields are written unconditionally and always in this order.
        iRet = destBuf.writeInt32(iTankResID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = destBuf.writeInt16(nTankLevel);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = destBuf.writeInt32(iWeekBestScore);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = destBuf.writeInt32(iWeekScoreTime);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = destBuf.writeInt32(iMonthBestLayer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = destBuf.writeInt32(iMonthLayerTime);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = destBuf.writeUInt8(bGender);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = destBuf.writeUInt32(dwSaveTime);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = destBuf.writeInt32(iMasterDriverResID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = destBuf.writeInt16(nMasterDriverLevel);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        if (VERSION_chQuality <= cutVer)
        {
            iRet = destBuf.writeInt8(chQuality);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        if (VERSION_chStar <= cutVer)
        {
            iRet = destBuf.writeInt8(chStar);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        if (VERSION_nRank <= cutVer)
        {
            iRet = destBuf.writeInt16(nRank);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        if (VERSION_dwPassID <= cutVer)
        {
            iRet = destBuf.writeUInt32(dwPassID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }      
        if (VERSION_bRaiderNum <= cutVer)
        {
            iRet = destBuf.writeUInt8(bRaiderNum);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        // Both checks run before any raider record is written. With bRaiderNum 3, raiders 0, 1 and
        // 2 are packed and slots 3 and 4 are ignored.
        if (VERSION_astRaiderList <= cutVer)
        {
            if ( 5 < bRaiderNum)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Guards against a caller having replaced astRaiderList with an array shorter than
            // bRaiderNum.
            if ( astRaiderList.Length < bRaiderNum)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;


            for (int i = 0; i < bRaiderNum; ++i)
            {
                // Each raider is packed with the same cutVer, so its own version gating follows
                // this record's.
                iRet = astRaiderList[i].pack(ref destBuf, cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    return iRet;
            }
        }
        if (VERSION_iRoleBP <= cutVer)
        {
            iRet = destBuf.writeInt32(iRoleBP);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        // Strings use a back-patched length prefix: the offset is remembered, 4 bytes are
        // reserved, the bytes are written, and the measured length is stored in the reserved slot.
        // For the nickname "abc", cstrlen gives 3 and four bytes are written including the 0
        // terminator. _iRefLen is then 4, and 4 lands at _iPackLenPosition, so the prefix counts
        // the terminator.
        if (VERSION_szNickName <= cutVer)
        {
            int _iPackLenPosition = destBuf.getUsedSize();
            iRet = destBuf.reserve(4);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            int _iPackPosition = destBuf.getUsedSize();
            int _iStrValueSize = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szNickName);
            // A length equal to LENGTH_szNickName is rejected because the terminator would no
            // longer fit, so 31 is the longest nickname that packs.
            if (_iStrValueSize >= LENGTH_szNickName)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            iRet = destBuf.writeCString(szNickName, _iStrValueSize);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            // The terminator is written separately because writeCString is given only the content
            // length.
            iRet = destBuf.writeUInt8((byte)0);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            int _iRefLen = destBuf.getUsedSize() - _iPackPosition;
            // Uses the positional overload of writeUInt32 to fill the slot reserved above without
            // moving the write position.
            iRet = destBuf.writeUInt32((uint)_iRefLen, _iPackLenPosition);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        // Same back-patched layout as the nickname, bounded by 256, so the URL can hold up to 255
        // content bytes.
        if (VERSION_szPicUrl <= cutVer)
        {
            int _iPackLenPosition = destBuf.getUsedSize();
            iRet = destBuf.reserve(4);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            int _iPackPosition = destBuf.getUsedSize();
            int _iStrValueSize = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szPicUrl);
            if (_iStrValueSize >= LENGTH_szPicUrl)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            iRet = destBuf.writeCString(szPicUrl, _iStrValueSize);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = destBuf.writeUInt8((byte)0);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            int _iRefLen = destBuf.getUsedSize() - _iPackPosition;
            iRet = destBuf.writeUInt32((uint)_iRefLen, _iPackLenPosition);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        // Membership flags are one byte each and exist only in the version 77 layout.
        if (VERSION_bIsMember <= cutVer)
        {
            iRet = destBuf.writeUInt8(bIsMember);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        if (VERSION_bIsSuperMember <= cutVer)
        {
            iRet = destBuf.writeUInt8(bIsSuperMember);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        return iRet;
    }
    #endregion

    #region unpack
    /// <summary>
    /// Validates the array as pack does, then reads from its first size bytes. usedSize is set
    /// whether or not reading succeeded, so after an error it shows how far the read got.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref  buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }
    /// <summary>
    /// Reads the layout pack writes for the same cutVer, in the same order. Fields absent from that
    /// version get construct's defaults: nRank 1, everything else 0. The two strings are the
    /// exception; their arrays keep their previous contents.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        if ( 0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        

        // The untagged fields are read first and unconditionally, mirroring pack.
        iRet = srcBuf.readInt32(ref iTankResID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readInt16(ref nTankLevel);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readInt32(ref iWeekBestScore);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readInt32(ref iWeekScoreTime);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readInt32(ref iMonthBestLayer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readInt32(ref iMonthLayerTime);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readUInt8(ref bGender);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readUInt32(ref dwSaveTime);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readInt32(ref iMasterDriverResID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readInt16(ref nMasterDriverLevel);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        if (VERSION_chQuality <= cutVer)
        {
            iRet = srcBuf.readInt8(ref chQuality);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            chQuality = 0;
        }
        if (VERSION_chStar <= cutVer)
        {
            iRet = srcBuf.readInt8(ref chStar);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            chStar = 0;
        }
        if (VERSION_nRank <= cutVer)
        {
            iRet = srcBuf.readInt16(ref nRank);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            // nRank defaults to 1 rather than 0, matching construct.
            nRank = 1;
        }
        if (VERSION_dwPassID <= cutVer)
        {
            iRet = srcBuf.readUInt32(ref dwPassID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            dwPassID = 0;
        }      
        if (VERSION_bRaiderNum <= cutVer)
        {
            iRet = srcBuf.readUInt8(ref bRaiderNum);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            bRaiderNum = 0;
        }
        if (VERSION_astRaiderList <= cutVer)
        {
            // The count read from the stream is checked before any record is read. A count of 6
            // fails here, though bRaiderNum already holds 6.
            if ( 5 < bRaiderNum)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // The array grows only when it is shorter than the count, which happens only if it was
            // replaced; slots past bRaiderNum are left untouched.
            if ( astRaiderList.Length < bRaiderNum)
            {
                astRaiderList = new SimpleRaiderDB[bRaiderNum];
                for (int i = 0; i < bRaiderNum; ++i )
                {
                    astRaiderList[i] = new SimpleRaiderDB();
                }
            }
            for (int i = 0; i < bRaiderNum; ++i)
            {
                // Each record is read with the same cutVer it was packed with.
                iRet = astRaiderList[i].unpack(ref srcBuf, cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    return iRet;
            }
        }
        else
        {
            // When the version predates the list, bRaiderNum was just set to 0, so this check
            // passes and the loop constructs nothing.
            if ( 5 < bRaiderNum)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < bRaiderNum; ++i)
            {
                iRet = astRaiderList[i].construct();
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    return iRet;
            }
        }
        if (VERSION_iRoleBP <= cutVer)
        {
            iRet = srcBuf.readInt32(ref iRoleBP);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            iRoleBP = 0;
        }
        // Reads the 4-byte prefix pack wrote, which includes the terminator, and checks it against
        // the bytes left and the 32-byte limit. A prefix of 4 followed by 'a','b','c',0 passes
        // every check. A prefix of 4 followed by 'a','b',0,0 fails, because cstrlen+1 gives 3.
        if (VERSION_szNickName <= cutVer)
        {
            uint _iRefStrLen = 0;
            iRet = srcBuf.readUInt32(ref _iRefStrLen);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            if ((int)_iRefStrLen > srcBuf.getLeftSize())
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;

            // The array is replaced only when it is too short for the prefix; normally the 32-byte
            // array from the constructor is reused.
            if (_iRefStrLen > szNickName.GetLength(0))
            {
                if (_iRefStrLen <= LENGTH_szNickName)
                {
                    szNickName = new byte[_iRefStrLen];
                }
                else
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }
            // A zero prefix is rejected because even an empty string carries its terminator, and
            // the terminator check below indexes _iRefStrLen - 1.
            if (1 > _iRefStrLen)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;

            iRet = srcBuf.readCString(ref szNickName, (int)_iRefStrLen);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            // The last byte must be zero and the first zero must sit at the prefix's end, so a
            // string with an embedded zero or no terminator fails with TDR_ERR_STR_LEN_CONFLICT.
            if (szNickName[_iRefStrLen - 1] != 0)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;

            int len = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szNickName) + 1;
            if (_iRefStrLen != len)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
        }
        else
        {
        }
        // Same prefix, bounds and terminator checks as the nickname, with a limit of 256.
        if (VERSION_szPicUrl <= cutVer)
        {
            uint _iRefStrLen = 0;
            iRet = srcBuf.readUInt32(ref _iRefStrLen);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            if ((int)_iRefStrLen > srcBuf.getLeftSize())
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;

            if (_iRefStrLen > szPicUrl.GetLength(0))
            {
                if (_iRefStrLen <= LENGTH_szPicUrl)
                {
                    szPicUrl = new byte[_iRefStrLen];
                }
                else
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }
            if (1 > _iRefStrLen)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;

            iRet = srcBuf.readCString(ref szPicUrl, (int)_iRefStrLen);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            if (szPicUrl[_iRefStrLen - 1] != 0)
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;

            int len = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szPicUrl) + 1;
            if (_iRefStrLen != len)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
        }
        else
        {
        }
        // In layouts older than 77, both flags read as 0.
        if (VERSION_bIsMember <= cutVer)
        {
            iRet = srcBuf.readUInt8(ref bIsMember);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            bIsMember = 0;
        }
        if (VERSION_bIsSuperMember <= cutVer)
        {
            iRet = srcBuf.readUInt8(ref bIsSuperMember);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            bIsSuperMember = 0;
        }
        return iRet;
    }
    #endregion
    #region load
    /// <summary>
    /// Same validation and usedSize reporting as the array form of unpack, but reads the
    /// fixed-width layout handled by the buffer overload of load.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref  buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return iRet;
    }
    /// <summary>
    /// Reads the scalars in the same order as unpack, with the same version gating and defaults for
    /// absent fields. The raider list and both strings are read as fixed-size blocks rather than
    /// counted or length-prefixed data.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        // Called before any read, so every value in this layout is read with the buffer's endian
        // handling disabled.
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        if ( 0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        

        // The untagged fields come first, as in pack and unpack.
        iRet = srcBuf.readInt32(ref iTankResID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readInt16(ref nTankLevel);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readInt32(ref iWeekBestScore);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readInt32(ref iWeekScoreTime);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readInt32(ref iMonthBestLayer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readInt32(ref iMonthLayerTime);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readUInt8(ref bGender);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readUInt32(ref dwSaveTime);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readInt32(ref iMasterDriverResID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        iRet = srcBuf.readInt16(ref nMasterDriverLevel);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            return iRet;
        if (VERSION_chQuality <= cutVer)
        {
            iRet = srcBuf.readInt8(ref chQuality);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            chQuality = 0;
        }
        if (VERSION_chStar <= cutVer)
        {
            iRet = srcBuf.readInt8(ref chStar);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            chStar = 0;
        }
        if (VERSION_nRank <= cutVer)
        {
            iRet = srcBuf.readInt16(ref nRank);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            nRank = 1;
        }
        if (VERSION_dwPassID <= cutVer)
        {
            iRet = srcBuf.readUInt32(ref dwPassID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            dwPassID = 0;
        }      
        if (VERSION_bRaiderNum <= cutVer)
        {
            iRet = srcBuf.readUInt8(ref bRaiderNum);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            bRaiderNum = 0;
        }
        // Unlike unpack, bRaiderNum does not limit this read: all five slots are loaded, so the
        // block has a fixed size. If the array is shorter than five, it is rebuilt with five fresh
        // entries.
        if (VERSION_astRaiderList <= cutVer)
        {
            if ( astRaiderList.Length < 5)
            {
                astRaiderList = new SimpleRaiderDB[5];
                for (int i = 0; i < 5; ++i )
                {
                    astRaiderList[i] = new SimpleRaiderDB();
                }
            }
            for (int i = 0; i < 5; ++i)
            {
                // Each slot is read with its own load and the same cutVer.
                iRet = astRaiderList[i].load(ref srcBuf, cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    return iRet;
            }
        }
        else
        {
            // Without the list in this version, all five slots are reset, not just the first
            // bRaiderNum.
            for (int i = 0; i < 5; ++i)
            {
                iRet = astRaiderList[i].construct();
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    return iRet;
            }
        }
        if (VERSION_iRoleBP <= cutVer)
        {
            iRet = srcBuf.readInt32(ref iRoleBP);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            iRoleBP = 0;
        }
        if (VERSION_szNickName <= cutVer)
        {
            // The whole 32-byte block is read as stored; there is no length prefix and no
            // terminator or length check here.
            int _iStrLen = 32;
            if (szNickName.GetLength(0) < _iStrLen)
            {
                 // Reallocated at full length when shorter, so readCString has room for all 32
                 // bytes.
                 szNickName = new byte[LENGTH_szNickName];
            }
            iRet = srcBuf.readCString(ref szNickName, _iStrLen);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
        }
        if (VERSION_szPicUrl <= cutVer)
        {
            // Same fixed-block handling for the picture URL, 256 bytes.
            int _iStrLen = 256;
            if (szPicUrl.GetLength(0) < _iStrLen)
            {
                 szPicUrl = new byte[LENGTH_szPicUrl];
            }
            iRet = srcBuf.readCString(ref szPicUrl, _iStrLen);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
        }
        if (VERSION_bIsMember <= cutVer)
        {
            iRet = srcBuf.readUInt8(ref bIsMember);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            bIsMember = 0;
        }
        if (VERSION_bIsSuperMember <= cutVer)
        {
            iRet = srcBuf.readUInt8(ref bIsSuperMember);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
        }
        else
        {
            bIsSuperMember = 0;
        }
        return iRet;
    }
    #endregion
    #region visualize
    /// <summary>
    /// Renders into a fresh TdrVisualBuf and returns its text even when an error stopped the
    /// rendering partway.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();
        return iRet;
    }
    /// <summary>
    /// Prints every field in declaration order, ignoring version tags, each under its bracketed
    /// name. Byte and sbyte fields use two-digit hex, so bGender 1 prints as 0x01 and chQuality -1
    /// as 0xff. Other numbers print in decimal, and the strings go through printString.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTankResID]", "{0:d}", iTankResID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTankLevel]", "{0:d}", nTankLevel);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeekBestScore]", "{0:d}", iWeekBestScore);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeekScoreTime]", "{0:d}", iWeekScoreTime);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMonthBestLayer]", "{0:d}", iMonthBestLayer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMonthLayerTime]", "{0:d}", iMonthLayerTime);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bGender]", "0x{0:x2}", bGender);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwSaveTime]", "{0:d}", dwSaveTime);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMasterDriverResID]", "{0:d}", iMasterDriverResID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nMasterDriverLevel]", "{0:d}", nMasterDriverLevel);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chQuality]", "0x{0:x2}", chQuality);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chStar]", "0x{0:x2}", chStar);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRank]", "{0:d}", nRank);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwPassID]", "{0:d}", dwPassID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        
        
            
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bRaiderNum]", "0x{0:x2}", bRaiderNum);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            // Checked only after bRaiderNum has been printed; a count above 5 stops rendering
            // there with TDR_ERR_REFER_SURPASS_COUNT.
            if ( 5 < bRaiderNum)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < bRaiderNum; ++i)
            {
            // Null slots are skipped without printing their header line.
            if ( astRaiderList[i] == null)
                continue;
            // Prints the array name with index i as a header before the nested record.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astRaiderList]", i, true);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // A negative indent is passed down unchanged; otherwise the nested record is indented
            // one level deeper than this one.
            if (0 > indent)
            {
                iRet = astRaiderList[i].visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = astRaiderList[i].visualize(ref destBuf, indent + 1, separator);
            }
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            }
        
        
            
            // Printing continues with the fields after the raider list, so those lines follow
            // every nested record.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRoleBP]", "{0:d}", iRoleBP);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szNickName]", szNickName);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szPicUrl]", szPicUrl);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsMember]", "0x{0:x2}", bIsMember);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bIsSuperMember]", "0x{0:x2}", bIsSuperMember);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        return iRet;
    }
    #endregion
    #region sizeinfo
    /// <summary>
    /// Rejects an empty array or a size beyond its length, then wraps the first size bytes in a
    /// read buffer and defers to the buffer overload.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }
    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input without reading srcBuf or writing
    /// sizeInfo, so this type reports no size information.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
    #endregion
}

}
