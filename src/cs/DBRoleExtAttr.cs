/*
 * Serializes DBRoleExtAttr, a record of six 32-bit signed integers, to and from TDR buffers. The
 * byte[] overloads of pack, unpack and load validate the array, wrap it, and delegate to
 * buffer-level overloads. Those overloads normalize cutVer and then handle the six fields in
 * declaration order, returning at the first failed read or write. A successful pack writes 24
 * bytes. visualize prints every field in decimal, and getSizeInfo never succeeds.
 */
namespace cs
{
    using tsf4g_tdr_csharp;

    #region DBRoleExtAttr
    /// <summary>
    /// The wire order is the declaration order, from iWeekBestScore through iWeekChallengeResetNum.
    /// Reordering fields in one of pack, unpack, load or visualize without the others breaks round
    /// trips.
    /// </summary>
    public class DBRoleExtAttr : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// With both bounds at 1, every cutVer that passes the checks becomes 1.
        /// </summary>
        public static readonly uint BASEVERSION = 0x00000001;
        public static readonly uint CURRVERSION = 0x00000001;

        // the version of the meta
        public int iWeekBestScore;
        public int iWeekScoreTime;
        public int iMonthBestLayer;
        public int iMonthLayerTime;
        public int iWeekChallengeNum;
        public int iWeekChallengeResetNum;
        /// <summary>
        /// Fields start at zero, so a fresh instance packs as 24 zero bytes.
        /// </summary>
        public DBRoleExtAttr()
        {
        }

        #region TdrError.ErrorType construct()
        /// <summary>
        /// Returns TDR_NO_ERROR without resetting or checking any field.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        #endregion

        #region TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        /// <summary>
        /// Rejects a null or empty array, or a size beyond its length. buffer and usedSize are
        /// written back only when pack succeeds.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf hostBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType packRet = pack(ref hostBuf, cutVer);
            // On an error, the caller's buffer reference and usedSize stay as they were before the
            // call.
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
        /// Writes the six integers with writeInt32 at 4 bytes each, 24 bytes in all.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // 0 selects CURRVERSION and larger values are clamped to it: 0 and 9 both become 1.
            if ((0 == cutVer) || ((CURRVERSION) < cutVer))
            {
                cutVer = CURRVERSION;
            }
            // A cutVer below BASEVERSION is refused before anything is written.
            if ((BASEVERSION) > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // pack the meta - : iWeekBestScore
            iRet = destBuf.writeInt32(this.iWeekBestScore);
            // Each write's result is checked at once; the first failure is returned and the
            // remaining fields are not written.
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // pack the meta - : iWeekScoreTime
            iRet = destBuf.writeInt32(this.iWeekScoreTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // pack the meta - : iMonthBestLayer
            iRet = destBuf.writeInt32(this.iMonthBestLayer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // pack the meta - : iMonthLayerTime
            iRet = destBuf.writeInt32(this.iMonthLayerTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // pack the meta - : iWeekChallengeNum   本周已随机挑战次数
            iRet = destBuf.writeInt32(this.iWeekChallengeNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // pack the meta - : iWeekChallengeResetNum   本周已重置挑战次数
            iRet = destBuf.writeInt32(this.iWeekChallengeResetNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }


            // Reaching this point means all six writes succeeded.
            return iRet;
        }
        #endregion

        #region TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        /// <summary>
        /// Same array validation as pack.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType unpackRet = unpack(ref hostBuf, cutVer);
            // Set even after a failed unpack, giving the read buffer's used size at the point
            // where reading stopped.
            usedSize = hostBuf.getUsedSize();

            return unpackRet;
        }
        #endregion

        #region TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        /// <summary>
        /// Reads the six fields with readInt32 in pack's order. If a read fails, earlier fields
        /// keep their new values and later fields keep their old ones.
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

            // unpack the meta - : iWeekBestScore
            iRet = srcBuf.readInt32(ref this.iWeekBestScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // unpack the meta - : iWeekScoreTime
            iRet = srcBuf.readInt32(ref this.iWeekScoreTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // unpack the meta - : iMonthBestLayer
            iRet = srcBuf.readInt32(ref this.iMonthBestLayer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // unpack the meta - : iMonthLayerTime
            iRet = srcBuf.readInt32(ref this.iMonthLayerTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // unpack the meta - : iWeekChallengeNum   本周已随机挑战次数
            iRet = srcBuf.readInt32(ref this.iWeekChallengeNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // unpack the meta - : iWeekChallengeResetNum   本周已重置挑战次数
            iRet = srcBuf.readInt32(ref this.iWeekChallengeResetNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }


            return iRet;
        }
        #endregion

        #region TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        /// <summary>
        /// Same validation as unpack, and usedSize is set on failure too.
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
            // The only difference from unpack is this disableEndian call on srcBuf before the six
            // reads.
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

            // load the meta - : iWeekBestScore
            iRet = srcBuf.readInt32(ref this.iWeekBestScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // load the meta - : iWeekScoreTime
            iRet = srcBuf.readInt32(ref this.iWeekScoreTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // load the meta - : iMonthBestLayer
            iRet = srcBuf.readInt32(ref this.iMonthBestLayer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // load the meta - : iMonthLayerTime
            iRet = srcBuf.readInt32(ref this.iMonthLayerTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // load the meta - : iWeekChallengeNum   本周已随机挑战次数
            iRet = srcBuf.readInt32(ref this.iWeekChallengeNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // load the meta - : iWeekChallengeResetNum   本周已重置挑战次数
            iRet = srcBuf.readInt32(ref this.iWeekChallengeResetNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }


            return iRet;
        }
        #endregion

        #region TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        /// <summary>
        /// buffer receives the visual text even when visRet reports an error.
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
        /// Prints each field in decimal through printVariable, at the caller's indent and
        /// separator, stopping at the first failing print.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // visualize the meta - : iWeekBestScore
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeekBestScore]", "{0:d}", iWeekBestScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // visualize the meta - : iWeekScoreTime
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeekScoreTime]", "{0:d}", iWeekScoreTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // visualize the meta - : iMonthBestLayer
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMonthBestLayer]", "{0:d}", iMonthBestLayer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // visualize the meta - : iMonthLayerTime
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMonthLayerTime]", "{0:d}", iMonthLayerTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // visualize the meta - : iWeekChallengeNum   本周已随机挑战次数
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeekChallengeNum]", "{0:d}", iWeekChallengeNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            // visualize the meta - : iWeekChallengeResetNum   本周已重置挑战次数
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeekChallengeResetNum]", "{0:d}", iWeekChallengeResetNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }


            return iRet;
        }
        #endregion

        #region TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        /// <summary>
        /// Checks the array length against size and delegates, so the result is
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
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        #endregion

    }
    #endregion
}
