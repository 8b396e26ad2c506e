/*
 * Serializes a count-prefixed list of up to 20 DBCycleTip records through the TDR buffer classes.
 * The byte-array overloads of pack, unpack and load wrap the caller's array in a TdrWriteBuf or
 * TdrReadBuf and delegate to the buffer overloads. Those overloads clamp the version, move wNum as
 * a 16-bit value, then move entries in index order. pack and unpack handle only the first wNum
 * entries, while load always reads all 20 slots, and visualize renders the same fields as indented
 * text.
 */
using tsf4g_tdr_csharp;

namespace cs {
	public class CSCycleTipDataS : tsf4g_csharp_interface , IPackable, IUnpackable
	{
		/// <summary>
		/// Both versions are 1, so every cutVer clamps to 1: 0 or 5 become 1, and the too-small
		/// check cannot fire while the two stay equal.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Number of astList entries in use; pack, unpack and visualize return
		/// TDR_ERR_REFER_SURPASS_COUNT for values above 20.
		/// </summary>
		public ushort wNum;
		public DBCycleTip[] astList;
		public CSCycleTipDataS()
		{
			// Pre-filling all 20 slots with objects lets unpack and load write into existing
			// entries; unpack reallocates only when the array is shorter than wNum.
			astList = new DBCycleTip[20];
			for (int i=0; i<20; ++i)
			{
				astList[i] = new DBCycleTip();
			}
		}

		/// <summary>
		/// Does no work and reports success; field setup happens in the constructor.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}


		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// size may be smaller than the array but not larger, and a null or empty array is
			// refused before any wrapper is built.
			if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// buffer and usedSize are reassigned only on success, so a failed pack leaves the
				// caller's values as they were.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}


		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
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

			// The count goes out first as two bytes, followed only by the used entries: wNum = 3
			// gives 2 bytes plus three packed DBCycleTip records.
			iRet = destBuf.writeUInt16(wNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (20 < wNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			if (astList.Length < wNum)
			{
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}
			for (int i=0; i<wNum; ++i)
			{
				iRet = astList[i].pack(ref destBuf, cutVer);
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
			// usedSize is updated whether or not unpack succeeded.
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

			iRet = srcBuf.readUInt16(ref wNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// A count over 20 is rejected after it has already been stored in wNum.
			if (20 < wNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// With the constructor's 20-slot array this only triggers if astList was replaced by a
			// shorter one; the new array holds exactly wNum fresh entries.
			if (astList.Length < wNum)
			{
				astList = new DBCycleTip[wNum];
				for (int i=0; i<wNum; ++i)
				{
					astList[i] = new DBCycleTip();
				}
			}

			// Entries from wNum up to the end of the array are not touched and keep whatever they
			// held before.
			for (int i=0; i<wNum; ++i)
			{
				iRet = astList[i].unpack(ref srcBuf, cutVer);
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
			// Endian conversion is switched off on srcBuf before any read in load.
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

			iRet = srcBuf.readUInt16(ref wNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Unlike unpack, load never checks wNum and always reads 20 entries, so this layout is
			// fixed at the full array size whatever the count says.
			if (astList.Length < 20)
			{
				astList = new DBCycleTip[20];
				for (int i=0; i<20; ++i)
				{
					astList[i] = new DBCycleTip();
				}
			}

			for (int i=0; i<20; ++i)
			{
				iRet = astList[i].load(ref srcBuf, cutVer);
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

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wNum]", "{0:d}", wNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (20 < wNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (int i=0; i<wNum; ++i)
			{
				if (null == astList[i])
				{
					continue;
				}
				// Each entry gets a header carrying its index, then its fields one level deeper; a
				// negative indent is passed down unchanged instead of incremented.
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astList]", i, true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				else if (0 > indent)
				{
					iRet = astList[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astList[i].visualize(ref destBuf, indent+1, separator);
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
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf, so the byte-array
		/// overload only adds length validation.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	} // end of class CSCycleTipDataS
} // end of namespace cs
