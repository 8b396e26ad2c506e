/*
 * Holds one rank record made of nine integer fields followed by two three-element integer arrays,
 * and copies it to and from TDR byte buffers. The byte-array overloads of pack, unpack and load
 * validate the array, wrap it in a TdrWriteBuf or TdrReadBuf, and pass it to the buffer overloads.
 * Those overloads normalize cutVer and then write or read every field in declaration order, so
 * pack, unpack and load must keep the same order and widths. visualize prints each field on its
 * own labelled line, followed by both arrays.
 */
using tsf4g_tdr_csharp;

namespace conf
{
/**
* ResRank
*/
public  class ResRank : tsf4g_csharp_interface,IPackable,IUnpackable
{	
	
	
	/// <summary>
	/// Fields are serialized in declaration order: int fields take four bytes and short fields two,
	/// which with the two arrays gives 52 bytes per record.
	/// </summary>
	public int iID;
	public int iUnlockAchievements;
	/// <summary>
	/// Short fields go through writeInt16 and readInt16; changing one to int alters the layout and
	/// shifts every later field.
	/// </summary>
	public short nBPBonus;
	public short nSalaryFactor;
	public int iBonusAttr;
	public int iBonusValue;
	public int iGold;
	public short nCoupon;
	public short nStamina;
	/// <summary>
	/// Holds three entries, allocated by the constructor; pack, unpack, load and visualize index 0
	/// to 2 without checking the length.
	/// </summary>
	public int[] GiftID;	
	/// <summary>
	/// Paired by index with GiftID, also three entries, and written after all of GiftID rather than
	/// interleaved with it.
	/// </summary>
	public int[] GiftNum;	

	/// <summary>
	/// Version bounds for cutVer. Since both are 1, any cutVer normalizes to 1, and the too-small
	/// error cannot be returned while they stay equal.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	
	
	/// <summary>
	/// Only the arrays need allocation; the scalar fields start at zero.
	/// </summary>
	public ResRank()
	{
		GiftID = new int[3];
		GiftNum = new int[3];
		
	}
	
	/** 初始化结构体 */
	public TdrError.ErrorType construct ()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}
	
	/** 将ResRank打包 */
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// A size of 60 against a 52-byte array fails here, before any bytes are written.
		if( (buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size); 
		TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
		// usedSize and buffer are assigned only on success, so a failed pack leaves the caller's
		// usedSize in place.
		if(ret == 0)
		{
			buffer	= destBuf.getBeginPtr();
			usedSize	= destBuf.getUsedSize() ;
		}
		return ret;
	}
	
	/** 将ResRank打包到pstWriteCtl控制的缓冲区中 */
	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		// A cutVer of 0 or above CURRVERSION selects the current version, so 0 and 7 both become
		// 1.
		if( cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if(BASEVERSION > cutVer)return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		// Byte offsets from the start of the record: iID at 0, iUnlockAchievements at 4, nBPBonus
		// at 8, nSalaryFactor at 10 and iBonusAttr at 12.
		ret = destBuf.writeInt32(iID);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = destBuf.writeInt32(iUnlockAchievements);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = destBuf.writeInt16(nBPBonus);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = destBuf.writeInt16(nSalaryFactor);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = destBuf.writeInt32(iBonusAttr);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = destBuf.writeInt32(iBonusValue);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		// iBonusValue sits at 16, iGold at 20, nCoupon at 24 and nStamina at 26, so the arrays
		// begin at byte 28.
		ret = destBuf.writeInt32(iGold);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = destBuf.writeInt16(nCoupon);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = destBuf.writeInt16(nStamina);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		// GiftID occupies bytes 28 to 39 and GiftNum bytes 40 to 51, ending the 52-byte record.
		for (int i=0;i<3&&i >=0;i++)
		{
			ret = destBuf.writeInt32(GiftID[i]);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		}
		for (int i=0;i<3&&i >=0;i++)
		{
			ret = destBuf.writeInt32(GiftNum[i]);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		}

		// Any failed write returns at once, so the buffer then holds only the fields written
		// before it.
		return ret;	
	}
	
	/** 从buffer中将ResRank解包 */
	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if( (buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
		// usedSize is set even after a failed read, showing how many bytes were consumed.
		usedSize = srcBuf.getUsedSize();
		return ret;
	}
	
	/** 从pstReadCtl控制的缓冲区中将ResRank解包 */
	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if( cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if(BASEVERSION > cutVer)return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		// Reads mirror pack exactly. Any read error ends the method at once, and fields already
		// read keep their new values.
		ret = srcBuf.readInt32(ref iID);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt32(ref iUnlockAchievements);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt16(ref nBPBonus);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt16(ref nSalaryFactor);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt32(ref iBonusAttr);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt32(ref iBonusValue);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt32(ref iGold);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt16(ref nCoupon);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt16(ref nStamina);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		for (int i=0;i<3&&i >=0;i++)
		{
			// Values are read straight into the existing arrays, so GiftID and GiftNum must
			// already have at least three entries.
			ret = srcBuf.readInt32(ref GiftID[i]);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		}
		for (int i=0;i<3&&i >=0;i++)
		{
			ret = srcBuf.readInt32(ref GiftNum[i]);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		}
		return ret;		
	}

	/** 从buffer中将ResRank进行load操作 */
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
	
	/** 将load到pstReadCtl控制的缓冲区中ResRank */
	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// load calls disableEndian on the read buffer before reading; otherwise it reads the same
		// fields in the same order as unpack.
		srcBuf.disableEndian();
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if( cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if(BASEVERSION > cutVer)return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		// Because this layout matches unpack and pack, any change to field order or width must be
		// made in all three methods together.
		ret = srcBuf.readInt32(ref iID);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt32(ref iUnlockAchievements);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt16(ref nBPBonus);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt16(ref nSalaryFactor);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt32(ref iBonusAttr);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt32(ref iBonusValue);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt32(ref iGold);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt16(ref nCoupon);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		ret = srcBuf.readInt16(ref nStamina);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		for (int i=0;i<3&&i >=0;i++)
		{
			ret = srcBuf.readInt32(ref GiftID[i]);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		}
		for (int i=0;i<3&&i >=0;i++)
		{
			ret = srcBuf.readInt32(ref GiftNum[i]);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		}
		return ret;		
	}
	
	/** 将ResRank可视化打印 */
	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
	          TdrVisualBuf destBuf = new TdrVisualBuf();
	          TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
	          buffer = destBuf.getVisualBuf();
	          return ret;		
	}
	
	/** 将ResRank可视化打印到control指向的缓冲区 */
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		// Each scalar is printed with its bracketed name and the {0:d} format, in the same order
		// as the binary layout.
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]","{0:d}",iID);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;};
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iUnlockAchievements]","{0:d}",iUnlockAchievements);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;};
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nBPBonus]","{0:d}",nBPBonus);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;};
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nSalaryFactor]","{0:d}",nSalaryFactor);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;};
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBonusAttr]","{0:d}",iBonusAttr);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;};
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBonusValue]","{0:d}",iBonusValue);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;};
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGold]","{0:d}",iGold);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;};
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nCoupon]","{0:d}",nCoupon);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;};
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nStamina]","{0:d}",nStamina);
		if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;};
		// printArray writes the label with the element count 3; the loop then appends each value,
		// and one separator closes the array.
		ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[GiftID]", 3);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;};
		for (int i=0; i<3;i++)
		{
			ret = destBuf.sprintf("{0:d}", GiftID[i]);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		}
		ret = destBuf.sprintf("{0}", separator);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		// GiftNum follows the same pattern: a label with count 3, three values, then a closing
		// separator.
		ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[GiftNum]", 3);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;};
		for (int i=0; i<3;i++)
		{
			ret = destBuf.sprintf("{0:d}", GiftNum[i]);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}
		}
		ret = destBuf.sprintf("{0}", separator);if(ret != TdrError.ErrorType.TDR_NO_ERROR){return ret;}

		return ret;
	}
	

	/// <summary>
	/// This overload only validates and wraps the buffer; the result always comes from the overload
	/// below.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if( (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return this.getSizeInfo(srcBuf, ref sizeInfo);
	}
	
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
				// No size information is defined for this record, so every call reports it as
				// unset.
				return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
	
	

	
}
}
