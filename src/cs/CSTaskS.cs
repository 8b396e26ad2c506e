/*
 * Serializes, deserializes and prints a task message made of a 16-bit nEno, an 8-bit chOperation
 * and a body held in stData. The body has no tag of its own: chOperation is written just before it
 * and is reused as the selector that tells stData which shape to write or read. Each byte-array
 * overload wraps a TdrWriteBuf or TdrReadBuf and defers to the buffer overload. That overload
 * clamps cutVer, then handles the fields in declaration order and returns at the first error.
 */
using tsf4g_tdr_csharp;

namespace cs
{
    public class CSTaskS : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public CSTaskS()
        {
            // stData is created up front so pack, unpack, load and visualize can call into it
            // without a null check.
            stData = new CSTaskDataS();
        }

        public 	short		nEno;	/*error no*/
        /// <summary>
        /// Also serves as the selector for stData. As an sbyte it ranges from -128 to 127 and is
        /// sign-extended when widened to long, so a wire byte of 0xFF becomes selector -1.
        /// </summary>
        public 	sbyte		chOperation;	/*操作类型*/
        public CSTaskDataS	stData;


        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// cutVer is clamped to 1..75. A value of 0, or anything above 75, becomes 75, while a
        /// value such as 40 is kept and passed down to stData.
        /// </summary>
        public static readonly uint CURRVERSION = 75;


        public TdrError.ErrorType construct ()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }


        public TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // A null buffer is rejected here, together with an empty one or an oversized size,
            // before GetLength is called on it.
            if (buffer == null || (buffer.GetLength (0) == 0) || (size > buffer.GetLength (0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf (ref buffer, size);

            TdrError.ErrorType iRet = this.pack (ref destBuf, cutVer);

            // The caller's buffer and usedSize are updated only when the whole message packed
            // without error.
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
                buffer = destBuf.getBeginPtr ();
                usedSize = destBuf.getUsedSize ();
            }
			
            return iRet;
        }


        public TdrError.ErrorType pack (ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION; 
            }

            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
		
            // Wire order is nEno (2 bytes), chOperation (1 byte), then the stData body, so the
            // body always starts 3 bytes into this message.
            iRet = destBuf.writeInt16 (nEno);
            if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                return iRet;
            }


            iRet = destBuf.writeInt8 (chOperation);
            if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                return iRet;
            }



            {
				
                // The selector is the value just written, so a reader that has parsed chOperation
                // can pick the same body shape.
                long selector = (long)chOperation;
				
                iRet = stData.pack (selector, ref destBuf, cutVer);
                if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                    return iRet;
                }
            }


            return iRet;
        }


        public TdrError.ErrorType unpack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || (buffer.GetLength (0) == 0) || (size > buffer.GetLength (0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);

            TdrError.ErrorType iRet = this.unpack (ref srcBuf, cutVer);

            {
                // usedSize is reported even on failure, showing how far the read got.
                usedSize = srcBuf.getUsedSize ();
            }
			
            return iRet;
        }


        public TdrError.ErrorType unpack (ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
		
            iRet = srcBuf.readInt16 (ref nEno);
            if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                return iRet;
            }


            // chOperation must be read before stData, because its value picks the body layout that
            // stData.unpack expects.
            iRet = srcBuf.readInt8 (ref chOperation);
            if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                return iRet;
            }



            {
				
                long selector = (long)chOperation;
				
                iRet = stData.unpack (selector, ref srcBuf, cutVer);
                if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                    return iRet;
                }
            }


            return iRet;
        }


        public TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || (buffer.GetLength (0) == 0) || (size > buffer.GetLength (0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);

            TdrError.ErrorType iRet = this.load (ref srcBuf, cutVer);

            {
                usedSize = srcBuf.getUsedSize ();
            }
			
            return iRet;
        }


        public TdrError.ErrorType load (ref TdrReadBuf srcBuf, uint cutVer)
        {
            // load differs from unpack by calling disableEndian on the shared srcBuf before any
            // read; stData.load then receives that same buffer.
            srcBuf.disableEndian ();
			
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
		
            iRet = srcBuf.readInt16 (ref nEno);
            if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                return iRet;
            }


            iRet = srcBuf.readInt8 (ref chOperation);
            if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                return iRet;
            }



            {
				
                long selector = (long)chOperation;
				
                iRet = stData.load (selector, ref srcBuf, cutVer);
                if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                    return iRet;
                }
            }


            return iRet;
        }



        public TdrError.ErrorType visualize (ref string buffer, int indent, char separator)
        {
            TdrVisualBuf visualBuf = new TdrVisualBuf ();
			
            TdrError.ErrorType iRet = this.visualize (ref visualBuf, indent, separator);
			
            {
                buffer = visualBuf.getVisualBuf ();
            }
			
            return iRet;
        }


        public TdrError.ErrorType visualize (ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
            iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[nEno]", "{0:d}", nEno);
            if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                return iRet;
            }
			

            // Printed as two hex digits, so an operation of 3 shows as 0x03.
            iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[chOperation]", "0x{0:x2}", chOperation);
            if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                return iRet;
            }
			
            // The [stData] label is printed first, and the body's own output follows it.
            iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[stData]", true);
            if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                return iRet;
            }
            {
				
                long selector = (long)chOperation;
				
                // A negative indent is passed through unchanged; otherwise the body is indented
                // one level deeper than this message, so an indent of 2 becomes 3.
                if (0 > indent)
                    iRet = stData.visualize (selector, ref destBuf, indent, separator);
                else
                    iRet = stData.visualize (selector, ref destBuf, indent + 1, separator);
				
                if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                    return iRet;
                }
            }

            return iRet;
        }


        /// <summary>
        /// Checks the buffer, then defers to the overload below. That overload returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo (byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength (0) == 0 || (size > buffer.GetLength (0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf (ref buffer, size);
			
            return this.getSizeInfo (srcBuf, ref sizeInfo);
        }

        public TdrError.ErrorType getSizeInfo (TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
