/*
 * Serializes a count-prefixed list of CSPickedBuffUnit entries through the TDR buffer types. Each
 * byte-array entry point checks the buffer, wraps it in a TdrWriteBuf or TdrReadBuf, and passes it
 * to the overload that takes that buffer. That overload handles the sbyte chBuffCount and then
 * calls CSPickedBuffUnit's method of the same name on the same buffer for each entry. pack and
 * unpack move only the first chBuffCount entries, while load always walks all 32 slots. visualize
 * prints the count and then each counted entry one level deeper.
 */
using tsf4g_tdr_csharp;
namespace cs
{
	public class CSPickedBuffList : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Number of leading entries in astBuffList that pack, unpack and visualize treat as live;
		/// all three reject values below 0 or above 32.
		/// </summary>
		public sbyte chBuffCount;
		public CSPickedBuffUnit[] astBuffList;
		public CSPickedBuffList ()
		{
			// Preallocates the 32-slot maximum with non-null units, so pack, unpack and load can
			// index any slot up to the limit without allocating first.
			astBuffList = new CSPickedBuffUnit[32];
			for(int i = 0; i < 32; i++){
				astBuffList[i] = new CSPickedBuffUnit();
			}
		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;	
		}
		/// <summary>
		/// size bounds the write and may not exceed buffer's length. buffer is replaced and
		/// usedSize set only when packing succeeds; on any error both stay as passed in.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			
			TdrError.ErrorType ret = pack(ref destBuf, cutVer);
			if(ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return ret;
		}
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			// Version clamp: 0 means current, and any request newer than CURRVERSION falls back to
			// it, so a cutVer of 5 becomes 1.
			if(cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The count byte is written before the range checks below, so a rejected count returns
			// its error with that byte already in destBuf.
			ret = destBuf.writeInt8(chBuffCount);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			if(0 > chBuffCount)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if(32 < chBuffCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Rejects an astBuffList that was replaced by a shorter array; with the constructor's
			// 32 slots, every count from 0 to 32 passes.
			if(astBuffList.Length < chBuffCount)
			{
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}
			// Entries follow the count back to back. A count of 3 writes the count byte and then
			// entries 0, 1 and 2, and slots 3 to 31 are skipped.
			for(int i = 0; i < chBuffCount; i++)
			{
				ret = astBuffList[i].pack(ref destBuf, cutVer);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
			return ret;
		}
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
			// usedSize reports how far reading got, even when ret is an error.
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			if(cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readInt8(ref chBuffCount);
			
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			if(0 > chBuffCount)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if(32 < chBuffCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// Allocates exactly chBuffCount fresh units only when the current array is too short.
			// Otherwise the existing unit objects are overwritten in place, and slots past the
			// count keep their old contents.
			if(astBuffList.Length < chBuffCount)
			{
				astBuffList = new CSPickedBuffUnit[(int)chBuffCount];
				for(int idx_astBuffList = 0; idx_astBuffList < chBuffCount; idx_astBuffList++)
				{
					astBuffList[idx_astBuffList] = new CSPickedBuffUnit();
				}
			}
			for(int i = 0; i < chBuffCount; i++)
			{
				ret = astBuffList[i].unpack(ref srcBuf, cutVer);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
			return ret;
		}
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType ret = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Unlike unpack, load calls disableEndian on the reader first and does not use
			// chBuffCount for layout. The stream is one count byte followed by all 32 fixed slots.
			srcBuf.disableEndian();
			
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			if(cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readInt8( ref chBuffCount);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			// Restores a full 32-slot array if a shorter one was assigned, since the loop below
			// reads every slot from 0 to 31.
			if(astBuffList.Length < 32)
			{
				astBuffList = new CSPickedBuffUnit[32];
				for(int idx_astBuffList = 0; idx_astBuffList < 32; idx_astBuffList++)
				{
					astBuffList[idx_astBuffList] = new CSPickedBuffUnit();
				}
			}
			for(int i = 0; i < 32; i++)
			{
				ret = astBuffList[i].load(ref srcBuf, cutVer);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
			return ret;
		}
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();	
			TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// The count prints as two hex digits, so 5 appears as 0x05.
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chBuffCount]", "0x{0:x2}", chBuffCount);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			
			if(0 > chBuffCount)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if(32 < chBuffCount)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for(int i = 0; i < chBuffCount; i++)
			{
				// A null slot is skipped without printing its index line.
				if(null != astBuffList[i])
				{
					ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astBuffList]", i, true);
					if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					{
						return ret;
					}
					
					// A negative indent is passed to the entry unchanged. Otherwise each entry
					// nests one level deeper, so indent 0 prints entry fields at 1.
					if (0 > indent)
					{
						ret = astBuffList[i].visualize(ref destBuf, indent, separator);
						if (ret !=TdrError.ErrorType.TDR_NO_ERROR)
						{
							return ret;
						}
					}
					else
					{
						ret = astBuffList[i].visualize(ref destBuf, indent + 1, separator);
						if (ret !=TdrError.ErrorType.TDR_NO_ERROR)
						{
							return ret;
						}
					}
				}
			}
			
			return ret;
		}
		/// <summary>
		/// Checks only the buffer bounds. The overload it forwards to returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo as passed.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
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
	}
}
