/*
 * Defines three binary records with the same set of methods: a task container holding two nested
 * records and a reset time, a pass progress record, and a pass cache record. Each offers pack,
 * unpack, load, visualize and size-info methods. The byte[] overloads check the array, wrap it in
 * a TDR read or write buffer and hand off to the buffer overloads, which handle fields one at a
 * time in declaration order. Each buffer overload first settles a cut version: zero, or anything
 * above the type's current version, means the current version. Fields gated by a VERSION_ constant
 * are written or read only when that cut version reaches the constant, so one layout serves
 * several schema versions.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
    /// <summary>
    /// Container record. Its layout is the whole status record, then the whole permanence record,
    /// then a 32-bit reset time, with nothing between them to mark boundaries. Readers must
    /// therefore use the same order and the same cut version as the writer, or every later field
    /// shifts.
    /// </summary>
    public class DBTask : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// Version bounds for this record: a cut version of 0, or any value above 75, is treated as
        /// 75 before any field is handled.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 75;


        //Data Field:
        public TaskStatusRecord stTaskStatusRecord;
        /// <summary>
        /// Serialized after the status record and before the reset time.
        /// </summary>
        public TaskPermanence stTaskPermanence;
        public uint dwDailyTaskResetTime;

        /// <summary>
        /// Allocates both nested records so that pack, unpack, load and visualize can call into
        /// them straight away. The reset time starts at 0.
        /// </summary>
        public DBTask()
        {
            stTaskStatusRecord = new TaskStatusRecord();
            stTaskPermanence = new TaskPermanence();
        }




        //Function Area:
        // Construct function
        public TdrError.ErrorType construct()
        {
            // Does no work and always reports success; defaults come from the constructor and from
            // the language's zero initialisation.
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        // Pack Function by Buffer
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {

            // Rejects a null or empty array and a size larger than the array. A zero or negative
            // size is not rejected here and goes on to the write buffer as given.
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            // The write buffer is limited to size bytes, so a record that needs more bytes fails
            // with the write buffer's error rather than growing the array.
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // buffer and usedSize change only on success; after a failure the caller's
                // usedSize keeps whatever value it had. buffer is set to what the write buffer
                // reports as its start.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }

        // Pack Function by Buf
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            //calculate pdu version
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                // Example: cutVer 0 becomes 75, cutVer 200 becomes 75, and cutVer 40 stays 40.
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The same cut version goes to both nested records, which apply their own version
            // rules. Their bytes always come before the reset time.
            iRet = stTaskStatusRecord.pack(ref destBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = stTaskPermanence.pack(ref destBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // The reset time is the last field, so its offset depends on how many bytes the nested
            // records wrote for this cut version.
            iRet = destBuf.writeUInt32(dwDailyTaskResetTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            return iRet;
        }

        // Unpack Function by Buffer
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            // Reading is bounded by size, not by the array length, so a short size makes the read
            // stop early with the read buffer's error.
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            // usedSize is set even when unpacking fails, so the caller can see how far reading got
            // before the error.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        // Unpack Function by Buf
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            //calculate pdu version
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The read order must mirror pack exactly. A failure part way through leaves the
            // fields already read overwritten and the rest unchanged.
            iRet = stTaskStatusRecord.unpack(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = stTaskPermanence.unpack(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt32(ref dwDailyTaskResetTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            return iRet;
        }

        // Load Function By Buffer
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {

            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            // Same checks and wrapping as unpack; only the buffer-level load differs.
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        // Load Function By Buf
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // This call is the only difference from unpack: it turns off the read buffer's endian
            // handling before any field is read.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            //calculate pdu version
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Nested records go through load, not unpack, so the whole record is read with the
            // same byte-order treatment.
            iRet = stTaskStatusRecord.load(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = stTaskPermanence.load(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt32(ref dwDailyTaskResetTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            return iRet;
        }

        // Visualize Function by Buffer
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            // The string is assigned even if visualisation fails, so it then holds whatever was
            // printed before the error.
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }

        // Visualize Function by Buf
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            //print Struct entryname
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTaskStatusRecord]", true);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // A negative indent is passed to the nested record unchanged. A zero or positive
            // indent grows by one, so nested fields print one level deeper. Example: indent 2
            // prints the [stTaskStatusRecord] label at level 2 and its fields at level 3.
            if (0 > indent)
            {
                iRet = stTaskStatusRecord.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = stTaskStatusRecord.visualize(ref destBuf, indent + 1, separator);
            }
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            //print Struct entryname
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTaskPermanence]", true);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Same indent rule as for the status record above.
            if (0 > indent)
            {
                iRet = stTaskPermanence.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = stTaskPermanence.visualize(ref destBuf, indent + 1, separator);
            }
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            //print base type entryname
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwDailyTaskResetTime]", "{0:d}", dwDailyTaskResetTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        // Get SizeInfo from buffer
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            // An empty array or a size beyond the array length yields the invalid-buffer error
            // before any read buffer is made.
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            // The overload below always reports the not-set error, so this method never produces a
            // size.
            return this.getSizeInfo(srcBuf, ref sizeInfo);

        }

        // Get SizeInfo from buf, Not implemented
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    };



    /// <summary>
    /// Flat record with no constructor, so every field starts at zero. Its layout is a uint, two
    /// sbytes and a uint, followed by one more sbyte from version 43 on.
    /// </summary>
    public class Pass : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// A cut version of 0, or any value above 43, is clamped to 43.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 43;
        /// <summary>
        /// chExtraCount appears only when the cut version is at least 43. Because the current
        /// version is also 43, it appears only when the effective cut version is exactly 43, which
        /// includes inputs of 0 and anything above 43.
        /// </summary>
        public static readonly uint VERSION_chExtraCount = 43;


        //Data Field:
        public uint dwPassID;
        /// <summary>
        /// Each sbyte field takes one signed byte on the wire and prints in hex in visualize.
        /// </summary>
        public sbyte chStarLevel;
        public sbyte chFinishCount;
        public uint dwLastFinishTime;
        public sbyte chExtraCount;




        //Function Area:
        // Construct function
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        // Pack Function by Buffer
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {

            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
            // Only a successful pack hands back the buffer and the byte count.
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }

        // Pack Function by Buf
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            //calculate pdu version
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Pack Entry:dwPassID
            iRet = destBuf.writeUInt32(dwPassID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Pack Entry:chStarLevel
            iRet = destBuf.writeInt8(chStarLevel);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Pack Entry:chFinishCount
            iRet = destBuf.writeInt8(chFinishCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Pack Entry:dwLastFinishTime
            iRet = destBuf.writeUInt32(dwLastFinishTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Example, at one byte per sbyte and four per uint: cutVer 42 writes the first four
            // fields, 10 bytes; cutVer 43 or 0 adds chExtraCount, for 11.
            if (VERSION_chExtraCount <= cutVer)
            {
                iRet = destBuf.writeInt8(chExtraCount);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }



            return iRet;
        }

        // Unpack Function by Buffer
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            // usedSize shows the bytes consumed even if a read failed part way.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        // Unpack Function by Buf
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            //calculate pdu version
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Unpack Entry:dwPassID
            iRet = srcBuf.readUInt32(ref dwPassID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Unpack Entry:chStarLevel
            iRet = srcBuf.readInt8(ref chStarLevel);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Unpack Entry:chFinishCount
            iRet = srcBuf.readInt8(ref chFinishCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Unpack Entry:dwLastFinishTime
            iRet = srcBuf.readUInt32(ref dwLastFinishTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // This gate must match the one in pack; otherwise the reader would consume a byte that
            // belongs to whatever follows this record.
            if (VERSION_chExtraCount <= cutVer)
            {
                iRet = srcBuf.readInt8(ref chExtraCount);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            else
            {
                // Data older than version 43 has no such byte. The field is zeroed so it doesn't
                // keep a value from an earlier unpack into the same object.
                chExtraCount = 0;
            }


            return iRet;
        }

        // Load Function By Buffer
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {

            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        // Load Function By Buf
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Differs from unpack only in turning off endian handling on srcBuf before reading;
            // the field order and version gate are the same.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            //calculate pdu version
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Unpack Entry:dwPassID
            iRet = srcBuf.readUInt32(ref dwPassID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Unpack Entry:chStarLevel
            iRet = srcBuf.readInt8(ref chStarLevel);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Unpack Entry:chFinishCount
            iRet = srcBuf.readInt8(ref chFinishCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Unpack Entry:dwLastFinishTime
            iRet = srcBuf.readUInt32(ref dwLastFinishTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            if (VERSION_chExtraCount <= cutVer)
            {
                iRet = srcBuf.readInt8(ref chExtraCount);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            else
            {
                // Same zero fill as in unpack, for the same reason.
                chExtraCount = 0;
            }


            return iRet;
        }

        // Visualize Function by Buffer
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }

        // Visualize Function by Buf
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            // Fields print in layout order at the given indent. uint fields print in decimal and
            // sbyte fields in two-digit hex, so chStarLevel 3 prints 0x03 and -1 prints 0xff.
            // chExtraCount is printed whatever version the data came from.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            //print base type entryname
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwPassID]", "{0:d}", dwPassID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            //print base type entryname
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chStarLevel]", "0x{0:x2}", chStarLevel);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            //print base type entryname
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chFinishCount]", "0x{0:x2}", chFinishCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            //print base type entryname
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwLastFinishTime]", "{0:d}", dwLastFinishTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            //print base type entryname
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chExtraCount]", "0x{0:x2}", chExtraCount);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        // Get SizeInfo from buffer
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            // Ends in one of two errors: invalid buffer from the check above, or the not-set code
            // from the overload below.
            return this.getSizeInfo(srcBuf, ref sizeInfo);

        }

        // Get SizeInfo from buf, Not implemented
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    };



    /// <summary>
    /// Flat record of a signed pass id, two 16-bit values, a 32-bit begin time and two fields added
    /// in later versions. It has no constructor, so every field starts at zero.
    /// </summary>
    public class PassCacheData : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// A cut version of 0, or any value above 31, is clamped to 31.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 31;
        /// <summary>
        /// Two independent gates: chSkillReviveNum from version 30 and nFactorValue from version
        /// 31. Because 30 is less than 31, any cut version that carries nFactorValue also carries
        /// chSkillReviveNum.
        /// </summary>
        public static readonly uint VERSION_chSkillReviveNum = 30;
        public static readonly uint VERSION_nFactorValue = 31;


        //Data Field:
        public int iPassID;
        /// <summary>
        /// The declared widths set the byte counts on the wire: int and uint take 4, short and
        /// ushort take 2, sbyte takes 1.
        /// </summary>
        public short nReviveNum;
        public uint dwBeginTime;
        public ushort wReviveCost;
        public sbyte chSkillReviveNum;
        public short nFactorValue;




        //Function Area:
        // Construct function
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        // Pack Function by Buffer
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {

            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            // The write buffer is limited to size bytes, so size must cover up to 15 bytes for the
            // current version.
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }

        // Pack Function by Buf
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            //calculate pdu version
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Pack Entry:iPassID
            iRet = destBuf.writeInt32(iPassID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Pack Entry:nReviveNum
            iRet = destBuf.writeInt16(nReviveNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Pack Entry:dwBeginTime
            iRet = destBuf.writeUInt32(dwBeginTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Pack Entry:wReviveCost
            iRet = destBuf.writeUInt16(wReviveCost);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Worked sizes: cutVer 29 writes 4+2+4+2 = 12 bytes, cutVer 30 adds one byte for 13,
            // and cutVer 31, 0 or any higher value adds two more for 15.
            if (VERSION_chSkillReviveNum <= cutVer)
            {
                iRet = destBuf.writeInt8(chSkillReviveNum);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }

            // Checked separately from the gate above, so cutVer 30 writes chSkillReviveNum but
            // stops before nFactorValue.
            if (VERSION_nFactorValue <= cutVer)
            {
                iRet = destBuf.writeInt16(nFactorValue);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }



            return iRet;
        }

        // Unpack Function by Buffer
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            // usedSize is set even after a failed read.
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        // Unpack Function by Buf
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            //calculate pdu version
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Unpack Entry:iPassID
            iRet = srcBuf.readInt32(ref iPassID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Unpack Entry:nReviveNum
            iRet = srcBuf.readInt16(ref nReviveNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Unpack Entry:dwBeginTime
            iRet = srcBuf.readUInt32(ref dwBeginTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Unpack Entry:wReviveCost
            iRet = srcBuf.readUInt16(ref wReviveCost);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // These gates must match the ones in pack byte for byte, or the reader drifts into the
            // next record's data.
            if (VERSION_chSkillReviveNum <= cutVer)
            {
                iRet = srcBuf.readInt8(ref chSkillReviveNum);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            else
            {
                // Fields missing from older data are zeroed so that stale values from an earlier
                // unpack into the same object don't survive.
                chSkillReviveNum = 0;
            }

            // Zeroed independently of the gate above; with cutVer 30, chSkillReviveNum is read and
            // nFactorValue is set to 0.
            if (VERSION_nFactorValue <= cutVer)
            {
                iRet = srcBuf.readInt16(ref nFactorValue);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            else
            {
                nFactorValue = 0;
            }


            return iRet;
        }

        // Load Function By Buffer
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {

            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        // Load Function By Buf
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Differs from unpack only here: endian handling is turned off before the first field
            // is read.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            //calculate pdu version
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Unpack Entry:iPassID
            iRet = srcBuf.readInt32(ref iPassID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Unpack Entry:nReviveNum
            iRet = srcBuf.readInt16(ref nReviveNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Unpack Entry:dwBeginTime
            iRet = srcBuf.readUInt32(ref dwBeginTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Unpack Entry:wReviveCost
            iRet = srcBuf.readUInt16(ref wReviveCost);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Same version gates and zero fill as unpack.
            if (VERSION_chSkillReviveNum <= cutVer)
            {
                iRet = srcBuf.readInt8(ref chSkillReviveNum);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            else
            {
                chSkillReviveNum = 0;
            }

            if (VERSION_nFactorValue <= cutVer)
            {
                iRet = srcBuf.readInt16(ref nFactorValue);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            else
            {
                nFactorValue = 0;
            }


            return iRet;
        }

        // Visualize Function by Buffer
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }

        // Visualize Function by Buf
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            // Only chSkillReviveNum prints in hex. The 16-bit and 32-bit fields, signed or not,
            // print in decimal, so nReviveNum -2 prints as -2. All six fields are printed whatever
            // the version.
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            //print base type entryname
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPassID]", "{0:d}", iPassID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            //print base type entryname
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nReviveNum]", "{0:d}", nReviveNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            //print base type entryname
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwBeginTime]", "{0:d}", dwBeginTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            //print base type entryname
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wReviveCost]", "{0:d}", wReviveCost);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            //print base type entryname
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSkillReviveNum]", "0x{0:x2}", chSkillReviveNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            //print base type entryname
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFactorValue]", "{0:d}", nFactorValue);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        // Get SizeInfo from buffer
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            // Ends in the invalid-buffer error from the check above or the not-set code from the
            // overload below; no size is ever produced.
            return this.getSizeInfo(srcBuf, ref sizeInfo);

        }

        // Get SizeInfo from buf, Not implemented
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    };


}
