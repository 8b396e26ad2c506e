/*
 * Holds one arm rank record (id, name, description, level bounds, level-up item and gold costs,
 * rank-up gold and five item costs, and two 15-value attribute tables) and converts it to and from
 * TDR buffers. The byte-array overloads check the buffer and delegate to the buffer overloads.
 * These handle the fields in one fixed order and pass the same buffer on to each
 * ArmAdvanceCostItemUnit. pack and unpack carry each string as a 4-byte length plus
 * zero-terminated text, whereas load reads fixed 64- and 256-byte string fields, so the two
 * layouts are not interchangeable. Any failing step returns its error at once.
 */
using System;
using tsf4g_tdr_csharp;

namespace conf
{
	/// <summary>
	/// An arm rank: level range, tank level needed, level-up and rank-up costs, base and growth attributes.
	/// </summary>
	public class ResTankArmLevelConf : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public int iID;
		/// <summary>
		/// Capacity of szName including the terminator, so at most 63 text bytes can be packed.
		/// </summary>
		public static readonly uint LENGTH_szName = 64;
		public byte[] szName;
		/// <summary>
		/// Capacity of szDesc including the terminator, so at most 255 text bytes can be packed.
		/// </summary>
		public static readonly uint LENGTH_szDesc = 256;
		public byte[] szDesc;
		/// <summary>
		/// These three level fields are one byte each, so their values lie between 0 and 255.
		/// </summary>
		public byte bMinLevel;
		public byte bMaxLevel;
		public byte bLeastTankLevel;
		public int iLevelUpItemID;
		/// <summary>
		/// Both item cost fields are unsigned 16-bit, 0 to 65535; the gold fields are signed
		/// 32-bit.
		/// </summary>
		public ushort wLevelUpItemCostBase;
		public ushort wLevelUpItemCostFactor;
		public int iLevelUpGoldCostBase;
		public int iLevelUpGoldCostFactor;
		public int iAdvanceGoldCost;
		/// <summary>
		/// Exactly five entries are packed, unpacked, loaded and printed: extras are ignored, pack
		/// refuses a shorter array, and unpack and load replace one.
		/// </summary>
		public ArmAdvanceCostItemUnit[] astAdvanceItemCost;
		/// <summary>
		/// BaseAttr and GrowthAttr each carry 15 int32 values that follow the cost items in the
		/// byte stream, base table first.
		/// </summary>
		public int[] BaseAttr;
		public int[] GrowthAttr;

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public ResTankArmLevelConf()
		{
			szName = new byte[64];
			szDesc = new byte[256];
			astAdvanceItemCost = new ArmAdvanceCostItemUnit[5];
			for (int i = 0; i < 5; i++)
			{
				astAdvanceItemCost[i] = new ArmAdvanceCostItemUnit();
			}
			BaseAttr = new int[15];
			GrowthAttr = new int[15];
		}

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// Resets the scalars and the five cost entries; szName, szDesc, BaseAttr and
			// GrowthAttr keep their contents.
			iID = 0;
			bMinLevel = 0;
			bMaxLevel = 0;
			bLeastTankLevel = 0;
			iLevelUpItemID = 0;
			wLevelUpItemCostBase = 0;
			wLevelUpItemCostFactor = 0;
			iLevelUpGoldCostBase = 0;
			iLevelUpGoldCostFactor = 0;
			iAdvanceGoldCost = 0;
			for (int i = 0; i < 5; i++)
			{
				ret = astAdvanceItemCost[i].construct();
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			return ret;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Rejects a null or empty array and a size larger than the array before wrapping it.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// Written back only on success; a failed pack leaves buffer and usedSize as the
				// caller passed them.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return ret;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0 or above CURRVERSION becomes CURRVERSION, e.g. 0 and 9 both pack as
			// version 1.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Field order is fixed: id, name, description, three level bytes, item id, two 16-bit
			// costs, three 32-bit gold values, five cost items, then both tables. unpack reads in
			// exactly this order.
			ret = destBuf.writeInt32(iID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			{
				// Reserves a 4-byte length slot, writes the text and a zero, then back-fills the
				// slot; a five-byte name is stored as length 6 followed by its bytes and 0.
				int sizePos = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				int beginPos = destBuf.getUsedSize();
				int strLen = TdrTypeUtil.cstrlen(szName);
				// 64 or more text bytes leave no room for the terminator in the 64-byte field, so
				// the name is refused before its bytes are written.
				if (strLen >= 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				ret = destBuf.writeCString(szName, strLen);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt8((byte)'\0');
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt32((UInt32)(destBuf.getUsedSize() - beginPos), sizePos);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				int sizePos = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof(UInt32));
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				int beginPos = destBuf.getUsedSize();
				int strLen = TdrTypeUtil.cstrlen(szDesc);
				// The description allows up to 255 text bytes; 256 or more would leave no room for
				// the zero.
				if (strLen >= 256) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				ret = destBuf.writeCString(szDesc, strLen);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt8((byte)'\0');
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = destBuf.writeUInt32((UInt32)(destBuf.getUsedSize() - beginPos), sizePos);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			// The three level bytes go out back to back with nothing between them, so the item id
			// starts three bytes after the description.
			ret = destBuf.writeUInt8(bMinLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeUInt8(bMaxLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeUInt8(bLeastTankLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeInt32(iLevelUpItemID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeUInt16(wLevelUpItemCostBase);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeUInt16(wLevelUpItemCostFactor);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeInt32(iLevelUpGoldCostBase);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeInt32(iLevelUpGoldCostFactor);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeInt32(iAdvanceGoldCost);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// pack refuses a short cost array instead of writing fewer than five entries.
			if (astAdvanceItemCost.Length < 5) { return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT; }
			for (int i = 0; i < 5; i++)
			{
				ret = astAdvanceItemCost[i].pack(ref destBuf, cutVer);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			// Only the first 15 values of each table are written. With two empty strings the part
			// before the cost items is 37 bytes (4 id + 5 + 5 + 3 + 4 + 4 + 12), and the tables
			// add 120 more.
			if (BaseAttr.Length < 15) { return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT; }
			for (int i = 0; i < 15; i++)
			{
				ret = destBuf.writeInt32(BaseAttr[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			if (GrowthAttr.Length < 15) { return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT; }
			for (int i = 0; i < 15; i++)
			{
				ret = destBuf.writeInt32(GrowthAttr[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			return ret;
		}

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
			// usedSize is set even when unpacking fails, reporting how far reading got.
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readInt32(ref iID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			{
				UInt32 strSize = 0;
				ret = srcBuf.readUInt32(ref strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// The name's stored length counts its zero, so it must fit in the input left and
				// lie between 1 and 64; a length of 6 reads five text bytes plus the zero.
				if ((int)strSize > srcBuf.getLeftSize()) { return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }
				if (strSize > 64) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				if (strSize < 1) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL; }
				ret = srcBuf.readCString(ref szName, (int)strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				// The final byte must be the zero and no earlier zero may appear, so cstrlen plus
				// one must equal the stored length.
				if (szName[strSize - 1] != '\0') { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
				if (TdrTypeUtil.cstrlen(szName) + 1 != strSize) { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
			}
			{
				UInt32 strSize = 0;
				ret = srcBuf.readUInt32(ref strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				if ((int)strSize > srcBuf.getLeftSize()) { return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }
				// The description follows the same rules, with an upper bound of 256.
				if (strSize > 256) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
				if (strSize < 1) { return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL; }
				ret = srcBuf.readCString(ref szDesc, (int)strSize);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				if (szDesc[strSize - 1] != '\0') { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
				if (TdrTypeUtil.cstrlen(szDesc) + 1 != strSize) { return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
			}
			ret = srcBuf.readUInt8(ref bMinLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt8(ref bMaxLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt8(ref bLeastTankLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt32(ref iLevelUpItemID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt16(ref wLevelUpItemCostBase);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt16(ref wLevelUpItemCostFactor);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt32(ref iLevelUpGoldCostBase);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt32(ref iLevelUpGoldCostFactor);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt32(ref iAdvanceGoldCost);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// A shorter array is replaced with five fresh entries so each slot can be filled.
			if (astAdvanceItemCost.Length < 5)
			{
				astAdvanceItemCost = new ArmAdvanceCostItemUnit[5];
				for (int k = 0; k < 5; k++)
				{
					astAdvanceItemCost[k] = new ArmAdvanceCostItemUnit();
				}
			}
			for (int i = 0; i < 5; i++)
			{
				ret = astAdvanceItemCost[i].unpack(ref srcBuf, cutVer);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			// A short table is replaced by a zeroed 15-element array before reading; a longer one
			// keeps its extra values untouched.
			if (BaseAttr.Length < 15)
			{
				BaseAttr = new int[15];
			}
			for (int i = 0; i < 15; i++)
			{
				ret = srcBuf.readInt32(ref BaseAttr[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			if (GrowthAttr.Length < 15)
			{
				GrowthAttr = new int[15];
			}
			for (int i = 0; i < 15; i++)
			{
				ret = srcBuf.readInt32(ref GrowthAttr[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			return ret;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Switches endian handling off on the shared buffer; each nested cost item's load does
			// the same.
			srcBuf.disableEndian();
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readInt32(ref iID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			{
				// Fixed-width layout: the name and description take exactly 64 and 256 bytes with
				// no length prefix, so 4 + 64 + 256 bytes come before the level bytes.
				ret = srcBuf.readCString(ref szName, 64);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			{
				ret = srcBuf.readCString(ref szDesc, 256);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			ret = srcBuf.readUInt8(ref bMinLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt8(ref bMaxLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt8(ref bLeastTankLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt32(ref iLevelUpItemID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt16(ref wLevelUpItemCostBase);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt16(ref wLevelUpItemCostFactor);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt32(ref iLevelUpGoldCostBase);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt32(ref iLevelUpGoldCostFactor);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt32(ref iAdvanceGoldCost);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// Same array sizing as unpack, but each cost item is read through its own load.
			if (astAdvanceItemCost.Length < 5)
			{
				astAdvanceItemCost = new ArmAdvanceCostItemUnit[5];
				for (int k = 0; k < 5; k++)
				{
					astAdvanceItemCost[k] = new ArmAdvanceCostItemUnit();
				}
			}
			for (int i = 0; i < 5; i++)
			{
				ret = astAdvanceItemCost[i].load(ref srcBuf, cutVer);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			if (BaseAttr.Length < 15)
			{
				BaseAttr = new int[15];
			}
			for (int i = 0; i < 15; i++)
			{
				ret = srcBuf.readInt32(ref BaseAttr[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			if (GrowthAttr.Length < 15)
			{
				GrowthAttr = new int[15];
			}
			for (int i = 0; i < 15; i++)
			{
				ret = srcBuf.readInt32(ref GrowthAttr[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			return ret;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// Cost items print one level deeper; a negative indent is passed through unchanged.
			int subIndent = (0 > indent) ? indent : indent + 1;
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szName]", szName);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szDesc]", szDesc);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bMinLevel]", "{0:d}", bMinLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bMaxLevel]", "{0:d}", bMaxLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bLeastTankLevel]", "{0:d}", bLeastTankLevel);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLevelUpItemID]", "{0:d}", iLevelUpItemID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wLevelUpItemCostBase]", "{0:d}", wLevelUpItemCostBase);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wLevelUpItemCostFactor]", "{0:d}", wLevelUpItemCostFactor);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLevelUpGoldCostBase]", "{0:d}", iLevelUpGoldCostBase);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLevelUpGoldCostFactor]", "{0:d}", iLevelUpGoldCostFactor);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAdvanceGoldCost]", "{0:d}", iAdvanceGoldCost);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			for (int i = 0; i < 5; i++)
			{
				// Each cost item is preceded by an entry carrying its index.
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astAdvanceItemCost]", i, true);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = astAdvanceItemCost[i].visualize(ref destBuf, subIndent, separator);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			// Each table prints its name with a count of 15, then every value after a single
			// space, and the separator is appended after the last value.
			ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[BaseAttr]", (long)15);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			for (int i = 0; i < 15; i++)
			{
				ret = destBuf.sprintf(" {0:d}", BaseAttr[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			ret = destBuf.sprintf("{0}", separator);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[GrowthAttr]", (long)15);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			for (int i = 0; i < 15; i++)
			{
				ret = destBuf.sprintf(" {0:d}", GrowthAttr[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			ret = destBuf.sprintf("{0}", separator);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			return ret;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			// Only the array length and size are checked here; the overload below does not read
			// the buffer.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading, leaving sizeInfo unchanged.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
