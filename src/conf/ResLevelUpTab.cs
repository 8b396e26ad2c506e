/*
 * Holds a table of up to 200 ResLevelUp records, preceded by a 32-bit count, and moves it between
 * objects and TDR byte buffers. The byte-array overloads of pack, unpack and load check the
 * buffer, wrap it in a TdrWriteBuf or TdrReadBuf, and pass it to the buffer overloads. Those
 * overloads normalize cutVer and then handle iTotal followed by each record in order. pack and
 * unpack treat iTotal as the number of records present, while load reads the count and then always
 * reads 200 records. visualize renders the count and the first iTotal records as text.
 */
using System;
using tsf4g_tdr_csharp;

namespace conf
{
/**
* ResLevelUpTab
*/
public  class ResLevelUpTab : tsf4g_csharp_interface,IPackable,IUnpackable
{	
	
	
	/// <summary>
	/// Number of meaningful entries in astData; pack, unpack and visualize reject values below 0 or
	/// above 200.
	/// </summary>
	public Int32 iTotal;
	/// <summary>
	/// The constructor preallocates 200 non-null entries, so the record methods can be called on
	/// any index below 200 without a null check.
	/// </summary>
	public ResLevelUp[] astData;
	

	/// <summary>
	/// Version bounds for cutVer. With both equal to 1, every cutVer normalizes to 1, so the
	/// too-small error cannot be returned while they stay equal.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	
	
	public ResLevelUpTab()
	{
		astData = new ResLevelUp[200];
		for (int i = 0; i < 200; i++)
		{
			astData[i] = new ResLevelUp();
		}
		
	}
	
	/** 初始化结构体 */
	public TdrError.ErrorType construct ()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}
	
	/** 将ResLevelUpTab打包 */
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// The caller's size must fit in the array: a size of 12 against a 10-byte array returns
		// the invalid-buffer error before anything is written.
		if( (buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size); 
		TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
		// buffer and usedSize are updated only on success, so after a failure usedSize still holds
		// the caller's value.
		if(ret == 0)
		{
			buffer	= destBuf.getBeginPtr();
			usedSize	= destBuf.getUsedSize() ;
		}
		return ret;
	}
	
	/** 将ResLevelUpTab打包到pstWriteCtl控制的缓冲区中 */
	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		// A cutVer of 0 or above CURRVERSION selects the current version, so 0 and 5 both become
		// 1.
		if( cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if(BASEVERSION > cutVer)return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		// The count goes out first so that a reader knows how many records follow.
		ret = destBuf.writeInt32(iTotal);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		if (0 > iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (200 < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// Guards against astData having been replaced by an array shorter than the count claims.
		if (astData.Length < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}
		for (int i=0;i<iTotal&&i >=0;i++)
		{
			ret = astData[i].pack(ref destBuf, cutVer);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		}

		return ret;	
	}
	
	/** 从buffer中将ResLevelUpTab解包 */
	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if( (buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
		// usedSize is set even when unpacking fails, reporting how far reading got.
		usedSize = srcBuf.getUsedSize();
		return ret;
	}
	
	/** 从pstReadCtl控制的缓冲区中将ResLevelUpTab解包 */
	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if( cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if(BASEVERSION > cutVer)return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		ret = srcBuf.readInt32(ref iTotal);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		if (0 > iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (200 < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// When too short, the array grows to exactly iTotal entries, but it never shrinks, so
		// entries past iTotal keep whatever they held before.
		if (astData.Length < iTotal) 
		{
			astData = new ResLevelUp[iTotal];
			for (int k = 0; k < iTotal; k++)
			{
				astData[k] = new ResLevelUp();
			}
		}
		for (int i=0;i<iTotal&&i >=0;i++)
		{
			ret = astData[i].unpack(ref srcBuf, cutVer);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		}
		return ret;		
	}

	/** 从buffer中将ResLevelUpTab进行load操作 */
	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if( (buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return ret;
	}
	
	/** 将load到pstReadCtl控制的缓冲区中ResLevelUpTab */
	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// load calls disableEndian on the read buffer before any read; unpack does not.
		srcBuf.disableEndian();
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if( cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if(BASEVERSION > cutVer)return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		// The count is read here but not range-checked, and the loop below does not use it.
		ret = srcBuf.readInt32(ref iTotal);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		if (astData.Length < 200) 
		{
			astData = new ResLevelUp[200];
			for (int k = 0; k < 200; k++)
			{
				astData[k] = new ResLevelUp();
			}
		}
		// All 200 records are read regardless of iTotal, so the input must hold a full table.
		for (int i=0;i<200&&i >=0;i++)
		{
			ret = astData[i].load(ref srcBuf, cutVer);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		}
		return ret;		
	}
	
	/** 将ResLevelUpTab可视化打印 */
	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
	          TdrVisualBuf destBuf = new TdrVisualBuf();
	          TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
	          buffer = destBuf.getVisualBuf();
	          return ret;		
	}
	
	/** 将ResLevelUpTab可视化打印到control指向的缓冲区 */
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]","{0:d}",iTotal);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;};
		if (0 > iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if (200 < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		for (int i=0;i<iTotal&&i >=0;i++)
		{
			// Null entries are skipped without output, so the printed indices can have gaps.
			if (astData[i] == null)
			{
				continue;
			}
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
			 if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;};
			// A negative indent is passed through unchanged; otherwise nested records are indented
			// one level deeper.
			if (0 > indent)
			{
			     ret = astData[i].visualize(ref destBuf, indent, separator);
			}
			else
			{
			     ret = astData[i].visualize(ref destBuf, indent+1, separator);
			}
			if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;};
		}

		return ret;
	}
	

	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		// This overload only validates and wraps the buffer; the result always comes from the
		// overload below.
		if( (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return this.getSizeInfo(srcBuf, ref sizeInfo);
	}
	
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
				// No size information is defined for this type, so every call reports it as unset.
				return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
	
	

	
}
}
