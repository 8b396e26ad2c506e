/*
 * Holds a table of ResCreateTankOrder entries together with an int32 count, iTotal, and serializes
 * it as that count followed by the entries. pack and unpack require 0 ≤ iTotal ≤ 1024 and move
 * only the first iTotal entries. load reads the count and then always exactly 1024 entries. Every
 * entry is handled by its own pack, unpack, load or visualize, called with the same buffer and
 * cutVer, so the table's byte layout also depends on that type.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using tsf4g_tdr_csharp;
namespace conf
{
public class ResCreateTankOrderTab : tsf4g_csharp_interface,IPackable,IUnpackable
{
    public ResCreateTankOrderTab ()
    {
      	  // Fills all 1024 slots with instances so that the pack, load and visualize loops can
      	  // call entry methods without allocating first.
      	  astData = new ResCreateTankOrder[1024];
	  for (int i=0; i<1024; ++i) {
	  	astData[i] = new ResCreateTankOrder();
	  }
    }

    public static readonly uint  BASEVERSION = 1;
    public static readonly uint  CURRVERSION = 1;
    public   int iTotal;
    public   ResCreateTankOrder[]  astData;
    public TdrError.ErrorType construct() 
    {
	    return TdrError.ErrorType.TDR_NO_ERROR;
    }

    //Pack函数
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	{
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}

	TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
	TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
	if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
	{
		buffer = destBuf.getBeginPtr();
		usedSize = destBuf.getUsedSize();
	}
	return iRet;
    }

    //Pack函数
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
	    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
    	    // cutVer is normalized as in the entries, e.g. 0 → 1; the same resolved value is then
    	    // passed to every entry.
    	    if (cutVer == 0 ||  CURRVERSION < cutVer) {
		    cutVer = CURRVERSION;
	    }

	    if (BASEVERSION > cutVer) {
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	    }

        	// The count is written before the range checks, so a failing check still leaves those
        	// 4 bytes in the buffer.
        	iRet = destBuf.writeInt32(iTotal);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
		    return iRet;
	    }

	    // A negative count fails with MINUS_REFER_VALUE, a count above 1024 with
	    // REFER_SURPASS_COUNT, and a count larger than the array with VAR_ARRAY_CONFLICT; e.g.
	    // iTotal 3 packs only astData[0..2].
	    if (0 > iTotal) {
		    return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	    }
		    
        if (1024 < iTotal) {
		    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	    }

	    if (astData.Length < iTotal) {
	        return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
	    }

        	for (int i=0; i<iTotal; i++)
       	{
            		iRet = astData[i].pack(ref destBuf, cutVer);

            		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		    {
                 		return iRet;
            		}
        	}
	    return iRet;
    }

    //Unpack函数
    public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	{
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}

	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
	TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
	usedSize = srcBuf.getUsedSize();
	return iRet;    
    }

    //Unpack函数
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        	TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
    	if (cutVer == 0 ||  CURRVERSION < cutVer) {
		    cutVer = CURRVERSION;
	    }

	    if (BASEVERSION > cutVer) {
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	    }

	    iRet = srcBuf.readInt32(ref iTotal);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	    	return iRet;
	    }

	    if (0 > iTotal) {
		    return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	    }
		    
        	if (1024 < iTotal) {
		    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	    }
        	// The array is replaced only when it is too short, with exactly iTotal fresh entries;
        	// otherwise existing objects are reused, and slots beyond iTotal keep their old
        	// contents.
        	if (astData.Length < iTotal) {
             		  astData = new ResCreateTankOrder[iTotal];
	             	  for (int i=0; i<iTotal; ++i) {
        	          	astData[i] = new ResCreateTankOrder();
        	 	}
        	}

        	for (int i=0; i<iTotal; i++)
        	{	
            		iRet = astData[i].unpack(ref srcBuf, cutVer);

            		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            		{
                 		return iRet;
            		}
        	}

    	   return iRet;
    }

    //load函数
    public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	{
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}

	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
	TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
	usedSize = srcBuf.getUsedSize();
	return iRet;    
    }

    //load函数
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        srcBuf.disableEndian();
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
    	   if (cutVer == 0 ||  CURRVERSION < cutVer) {
		   cutVer = CURRVERSION;
	   }

	   if (BASEVERSION > cutVer) {
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	   }

        	// load does not range-check the count; it stores it and then reads entries on a fixed
        	// schedule.
        	iRet = srcBuf.readInt32(ref iTotal);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
        		return iRet;
        	}
        
        	// A shorter array is rebuilt with 1024 fresh entries before reading, which drops its
        	// previous contents.
        	if (astData.Length < 1024)
        	{
                  	astData = new ResCreateTankOrder[1024];
	           	for(int i=0; i<1024; ++i)
			{
                   	astData[i] = new ResCreateTankOrder();
	       	}
        	}


        	// The loop always reads 1024 records regardless of iTotal, so the source must hold the
        	// count followed by all 1024 entries.
        	for (int i=0; i<1024; i++)
        	{	
            		iRet = astData[i].load(ref srcBuf, cutVer);

            		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            		{
                 		return iRet;
            		}
        	}

	   return iRet;
    }


    //打印函数
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
	    TdrVisualBuf destBuf = new TdrVisualBuf();	
	    TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
	    buffer = destBuf.getVisualBuf();
	    return iRet;  
    }

    //打印函数
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent, char separator)
    {
	    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
	    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
		    return iRet;
	    }

	    // The count is printed before its range is checked, so an out-of-range value still appears
	    // in the output ahead of the error.
	    if (0 > iTotal) {
		    return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	    }
		    
        if (1024 < iTotal) {
		    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	    }

        	for (int i=0; i<iTotal; i++)
	     {
		     // A null slot is skipped entirely, with no header printed for it.
		     if (astData[i] == null)
		     {
			     continue;
		     }

		     iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
		     if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		     {
			     return iRet;
		     }

		     // A negative indent is passed to the entries unchanged; otherwise each entry is
		     // indented one level deeper, e.g. 0 → 1.
		     if (0 > indent)
		     {
			     iRet = astData[i].visualize(ref destBuf, indent, separator);
		     }
		     else
		     {
			     iRet = astData[i].visualize(ref destBuf,
					     indent + 1, separator);
		     }

		     if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		     {
			     return iRet;
		     }
	     }
    	     return iRet;
    }

    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        	if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
		    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
	
	    	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	    	return getSizeInfo(srcBuf, ref sizeInfo);
    }

    //getSizeInfo函数
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        // No size field is defined for this table, so the method always returns
        // TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO; //返回错误
    }
  
}
}
