/*
 * Holds the lottery state: two 32-bit free-draw times, a signed byte of free draws used, exactly
 * three hot items for today and one for the week. The wire form is always 41 bytes in a fixed
 * order. The two times take bytes 0 to 7 and the used count byte 8. Today's items take 3 × 8 bytes
 * at 9 to 32, and the week's item bytes 33 to 40. Each hot item is packed, read or printed by
 * CSLotteryHotItem with the cutVer clamped here. The array length is a rule of its own: pack
 * refuses a shorter array, while unpack and load rebuild one.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
	/// <summary>
	/// The lottery state: last free draws, free draws used today, today's hot items and the week's.
	/// </summary>
	public class CSLotteryRes : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public int iBronzeLastFreeTime;
		public int iGoldLastFreeTime;
		public sbyte chUsedFreeTime;
		public CSLotteryHotItem[] astTodayHot;
		public CSLotteryHotItem stWeekHot;

		public static readonly uint BASEVERSION = 1;
		/// <summary>The protocol version (metalib "cs" 79); cutVer is passed on unchanged to the members, which clamp it to their own.</summary>
		public static readonly uint CURRVERSION = 79;

		public CSLotteryRes()
		{
			// Three slots are allocated up front, each with its own item object. The pack, read
			// and print loops index 0 to 2 without further checks.
			astTodayHot = new CSLotteryHotItem[3];
			for (int i = 0; i < 3; i++)
			{
				astTodayHot[i] = new CSLotteryHotItem();
			}
			stWeekHot = new CSLotteryHotItem();
		}

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			iBronzeLastFreeTime = 0;
			iGoldLastFreeTime = 0;
			chUsedFreeTime = 0;
			// Resets each of the three items in turn, then the week's item, stopping at the first
			// failure.
			for (int i = 0; i < 3; i++)
			{
				ret = astTodayHot[i].construct();
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			ret = stWeekHot.construct();
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			return ret;
		}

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
			// A cutVer of 0 or above 79 becomes 79, and every nested item receives that clamped
			// value.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = destBuf.writeInt32(iBronzeLastFreeTime);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeInt32(iGoldLastFreeTime);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// The used count is a signed byte, so only -128 to 127 fit; it takes byte 8 of the
			// output.
			ret = destBuf.writeInt8(chUsedFreeTime);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// An array shorter than three returns TDR_ERR_VAR_ARRAY_CONFLICT after the first 9
			// bytes have already been written. A longer array packs only its first three items.
			if (astTodayHot.Length < 3) { return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT; }
			for (int i = 0; i < 3; i++)
			{
				ret = astTodayHot[i].pack(ref destBuf, cutVer);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			ret = stWeekHot.pack(ref destBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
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
			// usedSize is set even on failure, so a truncated buffer still reports how far the
			// reader got.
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
			ret = srcBuf.readInt32(ref iBronzeLastFreeTime);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt32(ref iGoldLastFreeTime);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt8(ref chUsedFreeTime);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// A shorter array is replaced by three fresh items before reading, instead of failing
			// as pack does. A longer array keeps its extra items untouched.
			if (astTodayHot.Length < 3)
			{
				astTodayHot = new CSLotteryHotItem[3];
				for (int k = 0; k < 3; k++)
				{
					astTodayHot[k] = new CSLotteryHotItem();
				}
			}
			// Exactly three items are read, matching the three pack writes. A failure in item i
			// leaves items after i holding their old values.
			for (int i = 0; i < 3; i++)
			{
				ret = astTodayHot[i].unpack(ref srcBuf, cutVer);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			ret = stWeekHot.unpack(ref srcBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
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
			// Switches off endian handling on the read buffer before reading. After that, load
			// mirrors unpack, including rebuilding a short array.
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
			ret = srcBuf.readInt32(ref iBronzeLastFreeTime);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt32(ref iGoldLastFreeTime);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt8(ref chUsedFreeTime);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			if (astTodayHot.Length < 3)
			{
				astTodayHot = new CSLotteryHotItem[3];
				for (int k = 0; k < 3; k++)
				{
					astTodayHot[k] = new CSLotteryHotItem();
				}
			}
			for (int i = 0; i < 3; i++)
			{
				ret = astTodayHot[i].load(ref srcBuf, cutVer);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			ret = stWeekHot.load(ref srcBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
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
			// Nested items print one level deeper than indent. For example, 0 becomes 1, while a
			// negative indent stays as is.
			int subIndent = (0 > indent) ? indent : indent + 1;
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBronzeLastFreeTime]", "{0:d}", iBronzeLastFreeTime);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGoldLastFreeTime]", "{0:d}", iGoldLastFreeTime);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chUsedFreeTime]", "{0:d}", chUsedFreeTime);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// Each of the three items gets an [astTodayHot] label carrying its index, for example
			// 0, 1 and 2, followed by its fields at subIndent.
			for (int i = 0; i < 3; i++)
			{
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astTodayHot]", i, true);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = astTodayHot[i].visualize(ref destBuf, subIndent, separator);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stWeekHot]", true);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = stWeekHot.visualize(ref destBuf, subIndent, separator);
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
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf. The byte-array
		/// overload only checks the array first.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
