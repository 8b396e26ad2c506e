/*
 * Serializes a top-level decompose message made of a 16-bit wEno, a signed byte chOp and a nested
 * CSDecomposeTankItemDataS. Byte-array overloads wrap the caller's array in a TDR read or write
 * buffer and delegate to the buffer overloads. Those overloads clamp cutVer and handle the three
 * fields in a fixed order, stopping at the first non-success code. The nested record receives the
 * same buffer and clamped version, so its bytes follow chOp directly in the stream.
 */
using tsf4g_tdr_csharp;

namespace cs {
	public class CSDecomposeTankItemS : tsf4g_csharp_interface , IPackable, IUnpackable
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public ushort wEno;
		public sbyte chOp;
		public CSDecomposeTankItemDataS stDecomposeTankItemData;
		public CSDecomposeTankItemS()
		{
			// Created once here; pack, unpack, load and visualize dereference it without a null
			// check, so setting it to null makes them throw.
			stDecomposeTankItemData = new CSDecomposeTankItemDataS();
		}

		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}


		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

			// buffer and usedSize are written back only when pack reports success.
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}


		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// CURRVERSION is 1, so a cutVer of 0 or 7 both become 1 before being passed to the
			// nested pack.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Layout is 2 bytes wEno and 1 byte chOp, so the nested record starts 3 bytes after
			// where this call began writing.
			iRet = destBuf.writeUInt16(wEno);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeInt8(chOp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = stDecomposeTankItemData.pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}


		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			// usedSize reflects srcBuf's position whether or not unpack succeeded.
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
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

			// Reads must follow the pack order exactly; swapping wEno and chOp would shift every
			// later field by a byte.
			iRet = srcBuf.readUInt16(ref wEno);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt8(ref chOp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = stDecomposeTankItemData.unpack(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}


		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}


		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Endian conversion is switched off before reading; the nested load then reads from
			// the same buffer.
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

			iRet = srcBuf.readUInt16(ref wEno);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readInt8(ref chOp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = stDecomposeTankItemData.load(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}


		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();

			return iRet;
		}


		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// wEno prints in decimal while chOp prints as two-digit hex; chOp = -1 shows as 0xff
			// because hex formatting of a signed byte uses its two's-complement bits.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wEno]", "{0:d}", wEno);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOp]", "0x{0:x2}", chOp);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The nested record's header is printed at this level and its fields at indent + 1,
			// unless indent is negative.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDecomposeTankItemData]", true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			else if (0 > indent)
			{
				iRet = stDecomposeTankItemData.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stDecomposeTankItemData.visualize(ref destBuf, indent+1, separator);
			}
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}


		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, leaving sizeInfo unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	} // end of class CSDecomposeTankItemS
} // end of namespace cs
