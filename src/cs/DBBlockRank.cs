/*
 * Holds a count wNum and up to 99 DBAQBlockItem entries, with the same byte layout and method set
 * as DBBlockPlay. The byte-array methods build a TdrWriteBuf or TdrReadBuf over the caller's array
 * and hand it to the wrapper overloads. Those overloads are what DBRoleAqData calls after
 * DBBlockPlay, on the same shared buffer. pack and unpack move only wNum items after the count.
 * load always moves 99 item slots, and visualize prints the count followed by each live item.
 */
using tsf4g_tdr_csharp;

namespace cs
{
public class DBBlockRank : tsf4g_csharp_interface, IPackable, IUnpackable 
{
	/// <summary>
	/// Count of valid leading entries. The serialising and printing methods accept at most 99 and
	/// ignore the rest of the array.
	/// </summary>
	public ushort wNum;
	public DBAQBlockItem[] astItem;

	public DBBlockRank()
	{
		// The constructor fills every slot up front; the load path below relies on all 99 entries
		// being non-null.
		astItem = new DBAQBlockItem[99];
		for( int i=0; i<99; ++i)
		{
			astItem[i] = new DBAQBlockItem();
		}
	}

	/// <summary>
	/// Both constants are 1, so there is a single layout and the version normalisation always
	/// settles on 1.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;


	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	public TdrError.ErrorType  pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// The call fails before any writing if the array is null or empty, or if size exceeds its
		// length.
		if ( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType terrno = pack(ref destBuf, cutVer);
		// On failure the ref parameters are not updated, so usedSize keeps its incoming value.
		if (terrno == TdrError.ErrorType.TDR_NO_ERROR)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		
		return terrno;
	}
	
	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType terrno  = TdrError.ErrorType.TDR_NO_ERROR;

		// For example, cutVer 0 or 3 becomes 1, and 1 stays 1.
		if (cutVer == 0 || CURRVERSION < cutVer)
			cutVer = CURRVERSION;

		if (BASEVERSION > cutVer)
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		
		terrno = destBuf.writeUInt16( wNum);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		// This check runs only after the count has been written, so a bad count leaves two extra
		// bytes behind.
		if (99 < wNum)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		if ( astItem.Length < wNum)
		{
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}

		for (int i = 0; i < wNum; i++)
		{
			terrno = astItem[i].pack(ref destBuf, cutVer);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				return terrno;
		}

		return terrno;
	}


	public TdrError.ErrorType  unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType terrno = unpack(ref srcBuf, cutVer);
		// usedSize is assigned even when unpacking failed, giving the number of bytes read before
		// the error.
		usedSize = srcBuf.getUsedSize();
		
		return terrno;
	}
	
	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType terrno  = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
			cutVer = CURRVERSION;

		if (BASEVERSION > cutVer)
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


		terrno = srcBuf.readUInt16( ref wNum);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		if (99 < wNum)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// A reallocated array holds exactly wNum fresh items. An existing array at least that long
		// is reused, so stale entries can remain past wNum.
		if ( astItem.Length < wNum)
		{
			astItem = new DBAQBlockItem[wNum];
			for( int i=0; i<wNum; ++i)
			{
				astItem[i] = new DBAQBlockItem();
			}
		}

		for (int i = 0; i < wNum; i++)
		{
			terrno = astItem[i].unpack(ref srcBuf, cutVer);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				return terrno;
		}

		return terrno;
	}


	public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType terrno = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		
		return terrno;
	}


	public TdrError.ErrorType  load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// load switches off endian handling on the shared buffer via disableEndian before reading.
		srcBuf.disableEndian();
		TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
			cutVer = CURRVERSION;

		if (BASEVERSION > cutVer)
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		terrno = srcBuf.readUInt16( ref wNum);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		// Every slot must exist because the loop below reads a fixed 99 entries.
		if ( astItem.Length < 99)
		{
			astItem = new DBAQBlockItem[99];
			for( int i=0; i<99; ++i)
			{
				astItem[i] = new DBAQBlockItem();
			}
		}

		// The item count in the input is fixed at 99 here; wNum only records the value read and is
		// not bounds-checked.
		for (int i = 0; i < 99; i++)
		{
			terrno = astItem[i].load(ref srcBuf, cutVer);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				return terrno;
		}

		return terrno;
	}


	public TdrError.ErrorType visualize ( ref string buffer, int indent, char separator)
	{
		TdrVisualBuf visualBuf = new TdrVisualBuf();
		TdrError.ErrorType terrno = visualize(ref visualBuf, indent, separator);
		buffer = visualBuf.getVisualBuf();
		return terrno;
	}

	public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

		terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wNum]", "{0:d}", new object[]{wNum} );
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		if (99 < wNum)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		for(int i = 0; i < wNum; i++)
		{
			// An empty slot produces no output at all, not even its index line.
			if ( astItem[i] == null )
				continue;

			terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astItem]", i, true);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				return terrno;

			// Indent stays as given when negative, and otherwise grows by one for each item's
			// fields.
			if (0 > indent)
			{
				terrno = astItem[i].visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = astItem[i].visualize(ref destBuf, indent+1, separator);
			}

			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				return terrno;
		}

		return terrno;
	}


	/// <summary>
	/// With a valid buffer, the result always comes from the overload below, which reports that no
	/// size field is defined.
	/// </summary>
	public TdrError.ErrorType getSizeInfo (byte[] buffer, int size, ref uint sizeInfo)
	{
		if ( buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(srcBuf, ref sizeInfo);
	}

	public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		//the pdu does not have sizeinfo, please check tdr XML meta file.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
	} // end of class DBBlockRank
} // end of namespace cs
