/*
 * Defines three message bodies that convert between fields and the TDR binary buffers of
 * tsf4g_tdr_csharp: CSBattleS, CSPropertyS and the selector-driven CSMiscDataC. Each exposes pack,
 * unpack, load and visualize in two forms: a thin wrapper over a raw byte array and a core method
 * over a TdrWriteBuf, TdrReadBuf or TdrVisualBuf. Every core method first clamps cutVer into the
 * type's version range, then handles fields in a fixed order and returns the first non-success
 * code. CSBattleS writes its chOp byte before stBattleData and hands chOp to it as the selector,
 * so the byte stream itself says which branch follows. CSMiscDataC keeps no selector of its own
 * and relies on the caller to supply one.
 */
using tsf4g_tdr_csharp;

namespace cs 
{
    /// <summary>
    /// Wire layout, in this order: nEno as a 16-bit value, chOp as an 8-bit value, then whatever
    /// stBattleData emits for the branch chOp selects.
    /// </summary>
    public class CSBattleS : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// First value written and read; visualize prints it in decimal.
        /// </summary>
        public short nEno;
        /// <summary>
        /// Also serves as the branch selector for stBattleData in every method below, so changing
        /// it changes which payload stBattleData packs, unpacks or prints.
        /// </summary>
        public sbyte chOp;
        /// <summary>
        /// Allocated in the constructor and never null-checked below, so it must stay non-null for
        /// pack, unpack, load and visualize to work.
        /// </summary>
        public CSBattleDataS stBattleData;

        /// <summary>
        /// Creates stBattleData up front so the serializing methods can call into it without first
        /// checking for null.
        /// </summary>
        public CSBattleS()
        {
stBattleData = new CSBattleDataS();
        }

        /// <summary>
        /// Accepted cutVer range is 1 to 77; any request outside it is clamped or rejected at the
        /// top of each core method.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 77;
        /// <summary>
        /// Does nothing and always succeeds; unlike CSMiscDataC.construct it does not reset any
        /// field or descend into stBattleData.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Array entry point for packing: wraps the first size bytes of buffer in a TdrWriteBuf and
        /// delegates to the core pack.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects a null or empty array, and a size larger than the array, before any buffer
            // object is built.
            if (((buffer == null) || (0 == buffer.GetLength(0))) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType eRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == eRet)
            {
                // Only on success is buffer reassigned from the write buffer and usedSize filled
                // in; on failure both keep the caller's values.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return eRet;
        }

        /// <summary>
        /// Core pack: writes nEno, then chOp, then stBattleData's branch, stopping at the first
        /// write that does not return TDR_NO_ERROR.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            


            // A cutVer of 0 or above 77 becomes 77; for example 0 becomes 77, 100 becomes 77, and
            // 50 stays 50.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            // Since 0 was already replaced above and BASEVERSION is 1, cutVer is at least 1 by
            // this point.
            if (BASEVERSION > cutVer)	// version checking
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            

            iRet = destBuf.writeInt16(nEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // chOp has to be on the wire before stBattleData, because a reader needs it to know
            // which branch to decode next.
            iRet = destBuf.writeInt8(chOp);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // chOp is widened to long because the union methods of stBattleData take their
            // selector as a long.
            long iSelector = chOp;

            // The clamped cutVer is passed down, so the nested data is packed against the same
            // version limit.
            iRet = stBattleData.pack(iSelector, ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            


            return iRet;
        }

        /// <summary>
        /// Array entry point for unpacking; it has the same argument checks as pack and delegates
        /// to the core unpack.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (((buffer == null) || (0 == buffer.GetLength(0))) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType eRet = unpack(ref srcBuf, cutVer);
            // usedSize is set whether or not unpacking succeeded, so on failure it reports how far
            // reading got.
            usedSize = srcBuf.getUsedSize();
            
            return eRet;
        }

        /// <summary>
        /// Core unpack: reads fields in exactly the order pack wrote them, so pack and unpack must
        /// be edited together.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)	// version checking
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            

            iRet = srcBuf.readInt16(ref nEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // chOp is read before stBattleData so that its value, just decoded, selects the branch
            // read next.
            iRet = srcBuf.readInt8(ref chOp);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            long iSelector = chOp;

            iRet = stBattleData.unpack(iSelector, ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            

            
            
            return iRet;
        }

        /// <summary>
        /// Array entry point for load; the checks and usedSize handling match unpack.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (((buffer == null) || (0 == buffer.GetLength(0))) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType eRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return eRet;
        }

        /// <summary>
        /// Same field order and version handling as unpack; the only difference is the
        /// disableEndian call on the read buffer before any field is read.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Called on the caller's buffer object itself, before the version check, so it happens
            // even when the version check then fails.
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)	// version checking
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            

            iRet = srcBuf.readInt16(ref nEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = srcBuf.readInt8(ref chOp);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            long iSelector = chOp;

            iRet = stBattleData.load(iSelector, ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            

            return iRet;
        }

        /// <summary>
        /// Builds a fresh TdrVisualBuf, fills it through the core visualize, and returns its text
        /// in buffer even when a step failed partway.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;           
        }

        /// <summary>
        /// Prints nEno, chOp and a header for stBattleData, then lets stBattleData print the branch
        /// selected by chOp one level deeper.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nEno]", "{0:d}", nEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // chOp is shown as two hex digits, for example 5 prints as 0x05.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOp]", "0x{0:x2}", chOp);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stBattleData]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            long iSelector = chOp;

            // A negative indent is passed down unchanged, while a non-negative one grows by one;
            // for example 2 becomes 3 for the nested data, and -1 stays -1.
            if (0 > indent)
            {
                iRet = stBattleData.visualize(iSelector, ref destBuf, indent, separator);
            }
            else 
            {
                iRet = stBattleData.visualize(iSelector, ref destBuf, indent + 1, separator);
            }
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Checks the array bounds like the other wrappers, then defers to the TdrReadBuf overload.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo);
        }

	    /// <summary>
	    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched, so no size
	    /// can be read from the buffer this way.
	    /// </summary>
	    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    };

    /// <summary>
    /// Flat record with no nested parts: nEno as a 16-bit value followed by four 32-bit integers,
    /// all handled in declaration order.
    /// </summary>
    public class CSPropertyS : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public short nEno;
        /// <summary>
        /// iGold, iDiamond, iSource and iAccuRecharge are each written with writeInt32 and read
        /// with readInt32, in that order after nEno.
        /// </summary>
        public int iGold;
        public int iDiamond;
        public int iSource;
        public int iAccuRecharge;	// 累计充值金额

        public CSPropertyS()
        {
        }

        /// <summary>
        /// BASEVERSION and CURRVERSION are both 1, so any nonzero cutVer is clamped to 1 and the
        /// base check never rejects.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (((buffer == null) || (0 == buffer.GetLength(0))) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType eRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == eRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return eRet;
        }

        /// <summary>
        /// Core pack: writes nEno, iGold, iDiamond, iSource and iAccuRecharge in sequence and
        /// returns the first error code met.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

                

            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)	// version checking
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
                

            iRet = destBuf.writeInt16(nEno);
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
                
            iRet = destBuf.writeInt32(iSource);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
                
            iRet = destBuf.writeInt32(iAccuRecharge);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
                


            return iRet;
        }

        /// <summary>
        /// Array unpack wrapper; like the other unpack wrappers it sets usedSize even on failure.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (((buffer == null) || (0 == buffer.GetLength(0))) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType eRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
                
            return eRet;
        }

        /// <summary>
        /// Core unpack: mirrors pack field for field, so a reordered or added field must change
        /// pack, unpack, load and visualize alike.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

                
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)	// version checking
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
                

            iRet = srcBuf.readInt16(ref nEno);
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
                
            iRet = srcBuf.readInt32(ref iSource);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
                
            iRet = srcBuf.readInt32(ref iAccuRecharge);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
                

                
                
            return iRet;
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (((buffer == null) || (0 == buffer.GetLength(0))) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType eRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return eRet;
        }

        /// <summary>
        /// Same as unpack except that disableEndian is called on the read buffer first.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

                
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)	// version checking
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
                

            iRet = srcBuf.readInt16(ref nEno);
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
                
            iRet = srcBuf.readInt32(ref iSource);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
                
            iRet = srcBuf.readInt32(ref iAccuRecharge);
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
        /// Prints each field in decimal in wire order and stops at the first print that fails.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

                

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nEno]", "{0:d}", nEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
                
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGold]", "{0:d}", iGold);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
                
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDiamond]", "{0:d}", iDiamond);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
                
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSource]", "{0:d}", iSource);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
                
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAccuRecharge]", "{0:d}", iAccuRecharge);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
                

            return iRet;
        }

        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo);
        }

	    /// <summary>
	    /// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched.
	    /// </summary>
	    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    };

    /// <summary>
    /// Union body whose active member comes from an external selector: 5 means stPayInfo, 3 means
    /// chBuyGoldNum, and any other value means chRes. The selector itself is never written, so
    /// writer and reader must agree on it.
    /// </summary>
    public class CSMiscDataC {
        public sbyte chRes;
        public sbyte chBuyGoldNum;
        /// <summary>
        /// Created lazily by select on the first call with selector 5, and left null until then.
        /// </summary>
        public TankPayInfo stPayInfo;

        public CSMiscDataC()
        {
        }

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Returns the nested object for selectors that map to one, and null for scalar branches,
        /// so callers can delegate or handle the scalar themselves.
        /// </summary>
        public tsf4g_csharp_interface select(long selector) {
            switch (selector) {
            case 5:
                // A call with selector 5 allocates stPayInfo as a side effect, even from unpack or
                // visualize; an existing instance is reused and overwritten.
                if (null == stPayInfo) {
                    stPayInfo = new TankPayInfo();
                }
                return stPayInfo;
            default:
                break;
            }

            // Selectors 3 and any unlisted value reach this point; the callers tell them apart
            // with their own check for 3.
            return null;

        }

        /// <summary>
        /// Resets only the member the selector picks: selector 5 delegates to stPayInfo.construct,
        /// 3 zeroes chBuyGoldNum, and anything else, for example 0 or 9, zeroes chRes.
        /// </summary>
        public TdrError.ErrorType construct(long selector)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface itemObj = select(selector);
            if (null != itemObj)
            {
                return itemObj.construct();
            }
            else if(3 == selector)
            {
                chBuyGoldNum = 0;
            }
            else
            {
                chRes = 0;
            }
            
            return iRet;
        }

        /// <summary>
        /// Array entry point that takes the selector alongside the buffer; on success it updates
        /// buffer and usedSize like the other pack wrappers.
        /// </summary>
        public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType eRet = pack(selector, ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == eRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return eRet;
        }

        /// <summary>
        /// Core pack: clamps cutVer to 1, then writes just the one member the selector chooses.
        /// </summary>
        public TdrError.ErrorType pack(long selector,ref TdrWriteBuf destBuf, uint cutVer)
        {
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)	// version checking
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // Selector 5 hands the whole buffer and the clamped cutVer to stPayInfo, and its
            // result is returned as is.
            tsf4g_csharp_interface itemObj = select(selector);
            if (null != itemObj)
            {
                return itemObj.pack(ref destBuf, cutVer);		
            }
            else if(3 == selector)
            {
                // With selector 3 only chBuyGoldNum goes out as a single 8-bit value; chRes is not
                // written.
                iRet = destBuf.writeInt8(chBuyGoldNum);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else
            {
                // The fallback for every other selector writes chRes as one 8-bit value, so an
                // unknown selector still produces a byte rather than an error.
                iRet = destBuf.writeInt8(chRes);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            
            return iRet;
        }

        public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType eRet = unpack(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return eRet;
        }

        /// <summary>
        /// Core unpack: must get the same selector that was used when packing, since the bytes
        /// carry no marker of which member they hold.
        /// </summary>
        public TdrError.ErrorType unpack(long selector,ref TdrReadBuf srcBuf, uint cutVer)
        {
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)	// version checking
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // For selector 5 the read goes into stPayInfo, created here if still null.
            tsf4g_csharp_interface itemObj = select(selector);
            if (null != itemObj)
            {
                return itemObj.unpack(ref srcBuf, cutVer);		
            }
            else if(3 == selector)
            {
                iRet = srcBuf.readInt8(ref chBuyGoldNum);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else
            {
                iRet = srcBuf.readInt8(ref chRes);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            
            return iRet;
        }

        public TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType eRet = load(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return eRet;
        }

        /// <summary>
        /// Same dispatch as unpack, after calling disableEndian on the read buffer; for selector 5
        /// the nested object's own load runs.
        /// </summary>
        public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Called before the version check and before dispatch, so it applies to every branch,
            // including the nested one.
            srcBuf.disableEndian();

            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)	// version checking
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface itemObj = select(selector);
            if (null != itemObj)
            {
                return itemObj.load(ref srcBuf, cutVer);		
            }
            else if(3 == selector)
            {
                iRet = srcBuf.readInt8(ref chBuyGoldNum);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else
            {
                iRet = srcBuf.readInt8(ref chRes);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            
            return iRet;
        }

        public TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(selector, ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;           
        }

        /// <summary>
        /// Prints only the selected member; unlike CSBattleS it adds no header line and does not
        /// change indent for the nested object.
        /// </summary>
        public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface itemObj = select(selector);
            if (null != itemObj)
            {
                return itemObj.visualize(ref destBuf, indent, separator);		
            }
            else if(3 == selector)
            {
                // The 8-bit members are shown as two hex digits, for example a count of 10 prints
                // as 0x0a.
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chBuyGoldNum]", "0x{0:x2}", chBuyGoldNum);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            else
            {
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chRes]", "0x{0:x2}", chRes);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            return iRet;
        }
    }
}
