/*
 * Defines two binary-serializable configuration records, ResAward and ResTask, each able to pack
 * itself into a byte buffer, unpack it back, load it from a fixed-width layout, and print a
 * readable text dump. ResTask embeds three pre-task IDs, two bounded C-style byte strings and five
 * ResAward records, and hands each award the same buffer for pack, unpack, load and visualize, so
 * a task and its awards share one contiguous stream. Each byte[] entry point checks the buffer,
 * wraps it in a TDR read or write buffer and calls the stream overload. Every step returns a
 * TdrError code and stops at the first failure, so fields read before the failure keep their new
 * values.
 */
using UnityEngine;

using tsf4g_tdr_csharp;

namespace conf
{
    /// <summary>
    /// Fixed-size record of one byte and two 32-bit integers; packed, unpacked and loaded it takes
    /// 1 + 4 + 4 = 9 bytes, written in declaration order with no length prefix or padding.
    /// </summary>
    public class ResAward : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public byte bAwardType;
        public int iAwardID;
        public int iAwardNum;
        public ResAward()
        {
        }
        /// <summary>
        /// Both versions are 1, so after the normalization in pack, unpack and load every cutVer
        /// ends up as 1; for example 0 becomes 1 and 7 becomes 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Nothing to reset here; returns success so ResTask.construct can call it for each award
        /// without special cases.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        /// <summary>
        /// Rejects a null or empty buffer, or a size larger than the array, before wrapping only
        /// the first size bytes for writing.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            // The stream overload does the real work; this wrapper only moves its results back
            // into the caller's variables.
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // Buffer and usedSize are updated only on success, so after a failed pack the
                // caller still holds its old values.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        /// <summary>
        /// Writes bAwardType, iAwardID and iAwardNum in that order; unpack and load must read them
        /// in the same order.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 or one above CURRVERSION is treated as CURRVERSION, so callers can
            // pass 0 to mean the current layout.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            // Only a cutVer below BASEVERSION is rejected; with both versions at 1, the normalized
            // value always passes this check.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            iRet = destBuf.writeUInt8(bAwardType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = destBuf.writeInt32(iAwardID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = destBuf.writeInt32(iAwardNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            return iRet;
        }
        /// <summary>
        /// Same buffer checks as pack; unlike pack, usedSize is set even when the read fails,
        /// showing how far reading got.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Reads the three fields straight into this object; a short buffer makes a later read fail
        /// after earlier fields were already overwritten.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            iRet = srcBuf.readUInt8(ref bAwardType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readInt32(ref iAwardID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readInt32(ref iAwardNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            return iRet;
        }
        /// <summary>
        /// Entry point for the load layout; validates and wraps the buffer like unpack, and reports
        /// the bytes consumed even on failure.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Reads the same three fields in the same order as unpack.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Unlike unpack, load calls disableEndian on the read buffer before any field is read;
            // this call is the only difference between the two methods in this class.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            iRet = srcBuf.readUInt8(ref bAwardType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readInt32(ref iAwardID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readInt32(ref iAwardNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            return iRet;

        }
        /// <summary>
        /// Builds a fresh visual buffer, fills it through the stream overload and returns its text
        /// even if a field failed to print.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);   
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// Prints each field on its own entry; the byte is shown as two hex digits, for example
        /// 0x0a, and the integers in decimal.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bAwardType]", "0x{0:x2}", bAwardType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAwardID]", "{0:d}", iAwardID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAwardNum]", "{0:d}", iAwardNum);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            return iRet;

        }
        /// <summary>
        /// Wraps the buffer and delegates; the result is whatever the stream overload returns.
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
        /// This record declares no size-info field, so the method always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }

    /// <summary>
    /// Task record that mixes fixed-width numbers, a three-element ID array, two bounded byte
    /// strings and a nested array of five ResAward records.
    /// </summary>
    public class ResTask : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public int iID;
        public byte bTaskType;
        public short nLevelLimit;
        public sbyte chPreTaskCond;
        /// <summary>
        /// Always three entries; pack, unpack, load and visualize loop over exactly 3 and do not
        /// look at the array length.
        /// </summary>
        public int[] PreTaskIDs;
        public sbyte chResetPeriod;
        /// <summary>
        /// Upper bound in bytes for the string, including its terminating zero, so the string
        /// itself can be at most 63 bytes long.
        /// </summary>
        public static readonly uint LENGTH_szResetTime = 64;
        public byte[] szResetTime;
        public static readonly uint LENGTH_szDisapearTime = 64;
        public byte[] szDisapearTime;
        public byte bNodeType;
        public int iNodeVal;
        public int iNodeParam;
        public int iNodeParamRestrict;
        /// <summary>
        /// Always five awards, created by the constructor; they are serialized inline one after
        /// another in index order.
        /// </summary>
        public ResAward[] astTaskAward;
        /// <summary>
        /// Allocates every array at its fixed size so pack, unpack and load can index them without
        /// null checks; the string arrays start zero-filled, which is an empty C string.
        /// </summary>
        public ResTask()
        {
            PreTaskIDs = new int[3];
            szResetTime = new byte[(int)LENGTH_szResetTime];
            szDisapearTime = new byte[(int)LENGTH_szDisapearTime];
            astTaskAward = new ResAward[5];
            for(int i = 0; i < 5; i++)
            {
                astTaskAward[i] = new ResAward();
            }
        }
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Sets the default field values: chResetPeriod becomes 1, the three node integers become
        /// -1, and the others become 0. PreTaskIDs and the two strings are not touched; it then
        /// calls construct on each of the five awards.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            this.iID = 0;
            this.bTaskType = (byte)(0);
            this.nLevelLimit = (short)(0);
            this.chPreTaskCond = (sbyte)(0);
            this.chResetPeriod = (sbyte)(1);
            this.bNodeType = (byte)(0);
            this.iNodeVal = -1;
            this.iNodeParam = -1;
            this.iNodeParamRestrict = -1;
            {
                // Stops at the first award whose construct fails and returns that error.
                for (int i = 0; i < 5; i++ )
                {
                    iRet = astTaskAward[i].construct();
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
            return iRet;
        }
        /// <summary>
        /// Same contract as ResAward.pack: the buffer is checked and wrapped, and the caller's
        /// buffer and usedSize change only on success.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
        /// <summary>
        /// Layout written: iID (4), bTaskType (1), nLevelLimit (2), chPreTaskCond (1), 3 pre-task
        /// IDs (12), chResetPeriod (1), two length-prefixed strings, bNodeType (1), three node
        /// integers (12), then 5 awards of 9 bytes. With both strings empty, each string takes 4 +
        /// 1 bytes, so the total is 21 + 10 + 13 + 45 = 89 bytes.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            iRet = destBuf.writeInt32(iID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = destBuf.writeUInt8(bTaskType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = destBuf.writeInt16(nLevelLimit);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = destBuf.writeInt8(chPreTaskCond);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            // Writes all three slots in index order, including unused ones, so the reader can
            // always expect 12 bytes here.
            for (int i = 0; i < 3; i++)
            {
                iRet = destBuf.writeInt32(PreTaskIDs[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }

            iRet = destBuf.writeInt8(chResetPeriod);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            // Reserves a 4-byte length slot before the string is written; its position is kept so
            // the real length can be written back once it is known.
            int refszResetTimeLenPos = destBuf.getUsedSize();
            iRet = destBuf.reserve(sizeof(uint));
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            int szResetTimeBeginPos = destBuf.getUsedSize();
            // cstrlen counts bytes before the first zero; a string with no terminator inside the
            // 64-byte array, or one of 64 bytes or more, is rejected before anything is written.
            int szResetTimeStrLen = TdrTypeUtil.cstrlen(szResetTime);
            if (szResetTimeStrLen >= (int)LENGTH_szResetTime)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            iRet = destBuf.writeCString(szResetTime, szResetTimeStrLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            // Appends the terminating zero explicitly, because only the bytes before it were
            // written.
            iRet = destBuf.writeUInt8((byte)0);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            // The length written into the slot covers the string plus its terminator; for "abc" it
            // is 4. unpack relies on this by requiring the last byte to be zero.
            uint iszResetTimeLen = (uint) (destBuf.getUsedSize() - szResetTimeBeginPos);
            iRet = destBuf.writeUInt32(iszResetTimeLen, refszResetTimeLenPos);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            // Same reserve, write and back-fill sequence as for szResetTime, with the same 64-byte
            // bound.
            int refszDisapearTimeLenPos = destBuf.getUsedSize();
            iRet = destBuf.reserve(sizeof(uint));
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            int szDisapearTimeBeginPos = destBuf.getUsedSize();
            int szDisapearTimeStrLen = TdrTypeUtil.cstrlen(szDisapearTime);
            if (szDisapearTimeStrLen >= (int)LENGTH_szDisapearTime)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            iRet = destBuf.writeCString(szDisapearTime, szDisapearTimeStrLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            iRet = destBuf.writeUInt8((byte)0);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            uint iszDisapearTimeLen = (uint) (destBuf.getUsedSize() - szDisapearTimeBeginPos);
            iRet = destBuf.writeUInt32(iszDisapearTimeLen, refszDisapearTimeLenPos);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = destBuf.writeUInt8(bNodeType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = destBuf.writeInt32(iNodeVal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = destBuf.writeInt32(iNodeParam);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = destBuf.writeInt32(iNodeParamRestrict);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            {
                // Each award writes itself into the same buffer with the already normalized
                // cutVer, directly after the node integers.
                for (int i = 0; i < 5; i++ )
                {

                    iRet = astTaskAward[i].pack(ref destBuf, cutVer);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
    
            return iRet;
        }
        /// <summary>
        /// Validates and wraps the buffer like pack; usedSize reports the bytes consumed even when
        /// reading fails partway.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Reads the fields in exactly the order pack wrote them; the two strings are read with
        /// their 4-byte length prefixes and checked against that length.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            iRet = srcBuf.readInt32(ref iID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readUInt8(ref bTaskType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readInt16(ref nLevelLimit);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readInt8(ref chPreTaskCond);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            for (int i = 0; i < 3; i++)
            {
                iRet = srcBuf.readInt32(ref PreTaskIDs[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }

            iRet = srcBuf.readInt8(ref chResetPeriod);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            // Length read from the prefix counts the terminator; for a packed "abc" it is 4.
            uint szResetTimeLen = 0;
            iRet = srcBuf.readUInt32(ref szResetTimeLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Refuses a length that points past the readable data before any string bytes are
            // read.
            if ((int) szResetTimeLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            // The array is replaced only when it is too small for the incoming string, and only up
            // to LENGTH_szResetTime; for example a length of 70 is rejected, while a length of 10
            // into a 64-byte array reuses the array unchanged.
            if ((int) szResetTimeLen > szResetTime.GetLength(0))
            {
                if (szResetTimeLen <= LENGTH_szResetTime)
                {
                    szResetTime = new byte[(int)szResetTimeLen];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }

            // A length of 0 cannot hold even the terminator, so it is rejected.
            if (1 > szResetTimeLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            
            iRet = srcBuf.readCString(ref szResetTime, (int)szResetTimeLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // The last byte covered by the length must be the terminator that pack appends.
            if (szResetTime[szResetTimeLen - 1] != 0x0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;                
            }

            // Also rejects an embedded zero: for bytes "a\0c\0" with length 4, cstrlen gives 1 and
            // 1 + 1 = 2 does not equal 4, so the read fails with TDR_ERR_STR_LEN_CONFLICT.
            int szResetTimestrlen = TdrTypeUtil.cstrlen(szResetTime) + 1;
            if (szResetTimeLen != szResetTimestrlen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
    
            // szDisapearTime goes through the same prefix, bounds, terminator and embedded-zero
            // checks as szResetTime.
            uint szDisapearTimeLen = 0;
            iRet = srcBuf.readUInt32(ref szDisapearTimeLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            if ((int) szDisapearTimeLen > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            if ((int) szDisapearTimeLen > szDisapearTime.GetLength(0))
            {
                if (szDisapearTimeLen <= LENGTH_szDisapearTime)
                {
                    szDisapearTime = new byte[(int)szDisapearTimeLen];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }

            if (1 > szDisapearTimeLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            
            iRet = srcBuf.readCString(ref szDisapearTime, (int)szDisapearTimeLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            if (szDisapearTime[szDisapearTimeLen - 1] != 0x0)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;                
            }

            int szDisapearTimestrlen = TdrTypeUtil.cstrlen(szDisapearTime) + 1;
            if (szDisapearTimeLen != szDisapearTimestrlen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
    
            iRet = srcBuf.readUInt8(ref bNodeType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readInt32(ref iNodeVal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readInt32(ref iNodeParam);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readInt32(ref iNodeParamRestrict);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            {
                // Each of the five awards reads its 9 bytes in turn from the same buffer; a
                // failure stops the loop, and awards read before it keep their new values.
                for (int i = 0; i < 5; i++ )
                {
                    iRet = astTaskAward[i].unpack(ref srcBuf, cutVer);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
    
            return iRet;
        }
        /// <summary>
        /// Validates and wraps the buffer like unpack, and sets usedSize even on failure.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }
        /// <summary>
        /// Reads a fixed-width layout: the numeric fields are in the same order as unpack, but each
        /// string is read as a 64-byte block with no length prefix and none of the terminator
        /// checks unpack applies.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Calls disableEndian on the buffer before any read, as ResAward.load does; the awards
            // read later get the same call on the buffer they receive.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            iRet = srcBuf.readInt32(ref iID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readUInt8(ref bTaskType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readInt16(ref nLevelLimit);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readInt8(ref chPreTaskCond);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            for (int i = 0; i < 3; i++)
            {
                iRet = srcBuf.readInt32(ref PreTaskIDs[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }

            iRet = srcBuf.readInt8(ref chResetPeriod);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            // The width is the literal 64, the same value as LENGTH_szResetTime; if readCString
            // consumes the full width asked for, a whole record in this layout is 21 + 64 + 64 +
            // 13 + 45 = 207 bytes.
            int szResetTimeLen;
            szResetTimeLen = 64;
            // If the array was replaced by a shorter one, it is grown back to the full 64 bytes so
            // the fixed-width read has room.
            if (szResetTime.GetLength(0) < szResetTimeLen)
            {
                szResetTime = new byte[LENGTH_szResetTime];
            }
            iRet = srcBuf.readCString(ref szResetTime, szResetTimeLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            // Same fixed 64-byte read for szDisapearTime, with the array grown back to full size
            // if it is shorter.
            int szDisapearTimeLen;
            szDisapearTimeLen = 64;
            if (szDisapearTime.GetLength(0) < szDisapearTimeLen)
            {
                szDisapearTime = new byte[LENGTH_szDisapearTime];
            }
            iRet = srcBuf.readCString(ref szDisapearTime, szDisapearTimeLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readUInt8(ref bNodeType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readInt32(ref iNodeVal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readInt32(ref iNodeParam);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = srcBuf.readInt32(ref iNodeParamRestrict);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            {
                // Awards are read through their own load, not unpack, so they use the same fixed
                // layout as this record.
                for (int i = 0; i < 5; i++ )
                {
                    iRet = astTaskAward[i].load(ref srcBuf, cutVer);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
            }
    
            return iRet;
        }
        /// <summary>
        /// Builds a fresh text buffer, fills it through the stream overload and returns its
        /// contents even after a failed field.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);   
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// Prints the fields in the same order they are serialized; byte and sbyte fields are shown
        /// in hex and the others in decimal.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bTaskType]", "0x{0:x2}", bTaskType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nLevelLimit]", "{0:d}", nLevelLimit);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPreTaskCond]", "0x{0:x2}", chPreTaskCond);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            // Prints a header for the three-element array, then each element in decimal through
            // sprintf, then one separator to end the group.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[PreTaskIDs]", 3);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            for (int i = 0; i < 3; i++)
            {
                iRet = destBuf.sprintf("{0:d}", PreTaskIDs[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }

            iRet = destBuf.sprintf("{0}", separator);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chResetPeriod]", "0x{0:x2}", chResetPeriod);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            // Strings are printed from their byte arrays as they stand.
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szResetTime]", szResetTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szDisapearTime]", szDisapearTime);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bNodeType]", "0x{0:x2}", bNodeType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNodeVal]", "{0:d}", iNodeVal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNodeParam]", "{0:d}", iNodeParam);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNodeParamRestrict]", "{0:d}", iNodeParamRestrict);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
    
            // Null entries are skipped, so a public caller that cleared a slot does not stop the
            // dump; their index is simply missing from the output.
            for (int i = 0; i < 5; i++)
            {
                if(astTaskAward[i] == null)
                {
                    continue;
                }
                // Labels the award by its array index before printing its fields.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astTaskAward]", i, 1 == 1);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // Nested awards are printed one indent level deeper, for example indent 2 becomes
                // 3, while a negative indent is passed through unchanged.
                if (0 > indent)
                {
                    iRet = astTaskAward[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = astTaskAward[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
    
            return iRet;
        }
        /// <summary>
        /// Wraps the buffer and delegates; the result comes from the stream overload.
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
        /// Like ResAward, this record declares no size-info field, so the method always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
