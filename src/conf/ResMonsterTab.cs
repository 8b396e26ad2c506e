/*
 * Holds a table of up to 100 monster records, with iTotal giving how many are in use. It
 * serializes the table by writing or reading the count, then delegating each record to the
 * matching ResMonster method. Pack, unpack and visualize process only the first iTotal entries
 * after checking that the count lies from 0 to 100. Load always reads exactly 100 records after
 * the count. Records in astMonstersPool are reused across calls, so unpack overwrites entries in
 * place and leaves those past iTotal as they were.
 */
using tsf4g_tdr_csharp;
namespace conf {
///<summary>Metalib:ResMonsterTab</summary>
	public class ResMonsterTab : tsf4g_csharp_interface, IPackable, IUnpackable {
		public ResMonsterTab() {
			// Every slot holds a ResMonster, which pack, unpack and load call into directly
			// without testing for null.
			astMonstersPool = new ResMonster[100];
			for (int i=0; i<100; i++) {
				astMonstersPool[i] = new ResMonster();
			}
		}

		public static readonly uint BASEVERSION = (uint)1;
		public static readonly uint CURRVERSION = (uint)1;

		/// <summary>
		/// Number of leading astMonstersPool entries that pack, unpack and visualize process; they
		/// accept only 0 to 100.
		/// </summary>
		public int iTotal;
///<summary>ref "ResMonsterTab::MAX"</summary>
		public ResMonster[] astMonstersPool;
///<summary>Create a new instance and initalize it.</summary>
		public TdrError.ErrorType construct() {
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			var destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.pack(ref destBuf,  cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR){
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer){
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer){
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The count is written before it is validated, so a count outside 0 to 100 fails after
			// four bytes have gone into destBuf.
			iRet = destBuf.writeInt32(iTotal);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			if(iTotal < 0 ){
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if(iTotal > 100){
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			if (astMonstersPool.Length < iTotal){
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}
			// Records follow the count back to back, so the stream is an int32 count followed by
			// iTotal ResMonster encodings.
			for(int i1=0; i1<iTotal; ++i1){
				iRet = astMonstersPool[i1].pack(ref destBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			}
			return iRet;
		}

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			var srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf,  cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer){
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer){
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt32(ref this.iTotal);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			if(this.iTotal < 0 ){
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if(this.iTotal > 100){
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			// A pool shorter than the count is replaced by a new array of exactly iTotal fresh
			// records, discarding the old entries; a pool that is long enough is reused as is.
			if (this.astMonstersPool.Length < iTotal){
				this.astMonstersPool = new ResMonster[iTotal];
				for ( int i = 0 ; i < iTotal ; ++i ){
					this.astMonstersPool[i] = new ResMonster();
				}
			}
			// A failure in record i1 returns at once, leaving earlier records updated and iTotal
			// already set to the new count.
			for(int i1=0; i1<iTotal; ++i1){
				iRet = astMonstersPool[i1].unpack(ref srcBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			}
			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			var srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf,  cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer) {
			// Load uses a fixed layout: an int32 count, then always 100 records in ResMonster.load
			// form, whatever iTotal holds; the count is not range-checked here.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer){
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer){
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt32(ref this.iTotal);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			// A pool shorter than 100, such as one unpack sized to exactly iTotal, is replaced by
			// 100 fresh records before reading.
			if (this.astMonstersPool.Length < 100){
				this.astMonstersPool = new ResMonster[100];
				for ( int i = 0 ; i < 100 ; ++i ){
					this.astMonstersPool[i] = new ResMonster();
				}
			}
			for(int i1=0; i1<100; ++i1){
				iRet = this.astMonstersPool[i1].load(ref srcBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			}
			return iRet;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
			var destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			if(iTotal < 0 ){
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if(iTotal > 100){
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for(int i1=0; i1<iTotal; ++i1){
				// Null slots are skipped; each printed entry gets an index header line and then
				// its own fields.
				if(astMonstersPool[i1] == null){
					continue;
				}
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astMonstersPool]", i1, true);
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
				// A negative indent is passed through unchanged; otherwise nested records are
				// indented one level deeper than the table.
				if(0 > indent ){
					iRet = astMonstersPool[i1].visualize(ref destBuf, indent, separator);
				}else{
					iRet = astMonstersPool[i1].visualize(ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			}
			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			var srcBuf = new TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
			// Like ResMonster, returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
