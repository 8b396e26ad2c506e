/*
 * Defines three TDR-serializable record types: a table of up to 300 ResShopDesc entries, a single
 * sign-in reward row, and a table of up to 366 such rows. Each type offers pack and unpack, a load
 * for a full fixed-size image, text visualization and a getSizeInfo entry point. Every byte[]
 * overload checks the array, wraps it in a TdrReadBuf, TdrWriteBuf or TdrVisualBuf, and delegates
 * to the buffer-object overload. Those overloads clamp cutVer to CURRVERSION before working. The
 * tables write or read iTotal first, then only that many elements in pack and unpack, but every
 * slot in load.
 */
using System;
using tsf4g_tdr_csharp;



namespace conf
{
public class ResShopDescTab 
:tsf4g_csharp_interface , tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
	/// <summary>
	/// Fills all 300 slots with fresh elements, so pack, unpack and load can index any slot below
	/// 300 without a null check.
	/// </summary>
	public ResShopDescTab ()
	{
		astData = new ResShopDesc[300]; 
		for (int indexastData = 0;indexastData < 300; ++indexastData)
		{
				astData[indexastData] = new ResShopDesc();
		}
	}

	
	/// <summary>
	/// Number of leading astData slots in use; pack, unpack and visualize reject values below 0 or
	/// above 300.
	/// </summary>
	public int iTotal;	
	/// <summary>
	/// Starts with 300 slots. Unpack only replaces it when it is shorter than iTotal, so Length can
	/// exceed iTotal and slots past it keep older data.
	/// </summary>
	public ResShopDesc[] astData;			    /*   [0, 300) */
	
	/// <summary>
	/// Range of accepted cut versions. A cutVer of 0 or above CURRVERSION is replaced by
	/// CURRVERSION, so with both at 1 any caller value becomes 1.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	
	/// <summary>
	/// Does no work and always reports success.
	/// </summary>
	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	
	/// <summary>
	/// Rejects a null or empty array, or a size larger than the array. Only on success are buffer
	/// and usedSize replaced, from getBeginPtr and getUsedSize; on failure both keep their old
	/// values.
	/// </summary>
	public TdrError.ErrorType pack(ref byte[] buffer,  int size, ref int usedSize , uint cutVer )
	{
		if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}		

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);		
		
		TdrError.ErrorType iRet = pack(ref destBuf , cutVer);
		if( TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{					
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();			
		}

		return iRet;
	}

	
	/// <summary>
	/// Example: cutVer 0 becomes 1 and cutVer 5 becomes 1, then every element is packed with that
	/// same value.
	/// </summary>
	public TdrError.ErrorType pack( ref TdrWriteBuf destBuf,  uint cutVer )
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
		   	cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// The count is written before it is checked, so the error returns below still leave these
		// four bytes in destBuf.
		iRet = destBuf.writeInt32( iTotal);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{					
			return iRet;
		}
		if (0 > iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}	
		if (300 < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// astData is a public field and may have been replaced. For example, Length 10 with iTotal
		// 12 returns TDR_ERR_VAR_ARRAY_CONFLICT instead of indexing past the end.
		if (astData.Length < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}
    	// Only the first iTotal elements are written, in slot order. The first element that fails
    	// stops the loop and its error is returned.
    	for (int indexastData = 0;indexastData < iTotal; ++indexastData)
		{
			iRet = astData[indexastData].pack(ref  destBuf, cutVer);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{
        		return iRet;
			}
		}

		return iRet;
	}

	
	/// <summary>
	/// usedSize is set even when unpacking fails, so the caller learns how many bytes were consumed
	/// before the error.
	/// </summary>
	public  TdrError.ErrorType unpack(ref byte[] buffer,  int size ,ref int usedSize , uint cutVer )
	{
		if (buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = unpack(ref  srcBuf , cutVer);
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}

		
	public  TdrError.ErrorType unpack( ref TdrReadBuf srcBuf,  uint cutVer )
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		if (0 == cutVer || CURRVERSION < cutVer)
		{
		   	cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}	
		

		// Reads straight into the field, so a negative or oversized count stays in iTotal after
		// the error return.
		iRet = srcBuf.readInt32(ref this.iTotal);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		if (0 > iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}


		if (300 < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		
		// Grows the array to exactly iTotal slots only when it is too short. An array that is
		// already large enough is reused, and its elements are overwritten in place.
		if (astData.Length < iTotal)
		{
			astData = new ResShopDesc[iTotal];
			for (int indexastData = 0;indexastData < iTotal; ++indexastData)
			{
					astData[indexastData] = new ResShopDesc();
			}
		}
    	for (int indexastData = 0;indexastData < iTotal; ++indexastData)
		{
			iRet = astData[indexastData].unpack(ref  srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
        		return iRet;
			}
		}
		return iRet;
	}
	
	/// <summary>
	/// Same argument checks as unpack; usedSize is likewise reported even on failure.
	/// </summary>
	public  TdrError.ErrorType load(ref byte[] buffer,  int size ,ref int usedSize , uint cutVer )
	{
		if (buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = load(ref  srcBuf , cutVer);
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}
		
	/// <summary>
	/// Unlike unpack, iTotal is read with no range check and all 300 slots are then loaded. The
	/// input must therefore hold the count followed by 300 element images, whatever iTotal says.
	/// </summary>
	public  TdrError.ErrorType load( ref TdrReadBuf srcBuf,  uint cutVer )
	{
		srcBuf.disableEndian();
		
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		if (0 == cutVer || CURRVERSION < cutVer)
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


		// Makes sure at least 300 slots exist. A longer array is kept, and only its first 300
		// slots are loaded.
		if (astData.Length < 300)
		{
			astData = new ResShopDesc[300];
			for (int indexastData = 0;indexastData < 300; ++indexastData)
			{
					astData[indexastData] = new ResShopDesc();
			}
		}
    	for (int indexastData = 0;indexastData < 300; ++indexastData)
		{
			iRet = astData[indexastData].load(ref  srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
        		return iRet;
			}
		}
		return iRet;
	}
	
	/// <summary>
	/// Always starts from a fresh TdrVisualBuf and returns its text even when visualization fails,
	/// so a caller may receive partial output.
	/// </summary>
	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf destBuf = new TdrVisualBuf();
		TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return iRet;
	}
	
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


		// The count is printed before it is range-checked, so the text for a bad count still
		// contains it.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		if (0 > iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}


		if (300 < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		
    	// Null slots are skipped silently. Slots are not checked against astData.Length here,
    	// unlike in pack.
    	for (int indexastData = 0;indexastData < iTotal; ++indexastData)
		{
			if (null == astData[indexastData])
			{
				continue;
			}
			// Emits the [astData] label with the slot index; the element's own fields follow from
			// the visualize call below.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", indexastData, true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// A negative indent is passed on unchanged, while a non-negative one goes one level
			// deeper. For example, indent 0 prints elements at 1, and -1 stays -1.
			if (0 > indent)
			{
				iRet = astData[indexastData].visualize(ref  destBuf, indent, separator);
			}
			else
			{
				iRet = astData[indexastData].visualize(ref  destBuf, indent + 1, separator);
			}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		}

		return iRet;
	}	
	
	
	/// <summary>
	/// buffer must not be null, because GetLength is called on it without a check. After the size
	/// check, the result always comes from the overload below.
	/// </summary>
	public  TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		return getSizeInfo(srcBuf, ref sizeInfo);
	}
	
	/// <summary>
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
	/// </summary>
	public  TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

}
/// <summary>
/// One sign-in row of five scalars, always written and read in this order: iID and iItemID as
/// int32, wItemNum as uint16, then the two byte fields as uint8, 12 bytes in all.
/// </summary>
public class ResSignIn 
:tsf4g_csharp_interface , tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
	public ResSignIn ()
	{
	}

	
	public int iID;	
	public int iItemID;	
	public ushort wItemNum;	
	public byte bVipAdditionAwardNum;	
	public byte bLeastVipLevel;	
	
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	
	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	
	/// <summary>
	/// Same checks and result handling as the table pack: buffer and usedSize change only on
	/// success.
	/// </summary>
	public TdrError.ErrorType pack(ref byte[] buffer,  int size, ref int usedSize , uint cutVer )
	{
		if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}		

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);		
		
		TdrError.ErrorType iRet = pack(ref destBuf , cutVer);
		if( TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{					
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();			
		}

		return iRet;
	}

	
	/// <summary>
	/// The write order here must match unpack and load field for field. Reordering or resizing any
	/// field shifts every later field, and every later row in a table.
	/// </summary>
	public TdrError.ErrorType pack( ref TdrWriteBuf destBuf,  uint cutVer )
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
		   	cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = destBuf.writeInt32( iID);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{					
			return iRet;
		}
		iRet = destBuf.writeInt32( iItemID);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{					
			return iRet;
		}
		iRet = destBuf.writeUInt16( wItemNum);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{					
			return iRet;
		}
		iRet = destBuf.writeUInt8( bVipAdditionAwardNum);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{					
			return iRet;
		}
		iRet = destBuf.writeUInt8( bLeastVipLevel);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{					
			return iRet;
		}

		return iRet;
	}

	
	/// <summary>
	/// usedSize is reported even on failure, showing how far reading got.
	/// </summary>
	public  TdrError.ErrorType unpack(ref byte[] buffer,  int size ,ref int usedSize , uint cutVer )
	{
		if (buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = unpack(ref  srcBuf , cutVer);
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}

		
	/// <summary>
	/// Fields are read in pack order directly into this object. On an error, earlier fields are
	/// already overwritten and later ones keep their old values.
	/// </summary>
	public  TdrError.ErrorType unpack( ref TdrReadBuf srcBuf,  uint cutVer )
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		if (0 == cutVer || CURRVERSION < cutVer)
		{
		   	cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}	
		
		iRet = srcBuf.readInt32(ref this.iID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readInt32(ref this.iItemID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt16(ref this.wItemNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt8(ref this.bVipAdditionAwardNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt8(ref this.bLeastVipLevel);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		return iRet;
	}
	
	public  TdrError.ErrorType load(ref byte[] buffer,  int size ,ref int usedSize , uint cutVer )
	{
		if (buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = load(ref  srcBuf , cutVer);
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}
		
	/// <summary>
	/// Reads the same field sequence as unpack, after calling disableEndian on the source buffer.
	/// </summary>
	public  TdrError.ErrorType load( ref TdrReadBuf srcBuf,  uint cutVer )
	{
		srcBuf.disableEndian();
		
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		if (0 == cutVer || CURRVERSION < cutVer)
		{
		   	cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}	
		
		iRet = srcBuf.readInt32(ref this.iID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readInt32(ref this.iItemID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt16(ref this.wItemNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt8(ref this.bVipAdditionAwardNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readUInt8(ref this.bLeastVipLevel);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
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
	
	/// <summary>
	/// Prints every field even when its value is zero, stopping at the first printVariable error.
	/// </summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemID]", "{0:d}", iItemID);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wItemNum]", "{0:d}", wItemNum);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		// The byte fields are shown as two-digit hex, for example 10 as 0x0a, while the wider
		// integers use decimal.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bVipAdditionAwardNum]", "0x{0:x2}", bVipAdditionAwardNum);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bLeastVipLevel]", "0x{0:x2}", bLeastVipLevel);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		return iRet;
	}	
	
	
	/// <summary>
	/// As in the shop table, buffer must be non-null, and the delegate's fixed error is what comes
	/// back.
	/// </summary>
	public  TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		return getSizeInfo(srcBuf, ref sizeInfo);
	}
	
	public  TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

}
/// <summary>
/// Same layout and rules as ResShopDescTab, but with capacity 366 of ResSignIn. A full load image
/// is 4 + 366 × 12 = 4396 bytes.
/// </summary>
public class ResSignInTab 
:tsf4g_csharp_interface , tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
	/// <summary>
	/// Preallocates all 366 rows so that load and pack can index any slot below 366.
	/// </summary>
	public ResSignInTab ()
	{
		astData = new ResSignIn[366]; 
		for (int indexastData = 0;indexastData < 366; ++indexastData)
		{
				astData[indexastData] = new ResSignIn();
		}
	}

	
	/// <summary>
	/// Valid range is 0 to 366. Only pack, unpack and visualize enforce it; load stores whatever it
	/// reads.
	/// </summary>
	public int iTotal;	
	public ResSignIn[] astData;			    /*   [0, 366) */
	
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	
	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	
	public TdrError.ErrorType pack(ref byte[] buffer,  int size, ref int usedSize , uint cutVer )
	{
		if (buffer == null || buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}		

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);		
		
		TdrError.ErrorType iRet = pack(ref destBuf , cutVer);
		if( TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{					
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();			
		}

		return iRet;
	}

	
	/// <summary>
	/// cutVer handling matches the other types: 0 or above 1 becomes 1 before the count is written.
	/// </summary>
	public TdrError.ErrorType pack( ref TdrWriteBuf destBuf,  uint cutVer )
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
		   	cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = destBuf.writeInt32( iTotal);
		if( TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{					
			return iRet;
		}
		if (0 > iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}	
		// Example: iTotal 367 returns TDR_ERR_REFER_SURPASS_COUNT, after the four count bytes have
		// already been written.
		if (366 < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// Catches an astData that outside code has replaced with a shorter array.
		if (astData.Length < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}
    	for (int indexastData = 0;indexastData < iTotal; ++indexastData)
		{
			iRet = astData[indexastData].pack(ref  destBuf, cutVer);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{
        		return iRet;
			}
		}

		return iRet;
	}

	
	public  TdrError.ErrorType unpack(ref byte[] buffer,  int size ,ref int usedSize , uint cutVer )
	{
		if (buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = unpack(ref  srcBuf , cutVer);
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}

		
	/// <summary>
	/// Validates the count in the same order as pack: negative first, then over 366, then array
	/// length.
	/// </summary>
	public  TdrError.ErrorType unpack( ref TdrReadBuf srcBuf,  uint cutVer )
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		if (0 == cutVer || CURRVERSION < cutVer)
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
		if (0 > iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}


		if (366 < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		
		// With the default 366-slot array this never triggers. If astData was replaced with 100
		// slots and iTotal is 200, a new 200-slot array of fresh rows is built.
		if (astData.Length < iTotal)
		{
			astData = new ResSignIn[iTotal];
			for (int indexastData = 0;indexastData < iTotal; ++indexastData)
			{
					astData[indexastData] = new ResSignIn();
			}
		}
    	for (int indexastData = 0;indexastData < iTotal; ++indexastData)
		{
			iRet = astData[indexastData].unpack(ref  srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
        		return iRet;
			}
		}
		return iRet;
	}
	
	public  TdrError.ErrorType load(ref byte[] buffer,  int size ,ref int usedSize , uint cutVer )
	{
		if (buffer == null || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		TdrError.ErrorType iRet = load(ref  srcBuf , cutVer);
		usedSize = srcBuf.getUsedSize();
		
		return iRet;
	}
		
	/// <summary>
	/// Reads iTotal without checks, then loads all 366 rows. A short buffer fails partway, and the
	/// rows already loaded stay changed.
	/// </summary>
	public  TdrError.ErrorType load( ref TdrReadBuf srcBuf,  uint cutVer )
	{
		srcBuf.disableEndian();
		
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		if (0 == cutVer || CURRVERSION < cutVer)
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


		// Ensures at least 366 slots. A longer array is kept, and only its first 366 slots are
		// filled.
		if (astData.Length < 366)
		{
			astData = new ResSignIn[366];
			for (int indexastData = 0;indexastData < 366; ++indexastData)
			{
					astData[indexastData] = new ResSignIn();
			}
		}
    	for (int indexastData = 0;indexastData < 366; ++indexastData)
		{
			iRet = astData[indexastData].load(ref  srcBuf, cutVer);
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
	
	/// <summary>
	/// Text output stops at the first failure, and the string overload still returns whatever was
	/// printed up to that point.
	/// </summary>
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
		if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		if (0 > iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}


		if (366 < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		
    	for (int indexastData = 0;indexastData < iTotal; ++indexastData)
		{
			if (null == astData[indexastData])
			{
				continue;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", indexastData, true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// Nests each row one indent level deeper unless indent is negative, in which case it
			// is passed on unchanged.
			if (0 > indent)
			{
				iRet = astData[indexastData].visualize(ref  destBuf, indent, separator);
			}
			else
			{
				iRet = astData[indexastData].visualize(ref  destBuf, indent + 1, separator);
			}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		}

		return iRet;
	}	
	
	
	public  TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0 || (size > buffer.GetLength(0)))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

		return getSizeInfo(srcBuf, ref sizeInfo);
	}
	
	/// <summary>
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or setting sizeInfo.
	/// </summary>
	public  TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

}
}
