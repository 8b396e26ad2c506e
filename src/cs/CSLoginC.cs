/*
 * Serializes a login request made of a NUL-terminated OpenID byte string, a nested
 * ClientTerminalInfo, a nested TankPayInfo and a 32-bit package version. pack and unpack use a
 * length-prefixed string encoding and leave out the version field when the clamped cutVer is below
 * 73. load reads the string as a fixed 64-byte block instead. Each path clamps cutVer first, then
 * handles the fields in declaration order. It hands the same buffer and cutVer to the nested
 * structures, so their bytes sit between the string and the version. visualize prints the same
 * fields in the same order.
 */
using System;
using tsf4g_tdr_csharp;
namespace cs {
	public class CSLoginC : tsf4g_csharp_interface, IPackable, IUnpackable {
		/// <summary>
		/// Capacity of szOpenID in bytes, including the terminating NUL. pack accepts at most 63
		/// characters, and neither unpack nor load allocates a larger array.
		/// </summary>
		public static readonly uint LENGTH_szOpenID=64;
		public byte[] szOpenID;
		public ClientTerminalInfo stTerminalInfo;
		public TankPayInfo stPayInfo;
		/// <summary>
		/// Lowest cutVer at which dwSvrPkgVersion is packed or read. It equals CURRVERSION, so the
		/// field is present only when the clamped cutVer is 73.
		/// </summary>
		public static readonly UInt32 VERSION_dwSvrPkgVersion = 73;
		public UInt32 dwSvrPkgVersion;
		public CSLoginC() {
			szOpenID = new byte[LENGTH_szOpenID];
			stTerminalInfo = new ClientTerminalInfo();
			stPayInfo = new TankPayInfo();
		}

		public static readonly UInt32 BASEVERSION = 1;
		public static readonly UInt32 CURRVERSION = 73;

		/// <summary>
		/// Resets the nested structures first and stops at the first error. szOpenID keeps its
		/// current contents, and dwSvrPkgVersion is zeroed only if both nested constructs succeed.
		/// </summary>
		public TdrError.ErrorType construct() {
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			ret = stTerminalInfo.construct();
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
			}
			
			ret = stPayInfo.construct();
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
			}
			
			dwSvrPkgVersion = 0;
			return ret;
		}

		/// <summary>
		/// Wraps the array in a TdrWriteBuf of the given size. buffer and usedSize are written back
		/// only on success, so on failure the caller's usedSize keeps its old value.
		/// </summary>
		public TdrError.ErrorType pack( ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer) {
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType ret = this.pack(ref destBuf, cutVer);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR) {
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return ret;
		}

		public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, UInt32 cutVer) 
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// For example, cutVer 0 or 100 becomes 73, while 50 stays 50 and causes the version
			// field below to be left out.
			if(cutVer == 0||CURRVERSION<cutVer)
			{
			cutVer=CURRVERSION;
			}
			
			if(BASEVERSION>cutVer)
			{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			do
			{
			// The string's encoded length is known only after it is written, so four bytes are
			// reserved here and back-filled at this saved offset. Example: "abc" gives cstrlen 3
			// and writes 3 bytes plus a NUL, so the back-filled length is 4 and the field takes 8
			// bytes.
			int reserveSzInfPosOfSzOpenID = destBuf.getUsedSize();
			ret = destBuf.reserve( sizeof(UInt32) );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			int beginPosOfSzOpenID = destBuf.getUsedSize();
			int nStrLenOfSzOpenID =TdrTypeUtil.cstrlen(szOpenID);
			// 64 or more characters would leave no room for the NUL in the 64-byte capacity, so
			// this returns after the prefix is reserved but before the body is written.
			if ( nStrLenOfSzOpenID >= 64 )
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			ret = destBuf.writeCString(szOpenID, nStrLenOfSzOpenID);
			if( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			ret = destBuf.writeUInt8((byte)'\0');
			if( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			int sizeInfoOfSzOpenID =destBuf.getUsedSize() - beginPosOfSzOpenID;
			ret = destBuf.writeUInt32((UInt32)sizeInfoOfSzOpenID, reserveSzInfPosOfSzOpenID);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			
			}
			while(false);
			// Nested structures receive the clamped cutVer, and each clamps it again against its
			// own CURRVERSION.
			ret = stTerminalInfo.pack(ref destBuf, cutVer); 
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
			}
			
			ret = stPayInfo.pack(ref destBuf, cutVer); 
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
			}
			
			// Below 73 the version field is omitted, so the packing and unpacking sides must use
			// the same cutVer to agree on the layout.
			if(VERSION_dwSvrPkgVersion<=cutVer)
			{
			ret = destBuf.writeUInt32( dwSvrPkgVersion);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			}
			
			return ret;
		}

		/// <summary>
		/// usedSize is set even when unpacking fails, which reports how many bytes were consumed up
		/// to the failing field.
		/// </summary>
		public TdrError.ErrorType unpack(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		
		
		public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, UInt32 cutVer) 
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			if(cutVer == 0||CURRVERSION<cutVer)
			{
			cutVer=CURRVERSION;
			}
			
			if(BASEVERSION>cutVer)
			{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			do
			{
			UInt32 szInfoOfSzOpenID=0;
			ret = srcBuf.readUInt32( ref szInfoOfSzOpenID);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			// The stored length must fit both the remaining input and LENGTH_szOpenID. The array
			// is replaced only when it is shorter than the incoming length, so bytes past the new
			// terminator keep their earlier contents.
			if((int)szInfoOfSzOpenID > srcBuf.getLeftSize())
			{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			if((int)szInfoOfSzOpenID>szOpenID.GetLength(0))
			{
			if( szInfoOfSzOpenID <= LENGTH_szOpenID)
			{
			szOpenID = new byte[szInfoOfSzOpenID];
			}
			else
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			}
			if ( 1> szInfoOfSzOpenID )
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			ret = srcBuf.readCString(ref szOpenID, (int)szInfoOfSzOpenID);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			// The last byte read must be NUL and no earlier NUL may appear. With a prefix of 4,
			// "abc\0" passes, while "ab\0\0" gives count 3 and fails with
			// TDR_ERR_STR_LEN_CONFLICT.
			if( szOpenID[szInfoOfSzOpenID -1] != '\0')
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			int countOfSzOpenID =TdrTypeUtil.cstrlen(szOpenID) + 1;
			if( szInfoOfSzOpenID != countOfSzOpenID)
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			}
			while(false);
			ret = stTerminalInfo.unpack(ref srcBuf, cutVer); 
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
			}
			
			ret = stPayInfo.unpack(ref srcBuf, cutVer); 
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
			}
			
			// Mirrors pack: below version 73 the field is absent from the input and is set to 0
			// rather than keeping an older value.
			if(VERSION_dwSvrPkgVersion<=cutVer)
			{
			ret = srcBuf.readUInt32( ref dwSvrPkgVersion);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			}
			else
			{
			dwSvrPkgVersion=0;
			}
			
			return ret;
		}

		public TdrError.ErrorType load(ref Byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		
		/// <summary>
		/// Reads a fixed-width layout with no length prefix. disableEndian is applied to the shared
		/// buffer before the nested loads receive it.
		/// </summary>
		public TdrError.ErrorType load( ref TdrReadBuf srcBuf, UInt32 cutVer) 
		{
			srcBuf.disableEndian();
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			if(cutVer == 0||CURRVERSION<cutVer)
			{
			cutVer=CURRVERSION;
			}
			
			if(BASEVERSION>cutVer)
			{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// Always consumes exactly 64 bytes for the string, whatever its text length. If the
			// array is shorter, it is first regrown to LENGTH_szOpenID.
			int countOfSzOpenID=64;
			if(szOpenID.GetLength(0)<countOfSzOpenID)
			{
			szOpenID=new byte[LENGTH_szOpenID];
			}
			ret = srcBuf.readCString( ref szOpenID, countOfSzOpenID);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			
			ret = stTerminalInfo.load(ref srcBuf, cutVer); 
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
			}
			
			ret = stPayInfo.load(ref srcBuf, cutVer); 
			if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
			return ret;
			}
			
			if(VERSION_dwSvrPkgVersion<=cutVer)
			{
			ret = srcBuf.readUInt32( ref dwSvrPkgVersion);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			}
			else
			{
			dwSvrPkgVersion=0;
			}
			
			return ret;
			}

		public TdrError.ErrorType visualize(ref String buffer, int indent, char separator) {
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}
		
		/// <summary>
		/// Nested structures are printed at indent+1 under their header line, and a negative indent
		/// is passed to them unchanged.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			ret = TdrBufUtil.printString(ref destBuf, indent, separator,"[szOpenID]",szOpenID);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) {
			return ret;
			}
			
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[stTerminalInfo]",true);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) {
			return ret;
			}
			
			if (0 > indent) {
			ret = stTerminalInfo.visualize(ref destBuf, indent , separator);
			} else {
			ret = stTerminalInfo.visualize(ref destBuf, indent + 1, separator);
			}
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) {
			return ret;
			}
			
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[stPayInfo]",true);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) {
			return ret;
			}
			
			if (0 > indent) {
			ret = stPayInfo.visualize(ref destBuf, indent , separator);
			} else {
			ret = stPayInfo.visualize(ref destBuf, indent + 1, separator);
			}
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) {
			return ret;
			}
			
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,"[dwSvrPkgVersion]","{0:d}",dwSvrPkgVersion);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) {
			return ret;
			}
			
			return ret;
		}

		public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref UInt32 sizeInfo) {
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input and leaves sizeInfo unchanged, so
		/// no size prefix can be obtained from this type.
		/// </summary>
		public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref UInt32 sizeInfo) 
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
			}
		}
}
