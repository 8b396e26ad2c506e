/*
 * Serializes and deserializes a table of up to 100 skill records through the TDR buffer types.
 * Each byte-array entry point checks the buffer, wraps it in a read or write buffer, and hands off
 * to an overload that clamps the version and processes the record count. pack and unpack write or
 * read an int32 count followed by that many ResSkill records. load reads the count, calls
 * disableEndian on the buffer first, and then reads a fixed 100 records. visualize prints the
 * count and the records as text, and getSizeInfo reports that no size field is set.
 */
using tsf4g_tdr_csharp;
namespace conf
{
	public class ResSkillTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{
		public ResSkillTab()
		{
			// Fills all 100 slots up front, so pack and visualize can index any position below
			// iTotal without creating entries.
			astSkillsPool = new ResSkill[100];
			for (int i = 0; i < 100; ++i)
			{
				this.astSkillsPool[i] = new ResSkill();
			}
		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		#region Members
		/// <summary>
		/// The number of leading entries of astSkillsPool that pack, unpack and visualize process;
		/// those three reject values below 0 or above 100.
		/// </summary>
		public int iTotal;
		public ResSkill[] astSkillsPool;

		#endregion

		#region Functions

		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

			iRet = pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// buffer and usedSize are updated only on success, so after a failed pack the
				// caller's usedSize keeps its previous value.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Version clamp: 0 or anything above CURRVERSION becomes CURRVERSION. For example, a
			// cutVer of 5 becomes 1, and a cutVer of 0 also becomes 1.
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// The count is written before its range checks, so a rejected count such as -1 or 101
			// has already been placed in destBuf when the error is returned.
			iRet = destBuf.writeInt32(this.iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR!= iRet)
			{
				return iRet;
			}

			if (0 > this.iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (100 < this.iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// astSkillsPool is a public field and may have been replaced by an array shorter than
			// iTotal; this stops the loop from indexing past its end.
			if (astSkillsPool.Length < iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}

			for(int i1=0; i1<this.iTotal; ++i1)
			{
				iRet = this.astSkillsPool[i1].pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}
			
			return iRet;
		}



		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			iRet = unpack(ref srcBuf, cutVer);
			// usedSize is set even when unpacking fails, reporting how many bytes were consumed
			// before the error.
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref this.iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR!= iRet)
			{
				return iRet;
			}

			if (0 > this.iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (100 < this.iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			if (astSkillsPool.Length < iTotal)
			{	
				// Reallocates only when the array is shorter than iTotal. Otherwise the existing
				// entries are reused, and slots past iTotal keep whatever they held before.
				astSkillsPool = new ResSkill[iTotal];
				for (int i = 0; i < iTotal; ++i)
				{
					this.astSkillsPool[i] = new ResSkill();
				}
			}

			for(int i1=0; i1<this.iTotal; ++i1)
			{
				iRet = this.astSkillsPool[i1].unpack(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}
			
			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Unlike unpack, load does not range-check iTotal; a value read from the buffer, such
			// as -3 or 500, is stored as-is.
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt32(ref this.iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// load needs at least 100 slots because it reads exactly 100 records, regardless of
			// iTotal.
			if (astSkillsPool.Length < 100)
			{	
				astSkillsPool = new ResSkill[100];

				for (int i = 0; i < 100; ++i)
				{
					this.astSkillsPool[i] = new ResSkill();
				}
			}

			for(int i1=0; i1<100; ++i1)
			{
				iRet = this.astSkillsPool[i1].load(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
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

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", this.iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			if (0 > this.iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (100 < this.iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for(int i1=0; i1<this.iTotal; ++i1)
			{
				// Null slots are skipped silently and produce no output line.
				if (null == this.astSkillsPool[i1])
				{
					continue;
				}

				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astSkillsPool]", i1, true); 
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				// A negative indent is passed through unchanged; otherwise each record is nested
				// one level deeper than the index line.
				if (0 > indent)
				{
					iRet = this.astSkillsPool[i1].visualize(ref destBuf, indent, separator);
				}
				else
				{	iRet = this.astSkillsPool[i1].visualize(ref destBuf, indent+1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}
			
			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			// Checks only the buffer length before delegating. The overload below returns
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading anything.
			if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		#endregion
		
	}
}
