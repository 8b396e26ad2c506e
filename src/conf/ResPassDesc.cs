namespace conf
{
    using tsf4g_tdr_csharp;

    /// <summary>
    /// A stage record in a tsf4g TDR schema, with two binary layouts. load reads the fixed-width
    /// layout, where every string takes its full slot. pack and unpack use a compact layout, where
    /// every string carries a 4-byte length prefix. Both layouts keep the same field order, and
    /// that order is the wire contract. Reordering, inserting or retyping a field here breaks every
    /// existing data file and every peer that uses the same schema.
    /// </summary>
    public class ResPassDesc : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public int iID;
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
        public ResPassCond[] astPassCond;
        public int iChapterID;
        public byte[] szChapterName;
        public int iPassMapCfgID;
        public int iNextPassID;
        public int iTransforBirthX;
        public int iTransferBirthZ;
        public int iTransferDestX;
        public int iTransferDestZ;
        public sbyte chConsumeStamina;
        public sbyte chDailyEnterLimit;
        public sbyte chCanOneClickClear;
        public ushort wTimeLimit;
        public int iBaseScore;
        public int iBehaveScoreC;
        public byte[] szPassDesc;
        public int iEnemyFight;
        public byte[] szTerrain;
        public byte[] szMapName;
        public int iBGMRangeMin;
        public int iBGMRangeMax;
        public int iLootID;
        public sbyte chIfOpen;
        public int iSweepLootID;

        /// <summary>
        /// This resets numbers to 0 and resets each pass condition through its own construct. If a
        /// pass condition fails, the method returns early and the fields after it keep their old
        /// values. String contents are not cleared.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType none = TdrError.ErrorType.TDR_NO_ERROR;
            this.iID = 0;
            this.iLeastTankInScene = 0;
            this.iCreateTankOrderID = 0;
            this.iPlayMode = 0;
            this.iTiliCost = 0;
            for (int i = 0; i < 3; i++)
            {
                none = this.astPassCond[i].construct();
                if (none != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return none;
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
            return none;
        }

        /// <summary>
        /// This only checks the buffer. The overload below always returns HAVE_NOT_SET_SIZEINFO, so
        /// this record never reports a size prefix. Unlike load, a null buffer here throws instead
        /// of returning an error code.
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

        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        /// <summary>
        /// usedSize is set even when loading fails. It then reports how far the read got, not the
        /// size of a complete record.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer = 1)
        {
            if ((buffer == null) || ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType type = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return type;
        }

        /// <summary>
        /// This reads the fixed-width layout. disableEndian turns off byte-order conversion for
        /// this buffer before any field is read. Every string is read into a slot of exactly its
        /// schema width, 64 or 256 bytes, with no length prefix, and the byte is not checked for a
        /// terminator. The version rules are the same as in unpack.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer = 1)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType none = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            none = srcBuf.readInt32(ref this.iID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            // The array is replaced only when it is shorter than the slot. readCString copies num
            // bytes, so the target must hold at least that many.
            int num = 0x40;
            if (this.szName.GetLength(0) < num)
            {
                this.szName = new byte[LENGTH_szName];
            }
            none = srcBuf.readCString(ref this.szName, num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num2 = 0x40;
            if (this.szBgMapName.GetLength(0) < num2)
            {
                this.szBgMapName = new byte[LENGTH_szBgMapName];
            }
            none = srcBuf.readCString(ref this.szBgMapName, num2);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num3 = 0x40;
            if (this.szIconName.GetLength(0) < num3)
            {
                this.szIconName = new byte[LENGTH_szIconName];
            }
            none = srcBuf.readCString(ref this.szIconName, num3);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num4 = 0x40;
            if (this.szAudioName.GetLength(0) < num4)
            {
                this.szAudioName = new byte[LENGTH_szAudioName];
            }
            none = srcBuf.readCString(ref this.szAudioName, num4);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num5 = 0x40;
            if (this.szMapDataFileName.GetLength(0) < num5)
            {
                this.szMapDataFileName = new byte[LENGTH_szMapDataFileName];
            }
            none = srcBuf.readCString(ref this.szMapDataFileName, num5);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iLeastTankInScene);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iCreateTankOrderID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iPlayMode);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num6 = 0x40;
            if (this.szScriptName.GetLength(0) < num6)
            {
                this.szScriptName = new byte[LENGTH_szScriptName];
            }
            none = srcBuf.readCString(ref this.szScriptName, num6);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iTiliCost);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            for (int i = 0; i < 3; i++)
            {
                none = this.astPassCond[i].load(ref srcBuf, cutVer);
                if (none != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return none;
                }
            }
            none = srcBuf.readInt32(ref this.iChapterID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num8 = 0x40;
            if (this.szChapterName.GetLength(0) < num8)
            {
                this.szChapterName = new byte[LENGTH_szChapterName];
            }
            none = srcBuf.readCString(ref this.szChapterName, num8);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iPassMapCfgID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iNextPassID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iTransforBirthX);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iTransferBirthZ);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iTransferDestX);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iTransferDestZ);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt8(ref this.chConsumeStamina);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt8(ref this.chDailyEnterLimit);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt8(ref this.chCanOneClickClear);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readUInt16(ref this.wTimeLimit);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iBaseScore);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iBehaveScoreC);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num12 = 0x100;
            if (this.szPassDesc.GetLength(0) < num12)
            {
                this.szPassDesc = new byte[LENGTH_szPassDesc];
            }
            none = srcBuf.readCString(ref this.szPassDesc, num12);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iEnemyFight);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num13 = 0x100;
            if (this.szTerrain.GetLength(0) < num13)
            {
                this.szTerrain = new byte[LENGTH_szTerrain];
            }
            none = srcBuf.readCString(ref this.szTerrain, num13);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num14 = 0x100;
            if (this.szMapName.GetLength(0) < num14)
            {
                this.szMapName = new byte[LENGTH_szMapName];
            }
            none = srcBuf.readCString(ref this.szMapName, num14);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iBGMRangeMin);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iBGMRangeMax);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iLootID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt8(ref this.chIfOpen);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iSweepLootID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            return none;
        }

        /// <summary>
        /// On success, buffer is replaced with the write buffer's begin pointer and usedSize gets
        /// the byte count. On failure, both are left as the caller passed them. The buffer must be
        /// non-null and non-empty, and size must not exceed its length.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer = 1)
        {
            if ((buffer == null) || ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType type = this.pack(ref destBuf, cutVer);
            if (type == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return type;
        }

        /// <summary>
        /// This writes the compact layout. Each string is written as a 4-byte length, then its
        /// characters, then a 0 terminator. The length counts the terminator, so "abc" is written
        /// as 4, 'a', 'b', 'c', 0. Numbers are written in field order, with widths that must match
        /// unpack exactly.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer = 1)
        {
            TdrError.ErrorType none = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            none = destBuf.writeInt32(this.iID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            // The length slot is reserved before the string is written because its value is only
            // known afterwards. usedSize remembers where the slot starts, and num2 remembers where
            // the text starts.
            int usedSize = destBuf.getUsedSize();
            none = destBuf.reserve(4);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num2 = destBuf.getUsedSize();
            int num3 = TdrTypeUtil.cstrlen(this.szName);
            // cstrlen counts up to the first 0, so only that prefix of the array is sent. A length
            // of 64 or more is refused because the string plus its terminator must fit in the
            // 64-byte limit that unpack enforces.
            if (num3 >= 0x40)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            none = destBuf.writeCString(this.szName, num3);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeUInt8(0);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            // The back-patched length is the number of bytes written since the text started,
            // terminator included. It is written into the reserved slot at usedSize without moving
            // the write position.
            int num4 = destBuf.getUsedSize() - num2;
            none = destBuf.writeUInt32((uint)num4, usedSize);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            // The remaining string fields repeat the reserve, write, terminate and back-patch
            // sequence. Each one has its own pair of position variables, so they must not be
            // shared between fields.
            int num5 = destBuf.getUsedSize();
            none = destBuf.reserve(4);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num6 = destBuf.getUsedSize();
            int num7 = TdrTypeUtil.cstrlen(this.szBgMapName);
            if (num7 >= 0x40)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            none = destBuf.writeCString(this.szBgMapName, num7);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeUInt8(0);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num8 = destBuf.getUsedSize() - num6;
            none = destBuf.writeUInt32((uint)num8, num5);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num9 = destBuf.getUsedSize();
            none = destBuf.reserve(4);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num10 = destBuf.getUsedSize();
            int num11 = TdrTypeUtil.cstrlen(this.szIconName);
            if (num11 >= 0x40)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            none = destBuf.writeCString(this.szIconName, num11);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeUInt8(0);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num12 = destBuf.getUsedSize() - num10;
            none = destBuf.writeUInt32((uint)num12, num9);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num13 = destBuf.getUsedSize();
            none = destBuf.reserve(4);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num14 = destBuf.getUsedSize();
            int num15 = TdrTypeUtil.cstrlen(this.szAudioName);
            if (num15 >= 0x40)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            none = destBuf.writeCString(this.szAudioName, num15);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeUInt8(0);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num16 = destBuf.getUsedSize() - num14;
            none = destBuf.writeUInt32((uint)num16, num13);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num17 = destBuf.getUsedSize();
            none = destBuf.reserve(4);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num18 = destBuf.getUsedSize();
            int num19 = TdrTypeUtil.cstrlen(this.szMapDataFileName);
            if (num19 >= 0x40)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            none = destBuf.writeCString(this.szMapDataFileName, num19);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeUInt8(0);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num20 = destBuf.getUsedSize() - num18;
            none = destBuf.writeUInt32((uint)num20, num17);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iLeastTankInScene);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iCreateTankOrderID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iPlayMode);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num21 = destBuf.getUsedSize();
            none = destBuf.reserve(4);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num22 = destBuf.getUsedSize();
            int num23 = TdrTypeUtil.cstrlen(this.szScriptName);
            if (num23 >= 0x40)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            none = destBuf.writeCString(this.szScriptName, num23);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeUInt8(0);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num24 = destBuf.getUsedSize() - num22;
            none = destBuf.writeUInt32((uint)num24, num21);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iTiliCost);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            for (int i = 0; i < 3; i++)
            {
                none = this.astPassCond[i].pack(ref destBuf, cutVer);
                if (none != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return none;
                }
            }
            none = destBuf.writeInt32(this.iChapterID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num26 = destBuf.getUsedSize();
            none = destBuf.reserve(4);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num27 = destBuf.getUsedSize();
            int num28 = TdrTypeUtil.cstrlen(this.szChapterName);
            if (num28 >= 0x40)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            none = destBuf.writeCString(this.szChapterName, num28);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeUInt8(0);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num29 = destBuf.getUsedSize() - num27;
            none = destBuf.writeUInt32((uint)num29, num26);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iPassMapCfgID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iNextPassID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iTransforBirthX);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iTransferBirthZ);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iTransferDestX);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iTransferDestZ);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt8(this.chConsumeStamina);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt8(this.chDailyEnterLimit);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt8(this.chCanOneClickClear);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeUInt16(this.wTimeLimit);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iBaseScore);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iBehaveScoreC);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num30 = destBuf.getUsedSize();
            none = destBuf.reserve(4);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num31 = destBuf.getUsedSize();
            int num32 = TdrTypeUtil.cstrlen(this.szPassDesc);
            // The 256-byte fields use a limit of 0x100 here. Up to 255 characters are accepted,
            // and the terminator makes it 256.
            if (num32 >= 0x100)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            none = destBuf.writeCString(this.szPassDesc, num32);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeUInt8(0);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num33 = destBuf.getUsedSize() - num31;
            none = destBuf.writeUInt32((uint)num33, num30);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iEnemyFight);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num34 = destBuf.getUsedSize();
            none = destBuf.reserve(4);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num35 = destBuf.getUsedSize();
            int num36 = TdrTypeUtil.cstrlen(this.szTerrain);
            if (num36 >= 0x100)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            none = destBuf.writeCString(this.szTerrain, num36);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeUInt8(0);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num37 = destBuf.getUsedSize() - num35;
            none = destBuf.writeUInt32((uint)num37, num34);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num38 = destBuf.getUsedSize();
            none = destBuf.reserve(4);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num39 = destBuf.getUsedSize();
            int num40 = TdrTypeUtil.cstrlen(this.szMapName);
            if (num40 >= 0x100)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            none = destBuf.writeCString(this.szMapName, num40);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeUInt8(0);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            int num41 = destBuf.getUsedSize() - num39;
            none = destBuf.writeUInt32((uint)num41, num38);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iBGMRangeMin);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iBGMRangeMax);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iLootID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt8(this.chIfOpen);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = destBuf.writeInt32(this.iSweepLootID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            return none;
        }

        /// <summary>
        /// As with load, usedSize is set on failure too, and shows where decoding stopped.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer = 1)
        {
            if ((buffer == null) || ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType type = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return type;
        }

        /// <summary>
        /// This decodes the compact layout written by pack. A cutVer of 0, or one above
        /// CURRVERSION, is clamped to CURRVERSION, and one below BASEVERSION is refused. With both
        /// constants at 1, every accepted call decodes as version 1. Each step returns the first
        /// error at once, so fields before the failing one are already overwritten.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer = 1)
        {
            TdrError.ErrorType none = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            none = srcBuf.readInt32(ref this.iID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            uint num = 0;
            none = srcBuf.readUInt32(ref num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            // The length prefix is checked against the bytes still unread before anything is
            // allocated or copied. A corrupt prefix larger than the remaining input therefore
            // fails with SHORT_BUF_FOR_READ rather than reading past the end. The (int) cast turns
            // a prefix of 2^31 or more negative, which passes this test. The LENGTH_ cap below
            // still rejects it whenever the buffer has to grow.
            if ((int)num > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            // The buffer is reallocated only when the wire string is longer than the current
            // array. It is never allowed past LENGTH_szName (64). A shorter string reuses the
            // existing array, so bytes after its terminator can be left over from an earlier
            // record.
            if ((int)num > this.szName.GetLength(0))
            {
                if (num > LENGTH_szName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szName = new byte[num];
            }
            // A zero length is rejected because even an empty string is sent as its single
            // terminating 0 byte. On the wire the minimum is therefore 1.
            if (1 > num)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            none = srcBuf.readCString(ref this.szName, (int)num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            // The last byte counted by the prefix must be the terminator. A length of 5 must hold
            // four characters and then 0.
            if (this.szName[(int)(num - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            // This rejects an embedded 0 before the declared end. For example, a prefix of 6
            // holding "ab\0xy\0" gives cstrlen 2, so 3 ≠ 6 and the record is rejected. This keeps
            // the prefix and the C-string view in agreement.
            int num2 = TdrTypeUtil.cstrlen(this.szName) + 1;
            if (num != num2)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            // The next six string fields repeat the same pattern as szName: bounds check, capped
            // grow, minimum length of 1, terminator check and embedded-zero check. Only the field
            // name and its LENGTH_ cap differ.
            num = 0;
            none = srcBuf.readUInt32(ref num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if ((int)num > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            if ((int)num > this.szBgMapName.GetLength(0))
            {
                if (num > LENGTH_szBgMapName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szBgMapName = new byte[num];
            }
            if (1 > num)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            none = srcBuf.readCString(ref this.szBgMapName, (int)num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if (this.szBgMapName[(int)(num - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int num3 = TdrTypeUtil.cstrlen(this.szBgMapName) + 1;
            if (num != num3)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            num = 0;
            none = srcBuf.readUInt32(ref num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if ((int)num > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            if ((int)num > this.szIconName.GetLength(0))
            {
                if (num > LENGTH_szIconName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szIconName = new byte[num];
            }
            if (1 > num)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            none = srcBuf.readCString(ref this.szIconName, (int)num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if (this.szIconName[(int)(num - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int num4 = TdrTypeUtil.cstrlen(this.szIconName) + 1;
            if (num != num4)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            num = 0;
            none = srcBuf.readUInt32(ref num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if ((int)num > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            if ((int)num > this.szAudioName.GetLength(0))
            {
                if (num > LENGTH_szAudioName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szAudioName = new byte[num];
            }
            if (1 > num)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            none = srcBuf.readCString(ref this.szAudioName, (int)num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if (this.szAudioName[(int)(num - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int num5 = TdrTypeUtil.cstrlen(this.szAudioName) + 1;
            if (num != num5)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            num = 0;
            none = srcBuf.readUInt32(ref num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if ((int)num > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            if ((int)num > this.szMapDataFileName.GetLength(0))
            {
                if (num > LENGTH_szMapDataFileName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szMapDataFileName = new byte[num];
            }
            if (1 > num)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            none = srcBuf.readCString(ref this.szMapDataFileName, (int)num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if (this.szMapDataFileName[(int)(num - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int num6 = TdrTypeUtil.cstrlen(this.szMapDataFileName) + 1;
            if (num != num6)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            none = srcBuf.readInt32(ref this.iLeastTankInScene);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iCreateTankOrderID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iPlayMode);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            num = 0;
            none = srcBuf.readUInt32(ref num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if ((int)num > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            if ((int)num > this.szScriptName.GetLength(0))
            {
                if (num > LENGTH_szScriptName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szScriptName = new byte[num];
            }
            if (1 > num)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            none = srcBuf.readCString(ref this.szScriptName, (int)num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if (this.szScriptName[(int)(num - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int num7 = TdrTypeUtil.cstrlen(this.szScriptName) + 1;
            if (num != num7)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            none = srcBuf.readInt32(ref this.iTiliCost);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            // Each pass condition decodes its own sub-record in place and in order. The first
            // failure stops the decode, and earlier fields keep the values already decoded, so a
            // failed unpack can leave the object half-updated.
            for (int i = 0; i < 3; i++)
            {
                none = this.astPassCond[i].unpack(ref srcBuf, cutVer);
                if (none != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return none;
                }
            }
            none = srcBuf.readInt32(ref this.iChapterID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            num = 0;
            none = srcBuf.readUInt32(ref num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if ((int)num > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            if ((int)num > this.szChapterName.GetLength(0))
            {
                if (num > LENGTH_szChapterName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szChapterName = new byte[num];
            }
            if (1 > num)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            none = srcBuf.readCString(ref this.szChapterName, (int)num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if (this.szChapterName[(int)(num - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int num8 = TdrTypeUtil.cstrlen(this.szChapterName) + 1;
            if (num != num8)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            none = srcBuf.readInt32(ref this.iPassMapCfgID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iNextPassID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iTransforBirthX);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iTransferBirthZ);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iTransferDestX);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iTransferDestZ);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt8(ref this.chConsumeStamina);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt8(ref this.chDailyEnterLimit);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt8(ref this.chCanOneClickClear);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readUInt16(ref this.wTimeLimit);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iBaseScore);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iBehaveScoreC);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            num = 0;
            none = srcBuf.readUInt32(ref num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if ((int)num > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            // The description, terrain and map-name strings allow up to 256 bytes (LENGTH_ =
            // 0x100) instead of 64. The cap checked here must match the 0x100 limit used by pack.
            if ((int)num > this.szPassDesc.GetLength(0))
            {
                if (num > LENGTH_szPassDesc)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szPassDesc = new byte[num];
            }
            if (1 > num)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            none = srcBuf.readCString(ref this.szPassDesc, (int)num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if (this.szPassDesc[(int)(num - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int num9 = TdrTypeUtil.cstrlen(this.szPassDesc) + 1;
            if (num != num9)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            none = srcBuf.readInt32(ref this.iEnemyFight);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            num = 0;
            none = srcBuf.readUInt32(ref num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if ((int)num > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            if ((int)num > this.szTerrain.GetLength(0))
            {
                if (num > LENGTH_szTerrain)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szTerrain = new byte[num];
            }
            if (1 > num)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            none = srcBuf.readCString(ref this.szTerrain, (int)num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if (this.szTerrain[(int)(num - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int num10 = TdrTypeUtil.cstrlen(this.szTerrain) + 1;
            if (num != num10)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            num = 0;
            none = srcBuf.readUInt32(ref num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if ((int)num > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            if ((int)num > this.szMapName.GetLength(0))
            {
                if (num > LENGTH_szMapName)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
                this.szMapName = new byte[num];
            }
            if (1 > num)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            none = srcBuf.readCString(ref this.szMapName, (int)num);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            if (this.szMapName[(int)(num - 1)] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int num11 = TdrTypeUtil.cstrlen(this.szMapName) + 1;
            if (num != num11)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            none = srcBuf.readInt32(ref this.iBGMRangeMin);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iBGMRangeMax);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iLootID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt8(ref this.chIfOpen);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = srcBuf.readInt32(ref this.iSweepLootID);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            return none;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent = -1, char separator = '\n')
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType type = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return type;
        }

        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent = -1, char separator = '\n')
        {
            TdrError.ErrorType none = TdrError.ErrorType.TDR_NO_ERROR;
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", new object[] { this.iID });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printString(ref destBuf, indent, separator, "[szName]", this.szName);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printString(ref destBuf, indent, separator, "[szBgMapName]", this.szBgMapName);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printString(ref destBuf, indent, separator, "[szIconName]", this.szIconName);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printString(ref destBuf, indent, separator, "[szAudioName]", this.szAudioName);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printString(ref destBuf, indent, separator, "[szMapDataFileName]", this.szMapDataFileName);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLeastTankInScene]", "{0:d}", new object[] { this.iLeastTankInScene });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCreateTankOrderID]", "{0:d}", new object[] { this.iCreateTankOrderID });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPlayMode]", "{0:d}", new object[] { this.iPlayMode });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printString(ref destBuf, indent, separator, "[szScriptName]", this.szScriptName);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTiliCost]", "{0:d}", new object[] { this.iTiliCost });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            // Null pass conditions are skipped when printing, although the codec methods assume
            // all three exist. The index i is printed as the array label.
            for (int i = 0; i < 3; i++)
            {
                if (this.astPassCond[i] != null)
                {
                    none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPassCond]", i, true);
                    if (none != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return none;
                    }
                    // A negative indent means flat output, so it is passed on unchanged. Otherwise
                    // the nested record is indented one level deeper.
                    if (0 > indent)
                    {
                        none = this.astPassCond[i].visualize(ref destBuf, indent, separator);
                    }
                    else
                    {
                        none = this.astPassCond[i].visualize(ref destBuf, indent + 1, separator);
                    }
                    if (none != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return none;
                    }
                }
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iChapterID]", "{0:d}", new object[] { this.iChapterID });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printString(ref destBuf, indent, separator, "[szChapterName]", this.szChapterName);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPassMapCfgID]", "{0:d}", new object[] { this.iPassMapCfgID });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNextPassID]", "{0:d}", new object[] { this.iNextPassID });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTransforBirthX]", "{0:d}", new object[] { this.iTransforBirthX });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTransferBirthZ]", "{0:d}", new object[] { this.iTransferBirthZ });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTransferDestX]", "{0:d}", new object[] { this.iTransferDestX });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTransferDestZ]", "{0:d}", new object[] { this.iTransferDestZ });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            // The sbyte flags print as two hex digits. A negative value is formatted by its
            // two's-complement bits, so -1 prints as 0xff.
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chConsumeStamina]", "0x{0:x2}", new object[] { this.chConsumeStamina });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chDailyEnterLimit]", "0x{0:x2}", new object[] { this.chDailyEnterLimit });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chCanOneClickClear]", "0x{0:x2}", new object[] { this.chCanOneClickClear });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wTimeLimit]", "{0:d}", new object[] { this.wTimeLimit });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseScore]", "{0:d}", new object[] { this.iBaseScore });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBehaveScoreC]", "{0:d}", new object[] { this.iBehaveScoreC });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printString(ref destBuf, indent, separator, "[szPassDesc]", this.szPassDesc);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyFight]", "{0:d}", new object[] { this.iEnemyFight });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printString(ref destBuf, indent, separator, "[szTerrain]", this.szTerrain);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printString(ref destBuf, indent, separator, "[szMapName]", this.szMapName);
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBGMRangeMin]", "{0:d}", new object[] { this.iBGMRangeMin });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBGMRangeMax]", "{0:d}", new object[] { this.iBGMRangeMax });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLootID]", "{0:d}", new object[] { this.iLootID });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIfOpen]", "0x{0:x2}", new object[] { this.chIfOpen });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            none = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSweepLootID]", "{0:d}", new object[] { this.iSweepLootID });
            if (none != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return none;
            }
            return none;
        }

        /// <summary>
        /// The string buffers are sized to their schema maxima here, 64 or 256 bytes. The grow
        /// checks in load and unpack only replace a buffer that is too short. astPassCond always
        /// gets three live elements because every loop indexes 0..2 without a null check.
        /// </summary>
        public ResPassDesc()
        {
            this.szName = new byte[0x40];
            this.szBgMapName = new byte[0x40];
            this.szIconName = new byte[0x40];
            this.szAudioName = new byte[0x40];
            this.szMapDataFileName = new byte[0x40];
            this.szScriptName = new byte[0x40];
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
        /// BASEVERSION and CURRVERSION bound the accepted cutVer. With both at 1, only version 1 is
        /// produced or accepted.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// These caps limit how far unpack may grow a string buffer. They must match the
        /// constructor sizes and the 0x40 and 0x100 limits used in load and pack.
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
