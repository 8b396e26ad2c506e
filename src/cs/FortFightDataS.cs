/*
 * Holds a fort's state record and moves it between its fields and a TDR byte buffer. pack and
 * unpack share one order: the stage id as a 32-bit value, four single bytes, the nested
 * FortEnemyData, the selected-tank count, and only that many 32-bit ids. The enemy part is handled
 * by FortEnemyData with the same clamped cutVer. load follows the same order but lets
 * FortEnemyData read its fixed layout and always reads five ids. visualize prints every field,
 * with the enemy one level deeper and the ids on one line.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
	/// <summary>
	/// The data of a fort: stage, status, progress, resets and the opponent, and the tanks chosen.
	/// </summary>
	public class FortFightDataS : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public int iPassID;
		public byte bFortStatus;
		public byte bProgress;
		public byte bResetNum;
		public byte bTotalCanResetNum;
		public FortEnemyData stEnemyData;
		/// <summary>
		/// Number of leading SelectTanIDList entries that pack, unpack and visualize use; any value
		/// above 5 returns an error.
		/// </summary>
		public byte bSelectTankNum;
		public int[] SelectTanIDList;

		public static readonly uint BASEVERSION = 1;
		/// <summary>The protocol version (metalib "cs" 79); cutVer is passed on unchanged to the members, which clamp it to their own.</summary>
		public static readonly uint CURRVERSION = 79;

		/// <summary>
		/// Creates the nested enemy record, with its own preallocated tank slots, and five id
		/// slots, so the read methods can write into them directly.
		/// </summary>
		public FortFightDataS()
		{
			stEnemyData = new FortEnemyData();
			SelectTanIDList = new int[5];
		}

		/// <summary>
		/// Zeroes the scalar fields and resets the enemy record, returning its error if there is
		/// one. The tank ids are left as they are.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			iPassID = 0;
			bFortStatus = 0;
			bProgress = 0;
			bResetNum = 0;
			bTotalCanResetNum = 0;
			ret = stEnemyData.construct();
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			bSelectTankNum = 0;
			return ret;
		}

		/// <summary>
		/// Packs into a write buffer over the caller's array. The buffer start and usedSize are set
		/// only when packing succeeds.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return ret;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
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
			// A fixed prefix of eight bytes: 4 for iPassID and one each for status, progress,
			// resets and the reset limit. The enemy record's own variable-length encoding follows,
			// so offsets after it depend on its strings and tank count.
			ret = destBuf.writeInt32(iPassID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeUInt8(bFortStatus);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeUInt8(bProgress);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeUInt8(bResetNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeUInt8(bTotalCanResetNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = stEnemyData.pack(ref destBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// The count goes before the ids. With a count of 3, the ids add 3 × 4 = 12 bytes, and
			// slots 3 and 4 are not written.
			ret = destBuf.writeUInt8(bSelectTankNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			if (0 > bSelectTankNum) { return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (5 < bSelectTankNum) { return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			// If the list was replaced by an array shorter than the count, this returns an error
			// rather than indexing past its end.
			if (SelectTanIDList.Length < bSelectTankNum) { return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT; }
			for (int i = 0; i < bSelectTankNum; i++)
			{
				ret = destBuf.writeInt32(SelectTanIDList[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			return ret;
		}

		/// <summary>
		/// usedSize reflects the bytes consumed, even when unpack fails.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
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
			ret = srcBuf.readInt32(ref iPassID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt8(ref bFortStatus);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt8(ref bProgress);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt8(ref bResetNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt8(ref bTotalCanResetNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// Reads through FortEnemyData.unpack with the clamped cutVer, so its string size
			// checks and its limit of 5 tanks apply here too.
			ret = stEnemyData.unpack(ref srcBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt8(ref bSelectTankNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			if (0 > bSelectTankNum) { return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (5 < bSelectTankNum) { return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			// A new array is allocated only when the current one is shorter than the count. Ids
			// past the count keep their earlier values.
			if (SelectTanIDList.Length < bSelectTankNum)
			{
				SelectTanIDList = new int[bSelectTankNum];
			}
			for (int i = 0; i < bSelectTankNum; i++)
			{
				ret = srcBuf.readInt32(ref SelectTanIDList[i]);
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

		/// <summary>
		/// Follows unpack's field order but reads the enemy through FortEnemyData.load. It then
		/// reads five ids, whatever bSelectTankNum holds, after calling disableEndian on the shared
		/// buffer.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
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
			ret = srcBuf.readInt32(ref iPassID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt8(ref bFortStatus);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt8(ref bProgress);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt8(ref bResetNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt8(ref bTotalCanResetNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = stEnemyData.load(ref srcBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readUInt8(ref bSelectTankNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// Restores five slots if the list was replaced by a shorter array, because the loop
			// below indexes all five.
			if (SelectTanIDList.Length < 5)
			{
				SelectTanIDList = new int[5];
			}
			for (int i = 0; i < 5; i++)
			{
				ret = srcBuf.readInt32(ref SelectTanIDList[i]);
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
			// Nested output uses indent + 1 unless indent is negative, in which case it stays as
			// given.
			int subIndent = (0 > indent) ? indent : indent + 1;
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPassID]", "{0:d}", iPassID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bFortStatus]", "{0:d}", bFortStatus);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bProgress]", "{0:d}", bProgress);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bResetNum]", "{0:d}", bResetNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bTotalCanResetNum]", "{0:d}", bTotalCanResetNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// Prints a header line for stEnemyData. Its fields follow at the deeper indent.
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stEnemyData]", true);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = stEnemyData.visualize(ref destBuf, subIndent, separator);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bSelectTankNum]", "{0:d}", bSelectTankNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			if (0 > bSelectTankNum) { return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (5 < bSelectTankNum) { return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			// The ids print as one array line. printArray is given the label and the count, each
			// id follows after a space, and the separator ends the line. For ids 7 and 9 the tail
			// is " 7 9" followed by the separator.
			ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[SelectTanIDList]", (long)bSelectTankNum);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			for (int i = 0; i < bSelectTankNum; i++)
			{
				ret = destBuf.sprintf(" {0:d}", SelectTanIDList[i]);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			ret = destBuf.sprintf("{0}", separator);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			return ret;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
