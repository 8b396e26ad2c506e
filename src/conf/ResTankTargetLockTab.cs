/*
 * Holds a table of up to 256 target-lock records and serializes it by delegating each record to
 * ResTankTargetLock. pack and unpack carry the iTotal count followed by only that many records,
 * and check that the count lies from 0 to 256. load reads the count and then always reads all 256
 * records in the fixed layout, whatever the count says. visualize prints the count, then each of
 * the first iTotal records indented one level deeper.
 */
namespace conf
{
public class ResTankTargetLockTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
    /// <summary>
    /// Number of leading astData entries that pack, unpack and visualize handle. Those methods
    /// require it to be from 0 to 256.
    /// </summary>
    public int iTotal;
    /// <summary>
    /// The constructor fills all 256 slots with new records, so decoding overwrites existing
    /// objects instead of allocating them.
    /// </summary>
    public ResTankTargetLock[] astData = new ResTankTargetLock [256];

    public ResTankTargetLockTab ()
    {
        for (int i = 0; i < 256; i ++) {
            astData[i] = new ResTankTargetLock ();
        }
    }

    public static readonly uint BASEVERSION = (uint)1;
    public static readonly uint CURRVERSION = (uint)1;


    public tsf4g_tdr_csharp.TdrError.ErrorType construct ()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR; 
    }


    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf destBuf =  new tsf4g_tdr_csharp.TdrWriteBuf (ref buffer, size);

        tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack (ref destBuf, cutVer);
        if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        
       return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack (ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        // Same clamp to version 1 as in the record class. The clamped value is passed down to
        // every record.
        if ((cutVer == 0) || (CURRVERSION < cutVer)) cutVer = CURRVERSION; 

        if (BASEVERSION > cutVer) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // The count is written first. The checks that follow stop packing when it is negative,
        // above 256, or beyond the length of astData.
        iRet = destBuf.writeInt32 (iTotal);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        if (0 > iTotal) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (256 < iTotal) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        if (astData.Length < iTotal) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }

        // Only the first iTotal records are packed. Example: iTotal 3 produces the 4-byte count
        // followed by records 0, 1 and 2, and entries 3 to 255 are left out.
        for (int i = 0; i < iTotal; i ++) {

            iRet = astData[i].pack (ref destBuf, cutVer);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
        }

        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if ((buffer == null) || (buffer.GetLength (0) == 0) || (size > buffer.GetLength (0))) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size);
        
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack (ref srcBuf, cutVer);
        // usedSize is set whether or not decoding succeeded.
        usedSize = srcBuf.getUsedSize ();

        return iRet;
       
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if ((cutVer == 0) || (CURRVERSION < cutVer)) cutVer = CURRVERSION; 

        if (BASEVERSION > cutVer) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        iRet = srcBuf.readInt32 (ref iTotal);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        if (0 > iTotal) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (256 < iTotal) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // The array is reallocated only when it is shorter than iTotal. Otherwise existing records
        // are overwritten in place, and entries past iTotal keep their earlier contents.
        if (astData.Length < iTotal) {
            astData = new ResTankTargetLock[iTotal];
            for (int i = 0; i < iTotal; i++) {
                astData[i] = new ResTankTargetLock();
            }
        }

        for (int i = 0; i < iTotal; i ++) {

            // A failing record stops the loop. Records before it have already been overwritten,
            // and iTotal already holds the new count.
            iRet = astData[i].unpack (ref srcBuf, cutVer);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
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
        // Endian handling is switched off here before the count is read. Each record's load
        // switches it off again on the same buffer.
        srcBuf.disableEndian ();		
        tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        if ((cutVer == 0) || (CURRVERSION < cutVer)) cutVer = CURRVERSION; 

        if (BASEVERSION > cutVer) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // The count is read but not checked and not used to limit the loop below.
        iRet = srcBuf.readInt32 (ref iTotal);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        // Makes sure there are at least 256 record objects, because load always fills exactly 256.
        if (astData.Length < 256) {
            astData = new ResTankTargetLock[256];
            for (int i = 0; i < 256; i++) {
                astData[i] = new ResTankTargetLock();
            }
        }

        // All 256 records are read in the fixed layout, so the input must hold every slot,
        // including unused ones.
        for (int i = 0; i < 256; i ++) {

            iRet = astData[i].load (ref srcBuf, cutVer);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
        }

        return iRet;
    }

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

        // The count line is printed before the range checks, so it appears even when the count is
        // out of range.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
        if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
            return iRet;
        }

        // Same range limits as pack, applied before any record is indexed.
        if (0 > iTotal) {
        	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (256 < iTotal) {
        	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }


        for (int i = 0; i < iTotal; i ++) {
            // A null entry is skipped without output, so the printed indices can have gaps.
            if (astData[i] == null) {
            	continue;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable (ref destBuf, indent, separator, "[astData]", i, true);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }

            // A negative indent is passed on unchanged. Otherwise each record's lines go one level
            // deeper than the table's.
            if (0 > indent) {
                iRet = astData[i].visualize (ref destBuf, indent, separator);
            } else {
                iRet = astData[i].visualize (ref destBuf, indent + 1, separator);
            }
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
                return iRet;
            }
        }

        return iRet;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo (byte[] buffer, int size, ref uint sizeInfo)
    {
        if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength (0))) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size);
        
        return getSizeInfo (srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Like the record class, it returns the not-set error without reading anything.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo (tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

}
}
