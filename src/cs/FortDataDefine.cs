/*
 * Defines message bodies for a fort battle exchange: two records that each carry one byte, and two
 * union types that use an Int64 selector to pick one of four member records. The byte[] overloads
 * check the buffer, wrap it in a TdrWriteBuf or TdrReadBuf, call the buffer overload, then report
 * how many bytes were used. Every buffer overload first normalizes cutVer against BASEVERSION and
 * CURRVERSION. The unions pass that value to the selected member, which normalizes it again
 * against its own constants. The unions store no selector, so the caller supplies it on every
 * call, and select creates each member on first use and keeps it in its field.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs 
{
    /// <summary>
    /// Record whose whole wire form is the single byte bNewProgress, with no header or length
    /// prefix, so a successful pack uses exactly one byte of the buffer.
    /// </summary>
    public class FortGetAwardDataS : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// The only serialized field; pack, unpack, load and visualize all read or write just this
        /// value.
        /// </summary>
        public byte bNewProgress; 
        /// <summary>
        /// The version window is BASEVERSION to CURRVERSION. With both set to 1, every accepted
        /// cutVer becomes 1.
        /// </summary>
        public static readonly UInt32 BASEVERSION  = 1; 
        public static readonly UInt32 CURRVERSION  = 1; 
       /// <summary>
       /// Has no fields to initialize and always reports success, so calling it through the union's
       /// construct only returns TDR_NO_ERROR.
       /// </summary>
       public TdrError.ErrorType construct() 
	   {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
       /// <summary>
       /// Packs into a caller array: size is the usable length, usedSize receives the bytes
       /// written, and cutVer picks the version. Both buffer and usedSize are left untouched unless
       /// packing succeeds.
       /// </summary>
       public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) 
	   {
           // Rejects a null or empty array, and a size larger than the array, before any buffer
           // object is built.
           if ((null == buffer) || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
           {
               return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
           }

           TdrWriteBuf srcBuf = new TdrWriteBuf(ref buffer, size);
           TdrError.ErrorType iRet = this.pack(ref srcBuf, cutVer);

           if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
           {
               // The array is assigned back from the write buffer, so the caller's reference
               // follows whatever array the TdrWriteBuf ends up holding.
               buffer = srcBuf.getBeginPtr();
               usedSize = srcBuf.getUsedSize();
           }

           return iRet;
        }

        /// <summary>
        /// Version normalization comes before any write, so a rejected version leaves destBuf
        /// unchanged.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 means "current", and a value above CURRVERSION is lowered to it. For
            // example, cutVer 0 or 5 both become 1 here.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            // Only a cutVer below BASEVERSION that survives the step above can fail. With both
            // constants at 1, every input ends up as 1, so this branch matters only if BASEVERSION
            // is raised.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // A write error is passed straight to the caller. Since this is the last field, the
            // early return and the final return produce the same result.
            iRet = destBuf.writeUInt8(bNewProgress);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Unlike pack, usedSize is set even when unpacking fails, so it shows how far the read
        /// got.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
            if ((null == buffer) || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            // The read buffer is named destBuf here, but it is the source that the fields are
            // filled from.
            TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref destBuf, cutVer);
            usedSize = destBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Reads back the byte written by pack. On a read error the error is returned and
        /// bNewProgress may keep its earlier value.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{ 
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt8(ref this.bNewProgress);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Mirrors the byte[] unpack overload, but delegates to load instead of unpack.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
            if ((null == buffer) || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(ref destBuf, cutVer);
            usedSize = destBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Matches unpack step for step, except that it first calls disableEndian on the source
        /// buffer.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
            // This call comes before the version check, so the buffer setting changes even when
            // the version is later rejected.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt8(ref this.bNewProgress);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// Builds the text into a fresh TdrVisualBuf and copies it out to buffer, which is set
        /// whatever status is returned.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{ 
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // The format string prints the byte as 0x and two lowercase hex digits; for example,
            // 10 prints as 0x0a and 255 as 0xff.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bNewProgress]", "0x{0:x2}",  this.bNewProgress);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Does not test buffer for null, unlike the other byte[] overloads. Otherwise it applies
        /// the same empty-array and size checks before delegating.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref UInt32 sizeInfo)
		{
            if ((buffer.GetLength(0) == 0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo, so this record
        /// cannot report a size prefix from a buffer.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
    /// <summary>
    /// Counterpart of FortGetAwardDataS with the single byte field bProgress. It has the same
    /// one-byte wire form, the same version window of 1 to 1, and the same wrapper behavior.
    /// </summary>
    public class FortGetAwardDataC : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// The only serialized field of this record; it is packed, read and printed exactly like
        /// bNewProgress.
        /// </summary>
        public byte bProgress; 
        public static readonly UInt32 BASEVERSION  = 1; 
        public static readonly UInt32 CURRVERSION  = 1; 
       public TdrError.ErrorType construct() 
	   {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
       /// <summary>
       /// Returns TDR_ERR_INVALID_BUFFER_PARAMETER for a null array, an empty array, or a size
       /// larger than the array. It copies back buffer and usedSize only on success.
       /// </summary>
       public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) 
	   {
           if ((null == buffer) || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
           {
               return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
           }

           TdrWriteBuf srcBuf = new TdrWriteBuf(ref buffer, size);
           TdrError.ErrorType iRet = this.pack(ref srcBuf, cutVer);

           if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
           {
               buffer = srcBuf.getBeginPtr();
               usedSize = srcBuf.getUsedSize();
           }

           return iRet;
        }

        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // cutVer 0 or anything above 1 becomes 1, so the BASEVERSION check below cannot fail
            // with the current constants.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeUInt8(bProgress);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
            if ((null == buffer) || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref destBuf, cutVer);
            usedSize = destBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// On a read error, bProgress may keep its earlier value and the error goes back to the
        /// caller.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{ 
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt8(ref this.bProgress);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
            if ((null == buffer) || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(ref destBuf, cutVer);
            usedSize = destBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Differs from unpack only by the disableEndian call, which happens before the version
        /// checks.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt8(ref this.bProgress);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{ 
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // Produces a line labeled [bProgress] with the value as two hex digits, for example
            // 0x07 for 7.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bProgress]", "0x{0:x2}",  this.bProgress);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref UInt32 sizeInfo)
		{
            if ((buffer.GetLength(0) == 0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Always reports that no size information is set and leaves sizeInfo as passed in.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }

    /// <summary>
    /// Union over four member records. Each member field stays null until select first asks for it
    /// by selector, and the class itself holds no selector.
    /// </summary>
    public class CSBattleFortDataC
    {
        /// <summary>
        /// The fields are independent rather than overlaid, so after select is called with several
        /// selectors, more than one field can be non-null at once.
        /// </summary>
        public FortSelectTankC stSelectTankFight;
        public FortResetFightDataC stResetFightData;
        public FortFightDataC stGetFightData;
        public FortGetAwardDataC stGetAward;
		/// <summary>
		/// The version window is 1 to 1, so any cutVer passed on to a member is 1.
		/// </summary>
		public static readonly UInt32 BASEVERSION = 1;
		public static readonly UInt32 CURRVERSION = 1;
        /// <summary>
        /// Maps selector 1 to 4 onto the four fields, creating the member the first time and
        /// returning the same instance later. Every other selector yields null, and the callers
        /// below treat that as nothing to do.
        /// </summary>
        public tsf4g_csharp_interface select( Int64 selector )
        {
            switch(selector)
            {
            // Lazy creation means an unpack into selector 1 fills the instance that a later pack
            // or visualize with selector 1 will see.
            case 1:
                {
                    if (null == stSelectTankFight) 
                    {
                        stSelectTankFight = new FortSelectTankC();
                    }

                    return stSelectTankFight;
                }
            case 2:
                {
                    if (null == stResetFightData) 
                    {
                        stResetFightData = new FortResetFightDataC();
                    }

                    return stResetFightData;
                }
            case 3:
                {
                    if (null == stGetFightData) 
                    {
                        stGetFightData = new FortFightDataC();
                    }

                    return stGetFightData;
                }
            case 4:
                {
                    if (null == stGetAward) 
                    {
                        stGetAward = new FortGetAwardDataC();
                    }

                    return stGetAward;
                }
            // Any selector outside 1 to 4, including 0 and negative values, selects no member.
            default:
                return null;
            }
        }

        /// <summary>
        /// Besides forwarding to the member's construct, this has the side effect of creating that
        /// member through select. An unknown selector returns TDR_NO_ERROR.
        /// </summary>
        public TdrError.ErrorType construct(Int64 selector) 
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface unionItem = select(selector);
            if(null != unionItem)
            {
                return unionItem.construct();
            }

            return iRet;
        }
        /// <summary>
        /// Has no null check on buffer. It checks for an empty array and for size above the array
        /// length, then copies back buffer and usedSize only if packing succeeds.
        /// </summary>
        public TdrError.ErrorType pack(Int64 selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || size > buffer.GetLength(0))
            {
                    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(selector, ref destBuf, cutVer);

            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize(); 
            }

            return iRet;
        }

        /// <summary>
        /// The selector itself is not written to destBuf, so a reader must learn it some other way
        /// and pass the same value to unpack.
        /// </summary>
        public TdrError.ErrorType pack(Int64 selector, ref TdrWriteBuf destBuf, uint cutVer)
        {
            // Normalizes against the union's own constants before the member normalizes again
            // against its constants.
            if((cutVer == 0) || (CURRVERSION < cutVer))
            {
                    cutVer = CURRVERSION;
            }

            if(BASEVERSION > cutVer)
            {
                    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            // For an unknown selector nothing is written and TDR_NO_ERROR is returned, so success
            // alone does not show that a member was packed.
            tsf4g_csharp_interface unionItem = select(selector);
            if(null != unionItem)
            {
                return unionItem.pack( ref destBuf, cutVer );
            }

            return iRet;
        }

        /// <summary>
        /// usedSize is taken from the read buffer whether or not unpacking succeeded.
        /// </summary>
        public TdrError.ErrorType unpack(Int64 selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || size > buffer.GetLength(0))
            {
                    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Unpacks into the member chosen by selector, creating it if needed. For example, selector
        /// 4 fills stGetAward from the one byte that FortGetAwardDataC reads.
        /// </summary>
        public TdrError.ErrorType unpack(Int64 selector, ref TdrReadBuf srcBuf, uint cutVer)
        {
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                    cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface unionItem = select(selector);
            if(null != unionItem)
            {
                // The member reads from the same srcBuf, so its read position carries on from
                // wherever the caller left the buffer.
                return unionItem.unpack( ref srcBuf, cutVer );
            }

            return iRet;
        }
        /// <summary>
        /// Same checks and usedSize handling as the byte[] unpack overload, but it routes to load.
        /// </summary>
        public TdrError.ErrorType load(Int64 selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || size > buffer.GetLength(0))
            {
                    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Calls disableEndian on the buffer and then lets the member's load call it again, so the
        /// setting is in place even when the selector is unknown.
        /// </summary>
        public TdrError.ErrorType load(Int64 selector, ref TdrReadBuf srcBuf, uint cutVer)
        {

            srcBuf.disableEndian();
            if((cutVer == 0) || (CURRVERSION < cutVer))
            {
                    cutVer = CURRVERSION;
            }

            if(BASEVERSION > cutVer)
            {
                    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            tsf4g_csharp_interface unionItem = select(selector);
            if(null != unionItem)
            {
                return unionItem.load( ref srcBuf, cutVer );
            }

            return iRet;
        }
        /// <summary>
        /// The output string is assigned even if visualizing fails or the selector is unknown; in
        /// the unknown case it holds only what the empty TdrVisualBuf gives.
        /// </summary>
        public TdrError.ErrorType visualize(Int64 selector, ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(selector, ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// Prints only the selected member. An unknown selector adds nothing and returns
        /// TDR_NO_ERROR.
        /// </summary>
        public TdrError.ErrorType visualize(Int64 selector, ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface unionItem = select(selector);
            if(null != unionItem)
            {
                return unionItem.visualize(ref destBuf, indent, separator);
            }
            return iRet;
        }
    }

    /// <summary>
    /// Union with the same selector layout and lazy creation as CSBattleFortDataC, but its members
    /// are the S-side records.
    /// </summary>
    public class CSBattleFortDataS
    {
        public FortSelectTankS stSelectTankFight;
        public FortResetFightDataS stResetFightData;
        public FortFightDataS stGetFightData;
        public FortGetAwardDataS stGetAward;
		public static readonly UInt32 BASEVERSION = 1;
		/// <summary>
		/// With CURRVERSION at 67, a cutVer of 0 becomes 67 here and is passed on.
		/// FortGetAwardDataS then lowers it to its own CURRVERSION of 1.
		/// </summary>
		public static readonly UInt32 CURRVERSION = 67;
        /// <summary>
        /// Selector 1 to 4 map to the same field positions as in CSBattleFortDataC, so both unions
        /// agree on which selector names which kind of member.
        /// </summary>
        public tsf4g_csharp_interface select( Int64 selector )
        {
            switch(selector)
            {
            case 1:
                {
                    if (null == stSelectTankFight) 
                    {
                        stSelectTankFight = new FortSelectTankS();
                    }

                    return stSelectTankFight;
                }
            case 2:
                {
                    if (null == stResetFightData) 
                    {
                        stResetFightData = new FortResetFightDataS();
                    }

                    return stResetFightData;
                }
            case 3:
                {
                    if (null == stGetFightData) 
                    {
                        stGetFightData = new FortFightDataS();
                    }

                    return stGetFightData;
                }
            case 4:
                {
                    if (null == stGetAward) 
                    {
                        stGetAward = new FortGetAwardDataS();
                    }

                    return stGetAward;
                }
            default:
                return null;
            }
        }

        public TdrError.ErrorType construct(Int64 selector) 
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface unionItem = select(selector);
            if(null != unionItem)
            {
                return unionItem.construct();
            }

            return iRet;
        }
        /// <summary>
        /// Rejects an empty array or an oversized size, does not test for null, and copies back
        /// buffer and usedSize only on success.
        /// </summary>
        public TdrError.ErrorType pack(Int64 selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || size > buffer.GetLength(0))
            {
                    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(selector, ref destBuf, cutVer);

            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize(); 
            }

            return iRet;
        }

        /// <summary>
        /// Writes only the chosen member, with no selector on the wire. An unknown selector writes
        /// nothing and still reports TDR_NO_ERROR.
        /// </summary>
        public TdrError.ErrorType pack(Int64 selector, ref TdrWriteBuf destBuf, uint cutVer)
        {
            // Values from 1 to 67 pass through unchanged. For example, cutVer 30 reaches the
            // member as 30, and a one-version member such as FortGetAwardDataS lowers it to 1.
            if((cutVer == 0) || (CURRVERSION < cutVer))
            {
                    cutVer = CURRVERSION;
            }

            if(BASEVERSION > cutVer)
            {
                    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            tsf4g_csharp_interface unionItem = select(selector);
            if(null != unionItem)
            {
                return unionItem.pack( ref destBuf, cutVer );
            }

            return iRet;
        }

        public TdrError.ErrorType unpack(Int64 selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || size > buffer.GetLength(0))
            {
                    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// Fills the chosen member from srcBuf using the version after it has been limited to 67.
        /// An unknown selector reads nothing and returns TDR_NO_ERROR.
        /// </summary>
        public TdrError.ErrorType unpack(Int64 selector, ref TdrReadBuf srcBuf, uint cutVer)
        {
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                    cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface unionItem = select(selector);
            if(null != unionItem)
            {
                return unionItem.unpack( ref srcBuf, cutVer );
            }

            return iRet;
        }
        public TdrError.ErrorType load(Int64 selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((buffer.GetLength(0) == 0) || size > buffer.GetLength(0))
            {
                    return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
        /// <summary>
        /// Calls disableEndian before the version check, then delegates to the member's load, which
        /// calls it again on the same buffer.
        /// </summary>
        public TdrError.ErrorType load(Int64 selector, ref TdrReadBuf srcBuf, uint cutVer)
        {

            srcBuf.disableEndian();
            if((cutVer == 0) || (CURRVERSION < cutVer))
            {
                    cutVer = CURRVERSION;
            }

            if(BASEVERSION > cutVer)
            {
                    return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            tsf4g_csharp_interface unionItem = select(selector);
            if(null != unionItem)
            {
                return unionItem.load( ref srcBuf, cutVer );
            }

            return iRet;
        }
        public TdrError.ErrorType visualize(Int64 selector, ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(selector, ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// Uses select, so visualizing a selector whose member was never set creates a fresh member
        /// and prints its default values.
        /// </summary>
        public TdrError.ErrorType visualize(Int64 selector, ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface unionItem = select(selector);
            if(null != unionItem)
            {
                return unionItem.visualize(ref destBuf, indent, separator);
            }
            return iRet;
        }
    }
}
