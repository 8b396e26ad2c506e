/*
 * Defines protocol messages that convert to and from byte buffers through the tsf4g TDR buffer
 * classes, and that can also print themselves as text. The using aliases give C-style names to
 * .NET types: SMALLINT is Int16, TINYINT is SByte, INT32_T is Int32, and Device, the buffer
 * element, is Byte. Each message class writes a one-byte chOperation, then passes that value as a
 * selector to its data class, which handles only the member the selector picks. Every entry point
 * first clamps the requested cut version into the class's version range. Every step stops at the
 * first error the buffer returns, and unpack and load read fields in exactly the order pack writes
 * them.
 */
using System;
using System.Text;
using Device = System.Byte;

using CHAR = System.SByte;
using TINYINT = System.SByte;
using TINYUINT = System.Byte;
using SMALLINT = System.Int16;//short
using SMALLUINT = System.UInt16;
using INT = System.Int32;
using UINT = System.UInt32;
using BIGINT = System.Int64;
using BIGUINT = System.UInt64;
using DECIMAL = System.Decimal;
using CHARACTERS = System.Text.StringBuilder;
using CHARACTERS_PTR = System.Byte;
using LONG = System.Int32;

using SAMEULONG = System.UInt32;

using DWORD = System.Int32;
using CHAR_ARR = System.Byte;
using BYTE = System.Byte;

using TPLAYERID = System.UInt32;

using UCHAR = System.Byte;
using USHORT = System.UInt16;

using ULONGLONG = System.UInt64;
using SIZE_T = System.UInt64;// ULONG_PTR;
using LONGLONG = System.Int64;

using WCHAR_T = System.UInt16;
using WORD = System.UInt16;
using TINT32 = System.Int32;
using TSHORT = System.Int16;//short
using TUINT32 = System.UInt32;
using ULONG = System.UInt32;
using TUINT64 = System.UInt64;

using PROTONUM = System.UInt32;

using CHAT_CONTENT = System.UInt32;

using MSGHEAD_MSGID=System.UInt32;

using RELATION_CODE_T=System.Byte;
using INT8_T=System.SByte;
using INT16_T=System.Int16;
using UINT16_T=System.UInt16;
using UINT32_T=System.UInt32;
using INT32_T=System.Int32;
using INT64_T = System.Int64;
using UINT64_T = System.UInt64;

using OBJ = System.UInt32;

using COORD_T = System.UInt16;

using SESSION_DATA_T = System.UInt32;
using CS_ACTION_CODE_T = System.UInt16;

namespace cs{
	/// <summary>
	/// Mail message laid out on the wire as nEno (16-bit), then chOperation (one signed byte), then
	/// the stData member chosen by chOperation. It implements the TDR pack and unpack interfaces;
	/// load and visualize follow the same field order.
	/// </summary>
	public class CSMailS	: tsf4g_csharp_interface,tsf4g_tdr_csharp.IPackable,tsf4g_tdr_csharp.IUnpackable{
		/// <summary>
		/// cutVer is clamped to at most CURRVERSION and rejected below BASEVERSION. The clamped
		/// value is also passed to stData, so the nested member sees the same cut.
		/// </summary>
		public static readonly UInt32 BASEVERSION = 1;
		public static readonly UInt32 CURRVERSION = 50;

		/// <summary>
		/// Signed 16-bit value written first, ahead of the operation byte.
		/// </summary>
		public SMALLINT nEno;
		/// <summary>
		/// Chooses which stData member is encoded. It is widened to Int64 before use as a selector,
		/// so a byte of 0xFF becomes selector -1, not 255.
		/// </summary>
		public TINYINT chOperation;
		/// <summary>
		/// Created in the constructor so pack, unpack, load and visualize can call it directly.
		/// Setting it to null would make those calls throw.
		/// </summary>
		public CSMailDataS stData;

		public CSMailS(){
			stData=new CSMailDataS();
		}

		/// <summary>
		/// Returns success without resetting nEno, chOperation or stData.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType construct(){
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// Rejects a null or empty array, or a size larger than the array, then packs into the
		/// first size bytes. Only on success are buffer and usedSize updated; after an error
		/// usedSize keeps whatever the caller passed in.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType pack(ref Device[] buffer, int size, ref int usedSize, UInt32 cutVer){
			if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))){ 
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
			}
			tsf4g_tdr_csharp.TdrWriteBuf destBuf=new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,  size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=pack(ref destBuf, cutVer);
			if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				// Hands the write buffer's underlying array back through the ref parameter, then
				// reports how many bytes were written.
				buffer=destBuf.getBeginPtr() ;
				usedSize=destBuf.getUsedSize();
			}
			return iRet;
		}
		
		public	tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, UInt32 cutVer){
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// Clamps the cut version: 0 means newest, and anything above 50 is lowered to 50. So
			// cutVer 0 becomes 50, 70 becomes 50, and 20 stays 20.
			if ((0 == cutVer) || (CURRVERSION < cutVer)){ cutVer = CURRVERSION; }
			// After the clamp cutVer is at least 1, so with BASEVERSION at 1 this branch can
			// return only if BASEVERSION is raised.
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Fields go out in declaration order, and each write returns at once on failure. A
			// short buffer therefore leaves a partly written prefix, and the wrapper does not
			// update usedSize.
			iRet = destBuf.writeInt16(nEno) ;
			if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }

			iRet = destBuf.writeInt8(chOperation) ;
			if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }

			{
				// The operation byte just written is reused as the selector, so a reader can tell
				// which member follows from the byte it has just read.
				Int64 selector = chOperation;

				iRet=stData.pack(selector, ref destBuf, cutVer)	;
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){ return iRet;}
			}

			return iRet;
		}
		
		/// <summary>
		/// Unlike the pack wrapper, this sets usedSize even when unpack fails, so the caller sees
		/// how many bytes were consumed before the error.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref Device[] buffer, int size, ref int usedSize, UInt32 cutVer){
			if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))){ 
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,  size);				

			tsf4g_tdr_csharp.TdrError.ErrorType iRet= (unpack(ref srcBuf,cutVer));
			usedSize=srcBuf.getUsedSize();
			return iRet;
		}
		
		public	tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer){
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// Same clamp as pack, so unpack with cutVer 0 expects the layout that pack with cutVer
			// 0 writes.
			if ((0 == cutVer) || (CURRVERSION < cutVer)){ cutVer = CURRVERSION; }
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// nEno and chOperation must be read in this order. chOperation has to be known before
			// stData because it picks the member to decode.
			iRet = srcBuf.readInt16(ref nEno) ;
			if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }

			iRet = srcBuf.readInt8(ref chOperation) ;
			if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }

			{
				Int64 selector = chOperation;

				iRet=stData.unpack(selector, ref srcBuf, cutVer)	;
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){ return iRet;}
			}

			return iRet;
		}

		/// <summary>
		/// Same validation and usedSize rule as the unpack wrapper, but routes to load.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType load(ref Device[] buffer, int size, ref int usedSize, UInt32 cutVer){	
			if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))){ 
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,  size);		
			tsf4g_tdr_csharp.TdrError.ErrorType iRet= (load(ref srcBuf, cutVer));
			usedSize=srcBuf.getUsedSize();
			return iRet;
		}

		public	tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer){	
			// load reads the same fields as unpack; the only difference is this disableEndian call
			// on srcBuf. The call comes before the version clamp, so it takes effect even when the
			// method then returns an error.
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if ((0 == cutVer) || (CURRVERSION < cutVer)){ cutVer = CURRVERSION; }
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt16(ref nEno) ;
			if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }

			iRet = srcBuf.readInt8(ref chOperation) ;
			if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }

			{
				Int64 selector = chOperation;

				iRet=stData.load(selector, ref srcBuf, cutVer)	;
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){ return iRet;}
			}

			return iRet;
		}
		
		/// <summary>
		/// Builds a fresh visual buffer and returns its text through buffer, even when an error
		/// stopped the dump part way.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator){
			tsf4g_tdr_csharp.TdrVisualBuf destBuf=new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=visualize(ref destBuf, indent, separator);
			buffer=destBuf.getVisualBuf() ;
			return iRet;
		}
		
		public	tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator){
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			// nEno prints in decimal and chOperation as two hex digits: operation 3 prints 0x03,
			// and a byte of -1 prints as 0xff.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nEno]", "{0:d}",nEno);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOperation]", "0x{0:x2}",chOperation);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }

			// Prints the [stData] label before the nested member's fields.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stData]",true);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }

			{
				Int64 selector = chOperation;

				// A negative indent is passed down unchanged; otherwise the nested member goes one
				// level deeper, so indent 2 gives its fields indent 3.
				if (0>indent)
				{
					iRet=stData.visualize(selector, ref destBuf, indent, separator); 
				}
				else{
					iRet=stData.visualize(selector, ref destBuf, indent+1, separator); 
				}

				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){ return iRet;}
			}

			return iRet;
		}

		/// <summary>
		/// Rejects an empty array or a size past its end, then delegates to the overload below.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo){
			if (buffer.GetLength(0) == 0){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			if (size > buffer.GetLength(0)){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }

			tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);			
			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or touching
		/// sizeInfo, so callers cannot learn a message length from this type.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo){
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}

	/// <summary>
	/// Union-like payload for CSMailC. One object holds three 16-bit indexes, but each call reads,
	/// writes or prints only the one the selector names (3, 4 or 5). The selector is passed on
	/// every call rather than stored, so the caller must pass the same value to pack and to unpack.
	/// </summary>
	public class CSMailDataC{
		public static readonly UInt32 BASEVERSION = 1;
		public static readonly UInt32 CURRVERSION = 1;

		public SMALLINT nReadMailIndex;
		public SMALLINT nFetchMailIndex;
		public SMALLINT nDelMailIndex;

		/// <summary>
		/// Always returns null, so every method below skips delegation and falls through to the
		/// selector checks.
		/// </summary>
		public	 tsf4g_csharp_interface select(Int64 selector){
			return null;
		}

		/// <summary>
		/// Zeroes only the field for the given selector; the other two keep their values. Selectors
		/// other than 3, 4 and 5 change nothing.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType construct(Int64 selector){
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			tsf4g_csharp_interface infc=select(selector);
			if (infc != null)
			{
   				return infc.construct();
			}

			if(selector == 3) {
			nReadMailIndex = 0;//zero
			}
			if(selector == 4) {
			nFetchMailIndex = 0;//zero
			}
			if(selector == 5) {
			nDelMailIndex = 0;//zero
			}

			return iRet;
		}

		/// <summary>
		/// Wraps the first size bytes as a write buffer. As in the message wrappers, buffer and
		/// usedSize change only on success.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType pack(Int64 selector, ref Device[] buffer, int size, ref int usedSize, UInt32 cutVer){
			if (buffer.GetLength(0) == 0){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			if (size > buffer.GetLength(0)){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }

			tsf4g_tdr_csharp.TdrWriteBuf destBuf=new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=pack(selector, ref destBuf, cutVer);
			if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer=destBuf.getBeginPtr();
				usedSize=destBuf.getUsedSize();
			}
			return iRet;
		}

		public	tsf4g_tdr_csharp.TdrError.ErrorType pack(Int64 selector, ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, UInt32 cutVer){
			// With both version bounds at 1, every cutVer ends up as 1: 0 and all values above 1
			// are clamped to it.
			if ((0 == cutVer) || (CURRVERSION < cutVer)) { cutVer = CURRVERSION; }
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			tsf4g_csharp_interface infc=select(selector);
			if (infc != null)
			{
				return infc.pack(ref destBuf, cutVer);
			}

			// At most one branch matches. Selector 4 writes nFetchMailIndex as two bytes, so a
			// CSMailC with chOperation 4 packs to 3 bytes in total. A selector outside 3..5 writes
			// nothing and still returns success, leaving a 1-byte message.
			if(selector == 3) {
				iRet = destBuf.writeInt16(nReadMailIndex) ;
				if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }
			}
			if(selector == 4) {
				iRet = destBuf.writeInt16(nFetchMailIndex) ;
				if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }
			}
			if(selector == 5) {
				iRet = destBuf.writeInt16(nDelMailIndex) ;
				if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }
			}

			return iRet;
		}

		/// <summary>
		/// Sets usedSize whether or not the read succeeds.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType unpack(Int64 selector, ref Device[] buffer, int size, ref int usedSize, UInt32 cutVer){
			if (buffer.GetLength(0) == 0){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			if (size > buffer.GetLength(0)){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);		
			tsf4g_tdr_csharp.TdrError.ErrorType iRet= (unpack(selector, ref srcBuf, cutVer));
			usedSize=srcBuf.getUsedSize();
			return iRet;
		}

		public	tsf4g_tdr_csharp.TdrError.ErrorType unpack(Int64 selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer){
			if ((0 == cutVer) || (CURRVERSION < cutVer)){ cutVer = CURRVERSION; }
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			tsf4g_csharp_interface infc=select(selector);
			if (infc != null)
			{
				return infc.unpack(ref srcBuf, cutVer);
			}

			// Reads the one field pack wrote for this selector. For any other selector nothing is
			// consumed and no error is returned, so the fields keep their earlier values.
			if(selector == 3) {
				iRet = srcBuf.readInt16(ref nReadMailIndex) ;
				if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }
			}
			if(selector == 4) {
				iRet = srcBuf.readInt16(ref nFetchMailIndex) ;
				if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }
			}
			if(selector == 5) {
				iRet = srcBuf.readInt16(ref nDelMailIndex) ;
				if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }
			}

			return iRet;
		}
		
		public	tsf4g_tdr_csharp.TdrError.ErrorType load(Int64 selector, ref Device[] buffer, int size, ref int usedSize, UInt32 cutVer){
			if (buffer.GetLength(0) == 0){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			if (size > buffer.GetLength(0)){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }

			tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);				

			tsf4g_tdr_csharp.TdrError.ErrorType iRet= (load(selector, ref srcBuf, cutVer));
			usedSize=srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Behaves like unpack, except that disableEndian is called on srcBuf before the version
		/// clamp.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType load(Int64 selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer){	
			srcBuf.disableEndian();
			if ((0 == cutVer) || (CURRVERSION < cutVer)){ cutVer = CURRVERSION; }
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			tsf4g_csharp_interface infc=select(selector);
			if (infc != null)
			{
				return infc.load(ref srcBuf, cutVer);
			}

			if(selector == 3) {
				iRet = srcBuf.readInt16(ref nReadMailIndex) ;
				if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }
			}
			if(selector == 4) {
				iRet = srcBuf.readInt16(ref nFetchMailIndex) ;
				if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }
			}
			if(selector == 5) {
				iRet = srcBuf.readInt16(ref nDelMailIndex) ;
				if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }
			}

			return iRet;
		}

		/// <summary>
		/// Returns the dump text even if printing stopped on an error.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType visualize(Int64 selector, ref string buffer, int indent, char separator){
			tsf4g_tdr_csharp.TdrVisualBuf destBuf=new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=visualize(selector, ref destBuf, indent, separator);
			buffer=destBuf.getVisualBuf() ;
			return iRet;
		}

		public	tsf4g_tdr_csharp.TdrError.ErrorType visualize(Int64 selector, ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator){
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			tsf4g_csharp_interface infc=select(selector);
			if (infc != null)
			{
				return infc.visualize(ref destBuf, indent, separator);
			}

			// Prints only the selected field, in decimal. A selector outside 3..5 adds no text and
			// returns success.
			if(selector == 3) {
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nReadMailIndex]", "{0:d}", nReadMailIndex);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			}
			if(selector == 4) {
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFetchMailIndex]", "{0:d}", nFetchMailIndex);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			}
			if(selector == 5) {
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nDelMailIndex]", "{0:d}", nDelMailIndex);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			}

			return iRet;
		}
	}

	/// <summary>
	/// Mail message made of one operation byte followed by the CSMailDataC member it selects.
	/// Unlike CSMailS it has no nEno field, so its first byte is chOperation.
	/// </summary>
	public class CSMailC	: tsf4g_csharp_interface,tsf4g_tdr_csharp.IPackable,tsf4g_tdr_csharp.IUnpackable{
		public static readonly UInt32 BASEVERSION = 1;
		/// <summary>
		/// Both version bounds are 1, so every request packs and unpacks the version-1 layout
		/// regardless of the cutVer passed in.
		/// </summary>
		public static readonly UInt32 CURRVERSION = 1;

		/// <summary>
		/// Stored as a signed byte and widened to Int64 as the CSMailDataC selector; only values 3,
		/// 4 and 5 add a payload.
		/// </summary>
		public TINYINT chOperation;
		/// <summary>
		/// Allocated in the constructor so every serialization method can call it without a null
		/// check.
		/// </summary>
		public CSMailDataC stData;

		public CSMailC(){
			stData=new CSMailDataC();
		}

		/// <summary>
		/// Leaves chOperation and stData as they are; it does not call stData.construct.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType construct(){
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// Hands back buffer and usedSize only when packing succeeds.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType pack(ref Device[] buffer, int size, ref int usedSize, UInt32 cutVer){
			if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))){ 
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
			}
			tsf4g_tdr_csharp.TdrWriteBuf destBuf=new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,  size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=pack(ref destBuf, cutVer);
			if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer=destBuf.getBeginPtr() ;
				usedSize=destBuf.getUsedSize();
			}
			return iRet;
		}
		
		public	tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, UInt32 cutVer){
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if ((0 == cutVer) || (CURRVERSION < cutVer)){ cutVer = CURRVERSION; }
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// On the wire chOperation comes first, then the selected index. For example,
			// chOperation 5 with nDelMailIndex 7 produces the operation byte followed by a
			// two-byte encoding of 7.
			iRet = destBuf.writeInt8(chOperation) ;
			if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }

			{
				Int64 selector = chOperation;

				iRet=stData.pack(selector, ref destBuf, cutVer)	;
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){ return iRet;}
			}

			return iRet;
		}
		
		/// <summary>
		/// Reports the bytes consumed through usedSize, even on failure.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref Device[] buffer, int size, ref int usedSize, UInt32 cutVer){
			if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))){ 
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,  size);				

			tsf4g_tdr_csharp.TdrError.ErrorType iRet= (unpack(ref srcBuf,cutVer));
			usedSize=srcBuf.getUsedSize();
			return iRet;
		}
		
		public	tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer){
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if ((0 == cutVer) || (CURRVERSION < cutVer)){ cutVer = CURRVERSION; }
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// The operation byte must be read before stData, because it becomes the selector that
			// decides whether two more bytes are read.
			iRet = srcBuf.readInt8(ref chOperation) ;
			if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }

			{
				Int64 selector = chOperation;

				iRet=stData.unpack(selector, ref srcBuf, cutVer)	;
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){ return iRet;}
			}

			return iRet;
		}

		public	tsf4g_tdr_csharp.TdrError.ErrorType load(ref Device[] buffer, int size, ref int usedSize, UInt32 cutVer){	
			if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))){ 
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,  size);		
			tsf4g_tdr_csharp.TdrError.ErrorType iRet= (load(ref srcBuf, cutVer));
			usedSize=srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Applies disableEndian to srcBuf before reading; otherwise identical to unpack.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer){	
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if ((0 == cutVer) || (CURRVERSION < cutVer)){ cutVer = CURRVERSION; }
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readInt8(ref chOperation) ;
			if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }

			{
				Int64 selector = chOperation;

				iRet=stData.load(selector, ref srcBuf, cutVer)	;
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){ return iRet;}
			}

			return iRet;
		}
		
		public	tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator){
			tsf4g_tdr_csharp.TdrVisualBuf destBuf=new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=visualize(ref destBuf, indent, separator);
			buffer=destBuf.getVisualBuf() ;
			return iRet;
		}
		
		/// <summary>
		/// Prints chOperation in hex, then the [stData] label, then the selected index one indent
		/// level deeper unless indent is negative.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator){
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOperation]", "0x{0:x2}",chOperation);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stData]",true);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }

			{
				Int64 selector = chOperation;

				if (0>indent)
				{
					iRet=stData.visualize(selector, ref destBuf, indent, separator); 
				}
				else{
					iRet=stData.visualize(selector, ref destBuf, indent+1, separator); 
				}

				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){ return iRet;}
			}

			return iRet;
		}

		/// <summary>
		/// Always ends at the overload below, which reports no size information.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo){
			if (buffer.GetLength(0) == 0){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			if (size > buffer.GetLength(0)){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }

			tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);			
			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo){
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}

	/// <summary>
	/// Union-like task payload chosen by a selector passed on each call: 1 uses the nested CSTask
	/// in stList, 2 a plain 32-bit iTaskID, and 3 the nested TaskStatusRecord in stUpdate. For 1
	/// and 3, every operation is delegated to the nested object's own method; only selector 2 is
	/// handled in this class.
	/// </summary>
	public class CSTaskDataS{
		public static readonly UInt32 BASEVERSION = 1;
		/// <summary>
		/// cutVer is clamped to 1..75 here, and the nested objects receive the clamped value.
		/// </summary>
		public static readonly UInt32 CURRVERSION = 75;

		/// <summary>
		/// Null until select(1) creates it.
		/// </summary>
		public CSTask stList;
		public 	INT32_T iTaskID;
		/// <summary>
		/// Null until select(3) creates it.
		/// </summary>
		public TaskStatusRecord stUpdate;

		/// <summary>
		/// Creates the nested object for selector 1 or 3 on first use and returns it; any other
		/// selector yields null. Because creation happens inside select, even pack or visualize
		/// allocates the member, so after one call with selector 1 stList is no longer null.
		/// </summary>
		public	 tsf4g_csharp_interface select(Int64 selector){
			switch(selector) {
			case 1:
				if(stList == null) {
					stList=new CSTask();
				}
				return stList;
			case 3:
				if(stUpdate == null) {
					stUpdate=new TaskStatusRecord();
				}
				return stUpdate;
			}
			return null;
		}

		/// <summary>
		/// For 1 and 3, construct is delegated to the selected object; for 2, iTaskID is zeroed;
		/// any other selector changes nothing and returns success.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType construct(Int64 selector){
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			tsf4g_csharp_interface infc=select(selector);
			if (infc != null)
			{
   				return infc.construct();
			}

			if(selector == 2) {
			iTaskID = 0;//zero
			}

			return iRet;
		}

		/// <summary>
		/// Same wrapper rule as the other classes: buffer and usedSize change only on success.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType pack(Int64 selector, ref Device[] buffer, int size, ref int usedSize, UInt32 cutVer){
			if (buffer.GetLength(0) == 0){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			if (size > buffer.GetLength(0)){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }

			tsf4g_tdr_csharp.TdrWriteBuf destBuf=new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=pack(selector, ref destBuf, cutVer);
			if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer=destBuf.getBeginPtr();
				usedSize=destBuf.getUsedSize();
			}
			return iRet;
		}

		public	tsf4g_tdr_csharp.TdrError.ErrorType pack(Int64 selector, ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, UInt32 cutVer){
			// Clamp example: cutVer 0 or 100 becomes 75, and 30 stays 30. Since the result is at
			// least 1, the BASEVERSION check can return only if BASEVERSION is raised.
			if ((0 == cutVer) || (CURRVERSION < cutVer)) { cutVer = CURRVERSION; }
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			// Delegation returns the nested object's result directly, skipping the iTaskID branch
			// below.
			tsf4g_csharp_interface infc=select(selector);
			if (infc != null)
			{
				return infc.pack(ref destBuf, cutVer);
			}

			// Selector 2 writes four bytes for iTaskID. Selectors other than 1, 2 and 3 write
			// nothing and still succeed.
			if(selector == 2) {
				iRet = destBuf.writeInt32(iTaskID) ;
				if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }
			}

			return iRet;
		}

		/// <summary>
		/// Sets usedSize whether or not unpack succeeds.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType unpack(Int64 selector, ref Device[] buffer, int size, ref int usedSize, UInt32 cutVer){
			if (buffer.GetLength(0) == 0){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			if (size > buffer.GetLength(0)){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);		
			tsf4g_tdr_csharp.TdrError.ErrorType iRet= (unpack(selector, ref srcBuf, cutVer));
			usedSize=srcBuf.getUsedSize();
			return iRet;
		}

		public	tsf4g_tdr_csharp.TdrError.ErrorType unpack(Int64 selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer){
			if ((0 == cutVer) || (CURRVERSION < cutVer)){ cutVer = CURRVERSION; }
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			// For 1 and 3, the nested object is created if needed and then filled from srcBuf; no
			// other field of this object changes.
			tsf4g_csharp_interface infc=select(selector);
			if (infc != null)
			{
				return infc.unpack(ref srcBuf, cutVer);
			}

			// Reads the four bytes that selector 2 packed.
			if(selector == 2) {
				iRet = srcBuf.readInt32(ref iTaskID) ;
				if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }
			}

			return iRet;
		}
		
		public	tsf4g_tdr_csharp.TdrError.ErrorType load(Int64 selector, ref Device[] buffer, int size, ref int usedSize, UInt32 cutVer){
			if (buffer.GetLength(0) == 0){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
			if (size > buffer.GetLength(0)){ return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }

			tsf4g_tdr_csharp.TdrReadBuf srcBuf=new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);				

			tsf4g_tdr_csharp.TdrError.ErrorType iRet= (load(selector, ref srcBuf, cutVer));
			usedSize=srcBuf.getUsedSize();
			return iRet;
		}

		/// <summary>
		/// Calls disableEndian on srcBuf before the clamp, then decodes exactly as unpack does,
		/// including delegation for selectors 1 and 3.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType load(Int64 selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer){	
			srcBuf.disableEndian();
			if ((0 == cutVer) || (CURRVERSION < cutVer)){ cutVer = CURRVERSION; }
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			tsf4g_csharp_interface infc=select(selector);
			if (infc != null)
			{
				return infc.load(ref srcBuf, cutVer);
			}

			if(selector == 2) {
				iRet = srcBuf.readInt32(ref iTaskID) ;
				if (iRet !=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR){  return	iRet; }
			}

			return iRet;
		}

		public	tsf4g_tdr_csharp.TdrError.ErrorType visualize(Int64 selector, ref string buffer, int indent, char separator){
			tsf4g_tdr_csharp.TdrVisualBuf destBuf=new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=visualize(selector, ref destBuf, indent, separator);
			buffer=destBuf.getVisualBuf() ;
			return iRet;
		}

		/// <summary>
		/// Delegated selectors print through the nested object at the same indent, selector 2
		/// prints iTaskID in decimal, and other selectors print nothing.
		/// </summary>
		public	tsf4g_tdr_csharp.TdrError.ErrorType visualize(Int64 selector, ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator){
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			tsf4g_csharp_interface infc=select(selector);
			if (infc != null)
			{
				return infc.visualize(ref destBuf, indent, separator);
			}

			if(selector == 2) {
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTaskID]", "{0:d}", iTaskID);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			}

			return iRet;
		}
	}

    
}
