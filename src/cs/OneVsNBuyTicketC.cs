/*
 * Serializes a single unsigned byte, bBuyTicketCount, for the request to buy one-versus-many fight
 * tickets, through the TDR buffers. Each byte-array overload validates the array and size, wraps
 * the array, and calls the matching buffer overload. pack writes the byte, unpack and load read it
 * back, and visualize prints it. All methods return a TdrError code. The serializing ones clamp
 * cutVer to CURRVERSION and compare it with BASEVERSION before using the buffer.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
	/// <summary>
	/// Buy fight tickets.
	/// </summary>
	public class OneVsNBuyTicketC : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Sent as one unsigned byte, so the count is limited to 0 through 255. construct resets it
		/// to 0.
		/// </summary>
		public byte bBuyTicketCount;

		/// <summary>
		/// Lowest version accepted. A cutVer still below this after clamping makes pack, unpack and
		/// load fail with TDR_ERR_CUTVER_TOO_SMALL.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		/// <summary>The protocol version (metalib "cs" 79); cutVer is passed on unchanged to the members, which clamp it to their own.</summary>
		public static readonly uint CURRVERSION = 79;

		public OneVsNBuyTicketC()
		{
		}

		/// <summary>
		/// Resets bBuyTicketCount to 0 for reuse and always reports TDR_NO_ERROR.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			bBuyTicketCount = 0;
			return ret;
		}

		/// <summary>
		/// Refuses a null or empty array, or a size larger than the array. The caller sees a new
		/// buffer and usedSize only after a successful pack.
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
			// 0 or any value over CURRVERSION becomes CURRVERSION. For example, 0 and 255 both map
			// to 79, and 3 is kept. The byte is written regardless of the version chosen.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = destBuf.writeUInt8(bBuyTicketCount);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			return ret;
		}

		/// <summary>
		/// Uses the same validation as pack. usedSize is set from the reader on every path past the
		/// checks, including a failed read.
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
			ret = srcBuf.readUInt8(ref bBuyTicketCount);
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
			// Calls disableEndian on the reader before reading, which is the sole step not found
			// in unpack.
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
			ret = srcBuf.readUInt8(ref bBuyTicketCount);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) { return ret; }
			return ret;
		}

		/// <summary>
		/// Fills a new TdrVisualBuf and passes its text back even when visualizing fails, so buffer
		/// may hold incomplete output.
		/// </summary>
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
			int subIndent = (0 > indent) ? indent : indent + 1;
			// Prints the byte under [bBuyTicketCount] in decimal using {0:d}.
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bBuyTicketCount]", "{0:d}", bBuyTicketCount);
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
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or assigning
		/// sizeInfo. That is the result of the byte-array overload above for every array it
		/// accepts.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
