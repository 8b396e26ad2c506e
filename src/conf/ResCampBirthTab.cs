/*
 * Serializes a count-prefixed table of ResCampBirth records through the TDR read, write and visual
 * buffers. Each byte-array overload checks the array, wraps it in a TdrWriteBuf or TdrReadBuf and
 * calls the buffer overload, which does the real work. pack and unpack carry iTotal followed by
 * that many records, and both reject counts outside 0..1024. load reads with endian conversion off
 * and always reads all 1024 records. visualize prints the count and then each record in use, while
 * getSizeInfo always reports that no size info is set.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using tsf4g_tdr_csharp;
namespace conf
{
/// <summary>
/// Table of up to 1024 camp spawn records; iTotal gives the number of leading entries in use.
/// </summary>
public class ResCampBirthTab : tsf4g_csharp_interface,IPackable,IUnpackable
{
    public ResCampBirthTab ()
    {
      	  // All slots are created up front because load reads every one of the 1024 records.
      	  astData = new ResCampBirth[1024];
	  for (int i=0; i<1024; ++i) {
	  	astData[i] = new ResCampBirth();
	  }
    }

    /// <summary>
    /// Both versions are 1, so every clamped cutVer becomes 1 and the BASEVERSION checks below
    /// cannot fail.
    /// </summary>
    public static readonly uint  BASEVERSION = 1;
    public static readonly uint  CURRVERSION = 1;
    /// <summary>
    /// pack, unpack and visualize accept 0..1024 here, but load stores whatever count it reads.
    /// </summary>
    public   int iTotal;
    public   ResCampBirth[]  astData;
    public TdrError.ErrorType construct() 
    {
	    return TdrError.ErrorType.TDR_NO_ERROR;
    }

    //Pack函数
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        // A null or empty array, or a size larger than the array, is refused before any buffer is
        // built over it.
        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	{
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}

	TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
	TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
	// buffer and usedSize are changed only on success, so after a failure the caller's usedSize
	// keeps its old value.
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
    	    // A cutVer of 0, or one above CURRVERSION, selects the current layout.
    	    if (cutVer == 0 ||  CURRVERSION < cutVer) {
		    cutVer = CURRVERSION;
	    }

	    if (BASEVERSION > cutVer) {
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	    }

        	// The count goes out before its range checks, so a failed pack may leave these 4 bytes
        	// written.
        	iRet = destBuf.writeInt32(iTotal);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
		    return iRet;
	    }

	    // The range checks come after the write, so the error is returned with the count already
	    // in destBuf.
	    if (0 > iTotal) {
		    return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
	    }
		    
        if (1024 < iTotal) {
		    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
	    }

	    // Catches astData having been swapped for a shorter array by unpack.
	    if (astData.Length < iTotal) {
	        return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
	    }

        	// Records are written in index order, and the first failing record ends the pack with
        	// the earlier ones already written.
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
	// usedSize is set even when unpack fails, so it shows how far reading got.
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

	    // iTotal is overwritten before the range check, so on a range error it keeps the rejected
	    // value.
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
        	// The array is replaced only when too short; entries past iTotal in a longer array are
        	// kept as they were.
        	if (astData.Length < iTotal) {
             		  // The new array has exactly iTotal slots; a later load grows it back to
             		  // 1024.
             		  astData = new ResCampBirth[iTotal];
	             	  for (int i=0; i<iTotal; ++i) {
        	          	astData[i] = new ResCampBirth();
        	 	}
        	}

        	// Stops at the first failing record; records already read keep their new values and
        	// the rest keep their old ones.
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
	// As in unpack, usedSize reports the bytes consumed whether or not load succeeded.
	usedSize = srcBuf.getUsedSize();
	return iRet;    
    }

    //load函数
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        // load takes the table image in host byte order, unlike unpack.
        srcBuf.disableEndian();
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
    	   if (cutVer == 0 ||  CURRVERSION < cutVer) {
		   cutVer = CURRVERSION;
	   }

	   if (BASEVERSION > cutVer) {
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	   }

        	// The count is read but not checked; load still reads all 1024 records.
        	iRet = srcBuf.readInt32(ref iTotal);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
        		return iRet;
        	}
        
        	// Rebuilds the full 1024-slot array if unpack left a shorter one.
        	if (astData.Length < 1024)
        	{
                  	astData = new ResCampBirth[1024];
	           	for(int i=0; i<1024; ++i)
			{
                   	astData[i] = new ResCampBirth();
	       	}
        	}


        	// The buffer must hold all 1024 records for load to succeed.
        	for (int i=0; i<1024; i++)
        	{	
            		// Each record reads from the same srcBuf, whose endian conversion was already
            		// turned off above.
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
	    // A fresh visual buffer is used for each call, and the output string is returned even when
	    // printing fails partway.
	    TdrVisualBuf destBuf = new TdrVisualBuf();	
	    TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
	    buffer = destBuf.getVisualBuf();
	    return iRet;  
    }

    //打印函数
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent, char separator)
    {
	    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
	    // The count is printed before it is checked, so an out-of-range iTotal still shows in the
	    // output ahead of the error.
	    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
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

        	for (int i=0; i<iTotal; i++)
	     {
		     // Null slots are skipped, so only non-null records get an index header and a dump.
		     if (astData[i] == null)
		     {
			     continue;
		     }

		     iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
		     if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		     {
			     return iRet;
		     }

		     // Negative indent is kept as is; otherwise nested records go one level deeper.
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
	    	// The buffer overload never reads srcBuf, so this path only checks the arguments.
	    	return getSizeInfo(srcBuf, ref sizeInfo);
    }

    //getSizeInfo函数
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        // sizeInfo is left unchanged, because this type has no size-info field.
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO; //返回错误
    }
  
}
}
