/*
 * Serializes one tank target-lock record to and from TDR byte buffers, and prints it as text.
 * There are two binary forms. pack and unpack write and read each of the three tags with a 4-byte
 * length prefix. load reads each tag as a fixed 256-byte field with no prefix. Each buffer-based
 * entry point checks the raw array, wraps it in a TdrWriteBuf or TdrReadBuf, and hands off to the
 * overload that walks the fields. Every field method uses the same field order and stops at the
 * first non-success code.
 */
namespace conf
{
public class ResTankTargetLock : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
    public int iID;
    /// <summary>
    /// Three tag buffers, each allocated at 256 bytes by the constructor. Each holds a
    /// zero-terminated byte string, and pack refuses any tag whose length before the zero reaches
    /// 256.
    /// </summary>
    public byte[][] aszTargetTag = new byte [3][];
    /// <summary>
    /// Three values, written and read as 32-bit ints in index order, straight after the three tags.
    /// </summary>
    public int[] LockProb = new int [3];
    /// <summary>
    /// The sbyte and short fields from here down go on the wire in declaration order at their own
    /// widths: 1, 2, 2, 1, 1, 1 and 1 bytes.
    /// </summary>
    public sbyte chViewRadius;
    public short nPositiveProb;
    public short nPassiveProb;
    public sbyte chLockToDeath;
    public sbyte chPatrolRadius;
    public sbyte chFireInPatrol;
    public sbyte chPathfindTime;

    public ResTankTargetLock ()
    {
        for (int i = 0; i < 3; i ++) {
            aszTargetTag[i] = new byte [256];
        }
    }

    /// <summary>
    /// Both versions are 1, so after the clamp in pack, unpack or load any cutVer passed in becomes
    /// 1.
    /// </summary>
    public static readonly uint BASEVERSION = (uint)1;
    public static readonly uint CURRVERSION = (uint)1;

    /// <summary>
    /// Size cap for one tag buffer: unpack grows a buffer only up to this size, and load allocates
    /// exactly this size.
    /// </summary>
    public static readonly uint LENGTH_aszTargetTag = (uint)256;

    /// <summary>
    /// Nothing needs setting up; it returns success without touching any field.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct ()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR; 
    }


    /// <summary>
    /// Rejects a null or empty array, or a size larger than the array, before any writing. buffer
    /// and usedSize are updated only when packing succeeds, so after a failure usedSize keeps
    /// whatever the caller had in it.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf destBuf =  new tsf4g_tdr_csharp.TdrWriteBuf (ref buffer, size);

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack (ref destBuf, cutVer);
        if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            // The array is taken back from the write buffer's start rather than assumed to be the
            // one passed in.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        
       return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack (ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // A cutVer of 0 means the current version, and anything above CURRVERSION is lowered to
        // it. For example, 0 becomes 1 and 7 becomes 1.
        if ((cutVer == 0) || (CURRVERSION < cutVer)) cutVer = CURRVERSION; 

        if (BASEVERSION > cutVer) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // The write order from here to the end must match unpack exactly, or the fields will be
        // read back into the wrong members.
        iRet = destBuf.writeInt32 (iID);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        // Each tag is written as a 4-byte length, then the string bytes, then one zero byte. The
        // length counts the zero.
        for (int i = 0; i < 3; i ++) {
            int saveUsedSize1 = destBuf.getUsedSize();
            // The length is known only after the string is written, so 4 bytes are reserved now
            // and saveUsedSize1 remembers where that slot begins.
            iRet = destBuf.reserve (4);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }

            int startUsedSize1 = destBuf.getUsedSize ();

            int lenStr = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(aszTargetTag[i]);
            // cstrlen counts the bytes before the first zero. A count of 256 or more leaves no
            // room for the terminator in the field size, so packing stops with an error.
            if (lenStr >= 256) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            iRet = destBuf.writeCString (aszTargetTag[i], lenStr);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }

            iRet = destBuf.writeUInt8 ((byte)0);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }

            // Example: tag "abc" gives lenStr 3. Three bytes plus the zero are written, so
            // resUsedSize1 is 4, and 4 goes into the reserved slot.
            int resUsedSize1 = destBuf.getUsedSize () - startUsedSize1;
            // This overload writes at offset saveUsedSize1, filling the reserved slot rather than
            // appending at the current end.
            iRet = destBuf.writeUInt32 ((uint)resUsedSize1, saveUsedSize1);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
                return iRet;
            }
        }

        for (int i = 0; i < 3; i ++) {
            iRet = destBuf.writeInt32 (LockProb[i]);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
        }

        iRet = destBuf.writeInt8 (chViewRadius);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = destBuf.writeInt16 (nPositiveProb);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = destBuf.writeInt16 (nPassiveProb);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = destBuf.writeInt8 (chLockToDeath);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = destBuf.writeInt8 (chPatrolRadius);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = destBuf.writeInt8 (chFireInPatrol);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = destBuf.writeInt8 (chPathfindTime);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        return iRet;
    }




    /// <summary>
    /// usedSize is set whether or not decoding succeeded, so after a failure it shows how many
    /// bytes had been consumed.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((buffer == null) || (buffer.GetLength (0) == 0) || (size > buffer.GetLength (0))) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size);
        
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack (ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize ();

        return iRet;
       
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // Same clamp as in pack: 0, or any value above 1, becomes 1.
        if ((cutVer == 0) || (CURRVERSION < cutVer)) cutVer = CURRVERSION; 

        if (BASEVERSION > cutVer) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32 (ref iID);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        // Reads back the length-prefixed form that pack writes. curCutSize1 includes the
        // terminating zero.
        for (int i = 0; i < 3; i ++) {
            uint curCutSize1 = (uint)0;
            iRet = srcBuf.readUInt32 (ref curCutSize1);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }

            // The declared length must fit in the bytes not yet read before anything is copied.
            if((int)curCutSize1 > srcBuf.getLeftSize())
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }

            // A buffer shorter than the declared length is replaced by one of exactly that length,
            // up to 256 bytes. A longer length is rejected. The constructor's buffers are already
            // 256 bytes, so a replacement happens only if a shorter array was assigned to the
            // field.
            if ((int)curCutSize1 > aszTargetTag[i].GetLength(0)) {
                if ((int)curCutSize1 <= LENGTH_aszTargetTag) {
                    aszTargetTag[i] = new byte [curCutSize1];
                }
                else {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }

            // A length of 0 cannot hold the terminating zero, so it is rejected before reading.
            if (1 > curCutSize1) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }

            iRet = srcBuf.readCString (ref aszTargetTag[i], (int)curCutSize1);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }

            // The last counted byte must be the terminator.
            if (0 != aszTargetTag[i][(int)(curCutSize1 - (uint)1)]) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

            // No earlier zero is allowed either. Example: declared length 4 with bytes 'a','b',0,0
            // passes the previous check, but cstrlen gives 2, so lenStr is 3, which is not 4, and
            // the record is rejected.
            int lenStr = (tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(aszTargetTag[i]) + 1);
            if (curCutSize1 != (uint)lenStr) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
        }

        // The remaining fields are read in the same order and widths that pack writes them.
        for (int i = 0; i < 3; i ++) {
            iRet = srcBuf.readInt32 (ref LockProb[i]);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
        }

        iRet = srcBuf.readInt8 (ref chViewRadius);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = srcBuf.readInt16 (ref nPositiveProb);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = srcBuf.readInt16 (ref nPassiveProb);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = srcBuf.readInt8 (ref chLockToDeath);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = srcBuf.readInt8 (ref chPatrolRadius);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = srcBuf.readInt8 (ref chFireInPatrol);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = srcBuf.readInt8 (ref chPathfindTime);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        return iRet;
    }

    /* the load of tdr is only compatible with tdr of current version*/


    public tsf4g_tdr_csharp.TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((buffer == null) || (buffer.GetLength (0) == 0) || (size > buffer.GetLength (0))) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size);

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = load (ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize ();

        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType load (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        // Endian handling on the read buffer is switched off before any field is read. srcBuf is
        // passed by ref, so the caller's buffer keeps that setting after return.
        srcBuf.disableEndian ();		
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if ((cutVer == 0) || (CURRVERSION < cutVer)) cutVer = CURRVERSION; 

        if (BASEVERSION > cutVer) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32 (ref iID);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        for (int i = 0; i < 3; i ++) {

            // Unlike unpack, each tag occupies a fixed 256-byte field with no length prefix and no
            // terminator check.
            int lenStr1 = 256;

            // A buffer shorter than 256 bytes is replaced so the fixed-size read fits.
            if (aszTargetTag[i].GetLength(0) < lenStr1) {
                aszTargetTag[i] = new byte [LENGTH_aszTargetTag];
            }

            iRet = srcBuf.readCString (ref aszTargetTag[i], lenStr1);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
        }

        // Apart from the tags, the fields follow the same order and widths as unpack.
        for (int i = 0; i < 3; i ++) {
            iRet = srcBuf.readInt32 (ref LockProb[i]);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
        }

        iRet = srcBuf.readInt8 (ref chViewRadius);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = srcBuf.readInt16 (ref nPositiveProb);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = srcBuf.readInt16 (ref nPassiveProb);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = srcBuf.readInt8 (ref chLockToDeath);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = srcBuf.readInt8 (ref chPatrolRadius);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = srcBuf.readInt8 (ref chFireInPatrol);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = srcBuf.readInt8 (ref chPathfindTime);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        return iRet;
    }

    /// <summary>
    /// buffer receives whatever text was produced, even when formatting stopped early with an
    /// error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf ();

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize (ref destBuf, indent, separator);
        buffer = destBuf.getVisualBuf();

        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // Lines come out in the same field order as the binary forms. The int and short fields
        // print in decimal.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        // Each tag is printed on its own, labelled with its index i.
        for (int i = 0; i < 3; i ++) {
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printString (ref destBuf, indent, separator, "[aszTargetTag]", i, aszTargetTag[i]);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
        }

        // LockProb prints as one entry: the label from printArray, each of the 3 values after a
        // space, and then the separator to end it.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray (ref destBuf, indent, separator, "[LockProb]", 3);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        for (int i = 0; i < 3; i ++) {
            iRet = destBuf.sprintf(" {0:d}", LockProb[i]);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
        }

        iRet = destBuf.sprintf("{0}", separator);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        // The sbyte fields print as 0x followed by two hex digits.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[chViewRadius]", "0x{0:x2}", chViewRadius);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[nPositiveProb]", "{0:d}", nPositiveProb);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[nPassiveProb]", "{0:d}", nPassiveProb);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[chLockToDeath]", "0x{0:x2}", chLockToDeath);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[chPatrolRadius]", "0x{0:x2}", chPatrolRadius);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[chFireInPatrol]", "0x{0:x2}", chFireInPatrol);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[chPathfindTime]", "0x{0:x2}", chPathfindTime);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }


        return iRet;
    }

    /// <summary>
    /// Builds a read buffer over the first size bytes and defers to the overload below. Unlike the
    /// other wrappers, it has no null check on the array.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo (byte[] buffer, int size, ref uint sizeInfo)
    {
        if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength (0))) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size);
        
        return getSizeInfo (srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Returns the not-set error without reading srcBuf, so sizeInfo is never changed.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo (tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

}
}
