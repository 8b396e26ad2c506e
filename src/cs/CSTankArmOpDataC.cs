/*
 * Acts as a tagged union for arm requests but stores no tag of its own; every method takes the
 * selector from the caller, which CSTankArmOpC supplies from chOp. Each method resolves the
 * selector through select and then forwards to that member's construct, pack, unpack, load or
 * visualize. Selectors other than 5 and 6 resolve to no member, so every method returns
 * TDR_NO_ERROR without touching the buffer. Both members can exist at once, and picking one never
 * clears the other.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
	/// <summary>
	/// The arm request, selected by the operation (CS_TANKARM_OP_TYPE: 5 level-up, 6 rank-up).
	/// </summary>
	public class CSTankArmOpDataC
	{
		public TankArmLevelUpC stLevelUp;  /* 5 */
		public TankArmAdvanceC stAdvance;  /* 6 */

		public static readonly uint BASEVERSION = 1;
		/// <summary>The protocol version (metalib "cs" 79); cutVer is passed on unchanged to the members, which clamp it to their own.</summary>
		public static readonly uint CURRVERSION = 79;

		/// <summary>The member for the selector, created on first use; null for an unknown selector.</summary>
		public tsf4g_csharp_interface select(long selector)
		{
			// A member that already exists is returned as it stands, so values set by an earlier
			// unpack or by the caller are still there for the next pack. For example, unpack with
			// 5 followed by pack with 5 writes back the level-up data just read.
			switch (selector)
			{
				case 5:
					if (stLevelUp == null) stLevelUp = new TankArmLevelUpC();
					return stLevelUp;
				case 6:
					if (stAdvance == null) stAdvance = new TankArmAdvanceC();
					return stAdvance;
				default:
					return null;
			}
		}

		public TdrError.ErrorType construct(long selector)
		{
			tsf4g_csharp_interface obj = this.select(selector);
			// Because the member is reached through select, construct on 5 or 6 leaves that member
			// allocated and reset.
			if (obj != null) return obj.construct();
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Only the buffer is checked here; an unknown selector passes through to a pack that
			// writes nothing.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType ret = this.pack(selector, ref destBuf, cutVer);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// The outputs change only on success.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return ret;
		}

		public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)
		{
			// The union clamps cutVer itself too, then passes the result to the chosen member.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			tsf4g_csharp_interface obj = this.select(selector);
			// An unknown selector writes or reads nothing.
			if (obj != null) return obj.pack(ref destBuf, cutVer);
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.unpack(selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
		{
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			tsf4g_csharp_interface obj = this.select(selector);
			// An unknown selector writes or reads nothing.
			if (obj != null) return obj.unpack(ref srcBuf, cutVer);
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.load(selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Called even when the selector is unknown and nothing is read.
			srcBuf.disableEndian();
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			tsf4g_csharp_interface obj = this.select(selector);
			// An unknown selector writes or reads nothing.
			if (obj != null) return obj.load(ref srcBuf, cutVer);
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = this.visualize(selector, ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}

		public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
		{
			// There is no version check here, and an unknown selector prints nothing at all.
			tsf4g_csharp_interface obj = this.select(selector);
			if (obj != null) return obj.visualize(ref destBuf, indent, separator);
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
	}
}
