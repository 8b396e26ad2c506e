/*
 * Holds iPassID, iNextValidTime, a count iEnemyCount and up to 16 CSUserRankInfo records, and
 * converts them to and from TDR byte buffers. The byte[] overloads check the array, wrap it in a
 * TdrWriteBuf or TdrReadBuf and delegate to the wrapper overloads. Those clamp cutVer and then
 * handle the three Int32 fields, followed by the records, each record using its own pack, unpack,
 * load or visualize with the same cutVer. pack, unpack and visualize handle only the first
 * iEnemyCount records. load calls disableEndian and always reads 16.
 */
using tsf4g_tdr_csharp;
namespace cs{
public class OneVsNFightDataS : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
		public int iPassID;
		public int iNextValidTime;
		public int iEnemyCount;
		/// <summary>
		/// Capacity 16 is set by the constructor; pack, unpack and visualize use only the first
		/// iEnemyCount entries, while load fills all 16.
		/// </summary>
		public CSUserRankInfo[] astEnemyDataList;
		
		public OneVsNFightDataS(){
			{
			int i1;
			// Filling every slot up front lets pack, unpack and load call methods on any entry up
			// to index 15 without allocating first.
			astEnemyDataList = new CSUserRankInfo[16];
			for (i1 = 0; i1 < 16; i1 ++)
			{
			astEnemyDataList[i1] = new CSUserRankInfo();
			} // for (i1 = 0; i1 < 16; i1 ++)
			}
		}
		
		
		public readonly static uint BASEVERSION = 1;
		/// <summary>
		/// CURRVERSION 77 is the default cutVer; a smaller positive cutVer is kept and passed down
		/// to each CSUserRankInfo.
		/// </summary>
		public readonly static uint CURRVERSION = 77;
		
		public tsf4g_tdr_csharp.TdrError.ErrorType construct(){
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer){
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType error = pack(ref destBuf, cutVer);
			if (error == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer){
			
			tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// Example: a cutVer of 0 or 100 becomes 77, and 50 stays 50.
			if (cutVer == 0 || CURRVERSION < cutVer){
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			error = destBuf.writeInt32(iPassID);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			error = destBuf.writeInt32(iNextValidTime);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			// The count is written before it is range-checked, so a bad count fails with the three
			// Int32 fields already in destBuf; the byte[] overload then leaves usedSize untouched.
			error = destBuf.writeInt32(iEnemyCount);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			// Valid counts are 0 to 16: -1 yields TDR_ERR_MINUS_REFER_VALUE and 17 yields
			// TDR_ERR_REFER_SURPASS_COUNT.
			if (0 > iEnemyCount){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (16 < iEnemyCount){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			// astEnemyDataList is public and can be replaced; for example, a 2-entry array with a
			// count of 3 stops here instead of indexing past its end.
			if (astEnemyDataList.Length < iEnemyCount){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}
			
			{
			int i1;
			// Records follow the count in array order; with a count of 3, entries 0 to 2 are
			// written and entries 3 to 15 are left out.
			for (i1 = 0; i1 < iEnemyCount; i1 ++){
			error = astEnemyDataList[i1].pack(ref destBuf, cutVer);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			} // for (i1 = 0; i1 < iEnemyCount; i1 ++)
			}
			
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer){
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType error = unpack(ref srcBuf, cutVer);
			// Assigned whether or not unpack succeeded.
			usedSize = srcBuf.getUsedSize();
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer){
			
			tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer){
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			error = srcBuf.readInt32(ref iPassID);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			error = srcBuf.readInt32(ref iNextValidTime);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			error = srcBuf.readInt32(ref iEnemyCount);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			// The same 0 to 16 range as pack, checked before any record is read.
			if (0 > iEnemyCount){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (16 < iEnemyCount){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			// The array is replaced only when it is too short, and then with exactly iEnemyCount
			// fresh entries; e.g. a 2-entry array and a count of 5 give a new 5-entry array, while
			// a 16-entry array is reused.
			if (astEnemyDataList.Length < iEnemyCount)
			{
			{
			int i2;
			astEnemyDataList = new CSUserRankInfo[iEnemyCount];
			for (i2 = 0; i2 < iEnemyCount; i2 ++)
			{
			astEnemyDataList[i2] = new CSUserRankInfo();
			} // for (i2 = 0; i2 < iEnemyCount; i2 ++)
			}
			}
			
			{
			int i1;
			// Entries are overwritten in place; slots at or past iEnemyCount keep what they held
			// before, so only the first iEnemyCount are meaningful afterwards.
			for (i1 = 0; i1 < iEnemyCount; i1 ++){
			error = astEnemyDataList[i1].unpack(ref srcBuf, cutVer);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			} // for (i1 = 0; i1 < iEnemyCount; i1 ++)
			}
			
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType error = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			srcBuf.disableEndian();
			
			tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer){
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			error = srcBuf.readInt32(ref iPassID);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			error = srcBuf.readInt32(ref iNextValidTime);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			// Unlike unpack, the count read here is not range-checked and does not limit the loop
			// below.
			error = srcBuf.readInt32(ref iEnemyCount);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			// Any array shorter than 16 is swapped for 16 fresh entries because the loop below
			// loads every slot; for example, a 5-entry array left by unpack is replaced.
			if (astEnemyDataList.Length < 16)
			{
			{
			int i2;
			astEnemyDataList = new CSUserRankInfo[16];
			for (i2 = 0; i2 < 16; i2 ++)
			{
			astEnemyDataList[i2] = new CSUserRankInfo();
			} // for (i2 = 0; i2 < 16; i2 ++)
			}
			}
			
			{
			int i1;
			// All 16 records are loaded in order whatever iEnemyCount holds, so the input must
			// contain 16 records after the three Int32 fields.
			for (i1 = 0; i1 < 16; i1 ++){
			error = astEnemyDataList[i1].load(ref srcBuf, cutVer);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			} // for (i1 = 0; i1 < 16; i1 ++)
			}
			
			return error;
		}
		
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType error = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator){
			tsf4g_tdr_csharp.TdrError.ErrorType error = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			error = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPassID]", "{0:d}", iPassID);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			error = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNextValidTime]", "{0:d}", iNextValidTime);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			error = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEnemyCount]", "{0:d}", iEnemyCount);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			// The range check follows the three scalar lines, so an out-of-range count is still
			// printed before the error returns.
			if (0 > iEnemyCount){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (16 < iEnemyCount){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			{
			int i1;
			for (i1 = 0; i1 < iEnemyCount; i1 ++){
			// Entries set to null are skipped without printing anything for that index.
			if (astEnemyDataList[i1] == null){
				continue;
			}
			
			// Prints an index header for the entry ahead of its own fields.
			error = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astEnemyDataList]", i1, true);
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			// A negative indent is passed on unchanged; otherwise the entry is printed one level
			// deeper, e.g. indent 2 becomes 3.
			if (0 > indent){
				error = astEnemyDataList[i1].visualize(ref destBuf, indent, separator);
			}else{
			    error = astEnemyDataList[i1].visualize(ref destBuf, indent+1, separator);
			}
			if (error != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){
				return error;
			}
			
			} // for (i1 = 0; i1 < iEnemyCount; i1 ++)
			}
			
			return error;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
			// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		
}

}
