/*
 * Reads and writes a two-field record, a signed 32-bit value then an unsigned 16-bit count, in a
 * binary buffer and prints it as text. Each record takes 4+2 = 6 bytes with no length prefix. The
 * array-based methods check their input, wrap it in a TdrWriteBuf or TdrReadBuf and call the
 * overload that works on that buffer. unpack and load read the two fields in pack's order, and
 * load differs only in turning off byte-order handling first.
 */
using tsf4g_tdr_csharp;

namespace cs
{
    public class CSItemSellC : tsf4g_csharp_interface, IPackable, IUnpackable
    {

	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	public  int  iResID;
	/// <summary>
	/// Stored as a 16-bit unsigned value, so it covers 0 to 65535.
	/// </summary>
	public  ushort  wNum;


        public TdrError.ErrorType construct ()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	

	}

        public TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{

		// Rejects a null or empty array, or a size claiming more bytes than the array holds.
		if( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

		if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
			// The array and usedSize, 6 after a full write, are updated only when packing
			// succeeds.
			buffer = destBuf.getBeginPtr() ;
			usedSize = destBuf.getUsedSize() ;
		}
		
		return iRet;

	}

        public TdrError.ErrorType pack (ref TdrWriteBuf destBuf, uint cutVer)
	{

		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		// A cutVer of 0 or above CURRVERSION becomes CURRVERSION; with both constants at 1, every
		// value ends up as 1.
		if(0 == cutVer || cutVer > CURRVERSION) 
		{
			cutVer = CURRVERSION;
		}
		else if(cutVer < BASEVERSION) 
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL ;
		}

		iRet = destBuf.writeInt32(this.iResID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = destBuf.writeUInt16(this.wNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	

		return iRet;

	}

        public TdrError.ErrorType unpack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
		// usedSize is set even on failure: a 4-byte input reads iResID, fails on wNum and reports
		// 4.
		usedSize = srcBuf.getUsedSize() ;
		return iRet;
	}

        public TdrError.ErrorType unpack (ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if(0 == cutVer || cutVer > CURRVERSION) 
		{
			cutVer = CURRVERSION;
		}
		else if(cutVer < BASEVERSION) 
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL ;
		}

		iRet = srcBuf.readInt32(ref this.iResID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = srcBuf.readUInt16(ref this.wNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		return iRet;

	}


	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize() ;
		return iRet;
	}

	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// Byte-order handling on the reader is turned off before any field is read.
		srcBuf.disableEndian() ; 

		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if(0 == cutVer || cutVer > CURRVERSION) 
		{
			cutVer = CURRVERSION;
		}
		else if(cutVer < BASEVERSION) 
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL ;
		}

		iRet = srcBuf.readInt32(ref this.iResID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = srcBuf.readUInt16(ref this.wNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		return iRet;
	}

        public TdrError.ErrorType visualize (ref string buffer, int indent, char separator)
	{

		TdrVisualBuf destBuf = new TdrVisualBuf() ; 
		TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator) ;
		// The text is assigned even when printing stops on an error, so it may hold only the
		// fields printed so far.
		buffer = destBuf.getVisualBuf();
		return iRet ; 
	}

        public TdrError.ErrorType visualize (ref TdrVisualBuf destBuf, int indent, char separator)
	{

		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iResID]","{0:d}",iResID ) ; 

		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wNum]","{0:d}",wNum ) ; 

		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				
		return iRet;

	}

        public TdrError.ErrorType getSizeInfo (byte[] buffer, int size, ref uint sizeInfo)
	{
		if( (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(srcBuf, ref sizeInfo);

	}

        public TdrError.ErrorType getSizeInfo (TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		// Always reports that no size information is set.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
    }
}
