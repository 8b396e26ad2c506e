/*
 * Defines three message records that convert between objects and a binary buffer through the TDR
 * library: a record of a count plus up to 10 ItemDB entries, one mail made of an index and an
 * OffMsg, and a list of up to 99 such mails. Each record offers pack to write, unpack to read a
 * variable-length form, load to read a fixed-slot form, and visualize to render text. Every byte[]
 * overload wraps a TdrWriteBuf, TdrReadBuf or TdrVisualBuf and calls the buffer overload of the
 * same name. Nested records reuse the caller's buffer object, so fields are written and read
 * strictly in declaration order. Any non-success code ends the call at once and is passed up
 * unchanged.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
    /// <summary>
    /// Record with four scalar fields, a count iNum and up to 10 ItemDB entries; pack, unpack and
    /// visualize treat only the first iNum entries as live.
    /// </summary>
    public class CSItemChgS : tsf4g_csharp_interface, IPackable, IUnpackable 
    {
	    public short nEno;
	    public Int32 iType;
	    public Int32 iOp;
	    public sbyte chHideSysNotice;
	    public Int32 iNum;
	    /// <summary>
	    /// Created with 10 non-null entries so pack can index up to the limit without null checks;
	    /// unpack may replace it with a longer array, and load with a 10-slot one when it holds
	    /// fewer than 10.
	    /// </summary>
	    public ItemDB[] astItems;
	    public CSItemChgS() 
	    {
		    astItems = new ItemDB[10];
		    for(int i = 0; i < 10; ++i)
		    {
			    astItems[i] = new ItemDB();
		    }
	    }

        /// <summary>
        /// Accepted cutVer range: 0 or anything above CURRVERSION is raised or lowered to 53,
        /// values from 1 to 53 pass through, and nothing below 1 reaches the checks because 0 is
        /// caught first.
        /// </summary>
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 53;
        /// <summary>
        /// Does no setup and always reports success; the constructor already allocated the entries.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Checks that buffer is non-empty and that size does not exceed its length, then packs.
        /// buffer and usedSize are updated only on success; on failure usedSize keeps the caller's
        /// value.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER ;

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }


        /// <summary>
        /// Writes nEno (2 bytes), iType (4), iOp (4), chHideSysNotice (1) and iNum (4), then iNum
        /// entries, so the header takes 15 bytes before any ItemDB data.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Example: cutVer 0 or 60 becomes 53, and cutVer 20 stays 20; the adjusted value is
            // also passed down to every ItemDB.pack call.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


		    iRet = destBuf.writeInt16(nEno);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = destBuf.writeInt32(iType);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = destBuf.writeInt32(iOp);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = destBuf.writeInt8(chHideSysNotice);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    // iNum is written before its range is checked, so when one of the three checks below
		    // fails, destBuf already holds the 15 header bytes.
		    iRet = destBuf.writeInt32(iNum);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    // Count must lie in 0..10; for example iNum 11 gives TDR_ERR_REFER_SURPASS_COUNT and
		    // iNum -1 gives TDR_ERR_MINUS_REFER_VALUE.
		    if (0 > iNum)
		    {
			    return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE ;
		    }

		    if (10 < iNum)
		    {
			    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT ;
		    }

		    // Catches a caller-assigned array shorter than iNum, such as a 5-slot array with iNum
		    // 8, before indexing past its end.
		    if (astItems.Length < iNum)
		    {
			    return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		    }


		    // Only the first iNum entries are written; with iNum 0 the loop is skipped and the
		    // record ends after the header.
		    for ( int i = 0; i < iNum; ++i )
		    {
			    iRet = astItems[i].pack(ref destBuf, cutVer);

			    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
			    {
				    return iRet;
			    }
		    }


            return iRet;
        }


        /// <summary>
        /// usedSize is set even when unpack fails, giving how far the reader got before the error.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER ;
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Reads the same field order that pack writes, so changing either method's order requires
        /// the same change in the other.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


		    iRet = srcBuf.readInt16(ref nEno);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readInt32(ref iType);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readInt32(ref iOp);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readInt8(ref chHideSysNotice);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readInt32(ref iNum);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    // The count read from the buffer is range-checked before it is used as an array size
		    // or loop bound.
		    if (0 > iNum)
		    {
			    return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE ;
		    }

		    if (10 < iNum)
		    {
			    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT ;
		    }

		    // The array is grown only when it is too short and is never shrunk. Example: with 10
		    // slots and iNum 3, slots 3 to 9 keep whatever they held before the read.
		    if ( astItems.Length < iNum )
		    {
			    astItems = new ItemDB[iNum];
			    for ( int i = 0; i < iNum; ++i )
			    {
				    astItems[i] = new ItemDB();
			    }
		    }


		    // An entry that fails part way leaves the earlier entries already overwritten and the
		    // failing one partly filled.
		    for ( int i = 0; i < iNum; ++i )
		    {
			    iRet = astItems[i].unpack(ref srcBuf, cutVer);

			    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
			    {
				    return iRet;
			    }
		    }


            return iRet;
        }

        /// <summary>
        /// Fixed-slot counterpart of the byte[] unpack; usedSize reflects how far the reader got,
        /// success or not.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER ;
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Reads the five scalar fields and then all 10 entry slots whatever iNum says, so a fixed
        /// layout always consumes 10 ItemDB records.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Called on the caller's reader before any field is read, ahead of the version check.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


		    iRet = srcBuf.readInt16(ref nEno);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readInt32(ref iType);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readInt32(ref iOp);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readInt8(ref chHideSysNotice);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    // Unlike unpack, this path does not range-check iNum; the slot loop below uses the
		    // constant 10 instead.
		    iRet = srcBuf.readInt32(ref iNum);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    // Rebuilds the array only when it holds fewer than 10 slots; a longer array from an
		    // earlier unpack is kept, and slots past 10 are not read.
		    if ( astItems.Length < 10 )
		    {
			    astItems = new ItemDB[10];
			    for ( int i = 0; i < 10; ++i )
			    {
				    astItems[i] = new ItemDB();
			    }
		    }


		    for ( int i = 0; i < 10; ++i )
		    {
			    iRet = astItems[i].load(ref srcBuf, cutVer);

			    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
			    {
				    return iRet;
			    }
		    }


            return iRet;
        }

        /// <summary>
        /// Builds a fresh TdrVisualBuf and copies its text into buffer even when visualize stops
        /// early, so a failure leaves partial output.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// Prints each scalar field, then one header line plus the nested text for each live entry;
        /// iNum is printed before it is range-checked.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nEno]", "{0:d}", nEno);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iType]", "{0:d}", iType);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iOp]", "{0:d}", iOp);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    // The single-byte flag is printed as two hex digits, for example 1 appears as 0x01.
		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chHideSysNotice]", "0x{0:x2}", chHideSysNotice);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNum]", "{0:d}", iNum);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    if (0 > iNum)
		    {
			    return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		    }

		    if (10 < iNum)
		    {
			    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		    }

		    for ( int i = 0; i < iNum; ++i )
		    {
			    // Null entries are skipped silently, so neither their header nor their contents
			    // appear in the text.
			    if ( null == astItems[i] )
			    {
				    continue;
			    }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astItems]", i, true);
			    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			    {
				    return iRet;
			    }

                // A negative indent is passed on unchanged and a non-negative one grows by one per
                // nesting level. Example: indent 0 prints item fields at indent 1.
                if (0 > indent)
                {
				    iRet = astItems[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = astItems[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
		    }

            return iRet;
        }

        /// <summary>
        /// Validates the buffer and wraps it, but the result comes only from the overload below.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO ;
        }
    }



    /// <summary>
    /// One mail entry: a 2-byte index followed by an OffMsg body, with no count or array of its
    /// own.
    /// </summary>
    public class CSMail : tsf4g_csharp_interface, IPackable, IUnpackable 
    {
	    public short nMailIndex;
	    /// <summary>
	    /// Allocated in the constructor and reused by unpack and load, which fill it in place.
	    /// </summary>
	    public OffMsg stMailData;
        public CSMail()
        {
            stMailData = new OffMsg();
        }
        public static readonly UInt32 BASEVERSION = 1;
        /// <summary>
        /// cutVer 0 or above 50 becomes 50; this adjusted value is what OffMsg receives.
        /// </summary>
        public static readonly UInt32 CURRVERSION = 50;
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Same contract as the item record: buffer and usedSize change only when packing succeeds.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER ;

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }


        /// <summary>
        /// Writes nMailIndex and then delegates the body to OffMsg, sharing one destBuf so the body
        /// follows the index directly.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


		    iRet = destBuf.writeInt16(nMailIndex);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = stMailData.pack(ref destBuf, cutVer);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

            return iRet;
        }


        /// <summary>
        /// usedSize is reported whether or not the read succeeded.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER ;
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Mirror of pack; reads the index, then lets OffMsg consume its own bytes from the same
        /// reader.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


		    iRet = srcBuf.readInt16(ref nMailIndex);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = stMailData.unpack(ref srcBuf, cutVer);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

            return iRet;
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER ;
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Fixed-layout read of the index and body; the endian call runs on the shared reader
        /// before the version check, as in the other records.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


		    iRet = srcBuf.readInt16(ref nMailIndex);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    // The body is read through OffMsg.load, keeping the whole mail on the fixed-layout
		    // path.
		    iRet = stMailData.load(ref srcBuf, cutVer);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

            return iRet;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// Prints the index, then a header for the body, then the body's own fields one level
        /// deeper.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nMailIndex]", "{0:d}", nMailIndex);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stMailData]", true);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

            // As with array entries, a negative indent is kept, while indent 2 would print the
            // body at 3.
            if (0 > indent)
            {
			    iRet = stMailData.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = stMailData.visualize(ref destBuf, indent + 1, separator);
            }
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO; sizeInfo is left untouched.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO ;
        }
    }

    /// <summary>
    /// List of up to 99 mails with a 2-byte count; the count decides how many are packed, unpacked
    /// or shown, while load always handles all 99 slots.
    /// </summary>
    public class CSMailListS : tsf4g_csharp_interface, IPackable, IUnpackable 
    {
	    public short nNum;
	    public CSMail[] astList;
	    public CSMailListS() 
	    {
		    // Filled with 99 non-null mails so every slot up to the limit can be packed or loaded
		    // without allocation.
		    astList = new CSMail[99];
		    for(int i = 0; i < 99; ++i)
		    {
			    astList[i] = new CSMail();
		    }
	    }

        public static readonly UInt32 BASEVERSION = 1;
        /// <summary>
        /// cutVer 0 or above 50 becomes 50 and the adjusted value is handed to each CSMail.
        /// </summary>
        public static readonly UInt32 CURRVERSION = 50;
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER ;

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }


        /// <summary>
        /// Writes the 2-byte count and then that many mails, each through CSMail.pack on the same
        /// destBuf.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


		    // nNum is written before validation, so a failing check leaves these two bytes in
		    // destBuf.
		    iRet = destBuf.writeInt16(nNum);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    // Count must lie in 0..99; for example nNum 100 gives TDR_ERR_REFER_SURPASS_COUNT.
		    if (0 > nNum)
		    {
			    return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE ;
		    }

		    if (99 < nNum)
		    {
			    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT ;
		    }

		    // Stops a shorter caller-assigned array from being indexed past its end, such as 20
		    // slots with nNum 30.
		    if (astList.Length < nNum)
		    {
			    return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		    }


		    for ( int i = 0; i < nNum; ++i )
		    {
			    iRet = astList[i].pack(ref destBuf, cutVer);

			    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
			    {
				    return iRet;
			    }
		    }


            return iRet;
        }


        /// <summary>
        /// usedSize is reported whether or not the read succeeded, as in the other records.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER ;
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Reads the count, validates it, then reads that many mails; mails past the count are not
        /// touched.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


		    iRet = srcBuf.readInt16(ref nNum);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    if (0 > nNum)
		    {
			    return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE ;
		    }

		    if (99 < nNum)
		    {
			    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT ;
		    }

		    // Grows the array only when shorter than nNum. Example: the constructor's 99 slots
		    // with nNum 4 are reused, and slots 4 to 98 keep earlier data.
		    if ( astList.Length < nNum )
		    {
			    astList = new CSMail[nNum];
			    for ( int i = 0; i < nNum; ++i )
			    {
				    astList[i] = new CSMail();
			    }
		    }


		    for ( int i = 0; i < nNum; ++i )
		    {
			    iRet = astList[i].unpack(ref srcBuf, cutVer);

			    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
			    {
				    return iRet;
			    }
		    }


            return iRet;
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER ;
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Reads the count and then all 99 mail slots, each with CSMail.load, so the fixed layout
        /// always holds 99 mails.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


		    // nNum is not range-checked here; the slot loop below is driven by the constant 99.
		    iRet = srcBuf.readInt16(ref nNum);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    // Rebuilds only when fewer than 99 slots exist; a longer array is kept and only its
		    // first 99 are read.
		    if ( astList.Length < 99 )
		    {
			    astList = new CSMail[99];
			    for ( int i = 0; i < 99; ++i )
			    {
				    astList[i] = new CSMail();
			    }
		    }


		    for ( int i = 0; i < 99; ++i )
		    {
			    iRet = astList[i].load(ref srcBuf, cutVer);

			    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
			    {
				    return iRet;
			    }
		    }


            return iRet;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// Prints nNum, then each live, non-null mail under an indexed header with its fields one
        /// level deeper.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nNum]", "{0:d}", nNum);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    // These checks run after nNum has been printed, so an out-of-range count still shows
		    // up in the text before the error.
		    if (0 > nNum)
		    {
			    return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		    }

		    if (99 < nNum)
		    {
			    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		    }

		    for ( int i = 0; i < nNum; ++i )
		    {
			    if ( null == astList[i] )
			    {
				    continue;
			    }

                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astList]", i, true);
			    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			    {
				    return iRet;
			    }

                if (0 > indent)
                {
				    iRet = astList[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = astList[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
		    }

            return iRet;
        }

        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without setting sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO ;
        }
    }
}
