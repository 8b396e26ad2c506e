/*
 * Holds a table of up to 20 ResSvrFuncSwitch entries together with a count, iTotal, and moves it
 * through TDR streams. pack and unpack treat the data as variable length: a 32-bit count followed
 * by that many element records. load reads the count and then always 20 elements, whatever the
 * count says. Each element's stream overload is called in turn with the same cut version, and the
 * first error from any element ends the whole operation. visualize prints the count and then each
 * of the first iTotal entries, one indent level deeper.
 */
using System;
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace conf
{
    //服务器功能开关配置
    public class ResSvrFuncSwitchTab : tsf4g_csharp_interface , IPackable, IUnpackable
    {
        /// <summary>
        /// Fills all 20 slots up front, so pack, unpack and load find non-null elements in a
        /// default-built table without allocating.
        /// </summary>
        public ResSvrFuncSwitchTab()
        {
            astData = new ResSvrFuncSwitch[20];

            for (int i=0; i < 20; ++i)
            {
                astData[i] = new ResSvrFuncSwitch();
            }
        }
        /// <summary>
        /// Same clamping rule as the element type. With both values at 1, any requested cut version
        /// becomes 1 before it is passed to the elements.
        /// </summary>
        public static readonly uint BASEVERSION = (uint)(1);
        public static readonly uint CURRVERSION = (uint)(1);

        public ErrorType construct()
        {
            return ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// On success the caller's buffer and usedSize are updated; after an error they keep their
        /// earlier values.
        /// </summary>
        public ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf hsb = new TdrWriteBuf(ref buffer, size);
            ErrorType terr = pack(ref hsb, cutVer);

            if (terr == ErrorType.TDR_NO_ERROR)
            {
                buffer = hsb.getBeginPtr();
                usedSize = hsb.getUsedSize();
            }

            return terr;
        }

        /// <summary>
        /// The count is written before it is range-checked, so a rejected count has already gone
        /// into destBuf. Only the first iTotal elements are packed. For example, iTotal 3 gives 4 +
        /// 3 × 3 = 13 bytes by type width, and slots 3 to 19 are not written.
        /// </summary>
        public ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            ErrorType terr = ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            terr = destBuf.writeInt32(iTotal);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            // A negative count and a count above 20 are rejected with different errors, so the
            // caller can tell the two cases apart.
            if (0 > iTotal)
            {
                return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if (20 < iTotal)
            {
                return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Only a caller that swapped in a shorter astData can reach this check. pack refuses
            // such an array and does not grow it.
            if (astData.Length < iTotal)
            {
                return ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }

            for (int i=0; i < iTotal; ++i)
            {
                terr = astData[i].pack(ref destBuf, cutVer);

                if (ErrorType.TDR_NO_ERROR != terr)
                {
                    return terr;
                }
            }


            return terr;
        }

        /// <summary>
        /// usedSize is set even on failure, so it reports how many bytes were consumed before the
        /// error.
        /// </summary>
        public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            ErrorType terr = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return terr;
        }

        /// <summary>
        /// Reads the count and checks it against 0 and 20 before reading any element, so an
        /// out-of-range count stops the read before any element is touched.
        /// </summary>
        public ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            ErrorType terr = ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            terr = srcBuf.readInt32(ref iTotal);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            if (0 > iTotal)
            {
                return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if (20 < iTotal)
            {
                return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // The array grows only when it is too short, and then to exactly iTotal, never 20; it
            // never shrinks. With a 20-slot array and iTotal 5, slots 5 to 19 keep the contents
            // they had before.
            if (astData.Length < iTotal)
            {
                astData = new ResSvrFuncSwitch[iTotal];

                for (int i=0; i < iTotal; ++i)
                {
                    astData[i] = new ResSvrFuncSwitch();
                }
            }

            // Existing element objects are reused and overwritten in place, with no new
            // allocation.
            for (int i = 0; i < iTotal; ++i)
            {
                terr = astData[i].unpack(ref srcBuf, cutVer);

                if (ErrorType.TDR_NO_ERROR != terr)
                {
                    return terr;
                }
            }


            return terr;
        }

        public ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            ErrorType terr = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return terr;
        }

        /// <summary>
        /// Reads iTotal without range-checking it, then loads all 20 slots in fixed order. By type
        /// width that is 4 + 20 × 3 = 64 bytes, whatever iTotal holds.
        /// </summary>
        public ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            ErrorType terr = ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            terr = srcBuf.readInt32(ref iTotal);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }

            // Tops the array up to 20 slots first, so the fixed 20-element loop below never
            // indexes past its end.
            if (astData.Length < 20)
            {
                astData = new ResSvrFuncSwitch[20];

                for (int i=0; i < 20; ++i)
                {
                    astData[i] = new ResSvrFuncSwitch();
                }
            }

            for (int i = 0; i < 20; ++i)
            {
                terr = astData[i].load(ref srcBuf, cutVer);

                if (ErrorType.TDR_NO_ERROR != terr)
                {
                    return terr;
                }
            }


            return terr;
        }

        public ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf visualBuf = new TdrVisualBuf();
            ErrorType terr = visualize(ref visualBuf, indent, separator);
            buffer = visualBuf.getVisualBuf();
            return terr;
        }

        /// <summary>
        /// iTotal is printed before it is range-checked, so an out-of-range count still appears in
        /// the output just before the error is returned.
        /// </summary>
        public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            ErrorType terr = ErrorType.TDR_NO_ERROR;

            terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);

            if (ErrorType.TDR_NO_ERROR != terr)
            {
                return terr;
            }
            if (0 > iTotal)
            {
                return ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if (20 < iTotal)
            {
                return ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            for (int i = 0; i < iTotal; ++i)
            {
                // Null slots are skipped entirely, with no index header printed for them.
                if (astData[i] == null)
                {
                    continue;
                }

                terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);

                if (ErrorType.TDR_NO_ERROR != terr)
                {
                    return terr;
                }

                // A negative indent is passed to the elements unchanged. Otherwise each element is
                // printed one level deeper, so an indent of 2 gives elements at 3.
                if (0 > indent)
                {
                    terr = astData[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    terr = astData[i].visualize(ref destBuf, indent + 1, separator);
                }

                if (ErrorType.TDR_NO_ERROR != terr)
                {
                    return terr;
                }
            }

            return terr;
        }

        /// <summary>
        /// After the array check, this returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, because the table has
        /// no size field to read.
        /// </summary>
        public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

        /// <summary>
        /// pack and unpack treat iTotal as the number of leading astData entries in use, limited to
        /// 0 to 20. load reads iTotal but does not use it to limit the elements it reads.
        /// </summary>
        public Int32 iTotal;
        public ResSvrFuncSwitch[] astData;

    };
}
