/*
 * Frames a whole server-to-client packet: a CSPkgHead followed by the CSSvrPkgBody member that the
 * head's nCmd chooses. pack writes the head, then the body, and then goes back to patch the
 * measured length into the head, both in the buffer and in stHead. unpack and load read the head
 * first so that nCmd is known before the body is decoded. visualize prints the head and then the
 * body, with the body chosen the same way. Size queries are answered by the head alone.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
	/// <summary>
	/// The whole server-to-client packet: the fixed CSPkgHead, then the body member that the head's nCmd selects. pack
	/// stores the measured packet length in the head's nTotalPkgLen; unpack reads the body that nCmd names.
	/// </summary>
	public class CSSvrPkg : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Both parts are created in the constructor and reused by every call. nCmd in stHead must
		/// be set before pack, because it alone decides which body member is written.
		/// </summary>
		public CSPkgHead stHead;
		public CSSvrPkgBody stBody;

		public static readonly uint BASEVERSION = 1;
		/// <summary>The protocol version of the body; sent in the head's dwVersion and used as cutVer.</summary>
		public static readonly uint CURRVERSION = CSSvrPkgBody.CURRVERSION;

		public CSSvrPkg()
		{
			stHead = new CSPkgHead();
			stBody = new CSSvrPkgBody();
		}

		public TdrError.ErrorType construct()
		{
			// The head goes first: the body is constructed for whatever nCmd the head holds after
			// its own construct.
			TdrError.ErrorType ret = stHead.construct();
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			return stBody.construct((long)stHead.nCmd);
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
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Recorded so the length covers only this packet, even when destBuf already holds
			// earlier data. For example, beginPos 12 and a used size of 52 after the body give
			// totalLen 40, which is written at offset 14.
			int beginPos = destBuf.getUsedSize();
			// The head is written with whatever nTotalPkgLen it held; that value is overwritten
			// below once the real length is known.
			TdrError.ErrorType ret = stHead.pack(ref destBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = stBody.pack((long)stHead.nCmd, ref destBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// nTotalPkgLen follows the 2-byte nHeadLen at the start of the head.
			int totalLen = destBuf.getUsedSize() - beginPos;
			// The (ushort) cast keeps only the low 16 bits, so a packet longer than 65535 bytes
			// gets a wrapped length. The (short) copy in stHead shows any length from 32768 up as
			// negative.
			ret = destBuf.writeUInt16((ushort)totalLen, beginPos + 2);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			// Keeps the object in step with the bytes written, so visualize after pack shows the
			// measured length.
			stHead.nTotalPkgLen = (short)totalLen;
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
			// Reported even on failure, giving the bytes consumed up to the error.
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The head must be read first, because its nCmd picks the body member that the
			// following bytes are read into.
			TdrError.ErrorType ret = stHead.unpack(ref srcBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			return stBody.unpack((long)stHead.nCmd, ref srcBuf, cutVer);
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
			// Same sequence as unpack, with disableEndian called on the buffer before the head is
			// read.
			srcBuf.disableEndian();
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			TdrError.ErrorType ret = stHead.load(ref srcBuf, cutVer);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			return stBody.load((long)stHead.nCmd, ref srcBuf, cutVer);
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
			int subIndent = (0 > indent) ? indent : indent + 1;
			// Each part gets a bracketed label at indent and its fields at subIndent. A negative
			// indent is passed unchanged to the nested parts instead of growing.
			TdrError.ErrorType ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stHead]", true);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = stHead.visualize(ref destBuf, subIndent, separator);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stBody]", true);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			return stBody.visualize((long)stHead.nCmd, ref destBuf, subIndent, separator);
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			// Both overloads defer to stHead, and the body plays no part in the answer.
			return stHead.getSizeInfo(buffer, size, ref sizeInfo);
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return stHead.getSizeInfo(srcBuf, ref sizeInfo);
		}
	}
}
