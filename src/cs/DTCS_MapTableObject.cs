/*
 * Defines four message structures for the tsf4g_tdr_csharp binary format, each able to pack itself
 * into a write buffer, unpack or load itself from a read buffer, and print itself as text. Outer
 * types write their own scalar fields and then call the same method on nested members, so
 * CSGameDataSync writes a 64-bit id and then a CSMapItemSync, which writes a 32-bit count and then
 * MapItem records. Each byte-array overload checks the array, wraps it in a TdrWriteBuf or
 * TdrReadBuf and forwards to the buffer overload, where one shared position carries on across
 * nested calls. The field order inside pack, unpack and load fixes the byte layout, so reading has
 * to follow exactly the order used when writing.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using tsf4g_tdr_csharp;

namespace cs
{
/// <summary>
/// Holds one map entry: a nested CSObjPos followed by a float, always written and read in that
/// order.
/// </summary>
public class MapItem: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
    public CSObjPos stPos;
    public float fCurHp;

    public MapItem()
    {
        // stPos is created up front so pack, unpack, load and visualize can call into it without a
        // null check; unpack and load call into this existing object rather than replacing it.
        stPos = new CSObjPos() ;
    }

    /// <summary>
    /// BASEVERSION and CURRVERSION bound the cutVer accepted by pack, unpack and load; with both at
    /// 1, every call ends up working at version 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;




    /// <summary>
    /// Returns success without touching any field; the constructor has already set up stPos.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR; 
    }


    /// <summary>
    /// Rejects a null or empty array, or a size larger than the array, before any write; e.g. a
    /// 64-byte array with size 80 returns TDR_ERR_INVALID_BUFFER_PARAMETER. A size smaller than the
    /// array is allowed and limits how much may be written.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.pack(ref srcBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == terrno)
        {
            // buffer and usedSize are replaced only on success, so after a failed pack the
            // caller's usedSize keeps its earlier value; buffer is set to the write buffer's
            // start, so the caller should use the returned reference.
            buffer = srcBuf.getBeginPtr();
            usedSize = srcBuf.getUsedSize();
        }

        return terrno;
    }

    /// <summary>
    /// Writes stPos first, then fCurHp; an error from the nested pack stops the method before the
    /// float is written.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
 	// A cutVer of 0, or one above CURRVERSION, is replaced by CURRVERSION before the lower bound
 	// is checked; e.g. 0 becomes 1 and 5 becomes 1.
 	if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
        if (BASEVERSION > cutVer)
        {
        	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

        // cutVer is passed on so the nested structure is packed at the same version.
        terrno = stPos.pack(ref destBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }
        terrno = destBuf.writeFloat(fCurHp);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }


        return terrno;
    }

	
	/// <summary>
	/// Same argument checks as pack; usedSize is assigned whatever the read buffer reports even
	/// when unpack returns an error.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
	    if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
	    {
	        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	    }

	    tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.unpack(ref srcBuf, cutVer);
	    usedSize = srcBuf.getUsedSize();
	    return terrno;
	}

	/// <summary>
	/// Reads fields in the order pack writes them: stPos, then fCurHp. Fields read before an error
	/// keep their new values, while later ones keep their old values.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
 	if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
	    if (BASEVERSION > cutVer)
	    {
	    	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	    }
        terrno = stPos.unpack(ref srcBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }
        terrno = srcBuf.readFloat(ref fCurHp);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }

	    return terrno;
 	}

	/// <summary>
	/// Byte-array entry to load, with the same argument checks and usedSize handling as unpack.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
	    if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
	    {
	        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	    }

	    tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.load(ref srcBuf, cutVer);
	    usedSize = srcBuf.getUsedSize();
	    return terrno;
	}

	/// <summary>
	/// Differs from unpack only in calling disableEndian on the read buffer first and in using load
	/// for the nested stPos.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
	    // Called before any read; nested load calls repeat it on the same buffer.
	    srcBuf.disableEndian();
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
 	if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
	    if (BASEVERSION > cutVer)
	    {
	    	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	    }
        terrno = stPos.load(ref srcBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }
        terrno = srcBuf.readFloat(ref fCurHp);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }

	    return terrno;
 	}

	
	/// <summary>
	/// Builds a fresh TdrVisualBuf, prints into it and hands back its text even when printing
	/// stopped on an error, so buffer can hold partial output.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf dest = new tsf4g_tdr_csharp.TdrVisualBuf();
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.visualize(ref dest, indent, separator);
	    buffer = dest.getVisualBuf();

        return terrno;
 	}

 	/// <summary>
 	/// Prints a header line for stPos, then the nested structure, then fCurHp; the first failing
 	/// print ends the method with its error.
 	/// </summary>
 	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

        terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[" + "stPos" + "]", true);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }
        // A negative indent is passed unchanged to nested structures; otherwise each nesting level
        // adds one, e.g. indent 2 prints the fields of stPos at indent 3.
        if (0 > indent)
        {
        	terrno = stPos.visualize(ref destBuf, indent, separator);
        }
        else
        {
        	terrno = stPos.visualize(ref destBuf, indent + 1, separator);
        }
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }
        // {0:g} is the .NET general numeric format, so a fCurHp of 12.5 prints as 12.5.
        terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[" + "fCurHp" + "]", "{0:g}", fCurHp);
      	if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
	        return terrno;
	    }

	    return terrno; 
    }


 	/// <summary>
 	/// Checks length and size, wraps the array in a TdrReadBuf and defers to the overload below.
 	/// </summary>
 	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if(0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        return this.getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and never writes sizeInfo, so callers
    /// cannot learn a message length from this type.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo( tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }


}




/// <summary>
/// Holds up to 600 MapItem entries with a count; pack and unpack move only the first iItemCount
/// entries, while load always reads all 600.
/// </summary>
public class CSMapItemSync: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
    /// <summary>
    /// Number of meaningful entries in astItemList; pack, unpack and visualize reject values below
    /// 0 or above 600.
    /// </summary>
    public int iItemCount;
    public MapItem[] astItemList;

    public CSMapItemSync()
    {
        // All 600 slots are filled with MapItem objects so loops over the array do not meet a null
        // entry.
        astItemList = new MapItem[600] ;
// for operation function and invoid NULL pointer exception,all new struct
        for (int i = 0; i < 600; i++)
        {
            astItemList[i] = new MapItem();
        }
    }

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;




    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR; 
    }


    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        // Same wrapper as in MapItem: on success buffer and usedSize are updated, on failure they
        // are left as they were.
        tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.pack(ref srcBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == terrno)
        {
            buffer = srcBuf.getBeginPtr();
            usedSize = srcBuf.getUsedSize();
        }

        return terrno;
    }

    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
 	// With both versions at 1, any cutVer ends up as 1 here, e.g. 0 becomes 1 and 3 becomes 1.
 	if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
        if (BASEVERSION > cutVer)
        {
        	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        // The count is written before it is range-checked, so when a check below fails the count's
        // four bytes are already in destBuf.
        terrno = destBuf.writeInt32(iItemCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }

        // Count checks run in order: negative, above the 600 limit, then above the actual array
        // length, which can be shorter only if astItemList was replaced. Example: iItemCount 601
        // gives TDR_ERR_REFER_SURPASS_COUNT.
        if (0 > iItemCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }
        
        if (600 < iItemCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }        
        if (astItemList.Length < iItemCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }
        // Only entries 0 to iItemCount-1 are written; with a count of 3 the output is the count
        // followed by three MapItem records, and a count of 0 writes just the count.
        for (int i1 = 0; i1 < iItemCount; i1++)
        {
            terrno = astItemList[i1].pack(ref destBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
            {
                return terrno;
            }
        }

        return terrno;
    }

	
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
	    if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
	    {
	        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	    }

	    tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.unpack(ref srcBuf, cutVer);
	    usedSize = srcBuf.getUsedSize();
	    return terrno;
	}

	/// <summary>
	/// Reads the count, checks it, then decodes that many MapItem records into the existing array.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
 	if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
	    if (BASEVERSION > cutVer)
	    {
	    	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	    }
        // iItemCount is overwritten before the range checks, so after a rejected count the object
        // holds the rejected value.
        terrno = srcBuf.readInt32(ref iItemCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }

        if (0 > iItemCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }
        if (600 < iItemCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }        
        
        // The array is only grown here, to exactly iItemCount fresh entries; a larger array is
        // kept, so slots past the count keep whatever they held before. With the constructor's 600
        // slots and counts capped at 600, this runs only if astItemList was replaced by a shorter
        // array.
        if (astItemList.Length < iItemCount)
        {
	        astItemList = new MapItem[iItemCount] ;
	// for operation function and invoid NULL pointer exception,all new struct
	        for (int i5 = 0; i5 < iItemCount; i5++)
	        {
	            astItemList[i5] = new MapItem();
	        }
        }
        // Entries are decoded into the existing MapItem objects one after another from the shared
        // read position; an error stops at that entry.
        for (int i1 = 0; i1 < iItemCount; i1++)
        {
	        terrno = astItemList[i1].unpack(ref srcBuf, cutVer);
	        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
	        {
	            return terrno;
	        }
        }

	    return terrno;
 	}

	/// <summary>
	/// Byte-array entry to load; usedSize reports what the read buffer consumed, which for this
	/// type covers 600 records.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
	    if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
	    {
	        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	    }

	    tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.load(ref srcBuf, cutVer);
	    usedSize = srcBuf.getUsedSize();
	    return terrno;
	}

	/// <summary>
	/// Unlike unpack, load reads the count without range-checking it and then reads exactly 600
	/// MapItem records, so it expects a fixed-length layout whatever the count is.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
	    srcBuf.disableEndian();
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
 	if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
	    if (BASEVERSION > cutVer)
	    {
	    	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	    }
        terrno = srcBuf.readInt32(ref iItemCount);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }

        // A shorter array is replaced by 600 fresh entries so the fixed loop below can index every
        // slot.
        if (astItemList.Length < 600)
        {
	        astItemList = new MapItem[600] ;
	// for operation function and invoid NULL pointer exception,all new struct
	        for (int i5 = 0; i5 < 600; i5++)
	        {
	            astItemList[i5] = new MapItem();
	        }
        }
        // All 600 slots are read; e.g. a count of 2 still consumes 600 records from srcBuf.
        for (int i1 = 0; i1 < 600; i1++)
        {
	        terrno = astItemList[i1].load(ref srcBuf, cutVer);
	        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
	        {
	            return terrno;
	        }
        }

	    return terrno;
 	}

	
	/// <summary>
	/// Same wrapper as in MapItem: the text produced so far is returned even when printing fails.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf dest = new tsf4g_tdr_csharp.TdrVisualBuf();
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.visualize(ref dest, indent, separator);
	    buffer = dest.getVisualBuf();

        return terrno;
 	}

 	/// <summary>
 	/// Prints the count, checks it is within 0 to 600, then prints each of the first iItemCount
 	/// entries under a header carrying its index.
 	/// </summary>
 	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    	
        terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[" + "iItemCount" + "]", "{0:d}", iItemCount);
      	if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
	        return terrno;
	    }

        // A count out of range is still printed above before this check returns its error.
        if (0 > iItemCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (600 < iItemCount)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        					
        for (int i1 = 0; i1 < iItemCount; i1++)
        {
            // A null entry is skipped with no output, so the printed indices can have gaps.
            if (null == astItemList[i1])
            {
                continue;
            }
            
            // The index i1 is passed so each entry's header shows its array position.
            terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[" + "astItemList" + "]", i1, true);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
            {
                return terrno;
            }
            // Same indent rule as in MapItem: negative stays as is, otherwise nested entries print
            // one level deeper.
            if (0 > indent)
            {
	        	terrno = astItemList[i1].visualize(ref destBuf, indent, separator);
	        }
	        else
	        {
	        	terrno = astItemList[i1].visualize(ref destBuf, indent + 1, separator);
	        }
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
            {
                return terrno;
            }
        }

	    return terrno; 
    }


 	/// <summary>
 	/// Checks length and size, wraps the array and defers to the overload below.
 	/// </summary>
 	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if(0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        return this.getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and never writes sizeInfo.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo( tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }


}




/// <summary>
/// Pairs a 64-bit id with a CSMapItemSync; the id comes first in the byte layout, then the nested
/// count and items.
/// </summary>
public class CSGameDataSync: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
    public UInt64 ullToPlayerGID;
    public CSMapItemSync stMapItem;

    public CSGameDataSync()
    {
        // stMapItem is built eagerly, which also preallocates its 600 MapItem entries.
        stMapItem = new CSMapItemSync() ;
    }

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;




    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR; 
    }


    /// <summary>
    /// Same wrapper as in MapItem: buffer and usedSize change only when pack succeeds.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.pack(ref srcBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == terrno)
        {
            buffer = srcBuf.getBeginPtr();
            usedSize = srcBuf.getUsedSize();
        }

        return terrno;
    }

    /// <summary>
    /// Writes ullToPlayerGID, then calls stMapItem.pack on the same buffer so its bytes follow
    /// directly after the id.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
 	if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
        if (BASEVERSION > cutVer)
        {
        	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        terrno = destBuf.writeUInt64(ullToPlayerGID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }
        terrno = stMapItem.pack(ref destBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }


        return terrno;
    }

	
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
	    if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
	    {
	        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	    }

	    tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.unpack(ref srcBuf, cutVer);
	    usedSize = srcBuf.getUsedSize();
	    return terrno;
	}

	/// <summary>
	/// Reads in the order pack writes; the nested unpack reads only as many items as the count it
	/// finds.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
 	if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
	    if (BASEVERSION > cutVer)
	    {
	    	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	    }
        terrno = srcBuf.readUInt64(ref ullToPlayerGID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }
        terrno = stMapItem.unpack(ref srcBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }

	    return terrno;
 	}

	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
	    if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
	    {
	        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	    }

	    tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.load(ref srcBuf, cutVer);
	    usedSize = srcBuf.getUsedSize();
	    return terrno;
	}

	/// <summary>
	/// After disableEndian, reads the id and then calls stMapItem.load, which reads a fixed 600
	/// items; load and unpack therefore consume different byte lengths for the same count below
	/// 600.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
	    srcBuf.disableEndian();
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
 	if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
	    if (BASEVERSION > cutVer)
	    {
	    	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	    }
        terrno = srcBuf.readUInt64(ref ullToPlayerGID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }
        terrno = stMapItem.load(ref srcBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }

	    return terrno;
 	}

	
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf dest = new tsf4g_tdr_csharp.TdrVisualBuf();
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.visualize(ref dest, indent, separator);
	    buffer = dest.getVisualBuf();

        return terrno;
 	}

 	/// <summary>
 	/// Prints the id, then a header for stMapItem, then the nested list one indent level deeper
 	/// unless indent is negative.
 	/// </summary>
 	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    	
        // {0:d} prints the id as a plain decimal integer.
        terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[" + "ullToPlayerGID" + "]", "{0:d}", ullToPlayerGID);
      	if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
	        return terrno;
	    }

        terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[" + "stMapItem" + "]", true);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }
        if (0 > indent)
        {
        	terrno = stMapItem.visualize(ref destBuf, indent, separator);
        }
        else
        {
        	terrno = stMapItem.visualize(ref destBuf, indent + 1, separator);
        }
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }

	    return terrno; 
    }


 	/// <summary>
 	/// Checks length and size, wraps the array and defers to the overload below.
 	/// </summary>
 	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if(0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        return this.getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and never writes sizeInfo.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo( tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }


}




/// <summary>
/// Carries a single 64-bit id, ullFromPlayerGID; its packed form is just that one value.
/// </summary>
public class CSGameDataSyncReq: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
    public UInt64 ullFromPlayerGID;

    /// <summary>
    /// No nested members, so the constructor has nothing to allocate.
    /// </summary>
    public CSGameDataSyncReq()
    {
    }

    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;




    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR; 
    }


    /// <summary>
    /// Same wrapper as in MapItem: buffer and usedSize change only when pack succeeds.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        tsf4g_tdr_csharp.TdrWriteBuf srcBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
        tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.pack(ref srcBuf, cutVer);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == terrno)
        {
            buffer = srcBuf.getBeginPtr();
            usedSize = srcBuf.getUsedSize();
        }

        return terrno;
    }

    /// <summary>
    /// Writes only ullFromPlayerGID after the cutVer normalization and check.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
 	if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
        if (BASEVERSION > cutVer)
        {
        	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        terrno = destBuf.writeUInt64(ullFromPlayerGID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }


        return terrno;
    }

	
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
	    if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
	    {
	        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	    }

	    tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.unpack(ref srcBuf, cutVer);
	    usedSize = srcBuf.getUsedSize();
	    return terrno;
	}

	/// <summary>
	/// Reads the single id; on a read error the method returns it at once.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
 	if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
	    if (BASEVERSION > cutVer)
	    {
	    	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	    }
        terrno = srcBuf.readUInt64(ref ullFromPlayerGID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }

	    return terrno;
 	}

	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
	    if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
	    {
	        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	    }

	    tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.load(ref srcBuf, cutVer);
	    usedSize = srcBuf.getUsedSize();
	    return terrno;
	}

	/// <summary>
	/// Same as unpack apart from the disableEndian call made on the read buffer first.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
	    srcBuf.disableEndian();
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
 	if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
	    if (BASEVERSION > cutVer)
	    {
	    	return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	    }
        terrno = srcBuf.readUInt64(ref ullFromPlayerGID);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }

	    return terrno;
 	}

	
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf dest = new tsf4g_tdr_csharp.TdrVisualBuf();
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = this.visualize(ref dest, indent, separator);
	    buffer = dest.getVisualBuf();

        return terrno;
 	}

 	/// <summary>
 	/// Prints ullFromPlayerGID as one decimal line; there are no nested structures to indent.
 	/// </summary>
 	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
	    tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    	
        terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[" + "ullFromPlayerGID" + "]", "{0:d}", ullFromPlayerGID);
      	if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
	        return terrno;
	    }

	    return terrno; 
    }


 	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        if(0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        return this.getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and never writes sizeInfo.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo( tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }


}


}
