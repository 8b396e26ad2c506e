/*
 * Holds one record with an ID, three byte values, up to 5 raider entries, up to 6 arm entries, a
 * uint and a ushort, and moves it to and from byte buffers through the TDR library. pack and
 * unpack write and read only the counted array entries, and they include the later fields only
 * from a given cut version, so an older cut version gives a shorter layout. load reads the same
 * fields in a fixed layout where every array slot is present, after calling disableEndian on the
 * source buffer. Each byte[] overload wraps the array in a TDR read or write buffer and calls the
 * buffer overload, which calls the same method on each nested entry.
 */
namespace cs
{
	/// <summary>
	/// Every method reports its outcome as a TdrError.ErrorType and returns at the first failing
	/// write, read or nested call, so fields handled before the failure stay written or assigned.
	/// </summary>
	public class TRankTankInfo : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{
		public int iID;
		public byte bLevel;
		public byte bRank;
		public byte bStar;
		/// <summary>
		/// Number of leading astRaiderList entries that pack, unpack and visualize handle; 5 is the
		/// largest value those methods accept.
		/// </summary>
		public byte bRaiderNum;
		/// <summary>
		/// The constructor gives this array 5 slots; unpack replaces it only when it is shorter
		/// than the count it reads, so slots past the count keep their previous contents.
		/// </summary>
		public TRankRaiderInfo[] astRaiderList;
		/// <summary>
		/// Number of leading astArmList entries in use, at most 6; this count is present in the
		/// data only from version 41.
		/// </summary>
		public byte bArmNum;
		/// <summary>
		/// The constructor gives this array 6 slots, the fixed number that load reads from version
		/// 41.
		/// </summary>
		public TRankTankArmInfo[] astArmList;
		public uint dwBp;
		public ushort wAIID;

		/// <summary>
		/// Fills every slot up front so pack, unpack and load can call into the first 5 raider and
		/// 6 arm slots without allocating them first.
		/// </summary>
		public TRankTankInfo()
		{
			astRaiderList = new TRankRaiderInfo[5];
			for (int i = 0; i < 5; i++)
			{
				astRaiderList[i] = new TRankRaiderInfo();
			}
			astArmList = new TRankTankArmInfo[6];
			for (int j = 0; j < 6; j++)
			{
				astArmList[j] = new TRankTankArmInfo();
			}
		}

		public readonly static uint BASEVERSION = 1;

		/// <summary>
		/// Newest layout; a cutVer of 0, or one above this value, is treated as this value by pack,
		/// unpack and load.
		/// </summary>
		public readonly static uint CURRVERSION = 66;

		/// <summary>
		/// A field tagged with a version is written and read only when the effective cutVer is at
		/// least that value. For example, cutVer 40 leaves out bArmNum, astArmList, dwBp and wAIID,
		/// cutVer 50 includes everything except wAIID, and cutVer 66 includes every field.
		/// </summary>
		public readonly static uint VERSION_bArmNum = 41;

		public readonly static uint VERSION_astArmList = 41;

		public readonly static uint VERSION_dwBp = 41;

		public readonly static uint VERSION_wAIID = 66;

		/// <summary>
		/// Does no work and reports success; unpack and load call it on arm entries when the cut
		/// version predates them.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// Packs into the first size bytes of the caller's array. buffer and usedSize are updated
		/// only on success, so after a failure usedSize keeps its old value.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType error = this.pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == error)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return error;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{

			tsf4g_tdr_csharp.TdrError.ErrorType rt = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;


			// For example, cutVer 0 packs as 66, and cutVer 100 is clamped to 66.
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}


			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Values are written back to back in this order; unpack and load read them in the same
			// order, so a reordering must be made in all three methods.
			rt = destBuf.writeInt32(this.iID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
			{
				return rt;
			}

			rt = destBuf.writeUInt8(this.bLevel);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
			{
				return rt;
			}

			rt = destBuf.writeUInt8(this.bRank);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
			{
				return rt;
			}

			rt = destBuf.writeUInt8(this.bStar);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
			{
				return rt;
			}

			rt = destBuf.writeUInt8(this.bRaiderNum);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
			{
				return rt;
			}

			// The count byte is already written at this point. The limit of 5 and the array length
			// are then checked before any raider entry follows.
			if (5 < this.bRaiderNum)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			if (astRaiderList.Length < this.bRaiderNum)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}

			int iRaiderNumCnt;
			// Only the first bRaiderNum entries are packed; with a count of 0, the arm section
			// follows the count byte directly.
			for(iRaiderNumCnt = 0; iRaiderNumCnt < this.bRaiderNum; ++iRaiderNumCnt)
			{
				rt = this.astRaiderList[iRaiderNumCnt].pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
				{
					return rt;
				}
			}

			if (VERSION_bArmNum <= cutVer)
			{
				rt = destBuf.writeUInt8(this.bArmNum);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
				{
					return rt;
				}
			}

			// The count is checked against the 6-slot limit before any arm entry is written, just
			// as the raider count is checked above.
			if (VERSION_astArmList <= cutVer)
			{
				if (6 < this.bArmNum)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				}

				if (astArmList.Length < this.bArmNum)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
				}

				int iArmNumCnt;
				for(iArmNumCnt = 0; iArmNumCnt < this.bArmNum; ++iArmNumCnt)
				{
					rt = this.astArmList[iArmNumCnt].pack(ref destBuf, cutVer);
					if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
					{
						return rt;
					}
				}
			}

			if (VERSION_dwBp <= cutVer)
			{
				rt = destBuf.writeUInt32(this.dwBp);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
				{
					return rt;
				}
			}

			// wAIID is written only at cutVer 66, so a peer on versions 41 to 65 receives a record
			// that ends at dwBp.
			if (VERSION_wAIID <= cutVer)
			{
				rt = destBuf.writeUInt16(this.wAIID);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
				{
					return rt;
				}
			}

			return rt;
		}

		/// <summary>
		/// usedSize is set from the read buffer even when unpacking fails.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{

			tsf4g_tdr_csharp.TdrError.ErrorType rt = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;


			// The same clamping as pack, so both sides agree on which fields exist for a given
			// cutVer.
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}


			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			rt = srcBuf.readInt32(ref this.iID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
			{
				return rt;
			}

			rt = srcBuf.readUInt8(ref this.bLevel);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
			{
				return rt;
			}

			rt = srcBuf.readUInt8(ref this.bRank);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
			{
				return rt;
			}

			rt = srcBuf.readUInt8(ref this.bStar);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
			{
				return rt;
			}

			rt = srcBuf.readUInt8(ref this.bRaiderNum);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
			{
				return rt;
			}

			if (5 < this.bRaiderNum)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// A shorter array is replaced with one holding exactly bRaiderNum new entries; a
			// longer array is reused as it is.
			if (astRaiderList.Length < this.bRaiderNum)
			{
				astRaiderList = new TRankRaiderInfo[this.bRaiderNum];
				for (int i = 0; i < this.bRaiderNum; i++)
				{
					astRaiderList[i] = new TRankRaiderInfo();
				}
			}

			int iRaiderNumCnt;
			for(iRaiderNumCnt = 0; iRaiderNumCnt < this.bRaiderNum; ++iRaiderNumCnt)
			{
				rt = this.astRaiderList[iRaiderNumCnt].unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
				{
					return rt;
				}
			}

			if (VERSION_bArmNum <= cutVer)
			{
				rt = srcBuf.readUInt8(ref this.bArmNum);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
				{
					return rt;
				}
			}
			else
			{
				// When the count is not in the data, it is zeroed so that no arm entries are
				// treated as present.
				this.bArmNum = 0;
			}

			if (VERSION_astArmList <= cutVer)
			{
				if (6 < this.bArmNum)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				}

				// The arm array is grown in the same way as the raider array above, sized to
				// exactly the count just read.
				if (astArmList.Length < this.bArmNum)
				{
					astArmList = new TRankTankArmInfo[this.bArmNum];
				for (int i = 0; i < this.bArmNum; i++)
				{
					astArmList[i] = new TRankTankArmInfo();
				}
				}

				int iArmNumCnt;
				for(iArmNumCnt = 0; iArmNumCnt < this.bArmNum; ++iArmNumCnt)
				{
					rt = this.astArmList[iArmNumCnt].unpack(ref srcBuf, cutVer);
					if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
					{
						return rt;
					}
				}
			}
			else
			{
				// Older layouts carry no arm entries, so the entries within the count are reset
				// through construct instead of being read.
				if (6 < this.bArmNum)
				{
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
				}

				int iArmNumCnt;
				for(iArmNumCnt = 0; iArmNumCnt < this.bArmNum; ++iArmNumCnt)
				{
					rt = this.astArmList[iArmNumCnt].construct();
					if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
					{
						return rt;
					}
				}
			}

			if (VERSION_dwBp <= cutVer)
			{
				rt = srcBuf.readUInt32(ref this.dwBp);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
				{
					return rt;
				}
			}
			else
			{
				// Fields absent from an older layout are zeroed, so values left over from an
				// earlier unpack do not survive.
				this.dwBp = 0;
			}

			if (VERSION_wAIID <= cutVer)
			{
				rt = srcBuf.readUInt16(ref this.wAIID);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
				{
					return rt;
				}
			}
			else
			{
				this.wAIID = 0;
			}

			return rt;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		/// <summary>
		/// Reads a fixed layout. All 5 raider slots and, from version 41, all 6 arm slots are read
		/// whatever the counts say; the counts only tell how many of those slots are meaningful.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();

			tsf4g_tdr_csharp.TdrError.ErrorType rt = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;


			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}


			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			rt = srcBuf.readInt32(ref this.iID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
			{
				return rt;
			}

			rt = srcBuf.readUInt8(ref this.bLevel);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
			{
				return rt;
			}

			rt = srcBuf.readUInt8(ref this.bRank);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
			{
				return rt;
			}

			rt = srcBuf.readUInt8(ref this.bStar);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
			{
				return rt;
			}

			rt = srcBuf.readUInt8(ref this.bRaiderNum);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
			{
				return rt;
			}


			// The array is grown to the full 5 slots when needed, because the loop below reads
			// every slot regardless of bRaiderNum.
			if (astRaiderList.Length < 5)
			{
				astRaiderList = new TRankRaiderInfo[5];
				for (int i = 0; i < 5; i++)
				{
					astRaiderList[i] = new TRankRaiderInfo();
				}
			}

			int iRaiderNumCnt;
			for(iRaiderNumCnt = 0; iRaiderNumCnt < 5; ++iRaiderNumCnt)
			{
				rt = this.astRaiderList[iRaiderNumCnt].load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
				{
					return rt;
				}
			}

			if (VERSION_bArmNum <= cutVer)
			{
				rt = srcBuf.readUInt8(ref this.bArmNum);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
				{
					return rt;
				}
			}
			else
			{
				this.bArmNum = 0;
			}

			if (VERSION_astArmList <= cutVer)
			{

				if (astArmList.Length < 6)
				{
					astArmList = new TRankTankArmInfo[6];
					for (int i = 0; i < 6; i++)
					{
						astArmList[i] = new TRankTankArmInfo();
					}
				}

				int iArmNumCnt;
				// Exactly 6 arm entries are read from the data here, independent of bArmNum.
				for(iArmNumCnt = 0; iArmNumCnt < 6; ++iArmNumCnt)
				{
					rt = this.astArmList[iArmNumCnt].load(ref srcBuf, cutVer);
					if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
					{
						return rt;
					}
				}
			}
			else
			{

				// Before version 41 there are no arm entries in the data, so all 6 slots are reset
				// through construct.
				int iArmNumCnt;
				for(iArmNumCnt = 0; iArmNumCnt < 6; ++iArmNumCnt)
				{
					rt = this.astArmList[iArmNumCnt].construct();
					if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
					{
						return rt;
					}
				}
			}

			if (VERSION_dwBp <= cutVer)
			{
				rt = srcBuf.readUInt32(ref this.dwBp);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
				{
					return rt;
				}
			}
			else
			{
				this.dwBp = 0;
			}

			if (VERSION_wAIID <= cutVer)
			{
				rt = srcBuf.readUInt16(ref this.wAIID);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt )
				{
					return rt;
				}
			}
			else
			{
				this.wAIID = 0;
			}

			return rt;
		}

		/// <summary>
		/// Builds the text in a new visual buffer and returns it in buffer even when printing stops
		/// at an error, so the text then holds what was printed up to that point.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();

			return iRet;
		}

		/// <summary>
		/// Prints each field as one line at the given indent, using the shown format strings, and
		/// prints nested entries through their own visualize.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf,  int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType rt = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			rt = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", this.iID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt)
			{
				return rt;
			}

			rt = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bLevel]", "0x{0:x2}", this.bLevel);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt)
			{
				return rt;
			}

			rt = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bRank]", "0x{0:x2}", this.bRank);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt)
			{
				return rt;
			}

			rt = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bStar]", "0x{0:x2}", this.bStar);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt)
			{
				return rt;
			}

			rt = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bRaiderNum]", "0x{0:x2}", this.bRaiderNum);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt)
			{
				return rt;
			}

			// The count line is printed before this check, so a count above 5 appears in the
			// output just before the error is returned.
			if (5 < this.bRaiderNum)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			int iRaiderNumCnt;
			for(iRaiderNumCnt = 0; iRaiderNumCnt < this.bRaiderNum; ++iRaiderNumCnt)
			{
				// Empty slots within the count are skipped without any output or error.
				if (this.astRaiderList[iRaiderNumCnt] != null) 
				{
					rt = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astRaiderList]", iRaiderNumCnt, true);
					if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt)
					{
						return rt;
					}

					// A negative indent is passed down unchanged. Otherwise nested entries are
					// printed one level deeper; for example, indent 2 gives 3.
					if(0 > indent)
					{
						rt = this.astRaiderList[iRaiderNumCnt].visualize(ref destBuf, indent, separator);
					}
					else
					{
						rt = this.astRaiderList[iRaiderNumCnt].visualize(ref destBuf, indent + 1, separator);
					}

					if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt)
					{
						return rt;
					}
				}
			}

			rt = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bArmNum]", "0x{0:x2}", this.bArmNum);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt)
			{
				return rt;
			}

			if (6 < this.bArmNum)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			int iArmNumCnt;
			for(iArmNumCnt = 0; iArmNumCnt < this.bArmNum; ++iArmNumCnt)
			{
				if (this.astArmList[iArmNumCnt] != null) 
				{
					rt = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astArmList]", iArmNumCnt, true);
					if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt)
					{
						return rt;
					}

					if(0 > indent)
					{
						rt = this.astArmList[iArmNumCnt].visualize(ref destBuf, indent, separator);
					}
					else
					{
						rt = this.astArmList[iArmNumCnt].visualize(ref destBuf, indent + 1, separator);
					}

					if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt)
					{
						return rt;
					}
				}
			}

			// dwBp and wAIID are printed unconditionally, because visualize takes no cutVer.
			rt = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwBp]", "{0:d}", this.dwBp);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt)
			{
				return rt;
			}

			rt = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wAIID]", "{0:d}", this.wAIID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != rt)
			{
				return rt;
			}


			return rt;
		}

		/// <summary>
		/// Wraps the array and calls the buffer overload. Apart from the buffer-parameter error,
		/// the result is always TDR_ERR_HAVE_NOT_SET_SIZEINFO, and sizeInfo is left unchanged.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer,  int size, ref uint sizeInfo)
		{
			if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
