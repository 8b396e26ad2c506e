/*
 * Serializes a test record with two wire layouts. The record holds a zero-terminated byte string,
 * a signed byte, an int, and an int array whose used length is iTestArrLen. pack and unpack use a
 * compact layout: a four-byte size prefix, the string bytes plus a terminating zero, chTestChar,
 * iTestInt, iTestArrLen, then only iTestArrLen ints. load reads a fixed layout instead, after
 * disableEndian: 32 string bytes with no prefix, the three scalars, then all 100 ints regardless
 * of the length field. Byte-array overloads validate and wrap the array before delegating to the
 * buffer overloads. visualize prints each field on its own line and the array as one line of
 * values.
 */
using tsf4g_tdr_csharp;

namespace cs
{
public class CSTest : tsf4g_csharp_interface, IPackable, IUnpackable
{
    /// <summary>
    /// The fields are sized to the limits the code enforces: 32 bytes for the string and 100 ints
    /// for the array.
    /// </summary>
    public CSTest ()
    {
		szTestString = new byte[32];
		TestArray = new int[100];
    }
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// Capacity of szTestString including its terminating zero; pack rejects text needing more, and
    /// unpack will not grow the array beyond it.
    /// </summary>
    public static readonly uint LENGTH_szTestString = 32;
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }
    /// <summary>
    /// Rejects a null or empty array and a size over the array length; buffer and usedSize change
    /// only when packing succeeds.
    /// </summary>
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer)
            || (0 == buffer.GetLength(0))
            || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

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

        // A cutVer of 0 or above CURRVERSION is replaced by CURRVERSION, so any value ends up as
        // 1.
        if ((0 == cutVer) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // The offset before the prefix is saved so the string's size can be written there once it
        // is known. Four bytes are reserved for the prefix, and the size is measured from the used
        // size after that reservation.
        int savedSize_szTestString = destBuf.getUsedSize();
        iRet = destBuf.reserve(4);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        int szTestStringBufUsedSize = destBuf.getUsedSize();
        int szTestStringStrLen = TdrTypeUtil.cstrlen(szTestString);
        // The text plus its terminator must fit in 32 bytes: a length of 31 passes (31 + 1 is not
        // above 32), while 32 returns TDR_ERR_STR_LEN_TOO_BIG. Only the text is written next; the
        // zero byte follows separately.
        int szTestStringStrlenWithSeparator = szTestStringStrLen;            if (LENGTH_szTestString < (szTestStringStrlenWithSeparator + 1))
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
        }
                                iRet = destBuf.writeCString(szTestString, szTestStringStrlenWithSeparator);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // This explicit zero byte is what unpack later requires as the last byte of the string.
        iRet = destBuf.writeUInt8(0);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // The size covers text and terminator; if writing the text took 3 bytes, this is 3 + 1 =
        // 4.
        uint szTestStringSize = (uint)(destBuf.getUsedSize() - szTestStringBufUsedSize);

        // The prefix is filled in at the saved offset, so it lands in the four reserved bytes
        // ahead of the string.
        iRet = destBuf.writeUInt32(szTestStringSize, savedSize_szTestString);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

                                // The scalars follow the string in a fixed order, which unpack and
                                // load read back in the same order.
                                iRet = destBuf.writeInt8(chTestChar);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

                                iRet = destBuf.writeInt32(iTestInt);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

                                // The length goes out before its range checks, so a failing check
                                // leaves these four bytes already written.
                                iRet = destBuf.writeInt32(iTestArrLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // Only 0..100 is accepted: -1 yields TDR_ERR_MINUS_REFER_VALUE and 101 yields
        // TDR_ERR_REFER_SURPASS_COUNT.
        if (0 > iTestArrLen)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (100 < iTestArrLen)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // pack never grows TestArray; an array shorter than the length reports a conflict instead.
        if (TestArray.Length < iTestArrLen)
        {
            return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }
        
        // Only the used prefix of TestArray goes out, e.g. a length of 3 writes three ints after
        // the length field.
        for (int i = 0 ; i < iTestArrLen; ++i)
        {
                                        iRet = destBuf.writeInt32(TestArray[i]);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }

        return iRet;
    }
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer)
            || (0 == buffer.GetLength(0))
            || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
        // usedSize is set whether or not unpacking succeeded, telling the caller how far reading
        // got.
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if ((0 == cutVer) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // This reads the size prefix that pack wrote. A size larger than the bytes left in the
        // buffer is rejected, so a truncated record fails before the string is read.
        uint szTestStringReadSize = 0;
        iRet = srcBuf.readUInt32(ref szTestStringReadSize);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        if (szTestStringReadSize > srcBuf.getLeftSize())
        {
            return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        }

        // The string array only grows, and only up to 32 bytes: a size of 20 into a 16-byte array
        // gets a new 20-byte array, while 40 fails with TDR_ERR_STR_LEN_TOO_BIG. An array that is
        // already large enough is reused, so bytes past the new string keep earlier contents.
        if (szTestStringReadSize > szTestString.GetLength(0))
        {
            if (szTestStringReadSize <= LENGTH_szTestString)
            {
                szTestString = new byte[szTestStringReadSize];
            }
            else
            {            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
        }

        // A size of 0 is rejected before reading, which also keeps the unsigned index size - 1
        // below from wrapping.
        if (1 > szTestStringReadSize)
        {            return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
        }                iRet = srcBuf.readCString(ref szTestString, (int)szTestStringReadSize);        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // The last byte read must be the terminator pack wrote, or the record is rejected.
        if (0 != szTestString[szTestStringReadSize - 1])
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

        // The length cstrlen reports plus one must equal the prefix exactly; any mismatch returns
        // TDR_ERR_STR_LEN_CONFLICT.
        int szTestStringStrlenWithSeparator = TdrTypeUtil.cstrlen(szTestString) + 1;

        if (szTestStringReadSize != szTestStringStrlenWithSeparator)
        {
            return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
        }

                                iRet = srcBuf.readInt8(ref chTestChar);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

                                iRet = srcBuf.readInt32(ref iTestInt);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

                                // The length is read and checked against 0..100 before any array
                                // value is read.
                                iRet = srcBuf.readInt32(ref iTestArrLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        if (0 > iTestArrLen)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (100 < iTestArrLen)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // TestArray grows to exactly iTestArrLen when it is too short and is never shrunk, so
        // entries past the length keep their old values.
        if (TestArray.Length < iTestArrLen)
        {                                    TestArray = new int[iTestArrLen];
        }        
        // Exactly iTestArrLen values are read; a failure stops with earlier entries already
        // overwritten.
        for (int i = 0; i < iTestArrLen; ++i)
        {
                                        iRet = srcBuf.readInt32(ref TestArray[i]);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }

        return iRet;
    }
    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((null == buffer)
            || (0 == buffer.GetLength(0))
            || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();

        return iRet;
    }
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // Called before anything is read, so every field below is read in this mode; unpack does
        // not call it.
        srcBuf.disableEndian();

        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        if ((0 == cutVer) || (CURRVERSION < cutVer))
        {
            cutVer = CURRVERSION;
        }

        if (BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // This always reads a fixed 32 string bytes, with no size prefix and none of unpack's
        // terminator checks. The array is grown to 32 bytes first if it is shorter.
        int szTestStringStrlen = 32;
        if (szTestString.GetLength(0) < szTestStringStrlen)
        {            szTestString = new byte[LENGTH_szTestString];
        }                iRet = srcBuf.readCString(ref szTestString, szTestStringStrlen);        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

                                iRet = srcBuf.readInt8(ref chTestChar);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

                                iRet = srcBuf.readInt32(ref iTestInt);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

                                // Here iTestArrLen is stored as read, with no range check and no
                                // role in bounding the array reads.
                                iRet = srcBuf.readInt32(ref iTestArrLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // TestArray is made at least 100 long and exactly 100 values are read, so a load record
        // always carries the full array.
        if (TestArray.Length < 100)
        {                                    TestArray = new int[100];
        }        
        for (int i = 0; i < 100; ++i)
        {
                                        iRet = srcBuf.readInt32(ref TestArray[i]);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }


        return iRet;
    }

    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf tempBuf = new TdrVisualBuf();
        TdrError.ErrorType iRet = visualize(ref tempBuf, indent, separator);

        buffer = tempBuf.getVisualBuf();

        return iRet;
    }

    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

        // printString is given the whole string array; the scalars follow on their own lines.
        iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szTestString]", szTestString);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // chTestChar is printed as two hex digits, e.g. 10 as 0x0a.
        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTestChar]", "0x{0:x2}", chTestChar);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTestInt]", "{0:d}", iTestInt);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTestArrLen]", "{0:d}", iTestArrLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        // The range is checked again because the public fields may have been changed since the
        // last pack or unpack; it keeps the loop below within 100 entries.
        if (0 > iTestArrLen)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (100 < iTestArrLen)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // printArray writes the header with the count, and the values are then appended on the
        // same line.
        iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[TestArray]", iTestArrLen);
        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }


        // Array values are printed each preceded by a space; the single separator after the
        // loop ends the line.
        for (int i = 0; i < iTestArrLen; ++i)
        {
            iRet = destBuf.sprintf(" {0:d}", TestArray[i]);

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
        }

        iRet = destBuf.sprintf("{0}", separator);

        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return iRet;
        }

        return iRet;
    }

    /// <summary>
    /// Checks only the array's length against size; the buffer overload returns
    /// TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading, so sizeInfo is never set.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }


    /// <summary>
    /// Zero-terminated string bytes, 32 long after construction; unpack and load replace it only
    /// with a larger array.
    /// </summary>
    public byte[] szTestString;
    public sbyte chTestChar;
    public int iTestInt;
    /// <summary>
    /// Used count of TestArray for pack, unpack and visualize, which accept only 0..100; load reads
    /// it but always fills all 100 entries.
    /// </summary>
    public int iTestArrLen;
    public int[] TestArray;
}
}
