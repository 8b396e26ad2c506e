/*
 * Serializes a record holding a version number, a length and a 16000-byte data array to and from
 * TDR buffers, and renders it as text. Each byte-array entry point (pack, unpack, load) checks the
 * caller's array and size, wraps it in a TdrWriteBuf or TdrReadBuf, and hands off to the overload
 * that takes that buffer handle. That overload clamps cutVer, then moves iVersion, iLen and the
 * data bytes in that order. pack and unpack move only the first iLen bytes after range-checking
 * iLen, while load always reads all 16000 bytes. The public fields are the shared state: unpack
 * and load overwrite them, and pack and visualize read them.
 */
namespace cs {
public class DBCompress :
	tsf4g_csharp_interface,	tsf4g_tdr_csharp.IPackable ,
	tsf4g_tdr_csharp.IUnpackable 
{
	public DBCompress ()
	{
	// Preallocates the largest allowed data size, so unpack only has to grow the array if szData
	// has been replaced by a shorter one.
	szData = new byte[16000];
	}
    /// <summary>
    /// Base and current version are both 1, so any cutVer becomes 1 after clamping and the
    /// CUTVER_TOO_SMALL branches cannot be reached.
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
		// Rejects a null or empty array and a size larger than the array. A size smaller than the
		// array is accepted.
		if (buffer==null ||  ( buffer.GetLength(0)==0 )|| (size>buffer.GetLength(0)))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
		
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
		
		// usedSize and buffer are updated only on success. On an error the caller's variables keep
		// the values they were passed with.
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
		
		// A cutVer of 0 or one above CURRVERSION means the current version, so 0 and 5 both become
		// 1.
		if( 0 == cutVer || DBCompress.CURRVERSION < cutVer )
		{
			cutVer = DBCompress.CURRVERSION;
		}
		
		if (DBCompress.BASEVERSION> cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = destBuf.writeInt32(this.iVersion);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		// The length prefix is written before its range checks run, so a negative or oversized
		// iLen is reported only after iVersion and iLen have been written.
		iRet = destBuf.writeInt32(this.iLen);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		if ( 0 > this.iLen )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if ( 16000 < this.iLen )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		
		// Catches the case where szData was replaced by an array shorter than iLen, which the loop
		// would otherwise index past.
		if( this.szData.Length < this.iLen )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}
		
		// The wire layout is int32 iVersion, int32 iLen, then iLen single bytes. For iLen 3 that
		// is 4 + 4 + 3 = 11 bytes.
		for( int i=0; i<this.iLen; ++i )
		{
			iRet = destBuf.writeUInt8(this.szData[i]);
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
		// usedSize is assigned even when unpacking fails, unlike pack's wrapper, which assigns it
		// only on success.
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}
		
	//srcBuf is the source buffer handle
	//cutVer is the source package's version
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		if( 0 == cutVer || DBCompress.CURRVERSION < cutVer )
		{
			cutVer = DBCompress.CURRVERSION;
		}
		
		if (DBCompress.BASEVERSION> cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt32(ref this.iVersion);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		iRet = srcBuf.readInt32(ref this.iLen);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		// iLen is checked after it is stored in the field, so on this error the object keeps the
		// out-of-range length next to the newly read iVersion.
		if ( 0 > this.iLen )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if ( 16000 < this.iLen )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// The array only grows and never shrinks. Bytes past iLen keep their earlier contents.
		if( this.szData.Length < this.iLen )
		{
			szData = new byte[ this.iLen ];
		}

		for( int i=0; i<this.iLen; ++i )
		{
			iRet = srcBuf.readUInt8(ref this.szData[i]);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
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
		// Unlike unpack, load calls disableEndian on srcBuf before reading anything.
		srcBuf.disableEndian();

		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		if( 0 == cutVer || DBCompress.CURRVERSION < cutVer )
		{
			cutVer = DBCompress.CURRVERSION;
		}
		
		if (DBCompress.BASEVERSION> cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt32(ref this.iVersion);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

			iRet = srcBuf.readInt32(ref this.iLen);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		// load does not range-check iLen and does not use it for the data. It always reads the
		// full 16000 bytes, so one record here spans 4 + 4 + 16000 = 16008 bytes.
		if( this.szData.Length < 16000 )
		{
			szData = new byte[ 16000 ];
		}

		for( int i=0; i<16000; ++i )
		{
			iRet = srcBuf.readUInt8(ref this.szData[i]);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		}

		return iRet;
	}
	
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer,int indent,char separator) 
	{
		
		tsf4g_tdr_csharp.TdrVisualBuf viBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		// The text is assigned even on error, so it may hold only the fields printed before the
		// failure.
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref viBuf,indent,separator);
		buffer = viBuf.getVisualBuf();
		return iRet;
	}
	
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) 
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
	    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iVersion]", "{0:d}", this.iVersion);
		
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLen]", "{0:d}", this.iLen);
		
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		// iVersion and iLen have already been printed when these range checks run.
		if ( 0 > this.iLen )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		
		if ( 16000 < this.iLen )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		
	    iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szData]", this.iLen );
		
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		
		// Each byte is written as 0x plus two lowercase hex digits, so 10 becomes 0x0a. A single
		// separator follows the whole array.
		for( int i=0; i<this.iLen; ++i )
		{
			iRet = destBuf.sprintf("0x{0:x2}",this.szData[i]);
		
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		}
			
		iRet = destBuf.sprintf("{0}",separator);
		
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}


		
		return iRet;
	}
	
    	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer,int size,ref uint sizeInfo)
	{
		// Checks the array length and size, then hands off to the overload below. That overload
		// always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, so sizeInfo is never set.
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

    /// <summary>
    /// iLen counts the meaningful bytes at the start of szData. pack and unpack accept only 0 to
    /// 16000.
    /// </summary>
    public int iVersion;
            public int iLen;
            public byte[] szData;
}

}
