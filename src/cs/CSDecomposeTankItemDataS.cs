/*
 * Serializes a decompose result made of a source byte, a nested CSGetTankItemDataS, a count byte
 * and a fixed array of four CSItemID entries. The byte-array overloads wrap the caller's array and
 * delegate to the buffer overloads. Those overloads clamp the version and walk the fields in
 * declaration order, passing the clamped version to every nested pack, unpack or load. All three
 * paths always move all four item entries; bNum is carried as data and never limits a loop.
 * visualize prints the same fields in the same order.
 */
using tsf4g_tdr_csharp;

namespace cs {
	public class CSDecomposeTankItemDataS : tsf4g_csharp_interface , IPackable, IUnpackable
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public byte bSource;
		/// <summary>
		/// Written between bSource and bNum; the constructor creates it, and pack, unpack, load and
		/// visualize call into it without a null check.
		/// </summary>
		public CSGetTankItemDataS stTankItem;
		/// <summary>
		/// Stored and printed, but not used to bound astItemList in any method here.
		/// </summary>
		public byte bNum;
		public CSItemID[] astItemList;
		public CSDecomposeTankItemDataS()
		{
			stTankItem = new CSGetTankItemDataS();
			// Exactly four slots, matching the fixed loops in pack, unpack, load and visualize; a
			// shorter array would make those loops index past its end.
			astItemList = new CSItemID[4];
			for (int i=0; i<4; ++i)
			{
				astItemList[i] = new CSItemID();
			}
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

			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// The caller's buffer and usedSize change only when packing succeeded.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}


		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// With both versions at 1, a cutVer of 0 or above 1 becomes 1, and the too-small
			// branch cannot be reached.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Wire order is 1 byte bSource, the nested record, 1 byte bNum, then four CSItemID
			// records.
			iRet = destBuf.writeUInt8(bSource);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = stTankItem.pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = destBuf.writeUInt8(bNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// All four entries are packed even when bNum is smaller, e.g. bNum = 1 still writes
			// four CSItemID records.
			for (int i=0; i<4; ++i)
			{
				iRet = astItemList[i].pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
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

			iRet = srcBuf.readUInt8(ref bSource);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// The nested record is filled in place from the current read position, so the field
			// order here must match pack exactly.
			iRet = stTankItem.unpack(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt8(ref bNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Reads into the existing four objects; nothing is reallocated, unlike a counted
			// array.
			for (int i=0; i<4; ++i)
			{
				iRet = astItemList[i].unpack(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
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
			// Endian conversion is switched off before the first read; the nested load calls
			// receive the same srcBuf.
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

			iRet = srcBuf.readUInt8(ref bSource);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = stTankItem.load(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = srcBuf.readUInt8(ref bNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			for (int i=0; i<4; ++i)
			{
				iRet = astItemList[i].load(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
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

			// Bytes print as two-digit hex, so bSource = 10 shows as 0x0a.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bSource]", "0x{0:x2}", bSource);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// A header line for the nested record comes first, then its fields at indent + 1; a
			// negative indent is forwarded unchanged.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTankItem]", true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			else if (0 > indent)
			{
				iRet = stTankItem.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = stTankItem.visualize(ref destBuf, indent+1, separator);
			}
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bNum]", "0x{0:x2}", bNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			for (int i=0; i<4; ++i)
			{
				// Null slots are skipped without failing the rest of the dump.
				if (null == astItemList[i])
				{
					continue;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astItemList]", i, true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				else if (0 > indent)
				{
					iRet = astItemList[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astItemList[i].visualize(ref destBuf, indent+1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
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
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	} // end of class CSDecomposeTankItemDataS
} // end of namespace cs
