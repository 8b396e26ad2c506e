/*
 * Serializes, deserializes and prints a list of task IDs: an int count, iTaskCount, followed by
 * that many ints from TaskID, with at most 20 entries. pack and unpack write and read only the
 * counted entries. load reads the count and then a fixed block of 20 entries whatever the count
 * says, so the two readers expect different byte layouts. The byte-array overloads wrap a buffer
 * object and defer to the buffer overloads, which return at the first error.
 */
using tsf4g_tdr_csharp;

namespace cs
{
    public class CSTaskUpdateC : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public CSTaskUpdateC()
        {
            // Twenty slots match the upper bound on iTaskCount that pack, unpack and visualize
            // enforce.
            TaskID = new int[20];
        }

        /// <summary>
        /// Number of leading TaskID entries in use; pack, unpack and visualize accept 0 to 20.
        /// </summary>
        public 		int		iTaskCount;
        public 	int[]		TaskID;	/*引用：iTaskCount, 任务ID流水号**/


        /// <summary>
        /// Version window 1..1, so any cutVer of 0 or above 1 is treated as 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;


        public TdrError.ErrorType construct ()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }


        public TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || (buffer.GetLength (0) == 0) || (size > buffer.GetLength (0))) {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf (ref buffer, size);

            TdrError.ErrorType iRet = this.pack (ref destBuf, cutVer);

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
		
            // The count is written before it is range-checked. A rejected count therefore returns
            // an error after 4 bytes have already been written to destBuf.
            iRet = destBuf.writeInt32 (iTaskCount);
            if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                return iRet;
            }
			
            if (0 > iTaskCount) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
			
            // Bounds: a count of 20 passes, 21 returns TDR_ERR_REFER_SURPASS_COUNT, and -1 returns
            // TDR_ERR_MINUS_REFER_VALUE.
            if (20 < iTaskCount) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Covers the case where TaskID has been replaced by a shorter array; pack returns an
            // error here instead of growing it.
            if (TaskID.Length < iTaskCount) {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
			
            // With an iTaskCount of 3 this writes 4 + 3*4 = 16 bytes in all, and entries past the
            // count are not written.
            for (int i = 0; i < iTaskCount; i++) {
                iRet = destBuf.writeInt32 (TaskID [i]);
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
                // usedSize is set whether or not the unpack succeeded.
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
		
            // Uses the same bounds as pack, checked after the read, so the 4 count bytes are
            // consumed even when the count is rejected.
            iRet = srcBuf.readInt32 (ref iTaskCount);
            if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                return iRet;
            }
			
            if (0 > iTaskCount) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
			
            if (20 < iTaskCount) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Unlike pack, unpack grows a short array to exactly iTaskCount entries, so a 5-slot
            // array becomes 12 slots for a count of 12. An array that is already large enough is
            // kept, and its entries past the count hold their old values.
            if (TaskID.Length < iTaskCount)
                TaskID = new int[iTaskCount];
			
            for (int i = 0; i < iTaskCount; i++) {
                iRet = srcBuf.readInt32 (ref TaskID [i]);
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
            // disableEndian is applied to the shared buffer before the count and IDs are read.
            srcBuf.disableEndian ();
			
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
            if (cutVer == 0 || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer) {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
		
            // The loop below does not depend on this count, and load applies no 0..20 bound to it.
            iRet = srcBuf.readInt32 (ref iTaskCount);
            if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                return iRet;
            }

            // Makes room for the fixed 20 slots; a longer array is kept as it is.
            if (TaskID.Length < 20) {
                TaskID = new int[20];
            }

            // Consumes 4 + 20*4 = 84 bytes on success. A count of 2 still reads 20 IDs, and the
            // last 18 take whatever the source holds.
            for (int i = 0; i < 20; i++) {
                iRet = srcBuf.readInt32 (ref TaskID [i]);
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
			
            iRet = TdrBufUtil.printVariable (ref destBuf, indent, separator, "[iTaskCount]", "{0:d}", iTaskCount);
            if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                return iRet;
            }
			
            // Same 0..20 bounds as pack; an out-of-range count returns after the count line has
            // already been printed.
            if (0 > iTaskCount) {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
			
            if (20 < iTaskCount) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // The TaskID header is printed with iTaskCount. Each of the first iTaskCount IDs is
            // then appended in decimal, and the separator is appended once after the last one.
            iRet = TdrBufUtil.printArray (ref destBuf, indent, separator, "[TaskID]", iTaskCount);
            if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                return iRet;
            }
			
            for (int i = 0; i < iTaskCount; i++) {
                iRet = destBuf.sprintf ("{0:d}", TaskID [i]);
                if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                    return iRet;
                }
            }
			
            iRet = destBuf.sprintf ("{0}", separator);
            if ((int)iRet != ((int)TdrError.ErrorType.TDR_NO_ERROR)) {
                return iRet;
            }


            return iRet;
        }


        /// <summary>
        /// Validates the buffer, then defers to the overload below, which returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input.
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
