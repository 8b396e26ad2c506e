/*
 * Serializes one table row, keyed by iID and holding exactly five ResTankRoleAttrUp entries, in
 * the TDR binary format. The byte-array overloads of pack, unpack and load wrap the caller's array
 * in a TdrWriteBuf or TdrReadBuf and delegate to the buffer overloads. Those overloads write or
 * read iID first and then the five entries in index order, stopping at the first error. unpack and
 * load read the same field order; load also calls disableEndian on the source buffer and calls
 * load, not unpack, on each entry. visualize prints the same fields as text, with entries indented
 * one level deeper.
 */
using System;
using tsf4g_tdr_csharp;

namespace conf
{
	/// <summary>
	/// The cost of a tank star-up.
	/// </summary>
	public class ResTankRoleStarCostConf : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Row key; construct resets it to 0, and it is the first four bytes packed.
		/// </summary>
		public int iID;
		/// <summary>
		/// Expected to hold five entries: the constructor fills five, pack refuses a shorter array,
		/// and unpack or load replace a shorter array with five fresh entries before reading.
		/// </summary>
		public ResTankRoleAttrUp[] astStarUpCost;

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public ResTankRoleStarCostConf()
		{
			// Each slot gets an object up front, so construct, pack and visualize can call into
			// every entry without a null check.
			astStarUpCost = new ResTankRoleAttrUp[5];
			for (int i = 0; i < 5; i++)
			{
				astStarUpCost[i] = new ResTankRoleAttrUp();
			}
		}

		/// <summary>
		/// Resets iID and then each entry in order, returning the first entry's error without
		/// resetting the later ones.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			iID = 0;
			for (int i = 0; i < 5; i++)
			{
				ret = astStarUpCost[i].construct();
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			return ret;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Rejects a null or empty array, or a size larger than the array, before any buffer is
			// built.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
			// The caller's array reference and usedSize are changed only on success, so after a
			// failure usedSize keeps whatever value it had.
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
			// cutVer 0 or anything above CURRVERSION becomes CURRVERSION; with both versions at 1,
			// every accepted call here proceeds with cutVer 1, which is then passed to each entry.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = destBuf.writeInt32(iID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// Without this check, a shorter array assigned from outside would be indexed past its
			// end in the loop.
			if (astStarUpCost.Length < 5) { return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT; }
			for (int i = 0; i < 5; i++)
			{
				ret = astStarUpCost[i].pack(ref destBuf, cutVer);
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
			// usedSize is set even when unpacking failed, so it shows how many bytes were consumed
			// before the error.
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
			// Only a shorter array is replaced; a longer one keeps its extra slots, which are
			// neither read nor packed.
			if (astStarUpCost.Length < 5)
			{
				astStarUpCost = new ResTankRoleAttrUp[5];
				for (int k = 0; k < 5; k++)
				{
					astStarUpCost[k] = new ResTankRoleAttrUp();
				}
			}
			for (int i = 0; i < 5; i++)
			{
				ret = astStarUpCost[i].unpack(ref srcBuf, cutVer);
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
			// disableEndian is called on the caller's buffer and is not reset here, so it stays in
			// effect for later reads from that buffer.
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
			if (astStarUpCost.Length < 5)
			{
				astStarUpCost = new ResTankRoleAttrUp[5];
				for (int k = 0; k < 5; k++)
				{
					astStarUpCost[k] = new ResTankRoleAttrUp();
				}
			}
			for (int i = 0; i < 5; i++)
			{
				ret = astStarUpCost[i].load(ref srcBuf, cutVer);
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
			// A negative indent is passed unchanged to nested entries; otherwise they print one
			// level deeper, e.g. indent 2 gives entries at 3.
			int subIndent = (0 > indent) ? indent : indent + 1;
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			for (int i = 0; i < 5; i++)
			{
				// Prints the index label for entry i before that entry's own fields.
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astStarUpCost]", i, true);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = astStarUpCost[i].visualize(ref destBuf, subIndent, separator);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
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

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// No size-info field is defined for this type, so both overloads only report
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leave sizeInfo unchanged.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
