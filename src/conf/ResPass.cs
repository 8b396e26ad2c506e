/*
 * Holds one pass record's settings in public fields and moves them between those fields and a byte
 * buffer, always in the same field order. pack writes the script name as a 4-byte size, then the
 * text, then a zero byte, and unpack reads that form back and checks the size. load reads the name
 * as a fixed 64-byte block after calling disableEndian on the reader. On each path the three
 * ResPassCond entries are handed the same buffer and cutVer, so their bytes sit inline between
 * iTiliCost and iChapterID. visualize prints a labeled text dump in that same order.
 */
namespace conf
{
	using System;

	using tsf4g_tdr_csharp;

	
	/// <summary>
	/// Errors are reported only through returned TdrError codes. Each method stops at the first
	/// non-success code and returns it, and any field already read or written before that point
	/// stays changed.
	/// </summary>
	public class ResPass : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Allocates the 64-byte name array and all three condition objects up front. pack, unpack
		/// and load index astPassCond[0..2] with no null check, and load replaces the name array
		/// only if it is shorter than 64 bytes.
		/// </summary>
		public ResPass()
		{	
			szScriptName = new byte[64];
		
			astPassCond = new ResPassCond[3];		
			for (int i = 0; i < 3; i++)
			{
				astPassCond[i] = new ResPassCond();
			}
		}
		
		/// <summary>
		/// Sets every numeric field to zero and calls construct on each condition in index order.
		/// The first failing code is returned at once, and then the remaining conditions and the
		/// fields after the loop keep their old values. szScriptName is not touched, so a name from
		/// an earlier read survives a reset.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
			iID = 0;
			iTotalTankCount = 0;
			iLeastTankInScene = 0;
			iCreateTankOrderID = 0;
			iPlayMode = 0;
			iTiliCost = 0;
			for (int i = 0; i < 3; i++)
			{
				terrno = astPassCond[i].construct();
				if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return terrno;
				}
			}
			iChapterID = 0;
			chDailyEnterLimit = 0;
			chCanOneClickClear = 0;
			wTimeLimit = 0;
			iBaseScore = 0;
			iBehaveScoreC = 0;
			iPassMapCfgID = 0;
			iNextPassID = 0;
			iLootID = 0;
			iCommanderXP = 0;
			iTankXP = 0;
			iRiderXP = 0;
			iSweepLootID = 0;
			return terrno;
		}
		
		/// <summary>
		/// Rejects a null or empty array, or a size larger than the array, then packs into a
		/// TdrWriteBuf limited to size bytes. buffer is reassigned to the writer's begin array and
		/// usedSize is set only on success. Example: a 3-byte name packs to 91 bytes, made of 20
		/// for the first five ints, 4 for the size, 4 for the text and its zero, 4 for iTiliCost,
		/// 15 for three 5-byte conditions and 44 for the rest.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType terrno = pack(ref destBuf, cutVer);
			
			if (TdrError.ErrorType.TDR_NO_ERROR == terrno)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return terrno;
		}
		
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
			
			// A cutVer of 0, or one above CURRVERSION, is replaced by CURRVERSION, so 0 and 7 both
			// become 1. The adjusted value is what each condition receives.
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			
			// Versions under BASEVERSION are refused before any byte is written.
			if (BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			terrno = destBuf.writeInt32(iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt32(iTotalTankCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt32(iLeastTankInScene);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt32(iCreateTankOrderID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt32(iPlayMode);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			// The name's size is not known until its bytes are written. Its position is saved and
			// 4 bytes are reserved here so the size can be filled in afterwards.
			Int32 szScriptNamePos = destBuf.getUsedSize();
			terrno = destBuf.reserve(sizeof(UInt32));
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			// Start of the string bytes; the difference between this and the final used size
			// becomes the stored size.
			Int32 szScriptNameUsedSize = destBuf.getUsedSize();
			
			// The text may hold at most 63 bytes, so the stored size (text plus terminator) fits
			// the 64-byte array on the reading side. A length of 64 or more fails after the 4
			// reserved bytes but before any text.
			Int32 szScriptNameLen = TdrTypeUtil.cstrlen(szScriptName);
			if (szScriptNameLen >= 64)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			terrno = destBuf.writeCString(szScriptName, szScriptNameLen);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			// writeCString is given the length without the terminator, so the zero byte is added
			// here and counted in the stored size.
			terrno = destBuf.writeUInt8((byte)0);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			// Backfills the reserved slot at the saved position; for the text abc the value is 3 +
			// 1 = 4.
			szScriptNameUsedSize = destBuf.getUsedSize() - szScriptNameUsedSize;
			terrno = destBuf.writeUInt32((UInt32)szScriptNameUsedSize, szScriptNamePos);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt32(iTiliCost);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			// Each condition appends its own 5 bytes, a type byte and a 4-byte value, so the three
			// entries take 15 bytes.
			for (int i = 0; i < 3; i++)
			{	
				terrno = astPassCond[i].pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			
			terrno = destBuf.writeInt32(iChapterID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt8(chDailyEnterLimit);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt8(chCanOneClickClear);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeUInt16(wTimeLimit);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt32(iBaseScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt32(iBehaveScoreC);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt32(iPassMapCfgID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt32(iNextPassID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt32(iLootID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt32(iCommanderXP);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt32(iTankXP);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt32(iRiderXP);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = destBuf.writeInt32(iSweepLootID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			return terrno;
		}
		
		/// <summary>
		/// Unlike pack, usedSize is set from the reader even when unpack fails.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType terrno = unpack(ref srcBuf, cutVer);
			
			usedSize = srcBuf.getUsedSize();
			
			return terrno;
		}
		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
			
			// Version handling is the same as in pack.
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			terrno = srcBuf.readInt32(ref iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iTotalTankCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iLeastTankInScene);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iCreateTankOrderID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iPlayMode);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			// Reads the 4-byte size that pack wrote and compares it with the bytes left in the
			// reader before the array is used.
			UInt32 szScriptNameSize = 0;
			
			terrno = srcBuf.readUInt32(ref szScriptNameSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if ((Int32)szScriptNameSize > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			// A size larger than the current array replaces it with one of exactly that size,
			// allowed up to LENGTH_szScriptName (64); anything above 64 fails. A smaller size
			// reuses the existing array.
			if ((Int32)szScriptNameSize > szScriptName.GetLength(0))
			{
				if (szScriptNameSize <= LENGTH_szScriptName)
				{
					szScriptName = new byte[szScriptNameSize];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}
			// A size of 0 leaves no room for the terminator and is refused.
			if (szScriptNameSize < 1)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			terrno = srcBuf.readCString(ref szScriptName, (Int32)szScriptNameSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			// The string must end exactly at its stored size: the last byte must be zero and
			// cstrlen plus one must equal the size. Example: size 4 holding abc and a zero passes,
			// since 3 + 1 = 4; size 4 holding ab and two zeros fails, since cstrlen gives 2 and 2
			// + 1 = 3.
			if (szScriptName[(Int32)szScriptNameSize-1] != 0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			Int32 szScriptNameBuff = (TdrTypeUtil.cstrlen(szScriptName)+1);
			if (szScriptNameSize != szScriptNameBuff)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			terrno = srcBuf.readInt32(ref iTiliCost);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			// Conditions are read in the order pack wrote them. If entry i fails, the entries
			// before it are already overwritten.
			for (int i = 0; i < 3; i++)
			{
				terrno = astPassCond[i].unpack(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			
			terrno = srcBuf.readInt32(ref iChapterID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt8(ref chDailyEnterLimit);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt8(ref chCanOneClickClear);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readUInt16(ref wTimeLimit);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iBaseScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iBehaveScoreC);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iPassMapCfgID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iNextPassID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iLootID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iCommanderXP);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iTankXP);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iRiderXP);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iSweepLootID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			return terrno;
		}
		
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType terrno = load(ref srcBuf, cutVer);
			
			usedSize = srcBuf.getUsedSize();
			
			return terrno;
		}
		
		/// <summary>
		/// Reads the fixed-size form, which has no size prefix and stores the name as a 64-byte
		/// block; conditions are read through their own load. One record takes 20 + 64 + 4 + 15 +
		/// 44 = 147 bytes.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			// disableEndian is called on the caller's reader before any read and is not undone. It
			// therefore also covers the nested condition loads and whatever the caller reads next
			// from the same reader.
			srcBuf.disableEndian();
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
			
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			terrno = srcBuf.readInt32(ref iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iTotalTankCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iLeastTankInScene);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iCreateTankOrderID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iPlayMode);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			// Always consumes 64 bytes for the name, whatever the text length. An array shortened
			// by an earlier unpack is replaced by a new 64-byte one so the block fits.
			Int32 szScriptNameSize = 64;
			if (szScriptName.GetLength(0) < szScriptNameSize)
			{
				szScriptName = new byte[LENGTH_szScriptName];
			}
			terrno = srcBuf.readCString(ref szScriptName, szScriptNameSize);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iTiliCost);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			for (int i = 0; i < 3; i++)
			{	
				terrno = astPassCond[i].load(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			
			terrno = srcBuf.readInt32(ref iChapterID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt8(ref chDailyEnterLimit);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt8(ref chCanOneClickClear);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readUInt16(ref wTimeLimit);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iBaseScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iBehaveScoreC);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iPassMapCfgID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iNextPassID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iLootID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iCommanderXP);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iTankXP);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iRiderXP);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			terrno = srcBuf.readInt32(ref iSweepLootID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
	
			return terrno;
		}
		
		
		/// <summary>
		/// Builds the text in a new TdrVisualBuf and returns its contents through buffer even when
		/// a print fails partway, so the string can be a partial dump.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType terrno = visualize(ref destBuf, indent, separator);
			
			buffer = destBuf.getVisualBuf();
			
			return terrno;
		}
		
		/// <summary>
		/// Prints fields in wire order. The two SByte fields appear as 0x plus two hex digits, the
		/// other numbers in decimal, and the name through printString.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
		
			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotalTankCount]", "{0:d}", iTotalTankCount);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLeastTankInScene]", "{0:d}", iLeastTankInScene);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCreateTankOrderID]", "{0:d}", iCreateTankOrderID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPlayMode]", "{0:d}", iPlayMode);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printString(ref destBuf, indent, separator, "[szScriptName]", szScriptName);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTiliCost]", "{0:d}", iTiliCost);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			for (int i = 0; i < 3; i++)
			{
				// Null slots are skipped without a header. Each present entry gets an
				// [astPassCond] line with its index, then its own fields one level deeper; a
				// negative indent is passed through unchanged instead of being increased.
				if (null == astPassCond[i])
				{
					continue;
				}

				terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPassCond]", i, true);
				if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}

				if (indent < 0)
				{
					terrno = astPassCond[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					terrno = astPassCond[i].visualize(ref destBuf, indent + 1, separator);
				}

				if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			
			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iChapterID]", "{0:d}", iChapterID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chDailyEnterLimit]", "0x{0:x2}", chDailyEnterLimit);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chCanOneClickClear]", "0x{0:x2}", chCanOneClickClear);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wTimeLimit]", "{0:d}", wTimeLimit);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBaseScore]", "{0:d}", iBaseScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBehaveScoreC]", "{0:d}", iBehaveScoreC);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPassMapCfgID]", "{0:d}", iPassMapCfgID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNextPassID]", "{0:d}", iNextPassID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLootID]", "{0:d}", iLootID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCommanderXP]", "{0:d}", iCommanderXP);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTankXP]", "{0:d}", iTankXP);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRiderXP]", "{0:d}", iRiderXP);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSweepLootID]", "{0:d}", iSweepLootID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			return terrno;
		}
		
		/// <summary>
		/// An empty array or a size larger than the array gives the buffer error. Otherwise the
		/// overload below is called, and it returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading,
		/// so sizeInfo is never set by this type.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		
		/// <summary>
		/// Both version constants are 1, so after the adjustment in pack, unpack and load every
		/// accepted cutVer is 1.
		/// </summary>
		public static readonly UInt32 BASEVERSION = 1;
    	public static readonly UInt32 CURRVERSION = 1;
		public Int32 iID;
		public Int32 iTotalTankCount;
		public Int32 iLeastTankInScene;
		public Int32 iCreateTankOrderID;
		public Int32 iPlayMode;
		/// <summary>
		/// Capacity of szScriptName including its terminator. unpack will not grow the array past
		/// this, and pack keeps the text below it.
		/// </summary>
		public static readonly UInt32 LENGTH_szScriptName = 64;
		public byte[] szScriptName;
		public Int32 iTiliCost;
		public ResPassCond[] astPassCond;
		public Int32 iChapterID;
		public SByte chDailyEnterLimit;
		public SByte chCanOneClickClear;
		public UInt16 wTimeLimit;
		public Int32 iBaseScore;
		public Int32 iBehaveScoreC;
		public Int32 iPassMapCfgID;
		public Int32 iNextPassID;
		public Int32 iLootID;
		public Int32 iCommanderXP;
		public Int32 iTankXP;
		public Int32 iRiderXP;
		public Int32 iSweepLootID;
	}
}
