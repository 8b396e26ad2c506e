/*
 * Converts three record types between public fields and a binary stream through a shared buffer
 * library: a guide record with six small fields, a table holding a count plus up to 256 guide
 * records, and a record of two integers. Each type pairs a byte-array entry point, which checks
 * the array and wraps it in a read or write buffer, with an overload that does the work on that
 * buffer. The table's buffer overloads call the matching overload of each guide record on the same
 * buffer, so the records lie back to back after the count. Results are error codes rather than
 * exceptions, and each run of writes, reads or prints stops at the first code other than
 * TDR_NO_ERROR. Besides pack and unpack, each type has a load path that reads after calling
 * disableEndian on the buffer, and a visualize path that renders the fields as text.
 */
namespace conf {
    /// <summary>
    /// Each instance is a mutable record: the read overloads overwrite its fields in place, so one
    /// instance can be reused for many reads, and fields that a failed read did not reach keep
    /// their earlier values.
    /// </summary>
    public class ResGuide : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
        public int iTaskId;
        public byte bType;
        public int iStage;
        public byte bUiType;
        public sbyte chUiName;
        public sbyte chTip;
        public ResGuide() {
        }
        /// <summary>
        /// The version pair bounds the cutVer argument; with both at 1, the normalization in each
        /// overload turns any incoming cutVer (0, 1 or 7, say) into 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// All fields are value types that start at zero, so there is nothing to set up and this
        /// only reports success.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array, before any buffer is
        /// built; the buffer overload then writes from the start of the wrapped area.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrWriteBuf destBuf=new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf,cutVer);
            
            // Only on success are the array reference and usedSize replaced from the write buffer;
            // after any failure both keep the caller's values, so usedSize is meaningful only
            // after TDR_NO_ERROR.
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet) {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0 is treated like the newest version and one above CURRVERSION is
            // clamped down, so callers may pass 0 without knowing the current version.
            if (0 == cutVer || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // Field order here is the wire order: iTaskId, bType, iStage, bUiType, chUiName,
            // chTip. unpack and load read in the same order, so adding, dropping or moving a field
            // in one of the three methods but not the others shifts every later field.
            iRet=destBuf.writeInt32(iTaskId);
            // If a later write fails, the fields written before it remain in destBuf; nothing here
            // rolls them back.
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=destBuf.writeUInt8(bType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=destBuf.writeInt32(iStage);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=destBuf.writeUInt8(bUiType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            // chUiName and chTip are signed bytes, so they go through the Int8 writer while bType
            // and bUiType go through the UInt8 writer; the reads mirror this.
            iRet=destBuf.writeInt8(chUiName);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=destBuf.writeInt8(chTip);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
            // Unlike pack, usedSize is set whether or not the read succeeded, so after a failure
            // it holds the read buffer's used size at the point where reading stopped.
            usedSize=srcBuf.getUsedSize();
            
            return iRet;
        }
        /// <summary>
        /// Reads straight into this instance's fields in wire order; on an error the fields already
        /// read hold new values and the rest keep their old ones.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            iRet=srcBuf.readInt32(ref iTaskId);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=srcBuf.readUInt8(ref bType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=srcBuf.readInt32(ref iStage);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=srcBuf.readUInt8(ref bUiType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=srcBuf.readInt8(ref chUiName);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=srcBuf.readInt8(ref chTip);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf,cutVer);
            usedSize=srcBuf.getUsedSize();
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
            // load reads the same six fields in the same order as unpack, differing only in this
            // call; srcBuf is passed by ref, so whatever disableEndian changes is made on the
            // caller's buffer and outlasts this call.
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            iRet=srcBuf.readInt32(ref iTaskId);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=srcBuf.readUInt8(ref bType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=srcBuf.readInt32(ref iStage);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=srcBuf.readUInt8(ref bUiType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=srcBuf.readInt8(ref chUiName);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=srcBuf.readInt8(ref chTip);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            return iRet;
        }
        /// <summary>
        /// Builds a fresh text buffer, fills it through the buffer overload and returns its text
        /// even when an error cut the output short, so partial text can come back with a failing
        /// code.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet =visualize(ref destBuf, indent, separator);
            buffer=destBuf.getVisualBuf();
            
            return iRet;
        }
        /// <summary>
        /// Each field is printed under its bracketed name; the 32-bit integers use decimal format
        /// and the four one-byte fields use two-digit hex behind 0x, so a bType of 10 renders as
        /// 0x0a.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iTaskId]","{0:d}",iTaskId);
            
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[bType]","0x{0:x2}",bType);
            
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iStage]","{0:d}",iStage);
            
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[bUiType]","0x{0:x2}",bUiType);
            
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            // The signed bytes share the unsigned hex format; under .NET hex formatting a negative
            // sbyte shows as its two's-complement byte, so -1 becomes ff.
            iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chUiName]","0x{0:x2}",chUiName);
            
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chTip]","0x{0:x2}",chTip);
            
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            return iRet;
        }
        /// <summary>
        /// Validates the array like the other entry points, so a bad array yields
        /// TDR_ERR_INVALID_BUFFER_PARAMETER while a valid one reaches the overload below; sizeInfo
        /// is not written on either path.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            
            return getSizeInfo(srcBuf,ref sizeInfo);
        }
        /// <summary>
        /// Reports that no size information is set up for this record; it neither reads srcBuf nor
        /// touches sizeInfo.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
namespace conf {
    /// <summary>
    /// A count followed by guide records, where iTotal picks how many leading entries of astData
    /// pack, unpack and visualize use.
    /// </summary>
    public class ResGuideTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
        /// <summary>
        /// Number of meaningful entries in astData; pack, unpack and visualize return an error for
        /// values below 0 or above 256.
        /// </summary>
        public int iTotal;
        /// <summary>
        /// The constructor and load leave at least 256 non-null slots here; unpack replaces the
        /// array only when it is shorter than the incoming count, and then with exactly that many
        /// fresh records.
        /// </summary>
        public ResGuide[] astData;
        public ResGuideTab() {
            // Preallocating 256 non-null records lets unpack and load fill entries in place, and
            // lets pack and visualize index any slot below a count of at most 256 right after
            // construction.
            astData= new ResGuide[ 256];
            for (int i=0;i<256;i++) {
                astData[i]=new ResGuide();
            }
        }
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrWriteBuf destBuf=new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf,cutVer);
            
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet) {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // The count is written before its range is checked, so on TDR_ERR_MINUS_REFER_VALUE or
            // TDR_ERR_REFER_SURPASS_COUNT it already sits in destBuf with no records after it; the
            // byte-array pack then leaves the caller's buffer and usedSize unchanged.
            iRet=destBuf.writeInt32(iTotal);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            if (0 > iTotal) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            
            if (256 < iTotal){
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            // Catches an astData that was replaced by a shorter array: with 10 slots and iTotal 12
            // the result is TDR_ERR_VAR_ARRAY_CONFLICT before any record is written.
            if (astData.Length < iTotal) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            // Only the first iTotal records are written, each with the same normalized cutVer;
            // with iTotal 3 the stream is the count then astData[0], astData[1] and astData[2],
            // and slots 3 to 255 are left out.
            for (int i=0; i< iTotal; i++ ) {
                iRet=astData[i].pack(ref destBuf,cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
            usedSize=srcBuf.getUsedSize();
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // iTotal is overwritten before it is validated, so after a range error the instance
            // holds the rejected count although no record was read.
            iRet=srcBuf.readInt32(ref iTotal);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            if (0 > iTotal ) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            
            if (256 < iTotal) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            // A longer array is kept, so with the default 256 slots and iTotal 5 only slots 0 to 4
            // are refreshed and slots 5 to 255 keep what they held; a shorter one is dropped for
            // exactly iTotal new records.
            if (astData.Length < iTotal) {
                astData= new ResGuide[iTotal];
                for (int i=0;i< iTotal;i++) {
                    astData[i]=new ResGuide();
                }
            }
            
            
            // Each record consumes its bytes from the same srcBuf in turn, so a failure in record
            // i leaves the records before it updated and the byte-array caller's usedSize pointing
            // into the middle of the stream.
            for (int i=0; i< iTotal; i++) {
                iRet=astData[i].unpack(ref srcBuf,cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf,cutVer);
            usedSize=srcBuf.getUsedSize();
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // Unlike unpack, the count is read but not range-checked here, and it does not decide
            // how many records follow.
            iRet=srcBuf.readInt32(ref iTotal);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            // At least 256 slots are needed because the loop below reads 256 records; an array
            // that already has 256 or more is reused as it is.
            if (astData.Length < 256) {
                astData= new ResGuide[256];
                for (int i=0;i< 256;i++) {
                    astData[i]=new ResGuide();
                }
            }
            
            // Reads 256 records unless one fails, so the load layout is the count followed by 256
            // fixed records whatever iTotal says; an iTotal of 3 still consumes all 256 from
            // srcBuf. Each record's load calls disableEndian on this same buffer again.
            for (int i=0; i< 256; i++) {
                iRet=astData[i].load(ref srcBuf,cutVer);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet =visualize(ref destBuf, indent, separator);
            buffer=destBuf.getVisualBuf();
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // The count is printed before its range is checked, so an out-of-range count still
            // appears in the text ahead of the returned error.
            iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iTotal]","{0:d}",iTotal);
            
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            if (0 > iTotal ){
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            
            if (256< iTotal) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            // Renders only the first iTotal slots; null slots are skipped with no output, so the
            // indexes shown in the text can have gaps.
            for (int i=0; i<iTotal;i++) {
                if (astData[i] == null) {
                    continue;
                }
                // Passes the slot index i, so each record in the text is preceded by a line naming
                // astData and its position.
                iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[astData]",i,true);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
                // A negative indent is passed on unchanged, while an indent of 0 or more is raised
                // by one so record fields sit one level deeper; with indent 2 the records print at
                // indent 3.
                if (0 > indent) {
                    iRet=astData[i].visualize(ref destBuf,indent,separator);
                }
                else {
                    iRet=astData[i].visualize(ref destBuf,indent+1,separator);
                }
                
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            
            return iRet;
        }
        /// <summary>
        /// Same check as the other entry points; a valid array only reaches the overload below,
        /// which reports TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo as it was.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            
            return getSizeInfo(srcBuf,ref sizeInfo);
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
namespace conf {
    /// <summary>
    /// Two 32-bit integers, iObjID then iObjNum, with the same pack, unpack, load and visualize
    /// paths as the guide record but no range checks on either value.
    /// </summary>
    public class ResTankRoleDecompose : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
        public int iObjID;
        public int iObjNum;
        public ResTankRoleDecompose() {
        }
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Both fields are value types starting at zero, so construction needs no work and only
        /// reports success.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrWriteBuf destBuf=new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf,cutVer);
            
            // The caller's array reference and usedSize change only on success; a failed pack
            // leaves both as passed in.
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet) {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // As in the other records, 0 or any value above CURRVERSION becomes CURRVERSION, which
            // is 1 here.
            if (0 == cutVer || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // Wire order is iObjID then iObjNum; unpack and load must read in this same order or
            // the two values swap.
            iRet=destBuf.writeInt32(iObjID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=destBuf.writeInt32(iObjNum);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf,cutVer);
            // Set even when the read failed, so a caller checks the returned code before trusting
            // the consumed size.
            usedSize=srcBuf.getUsedSize();
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // Values are read directly into the fields, so a failure on iObjNum leaves iObjID
            // already holding the new value.
            iRet=srcBuf.readInt32(ref iObjID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=srcBuf.readInt32(ref iObjNum);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf,cutVer);
            usedSize=srcBuf.getUsedSize();
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
            // Apart from this call on the caller's buffer, load reads exactly what unpack reads,
            // in the same order.
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            iRet=srcBuf.readInt32(ref iObjID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=srcBuf.readInt32(ref iObjNum);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            
            // The text is returned through buffer even if the overload stopped early with an
            // error.
            tsf4g_tdr_csharp.TdrError.ErrorType iRet =visualize(ref destBuf, indent, separator);
            buffer=destBuf.getVisualBuf();
            
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // Both integers print in decimal under their bracketed names, so an iObjNum of 12
            // renders as 12.
            iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iObjID]","{0:d}",iObjID);
            
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            iRet=tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iObjNum]","{0:d}",iObjNum);
            
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            
            return iRet;
        }
        /// <summary>
        /// Invalid arrays are rejected first; otherwise the overload below reports that no size
        /// information is set.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            
            return getSizeInfo(srcBuf,ref sizeInfo);
        }
        /// <summary>
        /// Does not read srcBuf or write sizeInfo; it only returns TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
