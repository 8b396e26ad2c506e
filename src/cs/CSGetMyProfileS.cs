/*
 * Reads and writes a record made of a signed 16-bit value, two zero-terminated byte strings and a
 * signed byte, in a binary buffer and as readable text. Each buffer method taking a byte array
 * checks the array and size, wraps them in a TdrWriteBuf or TdrReadBuf, and hands off to its
 * overload that works on that buffer. pack and unpack share a layout in which each string has a
 * 4-byte length prefix counting its terminator. load reads the same fields with each string as a
 * fixed block of 32 or 256 bytes and no prefix. All methods stop at the first non-success code and
 * return it.
 */
using tsf4g_tdr_csharp;

namespace cs
{
    public class CSGetMyProfileS : tsf4g_csharp_interface, IPackable, IUnpackable
    {

	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;

	public  short  nEno;
	public static readonly uint LENGTH_szNickName = 32;
	/// <summary>
	/// Capacity is LENGTH_szNickName bytes including the terminator, so pack accepts at most 31
	/// text bytes before the first zero.
	/// </summary>
	public byte[] szNickName;
	public  sbyte  chGender;
	public static readonly uint LENGTH_szPicUrl = 256;
	public byte[] szPicUrl;

        /// <summary>
        /// Both arrays start at full capacity, which lets pack run on a fresh object and lets load
        /// reuse the arrays without reallocating.
        /// </summary>
        public CSGetMyProfileS ()
	{
		szNickName = new byte[32];
		szPicUrl = new byte[256];
		
	}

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
		// value ends up as 1, because 0 is caught by the first test.
		if(0 == cutVer || cutVer > CURRVERSION) 
		{
			cutVer = CURRVERSION;
		}
		else if(cutVer < BASEVERSION) 
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL ;
		}

		iRet = destBuf.writeInt16(this.nEno);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		// The length prefix is not known yet, so its position is saved and 4 bytes are reserved;
		// the real value is written back there once the string is out.
		int writeSzNickNameLenPos = destBuf.getUsedSize();
		iRet = destBuf.reserve(4);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		int writeSzNickNameLenInitSize = destBuf.getUsedSize(); 

		int iReferedNum_szNickName = TdrTypeUtil.cstrlen(this.szNickName);

		// The length counts bytes up to the first zero, so 32 or more would leave no room for the
		// terminator within LENGTH_szNickName.
		if (iReferedNum_szNickName >= 32)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		iRet = destBuf.writeCString(this.szNickName, iReferedNum_szNickName );
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// The terminator is written separately, since writeCString is given only the text length.
		iRet = destBuf.writeUInt8((byte)(0));
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}


		// For nickname "Bob", 3 text bytes plus the terminator give 4, and 4 is patched into the
		// reserved slot at writeSzNickNameLenPos.
		int writeSzNickNameUsedSize = destBuf.getUsedSize() - writeSzNickNameLenInitSize;

		iRet = destBuf.writeUInt32((uint)(writeSzNickNameUsedSize),writeSzNickNameLenPos);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeInt8(this.chGender);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		// Same reserve, write and back-patch sequence as the nickname, with a limit of 255 text
		// bytes.
		int writeSzPicUrlLenPos = destBuf.getUsedSize();
		iRet = destBuf.reserve(4);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		int writeSzPicUrlLenInitSize = destBuf.getUsedSize(); 

		int iReferedNum_szPicUrl = TdrTypeUtil.cstrlen(this.szPicUrl);

		if (iReferedNum_szPicUrl >= 256)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
		}

		iRet = destBuf.writeCString(this.szPicUrl, iReferedNum_szPicUrl );
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = destBuf.writeUInt8((byte)(0));
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}


		int writeSzPicUrlUsedSize = destBuf.getUsedSize() - writeSzPicUrlLenInitSize;

		iRet = destBuf.writeUInt32((uint)(writeSzPicUrlUsedSize),writeSzPicUrlLenPos);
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

		iRet = srcBuf.readInt16(ref this.nEno);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		uint readSzNickNameLen = (uint)(0);
		iRet = srcBuf.readUInt32(ref readSzNickNameLen);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// Checked before any allocation, so a prefix larger than the bytes remaining cannot
		// trigger a large array or a read past the data.
		if (readSzNickNameLen > srcBuf.getLeftSize()) 
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ ;
		} 

		// The array only grows, and only up to LENGTH_szNickName; a smaller incoming string reuses
		// the existing array and leaves its tail bytes in place.
		if (readSzNickNameLen > this.szNickName.GetLength(0))
		{
			if (readSzNickNameLen <= LENGTH_szNickName)
			{
				this.szNickName = new byte[readSzNickNameLen];
			}
			else 
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG ;
			}
		}

		// A length of 0 is refused because the string must hold at least its terminator.
		if (1 > readSzNickNameLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		iRet = srcBuf.readCString(ref this.szNickName, (int)(readSzNickNameLen) ); 
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// The last byte of the declared length must be the terminator.
		if (0 != this.szNickName[(int)(readSzNickNameLen) - 1])
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT ;
		}

		// No zero may appear earlier: a length of 4 with bytes "Bob\0" gives 3+1 = 4 and passes,
		// while "B\0b\0" gives 1+1 = 2 and fails with STR_LEN_CONFLICT.
		int getStrlenTempVariable_szNickName = TdrTypeUtil.cstrlen(this.szNickName) + 1 ;
		if (readSzNickNameLen != getStrlenTempVariable_szNickName) 
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT ;
		}
		iRet = srcBuf.readInt8(ref this.chGender);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		uint readSzPicUrlLen = (uint)(0);
		iRet = srcBuf.readUInt32(ref readSzPicUrlLen);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (readSzPicUrlLen > srcBuf.getLeftSize()) 
		{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ ;
		} 

		if (readSzPicUrlLen > this.szPicUrl.GetLength(0))
		{
			if (readSzPicUrlLen <= LENGTH_szPicUrl)
			{
				this.szPicUrl = new byte[readSzPicUrlLen];
			}
			else 
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG ;
			}
		}

		if (1 > readSzPicUrlLen)
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
		}

		iRet = srcBuf.readCString(ref this.szPicUrl, (int)(readSzPicUrlLen) ); 
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		if (0 != this.szPicUrl[(int)(readSzPicUrlLen) - 1])
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT ;
		}

		int getStrlenTempVariable_szPicUrl = TdrTypeUtil.cstrlen(this.szPicUrl) + 1 ;
		if (readSzPicUrlLen != getStrlenTempVariable_szPicUrl) 
		{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT ;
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

	/// <summary>
	/// Byte-order handling on the reader is turned off before any field is read, which sets this
	/// path apart from unpack.
	/// </summary>
	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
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

		iRet = srcBuf.readInt16(ref this.nEno);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		// Each string takes a fixed block of its full capacity, whatever its content, and the
		// array is replaced when it is shorter than that block.
		int readSzNickNameLen = 32;
		if (this.szNickName.GetLength(0) < readSzNickNameLen)
		{
			this.szNickName = new byte[LENGTH_szNickName];
		}
		iRet = srcBuf.readCString(ref this.szNickName, readSzNickNameLen); 
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = srcBuf.readInt8(ref this.chGender);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
				

		int readSzPicUrlLen = 256;
		if (this.szPicUrl.GetLength(0) < readSzPicUrlLen)
		{
			this.szPicUrl = new byte[LENGTH_szPicUrl];
		}
		iRet = srcBuf.readCString(ref this.szPicUrl, readSzPicUrlLen); 
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
	
		return iRet;
	}

        /// <summary>
        /// Builds the text in a fresh TdrVisualBuf and assigns it to buffer even after a failure,
        /// so a failed call can return partial text.
        /// </summary>
        public TdrError.ErrorType visualize (ref string buffer, int indent, char separator)
	{

		TdrVisualBuf destBuf = new TdrVisualBuf() ; 
		TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator) ;
		buffer = destBuf.getVisualBuf();
		return iRet ; 
	}

        public TdrError.ErrorType visualize (ref TdrVisualBuf destBuf, int indent, char separator)
	{

		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nEno]","{0:d}",nEno ) ; 

		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szNickName]", this.szNickName); 
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		// The gender byte is printed as two hex digits.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGender]","0x{0:x2}",chGender ) ; 

		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szPicUrl]", this.szPicUrl); 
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
        /// Always reports that no size information is set, so any caller of getSizeInfo gets an
        /// error code.
        /// </summary>
        public TdrError.ErrorType getSizeInfo (TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
    }
}
