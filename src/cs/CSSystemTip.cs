/*
 * Serializes a system tip message that is either a numbered tip with up to three text parameters
 * or a single free-text notice, using the tsf4g TDR buffer types. CSSystemTipContentS is a holder
 * keyed by a selector: select maps 1 to the numbered form and 2 to the text form, creating that
 * member on first use, and construct, load, pack, unpack and visualize on the holder are all
 * passed to that member. Each class clamps the requested cut version to its own BASEVERSION and
 * CURRVERSION before touching data. pack and unpack use matching length-prefixed strings, while
 * load reads each string with a fixed count of 0x400, so bytes written by pack are read back with
 * unpack.
 */
namespace cs
{
    using tsf4g_tdr_csharp;

    public class CSSystemTipContentS
    {
        /// <summary>
        /// Set by select when the selector is 1 and kept from then on; stays null until that
        /// happens.
        /// </summary>
        public CSSystemTipIDS stIDTips = null;
        public CSSystemTipStrS stStrTips = null;
        /// <summary>
        /// Cut version bounds for the holder: a cutVer of 0 or above 0x49 is treated as 0x49, and
        /// one below 1 fails with TDR_ERR_CUTVER_TOO_SMALL.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 0x49;

        /// <summary>
        /// Passes the call to the selected member. An unknown selector yields no member, and the
        /// call returns TDR_NO_ERROR without doing anything. Because select creates the member,
        /// this call also allocates it.
        /// </summary>
        public TdrError.ErrorType construct(long selector)
        {
            TdrError.ErrorType pReturn = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface obj = this.select(selector);
            if (obj != null)
            {
                pReturn = obj.construct();
            }
            return pReturn;
        }

        /// <summary>
        /// Rejects a zero-length array or a size larger than the array, then wraps the first size
        /// bytes in a TdrReadBuf. usedSize is set to the bytes consumed even when the read fails
        /// partway.
        /// </summary>
        public TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType pReturn = this.load(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return pReturn;
        }

        public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
        {
            // load turns off endian handling here, and the member load does the same again; the
            // unpack path never calls disableEndian.
            srcBuf.disableEndian();
            // Example: cutVer 0 and cutVer 0x50 both become 0x49, while cutVer 5 is kept and later
            // skips the fields added in version 0x49.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType pReturn = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface obj = this.select(selector);
            if (obj != null)
            {
                pReturn = obj.load(ref srcBuf, cutVer);
            }
            return pReturn;
        }

        /// <summary>
        /// On success the caller's buffer is replaced with the write buffer's start array and
        /// usedSize gets the bytes written; on any error both are left as they were.
        /// </summary>
        public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType pReturn = this.pack(selector, ref destBuf, cutVer);
            if (pReturn == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return pReturn;
        }
        
        public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)
        {
            // Same version rule as load; the member pack then clamps again with its own limits.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType pReturn = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface obj = this.select(selector);
            if (obj != null)
            {
                pReturn = obj.pack(ref destBuf, cutVer);
            }
            return pReturn;
        }

        /// <summary>
        /// Same buffer checks as the byte-array load, but the member reads the length-prefixed
        /// layout that pack writes.
        /// </summary>
        public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType pReturn = this.unpack(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return pReturn;
        }
        
        public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
        {
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType pReturn = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface obj = this.select(selector);
            if (obj != null)
            {
                pReturn = obj.unpack(ref srcBuf, cutVer);
            }
            return pReturn;
        }

        public TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
        {
            // Formats into a new TdrVisualBuf and copies its text to buffer even when formatting
            // stopped on an error, so a partial dump can be returned.
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType pReturn = this.visualize(selector, ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return pReturn;
        }

        public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType pReturn = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface obj = this.select(selector);
            if (obj != null)
            {
                pReturn = obj.visualize(ref destBuf, indent, separator);
            }
            return pReturn;
        }

        /// <summary>
        /// Maps 1 to the numbered tip and 2 to the text notice, creating the member on first
        /// request and returning the same instance after that. Any other selector returns null,
        /// which every caller above treats as nothing to do.
        /// </summary>
        public tsf4g_csharp_interface select(long selector)
        {
            long num = selector;
            if (num == 1)
            {
                if (this.stIDTips == null)
                {
                    this.stIDTips = new CSSystemTipIDS();
                }
                return this.stIDTips;
            }
            if (num == 2)
            {
                if (this.stStrTips == null)
                {
                    this.stStrTips = new CSSystemTipStrS();
                }
                return this.stStrTips;
            }
            return null;
        }
    }

    /// <summary>
    /// Numbered tip made of a 32-bit ID, a signed count and three 0x400-byte parameter string
    /// buffers; only the first chParamsCount of these are packed, unpacked and printed.
    /// </summary>
    public class CSSystemTipIDS : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public int iID;
        /// <summary>
        /// Number of used entries in aszParams; pack, unpack and visualize accept only values from
        /// 0 to 3.
        /// </summary>
        public sbyte chParamsCount;
        public byte[][] aszParams;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 0x49;
        /// <summary>
        /// Both fields exist only from version 0x49, which equals CURRVERSION, so any cutVer from 1
        /// to 0x48 carries just iID.
        /// </summary>
        public static readonly uint VERSION_chParamsCount = 0x49;
        public static readonly uint VERSION_aszParams = 0x49;
        public static readonly uint LENGTH_aszParams = 0x400;

        public CSSystemTipIDS()
        {
            // Three slots, each sized to the 0x400-byte maximum, terminator included.
            this.aszParams = new byte[3][];
            for (int i = 0; i < 3; i++)
            {
                this.aszParams[i] = new byte[0x400];
            }
        }

        /// <summary>
        /// Returns success without resetting any field.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Also rejects a null array; usedSize reports the bytes consumed even on error.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType pReturn = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return pReturn;
        }

        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType pReturn = TdrError.ErrorType.TDR_NO_ERROR;
            // Reading stops at the first field that fails, and fields read before it keep their
            // new values.
            pReturn = srcBuf.readInt32(ref this.iID);
            if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return pReturn;
            }
            // Below version 0x49 the count is not in the stream, so it is reset to 0.
            if (VERSION_chParamsCount <= cutVer)
            {
                pReturn = srcBuf.readInt8(ref this.chParamsCount);
                if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return pReturn;
                }
            }
            else
            {
                this.chParamsCount = 0;
            }
            if (VERSION_aszParams <= cutVer)
            {
                // Restores three slots if unpack left the array with fewer; the 1-byte placeholder
                // entries are grown in the loop below.
                if (this.aszParams.Length < 3)
                {
                    this.aszParams = new byte[3][];
                    for (int i = 0; i < 3; i++)
                    {
                        this.aszParams[i] = new byte[1];
                    }
                }
                // Reads all three slots no matter what chParamsCount holds, each with a fixed
                // count of 0x400, first growing any slot shorter than that.
                for (int i = 0; i < 3; i++)
                {
                    int aszParamsCount = 0x400;
                    if (this.aszParams[i].GetLength(0) < aszParamsCount)
                    {
                        this.aszParams[i] = new byte[LENGTH_aszParams];
                    }
                    pReturn = srcBuf.readCString(ref this.aszParams[i], aszParamsCount);
                    if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return pReturn;
                    }
                }
            }
            return pReturn;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType pReturn = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return pReturn;
        }

        /// <summary>
        /// Same contract as the holder's pack: buffer and usedSize change only on success.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType pReturn = this.pack(ref destBuf, cutVer);
            if (pReturn == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return pReturn;
        }
        
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType pReturn = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            pReturn = destBuf.writeInt32(this.iID);
            if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return pReturn;
            }
            // Below version 0x49 neither the count nor the strings are written, so the record is
            // just the 4-byte iID.
            if (VERSION_chParamsCount <= cutVer)
            {
                pReturn = destBuf.writeInt8(this.chParamsCount);
                if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return pReturn;
                }
            }
            if (VERSION_aszParams <= cutVer)
            {
                // The count must be from 0 to 3 and the array must hold that many entries;
                // otherwise nothing more is written after the count.
                if (this.chParamsCount < 0)
                {
                    return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
                }
                if (3 < this.chParamsCount)
                {
                    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
                if (this.aszParams.Length < this.chParamsCount)
                {
                    pReturn = TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
                    return pReturn;
                }
                // Each string is written as a 4-byte length, then its bytes up to the first zero,
                // then one zero byte. The length slot is reserved first and filled in afterwards
                // with the byte count measured from begPos. Example: "abc" gives strLen 3, so 3
                // bytes plus the terminator are written and 4 is stored at currPos.
                for (int i = 0; i < this.chParamsCount; i++)
                {
                    int currPos = destBuf.getUsedSize();
                    pReturn = destBuf.reserve(4);
                    if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return pReturn;
                    }
                    int begPos = destBuf.getUsedSize();
                    int strLen = TdrTypeUtil.cstrlen(this.aszParams[i]);
                    // A string of 0x400 characters or more leaves no room for its terminator in
                    // the 0x400-byte field and is refused, so the longest accepted string is 1023
                    // characters.
                    if (strLen >= 0x400)
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }
                    pReturn = destBuf.writeCString(this.aszParams[i], strLen);
                    if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return pReturn;
                    }
                    pReturn = destBuf.writeUInt8(0);
                    if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return pReturn;
                    }
                    int szStrLen = destBuf.getUsedSize() - begPos;
                    pReturn = destBuf.writeUInt32((uint)szStrLen, currPos);
                    if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return pReturn;
                    }
                }
            }
            return pReturn;
        }

        /// <summary>
        /// Checks the array and then calls the overload below, which returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO in every case; this type provides no size information.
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

        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType pReturn = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return pReturn;
        }

        /// <summary>
        /// Reads the layout pack writes: iID, then from version 0x49 the count and that many
        /// length-prefixed strings.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType pReturn = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            pReturn = srcBuf.readInt32(ref this.iID);
            if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return pReturn;
            }
            if (VERSION_chParamsCount <= cutVer)
            {
                pReturn = srcBuf.readInt8(ref this.chParamsCount);
                if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return pReturn;
                }
            }
            else
            {
                this.chParamsCount = 0;
            }
            if (VERSION_aszParams <= cutVer)
            {
                // The count is checked before any string is read, so an out-of-range count leaves
                // iID and the count updated but no parameters read.
                if (3 < this.chParamsCount)
                {
                    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
                if (this.chParamsCount < 0)
                {
                    return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
                }
                // If the array is shorter than the count, it is replaced by one with exactly that
                // many entries of 1 byte each, which the length check below grows. A later load
                // restores the three slots.
                if (this.aszParams.Length < this.chParamsCount)
                {
                    this.aszParams = new byte[this.chParamsCount][];
                    for (int j = 0; j < this.chParamsCount; j++)
                    {
                        this.aszParams[j] = new byte[1];
                    }
                }
                for (int i = 0; i < this.chParamsCount; i++)
                {
                    uint szStrLen = 0;
                    pReturn = srcBuf.readUInt32(ref szStrLen);
                    if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return pReturn;
                    }
                    // The declared length must fit in the bytes still unread; this is checked
                    // before any allocation.
                    if ((long)szStrLen > srcBuf.getLeftSize())
                    {
                        return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                    }
                    // A slot is only grown, to exactly the declared length and never past 0x400. A
                    // slot that is already long enough is reused, and any bytes after the new
                    // string stay as they were.
                    if ((int)szStrLen > this.aszParams[i].GetLength(0))
                    {
                        if ((int)szStrLen <= LENGTH_aszParams)
                        {
                            this.aszParams[i] = new byte[szStrLen];
                        }
                        else
                        {
                            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                        }
                    }
                    // A length of zero cannot hold the terminator and is refused.
                    if (1 > szStrLen)
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                    }
                    pReturn = srcBuf.readCString(ref this.aszParams[i], (int)szStrLen);
                    if (pReturn != 0)
                    {
                        return pReturn;
                    }
                    // The last byte read must be the terminator.
                    if (this.aszParams[i][szStrLen - 1] != 0)
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                    }
                    // cstrlen plus one must equal the declared length, which rejects an embedded
                    // zero. Example: length 4 with bytes a,b,c,0 passes; with a,0,c,0, cstrlen is
                    // 1, 1+1=2, not 4, so it fails.
                    int strLen = TdrTypeUtil.cstrlen(this.aszParams[i]) + 1;
                    if (szStrLen != strLen)
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                    }
                }
                return pReturn;
            }
            if (3 < this.chParamsCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            if (this.chParamsCount < 0)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            return pReturn;
        }

        /// <summary>
        /// Prints iID in decimal and the count as two hex digits before checking the count, so a
        /// bad count still leaves those two lines in destBuf. Then it prints each used parameter
        /// with its index.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType pReturn = TdrError.ErrorType.TDR_NO_ERROR;
            pReturn = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", this.iID);
            if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return pReturn;
            }
            pReturn = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chParamsCount]", "0x{0:x2}", this.chParamsCount);
            if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return pReturn;
            }
            if (3 < this.chParamsCount)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            if (this.chParamsCount < 0)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            for (int i = 0; i < this.chParamsCount; i++)
            {
                pReturn = TdrBufUtil.printString(ref destBuf, indent, separator, "[aszParams]", i, this.aszParams[i]);
                if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return pReturn;
                }
            }
            return pReturn;
        }
    }

    /// <summary>
    /// Free-text notice held in one 0x400-byte buffer. Its only version is 1, so every cutVer is
    /// treated as 1.
    /// </summary>
    public class CSSystemTipStrS : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public byte[] szNotice;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public static readonly uint LENGTH_szNotice = 0x400;

        public CSSystemTipStrS()
        {
            this.szNotice = new byte[0x400];
        }

        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType pReturn = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return pReturn;
        }

        /// <summary>
        /// Reads the notice as one string with a fixed count of 0x400, first growing the buffer if
        /// unpack left it shorter.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType pReturn = TdrError.ErrorType.TDR_NO_ERROR;
            int szNoticeCount = 0x400;
            if (this.szNotice.GetLength(0) < szNoticeCount)
            {
                this.szNotice = new byte[LENGTH_szNotice];
            }
            pReturn = srcBuf.readCString(ref this.szNotice, szNoticeCount);
            if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return pReturn;
            }
            return pReturn;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType pReturn = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return pReturn;
        }

        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType pReturn = this.pack(ref destBuf, cutVer);
            if (pReturn == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return pReturn;
        }
        
        /// <summary>
        /// Writes a 4-byte length, the notice up to its first zero and one zero byte, then fills in
        /// the length. A notice of 0x400 characters or more is refused.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType pReturn = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // currPos marks the length slot; begPos, taken after the reserve, marks where the
            // counted bytes start.
            int currPos = destBuf.getUsedSize();
            pReturn = destBuf.reserve(4);
            if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return pReturn;
            }
            int begPos = destBuf.getUsedSize();
            int strLen = TdrTypeUtil.cstrlen(this.szNotice);
            if (strLen >= 0x400)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            pReturn = destBuf.writeCString(this.szNotice, strLen);
            if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return pReturn;
            }
            pReturn = destBuf.writeUInt8(0);
            if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return pReturn;
            }
            // Bytes written since begPos, that is, the string length plus the terminator. The
            // result of writing it at currPos is also the method's result.
            int szNotice = destBuf.getUsedSize() - begPos;
            return destBuf.writeUInt32((uint) szNotice, currPos);
        }

        /// <summary>
        /// Checks the array, then calls the overload below, which always reports that no size
        /// information is set.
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

        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType pReturn = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return pReturn;
        }
        
        /// <summary>
        /// Mirrors pack: reads the 4-byte length, checks it against the unread bytes, grows
        /// szNotice only when needed and never past 0x400, then reads the string and checks its
        /// terminator.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType pReturn = TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            uint szNoticeCount = 0;
            pReturn = srcBuf.readUInt32(ref szNoticeCount);
            if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return pReturn;
            }
            if ((long)szNoticeCount > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            // szNotice here is the field; a local with the same name appears only in pack.
            if ((int)szNoticeCount > szNotice.GetLength(0))
            {
                if ((int)szNoticeCount <= LENGTH_szNotice)
                {
                    szNotice = new byte[szNoticeCount];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }
            if (1 > szNoticeCount)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            pReturn = srcBuf.readCString(ref this.szNotice, (int)szNoticeCount);
            if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return pReturn;
            }
            // Same checks as the numbered tip: the last byte must be 0, and cstrlen plus one must
            // equal the length.
            if (this.szNotice[szNoticeCount - 1] != 0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int strLen = TdrTypeUtil.cstrlen(this.szNotice) + 1;
            if (szNoticeCount != strLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            return pReturn;
        }

        /// <summary>
        /// Prints the notice text with its label; the only error that can come back is from
        /// printString.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType pReturn = TdrError.ErrorType.TDR_NO_ERROR;

            pReturn = TdrBufUtil.printString(ref destBuf, indent, separator, "[szNotice]", this.szNotice);
            if (pReturn != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return pReturn;
            }

            return pReturn;
        }
    }
}
