/*
 * Serializes a task record made of two nested parts, a status record followed by a permanence
 * record, and renders both as indented text. Every operation visits the parts in that order, so
 * the bytes pack writes are what unpack and load expect to read. The byte-array entry points wrap
 * the array in a read or write buffer and call the buffer overloads. Those overloads clamp the
 * version to at most 75 and pass the same buffer and version to each part. Any nested error stops
 * the operation and is returned unchanged.
 */
using tsf4g_tdr_csharp;
namespace cs
{
    public class CSTask : tsf4g_csharp_interface, IPackable, IUnpackable
    {
	    //////////////////////
	    //member

	    public TaskStatusRecord stTaskStatusRecord;

	    /// <summary>
	    /// The constructor creates both parts, so a new CSTask can be packed or visualized without
	    /// further setup.
	    /// </summary>
	    public TaskPermanence stTaskPermanence;


	    public CSTask()
	    {
	        stTaskStatusRecord = new TaskStatusRecord();
	        stTaskPermanence = new TaskPermanence();
	    }
		//////////////////////
		//version
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 75;

	    /// <summary>
	    /// Always succeeds and changes no state.
	    /// </summary>
	    public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

	    public TdrError.ErrorType pack( ref byte[] buffer ,int size, ref int usedSize, uint cutVer  ) 
        {
            // A null or empty array, or a size beyond the array's length, fails before any buffer
            // is created.
            if (buffer == null || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		    TdrError.ErrorType iRet = pack(ref destBuf, cutVer );

	        // buffer and usedSize change only after a successful pack; after a failure the
	        // caller's values stay as they were.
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

	        // cutVer 0 or above 75 becomes 75; e.g. 40 stays 40, and both parts are serialized as
	        // of that version.
	        if( 0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
		    if( BASEVERSION> cutVer )
	            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

		    // The status record goes first; swapping these two calls would change the layout and
		    // stop older packed data from reading back correctly.
		    iRet = stTaskStatusRecord.pack( ref destBuf, cutVer );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = stTaskPermanence.pack( ref destBuf, cutVer );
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
		    // usedSize is reported even on failure, showing how far reading got.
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
		    // Read order mirrors pack: the status record, then the permanence record.
		    iRet = stTaskStatusRecord.unpack( ref srcBuf, cutVer );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    // If the status record fails, this read never happens and stTaskPermanence keeps its
		    // previous contents.
		    iRet = stTaskPermanence.unpack( ref srcBuf, cutVer );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;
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
		    // disableEndian is called on the shared buffer before either part loads, so both parts
		    // read with that setting.
		    srcBuf.disableEndian();
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

	        if( 0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
		    if( BASEVERSION> cutVer )
	            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		    // Same part order as pack and unpack, so a load stream must hold the status record
		    // first.
		    iRet = stTaskStatusRecord.load( ref srcBuf, cutVer );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = stTaskPermanence.load( ref srcBuf, cutVer );
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;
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

		    // Each part is introduced by a name line and then prints its own fields beneath it.
		    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[stTaskStatusRecord]", true);
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

	        // A negative indent is passed through as is; otherwise the part is indented one level
	        // deeper, e.g. 2 becomes 3.
	        if (0 > indent)
	        {
			    iRet = stTaskStatusRecord.visualize(ref destBuf,  indent, separator );
	        }
	        else
	        {
			    iRet = stTaskStatusRecord.visualize(ref destBuf,  indent+1, separator );
	        }

		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

		    iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[stTaskPermanence]", true);
		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;

	        if (0 > indent)
	        {
			    iRet = stTaskPermanence.visualize(ref destBuf,  indent, separator );
	        }
	        else
	        {
			    iRet = stTaskPermanence.visualize(ref destBuf,  indent+1, separator );
	        }

		    if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
	            return iRet;
		    return iRet;
        }

        /// <summary>
        /// Checks the array and delegates; the result is always the not-set error.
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
