/*
 * Serializes a variable-length list of up to 128 GameScore records behind a 16-bit count, wTotal.
 * The byte[] overloads of pack, unpack and load check the caller's array, wrap it in a TDR buffer
 * and hand it to the buffer overloads. Those overloads write or read wTotal first, then each
 * record through GameScore's own methods. pack and unpack touch only the first wTotal entries,
 * while load always reads all 128 slots, so the two read paths expect different input layouts.
 * visualize renders the same fields as indented text.
 */
using tsf4g_tdr_csharp;

namespace cs
{
	public class CSGameScoreS: tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public ushort wTotal;
		/// <summary>
		/// Holds 128 filled entries from construction, so pack can index any position below wTotal.
		/// unpack replaces it only when it has become shorter than wTotal, and load replaces it
		/// with a 128-entry array.
		/// </summary>
		public GameScore[] astScores = new GameScore[128];
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Filling every slot of the array built here means pack, unpack and load never meet a null
		/// entry in it.
		/// </summary>
		public CSGameScoreS()
		{
			for (int i = 0; i < 128; ++i)
			{
				this.astScores[i] = new GameScore();
			}
		}

		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}



		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// size is the number of usable bytes and may not exceed the array length. A null or
			// empty array is rejected before any buffer object is created.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			// buffer and usedSize change only on success; after an error, usedSize keeps whatever
			// value the caller passed in.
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

			// A cutVer of 0, or one above CURRVERSION, is clamped to CURRVERSION. With both
			// constants at 1, inputs 0, 1 and 5 all become 1 before the lower-bound check.
			if (0 == cutVer || CURRVERSION < cutVer)
				cutVer = CURRVERSION;
			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			// The wire layout is the 16-bit count followed by the records in index order. For
			// wTotal = 3 that is 2 bytes, then three GameScore encodings.
			iRet = destBuf.writeUInt16( this.wTotal);
			if( (TdrError.ErrorType.TDR_NO_ERROR != iRet ))
			{
				return iRet;
			}


			// Only the first wTotal entries are written; any slots after them are ignored.
			if (128 < this.wTotal)
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			if (this.astScores.Length < this.wTotal)
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;

			// A failing record stops the loop and returns its error, and the bytes already written
			// stay in destBuf.
			for (int i = 0; i < this.wTotal; ++i)
			{
				
				iRet = this.astScores[i].pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}



			return iRet;
		}


		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
			// usedSize is set even when unpacking fails, so it reports how far the reader got.
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
				cutVer = CURRVERSION;
			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			iRet = srcBuf.readUInt16(ref this.wTotal);
			if( (TdrError.ErrorType.TDR_NO_ERROR != iRet ))
			{
				return iRet;
			}


			// A count above 128 is rejected, but by then it has already been stored in wTotal.
			if (128 < this.wTotal)
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			// The array is grown to exactly wTotal fresh entries only when it is too short.
			// Otherwise existing entries are overwritten in place, and slots past wTotal keep
			// their old contents.
			if (this.astScores.Length < this.wTotal)
			{
				this.astScores = new GameScore[this.wTotal];
				for (int i = 0; i < this.wTotal; ++i)
				{
					this.astScores[i] = new GameScore();
				}
			}

			for (int i = 0; i < this.wTotal; ++i)
			{
				iRet = this.astScores[i].unpack(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}



			return iRet;
		}


		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}


		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Unlike unpack, load turns off endian handling on the reader before any field is
			// read.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
				cutVer = CURRVERSION;
			if (BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			iRet = srcBuf.readUInt16(ref this.wTotal);
			if( (TdrError.ErrorType.TDR_NO_ERROR != iRet ))
			{
				return iRet;
			}

			// load expects a fixed layout: the count followed by all 128 record slots, whatever
			// wTotal says. The array must therefore hold at least 128 entries.
			if (this.astScores.Length < 128)
			{
				this.astScores = new GameScore[128];
				for (int i = 0; i < 128; ++i)
				{
					this.astScores[i] = new GameScore();
				}
			}

			// With wTotal = 3 the input must still carry 128 GameScore records. The count is
			// stored but does not limit the reads.
			for (int i = 0; i < 128; ++i)
			{
				iRet = this.astScores[i].load(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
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

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wTotal]", "{0:d}", this.wTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			// Each entry is printed under the label [astScores] with its index, and null entries
			// are skipped instead of causing a failure.
			if (128 < this.wTotal)
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			for (int i = 0; i < this.wTotal; ++i)
			{
				if (this.astScores[i] == null)
				    continue;
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astScores]", i, true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
				// A negative indent is passed unchanged to nested records, while a non-negative
				// one grows by one level for each nesting.
				if (0 > indent)
				{
					iRet = this.astScores[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = this.astScores[i].visualize(ref destBuf, indent + 1, separator);
				}

				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Checks the buffer like the other wrappers, but the result comes from the overload below.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Always reports that no size info is set, and sizeInfo is never written.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}
}
