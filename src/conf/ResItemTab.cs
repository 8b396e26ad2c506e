/*
 * Holds a count, iTotal, plus a pool of ResItem records, and moves them through TDR buffers as a
 * 32-bit count followed by the records back to back. pack and unpack handle only the first iTotal
 * records and require iTotal to lie between 0 and 1024. load reads the count and then all 1024
 * pool entries whatever the count. Every ResItem method gets the same buffer by ref, so each
 * record picks up where the previous one ended. visualize prints the count and each counted record
 * one indent level deeper, and getSizeInfo reports TDR_ERR_HAVE_NOT_SET_SIZEINFO whenever its
 * length checks pass.
 */
using UnityEngine;

namespace conf
{
	public class ResItemTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
		public ResItemTab() {
			// Fills all 1024 slots up front, so unpack never grows the pool for an accepted count
			// unless astItemsPool has been replaced by a shorter array.
			astItemsPool = new ResItem[1024]; for (int i0 = 0; i0 < 1024; i0++) { astItemsPool[i0]= new ResItem();}
		}
		public static readonly uint BASEVERSION =	1;
		public static readonly uint CURRVERSION =	1;
		
		/// <summary>
		/// Count of leading pool entries used by pack, unpack and visualize; load stores this count
		/// but always walks all 1024 slots.
		/// </summary>
		public int iTotal;
		/// <summary>
		/// Entries past iTotal survive unpack unchanged and are skipped by pack and visualize.
		/// </summary>
		public ResItem[] astItemsPool;
		
		public tsf4g_tdr_csharp.TdrError.ErrorType construct() { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			tsf4g_tdr_csharp.TdrWriteBuf refBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref refBuf,cutVer);
			// buffer and usedSize change only when every counted item packed without error.
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = refBuf.getBeginPtr();
				usedSize = refBuf.getUsedSize();
			}
			
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
			   tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// As in the other classes, both version bounds are 1, so any cutVer, including 0 or 9,
			// becomes 1.
			if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
			    if (BASEVERSION > cutVer) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
			
			// The count goes into destBuf before the range checks below, so a count of 2000 is
			// rejected only after its four bytes have been written.
			do { iRet = destBuf.writeInt32( iTotal); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			} while(false);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			if (0 > iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (1024 < iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			// With the constructor's 1024-slot pool this check can fail only after astItemsPool
			// was replaced by a shorter array, for example 10 slots with iTotal 11.
			if (astItemsPool.Length < iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT; }
			
			
			// Items are packed in pool order; the first item returning an error ends packing, with
			// earlier items already in destBuf.
			for (int i0=0; i0<iTotal; ++i0)
			
			{ iRet = astItemsPool[i0].pack(ref destBuf,cutVer); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			}
			
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			tsf4g_tdr_csharp.TdrReadBuf refBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref refBuf,cutVer);
			// usedSize is assigned even after a failed read, as in the other unpack wrappers.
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
			// The bounds are checked after iTotal is overwritten, so a rejected count remains in
			// the field.
			if (0 > iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (1024 < iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			
			// The pool is replaced only when it is too short, and the new pool has exactly iTotal
			// slots, so unpacking 1100 is refused above, while unpacking 30 into a 20-slot pool
			// yields a 30-slot pool.
			if (astItemsPool.Length < iTotal) { astItemsPool = new ResItem[iTotal];for (int i1 = 0; i1 < iTotal; i1++) { astItemsPool[i1]= new ResItem();} }
			// Slots from iTotal onward keep their previous contents; a failing item leaves the
			// items before it refreshed and the rest unchanged.
			for (int i0=0; i0<iTotal; ++i0)
			
			{ iRet = astItemsPool[i0].unpack(ref srcBuf,cutVer); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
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
			// load is the unpack sequence preceded by disableEndian, which each ResItem.load call
			// may repeat on the same buffer.
			srcBuf.disableEndian();
			 tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
			    if (BASEVERSION > cutVer) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
			
			do { iRet = srcBuf.readInt32(ref iTotal); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { break; }
			} while(false);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			// iTotal is neither range-checked nor used here; a pool shorter than 1024 is replaced
			// with 1024 fresh items, and a longer pool is kept.
			if (astItemsPool.Length < 1024) { astItemsPool = new ResItem[1024]; for (int i1 = 0; i1 < 1024; i1++) { astItemsPool[i1]= new ResItem();} }
			// Exactly 1024 items are loaded unless one fails, so a count of 5 still consumes all
			// 1024 records from srcBuf.
			for (int i0=0; i0<1024; ++i0)
			
			{ iRet = astItemsPool[i0].load(ref srcBuf,cutVer); if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			}
			
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			
			// The collected text is returned whether or not visualizing succeeded.
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// The count is printed first, so an out-of-range count still appears in the output
			// before the error code is returned.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]","{0:d}", iTotal );
			
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			if (0 > iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (1024 < iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			
			for (int i0=0; i0<iTotal; ++i0)
			{
			
				// A null pool entry produces no output and does not stop the loop.
				if (null == astItemsPool[i0])
				{ continue; }
				// Writes the [astItemsPool] label with the index i0 before that item's own fields
				// are printed.
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astItemsPool]", i0, true );
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
				// Negative indents pass through unchanged; otherwise items print one level deeper,
				// so an indent of 2 prints items at 3.
				if (0 > indent)
				{
					iRet = astItemsPool[i0].visualize(ref destBuf,indent,separator);
				}
				else
				{
					iRet = astItemsPool[i0].visualize(ref destBuf,indent+1,separator);
				}
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			}
			return iRet;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			// Only the length checks can produce a different result; once they pass, the buffer
			// overload returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and sizeInfo is left as passed in.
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
