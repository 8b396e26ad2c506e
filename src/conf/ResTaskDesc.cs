/*
 * Holds one task record from configuration data and converts it between a byte buffer and public
 * fields in three ways. pack and unpack use a length-prefixed form: each string is preceded by a
 * 4-byte count that includes its zero terminator, and unpack checks that count against the buffer,
 * the array limit and the terminator. load reads a fixed-width layout with byte-order conversion
 * turned off. In this layout every string occupies a fixed 64 or 256 bytes and no count is stored.
 * Each byte-array overload wraps the caller's array and delegates to the matching buffer overload.
 * Every buffer overload walks the fields in one shared order, passes award slots to ResAward's own
 * method of the same name, and stops at the first error.
 */
namespace conf
{
	using tsf4g_tdr_csharp;

	/// <summary>
	/// Record type; the field order in pack, unpack and load must stay identical, or data written
	/// by one is read into the wrong fields by another.
	/// </summary>
	public class ResTaskDesc : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Sizes every string array to its full limit and fills all five award slots, because
		/// construct, pack, unpack and load index these arrays and call into each award without
		/// checking for null.
		/// </summary>
		public ResTaskDesc()
		{
			szName = new byte[(int)LENGTH_szName];
			szIconAtlas = new byte[(int)LENGTH_szIconAtlas];
			szDesc = new byte[(int)LENGTH_szDesc];
			// Three prerequisite slots; every loop over PreTaskIDs in this class runs exactly
			// three times.
			PreTaskIDs = new int[3];
			szResetTime = new byte[(int)LENGTH_szResetTime];
			szDisapearTime = new byte[(int)LENGTH_szDisapearTime];
			// Five award slots; the pack, unpack, load and visualize loops each run exactly five
			// times.
			astTaskAward = new ResAward[5];
			for ( int i = 0;i < 5;++i)
			{
				astTaskAward[i] = new ResAward();
			}
		}

		/// <summary>
		/// The version window is 1..1. After the clamp in pack, unpack and load, cutVer is always
		/// 1, so the too-small check can only fire if BASEVERSION is raised.
		/// </summary>
		public static readonly uint BASEVERSION = (uint)(1);
		public static readonly uint CURRVERSION = (uint)(1);
		/// <summary>
		/// String limits include the terminator. pack rejects a name of 64 or more bytes before the
		/// zero, so at most 63 text bytes plus the zero fit.
		/// </summary>
		public static readonly uint LENGTH_szName = (uint)(64);
		public static readonly uint LENGTH_szIconAtlas = (uint)(64);
		public static readonly uint LENGTH_szDesc = (uint)(256);
		public static readonly uint LENGTH_szResetTime = (uint)(64);
		public static readonly uint LENGTH_szDisapearTime = (uint)(64);

		/// <summary>
		/// Resets the scalar fields to their defaults and then constructs each award in turn. It
		/// leaves the string arrays and PreTaskIDs as they are.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;
			iID = 0;
			iIcon = 0;
			bTaskType = (byte)(0);
			nLevelLimit = (short)(0);
			chPreTaskCond = (sbyte)(0);
			chResetPeriod = (sbyte)(0);
			bNodeType = (byte)(0);
			iNodeVal = -1; // 如果数据填配时不填该项的值，那么该项的值就是默认值
			iNodeParam = -1; // 如果数据填配时不填该项的值，那么该项的值就是默认值
			// Stops at the first award that fails. Later awards are not constructed, and the
			// fields after the loop keep their old values.
			for(int i1 = 0;i1 < 5;++i1)
			{
				terr = astTaskAward[i1].construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != terr)
				{
					return terr;
				}
			}
			iChapterID = 0;
			iEntrance = 0;
			iPrePassID = 0;
			bCountType = (byte)(0);
			return terr;
		}
		/// <summary>
		/// Rejects a null or empty array and a size larger than the array. Only on success does it
		/// hand back the buffer's start array and set usedSize; on failure usedSize is left
		/// untouched.
		/// </summary>
		public TdrError.ErrorType pack( ref byte[] buffer,  int size, ref int usedSize, uint cutVer)
		{
			if(null == buffer||0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf dstBuf = new TdrWriteBuf(ref buffer,size);

			TdrError.ErrorType terr = pack(ref dstBuf,cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == terr)
			{
				buffer = dstBuf.getBeginPtr();
				usedSize = dstBuf.getUsedSize();
			}

			return terr;
		}
		/// <summary>
		/// Writes the fields in wire order, failing fast. A caller cannot tell how many bytes were
		/// written before an error.
		/// </summary>
		public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;

			// A cutVer of 0, or one above the current version, means "use the current version".
			// For example, 0 becomes 1 and 7 becomes 1.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if ( BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}


			terr = destBuf.writeInt32(iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}


			// Remembers where the 4-byte length slot starts and reserves it empty. The real length
			// is only known after the string is written, so it is patched in afterwards.
			int iCur1203 = destBuf.getUsedSize();
			terr  = destBuf.reserve(4);		
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			int iCur1204 = destBuf.getUsedSize();
			// Measures the text up to its zero terminator. That count, not the array length,
			// decides how many bytes go on the wire.
			int destNum1204 = TdrTypeUtil.cstrlen(szName);
			// A length of 64 would leave no room for the terminator inside the 64-byte field, so
			// lengths of 64 and above are refused before anything is written.
			if (64 <= destNum1204)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			
			terr = destBuf.writeCString(szName, destNum1204);
			if ((int)TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			// Writes the terminator explicitly, since writeCString gets only the text length. The
			// terminator is counted in the stored length.
			terr = destBuf.writeUInt8((byte)(0));
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			// The used length covers the text plus the zero. For "abc", 3 + 1 = 4 is stored, so
			// the field takes 4 + 4 = 8 bytes.
			int iUsedDataLen_szName = destBuf.getUsedSize() - iCur1204;
			// Writes into the reserved slot at its saved offset, leaving the write position after
			// the string.
			terr = destBuf.writeUInt32((uint)iUsedDataLen_szName,iCur1203);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}


			// Same reserve, write, terminate and patch sequence as szName, with the 64-byte limit.
			int iCur1206 = destBuf.getUsedSize();
			terr  = destBuf.reserve(4);		
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			int iCur1207 = destBuf.getUsedSize();
			int destNum1207 = TdrTypeUtil.cstrlen(szIconAtlas);
			if (64 <= destNum1207)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			
			terr = destBuf.writeCString(szIconAtlas, destNum1207);
			if ((int)TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			terr = destBuf.writeUInt8((byte)(0));
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			int iUsedDataLen_szIconAtlas = destBuf.getUsedSize() - iCur1207;
			terr = destBuf.writeUInt32((uint)iUsedDataLen_szIconAtlas,iCur1206);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}


			terr = destBuf.writeInt32(iIcon);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}


			// Same length-prefixed scheme, but with the 256-byte description limit; at most 255
			// text bytes are accepted.
			int iCur1210 = destBuf.getUsedSize();
			terr  = destBuf.reserve(4);		
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			int iCur1211 = destBuf.getUsedSize();
			int destNum1211 = TdrTypeUtil.cstrlen(szDesc);
			if (256 <= destNum1211)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			
			terr = destBuf.writeCString(szDesc, destNum1211);
			if ((int)TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			terr = destBuf.writeUInt8((byte)(0));
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			int iUsedDataLen_szDesc = destBuf.getUsedSize() - iCur1211;
			terr = destBuf.writeUInt32((uint)iUsedDataLen_szDesc,iCur1210);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			// Fixed-size scalars follow: 1 byte for the type, 2 for the level limit and 1 for the
			// condition.
			terr = destBuf.writeUInt8(bTaskType);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}


			terr = destBuf.writeInt16(nLevelLimit);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}


			terr = destBuf.writeInt8(chPreTaskCond);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}


			// Writes all three IDs unconditionally as 4 bytes each, with no count on the wire, so
			// readers must also expect exactly three.
			for (int i1217 = 0;i1217 < 3;++i1217)
			{
				terr = destBuf.writeInt32(PreTaskIDs[i1217]);
				if (TdrError.ErrorType.TDR_NO_ERROR != terr)
				{
					return terr;
				}
			}

			terr = destBuf.writeInt8(chResetPeriod);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}


			// Reset-time string, using the same prefixed form and 64-byte limit.
			int iCur1221 = destBuf.getUsedSize();
			terr  = destBuf.reserve(4);		
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			int iCur1222 = destBuf.getUsedSize();
			int destNum1222 = TdrTypeUtil.cstrlen(szResetTime);
			if (64 <= destNum1222)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			
			terr = destBuf.writeCString(szResetTime, destNum1222);
			if ((int)TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			terr = destBuf.writeUInt8((byte)(0));
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			int iUsedDataLen_szResetTime = destBuf.getUsedSize() - iCur1222;
			terr = destBuf.writeUInt32((uint)iUsedDataLen_szResetTime,iCur1221);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}


			// Disappear-time string, using the same prefixed form and 64-byte limit.
			int iCur1224 = destBuf.getUsedSize();
			terr  = destBuf.reserve(4);		
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			int iCur1225 = destBuf.getUsedSize();
			int destNum1225 = TdrTypeUtil.cstrlen(szDisapearTime);
			if (64 <= destNum1225)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			
			terr = destBuf.writeCString(szDisapearTime, destNum1225);
			if ((int)TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			terr = destBuf.writeUInt8((byte)(0));
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			int iUsedDataLen_szDisapearTime = destBuf.getUsedSize() - iCur1225;
			terr = destBuf.writeUInt32((uint)iUsedDataLen_szDisapearTime,iCur1224);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			terr = destBuf.writeUInt8(bNodeType);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}


			terr = destBuf.writeInt32(iNodeVal);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}


			terr = destBuf.writeInt32(iNodeParam);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}


			// Each award writes itself inline with the same cutVer. No count precedes the awards,
			// because readers always take five.
			for (int i1230 = 0;i1230 < 5;++i1230)
			{
				terr = astTaskAward[i1230].pack(ref destBuf,cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != terr)
				{
					return terr;
				}
			}

			// Trailing scalars: three 4-byte integers and then one byte.
			terr = destBuf.writeInt32(iChapterID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}


			terr = destBuf.writeInt32(iEntrance);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}


			terr = destBuf.writeInt32(iPrePassID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}


			terr = destBuf.writeUInt8(bCountType);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			return terr;
		}
		/// <summary>
		/// Unlike pack, this sets usedSize even when unpacking fails, so the caller sees how far
		/// reading got.
		/// </summary>
		public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(null == buffer||0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);

			TdrError.ErrorType terr = unpack(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return terr;
		}
		/// <summary>
		/// Reads fields in pack's order into this instance. On failure, the fields already read
		/// keep their new values and the rest keep their old ones.
		/// </summary>
		public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}


			if ( BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			terr = srcBuf.readInt32(ref iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			// The 4-byte prefix read here is the byte count of the string, including its
			// terminator, as pack stored it.
			uint cstrSize_szName = 0;
			terr = srcBuf.readUInt32(ref cstrSize_szName);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			// Refuses a count larger than the unread bytes before touching szName.
			if ((int)cstrSize_szName > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			
			// Grows the array only when the incoming count exceeds its current length, and only up
			// to the limit. Because the constructor already allocates the limit, this path runs
			// only if the field was replaced by a shorter array.
			if ((int)cstrSize_szName > szName.GetLength(0))
			{
				if((int)cstrSize_szName <= (int)LENGTH_szName)
				{
					szName = new byte[cstrSize_szName];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}

			// A count of zero cannot hold even the terminator. It would also make the last-byte
			// index below negative.
			if (1 > cstrSize_szName)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			terr = srcBuf.readCString(ref szName,(int)cstrSize_szName);
			if ((int)TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			// The last byte read must be the terminator.
			if(szName[cstrSize_szName - 1] != 0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			// Rejects embedded zeros. With a prefix of 4, "abc" plus zero passes (3 + 1 = 4),
			// while 'a', 0, 'c', 0 gives 1 + 1 = 2, which conflicts.
			int actualLen_szName = TdrTypeUtil.cstrlen(szName) + 1;
			if ((int)cstrSize_szName != actualLen_szName)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// Icon atlas string, checked exactly like szName against its 64-byte limit.
			uint cstrSize_szIconAtlas = 0;
			terr = srcBuf.readUInt32(ref cstrSize_szIconAtlas);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			if ((int)cstrSize_szIconAtlas > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			
			if ((int)cstrSize_szIconAtlas > szIconAtlas.GetLength(0))
			{
				if((int)cstrSize_szIconAtlas <= (int)LENGTH_szIconAtlas)
				{
					szIconAtlas = new byte[cstrSize_szIconAtlas];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}

			if (1 > cstrSize_szIconAtlas)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			terr = srcBuf.readCString(ref szIconAtlas,(int)cstrSize_szIconAtlas);
			if ((int)TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			if(szIconAtlas[cstrSize_szIconAtlas - 1] != 0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			int actualLen_szIconAtlas = TdrTypeUtil.cstrlen(szIconAtlas) + 1;
			if ((int)cstrSize_szIconAtlas != actualLen_szIconAtlas)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			terr = srcBuf.readInt32(ref iIcon);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			// Description string, checked the same way, with a 256-byte limit.
			uint cstrSize_szDesc = 0;
			terr = srcBuf.readUInt32(ref cstrSize_szDesc);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			if ((int)cstrSize_szDesc > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			
			if ((int)cstrSize_szDesc > szDesc.GetLength(0))
			{
				if((int)cstrSize_szDesc <= (int)LENGTH_szDesc)
				{
					szDesc = new byte[cstrSize_szDesc];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}

			if (1 > cstrSize_szDesc)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			terr = srcBuf.readCString(ref szDesc,(int)cstrSize_szDesc);
			if ((int)TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			if(szDesc[cstrSize_szDesc - 1] != 0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			int actualLen_szDesc = TdrTypeUtil.cstrlen(szDesc) + 1;
			if ((int)cstrSize_szDesc != actualLen_szDesc)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			terr = srcBuf.readUInt8(ref bTaskType);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readInt16(ref nLevelLimit);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readInt8(ref chPreTaskCond);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			// Reads into the existing array, which must still hold at least three elements.
			for (int i1231 = 0;i1231 < 3;++i1231)
			{
				terr = srcBuf.readInt32(ref PreTaskIDs[i1231]);
				if (TdrError.ErrorType.TDR_NO_ERROR != terr)
				{
					return terr;
				}
			}

			terr = srcBuf.readInt8(ref chResetPeriod);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			// Reset-time string, checked like szName.
			uint cstrSize_szResetTime = 0;
			terr = srcBuf.readUInt32(ref cstrSize_szResetTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			if ((int)cstrSize_szResetTime > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			
			if ((int)cstrSize_szResetTime > szResetTime.GetLength(0))
			{
				if((int)cstrSize_szResetTime <= (int)LENGTH_szResetTime)
				{
					szResetTime = new byte[cstrSize_szResetTime];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}

			if (1 > cstrSize_szResetTime)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			terr = srcBuf.readCString(ref szResetTime,(int)cstrSize_szResetTime);
			if ((int)TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			if(szResetTime[cstrSize_szResetTime - 1] != 0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			int actualLen_szResetTime = TdrTypeUtil.cstrlen(szResetTime) + 1;
			if ((int)cstrSize_szResetTime != actualLen_szResetTime)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			// Disappear-time string, checked like szName.
			uint cstrSize_szDisapearTime = 0;
			terr = srcBuf.readUInt32(ref cstrSize_szDisapearTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			if ((int)cstrSize_szDisapearTime > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			
			if ((int)cstrSize_szDisapearTime > szDisapearTime.GetLength(0))
			{
				if((int)cstrSize_szDisapearTime <= (int)LENGTH_szDisapearTime)
				{
					szDisapearTime = new byte[cstrSize_szDisapearTime];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}

			if (1 > cstrSize_szDisapearTime)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			
			terr = srcBuf.readCString(ref szDisapearTime,(int)cstrSize_szDisapearTime);
			if ((int)TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}
			if(szDisapearTime[cstrSize_szDisapearTime - 1] != 0)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			int actualLen_szDisapearTime = TdrTypeUtil.cstrlen(szDisapearTime) + 1;
			if ((int)cstrSize_szDisapearTime != actualLen_szDisapearTime)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			terr = srcBuf.readUInt8(ref bNodeType);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readInt32(ref iNodeVal);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readInt32(ref iNodeParam);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			// Awards read themselves in place into the existing ResAward objects, in slot order.
			for (int i1232 = 0;i1232 < 5;++i1232)
			{
				terr = astTaskAward[i1232].unpack(ref srcBuf,cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != terr)
				{
					return terr;
				}
			}

			terr = srcBuf.readInt32(ref iChapterID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readInt32(ref iEntrance);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readInt32(ref iPrePassID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readUInt8(ref bCountType);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			return terr;
		}
		/// <summary>
		/// Like unpack(byte[]), this reports the bytes consumed even when the load fails.
		/// </summary>
		public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if(null == buffer||0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);

			TdrError.ErrorType terr = load(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize();
			return terr;
		}
		/// <summary>
		/// Reads the fixed-width layout. Strings get no length, terminator or embedded-zero checks
		/// here; any rule on their content is left to readCString.
		/// </summary>
		public TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer)
		{
			/*do not need change network byte order*/
			srcBuf.disableEndian();

			TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if ( BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			terr = srcBuf.readInt32(ref iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			// Always asks for a full 64 bytes, whatever the text length. The array is replaced
			// only if it has become shorter than that.
			int cstrSize_szName = 64;
			if(szName.GetLength(0) < cstrSize_szName)
			{
				szName = new byte[LENGTH_szName];
			}
			terr = srcBuf.readCString(ref szName,cstrSize_szName);
			if ((int)TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			int cstrSize_szIconAtlas = 64;
			if(szIconAtlas.GetLength(0) < cstrSize_szIconAtlas)
			{
				szIconAtlas = new byte[LENGTH_szIconAtlas];
			}
			terr = srcBuf.readCString(ref szIconAtlas,cstrSize_szIconAtlas);
			if ((int)TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readInt32(ref iIcon);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			// The description always takes a fixed 256 bytes in this layout.
			int cstrSize_szDesc = 256;
			if(szDesc.GetLength(0) < cstrSize_szDesc)
			{
				szDesc = new byte[LENGTH_szDesc];
			}
			terr = srcBuf.readCString(ref szDesc,cstrSize_szDesc);
			if ((int)TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readUInt8(ref bTaskType);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readInt16(ref nLevelLimit);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readInt8(ref chPreTaskCond);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			// Same three 4-byte prerequisite IDs as the prefixed layout.
			for (int i1233 = 0;i1233 < 3;++i1233)
			{
				terr = srcBuf.readInt32(ref PreTaskIDs[i1233]);
				if (TdrError.ErrorType.TDR_NO_ERROR != terr)
				{
					return terr;
				}
			}

			terr = srcBuf.readInt8(ref chResetPeriod);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			// Reset time and disappear time each take a fixed 64 bytes.
			int cstrSize_szResetTime = 64;
			if(szResetTime.GetLength(0) < cstrSize_szResetTime)
			{
				szResetTime = new byte[LENGTH_szResetTime];
			}
			terr = srcBuf.readCString(ref szResetTime,cstrSize_szResetTime);
			if ((int)TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			int cstrSize_szDisapearTime = 64;
			if(szDisapearTime.GetLength(0) < cstrSize_szDisapearTime)
			{
				szDisapearTime = new byte[LENGTH_szDisapearTime];
			}
			terr = srcBuf.readCString(ref szDisapearTime,cstrSize_szDisapearTime);
			if ((int)TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readUInt8(ref bNodeType);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readInt32(ref iNodeVal);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readInt32(ref iNodeParam);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			// Each award applies its own load, so the award layout is decided by ResAward.
			for (int i1234 = 0;i1234 < 5;++i1234)
			{
				terr = astTaskAward[i1234].load(ref srcBuf,cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != terr)
				{
					return terr;
				}
			}

			terr = srcBuf.readInt32(ref iChapterID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readInt32(ref iEntrance);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readInt32(ref iPrePassID);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			terr = srcBuf.readUInt8(ref bCountType);
			if (TdrError.ErrorType.TDR_NO_ERROR != terr)
			{
				return terr;
			}

			return terr;
		}
		/// <summary>
		/// Builds a fresh text buffer and returns its contents even on error, so a partial dump can
		/// come back together with a failure code.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer,  int indent, char separator)
		{
			TdrVisualBuf dstBuf= new TdrVisualBuf();
			TdrError.ErrorType terr = visualize(ref dstBuf,indent,separator);
			buffer = dstBuf.getVisualBuf();
			return terr;
		}



		/// <summary>
		/// Prints one entry per field, labelled with its name in brackets. Signed integers use
		/// decimal, and the byte-sized fields use two-digit hex with an 0x prefix.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,  int indent, char separator)
		{
			TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR;


			terr = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iID]", "{0:d}", iID);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			terr = TdrBufUtil.printString(ref destBuf,indent,separator,"[szName]",szName);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}
			terr = TdrBufUtil.printString(ref destBuf,indent,separator,"[szIconAtlas]",szIconAtlas);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			terr = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iIcon]", "{0:d}", iIcon);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			terr = TdrBufUtil.printString(ref destBuf,indent,separator,"[szDesc]",szDesc);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			terr = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[bTaskType]", "0x{0:x2}", bTaskType);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			terr = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[nLevelLimit]", "{0:d}", nLevelLimit);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			terr = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chPreTaskCond]", "0x{0:x2}", chPreTaskCond);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			// Prints the array header with its fixed count of 3, then each element, then a single
			// separator that ends the whole array entry.
			terr = TdrBufUtil.printArray(ref destBuf,indent,separator,"[PreTaskIDs]", 3);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}
			for(int i1236 = 0;i1236 < 3;++i1236)
			{
				terr = destBuf.sprintf("{0:d}", PreTaskIDs[i1236]);
				if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
				{
					return terr;
				}
			}
			terr = destBuf.sprintf("{0}", separator);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			terr = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chResetPeriod]", "0x{0:x2}", chResetPeriod);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			terr = TdrBufUtil.printString(ref destBuf,indent,separator,"[szResetTime]",szResetTime);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}
			terr = TdrBufUtil.printString(ref destBuf,indent,separator,"[szDisapearTime]",szDisapearTime);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			terr = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[bNodeType]", "0x{0:x2}", bNodeType);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			terr = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iNodeVal]", "{0:d}", iNodeVal);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			terr = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iNodeParam]", "{0:d}", iNodeParam);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			for(int i1237 = 0;i1237 < 5;++i1237)
			{
				// Skips null award slots instead of failing. The constructor fills every slot, but
				// the field is public and a slot can be replaced.
				if(null == astTaskAward[i1237])
				{
					continue;
				}

				// Labels each award with its slot index before its nested fields.
				terr = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astTaskAward]", i1237, true);
				if (TdrError.ErrorType.TDR_NO_ERROR != terr)
				{
					return terr;
				}

				// A negative indent is passed through unchanged. Otherwise the nested award is
				// printed one level deeper than this record.
				if (0 > indent)
				{
					terr = astTaskAward[i1237].visualize(ref destBuf, indent, separator);
				}
				else
				{
					terr = astTaskAward[i1237].visualize(ref destBuf, indent + 1, separator);
				}

				if (TdrError.ErrorType.TDR_NO_ERROR != terr)
				{
					return terr;
				}
			}
			terr = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iChapterID]", "{0:d}", iChapterID);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			terr = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iEntrance]", "{0:d}", iEntrance);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			terr = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iPrePassID]", "{0:d}", iPrePassID);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			terr = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[bCountType]", "0x{0:x2}", bCountType);
			if(TdrError.ErrorType.TDR_NO_ERROR!=terr)
			{
				return terr;
			}

			return terr;
		}

		/// <summary>
		/// Validates the array and then delegates. Given the overload below, the only possible
		/// results are an invalid-buffer error or a not-set error.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer,  int size, ref uint sizeInfo)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			return getSizeInfo(srcBuf,ref sizeInfo);
		}

		/// <summary>
		/// This type defines no size-info field, so this overload returns the not-set error without
		/// reading the buffer.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}


		public int iID;	/* 任务id */
		/// <summary>
		/// Zero-terminated bytes. pack accepts at most 63 text bytes here.
		/// </summary>
		public byte[] szName;	/* 任务显示的名称 */
		public byte[] szIconAtlas;	/* 任务图标Atlas */
		public int iIcon;	/* 任务图标 name对应ResIconDesc表的data_id*/
		/// <summary>
		/// Zero-terminated bytes with a 256-byte limit.
		/// </summary>
		public byte[] szDesc;	/* 任务描述 */
		public byte bTaskType;	/* 任务类型 */
		public short nLevelLimit;	/* 任务限制等级 */
		public sbyte chPreTaskCond;	/* 任务限制 */
		/// <summary>
		/// Must keep at least three elements, since every loop indexes slots 0 to 2 without
		/// checking the length.
		/// </summary>
		public int[] PreTaskIDs;	/* 前置任务列表 */
		public sbyte chResetPeriod;	/* 刷新周期 */
		public byte[] szResetTime;	/* 任务刷新开始时间 */
		public byte[] szDisapearTime;	/* 任务消失时间 */
		public byte bNodeType;	/* 节点类型 */
		/// <summary>
		/// construct sets this to -1 rather than 0, and iNodeParam as well.
		/// </summary>
		public int iNodeVal;	/* 节点值 */
		public int iNodeParam;	/* 节点参数 */
		/// <summary>
		/// Must keep five non-null entries for construct, pack, unpack and load, which call into
		/// every slot directly.
		/// </summary>
		public ResAward[] astTaskAward;	/* 任务奖励 */
		public int iChapterID;	/* 任务所属副本ID */
		public int iEntrance;	/* 任务相关涉及的入口 */
		public int iPrePassID;	/* 守卫类塔防任务需要的前置通关关卡ID */
		/// <summary>
		/// Last field in every layout, written and read as one unsigned byte.
		/// </summary>
		public byte bCountType;	/* 任务统计类型 */
	}
}
