/*
 * Keeps a refresh point record: an int32 id, three signed bytes and exactly five ResRefreshTarget
 * entries, and converts it to and from a TDR byte buffer. The byte-array pack, unpack and load
 * methods validate the array, wrap it, and forward to the overloads that take a TdrWriteBuf or
 * TdrReadBuf. Those overloads handle the fields in one fixed order (iID, chPosX, chPosZ,
 * chActiveDistance, then targets 0 to 4), and the read side must match the write side for data to
 * round-trip. Each target is handled by its own method of the same name. Every step returns the
 * first error code it meets.
 */
using System;
using tsf4g_tdr_csharp;

namespace conf
{
	/// <summary>
	/// A refresh point: position, activation distance and what it may refresh.
	/// </summary>
	public class ResRefreshPoint : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public int iID;
		/// <summary>
		/// sbyte limits each of the three fields to the range -128 to 127; a wider value cannot be
		/// stored without changing the write and read calls.
		/// </summary>
		public sbyte chPosX;
		public sbyte chPosZ;
		public sbyte chActiveDistance;
		/// <summary>
		/// The constructor fills all five slots, so pack's length check passes and element calls
		/// find no null slot unless a caller assigns another array.
		/// </summary>
		public ResRefreshTarget[] astRefreshTargets;

		public static readonly uint BASEVERSION = 1;
		/// <summary>
		/// With both versions at 1, the clamp below turns a cutVer of 0, 1 or anything larger into
		/// 1, so the TDR_ERR_CUTVER_TOO_SMALL return is reached only if BASEVERSION is raised above
		/// CURRVERSION.
		/// </summary>
		public static readonly uint CURRVERSION = 1;

		public ResRefreshPoint()
		{
			astRefreshTargets = new ResRefreshTarget[5];
			for (int i = 0; i < 5; i++)
			{
				astRefreshTargets[i] = new ResRefreshTarget();
			}
		}

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// Zeroes the scalars and resets each target in place; the array is kept, and a failing
			// target stops the loop at once.
			iID = 0;
			chPosX = 0;
			chPosZ = 0;
			chActiveDistance = 0;
			for (int i = 0; i < 5; i++)
			{
				ret = astRefreshTargets[i].construct();
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			}
			return ret;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Rejects a null or empty array and a size larger than the array before any buffer
			// object is built.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// buffer and usedSize are replaced only on success; a failed pack leaves both as
				// the caller passed them.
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
			// Writes the fields in the order unpack and load read them back; swapping any two
			// lines here without the same change there shifts every later field.
			ret = destBuf.writeInt32(iID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeInt8(chPosX);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeInt8(chPosZ);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = destBuf.writeInt8(chActiveDistance);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// This check runs after the four scalars have been written, so a short array fails
			// with a partly filled buffer; entries past index 4 are ignored.
			if (astRefreshTargets.Length < 5) { return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT; }
			for (int i = 0; i < 5; i++)
			{
				ret = astRefreshTargets[i].pack(ref destBuf, cutVer);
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
			// usedSize is set even on failure, reporting how far reading got.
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
			// Reads the signed bytes in the same order pack wrote them: X, then Z, then the
			// distance.
			ret = srcBuf.readInt8(ref chPosX);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt8(ref chPosZ);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt8(ref chActiveDistance);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// Where pack fails on an array shorter than five, this replaces it with five fresh
			// targets; a longer array is kept and only its first five targets are filled.
			if (astRefreshTargets.Length < 5)
			{
				astRefreshTargets = new ResRefreshTarget[5];
				for (int k = 0; k < 5; k++)
				{
					astRefreshTargets[k] = new ResRefreshTarget();
				}
			}
			for (int i = 0; i < 5; i++)
			{
				ret = astRefreshTargets[i].unpack(ref srcBuf, cutVer);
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
			// Apart from this disableEndian call and calling load on each target, this follows the
			// same steps as unpack.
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
			ret = srcBuf.readInt8(ref chPosX);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt8(ref chPosZ);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = srcBuf.readInt8(ref chActiveDistance);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			if (astRefreshTargets.Length < 5)
			{
				astRefreshTargets = new ResRefreshTarget[5];
				for (int k = 0; k < 5; k++)
				{
					astRefreshTargets[k] = new ResRefreshTarget();
				}
			}
			for (int i = 0; i < 5; i++)
			{
				ret = astRefreshTargets[i].load(ref srcBuf, cutVer);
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
			// A negative indent is passed to the targets unchanged; otherwise targets are printed
			// one level deeper, for example indent 0 gives 1.
			int subIndent = (0 > indent) ? indent : indent + 1;
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPosX]", "{0:d}", chPosX);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPosZ]", "{0:d}", chPosZ);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chActiveDistance]", "{0:d}", chActiveDistance);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			for (int i = 0; i < 5; i++)
			{
				// Prints the array name with index i; the target's own fields follow at subIndent.
				ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astRefreshTargets]", i, true);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
				ret = astRefreshTargets[i].visualize(ref destBuf, subIndent, separator);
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
			// The byte-array overload ends here too, so both overloads return this error and
			// sizeInfo is never written.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
