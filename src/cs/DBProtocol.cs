/*
 * Defines three fixed-layout records that serialize themselves field by field through the
 * tsf4g_tdr_csharp buffer types. DBRoleActItem holds four 32-bit values, DBRoleActData holds a
 * count plus an array of up to 100 items, and DBLotteryData holds two signed bytes and two 32-bit
 * values. Each record offers pack to write, unpack to read a count-bounded layout, load to read a
 * fixed layout, and visualize to print its fields as text; each has a byte[] or string overload
 * that wraps a buffer object and forwards to the buffer-object overload. Every step stops at the
 * first non-success TdrError code, so a failed call can leave the record or the buffer partly
 * filled, and DBRoleActData passes its own buffer and cutVer to each nested item call so items sit
 * inline after the count.
 */
namespace cs
{
/// <summary>
/// A flat record of four 4-byte fields, packed in declaration order into 16 bytes with no count or
/// header; pack, unpack and load all share this order, so reordering the fields changes the byte
/// layout every reader expects.
/// </summary>
public class DBRoleActItem :
			tsf4g_csharp_interface, 
			tsf4g_tdr_csharp.IPackable,
			tsf4g_tdr_csharp.IUnpackable
{
		/// <summary>
		/// First value on the wire, a signed 32-bit value; iAcc follows it the same way.
		/// </summary>
		public int iID;

		public int iAcc;

		/// <summary>
		/// dwClearTime and dwAwardTime are unsigned 32-bit, so values above 2147483647 round-trip
		/// here without turning negative as the two int fields would.
		/// </summary>
		public uint dwClearTime;

		public uint dwAwardTime;

		public DBRoleActItem() {
		}


		//base version
		public static readonly uint BASEVERSION = 1;
		//current version
		public static readonly uint CURRVERSION = 1;
		//construct
		public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
			// Nothing to initialise: the returned code is always success and no field is touched.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}

		//pack to buf
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size,	ref int usedSize, uint cutVer) {
			// Rejects a null or zero-length array, or a size larger than the array; a size of zero
			// or less is not tested here and goes straight to TdrWriteBuf.
			if (( buffer == null ) || ( buffer.GetLength(0) == 0 ) || ( size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
			// buffer and usedSize are copied back only on success, so after a failure usedSize
			// keeps whatever value the caller passed in.
			if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return ret;
		}

		//pack to buf
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;


			// Version normalisation: 0 or any value above CURRVERSION becomes CURRVERSION. With
			// both constants at 1, cutVer 0 becomes 1 and cutVer 7 becomes 1, so every call ends
			// with cutVer 1 and the BASEVERSION test below cannot fail until the constants differ.
			if((0 == cutVer) || (CURRVERSION < cutVer)){
				cutVer = CURRVERSION;
			}

			if(BASEVERSION > cutVer){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Each write returns at its first error, so a short buffer may already hold iID and
			// iAcc when a later write fails; the four writes take 4 + 4 + 4 + 4 = 16 bytes in all.
			ret = destBuf.writeInt32(iID);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = destBuf.writeInt32(iAcc);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = destBuf.writeUInt32(dwClearTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = destBuf.writeUInt32(dwAwardTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}


			return ret;
		}


		//unpack from buf
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size,	ref int usedSize, uint cutVer) {
			if (( buffer == null ) || ( buffer.GetLength(0) == 0 ) || ( size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
			// usedSize is set even when unpack fails, so it then reports how far reading got
			// before the error.
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		//unpack from buf
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;


			if((0 == cutVer) || (CURRVERSION < cutVer)){
				cutVer = CURRVERSION;
			}

			if(BASEVERSION > cutVer){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Reads must mirror pack's order exactly; a failed read returns with earlier fields
			// already overwritten and later ones still holding their previous values.
			ret = srcBuf.readInt32(ref iID);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = srcBuf.readInt32(ref iAcc);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = srcBuf.readUInt32(ref dwClearTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = srcBuf.readUInt32(ref dwAwardTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}


			return ret;
		}

		//load from buf
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size,	ref int usedSize, uint cutVer) {
			if (( buffer == null ) || ( buffer.GetLength(0) == 0 ) || ( size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return ret;
		}

		//load from buf
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			// Switches endian handling off on the caller's srcBuf, and nothing here switches it
			// back after return; otherwise the same four fields are read in the same order as
			// unpack.
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			if((0 == cutVer) || (CURRVERSION < cutVer)){
				cutVer = CURRVERSION;
			}

			if(BASEVERSION > cutVer){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			ret = srcBuf.readInt32(ref iID);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = srcBuf.readInt32(ref iAcc);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = srcBuf.readUInt32(ref dwClearTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = srcBuf.readUInt32(ref dwAwardTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}


			return ret;
		}

		//visualize to a string buf
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
			tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref visualBuf, indent, separator);
			// buffer receives whatever text was built even when visualize stopped on an error, so
			// a failure yields a partial listing.
			buffer = visualBuf.getVisualBuf();

			return ret;
		}

		//visualize to a visual buf
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			// Each field is printed under its bracketed name, with indent and separator handed
			// through to printVariable; {0:d} prints iID 42 as 42.
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAcc]", "{0:d}", iAcc);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwClearTime]", "{0:d}", dwClearTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwAwardTime]", "{0:d}", dwAwardTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}


			return ret;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
			// Validates the array against size, then wraps it only to forward to the overload
			// below, whose result does not depend on the bytes.
			if (( buffer.GetLength(0) == 0 ) || ( size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
			// No size field is defined for this record, so this always returns
			// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	};

/// <summary>
/// A count-prefixed list: pack and unpack carry iNum followed by only the first iNum items, so
/// three items take 4 + 3 × 16 = 52 bytes, while load reads the count and then always 100 items, 4
/// + 100 × 16 = 1604 bytes.
/// </summary>
public class DBRoleActData :
			tsf4g_csharp_interface, 
			tsf4g_tdr_csharp.IPackable,
			tsf4g_tdr_csharp.IUnpackable
{
		/// <summary>
		/// Number of leading astAct entries that pack, unpack and visualize use; those methods
		/// accept only 0 to 100 and return an error code outside that range.
		/// </summary>
		public int iNum;

		/// <summary>
		/// Starts with 100 preallocated items; entries at or past iNum are kept but ignored by pack
		/// and visualize.
		/// </summary>
		public cs.DBRoleActItem[]	astAct;

		public DBRoleActData() {
			// Filling every slot up front lets unpack and load read into existing items without a
			// null test.
			astAct = new cs.DBRoleActItem[100];
			for (int i = 0; i < 100; i++) {
				astAct[i] = new cs.DBRoleActItem();
			}
		}


		//base version
		public static readonly uint BASEVERSION = 1;
		//current version
		public static readonly uint CURRVERSION = 1;
		//construct
		public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
			// Does nothing; the preallocation happens in the constructor instead.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}

		//pack to buf
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size,	ref int usedSize, uint cutVer) {
			if (( buffer == null ) || ( buffer.GetLength(0) == 0 ) || ( size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
			if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return ret;
		}

		//pack to buf
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;


			// Same normalisation as DBRoleActItem; the adjusted cutVer is the one handed to every
			// nested item pack.
			if((0 == cutVer) || (CURRVERSION < cutVer)){
				cutVer = CURRVERSION;
			}

			if(BASEVERSION > cutVer){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// The count is written before it is checked, so on a range error four bytes are
			// already in destBuf, and the byte[] overload then leaves usedSize as it was.
			ret = destBuf.writeInt32(iNum);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			// Negative counts give TDR_ERR_MINUS_REFER_VALUE and counts above 100 give
			// TDR_ERR_REFER_SURPASS_COUNT; 0 is allowed and writes just the count.
			if (0 > iNum){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (100 < iNum){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Covers astAct having been replaced by a shorter array: iNum 5 with a 3-element
			// astAct returns TDR_ERR_VAR_ARRAY_CONFLICT instead of indexing past the end.
			if (astAct.Length < iNum)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}
			for (int arrayIndex = 0; arrayIndex < iNum; arrayIndex++) {
				// Items go inline with no per-item length, so a reader must know the 16-byte item
				// layout to find where the next one starts.
				ret = astAct[arrayIndex].pack(ref destBuf, cutVer);
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return ret;
				}
			}

			return ret;
		}


		//unpack from buf
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size,	ref int usedSize, uint cutVer) {
			if (( buffer == null ) || ( buffer.GetLength(0) == 0 ) || ( size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		//unpack from buf
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;


			if((0 == cutVer) || (CURRVERSION < cutVer)){
				cutVer = CURRVERSION;
			}

			if(BASEVERSION > cutVer){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// iNum is assigned from the buffer before validation, so after a range error the
			// record holds the rejected count.
			ret = srcBuf.readInt32(ref iNum);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			if (0 > iNum){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (100 < iNum){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// The array only grows: when it is shorter than iNum it is replaced by exactly iNum
			// fresh items, so a 3-slot array with iNum 5 becomes 5 new items while 100 slots stay
			// 100. Slots past iNum keep their earlier contents.
			if (astAct.Length < iNum)
			{
				astAct = new cs.DBRoleActItem[iNum];
				for (int i = 0; i < iNum; i++) {
					astAct[i] = new cs.DBRoleActItem();
				}
			}
			for (int arrayIndex = 0; arrayIndex < iNum; arrayIndex++) {
				ret = astAct[arrayIndex].unpack(ref srcBuf, cutVer);
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return ret;
				}
			}

			return ret;
		}

		//load from buf
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size,	ref int usedSize, uint cutVer) {
			if (( buffer == null ) || ( buffer.GetLength(0) == 0 ) || ( size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return ret;
		}

		//load from buf
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			// Endian handling is turned off before the count is read; each nested item load calls
			// disableEndian again on the same buffer.
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			if((0 == cutVer) || (CURRVERSION < cutVer)){
				cutVer = CURRVERSION;
			}

			if(BASEVERSION > cutVer){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Unlike unpack, the count read here is not range-checked and does not bound the loop,
			// because this layout always carries 100 items after it.
			ret = srcBuf.readInt32(ref iNum);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			// If astAct holds fewer than 100 items it is replaced wholesale by 100 fresh ones, so
			// the loop below can index all 100.
			if (astAct.Length < 100)
			{
				astAct = new cs.DBRoleActItem[100];
				for (int i = 0; i < 100; i++) {
					astAct[i] = new cs.DBRoleActItem();
				}
			}
			// All 100 items are loaded whatever iNum says, so the source must hold 1604 bytes or a
			// read fails partway with earlier items already overwritten.
			for (int arrayIndex = 0; arrayIndex < 100; arrayIndex++) {
				ret = astAct[arrayIndex].load(ref srcBuf, cutVer);
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return ret;
				}
			}

			return ret;
		}

		//visualize to a string buf
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
			tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			// Nested calls append to one shared visual buffer, so the string gets the count, then
			// each item's header and fields in index order.
			tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref visualBuf, indent, separator);
			buffer = visualBuf.getVisualBuf();

			return ret;
		}

		//visualize to a visual buf
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			// The count is printed first, then checked with the same 0 to 100 rule as pack, so an
			// out-of-range count still appears in the output.
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iNum]", "{0:d}", iNum);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			if (0 > iNum){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (100 < iNum){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (int arrayIndex = 0; arrayIndex < iNum; arrayIndex++) {
				// Null slots are skipped without printing their index.
				if(astAct[arrayIndex] == null){
					continue;
				}
				// Prints an [astAct] header carrying the index before the item's own fields.
				ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astAct]", arrayIndex, true);
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return ret;
				}
				// A negative indent is passed through unchanged to the item, while 0 or more nests
				// it one level deeper, so indent 2 prints the item's fields at 3.
				if (0 > indent) {
					ret = astAct[arrayIndex].visualize(ref destBuf, indent, separator);
				}
				else {
					ret = astAct[arrayIndex].visualize(ref destBuf, indent + 1, separator);
				}
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
					return ret;
				}
			}

			return ret;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
			if (( buffer.GetLength(0) == 0 ) || ( size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
			// Always TDR_ERR_HAVE_NOT_SET_SIZEINFO; sizeInfo is never written.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	};

/// <summary>
/// Flat 10-byte record of two signed bytes then two signed 32-bit values, in this order for pack,
/// unpack and load.
/// </summary>
public class DBLotteryData :
			tsf4g_csharp_interface, 
			tsf4g_tdr_csharp.IPackable,
			tsf4g_tdr_csharp.IUnpackable
{
		/// <summary>
		/// Signed bytes, so values run from -128 to 127 and go through writeInt8 and readInt8.
		/// </summary>
		public sbyte chBronzeFirstFlag;

		public sbyte chGoldFirstFlag;

		public int iLastBronzeFreeTime;

		public int iLastGoldFreeTime;

		public DBLotteryData() {
		}


		//base version
		public static readonly uint BASEVERSION = 1;
		//current version
		public static readonly uint CURRVERSION = 1;
		//construct
		public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}

		//pack to buf
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size,	ref int usedSize, uint cutVer) {
			if (( buffer == null ) || ( buffer.GetLength(0) == 0 ) || ( size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
			if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return ret;
		}

		//pack to buf
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;


			if((0 == cutVer) || (CURRVERSION < cutVer)){
				cutVer = CURRVERSION;
			}

			if(BASEVERSION > cutVer){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Both flags go first, one byte each, so the two 32-bit values start at offset 2 and
			// the record ends at byte 10.
			ret = destBuf.writeInt8(chBronzeFirstFlag);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = destBuf.writeInt8(chGoldFirstFlag);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = destBuf.writeInt32(iLastBronzeFreeTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = destBuf.writeInt32(iLastGoldFreeTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}


			return ret;
		}


		//unpack from buf
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size,	ref int usedSize, uint cutVer) {
			if (( buffer == null ) || ( buffer.GetLength(0) == 0 ) || ( size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		//unpack from buf
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;


			if((0 == cutVer) || (CURRVERSION < cutVer)){
				cutVer = CURRVERSION;
			}

			if(BASEVERSION > cutVer){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Read order mirrors pack; a failure after the flags leaves the flags updated and the
			// times unchanged.
			ret = srcBuf.readInt8(ref chBronzeFirstFlag);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = srcBuf.readInt8(ref chGoldFirstFlag);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = srcBuf.readInt32(ref iLastBronzeFreeTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = srcBuf.readInt32(ref iLastGoldFreeTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}


			return ret;
		}

		//load from buf
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size,	ref int usedSize, uint cutVer) {
			if (( buffer == null ) || ( buffer.GetLength(0) == 0 ) || ( size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return ret;
		}

		//load from buf
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			// Turns off endian handling on the caller's srcBuf, and nothing here turns it back on;
			// the reads then match unpack.
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			if((0 == cutVer) || (CURRVERSION < cutVer)){
				cutVer = CURRVERSION;
			}

			if(BASEVERSION > cutVer){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			ret = srcBuf.readInt8(ref chBronzeFirstFlag);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = srcBuf.readInt8(ref chGoldFirstFlag);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = srcBuf.readInt32(ref iLastBronzeFreeTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = srcBuf.readInt32(ref iLastGoldFreeTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}


			return ret;
		}

		//visualize to a string buf
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
			tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref visualBuf, indent, separator);
			buffer = visualBuf.getVisualBuf();

			return ret;
		}

		//visualize to a visual buf
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			// Flags print as two-digit hex under .NET formatting, so an sbyte of 5 prints as 0x05
			// and -1 as 0xff.
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chBronzeFirstFlag]", "0x{0:x2}", chBronzeFirstFlag);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chGoldFirstFlag]", "0x{0:x2}", chGoldFirstFlag);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			// Times print as plain decimal, including negative values.
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLastBronzeFreeTime]", "{0:d}", iLastBronzeFreeTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}

			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLastGoldFreeTime]", "{0:d}", iLastGoldFreeTime);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				return ret;
			}


			return ret;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
			// Checks the array only so that it can wrap it; the overload below never reads it.
			if (( buffer.GetLength(0) == 0 ) || ( size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
			// Always TDR_ERR_HAVE_NOT_SET_SIZEINFO; sizeInfo is never written.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	};
}
