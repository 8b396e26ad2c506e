/*
 * Defines three nested records that are written to and read from TDR byte buffers: one award row
 * of six numeric fields, an entry with two ids and a fixed block of 11 rows, and a table with a
 * count and up to 100 entries. Each type has byte-array wrappers for pack, unpack and load. A
 * wrapper checks the array, wraps it in a TdrWriteBuf or TdrReadBuf and calls the buffer overload,
 * which normalizes cutVer and then handles fields in declaration order. The outer types pass the
 * same buffer to the inner ones, so one position moves across the whole nested layout, and the
 * first non-success code stops the walk. visualize builds indented text the same way, and
 * getSizeInfo reports that no size field exists.
 */
namespace conf
{
    using System;
    using tsf4g_tdr_csharp;


    /// <summary>
    /// One fixed-size row of five Int32 values and one byte. With 4-byte Int32 values a packed row
    /// is 5*4+1 = 21 bytes, and the containing entry always packs 11 of these rows back to back.
    /// </summary>
    public class ResRankAwardItemConf : tsf4g_csharp_interface, IPackable, IUnpackable
    {
    public ResRankAwardItemConf()
    {
    }



	    /// <summary>
	    /// Both versions are 1. The normalization in pack, unpack and load turns 0, or any value
	    /// above 1, into 1, so the CUTVER_TOO_SMALL branch cannot be taken unless these constants
	    /// change.
	    /// </summary>
	    public static readonly uint BASEVERSION = ((uint)(1));
	    public static readonly uint CURRVERSION = ((uint)(1));


    /// <summary>
    /// The wire order is the declaration order: iBegin, iEnd, iGold, iDiamond, bGameScoreType,
    /// iGameScore. pack, unpack, load and visualize each repeat this order, so a field that is
    /// added or moved must be changed in all four.
    /// </summary>
    public Int32 iBegin;
    public Int32 iEnd;
    public Int32 iGold;
    public Int32 iDiamond;
    /// <summary>
    /// This is the only single-byte field. It is written with writeUInt8 and shown by visualize as
    /// two-digit hex, so a value of 5 prints as 0x05.
    /// </summary>
    public byte bGameScoreType;
    public Int32 iGameScore;


    /// <summary>
    /// Does no work and always reports success; initial values come from the field defaults.
    /// </summary>
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

	    /// <summary>
	    /// Rejects a null or empty array, and a size larger than the array, before wrapping the
	    /// first size bytes in a TdrWriteBuf. buffer and usedSize are updated from the write buffer
	    /// only on success; on any error usedSize keeps the caller's value.
	    /// </summary>
	    public TdrError.ErrorType pack(ref byte[] buffer, int size,
		                   ref int usedSize, uint cutVer)
	    {
		    if (buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
		    {
			    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }
    		
		    TdrWriteBuf hostBuf = new TdrWriteBuf(ref buffer, size);
		    TdrError.ErrorType iRet = pack(ref hostBuf, cutVer);
		    if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
		    {
			    //refresh the buffer from the temporary
			    buffer = hostBuf.getBeginPtr();
			    usedSize = hostBuf.getUsedSize();
		    }
    		
		    return iRet;
	    }

	    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	    {
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        
		    // A cutVer of 0 means the current version, and any value above CURRVERSION is clamped
		    // down to it. For example, 0 becomes 1 and 7 becomes 1.
		    if (0 == cutVer || CURRVERSION < cutVer)
		    {
			    cutVer = CURRVERSION;
		    }
    		
		    if (BASEVERSION > cutVer)
		    {
			    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		    }
		
        
		    // Each write stops at the first failure, so part of a row may already be in destBuf
		    // when an error code is returned.
		    iRet = destBuf.writeInt32(iBegin);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = destBuf.writeInt32(iEnd);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = destBuf.writeInt32(iGold);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = destBuf.writeInt32(iDiamond);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = destBuf.writeUInt8(bGameScoreType);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = destBuf.writeInt32(iGameScore);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    return iRet;
	    }

	    /// <summary>
	    /// Uses the same argument checks as pack, but usedSize is set from the read buffer whatever
	    /// the result. After a failure it therefore shows how far reading got.
	    /// </summary>
	    public TdrError.ErrorType unpack(ref byte[] buffer, int size,
		                     ref int usedSize, uint cutVer)
	    {
		    if (buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
		    {
			    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }

		    TdrReadBuf refBuf = new TdrReadBuf(ref buffer, size);
		    TdrError.ErrorType iRet = unpack(ref refBuf, cutVer);
		    usedSize = refBuf.getUsedSize();
		
		
		    return iRet;
	    }

	
	    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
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
	
 
		    // Fields are filled in place as they are read. After an early error, the fields before
		    // it hold new values and the rest keep their old ones.
		    iRet = srcBuf.readInt32(ref iBegin);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readInt32(ref iEnd);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readInt32(ref iGold);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readInt32(ref iDiamond);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readUInt8(ref bGameScoreType);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readInt32(ref iGameScore);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    return iRet;
	
	    }


	    public TdrError.ErrorType load(ref byte[] buffer, int size,
		                     ref int usedSize, uint cutVer)
	    {
		    if (buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
		    {
			    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }

		    TdrReadBuf refBuf = new TdrReadBuf(ref buffer, size);
		    TdrError.ErrorType iRet = load(ref refBuf, cutVer);
		    usedSize = refBuf.getUsedSize();
		
		
		    return iRet;
	    }


	    /// <summary>
	    /// Reads the same layout as unpack; the only difference is the disableEndian call on srcBuf
	    /// before any field is read. No counterpart call follows, so that setting stays on the
	    /// caller's buffer after this method returns.
	    /// </summary>
	    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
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
	
 
		    iRet = srcBuf.readInt32(ref iBegin);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readInt32(ref iEnd);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readInt32(ref iGold);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readInt32(ref iDiamond);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readUInt8(ref bGameScoreType);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = srcBuf.readInt32(ref iGameScore);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    return iRet;
	
	    }

	    /// <summary>
	    /// Collects text into a fresh TdrVisualBuf and returns its contents even when an error
	    /// stopped printing early, so buffer may hold partial output.
	    /// </summary>
	    public TdrError.ErrorType visualize(ref string buffer, int indent,
		                        char separator)
	    {
		    TdrVisualBuf refBuf = new TdrVisualBuf();
		    TdrError.ErrorType iRet = visualize(ref refBuf, indent,
				    separator);
		    buffer = refBuf.getVisualBuf();
		    return iRet;
	    }

    	
	    /// <summary>
	    /// Prints one labeled line per field in wire order, with {0:d} for the Int32 values. indent
	    /// and separator are passed unchanged to printVariable.
	    /// </summary>
	    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent,
		                        char separator)
	    {
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


		    iRet = TdrBufUtil.printVariable(ref destBuf, indent,
				    separator,
				    "[iBegin]", "{0:d}", iBegin);
		    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		    {
			    return iRet;
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent,
				    separator,
				    "[iEnd]", "{0:d}", iEnd);
		    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		    {
			    return iRet;
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent,
				    separator,
				    "[iGold]", "{0:d}", iGold);
		    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		    {
			    return iRet;
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent,
				    separator,
				    "[iDiamond]", "{0:d}", iDiamond);
		    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		    {
			    return iRet;
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent,
				    separator,
				    "[bGameScoreType]", "0x{0:x2}", bGameScoreType);
		    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		    {
			    return iRet;
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent,
				    separator,
				    "[iGameScore]", "{0:d}", iGameScore);
		    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		    {
			    return iRet;
		    }

		    return iRet;
	    }

	    /// <summary>
	    /// An invalid array returns TDR_ERR_INVALID_BUFFER_PARAMETER before the buffer overload is
	    /// reached. A valid one always ends in TDR_ERR_HAVE_NOT_SET_SIZEINFO, and sizeInfo is left
	    /// unchanged.
	    /// </summary>
	    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	    {
		    if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		    {
			    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }
		
		    TdrReadBuf refBuf = new TdrReadBuf(ref buffer, size);
		    return getSizeInfo(refBuf, ref sizeInfo);
	    }
	    
	    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	    {
//!< There's no sizeinfo
		    return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	    }
	    
    }
    /// <summary>
    /// An entry of two Int32 ids followed by exactly 11 award rows. With 21-byte rows the packed
    /// size is 8 + 11*21 = 239 bytes; no row count is stored because the number of rows is fixed.
    /// </summary>
    public class ResRankAwardConf : tsf4g_csharp_interface, IPackable, IUnpackable
    {
    public ResRankAwardConf()
    {
            // All 11 slots are filled because pack, unpack and load index every slot without a
            // null check. A shorter astAward array, or a null slot, makes those calls throw.
            astAward = new ResRankAwardItemConf[11];
        for (Int32 i = 0;i < 11;++i)
        {
            astAward[i] = new ResRankAwardItemConf();
        }
        

    }



	    public static readonly uint BASEVERSION = ((uint)(1));
	    public static readonly uint CURRVERSION = ((uint)(1));


    public Int32 iID;
    public Int32 iMailID;
        public ResRankAwardItemConf[] astAward;


    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

	    public TdrError.ErrorType pack(ref byte[] buffer, int size,
		                   ref int usedSize, uint cutVer)
	    {
		    if (buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
		    {
			    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }
    		
		    TdrWriteBuf hostBuf = new TdrWriteBuf(ref buffer, size);
		    TdrError.ErrorType iRet = pack(ref hostBuf, cutVer);
		    if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
		    {
			    //refresh the buffer from the temporary
			    buffer = hostBuf.getBeginPtr();
			    usedSize = hostBuf.getUsedSize();
		    }
    		
		    return iRet;
	    }

	    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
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
		
        
		    iRet = destBuf.writeInt32(iID);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

		    iRet = destBuf.writeInt32(iMailID);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

            // The loop bound is the literal 11, not astAward.Length. Every row gets the same
            // destBuf and cutVer, so each row continues where the previous one ended.
            for (Int32 arrayIdx_astAward = 0; arrayIdx_astAward < 11; ++arrayIdx_astAward)
            {
                iRet = astAward[arrayIdx_astAward].pack(ref destBuf, cutVer);
			    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			    {
				    return iRet;
			    }
            }

		    return iRet;
	    }

	    public TdrError.ErrorType unpack(ref byte[] buffer, int size,
		                     ref int usedSize, uint cutVer)
	    {
		    if (buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
		    {
			    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }

		    TdrReadBuf refBuf = new TdrReadBuf(ref buffer, size);
		    TdrError.ErrorType iRet = unpack(ref refBuf, cutVer);
		    usedSize = refBuf.getUsedSize();
		
		
		    return iRet;
	    }

	
	    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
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
	
 
		    iRet = srcBuf.readInt32(ref iID);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }
		    iRet = srcBuf.readInt32(ref iMailID);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

            // Rows are read into the existing objects instead of new ones, so the array must
            // already hold 11 instances.
            for (Int32 arrayIdx_astAward = 0; arrayIdx_astAward < 11; ++arrayIdx_astAward)
            {
                iRet = astAward[arrayIdx_astAward].unpack(ref srcBuf, cutVer);
			    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			    {
				    return iRet;
			    }
            }

		    return iRet;
	
	    }


	    public TdrError.ErrorType load(ref byte[] buffer, int size,
		                     ref int usedSize, uint cutVer)
	    {
		    if (buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
		    {
			    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }

		    TdrReadBuf refBuf = new TdrReadBuf(ref buffer, size);
		    TdrError.ErrorType iRet = load(ref refBuf, cutVer);
		    usedSize = refBuf.getUsedSize();
		
		
		    return iRet;
	    }


	    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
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
	
 
		    iRet = srcBuf.readInt32(ref iID);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }
		    iRet = srcBuf.readInt32(ref iMailID);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

            for (Int32 arrayIdx_astAward = 0; arrayIdx_astAward < 11; ++arrayIdx_astAward)
            {
                // Calls load on each row, so every row's load repeats disableEndian on the same
                // buffer before reading.
                iRet = astAward[arrayIdx_astAward].load(ref srcBuf, cutVer);
			    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			    {
				    return iRet;
			    }
            }

		    return iRet;
	
	    }

	    public TdrError.ErrorType visualize(ref string buffer, int indent,
		                        char separator)
	    {
		    TdrVisualBuf refBuf = new TdrVisualBuf();
		    TdrError.ErrorType iRet = visualize(ref refBuf, indent,
				    separator);
		    buffer = refBuf.getVisualBuf();
		    return iRet;
	    }

    	
	    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent,
		                        char separator)
	    {
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


		    iRet = TdrBufUtil.printVariable(ref destBuf, indent,
				    separator,
				    "[iID]", "{0:d}", iID);
		    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		    {
			    return iRet;
		    }

		    iRet = TdrBufUtil.printVariable(ref destBuf, indent,
				    separator,
				    "[iMailID]", "{0:d}", iMailID);
		    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		    {
			    return iRet;
		    }

		    // Walks all 11 slots and skips null ones silently, which pack, unpack and load do not
		    // do. Each row gets a header line with its index from printVariable, followed by its
		    // own fields.
		    for (Int32 i = 0; i < 11; ++i)
		    {
                
                if (astAward[i] != null)
                {
			        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astAward]", i, true);
			        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			        {
				        return iRet;
			        }


                    // A negative indent is passed to the row unchanged; otherwise the row is
                    // nested one level deeper. For example, indent 2 gives rows at 3, while -1
                    // stays -1.
                    if (0 > indent)
			        {
				        iRet = astAward[i].visualize(ref destBuf,
							        indent,
							        separator);
			        }
                    else
			        {
				        iRet = astAward[i].visualize(ref destBuf,
							        indent+1,
							        separator);
			        }
			        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			        {
				        return iRet;
			        }
			    }
            }

		    return iRet;
	    }

	    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	    {
		    if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		    {
			    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }
		
		    TdrReadBuf refBuf = new TdrReadBuf(ref buffer, size);
		    return getSizeInfo(refBuf, ref sizeInfo);
	    }
	    
	    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	    {
//!< There's no sizeinfo
		    return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	    }
	    
    }
    /// <summary>
    /// A table with a count iTotal and up to 100 entries. pack and unpack handle only the first
    /// iTotal entries, so the packed length is 4 + iTotal*239 bytes; for example, iTotal 3 gives
    /// 721.
    /// </summary>
    public class ResRankAwardConfTab : tsf4g_csharp_interface, IPackable, IUnpackable
    {
    public ResRankAwardConfTab()
    {
            // Preallocates 100 entries, which is the largest count pack and unpack accept and the
            // fixed count that load reads.
            astData = new ResRankAwardConf[100];
        for (Int32 i = 0;i < 100;++i)
        {
            astData[i] = new ResRankAwardConf();
        }
        

    }



	    public static readonly uint BASEVERSION = ((uint)(1));
	    public static readonly uint CURRVERSION = ((uint)(1));


    /// <summary>
    /// Only entries below index iTotal take part in pack, unpack and visualize; entries beyond it
    /// keep whatever values they had.
    /// </summary>
    public Int32 iTotal;
        public ResRankAwardConf[] astData;


    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }

	    public TdrError.ErrorType pack(ref byte[] buffer, int size,
		                   ref int usedSize, uint cutVer)
	    {
		    if (buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
		    {
			    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }
    		
		    TdrWriteBuf hostBuf = new TdrWriteBuf(ref buffer, size);
		    TdrError.ErrorType iRet = pack(ref hostBuf, cutVer);
		    if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
		    {
			    //refresh the buffer from the temporary
			    buffer = hostBuf.getBeginPtr();
			    usedSize = hostBuf.getUsedSize();
		    }
    		
		    return iRet;
	    }

	    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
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
		
        
		    // The count is written before it is range-checked. A count outside 0..100, or above
		    // astData.Length, therefore returns an error after those 4 bytes are already in
		    // destBuf.
		    iRet = destBuf.writeInt32(iTotal);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }

            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (100 < iTotal)
            {
			    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // This check can only fail when astData was replaced by an array shorter than iTotal;
            // unlike unpack, pack does not grow the array.
            if (astData.Length < iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }

            for (Int32 arrayIdx_astData = 0; arrayIdx_astData < iTotal; ++arrayIdx_astData)
            {
                iRet = astData[arrayIdx_astData].pack(ref destBuf, cutVer);
			    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			    {
				    return iRet;
			    }
            }

		    return iRet;
	    }

	    public TdrError.ErrorType unpack(ref byte[] buffer, int size,
		                     ref int usedSize, uint cutVer)
	    {
		    if (buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
		    {
			    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }

		    TdrReadBuf refBuf = new TdrReadBuf(ref buffer, size);
		    TdrError.ErrorType iRet = unpack(ref refBuf, cutVer);
		    usedSize = refBuf.getUsedSize();
		
		
		    return iRet;
	    }

	
	    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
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
	
 
		    iRet = srcBuf.readInt32(ref iTotal);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }
            // iTotal already holds the value just read when these checks fail, so an error here
            // leaves an out-of-range count in the object.
            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (100 < iTotal)
            {
			    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Grows the array to exactly iTotal entries only when it is too short. An array that
            // is long enough is kept together with its entries past iTotal; for example, reading a
            // count of 3 into the default 100-entry array keeps all 100.
            if (astData.Length < iTotal)
            {
                astData = new ResRankAwardConf[iTotal];
                for (Int32 i = 0;i < iTotal;++i)
                {
                    astData[i] = new ResRankAwardConf();
                }
                
            }

            for (Int32 arrayIdx_astData = 0; arrayIdx_astData < iTotal; ++arrayIdx_astData)
            {
                iRet = astData[arrayIdx_astData].unpack(ref srcBuf, cutVer);
			    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			    {
				    return iRet;
			    }
            }

		    return iRet;
	
	    }


	    public TdrError.ErrorType load(ref byte[] buffer, int size,
		                     ref int usedSize, uint cutVer)
	    {
		    if (buffer == null || buffer.GetLength(0)==0 || size > buffer.GetLength(0))
		    {
			    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }

		    TdrReadBuf refBuf = new TdrReadBuf(ref buffer, size);
		    TdrError.ErrorType iRet = load(ref refBuf, cutVer);
		    usedSize = refBuf.getUsedSize();
		
		
		    return iRet;
	    }


	    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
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
	
 
		    // Unlike unpack, load neither range-checks iTotal nor uses it to decide how many
		    // entries to read.
		    iRet = srcBuf.readInt32(ref iTotal);
		    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		    {
			    return iRet;
		    }
            // Makes sure at least 100 entries exist, because the loop below indexes 0 through 99.
            // An array of 100 or more entries is reused as it is.
            if (astData.Length < 100)
            {
                astData = new ResRankAwardConf[100];
                for (Int32 i = 0;i < 100;++i)
                {
                    astData[i] = new ResRankAwardConf();
                }
                
            }

            // Always reads 100 entries whatever iTotal says, so the loaded layout is 4 + 100*239 =
            // 23904 bytes. A buffer written by pack with a smaller iTotal is shorter than what
            // load reads.
            for (Int32 arrayIdx_astData = 0; arrayIdx_astData < 100; ++arrayIdx_astData)
            {
                iRet = astData[arrayIdx_astData].load(ref srcBuf, cutVer);
			    if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			    {
				    return iRet;
			    }
            }

		    return iRet;
	
	    }

	    public TdrError.ErrorType visualize(ref string buffer, int indent,
		                        char separator)
	    {
		    TdrVisualBuf refBuf = new TdrVisualBuf();
		    TdrError.ErrorType iRet = visualize(ref refBuf, indent,
				    separator);
		    buffer = refBuf.getVisualBuf();
		    return iRet;
	    }

    	
	    public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent,
		                        char separator)
	    {
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


		    // iTotal is printed before its range is checked, so an out-of-range count still
		    // appears in the output ahead of the returned error code.
		    iRet = TdrBufUtil.printVariable(ref destBuf, indent,
				    separator,
				    "[iTotal]", "{0:d}", iTotal);
		    if ( TdrError.ErrorType.TDR_NO_ERROR != iRet )
		    {
			    return iRet;
		    }
            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if (100 < iTotal)
            {
			    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

		    // Only the first iTotal entries are visited, and null entries among them produce no
		    // output. Non-null entries follow the same indent rule as award rows: one level deeper
		    // unless indent is negative.
		    for (Int32 i = 0; i < iTotal; ++i)
		    {
                
                if (astData[i] != null)
                {
			        iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
			        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			        {
				        return iRet;
			        }


                    if (0 > indent)
			        {
				        iRet = astData[i].visualize(ref destBuf,
							        indent,
							        separator);
			        }
                    else
			        {
				        iRet = astData[i].visualize(ref destBuf,
							        indent+1,
							        separator);
			        }
			        if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			        {
				        return iRet;
			        }
			    }
            }

		    return iRet;
	    }

	    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	    {
		    if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		    {
			    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }
		
		    TdrReadBuf refBuf = new TdrReadBuf(ref buffer, size);
		    return getSizeInfo(refBuf, ref sizeInfo);
	    }
	    
	    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	    {
//!< There's no sizeinfo
		    return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	    }
	    
    }
}
