/*
 * Serializes a bag of item records to and from byte buffers and renders it as indented text. The
 * 16-bit count wItemNum is written first. Pack and unpack follow it with that many ItemDB entries,
 * while load reads the count and then a fixed block of 300 entries. Each byte-array entry point
 * wraps the array in a TdrReadBuf or TdrWriteBuf and passes it to the buffer overload. That
 * overload clamps the version and hands each entry to ItemDB with the same buffer, so the read or
 * write position advances across the nested calls.
 */
using tsf4g_tdr_csharp;
namespace cs
{
    public class Bag : tsf4g_csharp_interface, IPackable, IUnpackable
    {
	    //////////////////////
	    //member

	    public  ushort wItemNum;
	    /// <summary>
	    /// Only the first wItemNum slots are packed, unpacked or shown, but load fills all 300.
	    /// </summary>
	    public ItemDB[] astItemList;


	    /// <summary>
	    /// All 300 slots are allocated up front, so pack, unpack and load can call into entries of
	    /// a freshly built bag without allocating.
	    /// </summary>
	    public Bag()
	    {
            astItemList = new ItemDB[300];
            for (int i = 0; i < 300; i++)
                astItemList[i] = new ItemDB();
	    }
		//////////////////////
		//version
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 53;

	    /// <summary>
	    /// Does no work and always reports success; the constructor sets up all state.
	    /// </summary>
	    public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

	    public TdrError.ErrorType pack( ref byte[] buffer ,int size, ref int usedSize, uint cutVer  ) 
        {
            // A null or empty array, or a size larger than the array, fails before any buffer is
            // created, leaving buffer and usedSize unchanged.
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		    TdrError.ErrorType iRet = pack(ref destBuf, cutVer );

	        // buffer and usedSize are updated only on success; on any error the caller's usedSize
	        // keeps its previous value.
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

	        // Version clamp: 0 or anything above 53 becomes 53, so 0 means current; 20 stays 20
	        // and is passed down to every ItemDB.
	        if( 0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
		    if( BASEVERSION> cutVer )
	            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		    iRet = destBuf.writeUInt16( wItemNum );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    // A count above the capacity of 300 stops packing with an error.
		    if( 300  < wItemNum )
	            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

		    // Catches a replaced astItemList shorter than the count, e.g. 10 slots with wItemNum
		    // 12.
		    if( astItemList.Length < wItemNum  )
	            return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;

		        // Entries are written in index order; the first failing entry aborts and its error
		        // is returned.
		        for  (int i = 0; i < wItemNum; ++i)
		        {
		            iRet = astItemList[i].pack(ref destBuf, cutVer );
		            if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
		            	return iRet;
		        }
		    return iRet;
	    }


	    public TdrError.ErrorType unpack(ref byte[] buffer ,int size, ref int usedSize, uint cutVer  ) {
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		    TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer );
		    // usedSize is set even when unpacking fails, reporting how far reading got.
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
		    // The count is read straight into wItemNum, so a later failure leaves the bag partly
		    // overwritten.
		    iRet = srcBuf.readUInt16( ref wItemNum );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    if( 300  < wItemNum )
	            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

		    // A list shorter than the count is replaced by exactly wItemNum fresh items; otherwise
		    // existing items are reused, and slots past the count keep their old contents.
		    if( astItemList.Length < wItemNum  )
	        {
	            astItemList = new ItemDB[wItemNum];
                for (int i = 0; i < wItemNum; i++)
                    astItemList[i] = new ItemDB();
            }
		    
            for (int i = 0; i < wItemNum; ++i)
            {
                iRet = astItemList[i].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                    return iRet;
            }
		    return iRet;
	    }


        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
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
		    // Unlike unpack, load first calls disableEndian on the buffer; the nested ItemDB loads
		    // then read through that same buffer object.
		    srcBuf.disableEndian();
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

	        if( 0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
		    if( BASEVERSION> cutVer )
	            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		    iRet = srcBuf.readUInt16( ref wItemNum );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		// Load makes sure there are 300 slots, because it reads every one of them.
		if (astItemList.Length < 300)
		{
			astItemList = new ItemDB[300];
			for (int i = 0; i < 300; i++)
				astItemList[i] = new ItemDB();
		}

		// All 300 entries are read whatever wItemNum holds, so the input must contain the full
		// block; e.g. wItemNum 5 still consumes 300 item records.
		for (int astItemList_i = 0; astItemList_i < 300; ++astItemList_i)
		{
			iRet = astItemList[astItemList_i].load(ref srcBuf, cutVer);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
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

        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		    // The count is printed first, using "{0:d}" decimal formatting.
		    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[wItemNum]", "{0:d}", wItemNum);
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    if( 300 < wItemNum  )
	            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

		    for(int i=0; i<wItemNum; ++i)
		    {
			    // Null slots are skipped; each printed entry gets an index label line followed by
			    // its own fields.
			    if (null != astItemList[i])
			    {
				    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[astItemList]", i, true);
				    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				    	return iRet;

			        // A negative indent is passed through unchanged; otherwise entries are
			        // indented one level deeper, e.g. 0 becomes 1.
			        if (0 > indent)
			        {
				        iRet = astItemList[i].visualize(ref destBuf,  indent, separator );
			        }
			        else
			        {
				        iRet = astItemList[i].visualize(ref destBuf,  indent+1, separator );
			        }

				    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				    	return iRet;
			    }
		    }
		    return iRet;
        }

        /// <summary>
        /// Validates the array, then delegates; the result is always the not-set error below.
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
