/*
 * Defines three binary-serializable config records: a table of level-cost entries, a rank entry
 * holding an ID and 37 integer attributes, and a table of rank entries. Each type has pack/unpack
 * for a count-prefixed form, load for a fixed-capacity form that reads every slot, visualize for a
 * text dump, and getSizeInfo stubs. The byte[] overloads check the array, wrap it in a TdrWriteBuf
 * or TdrReadBuf, and delegate to the buffer overloads, which normalize cutVer and then handle
 * fields in declaration order. Tables pass each record the same buffer, so records are read and
 * written back to back.
 */
namespace conf {
    using tsf4g_tdr_csharp;

    /// <summary>
    /// Table of up to 1000 level-cost records; iTotal says how many leading slots of astData are in
    /// use, and pack, unpack and visualize ignore the slots after it.
    /// </summary>
    public class ResTankRoleLevelCostConfTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
        /// <summary>
        /// BASEVERSION and CURRVERSION bound the cutVer that every method here accepts; with both
        /// at 1, any requested cutVer ends up as 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Number of valid entries at the front of astData; pack, unpack and visualize reject
        /// values below 0 or above 1000.
        /// </summary>
        public int iTotal;
        public ResTankRoleLevelCostConf[] astData;

        public ResTankRoleLevelCostConfTab() {
            // Preallocates all 1000 (0x3e8) slots with fresh objects, so pack and load can call
            // methods on each slot without null checks.
            this.astData = new ResTankRoleLevelCostConf[0x3e8];
            for (int i = 0; i < 0x3e8; i++) {
                this.astData[i] = new ResTankRoleLevelCostConf();
            }
        }

        /// <summary>
        /// Does no work and reports success; all field setup happens in the constructor.
        /// </summary>
        public TdrError.ErrorType construct() {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Validates the caller's array and packs into it through the buffer overload; only on
        /// success are buffer and usedSize replaced with the buffer's start and the bytes written,
        /// otherwise both keep their incoming values. size must not exceed the array length.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if ((buffer == null) || (buffer.GetLength(0) == 0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf bufBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref bufBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR) {
                buffer = bufBuf.getBeginPtr();
                usedSize = bufBuf.getUsedSize();
            }
            return iRet;
        }

        /// <summary>
        /// Writes iTotal as an int32 followed by exactly iTotal records, so the stream carries only
        /// the used entries.
        /// </summary>
        public TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0 means current, and values above CURRVERSION are clamped to it.
            // Example: cutVer 0 or 7 becomes 1, and cutVer 1 stays 1.
            if ((cutVer == 0) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // The count is written before the range checks below, which then stop with an error
            // code if it is negative, above 1000 or larger than the array.
            iRet = destBuf.writeInt32(this.iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
            if (0 > this.iTotal) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (1000 < this.iTotal) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Keeps the loop below from indexing past the end of a replaced, shorter array.
            if (this.astData.Length < this.iTotal) {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            // Each record writes through the same destBuf, so its bytes follow the previous
            // record's; the first failing record ends the pack with its error.
            for (int i = 0; i < this.iTotal; i++) {
                iRet = this.astData[i].pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Unlike pack, usedSize is set even when decoding fails, so it then tells how far reading
        /// got before the error.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if ((buffer == null) || (buffer.GetLength(0) == 0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Reads the count and then that many records from the current position; a count below 0 or
        /// above 1000 is rejected before any record is read.
        /// </summary>
        public TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32(ref this.iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
            if (0 > this.iTotal) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (1000 < this.iTotal) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // The array is grown to exactly iTotal only when too short and is never shrunk, so
            // slots past iTotal keep what they held before. With the constructor's 1000 slots and
            // the 1000 limit above, this branch runs only if astData was replaced by a shorter
            // array.
            if (this.astData.Length < this.iTotal) {
                this.astData = new ResTankRoleLevelCostConf[this.iTotal];
                for (int i2 = 0; i2 < this.iTotal; i2++) {
                    this.astData[i2] = new ResTankRoleLevelCostConf();
                }
            }
            // If a record fails, iTotal already holds the new count while earlier records are
            // updated and later ones still hold old data.
            for (int i = 0; i < this.iTotal; i++) {
                iRet = this.astData[i].unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Same array checks as unpack, but decodes the fixed-capacity layout through load;
        /// usedSize is reported whatever the result.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if ((buffer == null) || (buffer.GetLength(0) == 0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Reads the fixed-capacity layout: an int32 count, then all 1000 slots whatever that count
        /// says, so the input must contain every slot. The count is stored without the range checks
        /// that unpack applies.
        /// </summary>
        public TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
            // Endian handling is turned off on the shared buffer before the first read, so the
            // count and the nested records are read from the same buffer after this call.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32(ref this.iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
            // Restores a full 1000-slot array if astData was shortened, since the loop below
            // indexes every slot up to capacity.
            if (this.astData.Length < 0x3e8) {
                this.astData = new ResTankRoleLevelCostConf[0x3e8];
                for (int i2 = 0; i2 < 0x3e8; i2++) {
                    this.astData[i2] = new ResTankRoleLevelCostConf();
                }
            }
            // Loops to the capacity, not to iTotal: with iTotal 3, all 1000 records are still
            // read, each taking its share of srcBuf.
            for (int i = 0; i < 0x3e8; i++) {
                iRet = this.astData[i].load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Renders into a fresh TdrVisualBuf and copies its text to buffer even when rendering
        /// stops with an error, so partial output is returned.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
            tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref visualBuf, indent, separator);
            buffer = visualBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// Prints iTotal, then for each used slot an index line tagged [astData] followed by that
        /// record's own dump one indent level deeper.
        /// </summary>
        public TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", new object[] { this.iTotal });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
            // The range checks run after the count is printed, so an out-of-range iTotal still
            // shows in the output before the error is returned.
            if (0 > this.iTotal) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (1000 < this.iTotal) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // This loop does not compare iTotal with astData.Length, so it relies on the array
            // holding at least iTotal slots.
            for (int i = 0; i < this.iTotal; i++) {
                // A null slot is skipped and produces no index line.
                if (this.astData[i] != null) {
                    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                        return iRet;
                    }
                    // A negative indent is passed through unchanged instead of being incremented,
                    // so nesting does not alter it.
                    if (0 > indent) {
                        iRet = this.astData[i].visualize(ref destBuf, indent, separator);
                    }
                    else {
                        iRet = this.astData[i].visualize(ref destBuf, indent + 1, separator);
                    }
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                        return iRet;
                    }
                }
            }
            return iRet;
        }

        /// <summary>
        /// Checks the array length and wraps it, then defers to the buffer overload; there is no
        /// null test here, so buffer must be non-null.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
            if (buffer.GetLength(0) == 0) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or touching sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }

    /// <summary>
    /// One rank record: an int32 iID followed by 37 int32 attributes, giving 38 values per record
    /// in pack, unpack and load alike.
    /// </summary>
    public class ResTankRoleRankConf : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public int iID;
        /// <summary>
        /// Length 37 (0x25) set by the constructor; every method indexes all 37 entries, so the
        /// array must keep at least that many.
        /// </summary>
        public int[] Attr;

        public ResTankRoleRankConf() {
            this.Attr = new int[0x25];
        }

        public TdrError.ErrorType construct() {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Byte-array entry point for pack: on success buffer and usedSize are updated, otherwise
        /// both keep their incoming values.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if ((buffer == null) || (buffer.GetLength(0) == 0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf bufBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref bufBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR) {
                buffer = bufBuf.getBeginPtr();
                usedSize = bufBuf.getUsedSize();
            }
            return iRet;
        }

        /// <summary>
        /// No count prefix is written: the record always takes iID plus all 37 attributes, zeros
        /// included.
        /// </summary>
        public TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Same cutVer rule as the tables: 0 or anything above 1 becomes 1.
            if ((cutVer == 0) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = destBuf.writeInt32(this.iID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
            for (int i = 0; i < 0x25; i++) {
                iRet = destBuf.writeInt32(this.Attr[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// usedSize is written whatever the outcome, so after a failure it marks where reading
        /// stopped.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if ((buffer == null) || (buffer.GetLength(0) == 0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Reads iID and then the 37 attributes in the order pack wrote them; if a read fails, the
        /// attributes after it keep their old values.
        /// </summary>
        public TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32(ref this.iID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
            for (int i = 0; i < 0x25; i++) {
                iRet = srcBuf.readInt32(ref this.Attr[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Byte-array entry point for load, with the same checks and usedSize rule as unpack.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if ((buffer == null) || (buffer.GetLength(0) == 0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Same field order as unpack; the one difference is disabling endian handling on srcBuf
        /// first. Called from the rank table's load, this repeats the table's own call on the same
        /// buffer.
        /// </summary>
        public TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32(ref this.iID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
            for (int i = 0; i < 0x25; i++) {
                iRet = srcBuf.readInt32(ref this.Attr[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                    return iRet;
                }
            }
            return iRet;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
            tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref visualBuf, indent, separator);
            buffer = visualBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// Prints iID through printVariable, then an [Attr] header with length 37, then every value
        /// preceded by a space. Example: attributes 5 and 0 followed by 35 zeros print as " 5 0 0"
        /// and so on after the header.
        /// </summary>
        public TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", new object[] { this.iID });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[Attr]", 0x25L);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
            for (int i = 0; i < 0x25; i++) {
                iRet = destBuf.sprintf(" {0:d}", new object[] { this.Attr[i] });
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                    return iRet;
                }
            }
            // The separator character closes the run of values, since the loop above emits only
            // leading spaces.
            iRet = destBuf.sprintf("{0}", new object[] { separator });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
            return iRet;
        }

        /// <summary>
        /// Checks the array length and wraps it before deferring; buffer must be non-null because
        /// it is dereferenced without a test.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
            if (buffer.GetLength(0) == 0) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or setting sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }

    /// <summary>
    /// Table of up to 150 rank records with the same layout rules as the level-cost table: iTotal
    /// counts the leading used slots of astData.
    /// </summary>
    public class ResTankRoleRankConfTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public int iTotal;
        public ResTankRoleRankConf[] astData;

        public ResTankRoleRankConfTab() {
            // All 150 slots are filled at construction so pack and load never meet a null slot.
            this.astData = new ResTankRoleRankConf[150];
            for (int i = 0; i < 150; i++) {
                this.astData[i] = new ResTankRoleRankConf();
            }
        }

        public TdrError.ErrorType construct() {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Validates the array, packs through the buffer overload, and updates buffer and usedSize
        /// only when packing succeeds.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if ((buffer == null) || (buffer.GetLength(0) == 0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf bufBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref bufBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR) {
                buffer = bufBuf.getBeginPtr();
                usedSize = bufBuf.getUsedSize();
            }
            return iRet;
        }

        /// <summary>
        /// The written form is the int32 iTotal followed by iTotal records of 38 int32 values each.
        /// Example: iTotal 2 yields 1 + 2 × 38 = 77 int32 values.
        /// </summary>
        public TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = destBuf.writeInt32(this.iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
            if (0 > this.iTotal) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            // 150 is the table capacity; a larger count is refused even if astData were longer.
            if (150 < this.iTotal) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            if (this.astData.Length < this.iTotal) {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            for (int i = 0; i < this.iTotal; i++) {
                iRet = this.astData[i].pack(ref destBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// usedSize is set after decoding regardless of the result, matching the other unpack
        /// wrappers.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if ((buffer == null) || (buffer.GetLength(0) == 0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Mirror of pack: count first, then that many records, with the 0 to 150 limit checked
        /// before any record is read.
        /// </summary>
        public TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32(ref this.iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
            if (0 > this.iTotal) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (150 < this.iTotal) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Grows astData to exactly iTotal only when it is too short; slots from iTotal to the
            // end keep earlier contents, which pack and visualize ignore.
            if (this.astData.Length < this.iTotal) {
                this.astData = new ResTankRoleRankConf[this.iTotal];
                for (int i2 = 0; i2 < this.iTotal; i2++) {
                    this.astData[i2] = new ResTankRoleRankConf();
                }
            }
            for (int i = 0; i < this.iTotal; i++) {
                iRet = this.astData[i].unpack(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Entry point for the fixed-capacity layout; usedSize is reported even when load fails.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if ((buffer == null) || (buffer.GetLength(0) == 0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Reads the count, then all 150 records whatever the count says. Example: 1 count value
        /// plus 150 × 38 record values gives 5701 int32 values, all consumed even if iTotal is 0.
        /// The count is not range-checked here.
        /// </summary>
        public TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer)) {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            iRet = srcBuf.readInt32(ref this.iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
            // Re-creates the full 150-slot array if a shorter one was assigned, because the loop
            // below touches every slot.
            if (this.astData.Length < 150) {
                this.astData = new ResTankRoleRankConf[150];
                for (int i2 = 0; i2 < 150; i2++) {
                    this.astData[i2] = new ResTankRoleRankConf();
                }
            }
            for (int i = 0; i < 150; i++) {
                iRet = this.astData[i].load(ref srcBuf, cutVer);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Copies the rendered text to buffer even when an error stopped rendering partway.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
            tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref visualBuf, indent, separator);
            buffer = visualBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// Same dump shape as the level-cost table, with the count limit at 150; each record adds
        /// its iID and attribute lines one indent deeper.
        /// </summary>
        public TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", new object[] { this.iTotal });
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
            if (0 > this.iTotal) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (150 < this.iTotal) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // No check of iTotal against astData.Length here, so the array must hold at least
            // iTotal slots.
            for (int i = 0; i < this.iTotal; i++) {
                if (this.astData[i] != null) {
                    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                        return iRet;
                    }
                    if (0 > indent) {
                        iRet = this.astData[i].visualize(ref destBuf, indent, separator);
                    }
                    else {
                        iRet = this.astData[i].visualize(ref destBuf, indent + 1, separator);
                    }
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR) {
                        return iRet;
                    }
                }
            }
            return iRet;
        }

        /// <summary>
        /// Validates the array and defers; buffer must be non-null since it is dereferenced
        /// directly.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
            if (buffer.GetLength(0) == 0) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            if (size > buffer.GetLength(0)) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without using its arguments.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
