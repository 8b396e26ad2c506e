/*
 * Defines a composite message whose byte layout is a fixed series of scalars and nested
 * structures, followed by three fields that appear only from given versions. pack, unpack and load
 * each walk the members in the same order, pass the clamped cutVer into every nested type and stop
 * at the first error code. The version constants decide which trailing fields are on the wire:
 * unpack and load give skipped ones a default, either zero or the nested type's construct.
 * visualize prints every member whatever the version, nesting child structures one indent deeper.
 * Any change to member order or version gates must be made identically in pack, unpack and load,
 * or stored and sent bytes will no longer line up.
 */
namespace cs
{
    public class CSLoginS : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Every nested member is allocated here because pack, unpack, load and visualize call
        /// methods on them without null checks; setting one of these fields to null makes those
        /// calls throw a NullReferenceException.
        /// </summary>
        public CSLoginS()
        {
            stRoleData = new RoleData();
            stTankRoleList = new TankRoleListDataDB();
            stBag = new Bag();
            stTask = new CSTask();
            stPass = new DBPass();
            stDriver = new DBDriverList();
            stSvrFuncSwitch = new CSSvrFuncSwitchData();
            stGameScore = new GameScoreData();
        }

        /// <summary>
        /// First value on the wire, written and read as an unsigned 16-bit integer.
        /// </summary>
        public ushort wEno;
        public RoleData stRoleData;
        public TankRoleListDataDB stTankRoleList;
        public Bag stBag;
        public CSTask stTask;
        public DBPass stPass;
        public DBDriverList stDriver;
        /// <summary>
        /// Written and read as an unsigned 64-bit integer, directly after stDriver.
        /// </summary>
        public ulong ullLoginFlag;
        public int iPayFlag;
        public int iVipLevel;
        public int iMonthCardExpire;
        public int iPartition;
        public CSSvrFuncSwitchData stSvrFuncSwitch;
        public GameScoreData stGameScore;
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// CURRVERSION is the newest layout this type writes. Any cutVer of 0 or above 75 is
        /// treated as 75, which includes all three version-gated fields.
        /// </summary>
        public static readonly uint CURRVERSION = 75;
        /// <summary>
        /// Each VERSION_ constant is the lowest cutVer at which that field is present on the wire.
        /// For example, cutVer 40 includes iPartition but not stSvrFuncSwitch (64) or stGameScore
        /// (67).
        /// </summary>
        public static readonly uint VERSION_iPartition = 32;
        public static readonly uint VERSION_stSvrFuncSwitch = 64;
        public static readonly uint VERSION_stGameScore = 67;

        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Checks that the array is non-null, non-empty and no smaller than size, then wraps it.
        /// buffer and usedSize are updated only when the whole message packs without error.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }

        /// <summary>
        /// Writes members in fixed order and returns at the first failure. On failure, earlier
        /// members may already be in destBuf, so its contents are then incomplete.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // This normalisation must happen before anything is written, because the same clamped
            // cutVer is passed to every nested pack and decides the optional fields below.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeUInt16(this.wEno);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Each nested structure packs itself into the shared destBuf using the same cutVer, so
            // its own version gates are driven by this message's version.
            iRet = this.stRoleData.pack(ref destBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stTankRoleList.pack(ref destBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stBag.pack(ref destBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stTask.pack(ref destBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stPass.pack(ref destBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stDriver.pack(ref destBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt64(this.ullLoginFlag);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeInt32(this.iPayFlag);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeInt32(this.iVipLevel);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = destBuf.writeInt32(this.iMonthCardExpire);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // From cutVer 32 upward, iPartition is appended as a 32-bit signed integer. Below
            // that, nothing is written for it.
            if (VERSION_iPartition <= cutVer)
            {
                iRet = destBuf.writeInt32(this.iPartition);

                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            // Appended only when cutVer is at least 64. At cutVer 64 to 66, this is the last field
            // written.
            if (VERSION_stSvrFuncSwitch <= cutVer)
            {
                iRet = this.stSvrFuncSwitch.pack(ref destBuf, cutVer);

                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            // Appended only when cutVer is at least 67. The checks run in ascending version order,
            // matching the order the fields are read back.
            if (VERSION_stGameScore <= cutVer)
            {
                iRet = this.stGameScore.pack(ref destBuf, cutVer);

                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }

            return iRet;
        }

        /// <summary>
        /// Same buffer checks as pack. usedSize is always copied back from the read buffer, so
        /// after an error it shows how many bytes were read before the failure.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Reads members back in exactly the order pack writes them. Fields past the cutVer limit
        /// are not read and get a default instead, so older data still fills every member.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // Clamping matches pack: 0 or anything above 75 reads as version 75. Data written at
            // an older version therefore needs that older cutVer passed in, or the gated fields
            // will be read from bytes that belong to something else.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt16(ref this.wEno);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stRoleData.unpack(ref srcBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stTankRoleList.unpack(ref srcBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stBag.unpack(ref srcBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stTask.unpack(ref srcBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stPass.unpack(ref srcBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stDriver.unpack(ref srcBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt64(ref this.ullLoginFlag);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref this.iPayFlag);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref this.iVipLevel);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref this.iMonthCardExpire);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // For cutVer 32 or more, the next 4 bytes are read into iPartition.
            if (VERSION_iPartition <= cutVer)
            {
                iRet = srcBuf.readInt32(ref this.iPartition);

                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }
            else
            {
                // Data from before version 32 has no iPartition, so it is set to 0 rather than
                // keeping whatever value the object held before.
                this.iPartition = 0;
            }

            if (VERSION_stSvrFuncSwitch <= cutVer)
            {
                iRet = this.stSvrFuncSwitch.unpack(ref srcBuf, cutVer);

                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }
            else
            {
                // Below version 64 there are no switch bytes to read, so construct is called on
                // the existing object instead. Any error from construct stops the unpack.
                iRet = this.stSvrFuncSwitch.construct();

                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }

            if (VERSION_stGameScore <= cutVer)
            {
                iRet = this.stGameScore.unpack(ref srcBuf, cutVer);

                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }
            else
            {
                // Below version 67, stGameScore is not read. Its construct result is checked like
                // a read, so a construct failure is returned as the unpack result.
                iRet = this.stGameScore.construct();

                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }

            return iRet;
        }

        /// <summary>
        /// Same wrapping and usedSize rule as unpack, but it goes through load, which sets
        /// disableEndian on the buffer first.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Follows unpack's member order, version gates and defaults, but calls load on each nested
        /// structure. The whole tree is therefore read through the same buffer on which
        /// disableEndian has just been called.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // Called before the version check, so even a call that then fails with
            // TDR_ERR_CUTVER_TOO_SMALL has already changed the buffer passed in by ref.
            srcBuf.disableEndian();

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt16(ref this.wEno);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stRoleData.load(ref srcBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stTankRoleList.load(ref srcBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stBag.load(ref srcBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stTask.load(ref srcBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stPass.load(ref srcBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = this.stDriver.load(ref srcBuf, cutVer);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt64(ref this.ullLoginFlag);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref this.iPayFlag);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref this.iVipLevel);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref this.iMonthCardExpire);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The gates here must match the ones in pack and unpack, or the bytes after stDriver
            // would be assigned to the wrong fields.
            if (VERSION_iPartition <= cutVer)
            {
                iRet = srcBuf.readInt32(ref this.iPartition);

                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }
            else
            {
                this.iPartition = 0;
            }

            // Below version 64, construct stands in for reading, the same as in unpack.
            if (VERSION_stSvrFuncSwitch <= cutVer)
            {
                iRet = this.stSvrFuncSwitch.load(ref srcBuf, cutVer);

                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }
            else
            {
                iRet = this.stSvrFuncSwitch.construct();

                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }

            if (VERSION_stGameScore <= cutVer)
            {
                iRet = this.stGameScore.load(ref srcBuf, cutVer);

                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }
            else
            {
                iRet = this.stGameScore.construct();

                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

            }

            return iRet;
        }

        /// <summary>
        /// Renders into a new TdrVisualBuf and returns its text through buffer even if a member
        /// fails partway, together with the error code.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);

            buffer = destBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// Prints scalars on one line each. For each nested structure it prints a bracketed header,
        /// then lets the child print its own members. It stops at the first error code.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // Scalars use the "{0:d}" format with the field name in brackets as the label.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wEno]", "{0:d}", new object[] { this.wEno });

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // The overload with a true argument prints the member's label as a header, and the
            // nested structure's own output follows it.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stRoleData]", true);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // A non-negative indent is increased by one for each nested level. For example, indent
            // 2 prints the header at 2 and stRoleData's members at 3. A negative indent is passed
            // down unchanged, so nested output uses that same indent.
            if (0 > indent)
            {
                iRet = this.stRoleData.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = this.stRoleData.visualize(ref destBuf, indent + 1, separator);
            }

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTankRoleList]", true);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (0 > indent)
            {
                iRet = this.stTankRoleList.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = this.stTankRoleList.visualize(ref destBuf, indent + 1, separator);
            }

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stBag]", true);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (0 > indent)
            {
                iRet = this.stBag.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = this.stBag.visualize(ref destBuf, indent + 1, separator);
            }

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTask]", true);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (0 > indent)
            {
                iRet = this.stTask.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = this.stTask.visualize(ref destBuf, indent + 1, separator);
            }

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPass]", true);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (0 > indent)
            {
                iRet = this.stPass.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = this.stPass.visualize(ref destBuf, indent + 1, separator);
            }

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDriver]", true);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (0 > indent)
            {
                iRet = this.stDriver.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = this.stDriver.visualize(ref destBuf, indent + 1, separator);
            }

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullLoginFlag]", "{0:d}", new object[] { this.ullLoginFlag });

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPayFlag]", "{0:d}", new object[] { this.iPayFlag });

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iVipLevel]", "{0:d}", new object[] { this.iVipLevel });

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMonthCardExpire]", "{0:d}", new object[] { this.iMonthCardExpire });

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // iPartition, stSvrFuncSwitch and stGameScore are printed without any version check,
            // so an object unpacked at an old version shows their default values.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPartition]", "{0:d}", new object[] { this.iPartition });

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Same header-then-child pattern as the earlier nested members, applied here to
            // stSvrFuncSwitch.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stSvrFuncSwitch]", true);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (0 > indent)
            {
                iRet = this.stSvrFuncSwitch.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = this.stSvrFuncSwitch.visualize(ref destBuf, indent + 1, separator);
            }

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameScore]", true);

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            if (0 > indent)
            {
                iRet = this.stGameScore.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = this.stGameScore.visualize(ref destBuf, indent + 1, separator);
            }

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Unlike pack and unpack, this does not test buffer for null before reading its length.
        /// After the length and size checks, the result always comes from the overload below.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// This type has no size field, so every call returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
        /// sizeInfo is left unchanged.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;        // do not have sizeinfo
        }
    }
}
