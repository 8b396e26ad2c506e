/*
 * Holds a table of ResTankArmItem records with a count, iTotal, and moves it to and from TDR
 * buffers or prints it. Byte-array overloads check and wrap the buffer, then defer to the buffer
 * overloads, which handle the count and then call the same method on each record in turn. pack and
 * unpack treat iTotal as the number of records on the wire, checked to lie between 0 and 128,
 * while load reads the count and then always reads 128 records. The record array starts with 128
 * entries and is replaced by unpack or load only when too short, never shrunk.
 */
using tsf4g_tdr_csharp;
namespace conf
{
public class ResTankArmItemTab : tsf4g_csharp_interface, IPackable, IUnpackable
{
	public ResTankArmItemTab()
	{
		{
			// Filling all 128 slots up front lets pack accept any count up to 128 and lets load
			// read into the array without reallocating.
			astData = new ResTankArmItem[128];
			for(int i=0; i<128; ++i)
			{
				astData[i] = new ResTankArmItem();
			}
		}
	}
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
		    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrWriteBuf hostWriteBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType terrno = pack(ref hostWriteBuf, cutVer);
		if (terrno == TdrError.ErrorType.TDR_NO_ERROR)
		{
		    buffer = hostWriteBuf.getBeginPtr();
		    usedSize = hostWriteBuf.getUsedSize();
		}

		return terrno;
	}

	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// The count is written before it is range-checked, so on the three errors below destBuf
		// already holds the count bytes.
		terrno = destBuf.writeInt32( iTotal );
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
		{
		    return terrno;
		}
		if (0 > iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if (128 < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// pack never resizes astData; an array shorter than the count is an error here, where
		// unpack would grow it instead.
		if (astData.Length < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}

		// Only the first iTotal records are packed; with iTotal 3 and 128 slots, entries 3 to 127
		// are not written.
		for (int i = 0; i < iTotal; ++i)
		{
			terrno = astData[i].pack(ref destBuf, cutVer);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
			    return terrno;
			}
		} // for

		return terrno;
	}

	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
		    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrReadBuf hostReadBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType terrno = unpack(ref hostReadBuf, cutVer);
		usedSize = hostReadBuf.getUsedSize();

		return terrno;
	}

	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// iTotal is overwritten before it is validated, so a rejected count stays in the field
		// after the error return.
		terrno = srcBuf.readInt32( ref iTotal );
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
		{
		    return terrno;
		}
		if (0 > iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if (128 < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// A too-short array is replaced with exactly iTotal fresh records, dropping the old ones;
		// a long-enough array is reused, and entries past iTotal keep their earlier contents.
		if (astData.Length < iTotal)
		{
			astData = new ResTankArmItem[ iTotal ];
			for(int i=0; i<iTotal; ++i)
			{
				astData[i] = new ResTankArmItem();
			}
		}
		for (int i = 0; i < iTotal; ++i)
		{
			// A failure partway leaves earlier records already overwritten and later ones
			// unchanged.
			terrno = astData[i].unpack(ref srcBuf, cutVer);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
			    return terrno;
			}
		} // for

		return terrno;
	}

	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
		    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf hostReadBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType terrno = load(ref hostReadBuf, cutVer);
		usedSize = hostReadBuf.getUsedSize();

		return terrno;
	}

	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		srcBuf.disableEndian();
		TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer)
		{
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// Here the count is read but not range-checked, unlike in pack and unpack.
		terrno = srcBuf.readInt32( ref iTotal );
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
		{
		    return terrno;
		}
		// load needs 128 entries whatever iTotal says, because the loop below always reads 128
		// records.
		if (astData.Length < 128)
		{
			astData = new ResTankArmItem[128];
			for(int i=0; i<128; ++i)
			{
				astData[i] = new ResTankArmItem();
			}
		}
		for (int i = 0; i < 128; ++i)
		{
			terrno = astData[i].load(ref srcBuf, cutVer);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			{
			    return terrno;
			}
		} // for

		return terrno;
	}

	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf hostVisualBuf = new TdrVisualBuf();
		TdrError.ErrorType terrno = visualize(ref hostVisualBuf, indent, separator);
		buffer = hostVisualBuf.getVisualBuf();

		return terrno;
	}
	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

		terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR) 
		{
			return terrno;
		}

		// These are the same bounds pack and unpack use; an out-of-range count is reported only
		// after its own line has been printed.
		if (0 > iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if (128 < iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		for (int i = 0; i < iTotal; ++i)
		{
			// Null slots are skipped without output, so the printed indices can have gaps.
			if (null == astData[i])
			{
				continue;
			}
			// Writes an entry labelled astData with index i before the nested record prints its
			// own fields.
			terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR) 
			{
				return terrno;
			}
			// A negative indent is passed through unchanged, while a non-negative one is raised by
			// one so nested fields print a level deeper, for example 2 becomes 3.
			if (0 > indent)
			{
				terrno = astData[i].visualize(ref destBuf, indent, separator);
			}
			else 
			{
				terrno = astData[i].visualize(ref destBuf, indent + 1, separator);
			}
			if (terrno != TdrError.ErrorType.TDR_NO_ERROR) 
			{
				return terrno;
			}
		} // for

		return terrno;
	}
	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
		    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		TdrReadBuf hostBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(hostBuf, ref sizeInfo);
	}

	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		// No size field is defined for the table either, so this always returns
		// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

	/// <summary>
	/// iTotal is the number of meaningful entries in astData for pack, unpack and visualize,
	/// accepted only from 0 to 128.
	/// </summary>
	public int iTotal;
	public ResTankArmItem[] astData;
} // class ResTankArmItemTab

} // namespace conf
