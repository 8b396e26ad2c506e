/*
 * Converts a role list between objects and TDR buffers. The record holds a 32-bit
 * iSelFightTankRoleID, a 16-bit count wTankNum, TankRoleDB entries, and a 5-byte szRaiderRole
 * block that is present only when cutVer is at least 12. The byte-array wrappers validate the
 * array and delegate to the buffer overloads, which clamp cutVer and hand each entry to its own
 * TankRoleDB method with that cutVer. pack and unpack process only the first wTankNum entries
 * while load always reads 15, so the two readers expect different entry counts unless wTankNum is
 * 15. visualize prints the counted entries one indent level deeper than the list.
 */
using tsf4g_tdr_csharp;
namespace cs
{
public class TankRoleListDataDB : tsf4g_csharp_interface,tsf4g_tdr_csharp.IPackable,tsf4g_tdr_csharp.IUnpackable
{
	public int iSelFightTankRoleID;
	
	/// <summary>
	/// Counts the valid entries at the front of astTankList; pack, unpack and visualize reject any
	/// value above 15.
	/// </summary>
	public ushort wTankNum;
	public TankRoleDB[] astTankList;
	public byte[] szRaiderRole;
	
	/// <summary>
	/// Fills all 15 slots with fresh TankRoleDB objects so the serializers find non-null entries,
	/// and sizes szRaiderRole to the 5 bytes every method reads or writes.
	/// </summary>
	public TankRoleListDataDB ()
	{
		astTankList = new TankRoleDB[15];
		for( int i=0;i<15; ++i)
		{
			astTankList[i] = new TankRoleDB();
		}
		
		
		szRaiderRole = new byte[5];
		
	}
	public static readonly uint BASEVERSION = 1;
	/// <summary>
	/// cutVer is clamped to 67. szRaiderRole is on the wire only for cutVer 12 and above, so cutVer
	/// 11 gives the layout without it.
	/// </summary>
	public static readonly uint CURRVERSION = 67;
	public static readonly uint VERSION_szRaiderRole = 12;
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer ) 
	{
		if( ( buffer == null) || (buffer.GetLength(0) == 0 )|| ( size > buffer.GetLength(0)  ) )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = 	pack( ref destBuf, cutVer);
		if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType pack( ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer ) 
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		if ((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = destBuf.writeInt32( iSelFightTankRoleID );
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		
		// The count is written before its range check, so wTankNum 16 returns
		// TDR_ERR_REFER_SURPASS_COUNT with the ID and count already in destBuf.
		iRet = destBuf.writeUInt16( wTankNum );
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		if (15 < wTankNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// Catches an astTankList replaced by a shorter array: wTankNum 10 with 5 slots returns
		// TDR_ERR_VAR_ARRAY_CONFLICT rather than indexing past the end.
		if (astTankList.Length < wTankNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}
		for( int i=0;i<wTankNum; ++i)
		{
			// Each entry is packed with this record's clamped cutVer.
			iRet = astTankList[i].pack(ref destBuf, cutVer);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
		}
		
		// A cutVer of 0 becomes 67, which passes this gate, so the 5 raider bytes follow the
		// entries.
		if ( VERSION_szRaiderRole <= cutVer )
		{
			for(int i=0;i<5; ++i)
			{
				iRet = destBuf.writeUInt8( szRaiderRole[i] );
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
				
			}
		}

		
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer ) 
	{
		if( ( buffer == null) || (buffer.GetLength(0) == 0 )|| ( size > buffer.GetLength(0)  ) )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = 	unpack( ref srcBuf, cutVer);
		// usedSize is set even on failure, so check iRet first.
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType unpack( ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer ) 
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt32( ref iSelFightTankRoleID );
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		
		
		iRet = srcBuf.readUInt16( ref wTankNum );
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		// The read has already stored the count, so on this error the object keeps the
		// out-of-range wTankNum.
		if (15 < wTankNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		
		// The array grows only when it is shorter than the count. Otherwise slots are reused, and
		// those past wTankNum keep their earlier contents.
		if (astTankList.Length < wTankNum)
		{
			astTankList = new TankRoleDB[wTankNum];
			for( int i=0; i<wTankNum; ++i)
			{
				astTankList[i] = new TankRoleDB();
			}
			
		}
		for( int i=0;i<wTankNum; ++i)
		{
			iRet = astTankList[i].unpack(ref srcBuf, cutVer);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
		}
		
		if ( VERSION_szRaiderRole <= cutVer )
		{
			for(int i=0;i<5; ++i)
			{
				iRet = srcBuf.readUInt8( ref szRaiderRole[i] );
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
				
			}
		}

		
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer ) 
	{
		if( ( buffer == null) || (buffer.GetLength(0) == 0 )|| ( size > buffer.GetLength(0)  ) )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = 	load( ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType load( ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer ) 
	{
		// This is the only step before the version clamp; unpack has no such call.
		srcBuf.disableEndian();
		
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt32( ref iSelFightTankRoleID );
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		
		
		iRet = srcBuf.readUInt16( ref wTankNum );
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		
		// load sizes by the fixed 15, not by wTankNum, and reads all 15 entries with no range
		// check on the count. It therefore expects a different entry count from the one pack
		// writes whenever wTankNum is below 15.
		if (astTankList.Length < 15)
		{
			astTankList = new TankRoleDB[15];
			for( int i=0; i<15; ++i)
			{
				astTankList[i] = new TankRoleDB();
			}
			
		}
		for( int i=0;i<15; ++i)
		{
			iRet = astTankList[i].load(ref srcBuf, cutVer);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
		}
		
		if ( VERSION_szRaiderRole <= cutVer )
		{
			for(int i=0;i<5; ++i)
			{
				iRet = srcBuf.readUInt8( ref szRaiderRole[i] );
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				return iRet;
				
			}
		}

		
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType visualize( ref string buffer, int indent, char separator )
	{
		tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize( ref destBuf, indent, separator) ;
		buffer = destBuf.getVisualBuf();
		return iRet;
		
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType visualize( ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[iSelFightTankRoleID]","{0:d}", iSelFightTankRoleID);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[wTankNum]","{0:d}", wTankNum);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		// Failing here leaves the ID and count lines already in destBuf.
		if (15 < wTankNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		
		for( int i = 0; i < wTankNum; i ++)
		{
			// A null slot is skipped together with its index header.
			if (astTankList[i] == null)
			{
				continue;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[astTankList]",i,true);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			// A negative indent passes through unchanged; otherwise entries nest one level deeper,
			// so indent 2 prints them at 3.
			if (indent < 0)
			{
				iRet = astTankList[i].visualize(ref destBuf,indent, separator);
			}
			else
			{
				iRet = astTankList[i].visualize(ref destBuf,indent+1, separator);
			}
			
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		}
		// The raider block is a printArray header, then five 0x-prefixed hex bytes, then one
		// separator written after the loop.
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf,indent,separator,"[szRaiderRole]",5);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}
		for( int i = 0; i < 5; i ++)
		{
		iRet = destBuf.sprintf("0x{0:x2}", szRaiderRole[i]);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		}
		iRet = destBuf.sprintf("{0}",separator);
		if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		{
			return iRet;
		}

		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref  uint sizeInfo )
	{
		if( ( buffer.GetLength(0) == 0 )|| ( size > buffer.GetLength(0)  ) )
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
		return getSizeInfo(srcBuf, ref  sizeInfo);
	}
	
	/// <summary>
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo as it was.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref  uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
