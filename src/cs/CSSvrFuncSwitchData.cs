/*
 * Holds a fixed array of 20 CSSvrFuncSwitch entries and packs, unpacks, loads and prints them as
 * one block by calling the matching method on each entry in index order. The raw-array overloads
 * wrap the array in a read or write buffer and pass it to the buffer overloads. Those clamp cutVer
 * the same way the entry type does and pass that value down to every entry. No element count is
 * written, so a reader must expect exactly 20 entries. load calls disableEndian on the shared
 * buffer before reading, as each entry's load also does.
 */
using tsf4g_tdr_csharp;

namespace cs
{
	public class CSSvrFuncSwitchData : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// The constructor sizes this at 20, and pack, unpack and load index 0 through 19 without
		/// checks, so the array must keep at least 20 non-null entries.
		/// </summary>
		public CSSvrFuncSwitch[] astData;
		public CSSvrFuncSwitchData()
		{
			// Every slot is filled so that serialization never meets a null entry after
			// construction.
			astData = new CSSvrFuncSwitch[20];
			for (int i = 0;i<20; i++)
			{
				astData[i] = new CSSvrFuncSwitch();
			}		}
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			// The validation above and the success-only update of buffer and usedSize below match
			// the single-entry pack.
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
			TdrError.ErrorType iRet = this.pack(ref destBuf,cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer)
		{ 
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// This is the same clamp as in the entry type: with both constants at 1, any cutVer
			// ends as 1 before it reaches each entry.
			if ((cutVer == 0)||(CSSvrFuncSwitchData.CURRVERSION < cutVer))
			{
				cutVer = CSSvrFuncSwitchData.CURRVERSION;
			}
			if ( CSSvrFuncSwitchData.BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Entries are written back to back with no count or separator, and the first failing
			// entry stops the loop and returns its error.
			for(int i = 0;i<20;i++)
			{
				iRet = this.astData[i].pack(ref destBuf,cutVer);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null)||(buffer.GetLength(0)==0)|| (size > buffer.GetLength(0)))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf,cutVer);
			// usedSize is set on failure too, giving the used size where an entry stopped.
			usedSize = srcBuf.getUsedSize(); 
			return iRet;
		}
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer)
		{ 
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == 0)|| (CSSvrFuncSwitchData.CURRVERSION < cutVer))
			{
				cutVer = CSSvrFuncSwitchData.CURRVERSION;
			}
			if ( CSSvrFuncSwitchData.BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Entries are refilled in place, so a failure partway leaves earlier entries holding
			// new values and later ones holding old values.
			for(int i = 0;i<20;i++)
			{
				iRet = this.astData[i].unpack(ref srcBuf,cutVer);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((buffer == null)||(buffer.GetLength(0)==0)|| (size > buffer.GetLength(0)))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf,cutVer);
			usedSize = srcBuf.getUsedSize(); 
			return iRet;
		}
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{ 
			// Applied once to the shared buffer before any entry is read; each entry's load calls
			// it again.
			srcBuf.disableEndian(); 
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == 0)||(CSSvrFuncSwitchData.CURRVERSION < cutVer))
			{
				cutVer = CSSvrFuncSwitchData.CURRVERSION;
			}
			if ( CSSvrFuncSwitchData.BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			for(int i = 0;i<20;i++)
			{
				iRet = this.astData[i].load(ref srcBuf,cutVer);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			return iRet;
		}
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf,indent,separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{ 
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			for(int i = 0;i<20;i++)
			{
				// Unlike pack, unpack and load, this loop skips null slots instead of failing on
				// them.
				if ( astData[i] == null)
				{
					continue;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[astData]", i, true);
				if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
				// A negative indent is passed through unchanged; otherwise each entry is printed
				// one level deeper than its index label.
				if (0 > indent)
				{
					iRet = this.astData[i].visualize(ref destBuf,indent,separator);
				}
				else
				{
					iRet = this.astData[i].visualize(ref destBuf,indent+1,separator);
				}
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
				    return iRet;
				}
			}
			return iRet;
		}
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if ((buffer.GetLength(0)==0)|| (size > buffer.GetLength(0)))
			{
				return  TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size); return this.getSizeInfo(srcBuf,ref sizeInfo);
		}
		public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref uint sizeInfo)
		{ 
			// No size field exists for this block either, so this always reports that size info is
			// unset.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
