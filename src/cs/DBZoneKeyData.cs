/*
 * Converts a zone key, made of two UInt32 values dwZoneID and dwRegPlayerCnt, to and from bytes,
 * always in that order and with no length prefixes or variable parts. pack and unpack use the TDR
 * buffers directly, and load reads the same two values after calling disableEndian on the read
 * buffer. Each byte-array overload checks the buffer and calls its buffer overload. visualize
 * prints both values in decimal, and getSizeInfo always reports that no size information is set.
 */
using tsf4g_tdr_csharp;

namespace cs
{
    public class DBZoneKeyData : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Always first in the stream; all of pack, unpack, load and visualize handle it before
        /// dwRegPlayerCnt.
        /// </summary>
        public uint dwZoneID; /*id zone*/
        public uint dwRegPlayerCnt;


        public DBZoneKeyData()
        {
        }

        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// buffer and usedSize are updated only when packing succeeds; a null or empty array, or a
        /// size larger than it, is rejected first.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // cutVer 0 or above 1 becomes 1, and since BASEVERSION is also 1, the too-small branch
            // can only be reached with a cutVer between 1 and 0, which never happens.
            if ((0 == cutVer) || (CURRVERSION < cutVer)) cutVer = CURRVERSION;
            if (BASEVERSION > cutVer) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


            iRet = destBuf.writeUInt32(dwZoneID);//加zone号
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = destBuf.writeUInt32(dwRegPlayerCnt);//加人数标记
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            return iRet;
        }


        /// <summary>
        /// usedSize is set even on failure, so it shows how many bytes were consumed before the
        /// error.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer) cutVer = CURRVERSION;
            if (BASEVERSION > cutVer) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


            iRet = srcBuf.readUInt32(ref this.dwZoneID);	// dwZoneID
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = srcBuf.readUInt32(ref this.dwRegPlayerCnt);	// dwRegPlayerCnt
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            return iRet;
        }


        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian is applied to the caller's buffer before the two values are read, and
            // this method does not switch it back.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer) cutVer = CURRVERSION;
            if (BASEVERSION > cutVer) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


            iRet = srcBuf.readUInt32(ref this.dwZoneID);	// dwZoneID
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = srcBuf.readUInt32(ref this.dwRegPlayerCnt);	// dwRegPlayerCnt
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            return iRet;
        }


		#region visualize 名称可视化相关实现
		/// <summary>
		/// The collected text is assigned to buffer even when an error is returned.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }



        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwZoneID]", "{0:d}",this.dwZoneID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwRegPlayerCnt]", "{0:d}",this.dwRegPlayerCnt);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            return iRet;
        }
		#endregion
		#region getSizeInfo 变长信息偏移量获取相关实现
		/// <summary>
		/// Unlike pack and unpack, this checks only the array length and size, not null, before
		/// delegating.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo);
        }



        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        #endregion
    }
}
