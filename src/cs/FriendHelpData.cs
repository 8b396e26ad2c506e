namespace cs {
	//{==<<TdrType>>==TdrName:FriendHelpData,Desc:助力请求列表==
	//typedef struct tagFriendHelpData
	//{
	//	UINT64 ullFriendGid;                                    //好友gid
	//	CHAR chHelpCount;                                       //已为该玩家助力次数
	//
	//}SFriendHelpData;

	public class FriendHelpData: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{
		public static readonly uint BASEVERSION=1;
		public static readonly uint CURRVERSION=1;

		public ulong ullFriendGid;                              /* 好友gid 概要:   版本:0 */
		public sbyte chHelpCount;                               /* 已为该玩家助力次数 概要:  : */


		public FriendHelpData()
		{
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType construct() {

			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}


		public tsf4g_tdr_csharp.TdrError.ErrorType  pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)  {

			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			// Packing goes through a TdrWriteBuf over the caller's array; buffer and usedSize
			// change only on success, so a failed pack leaves both as they were.
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet) {
				
				// The write buffer may hand back a different array than the one passed in, so the
				// caller's reference is replaced instead of assumed unchanged.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return iRet;
		}


		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)  {

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			/* check cut version before pack ,cut version must less equal curr version and more equal base version*/
			if (0 == cutVer || CURRVERSION < cutVer) {
				/* if cut version is greater than curr version, then use curr version */
				cutVer = CURRVERSION;
			}

			// Only a cutVer below BASEVERSION fails, and since 0 was already mapped to CURRVERSION
			// this branch cannot fire while BASEVERSION is 1.
			if (BASEVERSION > cutVer) {
				/* if cut version is less than base version, then return error */
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Wire layout is fixed: 8 bytes of gid, then 1 signed byte of help count, 9 bytes per
			// entry. unpack and load must read in this same order.
			iRet = destBuf.writeUInt64(ullFriendGid);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			// chHelpCount is signed, so counts above 127 cannot be stored and come back negative.
			iRet = destBuf.writeInt8(chHelpCount);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			return iRet;
		}


		//cut_ver表示网络版本裁剪位置，pack 低于cut_ver的成员
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)  {

			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			// usedSize is set even when unpack fails, so on error it tells how far reading got
			// before stopping.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		//cut_ver表示网络版本裁剪位置，pack 低于cut_ver的成员
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)  {

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			/* check cut version before pack ,cut version must less equal curr version and more equal base version*/
			if (0 == cutVer || CURRVERSION < cutVer) {
				/* if cut version is greater than curr version, then use curr version */
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer) {
				/* if cut version is less than base version, then return error */
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readUInt64(ref ullFriendGid);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readInt8(ref chHelpCount);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)  {

			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);

			usedSize = srcBuf.getUsedSize();

			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)  {

			// Unlike unpack, load turns off endian conversion, so it reads bytes in the host order
			// rather than network order; data from pack must go through unpack, not load.
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			/* check cut version before pack ,cut version must less equal curr version and more equal base version*/
			if (0 == cutVer || CURRVERSION < cutVer) {
				/* if cut version is greater than curr version, then use curr version */
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer) {
				/* if cut version is less than base version, then return error */
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			iRet = srcBuf.readUInt64(ref ullFriendGid);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readInt8(ref chHelpCount);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer,int indent,char separator) {
			tsf4g_tdr_csharp.TdrError.ErrorType iRet=tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

			iRet = this.visualize(ref destBuf, indent,separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf,int indent,char separator)  {
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullFriendGid]", "{0:d}",ullFriendGid);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			
			// The help count prints as two hex digits, so 10 shows as 0x0a.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chHelpCount]", "0x{0:x2}",chHelpCount);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)  {

			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)  {

			// No size field is defined for this type, so this always reports an error and sizeInfo
			// is left untouched.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}
}
