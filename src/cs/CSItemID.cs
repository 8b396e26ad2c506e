/*
 * Reads and writes a fixed record of five signed and unsigned integers and a byte, in order, to
 * and from a binary buffer, and prints it as text. The array-based pack, unpack and load check
 * their input, wrap it in a TdrWriteBuf or TdrReadBuf and call the overload that works on that
 * buffer. Every field has a fixed width, so each record takes 4+4+2+4+4+1 = 19 bytes. unpack and
 * load read the fields in the same order pack writes them, and every method stops at the first
 * non-success code from the buffer.
 */
using tsf4g_tdr_csharp;

namespace cs
{
    public class CSItemID : tsf4g_csharp_interface, IPackable, IUnpackable
    {

	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	public  int  iResID;
	public  int  iInstID;
	/// <summary>
	/// Stored as a 16-bit unsigned value, so it covers 0 to 65535.
	/// </summary>
	public  ushort  wNum;
	public  int  iParam1;
	public  int  iParam2;
	/// <summary>
	/// The one-byte field written last, closing the 19-byte record.
	/// </summary>
	public  byte  bType;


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
			// The array is read back from the writer, and usedSize set, only on success; after a
			// failure both are left as the caller passed them.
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

		// The write order here is the wire layout; unpack and load must read the fields in the
		// same order.
		iRet = destBuf.writeInt32(this.iResID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = destBuf.writeInt32(this.iInstID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = destBuf.writeUInt16(this.wNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = destBuf.writeInt32(this.iParam1);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = destBuf.writeInt32(this.iParam2);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = destBuf.writeUInt8(this.bType);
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
		// usedSize is set even when unpack fails, and then gives how far the reader got before
		// stopping.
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

		// Reads mirror pack field by field, so a truncated buffer fails at the first field that
		// does not fit.
		iRet = srcBuf.readInt32(ref this.iResID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = srcBuf.readInt32(ref this.iInstID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = srcBuf.readUInt16(ref this.wNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = srcBuf.readInt32(ref this.iParam1);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = srcBuf.readInt32(ref this.iParam2);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = srcBuf.readUInt8(ref this.bType);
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
		// Byte-order handling on the reader is turned off before any field is read, which is the
		// only step that sets load apart from unpack here.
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
				

		iRet = srcBuf.readInt32(ref this.iInstID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = srcBuf.readUInt16(ref this.wNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = srcBuf.readInt32(ref this.iParam1);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = srcBuf.readInt32(ref this.iParam2);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		iRet = srcBuf.readUInt8(ref this.bType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		return iRet;
	}

        public TdrError.ErrorType visualize (ref string buffer, int indent, char separator)
	{

		// Builds the text in a fresh TdrVisualBuf and assigns it to buffer even after a failure,
		// so a failed call can return partial text.
		TdrVisualBuf destBuf = new TdrVisualBuf() ; 
		TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator) ;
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
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iInstID]","{0:d}",iInstID ) ; 

		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wNum]","{0:d}",wNum ) ; 

		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iParam1]","{0:d}",iParam1 ) ; 

		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iParam2]","{0:d}",iParam2 ) ; 

		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// bType is printed as two hex digits, while the other fields print as decimal numbers.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bType]","0x{0:x2}",bType ) ; 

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

        /// <summary>
        /// Always reports that no size information is set, so the array overload above can only
        /// return an error.
        /// </summary>
        public TdrError.ErrorType getSizeInfo (TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
    }
}
