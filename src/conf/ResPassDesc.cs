/*
 * Holds one record of numeric and zero-terminated text fields and moves it between three
 * encodings. load reads a layout where each text field is a fixed block of 64 or 256 bytes. pack
 * writes, and unpack reads, a layout where each text field carries a 4-byte length before its
 * bytes. visualize prints a labelled text dump. Each byte[] overload checks the array, wraps it in
 * a Tdr read or write buffer and hands off to the overload that walks the fields. Every walker
 * visits the fields in the same order and returns at the first non-success code, so a failed call
 * can leave the record or output half done.
 */
namespace conf
{
    using tsf4g_tdr_csharp;

    /// <summary>
    /// The order of the field declarations below is the order load, pack, unpack and visualize walk
    /// them, so the three binary paths agree only while that order is kept in each method.
    /// construct, load, pack and unpack call into every astPassCond entry without a null check.
    /// Because of that, the array must keep three non-null entries.
    /// </summary>
    public class ResPassDesc : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public int iID;
        /// <summary>
        /// Like the other byte[] fields, this holds text ending at a zero byte, not a .NET string.
        /// pack measures it with cstrlen and rejects 64 or more text bytes. unpack may swap in a
        /// new array exactly as long as the incoming stored length.
        /// </summary>
        public byte[] szName;
        public byte[] szBgMapName;
        public byte[] szIconName;
        public byte[] szAudioName;
        public byte[] szMapDataFileName;
        public int iLeastTankInScene;
        public int iCreateTankOrderID;
        public int iPlayMode;
        public byte[] szScriptName;
        public int iTiliCost;
        /// <summary>
        /// Fixed at three entries by the constructor. Every loop in this class runs i from 0 to 2,
        /// so a shorter array assigned from outside would make those loops index past its end.
        /// </summary>
        public ResPassCond[] astPassCond;
        public int iChapterID;
        public byte[] szChapterName;
        public int iPassMapCfgID;
        public int iNextPassID;
        public int iTransforBirthX;
        public int iTransferBirthZ;
        public int iTransferDestX;
        public int iTransferDestZ;
        /// <summary>
        /// This field and the next two are single signed bytes on every path: readInt8 and
        /// writeInt8 on the wire, and two hex digits in visualize.
        /// </summary>
        public sbyte chConsumeStamina;
        public sbyte chDailyEnterLimit;
        public sbyte chCanOneClickClear;
        /// <summary>
        /// The only 16-bit field. It goes through readUInt16 and writeUInt16 and prints in decimal,
        /// so its range is 0 to 65535.
        /// </summary>
        public ushort wTimeLimit;
        public int iBaseScore;
        public int iBehaveScoreC;
        /// <summary>
        /// One of three text fields with a 256-byte bound, along with szTerrain and szMapName. The
        /// other seven text fields use 64.
        /// </summary>
        public byte[] szPassDesc;
        public int iEnemyFight;
        public byte[] szTerrain;
        public byte[] szMapName;
        public int iBGMRangeMin;
        public int iBGMRangeMax;
        public int iLootID;
        /// <summary>
        /// Single signed byte, handled like chConsumeStamina. It sits between iLootID and
        /// iSweepLootID in every walk.
        /// </summary>
        public sbyte chIfOpen;
        public int iSweepLootID;

        /// <summary>
        /// Zeroes every numeric field and calls construct on each of the three conditions. If a
        /// condition fails, that code is returned at once, so iChapterID and every field after it
        /// keep their old values. The byte[] text fields are never touched here, so text from an
        /// earlier load or unpack survives a reset.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            // ret changes only through the condition calls, so the value returned at the end is
            // the success code left by the third condition.
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            this.iID = 0;
            this.iLeastTankInScene = 0;
            this.iCreateTankOrderID = 0;
            this.iPlayMode = 0;
            this.iTiliCost = 0;
            // Conditions are reset in index order. A failure at index 1 leaves index 2 and the
            // later numeric fields unreset.
            for (int i = 0; i < 3; i++)
            {
                ret = this.astPassCond[i].construct();
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            this.iChapterID = 0;
            this.iPassMapCfgID = 0;
            this.iNextPassID = 0;
            this.iTransforBirthX = 0;
            this.iTransferBirthZ = 0;
            this.iTransferDestX = 0;
            this.iTransferDestZ = 0;
            this.chConsumeStamina = 0;
            this.chDailyEnterLimit = 0;
            this.chCanOneClickClear = 0;
            this.wTimeLimit = 0;
            this.iBaseScore = 0;
            this.iBehaveScoreC = 0;
            this.iEnemyFight = 0;
            this.iBGMRangeMin = 0;
            this.iBGMRangeMax = 0;
            this.iLootID = 0;
            this.chIfOpen = 0;
            this.iSweepLootID = 0;
            return ret;
        }

        /// <summary>
        /// Rejects an empty array, or a size larger than the array. Otherwise it wraps the array
        /// and asks the overload below, which for this record always answers
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO. sizeInfo is written on neither path, so a caller must not
        /// read a size from it after this call.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or changing sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        /// <summary>
        /// Checks that the array is non-null and non-empty and that size does not pass its end,
        /// then reads through a TdrReadBuf over it. A size equal to the array length is accepted.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer = 1)
        {
            if ((buffer == null) || ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
            // Copied whether or not the read succeeded. After an error it reports how many bytes
            // the walk consumed before it stopped, not the size of a full record.
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        /// <summary>
        /// Reads the fixed-slot layout: integers in field order, and each text field as a block of
        /// 64 or 256 bytes with no length in front. It calls disableEndian on srcBuf before
        /// reading, which unpack does not do. Any failed read returns that code straight away.
        /// Fields read so far keep their new values and the rest keep old ones.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer = 1)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            // cutVer 0 means the current version, and anything above CURRVERSION is cut down to
            // it. For example, a cutVer of 7 becomes 1, and 0 also becomes 1.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            // BASEVERSION and CURRVERSION are both 1, so after the clamp above cutVer is 1 and
            // this branch returns only if those constants are changed.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // iID is the first four bytes of the record in this layout, just as in the layout pack
            // writes.
            ret = srcBuf.readInt32(ref this.iID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The array is replaced only when it is shorter than the slot. readCString copies
            // len_szName bytes, so the target must hold at least that many.
            int len_szName = 0x40;
            if (this.szName.GetLength(0) < len_szName)
            {
                this.szName = new byte[LENGTH_szName];
            }
            ret = srcBuf.readCString(ref this.szName, len_szName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Same slot handling as szName. The replacement size LENGTH_szBgMapName equals the
            // 64-byte slot, so a grown array always holds the read.
            int len_szBgMapName = 0x40;
            if (this.szBgMapName.GetLength(0) < len_szBgMapName)
            {
                this.szBgMapName = new byte[LENGTH_szBgMapName];
            }
            ret = srcBuf.readCString(ref this.szBgMapName, len_szBgMapName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The icon, audio and map-data slots that follow are also 64 bytes. Each one grows its
            // array only when the array is shorter than that.
            int len_szIconName = 0x40;
            if (this.szIconName.GetLength(0) < len_szIconName)
            {
                this.szIconName = new byte[LENGTH_szIconName];
            }
            ret = srcBuf.readCString(ref this.szIconName, len_szIconName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int len_szAudioName = 0x40;
            if (this.szAudioName.GetLength(0) < len_szAudioName)
            {
                this.szAudioName = new byte[LENGTH_szAudioName];
            }
            ret = srcBuf.readCString(ref this.szAudioName, len_szAudioName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int len_szMapDataFileName = 0x40;
            if (this.szMapDataFileName.GetLength(0) < len_szMapDataFileName)
            {
                this.szMapDataFileName = new byte[LENGTH_szMapDataFileName];
            }
            ret = srcBuf.readCString(ref this.szMapDataFileName, len_szMapDataFileName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Three 32-bit integers come right after the five leading text slots.
            ret = srcBuf.readInt32(ref this.iLeastTankInScene);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iCreateTankOrderID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iPlayMode);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The script name has a 64-byte slot, placed between iPlayMode and iTiliCost.
            int len_szScriptName = 0x40;
            if (this.szScriptName.GetLength(0) < len_szScriptName)
            {
                this.szScriptName = new byte[LENGTH_szScriptName];
            }
            ret = srcBuf.readCString(ref this.szScriptName, len_szScriptName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iTiliCost);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Each condition reads its own part of the same buffer, straight after iTiliCost, and
            // gets the clamped cutVer. The first failing condition ends the load, with later
            // conditions and fields unread.
            for (int i = 0; i < 3; i++)
            {
                ret = this.astPassCond[i].load(ref srcBuf, cutVer);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            // iChapterID and the chapter name follow the three conditions.
            ret = srcBuf.readInt32(ref this.iChapterID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // 64-byte slot. LENGTH_szChapterName is also 64.
            int len_szChapterName = 0x40;
            if (this.szChapterName.GetLength(0) < len_szChapterName)
            {
                this.szChapterName = new byte[LENGTH_szChapterName];
            }
            ret = srcBuf.readCString(ref this.szChapterName, len_szChapterName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The next six 32-bit integers come straight in a row with no text between them.
            ret = srcBuf.readInt32(ref this.iPassMapCfgID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iNextPassID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iTransforBirthX);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iTransferBirthZ);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iTransferDestX);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iTransferDestZ);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Three single bytes follow, then one 2-byte value.
            ret = srcBuf.readInt8(ref this.chConsumeStamina);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref this.chDailyEnterLimit);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref this.chCanOneClickClear);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readUInt16(ref this.wTimeLimit);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Two 32-bit integers come before the first 256-byte text slot.
            ret = srcBuf.readInt32(ref this.iBaseScore);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iBehaveScoreC);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // From here the text slots are 256 bytes wide instead of 64. LENGTH_szPassDesc is also
            // 256, so a grown array matches the slot.
            int len_szPassDesc = 0x100;
            if (this.szPassDesc.GetLength(0) < len_szPassDesc)
            {
                this.szPassDesc = new byte[LENGTH_szPassDesc];
            }
            ret = srcBuf.readCString(ref this.szPassDesc, len_szPassDesc);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iEnemyFight);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // 256-byte slot. It grows to LENGTH_szTerrain, which is also 256.
            int len_szTerrain = 0x100;
            if (this.szTerrain.GetLength(0) < len_szTerrain)
            {
                this.szTerrain = new byte[LENGTH_szTerrain];
            }
            ret = srcBuf.readCString(ref this.szTerrain, len_szTerrain);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The last text slot, also 256 bytes. It is followed only by numbers.
            int len_szMapName = 0x100;
            if (this.szMapName.GetLength(0) < len_szMapName)
            {
                this.szMapName = new byte[LENGTH_szMapName];
            }
            ret = srcBuf.readCString(ref this.szMapName, len_szMapName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Three 32-bit integers, one byte and a last 32-bit integer close the record.
            ret = srcBuf.readInt32(ref this.iBGMRangeMin);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iBGMRangeMax);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iLootID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref this.chIfOpen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iSweepLootID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Reached only when every read succeeded, so ret is the success code here.
            return ret;
        }

        /// <summary>
        /// Checks the array as load does, then packs through a TdrWriteBuf. Only on success are
        /// buffer and usedSize written back. On failure both ref arguments keep whatever the caller
        /// passed.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer = 1)
        {
            if ((buffer == null) || ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
            if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // buffer is reassigned to the array the write buffer reports as its start. Callers
                // should use the reference they get back rather than rely on their original
                // variable.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }

        /// <summary>
        /// Writes the length-prefixed layout that unpack reads: integers at their natural widths,
        /// and each text field as a 4-byte length, the text bytes and a zero byte. It never calls
        /// disableEndian. Any failed write returns at once, so the output can stop partway through
        /// the record.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer = 1)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            // Same clamp as in load: 0 or anything above CURRVERSION becomes CURRVERSION,
            // currently 1.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // iID goes first, matching the first read in unpack.
            ret = destBuf.writeInt32(this.iID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The length slot is reserved before the string is written because its value is only
            // known afterwards. pos_header_szName remembers where the slot starts, and
            // begin_pos_szName remembers where the text starts.
            int pos_header_szName = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int begin_pos_szName = destBuf.getUsedSize();
            // The limit excludes 64 itself. A 63-byte name passes and later stores a length of 64,
            // which equals LENGTH_szName. A 64-byte name fails here with TDR_ERR_STR_LEN_TOO_BIG,
            // after the 4-byte slot above has already been reserved.
            int len_szName = TdrTypeUtil.cstrlen(this.szName);
            if (len_szName >= 0x40)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            // Only the bytes counted by cstrlen are written. The terminator comes from the
            // separate writeUInt8(0) next, so the stored field always ends in one zero, whatever
            // else the array holds after the text.
            ret = destBuf.writeCString(this.szName, len_szName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeUInt8(0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The back-patched length is the number of bytes written since the text started,
            // terminator included. It is written into the reserved slot at pos_header_szName without
            // moving the write position.
            int byteCounter_szName = destBuf.getUsedSize() - begin_pos_szName;
            // For szName "abc", 3 text bytes and 1 zero follow the slot, so 4 is patched in. The
            // field then takes 8 bytes in all, 4 for the length and 4 for the text.
            ret = destBuf.writeUInt32((uint)byteCounter_szName, pos_header_szName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Every remaining text field repeats the same steps: reserve the slot, measure, check
            // the limit, write the text and the zero, then patch the length. Only the field and
            // its limit change.
            int pos_header_szBgMapName = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int begin_pos_szBgMapName = destBuf.getUsedSize();
            int len_szBgMapName = TdrTypeUtil.cstrlen(this.szBgMapName);
            if (len_szBgMapName >= 0x40)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            ret = destBuf.writeCString(this.szBgMapName, len_szBgMapName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeUInt8(0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int byteCounter_szBgMapName = destBuf.getUsedSize() - begin_pos_szBgMapName;
            ret = destBuf.writeUInt32((uint)byteCounter_szBgMapName, pos_header_szBgMapName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int pos_header_szIconName = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int begin_pos_szIconName = destBuf.getUsedSize();
            // The icon name has the same 64-byte limit: 63 text bytes at most, with a stored
            // length of at most 64.
            int len_szIconName = TdrTypeUtil.cstrlen(this.szIconName);
            if (len_szIconName >= 0x40)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            ret = destBuf.writeCString(this.szIconName, len_szIconName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeUInt8(0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int byteCounter_szIconName = destBuf.getUsedSize() - begin_pos_szIconName;
            ret = destBuf.writeUInt32((uint)byteCounter_szIconName, pos_header_szIconName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int pos_header_szAudioName = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int begin_pos_szAudioName = destBuf.getUsedSize();
            // The audio name has a 64-byte limit. The stored length counts the zero, so an empty
            // name stores 1.
            int len_szAudioName = TdrTypeUtil.cstrlen(this.szAudioName);
            if (len_szAudioName >= 0x40)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            ret = destBuf.writeCString(this.szAudioName, len_szAudioName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeUInt8(0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int byteCounter_szAudioName = destBuf.getUsedSize() - begin_pos_szAudioName;
            ret = destBuf.writeUInt32((uint)byteCounter_szAudioName, pos_header_szAudioName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int pos_header_szMapDataFileName = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int begin_pos_szMapDataFileName = destBuf.getUsedSize();
            // The map-data name has a 64-byte limit, the last of the five leading text fields.
            int len_szMapDataFileName = TdrTypeUtil.cstrlen(this.szMapDataFileName);
            if (len_szMapDataFileName >= 0x40)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            ret = destBuf.writeCString(this.szMapDataFileName, len_szMapDataFileName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeUInt8(0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int byteCounter_szMapDataFileName = destBuf.getUsedSize() - begin_pos_szMapDataFileName;
            ret = destBuf.writeUInt32((uint)byteCounter_szMapDataFileName, pos_header_szMapDataFileName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Three 32-bit integers follow, in the same order load and unpack read them.
            ret = destBuf.writeInt32(this.iLeastTankInScene);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(this.iCreateTankOrderID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(this.iPlayMode);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int pos_header_szScriptName = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int begin_pos_szScriptName = destBuf.getUsedSize();
            // The script name has a 64-byte limit and is written between iPlayMode and iTiliCost.
            int len_szScriptName = TdrTypeUtil.cstrlen(this.szScriptName);
            if (len_szScriptName >= 0x40)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            ret = destBuf.writeCString(this.szScriptName, len_szScriptName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeUInt8(0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int byteCounter_szScriptName = destBuf.getUsedSize() - begin_pos_szScriptName;
            ret = destBuf.writeUInt32((uint)byteCounter_szScriptName, pos_header_szScriptName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(this.iTiliCost);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Each condition writes its own bytes, with the same cutVer, between iTiliCost and
            // iChapterID. unpack reads them back at that same point.
            for (int i = 0; i < 3; i++)
            {
                ret = this.astPassCond[i].pack(ref destBuf, cutVer);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            ret = destBuf.writeInt32(this.iChapterID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int pos_header_szChapterName = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int begin_pos_szChapterName = destBuf.getUsedSize();
            // The chapter name has a 64-byte limit, so at most 63 text bytes.
            int len_szChapterName = TdrTypeUtil.cstrlen(this.szChapterName);
            if (len_szChapterName >= 0x40)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            ret = destBuf.writeCString(this.szChapterName, len_szChapterName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeUInt8(0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int byteCounter_szChapterName = destBuf.getUsedSize() - begin_pos_szChapterName;
            ret = destBuf.writeUInt32((uint)byteCounter_szChapterName, pos_header_szChapterName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(this.iPassMapCfgID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(this.iNextPassID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(this.iTransforBirthX);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(this.iTransferBirthZ);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(this.iTransferDestX);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(this.iTransferDestZ);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Three single signed bytes are written here, then the 2-byte wTimeLimit.
            ret = destBuf.writeInt8(this.chConsumeStamina);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt8(this.chDailyEnterLimit);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt8(this.chCanOneClickClear);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // 2 bytes, read back with readUInt16 in unpack.
            ret = destBuf.writeUInt16(this.wTimeLimit);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(this.iBaseScore);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(this.iBehaveScoreC);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int pos_header_szPassDesc = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int begin_pos_szPassDesc = destBuf.getUsedSize();
            // The limit rises to 256 for this field: up to 255 text bytes and a stored length of
            // at most 256. That equals LENGTH_szPassDesc, so unpack accepts any length this method
            // can produce.
            int len_szPassDesc = TdrTypeUtil.cstrlen(this.szPassDesc);
            if (len_szPassDesc >= 0x100)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            ret = destBuf.writeCString(this.szPassDesc, len_szPassDesc);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeUInt8(0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int byteCounter_szPassDesc = destBuf.getUsedSize() - begin_pos_szPassDesc;
            ret = destBuf.writeUInt32((uint)byteCounter_szPassDesc, pos_header_szPassDesc);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(this.iEnemyFight);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int pos_header_szTerrain = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int begin_pos_szTerrain = destBuf.getUsedSize();
            // Same 256-byte limit as szPassDesc, matching LENGTH_szTerrain.
            int len_szTerrain = TdrTypeUtil.cstrlen(this.szTerrain);
            if (len_szTerrain >= 0x100)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            ret = destBuf.writeCString(this.szTerrain, len_szTerrain);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeUInt8(0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int byteCounter_szTerrain = destBuf.getUsedSize() - begin_pos_szTerrain;
            ret = destBuf.writeUInt32((uint)byteCounter_szTerrain, pos_header_szTerrain);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int pos_header_szMapName = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int begin_pos_szMapName = destBuf.getUsedSize();
            // The last text field, also limited to 256 bytes, matching LENGTH_szMapName.
            int len_szMapName = TdrTypeUtil.cstrlen(this.szMapName);
            if (len_szMapName >= 0x100)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            ret = destBuf.writeCString(this.szMapName, len_szMapName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeUInt8(0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            int byteCounter_szMapName = destBuf.getUsedSize() - begin_pos_szMapName;
            ret = destBuf.writeUInt32((uint)byteCounter_szMapName, pos_header_szMapName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(this.iBGMRangeMin);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(this.iBGMRangeMax);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(this.iLootID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt8(this.chIfOpen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The final field. Reaching the return below means every write succeeded.
            ret = destBuf.writeInt32(this.iSweepLootID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// Same checks and wrapping as the byte[] load overload. usedSize is again set from the
        /// read buffer even when unpacking fails.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer = 1)
        {
            if ((buffer == null) || ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }

        /// <summary>
        /// Reads the layout pack writes. Each text field is checked in turn: its 4-byte length must
        /// fit in what remains of srcBuf, and it must fit the current array or LENGTH_. It must be
        /// at least 1, it must end in a zero, and that zero must be the first zero in the field.
        /// Unlike load, it does not call disableEndian on srcBuf.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer = 1)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = srcBuf.readInt32(ref this.iID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // strLen is reset before each length read, so a failed read returns before an old
            // length could be used.
            uint strLen = 0;
            ret = srcBuf.readUInt32(ref strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // A length larger than the bytes left fails before any allocation. A short or cut-off
            // buffer therefore stops here with TDR_ERR_SHORT_BUF_FOR_READ.
            if ((int)strLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            // The array grows only when the stored length is larger than its current size, and
            // then to exactly strLen bytes, not to LENGTH_szName. With the constructor's 64-byte
            // array, any length up to 64 reuses it, and 65 fails as too big.
            if ((int)strLen > this.szName.GetLength(0))
            {
                if (strLen > LENGTH_szName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szName = new byte[strLen];
            }
            // A stored length of 0 passes the checks above but leaves no room for a terminator, so
            // it fails here before any text is read.
            if (1 > strLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            ret = srcBuf.readCString(ref this.szName, (int)strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The last byte read must be the zero pack appends. For a stored length of 4, that is
            // index 3.
            if (this.szName[(int)(strLen - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            // The first zero must also be the last byte. "abc" plus a zero gives cstrlen 3 + 1 = 4
            // against a stored 4, which passes. "ab" plus two zeros gives 2 + 1 = 3 against a
            // stored 4, which fails with TDR_ERR_STR_LEN_CONFLICT.
            int len_szName = TdrTypeUtil.cstrlen(this.szName) + 1;
            if (strLen != len_szName)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            // Each later text field repeats these checks with its own array and its own LENGTH_
            // bound.
            strLen = 0;
            ret = srcBuf.readUInt32(ref strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if ((int)strLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            if ((int)strLen > this.szBgMapName.GetLength(0))
            {
                if (strLen > LENGTH_szBgMapName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szBgMapName = new byte[strLen];
            }
            if (1 > strLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            ret = srcBuf.readCString(ref this.szBgMapName, (int)strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if (this.szBgMapName[(int)(strLen - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int len_szBgMapName = TdrTypeUtil.cstrlen(this.szBgMapName) + 1;
            if (strLen != len_szBgMapName)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            strLen = 0;
            ret = srcBuf.readUInt32(ref strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if ((int)strLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            if ((int)strLen > this.szIconName.GetLength(0))
            {
                if (strLen > LENGTH_szIconName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szIconName = new byte[strLen];
            }
            if (1 > strLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            ret = srcBuf.readCString(ref this.szIconName, (int)strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if (this.szIconName[(int)(strLen - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int len_szIconName = TdrTypeUtil.cstrlen(this.szIconName) + 1;
            if (strLen != len_szIconName)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            strLen = 0;
            ret = srcBuf.readUInt32(ref strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if ((int)strLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            if ((int)strLen > this.szAudioName.GetLength(0))
            {
                if (strLen > LENGTH_szAudioName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szAudioName = new byte[strLen];
            }
            if (1 > strLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            ret = srcBuf.readCString(ref this.szAudioName, (int)strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if (this.szAudioName[(int)(strLen - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int len_szAudioName = TdrTypeUtil.cstrlen(this.szAudioName) + 1;
            if (strLen != len_szAudioName)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            strLen = 0;
            ret = srcBuf.readUInt32(ref strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if ((int)strLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            if ((int)strLen > this.szMapDataFileName.GetLength(0))
            {
                if (strLen > LENGTH_szMapDataFileName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szMapDataFileName = new byte[strLen];
            }
            if (1 > strLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            ret = srcBuf.readCString(ref this.szMapDataFileName, (int)strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if (this.szMapDataFileName[(int)(strLen - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int len_szMapDataFileName = TdrTypeUtil.cstrlen(this.szMapDataFileName) + 1;
            if (strLen != len_szMapDataFileName)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            // Three 32-bit integers, in the same order pack wrote them.
            ret = srcBuf.readInt32(ref this.iLeastTankInScene);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iCreateTankOrderID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iPlayMode);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            strLen = 0;
            ret = srcBuf.readUInt32(ref strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if ((int)strLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            // The script name checks against LENGTH_szScriptName, 64.
            if ((int)strLen > this.szScriptName.GetLength(0))
            {
                if (strLen > LENGTH_szScriptName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szScriptName = new byte[strLen];
            }
            if (1 > strLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            ret = srcBuf.readCString(ref this.szScriptName, (int)strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if (this.szScriptName[(int)(strLen - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int len_szScriptName = TdrTypeUtil.cstrlen(this.szScriptName) + 1;
            if (strLen != len_szScriptName)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            ret = srcBuf.readInt32(ref this.iTiliCost);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Each condition unpacks its own bytes with the clamped cutVer. The first failure
            // stops the walk, leaving later conditions and fields as they were.
            for (int i = 0; i < 3; i++)
            {
                ret = this.astPassCond[i].unpack(ref srcBuf, cutVer);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            ret = srcBuf.readInt32(ref this.iChapterID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            strLen = 0;
            ret = srcBuf.readUInt32(ref strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if ((int)strLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            // The chapter name is bounded by LENGTH_szChapterName, 64.
            if ((int)strLen > this.szChapterName.GetLength(0))
            {
                if (strLen > LENGTH_szChapterName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szChapterName = new byte[strLen];
            }
            if (1 > strLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            ret = srcBuf.readCString(ref this.szChapterName, (int)strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if (this.szChapterName[(int)(strLen - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int len_szChapterName = TdrTypeUtil.cstrlen(this.szChapterName) + 1;
            if (strLen != len_szChapterName)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            ret = srcBuf.readInt32(ref this.iPassMapCfgID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iNextPassID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iTransforBirthX);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iTransferBirthZ);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iTransferDestX);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iTransferDestZ);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Three single bytes, then a 2-byte unsigned value.
            ret = srcBuf.readInt8(ref this.chConsumeStamina);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref this.chDailyEnterLimit);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref this.chCanOneClickClear);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readUInt16(ref this.wTimeLimit);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iBaseScore);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iBehaveScoreC);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            strLen = 0;
            ret = srcBuf.readUInt32(ref strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if ((int)strLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            // Here the bound is LENGTH_szPassDesc, 256, so a stored length up to 256 (255 text
            // bytes plus the zero) is accepted.
            if ((int)strLen > this.szPassDesc.GetLength(0))
            {
                if (strLen > LENGTH_szPassDesc)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szPassDesc = new byte[strLen];
            }
            if (1 > strLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            ret = srcBuf.readCString(ref this.szPassDesc, (int)strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if (this.szPassDesc[(int)(strLen - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int len_szPassDesc = TdrTypeUtil.cstrlen(this.szPassDesc) + 1;
            if (strLen != len_szPassDesc)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            ret = srcBuf.readInt32(ref this.iEnemyFight);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            strLen = 0;
            ret = srcBuf.readUInt32(ref strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if ((int)strLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            // The terrain text is bounded by LENGTH_szTerrain, 256.
            if ((int)strLen > this.szTerrain.GetLength(0))
            {
                if (strLen > LENGTH_szTerrain)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szTerrain = new byte[strLen];
            }
            if (1 > strLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            ret = srcBuf.readCString(ref this.szTerrain, (int)strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if (this.szTerrain[(int)(strLen - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int len_szTerrain = TdrTypeUtil.cstrlen(this.szTerrain) + 1;
            if (strLen != len_szTerrain)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            strLen = 0;
            ret = srcBuf.readUInt32(ref strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if ((int)strLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            // The map name, the last text field, is bounded by LENGTH_szMapName, 256.
            if ((int)strLen > this.szMapName.GetLength(0))
            {
                if (strLen > LENGTH_szMapName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szMapName = new byte[strLen];
            }
            if (1 > strLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            ret = srcBuf.readCString(ref this.szMapName, (int)strLen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            if (this.szMapName[(int)(strLen - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int len_szMapName = TdrTypeUtil.cstrlen(this.szMapName) + 1;
            if (strLen != len_szMapName)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            ret = srcBuf.readInt32(ref this.iBGMRangeMin);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iBGMRangeMax);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt32(ref this.iLootID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref this.chIfOpen);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The final field. After it, ret is success.
            ret = srcBuf.readInt32(ref this.iSweepLootID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// Builds the text in a fresh TdrVisualBuf and copies it into buffer even when a print
        /// fails. On error, the caller gets the entries printed up to that point.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent = -1, char separator = '\n')
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }

        /// <summary>
        /// Prints one labelled entry per field in declaration order. 32-bit integers and wTimeLimit
        /// use decimal, and the single-byte fields use 0x plus two hex digits. Text fields are
        /// passed as raw byte arrays to printString. indent and separator go unchanged to every
        /// top-level print. Only the nested conditions get a deeper indent.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent = -1, char separator = '\n')
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", new object[] { this.iID });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szName]", this.szName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szBgMapName]", this.szBgMapName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szIconName]", this.szIconName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szAudioName]", this.szAudioName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szMapDataFileName]", this.szMapDataFileName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLeastTankInScene]", "{0:d}", new object[] { this.iLeastTankInScene });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCreateTankOrderID]", "{0:d}", new object[] { this.iCreateTankOrderID });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPlayMode]", "{0:d}", new object[] { this.iPlayMode });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szScriptName]", this.szScriptName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTiliCost]", "{0:d}", new object[] { this.iTiliCost });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Unlike the binary walkers, this loop skips a null condition instead of calling into
            // it. Each present entry gets a header carrying its index i before its own fields.
            for (int i = 0; i < 3; i++)
            {
                if (this.astPassCond[i] != null)
                {
                    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPassCond]", i, true);
                    if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return ret;
                    }
                    // A negative indent is passed on as it is, so -1 stays -1 at every depth.
                    // Otherwise the conditions print one level deeper, so an indent of 2 becomes
                    // 3.
                    if (0 > indent)
                    {
                        ret = this.astPassCond[i].visualize(ref destBuf, indent, separator);
                    }
                    else
                    {
                        ret = this.astPassCond[i].visualize(ref destBuf, indent + 1, separator);
                    }
                    if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return ret;
                    }
                }
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iChapterID]", "{0:d}", new object[] { this.iChapterID });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szChapterName]", this.szChapterName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPassMapCfgID]", "{0:d}", new object[] { this.iPassMapCfgID });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNextPassID]", "{0:d}", new object[] { this.iNextPassID });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTransforBirthX]", "{0:d}", new object[] { this.iTransforBirthX });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTransferBirthZ]", "{0:d}", new object[] { this.iTransferBirthZ });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTransferDestX]", "{0:d}", new object[] { this.iTransferDestX });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTransferDestZ]", "{0:d}", new object[] { this.iTransferDestZ });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // For a value of 5 this prints 0x05. A value of -1 prints 0xff, because hex formatting
            // of an sbyte uses its one-byte pattern.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chConsumeStamina]", "0x{0:x2}", new object[] { this.chConsumeStamina });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chDailyEnterLimit]", "0x{0:x2}", new object[] { this.chDailyEnterLimit });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chCanOneClickClear]", "0x{0:x2}", new object[] { this.chCanOneClickClear });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // The ushort prints in decimal, like the 32-bit fields, not in hex like the single
            // bytes.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wTimeLimit]", "{0:d}", new object[] { this.wTimeLimit });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseScore]", "{0:d}", new object[] { this.iBaseScore });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBehaveScoreC]", "{0:d}", new object[] { this.iBehaveScoreC });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szPassDesc]", this.szPassDesc);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyFight]", "{0:d}", new object[] { this.iEnemyFight });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szTerrain]", this.szTerrain);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szMapName]", this.szMapName);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBGMRangeMin]", "{0:d}", new object[] { this.iBGMRangeMin });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBGMRangeMax]", "{0:d}", new object[] { this.iBGMRangeMax });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLootID]", "{0:d}", new object[] { this.iLootID });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Printed in hex like the other single-byte fields.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIfOpen]", "0x{0:x2}", new object[] { this.chIfOpen });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSweepLootID]", "{0:d}", new object[] { this.iSweepLootID });
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// Allocates every text array at its LENGTH_ size and three new conditions, all of which
        /// the other methods need to be present. Numeric fields start at zero from the runtime
        /// defaults. The literals here must stay equal to the LENGTH_ constants, load's slot sizes
        /// and pack's limits, or the paths stop agreeing on sizes.
        /// </summary>
        public ResPassDesc()
        {
            this.szName = new byte[0x40];
            this.szBgMapName = new byte[0x40];
            this.szIconName = new byte[0x40];
            this.szAudioName = new byte[0x40];
            this.szMapDataFileName = new byte[0x40];
            this.szScriptName = new byte[0x40];
            // Three slots, matching the fixed loop bound of 3 used everywhere in this class.
            this.astPassCond = new ResPassCond[3];
            for (int i = 0; i < 3; i++)
            {
                this.astPassCond[i] = new ResPassCond();
            }
            this.szChapterName = new byte[0x40];
            this.szPassDesc = new byte[0x100];
            this.szTerrain = new byte[0x100];
            this.szMapName = new byte[0x100];
        }

        /// <summary>
        /// cutVer arguments are clamped into the range from BASEVERSION to CURRVERSION. With both
        /// at 1, every accepted call runs at version 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Upper bounds on the text arrays, terminator included. unpack refuses a stored length
        /// above them, and load grows a short array to exactly this size.
        /// </summary>
        public static readonly uint LENGTH_szAudioName = 0x40;
        public static readonly uint LENGTH_szBgMapName = 0x40;
        public static readonly uint LENGTH_szChapterName = 0x40;
        public static readonly uint LENGTH_szIconName = 0x40;
        public static readonly uint LENGTH_szMapDataFileName = 0x40;
        public static readonly uint LENGTH_szMapName = 0x100;
        public static readonly uint LENGTH_szName = 0x40;
        public static readonly uint LENGTH_szPassDesc = 0x100;
        public static readonly uint LENGTH_szScriptName = 0x40;
        public static readonly uint LENGTH_szTerrain = 0x100;
    }
}
