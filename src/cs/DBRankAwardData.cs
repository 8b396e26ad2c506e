/*
 * Holds a fixed table of 128 DBRankAwardItem entries plus a 16-bit count, and converts it to and
 * from byte buffers and readable text. The byte[] overloads of pack, unpack and load check the
 * array, wrap it in a write or read buffer and pass it to the buffer overloads. Those overloads
 * handle nNum first and then every table entry in index order, calling the matching method on each
 * DBRankAwardItem with the same buffer and cutVer. load follows the same path as unpack but first
 * calls disableEndian on the read buffer. Every method returns an error code instead of throwing
 * and stops at the first failure.
 */
namespace cs
{
    /// <summary>
    /// struct DBRankAwardData
    /// </summary>
	public class DBRankAwardData : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{

        /// <summary>
        /// Written and read as a 16-bit integer ahead of the table. The pack, unpack and load loops
        /// never use it as a limit, so all 128 entries go through whatever its value.
        /// </summary>
        public short nNum;
        /// <summary>
        /// Always 128 entries, and every slot goes on the wire. The packed form is therefore one
        /// 16-bit field followed by 128 entries, each an 8-bit field and a 32-bit field.
        /// </summary>
        public DBRankAwardItem[] astRankAwardItem;

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        public DBRankAwardData()
        {
            // Every slot is filled here because pack, unpack and load call methods on each element
            // with no null check; visualize alone skips null slots.
            astRankAwardItem = new DBRankAwardItem[128];
            for (int i = 0; i <128; i++)
            {
                astRankAwardItem[i] = new DBRankAwardItem();
            }
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }


        /// <summary>
        /// A null or empty array, or a size larger than the array, returns
        /// TDR_ERR_INVALID_BUFFER_PARAMETER before anything is written. On success the caller's
        /// buffer reference is replaced with the write buffer's begin pointer and usedSize gets the
        /// count written; on failure both keep their prior values.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0, or one above CURRVERSION, means the current version. With both
            // constants at 1, a cutVer of 0 or 7 becomes 1, so the check below returns for no
            // input.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            // The count comes first and the entries follow in index order, the same order unpack
            // and load read them back.
            iRet = destBuf.writeInt16(nNum);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            for (int i = 0; i < 128; ++i)
            {
                // Each entry receives the already normalised cutVer. The first failing entry ends
                // the pack, and the bytes written before it stay in destBuf.
                iRet = astRankAwardItem[i].pack(ref destBuf, cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// usedSize is set even when unpack fails, so it reports how far the read got. A size
        /// larger than the array is rejected before any read.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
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
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // A failure partway through leaves the fields already read with their new values and
            // all later entries with their old ones.
            iRet = srcBuf.readInt16(ref nNum);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            for (int i = 0; i < 128; ++i)
            {
                iRet = astRankAwardItem[i].unpack(ref srcBuf, cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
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
			// This call is the only step that sets load apart from unpack. Each entry's load calls
			// it again on the same shared srcBuf.
			srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt16(ref nNum);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            for (int i = 0; i < 128; ++i)
            {
                iRet = astRankAwardItem[i].load(ref srcBuf, cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
      
            // nNum is printed in decimal under the label [nNum], before any entry.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nNum]", "{0:d}", nNum);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            for (int i = 0; i < 128; ++i)
            {
                if (null != astRankAwardItem[i])
                {
                    // Prints a heading for element i of astRankAwardItem, before that entry prints
                    // its own fields.
                    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astRankAwardItem]", i, true);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }

                    // A negative indent is passed down unchanged. A zero or positive indent grows
                    // by one, so an entry's fields print one level deeper than its heading; for
                    // example, indent 2 gives 3.
                    if (0 > indent)
                    {
			            iRet = astRankAwardItem[i].visualize(ref destBuf, indent, separator);
                    }
                    else
                    {
			            iRet = astRankAwardItem[i].visualize(ref destBuf, indent+1, separator);
                    }
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    {
                        return iRet;
                    }
                }
            }
            return iRet;
        }

        /// <summary>
        /// Checks only the array length and size. The buffer overload it calls never reads and
        /// always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, leaving sizeInfo unchanged.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
