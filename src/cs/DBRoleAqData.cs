/*
 * Bundles three sub-records (a DBBlockProfit, a DBBlockPlay and a DBBlockRank) into one record and
 * serialises them in that fixed order. pack, unpack and load each call the matching method on the
 * three members, one after another, on one shared buffer wrapper. Each member therefore starts
 * where the previous one stopped, and both sides must use the same order. The first member that
 * returns an error stops the sequence, leaving later members unprocessed. visualize prints a label
 * for each member and nests its fields one level deeper.
 */
using tsf4g_tdr_csharp;

namespace cs
{
public class DBRoleAqData : tsf4g_csharp_interface, IPackable, IUnpackable 
{
	public DBBlockProfit stBlockProfit;
	public DBBlockPlay stBlockPlay;
	public DBBlockRank stBlockRank;

	public DBRoleAqData()
	{
		// Every method below calls the members without null checks, so all three are created here
		// and must stay non-null.
		stBlockProfit = new DBBlockProfit();
		stBlockPlay = new DBBlockPlay();
		stBlockRank = new DBBlockRank();
	}

	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;


	/// <summary>
	/// No extra setup is done; construct always reports success.
	/// </summary>
	public TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	public TdrError.ErrorType  pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		// A null or empty array, or a size larger than the array, is refused before any member is
		// touched.
		if ( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		
		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType terrno = pack(ref destBuf, cutVer);
		// buffer and usedSize reflect the packed bytes only when all three members succeeded.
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

		// Both version constants are 1, so any cutVer, including 0, is passed on to the members as
		// 1.
		if (cutVer == 0 || CURRVERSION < cutVer)
			cutVer = CURRVERSION;

		if (BASEVERSION > cutVer)
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		// These three calls define the byte layout; changing their order would no longer match
		// data packed in the current order.
		terrno = stBlockProfit.pack(ref destBuf, cutVer);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		terrno = stBlockPlay.pack(ref destBuf, cutVer);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		// Rank's count follows directly after Play's data; for example, a Play wNum of 2 means
		// Play's count and two items, then Rank's count.
		terrno = stBlockRank.pack(ref destBuf, cutVer);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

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
		// usedSize is written even after an error, showing how much of the buffer was consumed.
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


		// The order must mirror pack. If a later member fails, earlier ones already hold decoded
		// values; stBlockPlay's wNum, for instance, is overwritten.
		terrno = stBlockProfit.unpack(ref srcBuf, cutVer);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		terrno = stBlockPlay.unpack(ref srcBuf, cutVer);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		terrno = stBlockRank.unpack(ref srcBuf, cutVer);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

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
		// disableEndian is applied once here, and DBBlockPlay and DBBlockRank call it again in
		// their own load.
		srcBuf.disableEndian();
		TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
			cutVer = CURRVERSION;

		if (BASEVERSION > cutVer)
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		terrno = stBlockProfit.load(ref srcBuf, cutVer);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		// In this layout the Play block is a fixed span, since its load reads all 99 item slots
		// whatever its count.
		terrno = stBlockPlay.load(ref srcBuf, cutVer);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		terrno = stBlockRank.load(ref srcBuf, cutVer);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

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

		// Each member is introduced by a label line before its own fields are printed.
		terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stBlockProfit]", true);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		// A negative indent is forwarded unchanged; otherwise the member's fields go one level
		// deeper than its label.
		if (0 > indent)
		{
			terrno = stBlockProfit.visualize(ref destBuf, indent, separator);
		}
		else
		{
			terrno = stBlockProfit.visualize(ref destBuf, indent+1, separator);
		}

		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stBlockPlay]", true);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		if (0 > indent)
		{
			terrno = stBlockPlay.visualize(ref destBuf, indent, separator);
		}
		else
		{
			terrno = stBlockPlay.visualize(ref destBuf, indent+1, separator);
		}

		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stBlockRank]", true);
		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		if (0 > indent)
		{
			terrno = stBlockRank.visualize(ref destBuf, indent, separator);
		}
		else
		{
			terrno = stBlockRank.visualize(ref destBuf, indent+1, separator);
		}

		if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
			return terrno;

		return terrno;
	}


	/// <summary>
	/// Besides the buffer checks, the only possible result is TDR_ERR_HAVE_NOT_SET_SIZEINFO from
	/// the overload below.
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
	} // end of class DBRoleAqData
} // end of namespace cs
