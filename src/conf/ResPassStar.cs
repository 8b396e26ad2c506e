/*
 * Three record types, each moving its public fields to and from a byte buffer in a fixed order
 * through pack, unpack and load paths that mirror one another, plus a labeled visualize dump.
 * ResPassCond is a 5-byte pair of a type byte and an int value. ResStarCond adds a description:
 * pack and unpack carry it as a 4-byte size followed by the text and a zero, while load reads it
 * as a fixed 256-byte block. ResPassStar holds a pass id and three ResStarCond entries and passes
 * each step to those entries on the same buffer, so their bytes follow the id inline.
 */
using tsf4g_tdr_csharp; 

namespace conf
{
	/// <summary>
	/// Wire form is bCondType as one byte, then iCondValue as a 4-byte int: 5 bytes on every path.
	/// ResPass packs three of these back to back.
	/// </summary>
	public  class ResPassCond : tsf4g_csharp_interface, IPackable, IUnpackable 
	{
		public byte bCondType;
		public int iCondValue;

		/// <summary>
		/// Leaves both fields at their default of 0. Only construct sets iCondValue to -1, so a new
		/// object and a reset one differ.
		/// </summary>
		public ResPassCond()
		{
		}




			public static readonly uint BASEVERSION = 1;
			public static readonly uint CURRVERSION = 1;


		/// <summary>
		/// Resets the type to 0 and the value to -1; ResPass.construct calls this for each of its
		/// conditions.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			bCondType = 0;
			iCondValue = -1;
			return iRet;
		}


		/// <summary>
		/// buffer and usedSize are changed only when packing succeeds.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer ,int size ,ref int usedSize , uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer ,size);
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}


		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf , uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0, or one above CURRVERSION, becomes CURRVERSION; with both constants at
			// 1, every accepted version is 1 here.
			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The do/while(false) block runs once; each failing write returns directly, so the
			// loop only groups the steps.
			do
			{
				iRet = destBuf.writeUInt8(this.bCondType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				iRet = destBuf.writeInt32(this.iCondValue);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			while (false);

			return iRet;
		}


		/// <summary>
		/// usedSize is set from the reader whether or not unpack succeeded.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer ,int size ,ref int usedSize , uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer ,size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}


		/// <summary>
		/// Reads both fields straight into the members, so a failure on the int leaves bCondType
		/// already changed.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf , uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			do
			{
				iRet = srcBuf.readUInt8(ref this.bCondType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				iRet = srcBuf.readInt32(ref this.iCondValue);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			while (false);

			return iRet;
		}


		public TdrError.ErrorType load(ref byte[] buffer , int size , ref int usedSize , uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer ,size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}


		/// <summary>
		/// Reads the same 5 bytes in the same order as unpack. The only difference is the
		/// disableEndian call on the shared reader, which stays in effect after return.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf  , uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			do
			{
				iRet = srcBuf.readUInt8(ref this.bCondType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				iRet = srcBuf.readInt32(ref this.iCondValue);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			while (false);

			return iRet;
		}


		public TdrError.ErrorType visualize(ref string buffer, int indent ,char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}


		/// <summary>
		/// bCondType is shown as 0x plus two hex digits and iCondValue in decimal.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf , int indent , char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			{
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCondType]", "0x{0:x2}", bCondType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			{
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCondValue]", "{0:d}", iCondValue);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			return iRet;
		}
			public TdrError.ErrorType getSizeInfo(byte[] buffer,int size, ref uint sizeInfo)
			{
				if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				{
					return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
				}

				TdrReadBuf srcBuf = new TdrReadBuf(ref buffer ,size);
				return this.getSizeInfo(srcBuf, ref sizeInfo);
			}


			/// <summary>
			/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or setting sizeInfo.
			/// </summary>
			public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf,ref uint sizeInfo)
			{
				return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
			}

	}
}
namespace conf
{
	/// <summary>
	/// Wire form is iStarType (4 bytes), bOp (1), iTargetType (4) and iTargetValue (4), then the
	/// description. pack writes those 13 bytes, a 4-byte size and the text with its zero; load
	/// reads the 13 bytes and a fixed 256-byte block, 269 bytes in all.
	/// </summary>
	public  class ResStarCond : tsf4g_csharp_interface, IPackable, IUnpackable 
	{
		public int iStarType;
		public byte bOp;
		public int iTargetType;
		public int iTargetValue;
		public byte[] szDesc;

		/// <summary>
		/// The 256-byte array matches LENGTH_szDesc; unpack may later replace it with a smaller
		/// array of exactly the received size.
		/// </summary>
		public ResStarCond()
		{
			szDesc = new byte[256];
		}




			public static readonly uint BASEVERSION = 1;
			public static readonly uint CURRVERSION = 1;

			/// <summary>
			/// Capacity of szDesc including its terminator; this is the limit unpack checks before
			/// growing the array.
			/// </summary>
			public static readonly uint LENGTH_szDesc = 256;


		/// <summary>
		/// Returns success without changing any field, so the numbers and description keep whatever
		/// they held.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}


		public TdrError.ErrorType pack(ref byte[] buffer ,int size ,ref int usedSize , uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer ,size);
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}


		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf , uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			do
			{
				iRet = destBuf.writeInt32(this.iStarType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				iRet = destBuf.writeUInt8(this.bOp);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				iRet = destBuf.writeInt32(this.iTargetType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				iRet = destBuf.writeInt32(this.iTargetValue);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				// The description's size is unknown until its bytes are written, so its 4-byte
				// slot is reserved here and the position saved for the backfill below.
				int lsizeUsedBefore = destBuf.getUsedSize();
				iRet = destBuf.reserve(4);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				int lsizeUsedBegin = destBuf.getUsedSize();

				// Text of 256 bytes or more is refused, which caps it at 255 bytes plus the
				// terminator and keeps the size within the reader's 256-byte limit.
				int iStrLen1 = TdrTypeUtil.cstrlen(this.szDesc);
				if(iStrLen1 >= 256)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				iRet = destBuf.writeCString(this.szDesc, iStrLen1);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				iRet = destBuf.writeUInt8(0);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				// The stored size is the text plus the zero byte. A 10-byte description gives 11,
				// making the whole record 13 + 4 + 11 = 28 bytes.
				int lsizeInfoValue = destBuf.getUsedSize() - lsizeUsedBegin;

				iRet = destBuf.writeUInt32((uint)lsizeInfoValue, lsizeUsedBefore);
				if(TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			while (false);

			return iRet;
		}


		public TdrError.ErrorType unpack(ref byte[] buffer ,int size ,ref int usedSize , uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer ,size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}


		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf , uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			do
			{
				iRet = srcBuf.readInt32(ref this.iStarType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				iRet = srcBuf.readUInt8(ref this.bOp);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				iRet = srcBuf.readInt32(ref this.iTargetType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				iRet = srcBuf.readInt32(ref this.iTargetValue);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				{
					// infoSize is checked first against the bytes left in the reader, then against
					// the array. The array grows to exactly infoSize only while that stays within
					// LENGTH_szDesc (256), and a size of 0 is refused because it leaves no room
					// for the terminator.
					uint infoSize = 0;
					iRet = srcBuf.readUInt32(ref infoSize);
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;
					}

					if ((int)infoSize > srcBuf.getLeftSize())
					{
						return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
					}

					if((int)infoSize > this.szDesc.GetLength(0))
					{
						if(infoSize <= LENGTH_szDesc)
						{
							this.szDesc = new byte[infoSize];
						}
						else
						{
							return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
						}
					}

					if (1 > infoSize)
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
					}

					iRet = srcBuf.readCString(ref this.szDesc, (int)infoSize);
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;
					}

					// The string must end at its stored size: the last byte is zero and cstrlen
					// plus one equals infoSize. For example, a size of 11 needs 10 bytes of text
					// before the first zero.
					if (0 != this.szDesc[infoSize - 1])
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
					}

					int realStrLen = TdrTypeUtil.cstrlen(this.szDesc) + 1;
					if (infoSize != realStrLen)
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
					}
				}
			}
			while (false);

			return iRet;
		}


		/// <summary>
		/// Same array and size checks as the other wrappers. usedSize reports the reader position
		/// even after a failed load.
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer , int size , ref int usedSize , uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer ,size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}


		public TdrError.ErrorType load(ref TdrReadBuf srcBuf  , uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			do
			{
				iRet = srcBuf.readInt32(ref this.iStarType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				iRet = srcBuf.readUInt8(ref this.bOp);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				iRet = srcBuf.readInt32(ref this.iTargetType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				iRet = srcBuf.readInt32(ref this.iTargetValue);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}



				// Always reads a 256-byte block. An array left shorter by unpack is first replaced
				// with a full LENGTH_szDesc one.
				int iArraySize1 = 256;
				if (this.szDesc.GetLength(0) < iArraySize1)
				{
					this.szDesc = new byte[LENGTH_szDesc];
				}
				iRet = srcBuf.readCString(ref this.szDesc, iArraySize1);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			while (false);

			return iRet;
		}


		public TdrError.ErrorType visualize(ref string buffer, int indent ,char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}


		/// <summary>
		/// bOp is printed as two-digit hex, the ints in decimal, and szDesc through printString.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf , int indent , char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			{
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iStarType]", "{0:d}", iStarType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			{
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bOp]", "0x{0:x2}", bOp);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			{
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTargetType]", "{0:d}", iTargetType);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			{
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTargetValue]", "{0:d}", iTargetValue);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			{
				iRet = TdrBufUtil.printString(ref destBuf, indent,separator, "[szDesc]", szDesc);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			return iRet;
		}
			public TdrError.ErrorType getSizeInfo(byte[] buffer,int size, ref uint sizeInfo)
			{
				if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				{
					return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
				}

				TdrReadBuf srcBuf = new TdrReadBuf(ref buffer ,size);
				return this.getSizeInfo(srcBuf, ref sizeInfo);
			}


			public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf,ref uint sizeInfo)
			{
				return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
			}

	}
}
namespace conf
{
	/// <summary>
	/// Wire form is iPassID followed by the three star conditions inline. Example: with three empty
	/// descriptions, pack writes 4 + 3 × 18 = 58 bytes, and load reads 4 + 3 × 269 = 811.
	/// </summary>
	public  class ResPassStar : tsf4g_csharp_interface, IPackable, IUnpackable 
	{
		public int iPassID;
		public conf.ResStarCond[] astStarCond;

		/// <summary>
		/// Fills all three slots; pack, unpack and load index astStarCond[0..2] without a null
		/// check.
		/// </summary>
		public ResPassStar()
		{
			astStarCond = new conf.ResStarCond[3];
			for (int i = 0; i < 3;i++ )
			{
				astStarCond[i] = new  conf.ResStarCond();
			}
		}




			public static readonly uint BASEVERSION = 1;
			public static readonly uint CURRVERSION = 1;


		/// <summary>
		/// Returns success without touching iPassID or the star conditions, and does not call their
		/// construct.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}


		/// <summary>
		/// buffer is reassigned and usedSize set only when every entry packs without error.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer ,int size ,ref int usedSize , uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer ,size);
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if(TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}


		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf , uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			do
			{
				iRet = destBuf.writeInt32(this.iPassID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				// Each entry appends a variable number of bytes, so where an entry starts depends
				// on the description lengths before it.
				for (int i1 = 0; i1 < 3; ++i1)
				{
					iRet = this.astStarCond[i1].pack(ref destBuf, cutVer);
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;
					}
				}
			}
			while (false);

			return iRet;
		}


		public TdrError.ErrorType unpack(ref byte[] buffer ,int size ,ref int usedSize , uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer ,size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}


		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf , uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			do
			{
				iRet = srcBuf.readInt32(ref this.iPassID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				// Entries are read in index order. A failure returns at once and leaves earlier
				// entries already overwritten.
				for (int i1 = 0; i1 < 3; ++i1)
				{
					iRet = this.astStarCond[i1].unpack(ref srcBuf, cutVer);
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;
					}
				}
			}
			while (false);

			return iRet;
		}


		public TdrError.ErrorType load(ref byte[] buffer , int size , ref int usedSize , uint cutVer)
		{
			if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer ,size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}


		public TdrError.ErrorType load(ref TdrReadBuf srcBuf  , uint cutVer)
		{
			// disableEndian is set on the reader here and again inside each ResStarCond.load, and
			// none of them restores it.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			do
			{
				iRet = srcBuf.readInt32(ref this.iPassID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

				for (int i1 = 0; i1 < 3; ++i1)
				{
					iRet = this.astStarCond[i1].load(ref srcBuf, cutVer);
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;
					}
				}
			}
			while (false);

			return iRet;
		}


		public TdrError.ErrorType visualize(ref string buffer, int indent ,char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}


		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf , int indent , char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			{
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPassID]", "{0:d}", iPassID);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}

			{
				// Null entries are skipped with no header. Each present one gets an [astStarCond]
				// line with its index, then its fields at indent + 1, or at the same negative
				// indent when indent is below zero.
				for (int i1 = 0; i1 < 3; ++i1)
				{
					if (null == this.astStarCond[i1])
					{
						continue;
					}
					iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astStarCond]", i1, true);
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;
					}

					if (0 > indent)
					{
						iRet = this.astStarCond[i1].visualize(ref destBuf, indent, separator);
					}
					else
					{
						iRet = this.astStarCond[i1].visualize(ref destBuf, indent + 1, separator);
					}
					if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					{
						return iRet;
					}
				}
			}

			return iRet;
		}
			public TdrError.ErrorType getSizeInfo(byte[] buffer,int size, ref uint sizeInfo)
			{
				if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				{
					return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
				}

				TdrReadBuf srcBuf = new TdrReadBuf(ref buffer ,size);
				return this.getSizeInfo(srcBuf, ref sizeInfo);
			}


			/// <summary>
			/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO; the byte[] overload reaches this only
			/// after its own empty-array and size checks pass.
			/// </summary>
			public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf,ref uint sizeInfo)
			{
				return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
			}

	}
}
