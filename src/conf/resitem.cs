/*this file is generated automatically. do not modify!*/
namespace conf
{
	/// <summary>
	/// Holds one item record and moves it between memory, two binary layouts and readable text
	/// using the tsf4g TDR buffer types. pack writes the fields in a fixed order, giving each
	/// string a 4-byte length prefix and a zero terminator; unpack reads that same order back and
	/// checks each prefix against the string it read. load reads a second, fixed-width layout in
	/// which each string fills its whole capacity with no prefix. visualize prints the fields as
	/// text. Each byte-array overload wraps the array in a read or write buffer and calls the
	/// matching buffer overload. All of these hand the nested OperationOnItemCreate and both
	/// ResItemFunc entries the same buffer and cutVer, in field order.
	/// </summary>
	public class ResItem : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{

		/// <summary>
		/// BASEVERSION and CURRVERSION bound the cutVer argument. Every entry point maps a cutVer
		/// of 0, or one above CURRVERSION, to CURRVERSION, and returns TDR_ERR_CUTVER_TOO_SMALL for
		/// one below BASEVERSION. With both set to 1, every accepted cutVer becomes 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1 ;
		public static readonly uint CURRVERSION = 1 ;

		/// <summary>
		/// Capacities of the string arrays in bytes, terminator included. pack refuses a string
		/// whose cstrlen reaches the capacity, so a 64-byte field holds at most 63 characters.
		/// unpack refuses a length prefix above it. load always reads exactly this many bytes per
		/// string.
		/// </summary>
		public static readonly uint LENGTH_szName = 64 ;
		public static readonly uint LENGTH_szIconAtlas = 64 ;
		public static readonly uint LENGTH_szIcon = 64 ;
		public static readonly uint LENGTH_szDesc = 256 ;
		public static readonly uint LENGTH_szFuncDesc = 256 ;
		public static readonly uint LENGTH_szSourceDesc = 256 ;


		/// <summary>
		/// Allocates every string array at full capacity, the nested OperationOnItemCreate and both
		/// ResItemFunc entries, so pack, unpack and load can use them without null checks. New
		/// arrays are zero-filled, so each string starts empty, with a cstrlen of 0, and packs as a
		/// prefix of 1 followed by a single zero byte.
		/// </summary>
		public ResItem()
		{
			szName = new byte[LENGTH_szName];
			szIconAtlas = new byte[LENGTH_szIconAtlas];
			szIcon = new byte[LENGTH_szIcon];
			szDesc = new byte[LENGTH_szDesc];
			szFuncDesc = new byte[LENGTH_szFuncDesc];
			szSourceDesc = new byte[LENGTH_szSourceDesc];
			stOperationOnCreate = new OperationOnItemCreate();
			// The length 2 matches the hard-coded bound of 2 in the loops of pack, unpack, load
			// and visualize. Those loops index elements 0 and 1 of whatever array this field
			// holds.
			astItemFunc = new ResItemFunc[2];
			for ( int i = 0; i < 2;i++){
				astItemFunc[i] = new ResItemFunc();
			}

		}

		/// <summary>
		/// Does no work and reports TDR_NO_ERROR. Field values are left exactly as they are.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

		}

		/// <summary>
		/// Rejects a null or empty array, or a size larger than the array, before wrapping the
		/// first size bytes in a write buffer. Only on success are buffer replaced with the write
		/// buffer's begin pointer and usedSize set to the bytes written. On any error both ref
		/// arguments keep the caller's values.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack( ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;

		}

		/// <summary>
		/// Writes the fields in this order: iID, szName, szIconAtlas, szIcon, chItemType,
		/// chItemClassifyType, chQuality, szDesc, szFuncDesc, szSourceDesc, iSellPrice, iPileLimit,
		/// chIsNotShowInBag, chAutoUse, iShopID, iSkillID, iLootID, stOperationOnCreate, then both
		/// astItemFunc entries. unpack reads the same order, so moving a field here without moving
		/// it there breaks round trips. The method returns at the first failing write, leaving
		/// destBuf holding the bytes written up to that point.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			int iCurrUsedSizeSzName;
			int pszCStrLenIter_szName;
			int iCurrUsedSizeSzIconAtlas;
			int pszCStrLenIter_szIconAtlas;
			int iCurrUsedSizeSzIcon;
			int pszCStrLenIter_szIcon;
			int iCurrUsedSizeSzDesc;
			int pszCStrLenIter_szDesc;
			int iCurrUsedSizeSzFuncDesc;
			int pszCStrLenIter_szFuncDesc;
			int iCurrUsedSizeSzSourceDesc;
			int pszCStrLenIter_szSourceDesc;

			// Normalises cutVer before the range check. 0 means "current", and values newer than
			// this type fall back to CURRVERSION rather than failing.
			if ( (0 == cutVer) || (CURRVERSION < cutVer) )
			{
				cutVer = CURRVERSION;
			}

			if ( BASEVERSION > cutVer )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = destBuf.writeInt32(iID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The string is written in three steps. The offset of a 4-byte slot is saved and
			// reserve(4) skips past it, then the bytes and a terminator are written, then the
			// measured length is written back into the slot. Example: szName "abc" gives cstrlen
			// 3, then 3 bytes plus a 0, a measured length of 4 and a prefix of 4: 8 bytes in all.
			iCurrUsedSizeSzName = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			uint iBeginUsedSizeSzName = (uint)destBuf.getUsedSize();
			pszCStrLenIter_szName = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szName);
			// A count of 64 or more leaves no room for the terminator within the field's 64-byte
			// capacity, so TDR_ERR_STR_LEN_TOO_BIG is returned before anything is written for this
			// string. Only the 4 reserved bytes have been consumed at this point.
			if ( pszCStrLenIter_szName >=64 )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(szName, pszCStrLenIter_szName);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The explicit zero terminator is part of the encoded length. unpack rejects any
			// string whose last counted byte is not zero.
			iRet = destBuf.writeUInt8(0x0);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Measured from just after the reserved slot, so the prefix excludes its own 4 bytes
			// but includes the terminator.
			uint stIterSzName = (uint)(destBuf.getUsedSize() - iBeginUsedSizeSzName);
			// Fills the 4 bytes reserved earlier at the saved offset, using the two-argument form
			// of writeUInt32, rather than appending at the current end.
			iRet = destBuf.writeUInt32(stIterSzName, iCurrUsedSizeSzName);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Same prefix, bytes and terminator sequence as szName, also with a 64-byte limit (at
			// most 63 characters).
			iCurrUsedSizeSzIconAtlas = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			uint iBeginUsedSizeSzIconAtlas = (uint)destBuf.getUsedSize();
			pszCStrLenIter_szIconAtlas = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szIconAtlas);
			if ( pszCStrLenIter_szIconAtlas >=64 )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(szIconAtlas, pszCStrLenIter_szIconAtlas);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0x0);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			uint stIterSzIconAtlas = (uint)(destBuf.getUsedSize() - iBeginUsedSizeSzIconAtlas);
			iRet = destBuf.writeUInt32(stIterSzIconAtlas, iCurrUsedSizeSzIconAtlas);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Same layout again for szIcon, limit 64 bytes.
			iCurrUsedSizeSzIcon = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			uint iBeginUsedSizeSzIcon = (uint)destBuf.getUsedSize();
			pszCStrLenIter_szIcon = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szIcon);
			if ( pszCStrLenIter_szIcon >=64 )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(szIcon, pszCStrLenIter_szIcon);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0x0);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			uint stIterSzIcon = (uint)(destBuf.getUsedSize() - iBeginUsedSizeSzIcon);
			iRet = destBuf.writeUInt32(stIterSzIcon, iCurrUsedSizeSzIcon);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Three one-byte signed fields written with no prefix. They sit between szIcon and
			// szDesc on the wire.
			iRet = destBuf.writeInt8(chItemType);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(chItemClassifyType);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(chQuality);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// szDesc uses the same prefixed layout but with a 256-byte capacity. Up to 255
			// characters are accepted, giving a largest prefix of 256.
			iCurrUsedSizeSzDesc = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			uint iBeginUsedSizeSzDesc = (uint)destBuf.getUsedSize();
			pszCStrLenIter_szDesc = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szDesc);
			if ( pszCStrLenIter_szDesc >=256 )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(szDesc, pszCStrLenIter_szDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0x0);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			uint stIterSzDesc = (uint)(destBuf.getUsedSize() - iBeginUsedSizeSzDesc);
			iRet = destBuf.writeUInt32(stIterSzDesc, iCurrUsedSizeSzDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Same 256-byte prefixed layout for szFuncDesc.
			iCurrUsedSizeSzFuncDesc = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			uint iBeginUsedSizeSzFuncDesc = (uint)destBuf.getUsedSize();
			pszCStrLenIter_szFuncDesc = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szFuncDesc);
			if ( pszCStrLenIter_szFuncDesc >=256 )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(szFuncDesc, pszCStrLenIter_szFuncDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0x0);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			uint stIterSzFuncDesc = (uint)(destBuf.getUsedSize() - iBeginUsedSizeSzFuncDesc);
			iRet = destBuf.writeUInt32(stIterSzFuncDesc, iCurrUsedSizeSzFuncDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Same 256-byte prefixed layout for szSourceDesc.
			iCurrUsedSizeSzSourceDesc = destBuf.getUsedSize();
			iRet = destBuf.reserve(4);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			uint iBeginUsedSizeSzSourceDesc = (uint)destBuf.getUsedSize();
			pszCStrLenIter_szSourceDesc = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szSourceDesc);
			if ( pszCStrLenIter_szSourceDesc >=256 )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}

			iRet = destBuf.writeCString(szSourceDesc, pszCStrLenIter_szSourceDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(0x0);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			uint stIterSzSourceDesc = (uint)(destBuf.getUsedSize() - iBeginUsedSizeSzSourceDesc);
			iRet = destBuf.writeUInt32(stIterSzSourceDesc, iCurrUsedSizeSzSourceDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Fixed-width numeric fields follow in order: 4, 4, 1, 1, 4, 4 and 4 bytes, with no
			// length information.
			iRet = destBuf.writeInt32(iSellPrice);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt32(iPileLimit);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(chIsNotShowInBag);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt8(chAutoUse);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt32(iShopID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt32(iSkillID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt32(iLootID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The nested record writes into the same buffer with the same normalised cutVer, so
			// its bytes follow iLootID directly.
			iRet = stOperationOnCreate.pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Exactly two entries are always packed, regardless of their contents. There is no
			// count on the wire, so unpack and load also assume two.
			for ( int IterastItemFunc = 0;IterastItemFunc < 2 ;IterastItemFunc ++ )
			{
				iRet = astItemFunc[IterastItemFunc].pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}



			return iRet;

		}

		/// <summary>
		/// Applies the same buffer checks as the pack wrapper. usedSize is set whether or not
		/// unpack succeeds, so after a failure it reports how far reading got.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			// Wraps only the first size bytes of the array, so getLeftSize checks inside unpack
			// are measured against size, not the array length.
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;

		}

		/// <summary>
		/// Reads the layout that pack writes, storing each value straight into its field. On
		/// failure, fields read before the error have already been overwritten, so the object can
		/// hold a mix of new and old values. Each string must carry a prefix between 1 and its
		/// capacity that fits in the bytes left, and must end with its first zero byte exactly at
		/// the prefixed length.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			uint stSizeSzName = 0;
			int pszCStrLenIter_szName;
			uint stSizeSzIconAtlas = 0;
			int pszCStrLenIter_szIconAtlas;
			uint stSizeSzIcon = 0;
			int pszCStrLenIter_szIcon;
			uint stSizeSzDesc = 0;
			int pszCStrLenIter_szDesc;
			uint stSizeSzFuncDesc = 0;
			int pszCStrLenIter_szFuncDesc;
			uint stSizeSzSourceDesc = 0;
			int pszCStrLenIter_szSourceDesc;

			if ( (0 == cutVer) || (CURRVERSION < cutVer) )
			{
				cutVer = CURRVERSION;
			}

			if ( BASEVERSION > cutVer )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32( ref iID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The 4-byte length prefix, including the terminator, that pack back-filled.
			iRet = srcBuf.readUInt32(ref stSizeSzName);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Checked before any allocation, so a prefix claiming more bytes than remain fails as
			// TDR_ERR_SHORT_BUF_FOR_READ.
			if ( stSizeSzName > srcBuf.getLeftSize() )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			// The array is replaced only when it is too short for the prefix, and only up to the
			// capacity. A longer existing array is reused as is. Example: an array of 4 bytes with
			// prefix 10 gets a new 10-byte array. A prefix of 65 returns TDR_ERR_STR_LEN_TOO_BIG.
			// A prefix of 64 is accepted.
			if ( stSizeSzName > szName.GetLength(0) )
			{
				if ( stSizeSzName <= LENGTH_szName )
				{
					szName = new byte[stSizeSzName];
				}
				else
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}
			// A prefix of 0 cannot be valid, because even an empty string carries its terminator
			// (prefix 1).
			if ( 1 > stSizeSzName )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			iRet = srcBuf.readCString( ref szName , (int)stSizeSzName);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The byte at index prefix minus 1 must be the terminator. Otherwise the prefix and
			// the data disagree.
			if ( 0x0 != szName[stSizeSzName - 1])
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			// cstrlen stops at the first zero, so this rejects strings with an earlier zero.
			// Example: prefix 4 with bytes 'a', 0, 'b', 0 passes the last-byte check, but
			// cstrlen+1 = 2 does not equal 4, so TDR_ERR_STR_LEN_CONFLICT is returned.
			pszCStrLenIter_szName = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szName) + 1;
			if ( stSizeSzName != (uint)pszCStrLenIter_szName )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// szIconAtlas is validated exactly like szName, against the 64-byte capacity.
			iRet = srcBuf.readUInt32(ref stSizeSzIconAtlas);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if ( stSizeSzIconAtlas > srcBuf.getLeftSize() )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ( stSizeSzIconAtlas > szIconAtlas.GetLength(0) )
			{
				if ( stSizeSzIconAtlas <= LENGTH_szIconAtlas )
				{
					szIconAtlas = new byte[stSizeSzIconAtlas];
				}
				else
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}
			if ( 1 > stSizeSzIconAtlas )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			iRet = srcBuf.readCString( ref szIconAtlas , (int)stSizeSzIconAtlas);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if ( 0x0 != szIconAtlas[stSizeSzIconAtlas - 1])
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			pszCStrLenIter_szIconAtlas = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szIconAtlas) + 1;
			if ( stSizeSzIconAtlas != (uint)pszCStrLenIter_szIconAtlas )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// szIcon is validated exactly like szName, against the 64-byte capacity.
			iRet = srcBuf.readUInt32(ref stSizeSzIcon);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if ( stSizeSzIcon > srcBuf.getLeftSize() )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ( stSizeSzIcon > szIcon.GetLength(0) )
			{
				if ( stSizeSzIcon <= LENGTH_szIcon )
				{
					szIcon = new byte[stSizeSzIcon];
				}
				else
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}
			if ( 1 > stSizeSzIcon )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			iRet = srcBuf.readCString( ref szIcon , (int)stSizeSzIcon);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if ( 0x0 != szIcon[stSizeSzIcon - 1])
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			pszCStrLenIter_szIcon = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szIcon) + 1;
			if ( stSizeSzIcon != (uint)pszCStrLenIter_szIcon )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// The same three single-byte fields that pack writes after szIcon.
			iRet = srcBuf.readInt8(ref chItemType);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chItemClassifyType);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chQuality);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// szDesc prefix. The same checks apply, with a 256-byte capacity.
			iRet = srcBuf.readUInt32(ref stSizeSzDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if ( stSizeSzDesc > srcBuf.getLeftSize() )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ( stSizeSzDesc > szDesc.GetLength(0) )
			{
				if ( stSizeSzDesc <= LENGTH_szDesc )
				{
					szDesc = new byte[stSizeSzDesc];
				}
				else
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}
			if ( 1 > stSizeSzDesc )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			iRet = srcBuf.readCString( ref szDesc , (int)stSizeSzDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if ( 0x0 != szDesc[stSizeSzDesc - 1])
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			pszCStrLenIter_szDesc = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szDesc) + 1;
			if ( stSizeSzDesc != (uint)pszCStrLenIter_szDesc )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// szFuncDesc prefix. The same checks apply, with a 256-byte capacity.
			iRet = srcBuf.readUInt32(ref stSizeSzFuncDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if ( stSizeSzFuncDesc > srcBuf.getLeftSize() )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ( stSizeSzFuncDesc > szFuncDesc.GetLength(0) )
			{
				if ( stSizeSzFuncDesc <= LENGTH_szFuncDesc )
				{
					szFuncDesc = new byte[stSizeSzFuncDesc];
				}
				else
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}
			if ( 1 > stSizeSzFuncDesc )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			iRet = srcBuf.readCString( ref szFuncDesc , (int)stSizeSzFuncDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if ( 0x0 != szFuncDesc[stSizeSzFuncDesc - 1])
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			pszCStrLenIter_szFuncDesc = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szFuncDesc) + 1;
			if ( stSizeSzFuncDesc != (uint)pszCStrLenIter_szFuncDesc )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// szSourceDesc prefix. The same checks apply, with a 256-byte capacity.
			iRet = srcBuf.readUInt32(ref stSizeSzSourceDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if ( stSizeSzSourceDesc > srcBuf.getLeftSize() )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}

			if ( stSizeSzSourceDesc > szSourceDesc.GetLength(0) )
			{
				if ( stSizeSzSourceDesc <= LENGTH_szSourceDesc )
				{
					szSourceDesc = new byte[stSizeSzSourceDesc];
				}
				else
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}
			if ( 1 > stSizeSzSourceDesc )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			iRet = srcBuf.readCString( ref szSourceDesc , (int)stSizeSzSourceDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if ( 0x0 != szSourceDesc[stSizeSzSourceDesc - 1])
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			pszCStrLenIter_szSourceDesc = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szSourceDesc) + 1;
			if ( stSizeSzSourceDesc != (uint)pszCStrLenIter_szSourceDesc )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// Fixed-width fields in the same order pack writes them.
			iRet = srcBuf.readInt32(ref iSellPrice);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iPileLimit);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chIsNotShowInBag);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chAutoUse);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iShopID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iSkillID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iLootID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The nested record reads from where this record's fields end and advances the shared
			// buffer.
			iRet = stOperationOnCreate.unpack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Always reads two entries into the existing array elements, matching the fixed count
			// pack writes.
			for ( int IterastItemFunc = 0;IterastItemFunc < 2; IterastItemFunc ++ )
			{
				iRet = astItemFunc[IterastItemFunc].unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}



			return iRet;

		}

		/// <summary>
		/// Same checks and wrapping as the unpack wrapper. usedSize is set even when load fails.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;

		}

		/// <summary>
		/// Reads the fixed-width layout: each string takes its full capacity (64 or 256 bytes) with
		/// no prefix, no terminator check and no length conflict check. The other fields come in
		/// the same order as in pack. This layout cannot read pack's output, because pack's strings
		/// are length-prefixed and variable in size.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			// Called on the caller's buffer (passed by ref) before any read. The nested load calls
			// below receive the buffer with this setting, and it is not restored before returning.
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;


			if ( (0 == cutVer) || (CURRVERSION < cutVer) )
			{
				cutVer = CURRVERSION;
			}

			if ( BASEVERSION > cutVer )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}


			iRet = srcBuf.readInt32( ref iID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Guarantees room for a full 64-byte read. An array shrunk by an earlier unpack (for
			// example to 4 bytes for prefix 4) is replaced with a new full-capacity array. An
			// array of 64 bytes or more is reused.
			int iSizeToCopySzName = 64;
			if ( szName.GetLength(0) < iSizeToCopySzName )
			{
				szName = new byte[LENGTH_szName];
			}

			iRet = srcBuf.readCString( ref szName, iSizeToCopySzName);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Same full-width read for szIconAtlas.
			int iSizeToCopySzIconAtlas = 64;
			if ( szIconAtlas.GetLength(0) < iSizeToCopySzIconAtlas )
			{
				szIconAtlas = new byte[LENGTH_szIconAtlas];
			}

			iRet = srcBuf.readCString( ref szIconAtlas, iSizeToCopySzIconAtlas);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Same full-width read for szIcon.
			int iSizeToCopySzIcon = 64;
			if ( szIcon.GetLength(0) < iSizeToCopySzIcon )
			{
				szIcon = new byte[LENGTH_szIcon];
			}

			iRet = srcBuf.readCString( ref szIcon, iSizeToCopySzIcon);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// One byte each, read right after the 64 bytes of szIcon.
			iRet = srcBuf.readInt8(ref chItemType);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chItemClassifyType);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chQuality);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The description fields use a 256-byte fixed width, so the array is regrown to 256 if
			// it is shorter.
			int iSizeToCopySzDesc = 256;
			if ( szDesc.GetLength(0) < iSizeToCopySzDesc )
			{
				szDesc = new byte[LENGTH_szDesc];
			}

			iRet = srcBuf.readCString( ref szDesc, iSizeToCopySzDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Same 256-byte fixed read for szFuncDesc.
			int iSizeToCopySzFuncDesc = 256;
			if ( szFuncDesc.GetLength(0) < iSizeToCopySzFuncDesc )
			{
				szFuncDesc = new byte[LENGTH_szFuncDesc];
			}

			iRet = srcBuf.readCString( ref szFuncDesc, iSizeToCopySzFuncDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Same 256-byte fixed read for szSourceDesc.
			int iSizeToCopySzSourceDesc = 256;
			if ( szSourceDesc.GetLength(0) < iSizeToCopySzSourceDesc )
			{
				szSourceDesc = new byte[LENGTH_szSourceDesc];
			}

			iRet = srcBuf.readCString( ref szSourceDesc, iSizeToCopySzSourceDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Fixed-width numeric fields in pack's order.
			iRet = srcBuf.readInt32(ref iSellPrice);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iPileLimit);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chIsNotShowInBag);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt8(ref chAutoUse);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iShopID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iSkillID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iLootID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The nested record uses its own load, so it also reads its fixed-width layout from
			// the shared buffer.
			iRet = stOperationOnCreate.load(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Both entries are always loaded, in index order.
			for ( int IterastItemFunc = 0;IterastItemFunc < 2; IterastItemFunc ++ )
			{
				iRet = astItemFunc[IterastItemFunc].load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}



			return iRet;

		}

		/// <summary>
		/// Builds the text in a fresh visual buffer. buffer is assigned even when formatting fails,
		/// so it then holds the text produced up to the failure.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();

			return iRet;

		}

		/// <summary>
		/// Prints one entry per field in pack order. int fields use "{0:d}", so iID 42 prints as
		/// 42. sbyte fields use "0x{0:x2}", so chQuality 5 prints as 0x05. Strings go through
		/// printString. Output stops at the first failing print call.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szName]", szName);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szIconAtlas]", szIconAtlas);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szIcon]", szIcon);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chItemType]", "0x{0:x2}", chItemType);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chItemClassifyType]", "0x{0:x2}", chItemClassifyType);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chQuality]", "0x{0:x2}", chQuality);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szDesc]", szDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szFuncDesc]", szFuncDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szSourceDesc]", szSourceDesc);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSellPrice]", "{0:d}", iSellPrice);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPileLimit]", "{0:d}", iPileLimit);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsNotShowInBag]", "0x{0:x2}", chIsNotShowInBag);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chAutoUse]", "0x{0:x2}", chAutoUse);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iShopID]", "{0:d}", iShopID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSkillID]", "{0:d}", iSkillID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLootID]", "{0:d}", iLootID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// A header line is printed for the nested record, then its own fields.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stOperationOnCreate]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// A negative indent is passed through unchanged, while a non-negative one is increased
			// by 1. Example: indent 0 prints the nested fields at 1, and indent -1 keeps them at
			// -1.
			if ( 0 > indent )
			{
				iRet = stOperationOnCreate.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stOperationOnCreate.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			for ( int IterastItemFunc = 0;IterastItemFunc < 2;IterastItemFunc++ )
			{
				// Null entries are skipped with no header, so the printed indices can have gaps.
				if ( null == astItemFunc[IterastItemFunc] )
				{
					continue;
				}

				// This overload takes the loop index, so each entry's header carries its position
				// (0 or 1).
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astItemFunc]", IterastItemFunc, true);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				// Nesting follows the same rule as stOperationOnCreate: a negative indent stays as
				// it is, otherwise it is increased by 1.
				if ( 0 > indent)
				{
					iRet = astItemFunc[IterastItemFunc].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astItemFunc[IterastItemFunc].visualize(ref destBuf, indent + 1, separator);
				}
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}

			}

			return iRet;

		}

		/// <summary>
		/// Rejects an empty array or a size larger than the array, then wraps the first size bytes
		/// and delegates to the buffer overload.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if ( (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}


			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);

		}

		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never assigns sizeInfo. Neither
		/// getSizeInfo overload can succeed, and callers keep whatever sizeInfo value they passed
		/// in.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{

			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;

		}

		// Members' define
		/// <summary>
		///Item ID
		/// </summary>
		public int iID;
		/// <summary>
		///名称
		/// </summary>
		public byte[] szName;
		/// <summary>
		///图集
		/// </summary>
		public byte[] szIconAtlas;
		/// <summary>
		///图标
		/// </summary>
		public byte[] szIcon;
		/// <summary>
		///道具种类
		/// </summary>
		public sbyte chItemType;
		/// <summary>
		///道具分类
		/// </summary>
		public sbyte chItemClassifyType;
		/// <summary>
		///品质等级
		/// </summary>
		public sbyte chQuality;
		/// <summary>
		///描述
		/// </summary>
		public byte[] szDesc;
		/// <summary>
		///功能描述
		/// </summary>
		public byte[] szFuncDesc;
		/// <summary>
		///获得途径描述
		/// </summary>
		public byte[] szSourceDesc;
		/// <summary>
		///出售价格
		/// </summary>
		public int iSellPrice;
		/// <summary>
		///叠加上限,对于不可合并的，此处为1
		/// </summary>
		public int iPileLimit;
		/// <summary>
		///是否在背包隐藏 0-不隐藏1-隐藏
		/// </summary>
		public sbyte chIsNotShowInBag;
		/// <summary>
		///是否自动使用
		/// </summary>
		public sbyte chAutoUse;
		/// <summary>
		///对应商店物品ID
		/// </summary>
		public int iShopID;
		/// <summary>
		///对应技能ID
		/// </summary>
		public int iSkillID;
		/// <summary>
		///对应的掉落包ID.普通可携带的物品，宝箱,金币掉落等都是不同的掉落包类型
		/// </summary>
		public int iLootID;
		/// <summary>
		///产生的操作
		/// </summary>
		public OperationOnItemCreate stOperationOnCreate;
		/// <summary>
		///物品功能
		/// </summary>
		public ResItemFunc[] astItemFunc;


	}



}
