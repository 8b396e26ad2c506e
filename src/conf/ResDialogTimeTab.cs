/*
 * Holds a count, iTotal, plus an array of dialog-time records, and serializes them as a 32-bit
 * count followed by the records back to back. pack and unpack move only the first iTotal records
 * and keep iTotal within 0 to 100, so three records take 4 + 3×8 = 28 bytes. load instead reads
 * the count and then 100 records whatever the count says, so a successful load takes 4 + 100×8 =
 * 804 bytes. Each record method receives the same buffer by ref, so each record continues where
 * the previous one stopped. visualize prints the count and then each counted record one indent
 * level deeper.
 */
using UnityEngine;

namespace conf
{
	public class ResDialogTimeTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
		public ResDialogTimeTab() {
			// Preallocates all 100 slots, so unpack never needs to grow the array for an accepted
			// count unless astData has been replaced by a shorter array.
			astData = new ResDialogTime[100]; for (int i0 = 0; i0 < 100; i0++) { astData[i0]= new ResDialogTime();}
		}
		public static readonly uint BASEVERSION =	1;
		public static readonly uint CURRVERSION =	1;
		
		/// <summary>
		/// Number of leading astData entries that pack, unpack and visualize treat as valid; load
		/// reads this count but does not use it to bound its loop.
		/// </summary>
		public int iTotal;
		/// <summary>
		/// unpack leaves entries past iTotal as they were, and pack ignores them.
		/// </summary>
		public ResDialogTime[] astData;
		
		public tsf4g_tdr_csharp.TdrError.ErrorType construct() { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			tsf4g_tdr_csharp.TdrWriteBuf refBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref refBuf,cutVer);
			// As with a single record, buffer and usedSize change only when the whole table packed
			// without error.
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = refBuf.getBeginPtr();
				usedSize = refBuf.getUsedSize();
			}
			
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
			   tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
			    if (BASEVERSION > cutVer) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
			
			// The count is written before it is range-checked, so a count of -1 or 101 returns an
			// error with its four bytes already in destBuf.
			do { iRet = destBuf.writeInt32( iTotal); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			} while(false);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			if (0 > iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (100 < iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			// With the constructor's 100-slot array this check can fail only after astData was
			// replaced by a shorter one, for example length 5 with iTotal 6.
			if (astData.Length < iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT; }
			
			
			// Records are written one after another following the count; the first failing record
			// ends packing, and the records before it stay written.
			for (int i0=0; i0<iTotal; ++i0)
			
			{ iRet = astData[i0].pack(ref destBuf,cutVer); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			}
			
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			tsf4g_tdr_csharp.TdrReadBuf refBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref refBuf,cutVer);
			// usedSize is set even when a record failed, matching the single-record unpack.
			usedSize = refBuf.getUsedSize();
			
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			   tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
			    if (BASEVERSION > cutVer) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
			
			do { iRet = srcBuf.readInt32(ref iTotal); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			} while(false);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			// These checks run after the count is stored, so a rejected count such as 150 stays in
			// iTotal.
			if (0 > iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (100 < iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			
			// Grows only when needed, and the new array has exactly iTotal slots, so reading 50
			// into a 40-slot array leaves astData.Length at 50; a smaller count reuses the
			// existing records and leaves the tail untouched.
			if (astData.Length < iTotal) { astData = new ResDialogTime[iTotal];for (int i1 = 0; i1 < iTotal; i1++) { astData[i1]= new ResDialogTime();} }
			// On a failed record, iTotal already holds the new count and only the records before
			// the failure have been refreshed.
			for (int i0=0; i0<iTotal; ++i0)
			
			{ iRet = astData[i0].unpack(ref srcBuf,cutVer); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			}
			
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			tsf4g_tdr_csharp.TdrReadBuf refBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref refBuf,cutVer);
			usedSize = refBuf.getUsedSize();
			
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			// disableEndian is called here and then again by each record's load on the same
			// buffer.
			srcBuf.disableEndian();
			 tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
			    if (BASEVERSION > cutVer) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
			
			do { iRet = srcBuf.readInt32(ref iTotal); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			} while(false);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			// Unlike unpack, load neither range-checks iTotal nor sizes the array by it; a shorter
			// array is replaced with 100 fresh records, and a longer one is kept as is.
			if (astData.Length < 100) { astData = new ResDialogTime[100]; for (int i1 = 0; i1 < 100; i1++) { astData[i1]= new ResDialogTime();} }
			// All 100 slots are loaded in order regardless of iTotal, so a count of 3 still
			// consumes 100 records.
			for (int i0=0; i0<100; ++i0)
			
			{ iRet = astData[i0].load(ref srcBuf,cutVer); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			}
			
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			
			// The text is returned even when printing stopped partway because of an error.
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// The count is printed before the range check, so a count of 150 appears in the text
			// and is followed by TDR_ERR_REFER_SURPASS_COUNT.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]","{0:d}", iTotal );
			
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			if (0 > iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (100 < iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			
			for (int i0=0; i0<iTotal; ++i0)
			{
			
				// A null slot is skipped without output, so its index is simply absent from the
				// text.
				if (null == astData[i0])
				{ continue; }
				// Prints the [astData] label with index i0 ahead of that record's own fields.
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i0, true );
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
				// A negative indent is passed to the records unchanged; otherwise each record goes
				// one level deeper, so an indent of 0 prints records at 1.
				if (0 > indent)
				{
					iRet = astData[i0].visualize(ref destBuf,indent,separator);
				}
				else
				{
					iRet = astData[i0].visualize(ref destBuf,indent+1,separator);
				}
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			}
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			// Like the single-record version, this returns TDR_ERR_HAVE_NOT_SET_SIZEINFO once the
			// length checks pass, and sizeInfo stays unassigned.
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf refBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			
			return getSizeInfo(refBuf, ref sizeInfo);
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;}
	}
}
