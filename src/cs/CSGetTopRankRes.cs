/*
 * Converts a ranking response between its object form and the TDR binary form, and renders it as
 * text. Each byte-array overload wraps the array in a TdrWriteBuf or TdrReadBuf and hands it to
 * the buffer overload, which handles the scalar fields in one fixed order and then the
 * CSUserRankInfo entries. Each entry does its own encoding with the same cutVer. pack, unpack and
 * visualize handle the first nPerPage entries and accept a count from 0 to 10. load calls
 * disableEndian on the reader and always reads all ten entries, whatever nPerPage holds.
 */
using tsf4g_tdr_csharp;


namespace cs
{
    public class CSGetTopRankRes : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// These two values bound cutVer. Every pack, unpack and load maps a cutVer of 0, or one
        /// above 77, to 77, keeps any value from 1 to 77, and passes the result on to each entry.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 77;

        public sbyte chScoreType;
        public int iLastRankNo;
        public int iRankNo;
        public int iTotalRank;
        public short nRankNum;
        public short nTotalPage;
        public short nCurrentPage;
        /// <summary>
        /// Element count for astUserRankInfo. pack, unpack and visualize handle only this many
        /// leading entries and reject a value below 0 or above 10. load reads it but does not use
        /// it.
        /// </summary>
        public short nPerPage;
        /// <summary>
        /// Fixed pool of entries, at most ten of which are ever serialized. unpack and load write
        /// into the existing objects rather than building new ones.
        /// </summary>
        public CSUserRankInfo[]astUserRankInfo;
        public CSGetTopRankRes ()
        {
            // Ten slots are filled in advance so every loop below can index any slot up to the
            // limit without a null check.
            astUserRankInfo = new CSUserRankInfo[10];
            for (int i=0; i < 10; i++)
            {
                astUserRankInfo[i] = new CSUserRankInfo();
            }
        }

        /// <summary>
        /// Nothing to set up beyond what the constructor already allocated, so this always reports
        /// success.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Byte-array entry point. It rejects a null or empty array and a size larger than the
        /// array. The caller gets back the buffer start and the number of bytes written only on
        /// success; on failure usedSize keeps the value passed in.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrWriteBuf writeBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType ret = pack(ref writeBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            buffer =  writeBuf.getBeginPtr();
            usedSize = writeBuf.getUsedSize();
            return ret;
        }
        
        /// <summary>
        /// No field tags go into the stream, so this write order must match unpack and load
        /// exactly: one Int8, three Int32, four Int16, then the entries.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            
            
            // Examples: cutVer 0 becomes 77, cutVer 200 becomes 77, and cutVer 40 stays 40.
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = destBuf.writeInt8(chScoreType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt32(iLastRankNo);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt32(iRankNo);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt32(iTotalRank);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt16(nRankNum);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt16(nTotalPage);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt16(nCurrentPage);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = destBuf.writeInt16(nPerPage);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // Count checks come before any entry is written. Example: nPerPage 12 gives
            // TDR_ERR_REFER_SURPASS_COUNT, and -1 gives TDR_ERR_MINUS_REFER_VALUE.
            if (0 > nPerPage)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (10 < nPerPage)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Guards against a caller that replaced the array with a shorter one. Example: a
            // 2-slot array with nPerPage 5 fails here and does not index past the end.
            if (astUserRankInfo.Length < nPerPage)
            {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }

            // Only the leading entries go out. With nPerPage 3, entries 0 to 2 are written and
            // entries 3 to 9 are ignored.
            for (int i = 0; i < nPerPage; i++)
            {
                ret = astUserRankInfo[i].pack(ref destBuf, cutVer);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }

            return ret;
        }
        
        /// <summary>
        /// usedSize is set even when decoding fails, so the caller can see how far the reader got.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf readBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType ret = unpack(ref readBuf, cutVer);
            usedSize = readBuf.getUsedSize();
            return ret;
        }
        
        /// <summary>
        /// Fields are overwritten in place as they are read. If a read fails partway, the object
        /// holds new values up to that field and earlier values after it.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readInt8(ref chScoreType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iLastRankNo);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iRankNo);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iTotalRank);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nRankNum);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nTotalPage);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nCurrentPage);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nPerPage);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // The count read from the stream must pass these bounds before it is used to size or
            // index the array.
            if (0 > nPerPage)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (10 < nPerPage)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // The array is replaced only when it is shorter than the count. The new array has
            // exactly nPerPage fresh entries, so a 2-slot array with nPerPage 5 becomes a 5-slot
            // array.
            if (astUserRankInfo.Length < nPerPage)
            {
                astUserRankInfo = new CSUserRankInfo[nPerPage];
                for (int i=0; i < nPerPage; i++)
                {
                    astUserRankInfo[i] = new CSUserRankInfo();
                }
            }
            // Slots beyond nPerPage are not touched. With nPerPage 3, entries 3 to 9 keep whatever
            // they held before the call.
            for (int i = 0; i < nPerPage; i++)
            {
                ret = astUserRankInfo[i].unpack(ref srcBuf, cutVer);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }

            return ret;
        }
        
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf readBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType ret = load(ref readBuf, cutVer);
            usedSize = readBuf.getUsedSize();
            return ret;
        }
        
        /// <summary>
        /// Reads the same fields as unpack, in the same order. Before reading, it calls
        /// disableEndian on the shared reader, and that reader is then passed to every nested load.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readInt8(ref chScoreType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iLastRankNo);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iRankNo);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32(ref iTotalRank);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nRankNum);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nTotalPage);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nCurrentPage);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nPerPage);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // Makes sure all ten slots exist, because the loop below reads exactly ten entries.
            if (astUserRankInfo.Length < 10)
            {
                astUserRankInfo =  new  CSUserRankInfo[10];
                for (int i=0; i < 10; i++)
                {
                    astUserRankInfo[i] = new CSUserRankInfo();
                }
            }
            // Always ten entries, independent of nPerPage. The stream for load must therefore hold
            // all ten entries even when fewer are in use.
            for (int i = 0; i < 10; i++)
            {
                ret = astUserRankInfo[i].load(ref srcBuf, cutVer);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }

            return ret;
        }
        
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }
        
        /// <summary>
        /// Prints each scalar in field order, then one header line plus a nested dump for each of
        /// the first nPerPage entries. The first error stops the output where it is.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            // Hex with two digits; for example a chScoreType of -1 prints as 0xff and 5 prints as
            // 0x05.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chScoreType]", "0x{0:x2}", chScoreType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLastRankNo]", "{0:d}", iLastRankNo);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRankNo]", "{0:d}", iRankNo);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotalRank]", "{0:d}", iTotalRank);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nRankNum]", "{0:d}", nRankNum);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTotalPage]", "{0:d}", nTotalPage);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nCurrentPage]", "{0:d}", nCurrentPage);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPerPage]", "{0:d}", nPerPage);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            // The same 0 to 10 bounds as pack, checked after the scalars are printed, so an
            // out-of-range count still leaves the scalar lines in destBuf.
            if (0 > nPerPage)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (10 < nPerPage)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < nPerPage; i++)
            {
                // Null slots are skipped silently, so a sparse array prints only its populated
                // entries.
                if (null != astUserRankInfo[i])
                {
                    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astUserRankInfo]", i, true);
                    if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return ret;
                    }
                    
                    // A negative indent is passed through unchanged. Otherwise each nested entry
                    // is indented one level deeper than this object.
                    if (0 > indent)
                    {
                        ret = astUserRankInfo[i].visualize(ref destBuf, indent, separator);
                    }
                    else
                    {
                        ret = astUserRankInfo[i].visualize(ref destBuf, indent+1, separator);
                    }
                    if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return ret;
                    }
                }
            }

            return ret;
        }
        
        /// <summary>
        /// Checks the array length and size, then hands off to the reader overload.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        
        /// <summary>
        /// No size field is defined for this type, so this always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
