/*
 * Converts three item-operation messages between objects and byte buffers through the TDR buffer
 * types, and renders them as indented text. CSItemOpS writes wEno, then chType, then the
 * CSItemOpDataS union, whose branch is picked by chType: 1 gives the sell payload, 2 gives the
 * compose payload (CSItemComposeS, one CSItemID), and any other value writes or reads nothing.
 * CSLevelUpC carries a role id, a count and a three-slot CSItemID array. Every type has byte-array
 * wrappers for pack, unpack and load that build a buffer object and forward to a core overload.
 * Each core clamps cutVer to the current version before any bytes move.
 */
using System;
using tsf4g_tdr_csharp;
using cs;
namespace cs
{
    /// <summary>
    /// The wire form of this type is exactly the encoding of stComposeItem, with no header or
    /// length of its own.
    /// </summary>
    public class CSItemComposeS : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// The constructor creates this object, so pack and visualize find it non-null unless a
        /// caller assigns null later.
        /// </summary>
        public CSItemID stComposeItem;

        public CSItemComposeS()
        {
            stComposeItem = new CSItemID();
        }
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;
        /// <summary>
        /// Does nothing and reports success; CSItemOpDataS.construct forwards here when its
        /// selector is 2.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array, for example size 10 on
        /// an 8-byte array. buffer and usedSize are written back only on success, so after a failed
        /// pack the caller's variables keep their old values.
        /// </summary>
        public TdrError.ErrorType pack(ref Byte[] buffer, Int32 size, ref	Int32 usedSize, UInt32 cutVer)
        {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrWriteBuf srcBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = pack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == ret)
            {
                buffer = srcBuf.getBeginPtr();
                usedSize = srcBuf.getUsedSize();
            }
            return ret;
        }
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType	ret = TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0 or one above CURRVERSION is replaced by CURRVERSION. With both
            // constants at 1, cutVer 0 becomes 1, cutVer 5 becomes 1, and cutVer 1 stays 1.
            if (0 == cutVer || CURRVERSION < cutVer)	cutVer = CURRVERSION;
            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            ret = stComposeItem.pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            return	ret;
        }
        /// <summary>
        /// Unlike the pack wrapper, this sets usedSize even when unpacking fails, so the caller can
        /// see how many bytes were consumed before the error.
        /// </summary>
        public TdrError.ErrorType unpack(ref Byte[] buffer, Int32 size, ref	Int32 usedSize, UInt32 cutVer)
        {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            TdrError.ErrorType	ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)	cutVer = CURRVERSION;
            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            ret = stComposeItem.unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            return	ret;
        }
        public TdrError.ErrorType load(ref Byte[] buffer, Int32 size, ref	Int32 usedSize, UInt32 cutVer)						
        {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
        /// <summary>
        /// load turns off the read buffer's endian handling before it reads. The call comes before
        /// the version check, so it runs even when the method then returns an error.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType	ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)	cutVer = CURRVERSION;
            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            ret = stComposeItem.load(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            return	ret;
        }
        public TdrError.ErrorType visualize(ref String buffer, Int32 indent, char separator)
        {
            TdrVisualBuf visibuf = new TdrVisualBuf();
            TdrError.ErrorType ret = visualize(ref visibuf, indent, separator);
            buffer = visibuf.getVisualBuf();
            return ret;
        }
        /// <summary>
        /// Prints a "[stComposeItem]" header line, then the nested item.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, Int32 indent, char separator)
        {
            TdrError.ErrorType	ret = TdrError.ErrorType.TDR_NO_ERROR;
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stComposeItem]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            // A negative indent is passed to the child unchanged. A non-negative indent grows by
            // one so the child's lines sit under the header: indent 0 gives the child 1, and
            // indent -1 stays -1.
            if (0 > indent)
            {
            	ret = stComposeItem.visualize(ref destBuf, indent, separator);
            }
            else
            {
            	ret = stComposeItem.visualize(ref destBuf, indent + 1, separator);
            }
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            return	ret;
        }
        /// <summary>
        /// Has no null test, unlike the other wrappers, so a null buffer throws from GetLength
        /// instead of returning an error code.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(Byte[] buffer, Int32 size, ref UInt32 sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched, whatever the
        /// buffer holds.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
    /// <summary>
    /// A tagged union with no tag of its own. The enclosing message passes the selector, and one
    /// member object per branch is created lazily and kept.
    /// </summary>
    public class CSItemOpDataS	
    {
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;
        /// <summary>
        /// Selector 1 returns stItemSell and selector 2 returns stItemCompose, each created on
        /// first use and reused afterwards. Any other value returns null, which the callers below
        /// treat as an empty branch. Choosing one branch never clears the other, so after unpacking
        /// with selector 1, stItemCompose still holds whatever an earlier call left in it.
        /// </summary>
        public tsf4g_csharp_interface select(Int64 selector)
        {
            switch(selector)
            {
                case	1:
                    {
                        if(null == stItemSell)
		                    stItemSell = new CSItemSellS();
		                return stItemSell;
                    }
                case	2:
                    {
                        if(null == stItemCompose)
		                    stItemCompose = new CSItemComposeS();
		                return stItemCompose;
                    }
                default:
                    break;
            }
            return null;
        }
        /// <summary>
        /// If the selector matches no branch, nothing is constructed and the result is still
        /// success.
        /// </summary>
        public TdrError.ErrorType construct(Int64 selector)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface stUnion = select(selector);
            if (stUnion != null)
            	return stUnion.construct();
            return ret;
        }
        /// <summary>
        /// No null test here, so a null buffer throws. On success the buffer and usedSize are
        /// written back the same way as in the single-type wrappers.
        /// </summary>
        public TdrError.ErrorType pack(Int64 selector, ref Byte[] buffer, Int32 size, ref	Int32 usedSize, UInt32 cutVer)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrWriteBuf srcBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = pack(selector, ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == ret)
            {
                buffer = srcBuf.getBeginPtr();
                usedSize = srcBuf.getUsedSize();
            }
            return ret;
        }
        /// <summary>
        /// The version is checked before the branch is chosen, so a cutVer below BASEVERSION fails
        /// even for an unknown selector.
        /// </summary>
        public TdrError.ErrorType pack(Int64 selector, ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            if (0 == cutVer || CURRVERSION < cutVer)	cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

            TdrError.ErrorType	ret = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface stUnion = select(selector);
            // An unknown selector writes zero bytes and returns success, so a CSItemOpS with
            // chType 3 encodes as just wEno and chType.
            if (stUnion != null)
            	return stUnion.pack(ref destBuf, cutVer);
            return	ret;
        }
        public TdrError.ErrorType unpack(Int64 selector, ref Byte[] buffer, Int32 size, ref	Int32 usedSize, UInt32 cutVer)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            TdrError.ErrorType ret = unpack(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
        /// <summary>
        /// With an unknown selector nothing is read and success is returned, so any bytes meant for
        /// the payload stay unread in srcBuf.
        /// </summary>
        public TdrError.ErrorType unpack(Int64 selector, ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            if (0 == cutVer || CURRVERSION < cutVer)	cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

            TdrError.ErrorType	ret = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface stUnion = select(selector);
            if (stUnion != null)
            	return stUnion.unpack(ref srcBuf, cutVer);
            return	ret;
        }
        public TdrError.ErrorType load(Int64 selector, ref Byte[] buffer, Int32 size, ref	Int32 usedSize, UInt32 cutVer)						
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            TdrError.ErrorType ret = load(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
        /// <summary>
        /// Disables endian handling and then forwards to the selected member's load.
        /// </summary>
        public TdrError.ErrorType load(Int64 selector, ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            srcBuf.disableEndian();
            if (0 == cutVer || CURRVERSION < cutVer)	cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface stUnion = select(selector);
            if (stUnion != null)
            	return stUnion.load(ref srcBuf, cutVer);
            return ret;
        }
        public TdrError.ErrorType visualize(Int64 selector, ref String buffer, Int32 indent, char separator)
        {
            TdrVisualBuf visibuf = new TdrVisualBuf();
            TdrError.ErrorType ret = visualize(selector, ref visibuf, indent, separator);
            buffer = visibuf.getVisualBuf();
            return ret;
        }
        /// <summary>
        /// No version check is needed to print. The indent is passed through unchanged because the
        /// enclosing message has already adjusted it, and an unknown selector prints nothing.
        /// </summary>
        public TdrError.ErrorType visualize(Int64 selector, ref TdrVisualBuf destBuf, Int32 indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface stUnion = select(selector);
            if (stUnion != null)
            	return stUnion.visualize(ref destBuf, indent, separator);
            return ret;
        }
		/// <summary>
		/// Public branch members; each stays null until select creates it or a caller assigns it.
		/// </summary>
		public	CSItemSellS	stItemSell;
		public	CSItemComposeS	stItemCompose;
    }
    /// <summary>
    /// Wire layout: wEno as UInt16, chType as Int8, then the union payload selected by chType.
    /// </summary>
    public class CSItemOpS : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public UInt16 wEno;
        public SByte chType;
        /// <summary>
        /// Only the union holder is created here. Its branch members are created later by select,
        /// driven by chType.
        /// </summary>
        public CSItemOpDataS stItemOpData;
        public CSItemOpS()
        {
            stItemOpData = new CSItemOpDataS();
        }
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        public TdrError.ErrorType pack(ref Byte[] buffer, Int32 size, ref	Int32 usedSize, UInt32 cutVer)
        {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrWriteBuf srcBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = pack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == ret)
            {
                buffer = srcBuf.getBeginPtr();
                usedSize = srcBuf.getUsedSize();
            }
            return ret;
        }
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType	ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)	cutVer = CURRVERSION;
            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            // unpack and load read the fields in this same order. chType has to come before the
            // payload because the decoder needs it to choose which branch to read.
            ret = destBuf.writeUInt16(wEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            ret = destBuf.writeInt8(chType);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;

            // chType is signed, and widening keeps the sign. chType 2 becomes selector 2 (the
            // compose branch), and a byte read as -1 becomes selector -1, which matches no branch.
            Int64 selector = chType;
            // The union is packed by the chType value itself, so the caller must set chType to
            // match the branch it filled in. Otherwise the other branch, or no branch, gets
            // encoded.
            ret = stItemOpData.pack(selector, ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            return	ret;
        }
        public TdrError.ErrorType unpack(ref Byte[] buffer, Int32 size, ref	Int32 usedSize, UInt32 cutVer)
        {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
        /// <summary>
        /// Mirrors pack. The chType read from the stream chooses the branch that the rest of the
        /// bytes are decoded into.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            TdrError.ErrorType	ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)	cutVer = CURRVERSION;
            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            ret = srcBuf.readUInt16(ref wEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            ret = srcBuf.readInt8(ref chType);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;

            // The selector comes from the chType just read, not from any earlier value of the
            // field.
            Int64 selector = chType;
            ret = stItemOpData.unpack(selector, ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            return	ret;
        }
        public TdrError.ErrorType load(ref Byte[] buffer, Int32 size, ref	Int32 usedSize, UInt32 cutVer)						
        {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
        /// <summary>
        /// Same field order as unpack, but it goes through load on the buffer and the union after
        /// disabling endian handling.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType	ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)	cutVer = CURRVERSION;
            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            ret = srcBuf.readUInt16(ref wEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            ret = srcBuf.readInt8(ref chType);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;

            Int64 selector = chType;
            ret = stItemOpData.load(selector, ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            return	ret;
        }
        public TdrError.ErrorType visualize(ref String buffer, Int32 indent, char separator)
        {
            TdrVisualBuf visibuf = new TdrVisualBuf();
            TdrError.ErrorType ret = visualize(ref visibuf, indent, separator);
            buffer = visibuf.getVisualBuf();
            return ret;
        }
        /// <summary>
        /// Prints wEno in decimal, chType in hex, a "[stItemOpData]" header, then the selected
        /// branch.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, Int32 indent, char separator)
        {
            TdrError.ErrorType	ret = TdrError.ErrorType.TDR_NO_ERROR;
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wEno]", "{0:d}", wEno);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chType]", "0x{0:x2}", chType);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stItemOpData]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            // The branch printed follows chType, so a chType with no branch gives only the header
            // line for the union.
            Int64 selector = chType;
            // Same indent rule as the other visualize methods: a negative indent stays as is, and
            // any other indent is increased by one for the nested part.
            if (0 > indent)
            {
            	ret = stItemOpData.visualize(selector, ref destBuf, indent, separator);
            }
            else
            {
            	ret = stItemOpData.visualize(selector, ref destBuf, indent + 1, separator);
            }
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            return	ret;
        }
        /// <summary>
        /// Like the other size wrappers, a null buffer throws because only the length and size are
        /// checked.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(Byte[] buffer, Int32 size, ref UInt32 sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        /// <summary>
        /// Always reports that size info is not set.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
    /// <summary>
    /// Carries a role id, a cost count and a fixed three-slot array of CSItemID. pack and unpack
    /// move only the first nCostCount entries, while load always moves all three.
    /// </summary>
    public class CSLevelUpC : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public Int32 iTankRoleID;
        public Int16 nCostCount;
        public CSItemID[] astCostList;
        public CSLevelUpC()
        {
            // All three slots are filled, so pack, load and visualize meet non-null entries unless
            // a caller replaces them.
            astCostList = new CSItemID[3];
            for (int i = 0; i < 3; ++i)
            {
                astCostList[i] = new CSItemID();
            }
        }
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        public TdrError.ErrorType pack(ref Byte[] buffer, Int32 size, ref	Int32 usedSize, UInt32 cutVer)
        {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrWriteBuf srcBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = pack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == ret)
            {
                buffer = srcBuf.getBeginPtr();
                usedSize = srcBuf.getUsedSize();
            }
            return ret;
        }
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType	ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)	cutVer = CURRVERSION;
            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            // The id and count are written before the count is validated. A bad count therefore
            // returns an error after six bytes have already gone into destBuf, and the byte-array
            // wrapper then skips copying back the buffer and usedSize.
            ret = destBuf.writeInt32(iTankRoleID);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            ret = destBuf.writeInt16(nCostCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            // The count must lie between 0 and 3: for example -1 gives TDR_ERR_MINUS_REFER_VALUE
            // and 4 gives TDR_ERR_REFER_SURPASS_COUNT.
            if (0 > nCostCount)
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            if (3 < nCostCount)
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            // Fires only if a caller has replaced astCostList with a shorter array, for example a
            // 1-element array with nCostCount 2.
            if (astCostList.Length < nCostCount)
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            // Only the first nCostCount entries are written. With count 2 the stream holds the id,
            // the count, item 0 and item 1, and slot 2 is ignored.
            for (int i = 0; i < nCostCount; ++i)
            {
                ret = astCostList[i].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return	ret;
            }
            return	ret;
        }
        public TdrError.ErrorType unpack(ref Byte[] buffer, Int32 size, ref	Int32 usedSize, UInt32 cutVer)
        {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            TdrError.ErrorType	ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)	cutVer = CURRVERSION;
            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            ret = srcBuf.readInt32(ref iTankRoleID);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            // nCostCount is taken from the stream and checked against the same 0 to 3 range before
            // any entry is read.
            ret = srcBuf.readInt16(ref nCostCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            if (0 > nCostCount)
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            if (3 < nCostCount)
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            // The array grows only when it is shorter than the count and is never shrunk. Slots
            // past nCostCount keep whatever values they held before this call.
            if (astCostList.Length < nCostCount)
            {
                astCostList = new CSItemID[nCostCount];
                for (int i = 0; i < nCostCount; ++i)
                {
                    astCostList[i] = new CSItemID();
                }
            }
            // Reads exactly nCostCount entries into the first slots, in order, stopping at the
            // first entry that fails.
            for (int i = 0; i < nCostCount; ++i)
            {
                ret = astCostList[i].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return	ret;
            }
            return	ret;
        }
        public TdrError.ErrorType load(ref Byte[] buffer, Int32 size, ref	Int32 usedSize, UInt32 cutVer)						
        {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
        /// <summary>
        /// Uses a fixed layout: nCostCount is read but not range-checked, and all three entries are
        /// read whatever its value. With count 1, three CSItemID records are still consumed.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType	ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)	cutVer = CURRVERSION;
            if (BASEVERSION > cutVer)
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            ret = srcBuf.readInt32(ref iTankRoleID);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            ret = srcBuf.readInt16(ref nCostCount);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
            // An array shorter than 3, which a caller could have assigned, is replaced with three
            // fresh entries so the fixed-length read below has a target for each slot.
            if (astCostList.Length < 3)
            {
                astCostList = new CSItemID[3];
                for (int i = 0; i < 3; ++i)
                {
                    astCostList[i] = new CSItemID();
                }
            }
            // Always exactly 3 iterations, independent of nCostCount, matching the fixed layout.
            for (int i = 0; i < 3; ++i)
            {
                ret = astCostList[i].load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return	ret;
            }
            return	ret;
        }
        public TdrError.ErrorType visualize(ref String buffer, Int32 indent, char separator)
        {
            TdrVisualBuf visibuf = new TdrVisualBuf();
            TdrError.ErrorType ret = visualize(ref visibuf, indent, separator);
            buffer = visibuf.getVisualBuf();
            return ret;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, Int32 indent, char separator)
        {
            TdrError.ErrorType	ret = TdrError.ErrorType.TDR_NO_ERROR;
            // The id and count are printed before the count is validated, so with a bad count the
            // output holds those two lines and then the method returns the error.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTankRoleID]", "{0:d}", iTankRoleID);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                return	ret;
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nCostCount]", "{0:d}", nCostCount);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return	ret;
            // Uses the same 0 to 3 limits as pack. Unlike pack, there is no check against
            // astCostList.Length, so a caller-shortened array with a larger count fails here on
            // the index instead of returning a code.
            if (0 > nCostCount)
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            if (3 < nCostCount)
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i = 0; i < nCostCount; ++i)
            {
            	// A null slot is skipped without output, and the loop moves on to the next index.
            	if (null == astCostList[i])
                	continue;
                // The element index i is passed so that each entry's header shows which slot it
                // comes from.
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astCostList]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return	ret;
                // Each element uses the same indent rule as the other visualize methods: a
                // negative indent stays as is, otherwise it is increased by one.
                if (0 > indent)
                {
                	ret = astCostList[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                	ret = astCostList[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    return	ret;
            }
            return	ret;
        }
        /// <summary>
        /// Checks only the length and size, so a null buffer throws.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(Byte[] buffer, Int32 size, ref UInt32 sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
