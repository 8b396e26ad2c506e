/*
 * Serializes a flat record of twelve integer fields to and from byte buffers and renders them as
 * labeled decimal lines. Pack writes the fields in declaration order, and unpack and load read
 * them back in the same order, so those call lists define the byte layout. CURRVERSION and
 * BASEVERSION are both 1, so every cutVer ends up as 1 and none is rejected; the version does not
 * change which fields are written. The byte-array entry points validate the array, wrap it and
 * delegate to the buffer overloads. Any failing read or write aborts with its error.
 */
using tsf4g_tdr_csharp;
namespace cs
{
    public class RoleData : tsf4g_csharp_interface, IPackable, IUnpackable
    {
	    //////////////////////
	    //member

	    public ulong ullGID;
        /// <summary>
        /// No field has an initializer and there is no constructor, so a new RoleData holds zeros
        /// until unpack or load fills it.
        /// </summary>
        public int iLevel;
        /// <summary>
        /// llXp is signed 64-bit and uses the Int64 read and write calls, unlike ullGID, which is
        /// unsigned.
        /// </summary>
        public long llXp;
        /// <summary>
        /// wTili is the only 16-bit field and is unsigned, so its values range from 0 to 65535.
        /// </summary>
        public ushort wTili;
        public int iDiamond;
        public int iAccuDiamond;
        public int iGold;
        public int iAchievements;
        public int iRank;
        public int iAccuPresent;
        public int iRepresent;
        public int iRepay;


		//////////////////////
		//version
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

	    /// <summary>
	    /// Always returns success without touching any field.
	    /// </summary>
	    public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

	    public TdrError.ErrorType pack( ref byte[] buffer ,int size, ref int usedSize, uint cutVer  ) 
        {
            // A null or empty array, or a size larger than the array, is rejected before anything
            // is written.
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		    TdrError.ErrorType iRet = pack(ref destBuf, cutVer );

	        // buffer and usedSize are updated only when every field was written.
	        if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
	        {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
	        }
	        return iRet;
	    }

	    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf,  uint cutVer) 
        {
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

	        // With CURRVERSION 1, cutVer 0, 1 or 7 all become 1, so the BASEVERSION check below
	        // always passes.
	        if( 0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
		    if( BASEVERSION> cutVer )
	            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		    // Fields are written in declaration order. If each call writes its type's full width,
		    // the record takes 54 bytes: 8 for ullGID, 4 for iLevel, 8 for llXp, 2 for wTili and 4
		    // each for the eight ints after it.
		    iRet = destBuf.writeUInt64( ullGID );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = destBuf.writeInt32( iLevel );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = destBuf.writeInt64( llXp );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    // With those widths, the 2-byte wTili sits at offset 20, so iDiamond starts at offset
		    // 22.
		    iRet = destBuf.writeUInt16( wTili );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = destBuf.writeInt32( iDiamond );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = destBuf.writeInt32( iAccuDiamond );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = destBuf.writeInt32( iGold );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = destBuf.writeInt32( iAchievements );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = destBuf.writeInt32( iRank );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = destBuf.writeInt32( iAccuPresent );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = destBuf.writeInt32( iRepresent );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    // iRepay is the last field; once it is written, iRet holds TDR_NO_ERROR and is
		    // returned.
		    iRet = destBuf.writeInt32( iRepay );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;
		    return iRet;
	    }


	    public TdrError.ErrorType unpack(ref byte[] buffer ,int size, ref int usedSize, uint cutVer  ) {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		    TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer );
		    // usedSize is set even when a read fails partway, reporting how far reading got.
		    usedSize = srcBuf.getUsedSize();
		    return iRet;
	    }

	    public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer  ) {
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

	        if( 0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
		    if( BASEVERSION> cutVer )
	            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		    // Each read goes straight into its field. A failed read leaves the earlier fields
		    // updated and the later ones at their old values.
		    iRet = srcBuf.readUInt64( ref ullGID );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iLevel );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt64( ref llXp );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    // The read calls must match pack type for type. Reading wTili with a 32-bit call would
		    // shift every later field by two bytes.
		    iRet = srcBuf.readUInt16( ref wTili );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iDiamond );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iAccuDiamond );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iGold );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iAchievements );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iRank );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iAccuPresent );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iRepresent );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iRepay );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;
		    return iRet;
	    }


        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Same array validation as unpack and pack.
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
		    // Load first calls disableEndian on the buffer, then reads the same twelve fields in
		    // the same order as unpack.
		    srcBuf.disableEndian();
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

	        // Same clamp as pack and unpack: any cutVer becomes 1.
	        if( 0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
		    if( BASEVERSION> cutVer )
	            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		    // Field reads begin here; a failure at any step returns at once and leaves the
		    // remaining fields unchanged.
		    iRet = srcBuf.readUInt64( ref ullGID );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iLevel );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt64( ref llXp );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readUInt16( ref wTili );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iDiamond );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iAccuDiamond );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iGold );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iAchievements );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iRank );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iAccuPresent );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = srcBuf.readInt32( ref iRepresent );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    // The last field read; iRet is TDR_NO_ERROR when all twelve reads succeed.
		    iRet = srcBuf.readInt32( ref iRepay );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;
		    return iRet;
        }

        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            // A fresh TdrVisualBuf is built, and its text is copied into buffer even if printing
            // failed partway.
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }

        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		    // Each field is printed as a labeled line with "{0:d}" decimal formatting, in
		    // declaration order. There are no nested parts, so indent is passed unchanged to every
		    // line.
		    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[ullGID]", "{0:d}", ullGID);
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iLevel]", "{0:d}", iLevel);
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[llXp]", "{0:d}", llXp);
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[wTili]", "{0:d}", wTili);
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iDiamond]", "{0:d}", iDiamond);
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iAccuDiamond]", "{0:d}", iAccuDiamond);
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iGold]", "{0:d}", iGold);
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iAchievements]", "{0:d}", iAchievements);
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iRank]", "{0:d}", iRank);
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iAccuPresent]", "{0:d}", iAccuPresent);
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iRepresent]", "{0:d}", iRepresent);
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    // The first failure from printVariable stops output, and the lines already printed
		    // stay in destBuf.
		    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iRepay]", "{0:d}", iRepay);
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;
		    return iRet;
        }

        /// <summary>
        /// Checks the array length and delegates; the answer is always the not-set error.
        /// </summary>
        public TdrError.ErrorType getSizeInfo( byte[] buffer, int size, ref uint sizeInfo  )
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		    return getSizeInfo( srcBuf, ref sizeInfo  );
	    }

	    /// <summary>
	    /// No size info is defined for this type, so every call returns
	    /// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
	    /// </summary>
	    public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref uint sizeInfo  )
        {
	        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	    }
    }
}
