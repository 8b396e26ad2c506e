/*
 * Encodes a command as a signed 16-bit type followed by one body chosen by that type.
 * OffMsgCommand owns the type and an OffMsgCommandData holder; its pack, unpack and load handle
 * nType first, then pass it, widened to long, to the holder. The holder's select finds or creates
 * the matching body object and forwards the call to it through the shared interface. visualize
 * follows the same route after printing a heading for the holder. A type that matches no case
 * makes the holder's operations return TDR_NO_ERROR without touching the buffer.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
/// <summary>
/// One field per command type, of which only the one matching the selector is used per call; fields
/// start null, and select creates each on first use and keeps it, so a body chosen by an earlier
/// message stays set after another type is chosen.
/// </summary>
public class OffMsgCommandData
{
    // Step 1: define members of union OffMsgCommandData
    public OffMsgItem stItem;
    public OffMsgVip stVip;
    public OffMsgGold stGold;
    public OffMsgDiamond stDiamond;
    public OffMsAp stAp;
    public OffMsXp stXp;
    public OffMsgMsg stMsg;
    public OffMsgScore stScore;
    public OffMsgBanRank stBanRank;
    public OffMsgBanPlay stBanPlay;
    public OffMsgBanUsr stBanUsr;
    public OffMsgZeroProfit stZeroProfit;

    // Step 2: define version
    public static readonly UInt32 BASEVERSION = 1;
    public static readonly UInt32 CURRVERSION = 1;

    // Step 3: define select interface and element interface
    public tsf4g_csharp_interface select(long selector)
    {
        // Maps a selector to its body field, creating the object only when the field is null, so
        // repeated calls with the same selector reuse the same object.
        switch (selector)
        {
            case (long)OFFMSG_COMMAND_TYPE.OFFMSG_COMMAND_TYPE_ITEM:
                {
                    if (stItem == null)
                        stItem = new OffMsgItem();

                    return stItem;
                }

            case (long)OFFMSG_COMMAND_TYPE.OFFMSG_COMMAND_TYPE_VIP:
                {
                    if (stVip == null)
                        stVip = new OffMsgVip();

                    return stVip;
                }

            case (long)OFFMSG_COMMAND_TYPE.OFFMSG_COMMAND_TYPE_GOLD:
                {
                    if (stGold == null)
                        stGold = new OffMsgGold();

                    return stGold;
                }

            case (long)OFFMSG_COMMAND_TYPE.OFFMSG_COMMAND_TYPE_DIAMOND:
                {
                    if (stDiamond == null)
                        stDiamond = new OffMsgDiamond();

                    return stDiamond;
                }

            case (long)OFFMSG_COMMAND_TYPE.OFFMSG_COMMAND_TYPE_AP:
                {
                    if (stAp == null)
                        stAp = new OffMsAp();

                    return stAp;
                }

            case (long)OFFMSG_COMMAND_TYPE.OFFMSG_COMMAND_TYPE_XP:
                {
                    if (stXp == null)
                        stXp = new OffMsXp();

                    return stXp;
                }

            case (long)OFFMSG_COMMAND_TYPE.OFFMSG_COMMAND_TYPE_MSG:
                {
                    if (stMsg == null)
                        stMsg = new OffMsgMsg();

                    return stMsg;
                }

            case (long)OFFMSG_COMMAND_TYPE.OFFMSG_COMMAND_TYPE_SCORE:
                {
                    if (stScore == null)
                        stScore = new OffMsgScore();

                    return stScore;
                }

            case (long)OFFMSG_COMMAND_TYPE.OFFMSG_COMMAND_TYPE_BANRANK:
                {
                    if (stBanRank == null)
                        stBanRank = new OffMsgBanRank();

                    return stBanRank;
                }

            case (long)OFFMSG_COMMAND_TYPE.OFFMSG_COMMAND_TYPE_BANPLAY:
                {
                    if (stBanPlay == null)
                        stBanPlay = new OffMsgBanPlay();

                    return stBanPlay;
                }

            case (long)OFFMSG_COMMAND_TYPE.OFFMSG_COMMAND_TYPE_BANUSR:
                {
                    if (stBanUsr == null)
                        stBanUsr = new OffMsgBanUsr();

                    return stBanUsr;
                }

            case (long)OFFMSG_COMMAND_TYPE.OFFMSG_COMMAND_TYPE_ZEROPROFIT:
                {
                    if (stZeroProfit == null)
                        stZeroProfit = new OffMsgZeroProfit();

                    return stZeroProfit;
                }

        }

        // Every caller below treats null as nothing to do and returns TDR_NO_ERROR.
        return null;
    }

    /// <summary>
    /// Goes through select, so it also creates the chosen body if needed, then delegates to that
    /// body's construct.
    /// </summary>
    public TdrError.ErrorType construct(long selector)
    {
        TdrError.ErrorType terr = TdrError.ErrorType.TDR_NO_ERROR; 
        tsf4g_csharp_interface o = select(selector);
        if (null != o)
        {
            return o.construct();
        }

        return terr;
    }

    public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
    {
	    if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
		    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		
		// buffer and usedSize are updated only when the buffer overload succeeds.
		TdrWriteBuf destBuf= new TdrWriteBuf(ref buffer, size);
	    TdrError.ErrorType ret = pack(selector, ref destBuf, cutVer);
	    if (TdrError.ErrorType.TDR_NO_ERROR == ret)
	    {
		    buffer = destBuf.getBeginPtr();
		    usedSize = destBuf.getUsedSize();
	    }
	
	    return ret;
    }

    public TdrError.ErrorType pack (long selector, ref TdrWriteBuf destBuf, UInt32 cutVer)
    {
	    // Same normalization as the bodies use: with both versions at 1, cutVer always ends as 1
	    // and that value is passed on.
	    if (cutVer == 0 || CURRVERSION < cutVer)
	    {
		    cutVer = CURRVERSION;
	    }
	    if (BASEVERSION > cutVer)
	    {
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	    }

	    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

        tsf4g_csharp_interface o = select(selector);
        if (null != o)
        {
            // Only the body is written; the type in front of it is written by OffMsgCommand.pack,
            // so packing the holder alone yields a body with no type.
            return o.pack(ref destBuf, cutVer);
        }

        return ret;
    }

    public TdrError.ErrorType unpack (long selector, ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
    {
    	if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
	        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

	    TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	    TdrError.ErrorType ret = unpack(selector, ref srcBuf, cutVer);
	
	    // usedSize reports the bytes consumed even when unpack returns an error.
	    usedSize = srcBuf.getUsedSize();

	    return ret;
    }
    

    // Step 6: define data unpack function of union
    public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, UInt32 cutVer)
    {
	    if (cutVer == 0 || CURRVERSION < cutVer)
	    {
		    cutVer = CURRVERSION;
	    }
	    if (BASEVERSION > cutVer)
	    {
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	    }

	    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

        tsf4g_csharp_interface o = select(selector);
        if (null != o)
        {
            // The selected body decides how many bytes it reads; for OffMsgZeroProfit that is its
            // length-prefixed tip after the byte and the int.
            return o.unpack(ref srcBuf, cutVer);
        }

        return ret;
    }

    //this interface load data from db

    public TdrError.ErrorType load (long selector, ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType ret = load(selector, ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();

		return ret;
	}

	// Step 7: define data load from db function of union
	public TdrError.ErrorType load (long selector, ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		// disableEndian is set on the shared buffer before dispatch, so the body reads with the
		// same setting; OffMsgZeroProfit.load also sets it itself.
		srcBuf.disableEndian();
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
		    cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

        tsf4g_csharp_interface o = select(selector);
        if (null != o)
        {
            return o.load(ref srcBuf, cutVer);
        }

        return ret;
	}

    public TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
	{
	    TdrVisualBuf destBuf = new TdrVisualBuf();
	    TdrError.ErrorType ret = visualize(selector, ref destBuf, indent, separator);
	    buffer = destBuf.getVisualBuf();
	
	    return ret;
	}

	public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

        tsf4g_csharp_interface o = select(selector);
        if (null != o)
        {
            // Only the selected body is printed; its heading comes from OffMsgCommand.visualize.
            return o.visualize(ref destBuf, indent, separator);
        }

        return ret;
    }
}

/// <summary>
/// Top-level command whose nType decides which body in stData is written or read after it.
/// </summary>
public class OffMsgCommand : tsf4g_csharp_interface, IPackable, IUnpackable
{
	// Step 4: define members of struct OffMsgCommand
	public Int16 nType;
	/// <summary>
	/// Created in the constructor, so the methods below call stData without a null check; if
	/// replaced, it must stay non-null.
	/// </summary>
	public OffMsgCommandData stData;

	// Step 5: definestructure
	public OffMsgCommand ()
	{
		// Step 5.1: initialize struct
		stData = new OffMsgCommandData();
	}

	// Step 2: define version
	public static readonly UInt32 BASEVERSION = 1;
	public static readonly UInt32 CURRVERSION = 1;

	public TdrError.ErrorType construct()
	{
return TdrError.ErrorType.TDR_NO_ERROR;
	}

	/// <summary>
	/// buffer and usedSize change only when the whole command, type and body, packs without error.
	/// </summary>
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if (buffer == null || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType ret = pack(ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR == ret)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}

		return ret;
	}

	public TdrError.ErrorType pack (ref TdrWriteBuf destBuf, UInt32 cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		// Normalized here and again in the holder; with both versions at 1 the result is 1 either
		// way.
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
		    cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// The type comes first because unpack and load need it to pick the body before reading it;
		// an OffMsgZeroProfit body with tip "abc" makes the command 2 + 13 = 15 bytes.
		ret = destBuf.writeInt16(nType);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
		    return ret;
		}

        // Widened to long to match the selector parameter of the holder's methods.
        long selector = nType;


		ret = stData.pack(selector, ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
		    return ret;
		}

		return ret;
	}

	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if (buffer == null || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);

		// usedSize is set whether or not unpack succeeds.
		usedSize = srcBuf.getUsedSize();

		return ret;
	}

	public TdrError.ErrorType unpack (ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		if (cutVer == 0 || CURRVERSION < cutVer)
		{
		    cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// The type read here picks the body read next; a type with no matching case ends decoding
		// after these 2 bytes with TDR_NO_ERROR.
		ret = srcBuf.readInt16(ref nType);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
		    return ret;
		}

        long selector = nType;


		ret = stData.unpack(selector, ref srcBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
		    return ret;
		}

		return ret;
	}



	// this interface load data from db
	public TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
	{
		if (buffer == null || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType ret = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();

		return ret;
	}

	public TdrError.ErrorType load (ref TdrReadBuf srcBuf, UInt32 cutVer)
	{
		// Reads the same type-then-body order as unpack but after disableEndian and with each
		// body's load layout, so an OffMsgZeroProfit record here takes 2 + 185 bytes.
		srcBuf.disableEndian();
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if (cutVer == 0 || CURRVERSION < cutVer)
		{
		    cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
		    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		ret = srcBuf.readInt16(ref nType);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
		    return ret;
		}

        long selector = nType;


		ret = stData.load(selector, ref srcBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		{
		    return ret;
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

		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nType]", "{0:d}", nType);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		    return ret;

		// Prints a heading line for stData before the body's fields.
		ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stData]", true);
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		    return ret;

        long selector = nType;
        

		// A negative indent is passed on unchanged, while any other is increased by one for the
		// body: 0 becomes 1, 2 becomes 3, and -1 stays -1.
		if (0 > indent)
		{
		    ret = stData.visualize(selector, ref destBuf, indent, separator);
		}
		else 
		{
		    ret = stData.visualize(selector, ref destBuf, indent+1, separator);
		}
		if (TdrError.ErrorType.TDR_NO_ERROR != ret)
		    return ret;

	    return ret;
	}

	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
	{
		if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(srcBuf, ref sizeInfo);
	}

	public TdrError.ErrorType getSizeInfo (TdrReadBuf srcBuf, ref UInt32 sizeInfo)
	{
		// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
