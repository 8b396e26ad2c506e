/*
 * Converts one goods record between its fields, two binary layouts and a readable text dump. pack
 * writes the fields in a fixed order through a TdrWriteBuf, with each string stored as a length
 * prefix plus its NUL-terminated bytes and with only the first wItemNum entries of astItemList.
 * unpack reads that same order back and checks each string and the item count. load reads a
 * different, fixed-size layout: full 64- and 256-byte strings and all 20 item slots. The byte[]
 * overloads only wrap the array in a buffer object and delegate, and each nested GoodsItem is
 * handled by its own method of the same kind with the same cutVer. The field order must stay
 * identical across pack, unpack and load.
 */
namespace cs
{
    using System;
	using tsf4g_tdr_csharp;

	public class DBGoodsItem : tsf4g_csharp_interface, IPackable, IUnpackable
	{
    	public uint dwID;//uint32
    	public byte bCycleType;//uint8
    	public byte bMallType;//uint8
    	public byte bGoodsTab;//uint8
    	public byte bGoodsType;//uint8
    	public byte bActivityType;//uint8
    	public byte bIsOnSale;//uint8
    	/// <summary>
    	/// NUL-terminated name bytes. The constructor sizes it to LENGTH_szGoodsName (64), and pack
    	/// rejects a content length of 64 or more, so at most 63 bytes plus the terminator are
    	/// sent.
    	/// </summary>
    	public byte[] szGoodsName;//cstring
    	/// <summary>
    	/// NUL-terminated description bytes, sized to LENGTH_szGoodsDesc (256). pack accepts at
    	/// most 255 content bytes, since one byte is left for the terminator.
    	/// </summary>
    	public byte[] szGoodsDesc;//cstring
    	public byte bStatus;//uint8
    	public byte bMoneyType;//uint8
    	public uint dwPrice;//uint32
    	public byte bDiscount;//uint8
    	/// <summary>
    	/// Count of live astItemList entries. pack and unpack handle exactly this many, and both
    	/// reject values above 20; load reads it but still reads all 20 slots.
    	/// </summary>
    	public ushort wItemNum;//uint16
    	/// <summary>
    	/// The constructor fills all 20 slots with new objects. unpack and load only ever replace
    	/// the array with a larger one, so entries past wItemNum keep whatever they held before.
    	/// </summary>
    	public GoodsItem[] astItemList;//struct
    	public int iSingleMaxBuyNum;//int32
    	public uint dwBeginTime;//uint32
    	public uint dwEndTime;//uint32
    	public byte bIsVipGoods;//uint8
    	public ushort wMinVipLevel;//uint16
    	public ushort wMaxVipLevel;//uint16
    	public int iParam1;//int32
    	public int iParam2;//int32
    	/// <summary>
    	/// Allocates the string arrays and item slots up front, so pack and load never see a null
    	/// array on a new instance.
    	/// </summary>
    	public DBGoodsItem()
    	{
        	szGoodsName = new byte[LENGTH_szGoodsName];
        	szGoodsDesc = new byte[LENGTH_szGoodsDesc];
        	astItemList = new GoodsItem[20];
        	for (int i=0; i<20; ++i)
        	{
            	astItemList[i] = new GoodsItem();
        	}
    	}

		/// <summary>
		/// cutVer is normalized the same way in pack, unpack and load: 0 or anything above
		/// CURRVERSION becomes CURRVERSION. With both constants at 1, a cutVer of 0 or 5 becomes 1,
		/// so the too-small error cannot occur at present.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public static readonly uint LENGTH_szGoodsName = 64;
		public static readonly uint LENGTH_szGoodsDesc = 256;
		/// <summary>
		/// Does no work and reports success; the fields keep the values set by the constructor.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}


		/// <summary>
		/// Wraps the caller's array in a writer limited to size bytes. On success it hands back the
		/// writer's begin array and the byte count; on failure usedSize is left unchanged.
		/// </summary>
		public TdrError.ErrorType pack(
						ref byte[] buffer,
						int size,
						ref int usedSize,
						uint cutVer)
		{
			// Rejects a null or empty array, or a size larger than the array, before any buffer
			// object is created.
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf hostBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.pack(ref hostBuf, cutVer);

			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{				
				buffer = hostBuf.getBeginPtr();
				usedSize = hostBuf.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack(
						ref TdrWriteBuf destBuf,
						uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer)
				cutVer = CURRVERSION;
			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		
			iRet = destBuf.writeUInt32(this.dwID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeUInt8(this.bCycleType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeUInt8(this.bMallType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeUInt8(this.bGoodsTab);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeUInt8(this.bGoodsType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeUInt8(this.bActivityType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeUInt8(this.bIsOnSale);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			// Each string is written as a 4-byte placeholder, then the content, then a 0 byte, and
			// the placeholder is filled in afterwards. For example, "abc" gives cstrlen 3, writes
			// 3 bytes plus 0, measures 4, and stores 4 in the prefix, for 8 bytes in all.
			int szGoodsNameUsedSizePos = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(UInt32));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int szGoodsNameBeginPos = destBuf.getUsedSize();
			int szGoodsNameRealLen = TdrTypeUtil.cstrlen(this.szGoodsName);
			// Content must leave room for the terminator within LENGTH_szGoodsName. A 64-byte name
			// with no 0 inside would measure 64 and fail here.
			if (szGoodsNameRealLen >= LENGTH_szGoodsName)
			{  
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(this.szGoodsName, szGoodsNameRealLen);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The terminator is written separately because writeCString is given only the measured
			// content length.
			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The measured size covers the content plus the terminator, but not the prefix itself.
			// The positional writeUInt32 overwrites the reserved slot in place, so the current
			// write position stays after the string.
			int szGoodsNameUsedSize = destBuf.getUsedSize() - szGoodsNameBeginPos;
			iRet = destBuf.writeUInt32((UInt32)szGoodsNameUsedSize, szGoodsNameUsedSizePos);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Same prefix/content/terminator/back-fill scheme as the name, with the 256-byte
			// limit.
			int szGoodsDescUsedSizePos = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(UInt32));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int szGoodsDescBeginPos = destBuf.getUsedSize();
			int szGoodsDescRealLen = TdrTypeUtil.cstrlen(this.szGoodsDesc);
			if (szGoodsDescRealLen >= LENGTH_szGoodsDesc)
			{  
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(this.szGoodsDesc, szGoodsDescRealLen);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			int szGoodsDescUsedSize = destBuf.getUsedSize() - szGoodsDescBeginPos;
			iRet = destBuf.writeUInt32((UInt32)szGoodsDescUsedSize, szGoodsDescUsedSizePos);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(this.bStatus);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeUInt8(this.bMoneyType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeUInt32(this.dwPrice);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeUInt8(this.bDiscount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			// The count is written first, then checked against the 20-slot maximum and against the
			// actual array length before any entries are written.
			iRet = destBuf.writeUInt16(this.wItemNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			if (20 < wItemNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			if (this.astItemList.Length < this.wItemNum)
			{
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}

			// Only the first wItemNum entries are serialized; unused slots take no space in this
			// layout.
			for (int i0 = 0; i0 < this.wItemNum; i0++)
			{
				iRet = this.astItemList[i0].pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}

			iRet = destBuf.writeInt32(this.iSingleMaxBuyNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeUInt32(this.dwBeginTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeUInt32(this.dwEndTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeUInt8(this.bIsVipGoods);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeUInt16(this.wMinVipLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeUInt16(this.wMaxVipLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeInt32(this.iParam1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeInt32(this.iParam2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			return iRet;
		}

		/// <summary>
		/// usedSize is assigned even when unpacking fails, so it then shows how far the reader got
		/// before stopping.
		/// </summary>
		public TdrError.ErrorType unpack(
						ref byte[] buffer,
						int size,
						ref int usedSize,
						uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref hostBuf, cutVer);

			usedSize = hostBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Reads the pack layout in the same field order. Any error returns at once and leaves the
		/// fields read so far already overwritten.
		/// </summary>
		public TdrError.ErrorType unpack(
						ref TdrReadBuf srcBuf,
						uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer)
				cutVer = CURRVERSION;
			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			iRet = srcBuf.readUInt32(ref this.dwID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bCycleType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bMallType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bGoodsTab);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bGoodsType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bActivityType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bIsOnSale);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			// The prefix counts the content plus its terminator. It must not exceed the bytes
			// left, must fit within LENGTH_szGoodsName, and must be at least 1.
			uint unpackSzGoodsNameSize = (uint)0;
			iRet = srcBuf.readUInt32(ref unpackSzGoodsNameSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (unpackSzGoodsNameSize > (uint)srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}		

			// The array is only grown, never shrunk. A larger existing array is reused, and bytes
			// past the new string keep their old values; cstrlen stops at the first 0, so they are
			// ignored.
			if (unpackSzGoodsNameSize > this.szGoodsName.GetLength(0))
			{
				if (unpackSzGoodsNameSize <= DBGoodsItem.LENGTH_szGoodsName)
				{
					this.szGoodsName = new byte[(int)unpackSzGoodsNameSize];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}				
			}

			if ((uint)1 > unpackSzGoodsNameSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			iRet = srcBuf.readCString(ref this.szGoodsName, (int)unpackSzGoodsNameSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The final byte read must be the terminator.
			if (0 != this.szGoodsName[(int)unpackSzGoodsNameSize-1])
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

            // Rejects a 0 byte inside the string. For prefix 4, the bytes "abc\0" give cstrlen 3 +
            // 1 = 4 and pass, while "a\0c\0" gives 1 + 1 = 2 and fail with a length conflict.
            int szGoodsNameRealLen = TdrTypeUtil.cstrlen(this.szGoodsName) + 1/*包含最后一个'\0'的长度*/;
			if (unpackSzGoodsNameSize != szGoodsNameRealLen)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// Same checks as for the name, with LENGTH_szGoodsDesc (256) as the cap.
			uint unpackSzGoodsDescSize = (uint)0;
			iRet = srcBuf.readUInt32(ref unpackSzGoodsDescSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (unpackSzGoodsDescSize > (uint)srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}		

			if (unpackSzGoodsDescSize > this.szGoodsDesc.GetLength(0))
			{
				if (unpackSzGoodsDescSize <= DBGoodsItem.LENGTH_szGoodsDesc)
				{
					this.szGoodsDesc = new byte[(int)unpackSzGoodsDescSize];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}				
			}

			if ((uint)1 > unpackSzGoodsDescSize)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			iRet = srcBuf.readCString(ref this.szGoodsDesc, (int)unpackSzGoodsDescSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (0 != this.szGoodsDesc[(int)unpackSzGoodsDescSize-1])
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

            int szGoodsDescRealLen = TdrTypeUtil.cstrlen(this.szGoodsDesc) + 1/*包含最后一个'\0'的长度*/;
			if (unpackSzGoodsDescSize != szGoodsDescRealLen)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			iRet = srcBuf.readUInt8(ref this.bStatus);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bMoneyType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt32(ref this.dwPrice);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bDiscount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt16(ref this.wItemNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			// Range check on the received count, done before any array is resized or any entry is
			// read.
			if (20 < wItemNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Grows the list to exactly wItemNum fresh entries when it is too short, so every
			// index read below has an object to unpack into.
			if (this.astItemList.Length < this.wItemNum)
			{
				this.astItemList = new GoodsItem[(int)this.wItemNum];
				for (int i0 = 0; i0 < (int)this.wItemNum; ++i0)
				{
					this.astItemList[i0] = new GoodsItem();
				}
			}

			for (int i0 = 0; i0 < this.wItemNum; i0++)
			{
				iRet = this.astItemList[i0].unpack(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iSingleMaxBuyNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt32(ref this.dwBeginTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt32(ref this.dwEndTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bIsVipGoods);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt16(ref this.wMinVipLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt16(ref this.wMaxVipLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readInt32(ref this.iParam1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readInt32(ref this.iParam2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			return iRet;
		}

        /// <summary>
        /// Same wrapper pattern as unpack; usedSize is set whether or not loading succeeds.
        /// </summary>
        public TdrError.ErrorType load(
						ref byte[] buffer,
						int size,
						ref int usedSize,
						uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref hostBuf, cutVer);

			usedSize = hostBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Reads the fixed-size layout: strings as full fixed-width blocks, and all 20 item slots
		/// whatever wItemNum holds. No prefix, terminator or count checks are made here.
		/// </summary>
		public TdrError.ErrorType load(
						ref TdrReadBuf srcBuf,
						uint cutVer)
		{
			// disableEndian is called on srcBuf itself before any read, so the reads that follow,
			// including nested loads given the same srcBuf, run with that setting.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer)
				cutVer = CURRVERSION;
			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			iRet = srcBuf.readUInt32(ref this.dwID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bCycleType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bMallType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bGoodsTab);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bGoodsType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bActivityType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bIsOnSale);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			// Always consumes exactly 64 bytes for the name, growing the array to that size if
			// needed. Terminator placement is not checked.
			int szGoodsNameRealLen = (int)(LENGTH_szGoodsName);
			if (this.szGoodsName.GetLength(0) < szGoodsNameRealLen) 
			{
				this.szGoodsName = new byte[(int)DBGoodsItem.LENGTH_szGoodsName];
			}
			iRet = srcBuf.readCString(ref this.szGoodsName, szGoodsNameRealLen);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Always consumes exactly 256 bytes for the description.
			int szGoodsDescRealLen = (int)(LENGTH_szGoodsDesc);
			if (this.szGoodsDesc.GetLength(0) < szGoodsDescRealLen) 
			{
				this.szGoodsDesc = new byte[(int)DBGoodsItem.LENGTH_szGoodsDesc];
			}
			iRet = srcBuf.readCString(ref this.szGoodsDesc, szGoodsDescRealLen);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt8(ref this.bStatus);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bMoneyType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt32(ref this.dwPrice);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bDiscount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt16(ref this.wItemNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			// The layout stores 20 item slots regardless of wItemNum, so the list is grown to 20
			// and every slot is loaded.
			if (this.astItemList.Length < 20)
			{
				this.astItemList = new GoodsItem[20];
				for (int i0 = 0; i0 < 20; ++i0)
				{
					this.astItemList[i0] = new GoodsItem();
				}
			}

			for (int i0 = 0; i0 < 20; i0++)
			{
				iRet = this.astItemList[i0].load(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}

			iRet = srcBuf.readInt32(ref this.iSingleMaxBuyNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt32(ref this.dwBeginTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt32(ref this.dwEndTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bIsVipGoods);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt16(ref this.wMinVipLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt16(ref this.wMaxVipLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readInt32(ref this.iParam1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readInt32(ref this.iParam2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			return iRet;
		}

		/// <summary>
		/// Builds the text in a fresh TdrVisualBuf and assigns it to buffer even on error, so a
		/// failed call returns the partial text.
		/// </summary>
		public TdrError.ErrorType visualize(
						ref string buffer,
						int indent,
						char separator)
		{
			TdrVisualBuf hostBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref hostBuf, indent, separator);
			buffer = hostBuf.getVisualBuf();

			return iRet;
		}

		/// <summary>
		/// Prints each field using its own format: 32-bit and 16-bit values in decimal, bytes as
		/// two hex digits. For example, a bMallType of 10 prints as 0x0a.
		/// </summary>
		public TdrError.ErrorType visualize(
						ref TdrVisualBuf destBuf,
						int indent,
						char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[dwID]","{0:d}",	this.dwID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bCycleType]","0x{0:x2}",	this.bCycleType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bMallType]","0x{0:x2}",	this.bMallType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bGoodsTab]","0x{0:x2}",	this.bGoodsTab);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bGoodsType]","0x{0:x2}",	this.bGoodsType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bActivityType]","0x{0:x2}",	this.bActivityType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bIsOnSale]","0x{0:x2}",	this.bIsOnSale);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
				
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator,"[szGoodsName]", this.szGoodsName);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
	
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator,"[szGoodsDesc]", this.szGoodsDesc);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bStatus]","0x{0:x2}",	this.bStatus);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bMoneyType]","0x{0:x2}",	this.bMoneyType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[dwPrice]","{0:d}",	this.dwPrice);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bDiscount]","0x{0:x2}",	this.bDiscount);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[wItemNum]","{0:d}",	this.wItemNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			// Uses the same 20-entry limit as pack and unpack before indexing into astItemList.
			if (20 < this.wItemNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (int i0 = 0; i0 < this.wItemNum; ++i0)
			{
				// Null slots are skipped, and no header line is printed for them.
				if (null == this.astItemList[i0])
				{
					continue;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[astItemList]",i0, true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
				// A negative indent is passed through unchanged. Otherwise nested entries are
				// printed one level deeper than this record.
				if (0 > indent)
				{
					iRet = this.astItemList[i0].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = this.astItemList[i0].visualize(ref destBuf, indent+1, separator);
				}

				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iSingleMaxBuyNum]","{0:d}",	this.iSingleMaxBuyNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[dwBeginTime]","{0:d}",	this.dwBeginTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[dwEndTime]","{0:d}",	this.dwEndTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[bIsVipGoods]","0x{0:x2}",	this.bIsVipGoods);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[wMinVipLevel]","{0:d}",	this.wMinVipLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[wMaxVipLevel]","{0:d}",	this.wMaxVipLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iParam1]","{0:d}",	this.iParam1);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[iParam2]","{0:d}",	this.iParam2);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			return iRet;
		}

		/// <summary>
		/// Wraps the array in a reader and delegates. The result is either the invalid-buffer error
		/// or the not-set error from the overload below.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(
						byte[] buffer,
						int size,
						ref uint sizeInfo)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
			return this.getSizeInfo(hostBuf, ref sizeInfo);
		}

		/// <summary>
		/// Size info is not defined for this record: this overload always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(
						TdrReadBuf srcBuf,
						ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}


	}
}
