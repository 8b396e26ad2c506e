/*
 * Serializes three NUL-terminated byte strings, szPf, szPfKey and szOpenKey, always in that order.
 * pack writes each one as a 4-byte length prefix followed by the text and its NUL, back-filling
 * the prefix after the body. unpack reads each prefix and checks it against the remaining input
 * and the field capacity before validating the terminator. load instead reads each string as a
 * fixed block of 256, 64 and 256 bytes. With CURRVERSION 1, any cutVer is clamped to 1, including
 * the 73 passed from CSLoginC, so all three fields are always present.
 */
using System;
using tsf4g_tdr_csharp;
namespace cs {
	public class TankPayInfo : tsf4g_csharp_interface, IPackable, IUnpackable {
		/// <summary>
		/// All three capacities include the terminating NUL, so pack accepts at most 255, 63 and
		/// 255 characters respectively.
		/// </summary>
		public static readonly uint LENGTH_szPf=256;
		public byte[] szPf;
		public static readonly uint LENGTH_szPfKey=64;
		public byte[] szPfKey;
		public static readonly uint LENGTH_szOpenKey=256;
		public byte[] szOpenKey;
		public TankPayInfo() {
			szPf = new byte[LENGTH_szPf];
			szPfKey = new byte[LENGTH_szPfKey];
			szOpenKey = new byte[LENGTH_szOpenKey];
		}

		public static readonly UInt32 BASEVERSION = 1;
		public static readonly UInt32 CURRVERSION = 1;

		/// <summary>
		/// Nothing is reset here; the three arrays keep whatever bytes they already hold.
		/// </summary>
		public TdrError.ErrorType construct() {
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// buffer and usedSize change only when packing succeeds; on failure the caller's values
		/// are left as passed.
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
			// A caller passing 73, as CSLoginC does with its own current version, ends up at 1
			// here.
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
			// The prefix offset is saved and four bytes are reserved. Then the text and a NUL are
			// written, and the growth in used size is stored at the saved offset. An empty szPf
			// gives cstrlen 0 and writes a single NUL with prefix 1, so the field takes 5 bytes.
			int reserveSzInfPosOfSzPf = destBuf.getUsedSize();
			ret = destBuf.reserve( sizeof(UInt32) );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			int beginPosOfSzPf = destBuf.getUsedSize();
			int nStrLenOfSzPf =TdrTypeUtil.cstrlen(szPf);
			// 256 characters or more leaves no room for the NUL in the 256-byte capacity. This
			// returns after the prefix has already been reserved in destBuf.
			if ( nStrLenOfSzPf >= 256 )
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			ret = destBuf.writeCString(szPf, nStrLenOfSzPf);
			if( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			ret = destBuf.writeUInt8((byte)'\0');
			if( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			int sizeInfoOfSzPf =destBuf.getUsedSize() - beginPosOfSzPf;
			ret = destBuf.writeUInt32((UInt32)sizeInfoOfSzPf, reserveSzInfPosOfSzPf);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			
			}
			while(false);
			
			do
			{
			// Same encoding as szPf with a 64-byte capacity. For example, a 10-character key is
			// written as prefix 11 followed by 11 bytes.
			int reserveSzInfPosOfSzPfKey = destBuf.getUsedSize();
			ret = destBuf.reserve( sizeof(UInt32) );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			int beginPosOfSzPfKey = destBuf.getUsedSize();
			int nStrLenOfSzPfKey =TdrTypeUtil.cstrlen(szPfKey);
			if ( nStrLenOfSzPfKey >= 64 )
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			ret = destBuf.writeCString(szPfKey, nStrLenOfSzPfKey);
			if( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			ret = destBuf.writeUInt8((byte)'\0');
			if( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			int sizeInfoOfSzPfKey =destBuf.getUsedSize() - beginPosOfSzPfKey;
			ret = destBuf.writeUInt32((UInt32)sizeInfoOfSzPfKey, reserveSzInfPosOfSzPfKey);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			
			}
			while(false);
			
			do
			{
			// Same encoding again with a 256-byte capacity. The total packed size is 12 bytes of
			// prefixes plus each string's length plus one.
			int reserveSzInfPosOfSzOpenKey = destBuf.getUsedSize();
			ret = destBuf.reserve( sizeof(UInt32) );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			int beginPosOfSzOpenKey = destBuf.getUsedSize();
			int nStrLenOfSzOpenKey =TdrTypeUtil.cstrlen(szOpenKey);
			if ( nStrLenOfSzOpenKey >= 256 )
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			ret = destBuf.writeCString(szOpenKey, nStrLenOfSzOpenKey);
			if( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			ret = destBuf.writeUInt8((byte)'\0');
			if( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			int sizeInfoOfSzOpenKey =destBuf.getUsedSize() - beginPosOfSzOpenKey;
			ret = destBuf.writeUInt32((UInt32)sizeInfoOfSzOpenKey, reserveSzInfPosOfSzOpenKey);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			
			}
			while(false);
			return ret;
		}

		/// <summary>
		/// usedSize reports the bytes consumed even on failure, so the caller can locate where a
		/// partial read stopped.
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
			UInt32 szInfoOfSzPf=0;
			ret = srcBuf.readUInt32( ref szInfoOfSzPf);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			// The checks run in order: the prefix must not exceed the bytes left, must fit
			// LENGTH_szPf, and must be at least 1. With the constructor-sized array, a prefix of
			// 300 with enough input fails as TDR_ERR_STR_LEN_TOO_BIG, and a prefix of 0 fails as
			// TDR_ERR_STR_LEN_TOO_SMALL.
			if((int)szInfoOfSzPf > srcBuf.getLeftSize())
			{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			// The array is reallocated only when it is shorter than the prefix, so after a shorter
			// string is read, bytes past its NUL keep their earlier contents.
			if((int)szInfoOfSzPf>szPf.GetLength(0))
			{
			if( szInfoOfSzPf <= LENGTH_szPf)
			{
			szPf = new byte[szInfoOfSzPf];
			}
			else
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			}
			if ( 1> szInfoOfSzPf )
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			ret = srcBuf.readCString(ref szPf, (int)szInfoOfSzPf);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			// The prefix must equal the text length plus one. A missing final NUL and an embedded
			// NUL before the end both give TDR_ERR_STR_LEN_CONFLICT.
			if( szPf[szInfoOfSzPf -1] != '\0')
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			int countOfSzPf =TdrTypeUtil.cstrlen(szPf) + 1;
			if( szInfoOfSzPf != countOfSzPf)
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			}
			while(false);
			
			do
			{
			// Same validation as szPf with the 64-byte limit; with the constructor-sized array, a
			// prefix of 65 fails as TDR_ERR_STR_LEN_TOO_BIG.
			UInt32 szInfoOfSzPfKey=0;
			ret = srcBuf.readUInt32( ref szInfoOfSzPfKey);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			if((int)szInfoOfSzPfKey > srcBuf.getLeftSize())
			{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			if((int)szInfoOfSzPfKey>szPfKey.GetLength(0))
			{
			if( szInfoOfSzPfKey <= LENGTH_szPfKey)
			{
			szPfKey = new byte[szInfoOfSzPfKey];
			}
			else
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			}
			if ( 1> szInfoOfSzPfKey )
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			ret = srcBuf.readCString(ref szPfKey, (int)szInfoOfSzPfKey);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			if( szPfKey[szInfoOfSzPfKey -1] != '\0')
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			int countOfSzPfKey =TdrTypeUtil.cstrlen(szPfKey) + 1;
			if( szInfoOfSzPfKey != countOfSzPfKey)
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			}
			while(false);
			
			do
			{
			// Same validation with the 256-byte limit. Once this block passes, each array holds
			// its string, and the NUL sits exactly at index prefix minus one.
			UInt32 szInfoOfSzOpenKey=0;
			ret = srcBuf.readUInt32( ref szInfoOfSzOpenKey);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			if((int)szInfoOfSzOpenKey > srcBuf.getLeftSize())
			{
			return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			if((int)szInfoOfSzOpenKey>szOpenKey.GetLength(0))
			{
			if( szInfoOfSzOpenKey <= LENGTH_szOpenKey)
			{
			szOpenKey = new byte[szInfoOfSzOpenKey];
			}
			else
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			}
			if ( 1> szInfoOfSzOpenKey )
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			ret = srcBuf.readCString(ref szOpenKey, (int)szInfoOfSzOpenKey);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			if( szOpenKey[szInfoOfSzOpenKey -1] != '\0')
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			int countOfSzOpenKey =TdrTypeUtil.cstrlen(szOpenKey) + 1;
			if( szInfoOfSzOpenKey != countOfSzOpenKey)
			{
			return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			}
			while(false);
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
		/// Fixed layout with no length prefixes: 256 + 64 + 256 = 576 bytes are requested in total.
		/// This method makes no prefix or terminator checks of its own.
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
			
			int countOfSzPf=256;
			// An array shorter than its fixed block is regrown to full capacity first, so
			// readCString has room for all of the requested bytes.
			if(szPf.GetLength(0)<countOfSzPf)
			{
			szPf=new byte[LENGTH_szPf];
			}
			ret = srcBuf.readCString( ref szPf, countOfSzPf);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			
			
			int countOfSzPfKey=64;
			if(szPfKey.GetLength(0)<countOfSzPfKey)
			{
			szPfKey=new byte[LENGTH_szPfKey];
			}
			ret = srcBuf.readCString( ref szPfKey, countOfSzPfKey);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			
			
			int countOfSzOpenKey=256;
			if(szOpenKey.GetLength(0)<countOfSzOpenKey)
			{
			szOpenKey=new byte[LENGTH_szOpenKey];
			}
			ret = srcBuf.readCString( ref szOpenKey, countOfSzOpenKey);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
			return ret;
			}
			
			return ret;
			}

		/// <summary>
		/// Fills a fresh TdrVisualBuf and returns its text through buffer, even when printing fails
		/// partway.
		/// </summary>
		public TdrError.ErrorType visualize(ref String buffer, int indent, char separator) {
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}
		
		/// <summary>
		/// Prints the three strings at the same indent, in pack order, and stops at the first
		/// error.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			ret = TdrBufUtil.printString(ref destBuf, indent, separator,"[szPf]",szPf);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) {
			return ret;
			}
			
			ret = TdrBufUtil.printString(ref destBuf, indent, separator,"[szPfKey]",szPfKey);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR) {
			return ret;
			}
			
			ret = TdrBufUtil.printString(ref destBuf, indent, separator,"[szOpenKey]",szOpenKey);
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
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, without reading srcBuf or touching
		/// sizeInfo.
		/// </summary>
		public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref UInt32 sizeInfo) 
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
			}
		}
}
