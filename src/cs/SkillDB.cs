/*
 * Serializes a three-field record (two 32-bit integers and one 16-bit integer) to and from TDR
 * buffers, and formats it as text. The byte-array methods validate the array and size, wrap it in
 * a TdrWriteBuf, TdrReadBuf or TdrVisualBuf, and call the overload that takes that handle, which
 * does the work. Both directions clamp cutVer to the single version, then move iID, iCreateTime
 * and nLevel in the same fixed order, so pack's output is what unpack and load expect. Reads store
 * straight into the public fields, so a failed read can leave the object partly updated.
 */
namespace cs {
public class SkillDB :
	tsf4g_csharp_interface,	tsf4g_tdr_csharp.IPackable ,
	tsf4g_tdr_csharp.IUnpackable 
{
	public SkillDB ()
	{
	}
    /// <summary>
    /// BASEVERSION and CURRVERSION are both 1, so after clamping cutVer is always 1 and never
    /// changes the layout.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
	public tsf4g_tdr_csharp.TdrError.ErrorType construct() 
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	}

	//buffer is the dest memory area for packing
	//size is destBuf's size
	//usedSize is the actually packed size
	//cutVer is target version number
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer,int size,ref int usedSize,uint cutVer)
	{
		// A null or empty array, or a size beyond the array's length, is rejected before any
		// buffer object is built.
		if (buffer==null ||  ( buffer.GetLength(0)==0 )|| (size>buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
		
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
		
		// buffer and usedSize are changed only when packing succeeds.
		if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			usedSize = destBuf.getUsedSize();
			buffer=destBuf.getBeginPtr();
		}
		return iRet;
	}


//destBuf is the dest buffer hanlde
	//cutVer is the dest package's version
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf,uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		// A cutVer of 0 or greater than 1 is treated as version 1.
		if( 0 == cutVer || SkillDB.CURRVERSION < cutVer )
		{
			cutVer = SkillDB.CURRVERSION;
		}
		
		if (SkillDB.BASEVERSION> cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// The layout is fixed: int32 iID, int32 iCreateTime, int16 nLevel, for 4 + 4 + 2 = 10
		// bytes.
		iRet = destBuf.writeInt32(this.iID);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		iRet = destBuf.writeInt32(this.iCreateTime);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		iRet = destBuf.writeInt16(this.nLevel);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		return iRet;
	}

	//buffer is the source memory area for unpacking
	//size is the source buffer's size
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer,int size,ref int usedSize,uint cutVer)
	{
		if (buffer==null ||  ( buffer.GetLength(0)==0 )|| (size>buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
		// usedSize is assigned whether or not unpacking succeeded.
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}
		
	//srcBuf is the source buffer handle
	//cutVer is the source package's version
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		if( 0 == cutVer || SkillDB.CURRVERSION < cutVer )
		{
			cutVer = SkillDB.CURRVERSION;
		}
		
		if (SkillDB.BASEVERSION> cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// Fields are read in pack's order. An error after the first read leaves the fields read
		// before it already overwritten.
		iRet = srcBuf.readInt32(ref this.iID);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iCreateTime);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		iRet = srcBuf.readInt16(ref this.nLevel);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		return iRet;
	}
	/// <summary>
	/// Uses the same checks and flow as unpack's wrapper, but delegates to load instead.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer,int size,ref int usedSize,uint cutVer)
	{
		if (buffer==null ||  ( buffer.GetLength(0)==0 )|| (size>buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf,cutVer);
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		// This is the only difference from unpack: disableEndian is called on srcBuf before any
		// field is read.
		srcBuf.disableEndian();

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		if( 0 == cutVer || SkillDB.CURRVERSION < cutVer )
		{
			cutVer = SkillDB.CURRVERSION;
		}
		
		if (SkillDB.BASEVERSION> cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt32(ref this.iID);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iCreateTime);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		iRet = srcBuf.readInt16(ref this.nLevel);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		return iRet;
	}
	
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer,int indent,char separator) 
	{
		
		tsf4g_tdr_csharp.TdrVisualBuf viBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		// The text is handed back even when formatting stops early, so it may be partial.
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref viBuf,indent,separator);
		buffer = viBuf.getVisualBuf();
		return iRet;
	}
	
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) 
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
       
        // All three fields print in decimal under their bracketed names, in wire order.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", this.iID);
        
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}


       
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCreateTime]", "{0:d}", this.iCreateTime);
        
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}


        
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nLevel]", "{0:d}", this.nLevel);
        
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}


		
		return iRet;
	}
	
    	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer,int size,ref uint sizeInfo)
	{
		// No size is computed. The delegate always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
		// leaves sizeInfo unchanged.
		if (buffer.GetLength(0)==0 || ( size>buffer.GetLength(0) ))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);

		return this.getSizeInfo(srcBuf,ref sizeInfo);
	}

	
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

    public int iID;
            public int iCreateTime;
            public short nLevel;
}

}
