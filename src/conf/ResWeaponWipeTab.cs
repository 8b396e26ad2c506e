/*
 * Holds a table of up to 64 weapon wipe records and converts it to and from bytes. pack and unpack
 * write or read iTotal followed by that many ResWeaponWipe entries, each handled by the entry's
 * own method of the same name. load reads iTotal and then always 64 entries. The byte-array
 * overloads only validate the array and wrap it before delegating to the buffer overloads. pack,
 * unpack and visualize reject an iTotal below 0 or above 64.
 */
using tsf4g_tdr_csharp;

namespace conf
{
public class ResWeaponWipeTab : tsf4g_csharp_interface, IPackable, IUnpackable
{
    /// <summary>
    /// Both versions are 1, so any cutVer passed in becomes 1 and is handed on unchanged to every
    /// entry.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    public int iTotal;
    /// <summary>
    /// Created with 64 non-null entries; only the first iTotal of them are used by pack, unpack and
    /// visualize.
    /// </summary>
    public ResWeaponWipe[] astWeaponWipe;
    public ResWeaponWipeTab()
    {
			astWeaponWipe= new ResWeaponWipe[64];
			for(int i=0;i<64;++i)
			{
				astWeaponWipe[i]=new ResWeaponWipe();
			}
    }
    
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }
    
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if(buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        // buffer and usedSize change only when packing succeeds.
        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
        TdrError.ErrorType ret = pack(ref destBuf, cutVer);
        if (TdrError.ErrorType.TDR_NO_ERROR == ret)
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return ret;
    }
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType ret;
        if (cutVer == 0 || CURRVERSION < cutVer)
            cutVer = CURRVERSION;
        if (BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    
        // The count is written before it is validated, so when a check below fails the buffer
        // already holds the count.
        ret = destBuf.writeInt32(iTotal);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        if (0 > iTotal)
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        if (64 < iTotal)
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        // For example, an iTotal of 10 with a 5-entry array stops here instead of indexing past
        // the end.
        if (astWeaponWipe.Length < iTotal)
            return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        for(int i=0; i<iTotal; ++i)
        {
            ret = astWeaponWipe[i].pack( ref destBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                return ret;
        }
    
        return ret;
    }
    
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if(buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
        // usedSize reports the bytes consumed even on failure.
        usedSize = srcBuf.getUsedSize();
        return ret;
    }
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType ret;
        if (cutVer == 0 || CURRVERSION < cutVer)
            cutVer = CURRVERSION;
        if (BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    
        ret = srcBuf.readInt32(ref iTotal);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        if (0 > iTotal)
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        if (64 < iTotal)
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        // With the constructor's 64 entries this runs only if astWeaponWipe was replaced by a
        // shorter array, and the new array holds exactly iTotal fresh entries. When no growth is
        // needed, entries from iTotal onward keep their previous contents.
        if (astWeaponWipe.Length < iTotal)
        {
            astWeaponWipe = new ResWeaponWipe[iTotal];
			for(int i=0;i<iTotal;++i)
			{
				astWeaponWipe[i]=new ResWeaponWipe();
			}
        }
        for(int i=0; i<iTotal; ++i)
        {
            ret = astWeaponWipe[i].unpack( ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                return ret;
        }
    
        return ret;
    }
    
    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if(buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        TdrError.ErrorType ret = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return ret;
    }
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        srcBuf.disableEndian();
        TdrError.ErrorType ret;
        if (cutVer == 0 || CURRVERSION < cutVer)
            cutVer = CURRVERSION;
        if (BASEVERSION > cutVer)
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
    
        ret = srcBuf.readInt32(ref iTotal);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        // Unlike unpack, load checks no range on iTotal and does not use it for the loop; it
        // always loads 64 entries. For example, an iTotal of 3 still consumes all 64 records from
        // the input.
        if (astWeaponWipe.Length < 64)
        {
            astWeaponWipe = new ResWeaponWipe[64];
			for(int i=0;i<64;++i)
			{
				astWeaponWipe[i]=new ResWeaponWipe();
			}
        }
        for(int i=0; i<64; ++i)
        {
            ret = astWeaponWipe[i].load( ref srcBuf, cutVer);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                return ret;
        }
    
        return ret;
    }
    
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();
        TdrError.ErrorType ret = visualize(ref destBuf, indent,  separator);
        buffer = destBuf.getVisualBuf();
        return ret;
    }
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
    
        ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
        if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            return ret;
    
        if (0 > iTotal)
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        if (64 < iTotal)
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        for(int i=0; i<iTotal; ++i)
        {
            // Null entries are skipped without printing their index header.
            if (astWeaponWipe[i] == null)
                continue;
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astWeaponWipe]", i, true);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                return ret;
            // A negative indent is passed through unchanged; otherwise nested entries are indented
            // one level deeper than the table.
            if (0 > indent)
                ret = astWeaponWipe[i].visualize(ref destBuf, indent,  separator);
            else 
                ret = astWeaponWipe[i].visualize(ref destBuf, indent + 1,  separator);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                return ret;
    
        }
    
        return ret;
    }
    
    /// <summary>
    /// After validating the array it always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves
    /// sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if(buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
        return getSizeInfo(srcBuf, ref sizeInfo);
    }
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}
}
