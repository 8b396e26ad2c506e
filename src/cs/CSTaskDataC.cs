/*
 * Holds one of two payload shapes, chosen by a selector from outside, and serializes, deserializes
 * and prints whichever one that selector names. Selector 3 sends every operation through select to
 * a CSTaskUpdateC that is created on first use. Selector 2 handles the single iTaskID integer
 * here, and any other selector touches no data and returns success. Nothing about the choice is
 * written to the buffer, so pack and unpack or load must be given the same selector.
 */
using tsf4g_tdr_csharp;

namespace cs
{
    public class CSTaskDataC
    {
        public CSTaskDataC()
        {
        }

        /// <summary>
        /// Used only when the selector is 2; for other selectors it is neither written nor read.
        /// </summary>
        public int		iTaskID;
        /// <summary>
        /// Stays null until select(3) runs, because select creates it on first use. This lets
        /// unpack or load with selector 3 fill a new instance instead of failing.
        /// </summary>
        public CSTaskUpdateC	stTaskUpdate;


        /// <summary>
        /// Version window for cutVer. A cutVer of 0, or one above CURRVERSION, is lowered to
        /// CURRVERSION, so with both set to 1 every call here runs at version 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;


        /// <summary>
        /// Returns the nested member for selectors that have one, creating it if it is absent. It
        /// returns null for selector 2, which is handled inline, and for selectors with no data;
        /// callers take null as the cue to fall through to their own selector check.
        /// </summary>
        public   tsf4g_csharp_interface select (long selector)
        {
            switch (selector) {
            case 3:
                {
                    if (this.stTaskUpdate == null) {
                        this.stTaskUpdate = new CSTaskUpdateC ();
                    }
                    return this.stTaskUpdate;
                }	
            default:
                break;
            }
            return null;
        }

        /// <summary>
        /// Selector 3 hands off to CSTaskUpdateC.construct, which creates stTaskUpdate as a side
        /// effect of select. Selector 2 resets iTaskID to 0, and other selectors leave the object
        /// unchanged.
        /// </summary>
        public TdrError.ErrorType construct (long selector)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface cu = this.select (selector);
            if (cu != null) {
                return cu.construct ();
            }

            if (selector == 2) {
                this.iTaskID = 0;
            }
			
            return iRet;
        }


        public TdrError.ErrorType pack (long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects an empty array, or a size larger than the array; size is how many bytes of
            // buffer the writer may use.
            if (buffer.GetLength (0) == 0 || (size > buffer.GetLength (0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf (ref buffer, size);

            TdrError.ErrorType iRet = this.pack (selector, ref destBuf, cutVer);

            // buffer and usedSize change only on success; a failed pack leaves both as the caller
            // passed them.
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
                buffer = destBuf.getBeginPtr ();
                usedSize = destBuf.getUsedSize ();
            }
			
            return iRet;
        }


        public TdrError.ErrorType pack (long selector, ref TdrWriteBuf destBuf, uint cutVer)
        {
            // Example: a cutVer of 0, or of 5, becomes 1 here, which is CURRVERSION.
            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION; 
            }

            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
            tsf4g_csharp_interface cu = this.select (selector);
			
            // Selector 3: the nested object writes itself, and its result is returned as is.
            if (cu != null) {
                return cu.pack (ref destBuf, cutVer);
            }
			
            // Selector 2 writes iTaskID as 4 bytes. Any other selector not handled by select
            // writes zero bytes and still returns TDR_NO_ERROR.
            if (selector == 2) {
                iRet = destBuf.writeInt32 (this.iTaskID);
                if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                    return iRet;
                }
            }


            return iRet;
        }


        public TdrError.ErrorType unpack (long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer.GetLength (0) == 0 || (size > buffer.GetLength (0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);

            TdrError.ErrorType iRet = this.unpack (selector, ref srcBuf, cutVer);

            {
                // usedSize is set even when unpacking fails, so it shows how many bytes were
                // consumed before the error.
                usedSize = srcBuf.getUsedSize ();
            }
			
            return iRet;
        }


        public TdrError.ErrorType unpack (long selector, ref TdrReadBuf srcBuf, uint cutVer)
        {
            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
		
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
            tsf4g_csharp_interface cu = this.select (selector);
			
            if (cu != null) {
                return cu.unpack (ref srcBuf, cutVer);
            }
			
            if (selector == 2) {
                // Reads the 4 bytes that pack wrote for selector 2. If the selector differs from
                // the one used when packing, the stream is read as the wrong shape.
                iRet = srcBuf.readInt32 (ref this.iTaskID);
                if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                    return iRet;
                }
            }


			


			
            return iRet;
        }


        public TdrError.ErrorType load (long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer.GetLength (0) == 0 || (size > buffer.GetLength (0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);

            TdrError.ErrorType iRet = this.load (selector, ref srcBuf, cutVer);

            {
                usedSize = srcBuf.getUsedSize ();
            }
			
            return iRet;
        }


        public TdrError.ErrorType load (long selector, ref TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian is called on the caller's buffer object, so the setting stays in place
            // for later reads that share srcBuf.
            srcBuf.disableEndian ();

            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
		
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
            tsf4g_csharp_interface cu = this.select (selector);
			
            if (cu != null) {
                return cu.load (ref srcBuf, cutVer);
            }
			
            if (selector == 2) {
                iRet = srcBuf.readInt32 (ref this.iTaskID);
                if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                    return iRet;
                }
            }


            return iRet;
        }



        /// <summary>
        /// Wraps the TdrVisualBuf overload and returns its text even when formatting stopped with
        /// an error.
        /// </summary>
        public TdrError.ErrorType visualize (long selector, ref string buffer, int indent, char separator)
        {
            TdrVisualBuf visualBuf = new TdrVisualBuf ();
			
            TdrError.ErrorType iRet = this.visualize (selector, ref visualBuf, indent, separator);
			
            {
                buffer = visualBuf.getVisualBuf ();
            }
			
            return iRet;
        }


        public TdrError.ErrorType visualize (long selector, ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
            tsf4g_csharp_interface cu = this.select (selector);
			
            if (cu != null) {
                return cu.visualize (ref destBuf, indent, separator);
            }
			
            if (selector == 2) {
                // Selector 2 prints iTaskID in decimal under the label [iTaskID]; selectors with
                // no data print nothing.
                iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[iTaskID]", "{0:d}", iTaskID);
                if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                    return iRet;
                }
            }

            return iRet;
        }
    }
}
