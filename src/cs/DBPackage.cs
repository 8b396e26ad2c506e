/*
 * Serializes two records to and from TDR buffers. DBDriver is four fixed-width fields totalling 8
 * bytes. DBDriverList is a count byte followed by DBDriver entries, with at most ten. Each type
 * has pack, unpack and load entry points that take a byte[]: they validate the array, wrap it in
 * TdrWriteBuf or TdrReadBuf, and call the buffer-level overload. That overload normalizes cutVer
 * and handles fields in declaration order, returning at the first non-success code. DBDriverList
 * hands each element to DBDriver's buffer-level method on the same buffer object, and neither type
 * supports getSizeInfo.
 */
namespace cs
{
    using tsf4g_tdr_csharp;

    #region DBDriver
    /// <summary>
    /// One fixed-size record: dwResID (4 bytes), bStarLevel (1), wLevel (2) and bPos (1) are
    /// handled in this order by pack, unpack, load and visualize. A successful pack therefore
    /// writes 8 bytes, and adding or reordering a field means changing all four methods together.
    /// </summary>
    public class DBDriver : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// These two values bound the cutVer accepted by pack, unpack and load; with both set to 1,
        /// every call that gets past the checks works at version 1.
        /// </summary>
        public static readonly uint BASEVERSION = 0x00000001;
        public static readonly uint CURRVERSION = 0x00000001;

        // the version of the meta
        public uint dwResID;
        /// <summary>
        /// bStarLevel and bPos travel as single bytes and are printed in two-digit hex by
        /// visualize.
        /// </summary>
        public byte bStarLevel;
        public ushort wLevel;
        public byte bPos;
        /// <summary>
        /// All fields start at zero, so a fresh DBDriver packs as eight zero bytes.
        /// </summary>
        public DBDriver()
        {
        }

        #region TdrError.ErrorType construct()
        /// <summary>
        /// Does no work and returns TDR_NO_ERROR; fields are neither reset nor validated.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        #endregion

        #region TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array, before anything is
        /// written. TdrWriteBuf is built with size, not with the array's full length.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf hostBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType packRet = pack(ref hostBuf, cutVer);
            // buffer and usedSize are updated only on success; after any error the caller's
            // usedSize keeps whatever it held before the call.
            if (TdrError.ErrorType.TDR_NO_ERROR == packRet)
            {
                // The caller's buffer reference is replaced with the array the write buffer
                // reports from getBeginPtr.
                buffer = hostBuf.getBeginPtr();
                usedSize = hostBuf.getUsedSize();
            }

            return packRet;
        }
        #endregion

        #region TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        /// <summary>
        /// Buffer-level pack, which DBDriverList also calls once per element on the same destBuf.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 selects CURRVERSION, and anything above CURRVERSION is clamped down to
            // it. Example: 0 and 7 both become 1, and 1 stays 1.
            if ((0 == cutVer) || ((CURRVERSION) < cutVer))
            {
                cutVer = CURRVERSION;
            }
            // A cutVer below BASEVERSION is refused before any field is written.
            if ((BASEVERSION) > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // pack the meta - : dwResID   传动足球ID
            iRet = destBuf.writeUInt32(this.dwResID);
            // Each write is checked at once; on failure its code is returned and the remaining
            // fields are not written.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // pack the meta - : bStarLevel   传动足球星级
            iRet = destBuf.writeUInt8(this.bStarLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // pack the meta - : wLevel   传动足球等级
            iRet = destBuf.writeUInt16(this.wLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // pack the meta - : bPos   开球足球在足球列表的位置
            iRet = destBuf.writeUInt8(this.bPos);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }


            // Reaching this point means all four writes returned TDR_NO_ERROR.
            return iRet;
        }
        #endregion

        #region TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        /// <summary>
        /// Same array validation as pack, after which the record's fields are read from the array.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType unpackRet = unpack(ref hostBuf, cutVer);
            // usedSize is set whether or not unpacking succeeded, so after a failure it holds the
            // read buffer's used size at the point where reading stopped.
            usedSize = hostBuf.getUsedSize();

            return unpackRet;
        }
        #endregion

        #region TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        /// <summary>
        /// Reads the fields with the same widths and order that pack writes them. If a read fails,
        /// fields read earlier keep their new values and later fields keep their old ones.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || ((CURRVERSION) < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if ((BASEVERSION) > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // unpack the meta - : dwResID   传动足球ID
            iRet = srcBuf.readUInt32(ref this.dwResID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // unpack the meta - : bStarLevel   传动足球星级
            iRet = srcBuf.readUInt8(ref this.bStarLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // unpack the meta - : wLevel   传动足球等级
            iRet = srcBuf.readUInt16(ref this.wLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // unpack the meta - : bPos   开球足球在足球列表的位置
            iRet = srcBuf.readUInt8(ref this.bPos);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }


            return iRet;
        }
        #endregion

        #region TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        /// <summary>
        /// Mirrors the unpack wrapper: same validation, and usedSize is set even when load fails.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType loadRet = load(ref hostBuf, cutVer);
            usedSize = hostBuf.getUsedSize();

            return loadRet;
        }
        #endregion

        #region TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Unlike unpack, this calls disableEndian on srcBuf before reading; the field reads
            // after it are the same as in unpack.
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || ((CURRVERSION) < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if ((BASEVERSION) > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // load the meta - : dwResID   传动足球ID
            iRet = srcBuf.readUInt32(ref this.dwResID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // load the meta - : bStarLevel   传动足球星级
            iRet = srcBuf.readUInt8(ref this.bStarLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // load the meta - : wLevel   传动足球等级
            iRet = srcBuf.readUInt16(ref this.wLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // load the meta - : bPos   开球足球在足球列表的位置
            iRet = srcBuf.readUInt8(ref this.bPos);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }


            return iRet;
        }
        #endregion

        #region TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        /// <summary>
        /// Builds the text in a fresh TdrVisualBuf and copies it out. buffer is assigned even when
        /// visRet is an error, and then holds whatever was printed before the failure.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf hostBuf = new TdrVisualBuf();
            TdrError.ErrorType visRet = visualize(ref hostBuf, indent, separator);
            buffer = hostBuf.getVisualBuf();
            return visRet;
        }
        #endregion

        #region TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        /// <summary>
        /// Prints one entry per field through printVariable with the caller's indent and separator.
        /// dwResID and wLevel are printed in decimal; the two byte fields use two-digit hex, so
        /// bPos 10 prints as 0x0a.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // visualize the meta - : dwResID   传动足球ID
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwResID]", "{0:d}", dwResID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // visualize the meta - : bStarLevel   传动足球星级
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bStarLevel]", "0x{0:x2}", bStarLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // visualize the meta - : wLevel   传动足球等级
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wLevel]", "{0:d}", wLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // visualize the meta - : bPos   开球足球在足球列表的位置
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bPos]", "0x{0:x2}", bPos);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }


            return iRet;
        }
        #endregion

        #region TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        /// <summary>
        /// Checks only the array length against size and then delegates. Because the TdrReadBuf
        /// overload never succeeds, the result is either TDR_ERR_INVALID_BUFFER_PARAMETER or
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(hostBuf, ref sizeInfo);
        }
        #endregion

        #region TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        #endregion

    }
    #endregion
    
    #region DBDriverList
    /// <summary>
    /// List whose bDriverNum says how many astDriver entries pack, unpack and visualize handle, up
    /// to 10. pack and unpack cover 1 + 8 * bDriverNum bytes, so 3 drivers take 25 bytes. load
    /// ignores the count for sizing and reads 1 + 10 * 8 = 81 bytes.
    /// </summary>
    public class DBDriverList : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public static readonly uint BASEVERSION = 0x00000001;
        public static readonly uint CURRVERSION = 0x00000001;

        // the version of the meta
        public byte bDriverNum;
        /// <summary>
        /// astDriver can be longer than bDriverNum. Entries past the count are skipped by pack,
        /// unpack and visualize but are still read by load.
        /// </summary>
        public DBDriver[] astDriver;
        /// <summary>
        /// Preallocates ten DBDriver objects. This lets pack pass its array-length check for any
        /// count up to 10, and lets unpack and load fill these objects without allocating new ones.
        /// </summary>
        public DBDriverList()
        {
            astDriver = new DBDriver[10];
            for(int i=0; i < 10; ++i)
            {
                astDriver[i] = new DBDriver();
            }
        }

        #region TdrError.ErrorType construct()
        /// <summary>
        /// Returns TDR_NO_ERROR without touching bDriverNum or astDriver.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        #endregion

        #region TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        /// <summary>
        /// Same validation and write-back rules as DBDriver's byte-array pack: buffer and usedSize
        /// change only on success.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf hostBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType packRet = pack(ref hostBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == packRet)
            {
                buffer = hostBuf.getBeginPtr();
                usedSize = hostBuf.getUsedSize();
            }

            return packRet;
        }
        #endregion

        #region TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        /// <summary>
        /// Writes the count byte first and then each of the first bDriverNum elements, using the
        /// cutVer as normalized here.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // The cutVer handling matches DBDriver's, so the value passed down to the elements is
            // already 1.
            if ((0 == cutVer) || ((CURRVERSION) < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if ((BASEVERSION) > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // pack the meta - : bDriverNum   驾校足球个数
            iRet = destBuf.writeUInt8(this.bDriverNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // check the count
            if ((10) < this.bDriverNum)
            {
                // Counts from 11 to 255 end here with TDR_ERR_REFER_SURPASS_COUNT, and no element
                // is written.
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // check the buffer size
            if (this.astDriver.Length < this.bDriverNum)
            {
                // Reached when astDriver holds fewer elements than bDriverNum, for example 3
                // entries with bDriverNum 5. pack never resizes the array.
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            // pack the meta array - : astDriver   驾校足球
            for (int i = 0; i < this.bDriverNum; ++i)
            {
                // Elements are packed in index order onto the same destBuf. The first failing
                // element's code is returned, and the elements after it are not written.
                iRet = this.astDriver[i].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }


            // Reaching this point means the count and every counted element were written
            // successfully.
            return iRet;
        }
        #endregion

        #region TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        /// <summary>
        /// Same validation as pack; usedSize is set whether or not unpacking succeeded.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType unpackRet = unpack(ref hostBuf, cutVer);
            usedSize = hostBuf.getUsedSize();

            return unpackRet;
        }
        #endregion

        #region TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        /// <summary>
        /// Reads the count byte, then that many DBDriver records, each through DBDriver.unpack on
        /// the same srcBuf.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || ((CURRVERSION) < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if ((BASEVERSION) > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // unpack the meta - : bDriverNum   驾校足球个数
            iRet = srcBuf.readUInt8(ref this.bDriverNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // check the count
            if ((10) < this.bDriverNum)
            {
                // A count above 10 is refused before any element is read. astDriver is left
                // untouched, but bDriverNum keeps the value just read.
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // check the buffer size
            if (this.astDriver.Length < this.bDriverNum)
            {
                // Only a too-short array is replaced, with one sized exactly to the count; an
                // array at least that long is reused. Example: the default 10-slot array with
                // count 4 has slots 0 to 3 overwritten, while slots 4 to 9 keep their earlier
                // contents.
                this.astDriver = new DBDriver[(int)this.bDriverNum];
                for(int i=0; i<this.bDriverNum; ++i)
                {
                    this.astDriver[i] = new DBDriver();
                }
            }
            // unpack the meta array - : astDriver   驾校足球
            for (int i = 0; i < this.bDriverNum; ++i)
            {
                // Each element reads with the normalized cutVer. On failure, elements already read
                // keep their new values.
                iRet = this.astDriver[i].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }


            return iRet;
        }
        #endregion

        #region TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        /// <summary>
        /// Same validation as unpack; usedSize is set even when load fails.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType loadRet = load(ref hostBuf, cutVer);
            usedSize = hostBuf.getUsedSize();

            return loadRet;
        }
        #endregion

        #region TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Called before the count is read. Each DBDriver.load below calls disableEndian on the
            // same srcBuf again.
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || ((CURRVERSION) < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if ((BASEVERSION) > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // load the meta - : bDriverNum   驾校足球个数
            iRet = srcBuf.readUInt8(ref this.bDriverNum);
            // A count above 10 is not checked here; it is stored as read and load continues.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // check the buffer size
            if (this.astDriver.Length < 10)
            {
                // Sizing depends on the fixed length of ten, not on bDriverNum: a shorter array is
                // replaced by ten new DBDriver objects.
                this.astDriver = new DBDriver[10];
                for (int i = 0; i < 10; ++i)
                {
                    this.astDriver[i] = new DBDriver();
                }
            }
            // load the meta array - : astDriver   驾校足球
            for (int i = 0; i < 10; ++i)
            {
                // All ten slots are loaded whatever bDriverNum says, so slots past the count are
                // overwritten too. The input must therefore hold the count byte plus ten 8-byte
                // records.
                iRet = this.astDriver[i].load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }


            return iRet;
        }
        #endregion

        #region TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        /// <summary>
        /// buffer receives the text built so far even when visualize returns an error.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf hostBuf = new TdrVisualBuf();
            TdrError.ErrorType visRet = visualize(ref hostBuf, indent, separator);
            buffer = hostBuf.getVisualBuf();
            return visRet;
        }
        #endregion

        #region TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        /// <summary>
        /// Prints the count in two-digit hex, then each counted element nested one level deeper.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // visualize the meta - : bDriverNum   驾校足球个数
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bDriverNum]", "0x{0:x2}", bDriverNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // check the count
            if ((10) < this.bDriverNum)
            {
                // A count above 10 stops output after the count has been printed and before any
                // element.
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // visualize the meta array - : astDriver   驾校足球
            for (int i = 0; i < this.bDriverNum; ++i)
            {
                // Null slots are skipped without output, so the printed indices can have gaps.
                if (null == astDriver[i])
                {
                    continue;
                }
                // This call, with the index i and true, precedes each element's own fields.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astDriver]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
                // A negative indent is passed down unchanged; a non-negative one grows by one for
                // the element's fields. Example: indent 0 prints each element's fields at indent
                // 1.
                if (0 > indent)
                {
                    iRet = this.astDriver[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = this.astDriver[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }


            return iRet;
        }
        #endregion

        #region TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        /// <summary>
        /// Validates the length against size and delegates, so it returns either
        /// TDR_ERR_INVALID_BUFFER_PARAMETER or TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(hostBuf, ref sizeInfo);
        }
        #endregion

        #region TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and never writes sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        #endregion

    }
    #endregion
}
