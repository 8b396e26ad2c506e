/*
 * Serializes a raider operation message. CSRaiderOpS writes or reads an unsigned 16-bit wEno, then
 * the signed byte chOp, then one payload chosen by chOp from the union CSRaiderOpDataS. The
 * union's select maps a selector to one lazily created member. Its construct, pack, unpack, load
 * and visualize all route through select, and when no member matches they do nothing and report
 * success. Each byte-array overload wraps the array in a TdrReadBuf or TdrWriteBuf and calls the
 * buffer overload, so chOp must be set or read before the union is touched.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
	/// <summary>
	/// Union of raider operation payloads. Which member is on the wire is not stored here; the
	/// caller passes it in as a selector, and CSRaiderOpS uses its chOp for that.
	/// </summary>
	public class CSRaiderOpDataS
	{
		public CSRaiderComposeS stCompose;
		public CSRaiderActiveS stActive;
		public CSRaiderLevelUpS stLevelUp;
		/// <summary>
		/// stStarUp and stRankUp share the type CSRaiderUpS but are separate fields, reached by
		/// selectors 4 and 5, so each holds its own instance.
		/// </summary>
		public CSRaiderUpS stStarUp;
		public CSRaiderUpS stRankUp;
		public CSRaiderSkillActiveS stSkillActive;
		public CSRaiderSkillLevelUpS stSkillLevelUp;
		public CSRaiderMoveS stMove;
		public CSRaiderOpDataS()
		{
		}

		/// <summary>
		/// Version bounds used by pack, unpack and load. A cutVer of 0 or above CURRVERSION is
		/// replaced by CURRVERSION before use, so 75 becomes 60 while 30 is kept.
		/// </summary>
		public static readonly UInt32 BASEVERSION = (UInt32)1;
		public static readonly UInt32 CURRVERSION = (UInt32)60;



		/// <summary>
		/// Returns the member for a selector, creating it on first use so later calls return the
		/// same instance with its data kept. Selectors 1 to 9 are shifted to cases 0 to 8: 1 gives
		/// stCompose, 7 gives stSkillLevelUp and 9 gives stMove. Selector 8 has no case, so it
		/// returns null, as does any value outside the range.
		/// </summary>
		public tsf4g_csharp_interface select(Int64 selector)
		{
            Int64 tmp_0 = selector;
            // The range test comes before the cast to int, so a large Int64 selector cannot wrap
            // around into a valid case.
            if (tmp_0 >= 1 && tmp_0 <= 9)
            {
                switch((int)(tmp_0 - 1))
				{
				case 0:
					if (null == this.stCompose)
					{
						this.stCompose = new CSRaiderComposeS();
					}
					return this.stCompose;
				case 1:
					if (null == this.stActive)
					{
						this.stActive = new CSRaiderActiveS();
					}
					return this.stActive;
				case 2:
					if (null == this.stLevelUp)
					{
						this.stLevelUp = new CSRaiderLevelUpS();
					}
					return this.stLevelUp;
				case 3:
					if (null == this.stStarUp)
					{
						this.stStarUp = new CSRaiderUpS();
					}
					return this.stStarUp;
				case 4:
					if (null == this.stRankUp)
					{
						this.stRankUp = new CSRaiderUpS();
					}
					return this.stRankUp;
				case 5:
					if (null == this.stSkillActive)
					{
						this.stSkillActive = new CSRaiderSkillActiveS();
					}
					return this.stSkillActive;
				case 6:
					if (null == this.stSkillLevelUp)
					{
						this.stSkillLevelUp = new CSRaiderSkillLevelUpS();
					}
					return this.stSkillLevelUp;
				case 8:
					if (null == this.stMove)
					{
						this.stMove = new CSRaiderMoveS();
					}
					return this.stMove;
				}
			}
            return null;
		}


		/// <summary>
		/// Resets only the selected member by delegating to its construct. An unmatched selector
		/// changes nothing and returns success.
		/// </summary>
		public TdrError.ErrorType construct(Int64 selector)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface x = this.select(selector);
			if (null != x)
			{
				return x.construct();
			}

			return iRet;
		}

		/// <summary>
		/// On success the caller's array reference is replaced with the write buffer's start and
		/// usedSize receives the byte count. On failure both are left as they were.
		/// </summary>
		public TdrError.ErrorType pack(Int64 selector, ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);


			TdrError.ErrorType iRet = pack(selector, ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		/// <summary>
		/// An unmatched selector writes no bytes and still returns TDR_NO_ERROR, so the payload is
		/// simply absent from the stream.
		/// </summary>
		public TdrError.ErrorType pack(Int64 selector, ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface x = this.select(selector);
			if (null != x)
			{
				return x.pack(ref destBuf, cutVer);
			}

			return iRet;
		}

		/// <summary>
		/// usedSize is set even when unpacking fails, so it reports how far the read buffer got
		/// before stopping.
		/// </summary>
		public TdrError.ErrorType unpack(Int64 selector, ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = this.unpack(selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType unpack(Int64 selector, ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface x = this.select(selector);
			if (null != x)
			{
				return x.unpack(ref srcBuf, cutVer);
			}

			return iRet;
		}

		public TdrError.ErrorType load(Int64 selector, ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = this.load(selector, ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		/// <summary>
		/// Same as unpack except that disableEndian is first called on the buffer passed by ref.
		/// The change therefore carries over to the nested member's reads and back to the caller.
		/// </summary>
		public TdrError.ErrorType load(Int64 selector, ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			srcBuf.disableEndian();

			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface x = this.select(selector);
			if (null != x)
			{
				return x.load(ref srcBuf, cutVer);
			}

			return iRet;
		}

		public TdrError.ErrorType visualize(Int64 selector, ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();

			TdrError.ErrorType iRet = this.visualize(selector, ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();

			return iRet;
		}

		/// <summary>
		/// Prints only the selected member, at the given indent. An unmatched selector prints
		/// nothing and returns success.
		/// </summary>
		public TdrError.ErrorType visualize(Int64 selector, ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface x = this.select(selector);
			if (null != x)
			{
				return x.visualize(ref destBuf, indent, separator);
			}

			return iRet;
		}

	}

	/// <summary>
	/// Raider operation message. Its wire order is wEno, then chOp, then the payload that chOp
	/// selects.
	/// </summary>
	public class CSRaiderOpS: tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public UInt16 wEno;
		public SByte chOp;
        public CSRaiderOpDataS stRaiderOpData;
		/// <summary>
		/// The union is created here so pack and unpack never see it as null. Its members are still
		/// created lazily by select.
		/// </summary>
		public CSRaiderOpS()
		{
			this.stRaiderOpData = new CSRaiderOpDataS();
		}
		public static readonly UInt32 BASEVERSION = (UInt32)1;
		public static readonly UInt32 CURRVERSION = (UInt32)60;
		/// <summary>
		/// Reports success without resetting any field, so values from earlier use remain.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = destBuf.writeUInt16(this.wEno);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeInt8(this.chOp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// chOp is signed, so a negative value widens to a negative selector. select rejects
			// it, and no payload bytes are written.
			Int64 selector = (Int64)this.chOp;
			iRet = this.stRaiderOpData.pack(selector, ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// wEno and chOp must be read before the union because chOp picks which payload
			// follows. Reading them in another order would misparse the stream.
			iRet = srcBuf.readUInt16(ref this.wEno);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt8(ref this.chOp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			Int64 selector = (Int64)this.chOp;
			iRet = this.stRaiderOpData.unpack(selector, ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		/// <summary>
		/// disableEndian is called before the version checks, so it takes effect even when an error
		/// is returned.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readUInt16(ref this.wEno);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt8(ref this.chOp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			Int64 selector = (Int64)this.chOp;
			iRet = this.stRaiderOpData.load(selector, ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();

			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();

			return iRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wEno]", "{0:d}", this.wEno);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// chOp is printed as two-digit hex, while wEno above is printed as decimal.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOp]", "0x{0:x2}", this.chOp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Prints a header line for the nested union, after which its member is printed one
			// level deeper.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stRaiderOpData]", true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			Int64 selector = (Int64)this.chOp;
			if (0 > indent) // indent will not be minus
			{
				iRet = this.stRaiderOpData.visualize(selector, ref destBuf, indent, separator);
			}
			else
			{
				// A non-negative indent grows by one per nesting level; for example, indent 2
				// prints the payload at 3.
				iRet = this.stRaiderOpData.visualize(selector, ref destBuf, indent+1, separator);
			}

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Checks the array and wraps it, then defers to the buffer overload. That overload returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO unconditionally and leaves sizeInfo unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
