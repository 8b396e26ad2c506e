/*
 * Serializes a record of two 32-bit integers, two signed bytes and an unsigned 16-bit field to and
 * from TDR buffers, and formats it as text; the last field is present only from version 22 on. The
 * byte-array methods check and wrap the caller's array, then call the handle overloads. Those
 * overloads clamp cutVer into 1..22 and move iID, iCreateTime, chRank and chLevel in order, then
 * wBp only when cutVer is at least VERSION_wBp. Reading an older version sets wBp to 0 instead.
 * Writer and reader must therefore use the same cutVer, or the reader will consume two bytes too
 * many or too few.
 */
namespace cs {
public class TankArmDB :
	tsf4g_csharp_interface,	tsf4g_tdr_csharp.IPackable ,
	tsf4g_tdr_csharp.IUnpackable 
{
	public TankArmDB ()
	{
	}
    public static readonly uint BASEVERSION = 1;
    /// <summary>
    /// CURRVERSION equals VERSION_wBp, so a cutVer of 0 or above 22 selects 22 and includes wBp.
    /// </summary>
    public static readonly uint CURRVERSION = 22;
    /// <summary>
    /// This is the first version whose layout carries wBp.
    /// </summary>
    public static readonly uint VERSION_wBp = 22;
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
		// A null or empty array, or a size beyond the array's length, is rejected before a
		// TdrWriteBuf is built.
		if (buffer==null ||  ( buffer.GetLength(0)==0 )|| (size>buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
		
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
		
		// buffer and usedSize are updated only when packing succeeds.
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
		
		// For example, 0 or 30 becomes 22, while 21 stays 21 and leaves out wBp. Because 0 is
		// replaced here, the BASEVERSION check below can never fail.
		if( 0 == cutVer || TankArmDB.CURRVERSION < cutVer )
		{
			cutVer = TankArmDB.CURRVERSION;
		}
		
		if (TankArmDB.BASEVERSION> cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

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

		// chRank and chLevel are each written as a single signed byte.
		iRet = destBuf.writeInt8(this.chRank);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		iRet = destBuf.writeInt8(this.chLevel);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		// The packed size is 4 + 4 + 1 + 1 = 10 bytes below version 22, and 12 bytes once the
		// 2-byte wBp is added.
		if( cutVer >= TankArmDB.VERSION_wBp )
		{
			iRet = destBuf.writeUInt16(this.wBp);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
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
		// usedSize is assigned even when unpacking fails.
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}
		
	//srcBuf is the source buffer handle
	//cutVer is the source package's version
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		if( 0 == cutVer || TankArmDB.CURRVERSION < cutVer )
		{
			cutVer = TankArmDB.CURRVERSION;
		}
		
		if (TankArmDB.BASEVERSION> cutVer)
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

		iRet = srcBuf.readInt8(ref this.chRank);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		iRet = srcBuf.readInt8(ref this.chLevel);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		// Reading must use the cutVer the data was written with. With 21 the record is taken as 10
		// bytes, with 22 as 12.
		if( cutVer >= TankArmDB.VERSION_wBp )
		{
			iRet = srcBuf.readUInt16(ref this.wBp);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

		}
		
		else
		{
			// Older records carry no wBp, so it is reset to 0 rather than keeping a value from an
			// earlier read.
			this.wBp=0;
		}

		return iRet;
	}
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
		// Unlike unpack, load calls disableEndian on srcBuf before reading the fields. The field
		// order and version handling are otherwise identical.
		srcBuf.disableEndian();

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		if( 0 == cutVer || TankArmDB.CURRVERSION < cutVer )
		{
			cutVer = TankArmDB.CURRVERSION;
		}
		
		if (TankArmDB.BASEVERSION> cutVer)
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

		iRet = srcBuf.readInt8(ref this.chRank);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		iRet = srcBuf.readInt8(ref this.chLevel);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		if( cutVer >= TankArmDB.VERSION_wBp )
		{
			iRet = srcBuf.readUInt16(ref this.wBp);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

		}
		
		else
		{
			this.wBp=0;
		}

		return iRet;
	}
	
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer,int indent,char separator) 
	{
		
		tsf4g_tdr_csharp.TdrVisualBuf viBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		// The text is returned even if formatting stopped early, so it may be partial.
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref viBuf,indent,separator);
		buffer = viBuf.getVisualBuf();
		return iRet;
	}
	
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) 
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
       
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


        
        // chRank and chLevel print as 0x plus two hex digits, so 5 becomes 0x05. The other fields
        // print in decimal.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chRank]", "0x{0:x2}", this.chRank);
        
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}


        
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chLevel]", "0x{0:x2}", this.chLevel);
        
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}


        
        // wBp is printed whatever the version, and shows 0 after reading an older record.
        iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wBp]", "{0:d}", this.wBp);
        
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}


		
		return iRet;
	}
	
    	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer,int size,ref uint sizeInfo)
	{
		// Checks the array length and size, then hands off to the overload below, which always
		// returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without setting sizeInfo.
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
            public sbyte chRank;
            public sbyte chLevel;
            /// <summary>
            /// This field is on the wire only at version 22 and later.
            /// </summary>
            public ushort wBp;
}

}
