/*
 * Defines a shop record holding twelve item entries and two text fields, and converts both record
 * types to and from byte buffers through the tsf4g_tdr_csharp read and write buffers. Each class
 * has byte-array wrappers for pack, unpack and load; these build a buffer object, call the
 * overload that takes that buffer, and report the bytes used. ResShopDesc's overloads call the
 * matching ResShopItemDesc overload for each of its twelve items in turn, passing the same buffer
 * and cutVer. pack and unpack share one layout in which strings carry a length prefix, while load
 * reads each string as a fixed 64-byte block, so bytes produced by pack do not match what load
 * reads. visualize renders the fields as text, and getSizeInfo reports that no size info is set.
 */
namespace conf{
	/* (tagRESSHOPITEMDESC) */
    public class ResShopItemDesc : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
            public ResShopItemDesc()
            {
		}

		/// <summary>
		/// pack, unpack and load all handle these fields in this order as Int32, Int32, Int32,
		/// Int8, Int32 and Int16, which is 19 bytes per item; any change to a field's type or order
		/// must be made in all three methods together.
		/// </summary>
		public 			  		int		iItemID;				/* 商品ID */ 
		public 			  		int		iItemIcon;
		public 			  		int		iItemNum;
		public 			 sbyte		chMoneyType;
		public 			  		int		iMoneyPrice;				/*  原价  */ 
		public 			  	  short		nPresentRatio;				/* 折扣  */ 

		/// <summary>
		/// These bound cutVer in pack, unpack and load: a cutVer of 0 or above CURRVERSION is
		/// replaced by CURRVERSION, and one below BASEVERSION is rejected.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Does no work and always returns TDR_NO_ERROR; it leaves the fields as they are.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// A null buffer, an empty array, or a size larger than the array returns
		/// TDR_ERR_INVALID_BUFFER_PARAMETER before anything is written, and usedSize is not
		/// touched.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null ||
				buffer.GetLength(0) == 0||
				size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);

			// buffer and usedSize are updated only on success, so after a failed pack the caller's
			// buffer reference and usedSize keep their earlier values.
			if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return ret;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			
			// For example, cutVer 0 and cutVer 3 both become 1, and cutVer 1 stays 1.
			if (cutVer == 0||
				CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			// With both constants at 1, every cutVer arrives here as 1 and passes this check.
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Each write stops at the first error and returns it, so any fields written before the
			// failure stay in destBuf as a partial record.
			ret = destBuf.writeInt32(this.iItemID);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{ 
				return ret; 
			}
			
			ret = destBuf.writeInt32(this.iItemIcon);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{ 
				return ret; 
			}
			
			ret = destBuf.writeInt32(this.iItemNum);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{ 
				return ret; 
			}
			
			ret = destBuf.writeInt8(this.chMoneyType);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{ 
				return ret; 
			}
			
			ret = destBuf.writeInt32(this.iMoneyPrice);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{ 
				return ret; 
			}
			
			ret = destBuf.writeInt16(this.nPresentRatio);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{ 
				return ret; 
			}
			
			return ret;
		}

		/// <summary>
		/// usedSize is set even when unpacking fails, and then shows how far the read got before
		/// the error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null ||
				buffer.GetLength(0) == 0||
				size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);

			usedSize = srcBuf.getUsedSize();

			return ret;
		}

		/// <summary>
		/// Reads the same widths in the same order that pack writes them, directly into this
		/// object; on error, fields read before the failure already hold new values and the rest
		/// keep their old ones.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			
			if (cutVer == 0||
				CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			ret = srcBuf.readInt32(ref this.iItemID);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = srcBuf.readInt32(ref this.iItemIcon);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = srcBuf.readInt32(ref this.iItemNum);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = srcBuf.readInt8(ref this.chMoneyType);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = srcBuf.readInt32(ref this.iMoneyPrice);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = srcBuf.readInt16(ref this.nPresentRatio);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			return ret;
		}

		/// <summary>
		/// Same buffer checks and usedSize handling as the unpack wrapper, but it calls load.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null ||
				buffer.GetLength(0) == 0||
				size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size); 

			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);

			usedSize = srcBuf.getUsedSize();

			return ret;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			// This disableEndian call is the only difference from unpack in this class; srcBuf is
			// passed by ref, so the call acts on the caller's buffer.
			srcBuf.disableEndian();

			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			
			if (cutVer == 0||
				CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			ret = srcBuf.readInt32(ref this.iItemID);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = srcBuf.readInt32(ref this.iItemIcon);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = srcBuf.readInt32(ref this.iItemNum);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = srcBuf.readInt8(ref this.chMoneyType);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = srcBuf.readInt32(ref this.iMoneyPrice);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = srcBuf.readInt16(ref this.nPresentRatio);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			return ret;
		}


		/// <summary>
		/// Renders into a fresh TdrVisualBuf and copies its text to buffer whether or not rendering
		/// failed, so a failed call still returns the lines produced before the error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf(); ;

			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);

			buffer = destBuf.getVisualBuf();

			return ret;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemID]", "{0:d}", this.iItemID);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemIcon]", "{0:d}", this.iItemIcon);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemNum]", "{0:d}", this.iItemNum);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			// chMoneyType is shown as two hex digits, for example 0x03, while every other field
			// here is shown in decimal.
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chMoneyType]", "0x{0:x2}", this.chMoneyType);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMoneyPrice]", "{0:d}", this.iMoneyPrice);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPresentRatio]", "{0:d}", this.nPresentRatio);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			return ret;
		}

		/// <summary>
		/// Once the buffer checks pass, this returns what the overload below returns.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 ||
			size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	};

	/* (tagRESSHOPDESC) */
    public class ResShopDesc : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
            /// <summary>
            /// Allocates all twelve items and both 64-byte string arrays up front. pack, unpack and
            /// load index astItems[0] to astItems[11] directly and call into each one, so the array
            /// must keep twelve non-null entries.
            /// </summary>
            public ResShopDesc()
            {
            
            astItems = new ResShopItemDesc[12];
            
            for (int i = 0; i < 12; ++i)
            {
                astItems[i] = new ResShopItemDesc();
            }
		
          	szItemDesc = new byte[LENGTH_szItemDesc];
			
          	szTipDesc = new byte[LENGTH_szTipDesc];
		}

		public 			  		int		iID;				/* 商店ID */ 
		public 			  		int		iHeadIcon;
		public 			 sbyte		chInFight;
		/// <summary>
		/// The count 12 is written as a literal in the constructor and in every loop rather than
		/// read from astItems.Length, so changing the number of items means changing each of those
		/// places.
		/// </summary>
		public ResShopItemDesc[]		astItems;
		/// <summary>
		/// Zero-terminated byte strings. pack accepts at most 63 bytes plus the terminator; unpack
		/// may replace the array with a shorter one sized to the received length, and load grows it
		/// back to 64.
		/// </summary>
		public 			  	  byte[]		szItemDesc;
		public 			  	  byte[]		szTipDesc;

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Capacity of each string field: unpack uses it as the largest length prefix it accepts,
		/// and load uses it as the fixed block size.
		/// </summary>
		public static readonly uint LENGTH_szItemDesc = 64;
		public static readonly uint LENGTH_szTipDesc = 64;

		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// Same checks and success-only update of buffer and usedSize as ResShopItemDesc's pack
		/// wrapper.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null ||
				buffer.GetLength(0) == 0||
				size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);

			if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return ret;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			
			if (cutVer == 0||
				CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			ret = destBuf.writeInt32(this.iID);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{ 
				return ret; 
			}
			
			ret = destBuf.writeInt32(this.iHeadIcon);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{ 
				return ret; 
			}
			
			ret = destBuf.writeInt8(this.chInFight);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{ 
				return ret; 
			}
			
			// Items are written inline in index order with no count ahead of them, so a reader
			// must expect exactly twelve. At 19 bytes per item, the first string prefix starts at
			// byte 237 of this record (4 + 4 + 1 + 228).
			for (int i = 0; i < 12; ++i)
			{
				ret = this.astItems[i].pack(ref destBuf, cutVer);
			
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
			
			// The length prefix for szItemDesc is handled in steps: note where it goes, reserve 4
			// bytes for it, write the string, then fill the prefix in once the byte count is
			// known.
			int __pos1 = 0;
			__pos1 = destBuf.getUsedSize();
			
			ret = destBuf.reserve(sizeof(uint));
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			
			int __pos2 = 0;
			__pos2 = destBuf.getUsedSize();
			
			// cstrlen counts the bytes before the first zero. A count of 64 or more is rejected so
			// that the string plus its terminator fits the 64-byte field; for example, 63 bytes
			// gives a prefix of 64.
			int __strlen2 = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(this.szItemDesc);
			
			if (__strlen2 >= 64)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			
			ret = destBuf.writeCString(this.szItemDesc, __strlen2);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			// The terminator is written separately because writeCString is given only the counted
			// length.
			ret = destBuf.writeUInt8(0x00);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			// The prefix counts the string bytes plus the terminator, measured from __pos2 just
			// after the reserved slot; "shop" gives 5 and an empty string gives 1. It is then
			// stored in the slot at __pos1.
			int retSzSizeszItemDesc = destBuf.getUsedSize() - __pos2;
			ret = destBuf.writeUInt32((uint)retSzSizeszItemDesc, __pos1);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			// szTipDesc goes through the same reserve, write and backfill steps, with the same
			// 63-byte limit.
			int __pos3 = 0;
			__pos3 = destBuf.getUsedSize();
			
			ret = destBuf.reserve(sizeof(uint));
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			
			int __pos4 = 0;
			__pos4 = destBuf.getUsedSize();
			
			int __strlen4 = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(this.szTipDesc);
			
			if (__strlen4 >= 64)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			
			ret = destBuf.writeCString(this.szTipDesc, __strlen4);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = destBuf.writeUInt8(0x00);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			int retSzSizeszTipDesc = destBuf.getUsedSize() - __pos4;
			ret = destBuf.writeUInt32((uint)retSzSizeszTipDesc, __pos3);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			return ret;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null ||
				buffer.GetLength(0) == 0||
				size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);

			usedSize = srcBuf.getUsedSize();

			return ret;
		}

		/// <summary>
		/// Reads in the exact order pack writes: the three header fields, the twelve items, then
		/// the two length-prefixed strings.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			
			if (cutVer == 0||
				CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			ret = srcBuf.readInt32(ref this.iID);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = srcBuf.readInt32(ref this.iHeadIcon);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = srcBuf.readInt8(ref this.chInFight);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			for (int i = 0; i < 12; ++i)
			{
				ret = this.astItems[i].unpack(ref srcBuf, cutVer);
			
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
			
			// The 4-byte prefix is checked against the bytes left before szItemDesc is touched, so
			// a prefix longer than the remaining data fails with TDR_ERR_SHORT_BUF_FOR_READ.
			uint __szSize1 = 0;
			ret = srcBuf.readUInt32(ref __szSize1);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			if (__szSize1 > srcBuf.getLeftSize())
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			
			// The array is replaced only when it is too small: a prefix up to 64 gets an array of
			// exactly that size, and anything larger returns TDR_ERR_STR_LEN_TOO_BIG. An array
			// that is already big enough is reused, so bytes past the new string's end keep their
			// old content.
			if (__szSize1 > this.szItemDesc.GetLength(0))
			{
				if (__szSize1 <= LENGTH_szItemDesc)
				{
					this.szItemDesc = new byte[__szSize1];
				}
				else
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
            }
			// A prefix of 0 is rejected, because even an empty string carries its terminator.
			if (1 > __szSize1)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			ret = srcBuf.readCString(ref this.szItemDesc, (int)__szSize1);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			// The last counted byte must be the terminator.
			if (this.szItemDesc[__szSize1-1] != 0)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			// The first zero must also be that last byte. For example, prefix 4 with the bytes
			// 'a', 0, 'b', 0 gives cstrlen 1 + 1 = 2, not 4, and fails with
			// TDR_ERR_STR_LEN_CONFLICT.
			int stdStrLen1 = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szItemDesc) + 1;
			
			if (__szSize1 != stdStrLen1)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			// szTipDesc is read with the same checks and the same reuse-or-replace rule as
			// szItemDesc.
			uint __szSize3 = 0;
			ret = srcBuf.readUInt32(ref __szSize3);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			if (__szSize3 > srcBuf.getLeftSize())
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			
			if (__szSize3 > this.szTipDesc.GetLength(0))
			{
				if (__szSize3 <= LENGTH_szTipDesc)
				{
					this.szTipDesc = new byte[__szSize3];
				}
				else
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
            }
			if (1 > __szSize3)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			ret = srcBuf.readCString(ref this.szTipDesc, (int)__szSize3);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			if (this.szTipDesc[__szSize3-1] != 0)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			int stdStrLen2 = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szTipDesc) + 1;
			
			if (__szSize3 != stdStrLen2)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			return ret;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null ||
				buffer.GetLength(0) == 0||
				size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size); 

			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);

			usedSize = srcBuf.getUsedSize();

			return ret;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			// Unlike unpack, load calls disableEndian first and reads each string as a fixed block
			// with no length prefix.
			srcBuf.disableEndian();

			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			
			if (cutVer == 0||
				CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			ret = srcBuf.readInt32(ref this.iID);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = srcBuf.readInt32(ref this.iHeadIcon);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = srcBuf.readInt8(ref this.chInFight);

			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			for (int i = 0; i < 12; ++i)
			{
				ret = this.astItems[i].load(ref srcBuf, cutVer);
			
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
			
			// Always reads exactly 64 bytes into szItemDesc, first growing the array to 64 if an
			// earlier unpack shrank it; no terminator or length check is made here.
			int szStrLen1 = 64;
			if (szItemDesc.GetLength(0) < szStrLen1)
			{
				this.szItemDesc = new byte[LENGTH_szItemDesc];
			}
			ret = srcBuf.readCString(ref this.szItemDesc,szStrLen1);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			
			// szTipDesc is read the same way, as another fixed 64-byte block.
			int szStrLen2 = 64;
			if (szTipDesc.GetLength(0) < szStrLen2)
			{
				this.szTipDesc = new byte[LENGTH_szTipDesc];
			}
			ret = srcBuf.readCString(ref this.szTipDesc,szStrLen2);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			return ret;
		}


		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf(); ;

			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);

			buffer = destBuf.getVisualBuf();

			return ret;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", this.iID);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iHeadIcon]", "{0:d}", this.iHeadIcon);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chInFight]", "0x{0:x2}", this.chInFight);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			// Null entries are skipped here, whereas pack and unpack would call into them. Each
			// printed item gets an index header, followed by its own fields.
			for (int i = 0; i < 12; ++i)
			{
				if (this.astItems[i] == null)
				{
					continue;
				}
			
				ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astItems]", i, true);
				
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
				
				// A negative indent is passed to the items unchanged rather than incremented, so
				// indent -1 stays -1 for nested items while indent 0 becomes 1.
				if (0 > indent)
				{
					ret = this.astItems[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					ret = this.astItems[i].visualize(ref destBuf, indent + 1, separator);
				}
				
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
			
			// Both strings are printed from the byte arrays as they are currently stored,
			// including any array unpack has shortened.
			ret = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szItemDesc]",	this.szItemDesc);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			ret = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szTipDesc]",	this.szTipDesc);
			
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			return ret;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 ||
			size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// Like the item version, this always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves
		/// sizeInfo unchanged.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	};

}
