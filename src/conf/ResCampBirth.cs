/*
 * Holds one camp's spawn settings and converts them to and from a fixed-layout binary record and a
 * readable text dump. Each byte-array entry point checks the buffer, wraps it in a TdrWriteBuf or
 * TdrReadBuf, and hands off to the buffer overload. That overload first normalizes cutVer and then
 * writes or reads every field in declaration order. The record carries no tags, so pack, unpack
 * and load must keep the same order and widths: 4+2+2+1+5×4+2+2+4 = 37 bytes. load differs from
 * unpack only in calling disableEndian on the source buffer before reading.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using tsf4g_tdr_csharp;
namespace conf
{
public class ResCampBirth : tsf4g_csharp_interface,IPackable,IUnpackable
{
    public ResCampBirth ()
    {
      	  // The array is allocated at its fixed length so that the pack, unpack and load loops can
      	  // index all TankIDCount slots directly; a shorter array assigned later would make those
      	  // loops throw IndexOutOfRangeException.
      	  TankID = new int[TankIDCount]; 
    }

    /// <summary>
    /// BASEVERSION and CURRVERSION bound the accepted cutVer; with both at 1, every accepted call
    /// resolves to version 1 and writes every field.
    /// </summary>
    public static readonly uint  BASEVERSION = 1;
    public static readonly uint  CURRVERSION = 1;
    //阵营ID
    public   int iCampID;  //阵营ID
    //首次召集时间
    public   short nFirstBornTime;  //首次召集时间
    //召集间隙
    public   short nTimeSpace;  //召集间隙
    //坦克数量限制
    public   sbyte chTankLimit;  //坦克数量限制
    //出生坦克
    public   int[]  TankID;  //出生坦克
    /// <summary>
    /// Fixes both the array length and the number of int32 values moved, so the record always holds
    /// 5 tank slots (20 bytes), however many are meant to be used.
    /// </summary>
    const int  TankIDCount = 5;   //最大个数
    //坦克被摧毁后重生时间（秒）
    public   short nBornTimeAfterDead;  //坦克被摧毁后重生时间（秒）
    //摧毁X-1坦克后生成
    public   short nTankCountAfterDead;  //摧毁X-1坦克后生成
    //摧毁X-1坦克后生成
    public   int iTankIDAfterDead;  //摧毁X-1坦克后生成
    public TdrError.ErrorType construct() 
    {
	    return TdrError.ErrorType.TDR_NO_ERROR;
    }

    //Pack函数
    public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        // Rejects a null or empty array, or a size larger than the array; a smaller size is
        // allowed and limits how much of the array may be written.
        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	{
		return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}

	TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
	TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
	if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
	{
		// buffer and usedSize are updated only on success; after a failure, usedSize keeps the
		// value the caller passed in.
		buffer = destBuf.getBeginPtr();
		usedSize = destBuf.getUsedSize();
	}
	return iRet;
    }

    //Pack函数
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
	    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
    	    // A cutVer of 0 or above CURRVERSION becomes CURRVERSION, e.g. 0 → 1 and 7 → 1; with
    	    // both constants at 1, the BASEVERSION check below can only trigger if BASEVERSION is
    	    // raised.
    	    if (cutVer == 0 ||  CURRVERSION < cutVer) {
		    cutVer = CURRVERSION;
	    }

	    if (BASEVERSION > cutVer) {
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	    }

        	// Each write returns on the first error, leaving the bytes of earlier fields already
        	// in the buffer.
        	iRet = destBuf.writeInt32(iCampID);

        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    	{
            		return iRet;
        	}

        	iRet = destBuf.writeInt16(nFirstBornTime);

        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    	{
            		return iRet;
        	}

        	iRet = destBuf.writeInt16(nTimeSpace);

        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    	{
            		return iRet;
        	}

        	// Written as a single signed byte; the loop below still writes all five tank slots
        	// whatever value this limit holds.
        	iRet = destBuf.writeInt8(chTankLimit);

        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    	{
            		return iRet;
        	}

        	for (int i=0; i< TankIDCount; i++)
       	{
            		iRet = destBuf.writeInt32(TankID[i]);

            		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		    {
                 		return iRet;
            		}
        	}

        	iRet = destBuf.writeInt16(nBornTimeAfterDead);

        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    	{
            		return iRet;
        	}

        	iRet = destBuf.writeInt16(nTankCountAfterDead);

        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    	{
            		return iRet;
        	}

        	iRet = destBuf.writeInt32(iTankIDAfterDead);

        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    	{
            		return iRet;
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
	// Unlike pack, usedSize is set even when unpacking fails, so it reports how far reading got.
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

	    // Reads overwrite the fields in place; if one read fails, earlier fields hold the new
	    // values and later ones keep their old values.
	    iRet = srcBuf.readInt32(ref iCampID);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	    	return iRet;
	    }

        	iRet = srcBuf.readInt16(ref nFirstBornTime);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	    	return iRet;
	    }

        	iRet = srcBuf.readInt16(ref nTimeSpace);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	    	return iRet;
	    }

        	iRet = srcBuf.readInt8(ref chTankLimit);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	    	return iRet;
	    }

        	for (int i=0; i< TankIDCount; i++)
        	{	
            		// Passing the element by ref fills the existing array rather than replacing
            		// it.
            		iRet = srcBuf.readInt32(ref TankID[i]);

            		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            		{
                 		return iRet;
            		}
        	}

        	iRet = srcBuf.readInt16(ref nBornTimeAfterDead);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	    	return iRet;
	    }

        	iRet = srcBuf.readInt16(ref nTankCountAfterDead);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	    	return iRet;
	    }

        	iRet = srcBuf.readInt32(ref iTankIDAfterDead);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
	    	return iRet;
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
        // Endian handling on the source buffer is switched off before any read; after that, the
        // field sequence matches unpack exactly, so the two must change together.
        srcBuf.disableEndian();
        TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
    	   if (cutVer == 0 ||  CURRVERSION < cutVer) {
		   cutVer = CURRVERSION;
	   }

	   if (BASEVERSION > cutVer) {
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	   }

        	iRet = srcBuf.readInt32(ref iCampID);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
        		return iRet;
        	}

        	iRet = srcBuf.readInt16(ref nFirstBornTime);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
        		return iRet;
        	}

        	iRet = srcBuf.readInt16(ref nTimeSpace);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
        		return iRet;
        	}

        	iRet = srcBuf.readInt8(ref chTankLimit);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
        		return iRet;
        	}

        	for (int i=0; i<TankIDCount; i++)
        	{	
            		iRet = srcBuf.readInt32(ref TankID[i]);

            		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            		{
                 		return iRet;
            		}
        	}

        	iRet = srcBuf.readInt16(ref nBornTimeAfterDead);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
        		return iRet;
        	}

        	iRet = srcBuf.readInt16(ref nTankCountAfterDead);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
        		return iRet;
        	}

        	iRet = srcBuf.readInt32(ref iTankIDAfterDead);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
        		return iRet;
        	}

	   return iRet;
    }


    //打印函数
    public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
	    // The text is copied into buffer even when an error is returned, so the caller may receive
	    // partial output.
	    TdrVisualBuf destBuf = new TdrVisualBuf();	
	    TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
	    buffer = destBuf.getVisualBuf();
	    return iRet;  
    }

    //打印函数
    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent, char separator)
    {
	    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
	    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCampID]", "{0:d}", iCampID);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
		    return iRet;
	    }

	    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFirstBornTime]", "{0:d}", nFirstBornTime);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
		    return iRet;
	    }

	    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTimeSpace]", "{0:d}", nTimeSpace);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
		    return iRet;
	    }

	    // Printed as two hex digits, e.g. 5 → 0x05 and -1 → ff.
	    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTankLimit]", "0x{0:x2}", chTankLimit);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
		    return iRet;
	    }

        	// printArray writes the array label with its count; the loop then appends each
        	// element, and the separator written afterwards ends the array's line.
        	iRet = TdrBufUtil.printArray(ref destBuf, 
                                     indent, 
                                     separator, 
		     "[TankID]", 
		     TankIDCount);
        	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
        	{
            		return iRet;
        	}
	
        	for ( int i=0; i<TankIDCount; i++)
        	{
            		iRet = destBuf.sprintf("{0:d}",TankID[i]);
            		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            		{
                	return iRet;
            		}
        	}
  
        	iRet = destBuf.sprintf("{0}",separator); 

	    	if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    	{
		    return iRet;
        	}   
	      
	    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nBornTimeAfterDead]", "{0:d}", nBornTimeAfterDead);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
		    return iRet;
	    }

	    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTankCountAfterDead]", "{0:d}", nTankCountAfterDead);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
		    return iRet;
	    }

	    iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTankIDAfterDead]", "{0:d}", iTankIDAfterDead);
	    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
	    {
		    return iRet;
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
        // No size field is defined for this record, so the method always returns
        // TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO; //返回错误
    }
  
}
}
