/*
 * Converts a record of a 32-bit time, a byte count and a 16-slot array of FriendHelpData entries
 * to and from TDR byte buffers, and renders it as text. The pack and unpack paths handle dwTime,
 * then bCount, then only the first bCount entries, handing each entry to its own pack or unpack on
 * the same buffer so the bytes follow one another. The load path reads dwTime and bCount but then
 * reads all 16 entries. Each byte[] overload validates the array, wraps it in a read or write
 * buffer and forwards to the buffer overload. The entry array is kept and reused across calls.
 */
namespace cs {
	//{==<<TdrType>>==TdrName:FriendHelpRecord,Desc:助力请求列表==
	//typedef struct tagFriendHelpRecord
	//{
	//	UINT dwTime;                                            //最后修改时间
	//	UCHAR bCount;                                           //玩家的助力人总数
	//	SFriendHelpData astFriendHelpList[MAX_FRIENDS_NUMBER]; //助力记录列表
	//
	//}SFriendHelpRecord;

	public class FriendHelpRecord: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{
		/// <summary>
		/// With both versions equal to 1, the cut-version step always settles on 1: a cutVer of 0
		/// or 5 becomes 1, and 1 stays 1. The TDR_ERR_CUTVER_TOO_SMALL branch therefore cannot be
		/// reached with these values.
		/// </summary>
		public static readonly uint BASEVERSION=1;
		public static readonly uint CURRVERSION=1;

		public uint dwTime;                                     /* 最后修改时间 概要:   版本:0 */
		/// <summary>
		/// Number of leading entries in astFriendHelpList that pack, unpack and visualize process;
		/// those paths reject any value above 16.
		/// </summary>
		public byte bCount;                                     /* 玩家的助力人总数 概要:  : */
		public FriendHelpData[] astFriendHelpList;              /* 助力记录列表 概要:   版本:0   */


		public FriendHelpRecord()
		{
			// Pre-filling all 16 slots lets pack and load index entries without null checks.
			astFriendHelpList = new FriendHelpData[16];
			for (int loop = 0; loop < 16; loop++)
			{
				astFriendHelpList[loop] = new FriendHelpData();
			}

		}

		public tsf4g_tdr_csharp.TdrError.ErrorType construct() {

			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}


		public tsf4g_tdr_csharp.TdrError.ErrorType  pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)  {

			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			// The caller's buffer and usedSize change only on success; after an error usedSize
			// keeps whatever value the caller passed in.
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet) {
				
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

			if (BASEVERSION > cutVer) {
				/* if cut version is less than base version, then return error */
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Wire order is the 4-byte time, the 1-byte count, then bCount entries of 9 bytes each
			// (8-byte gid plus 1-byte count). For example, bCount = 3 gives 4 + 1 + 27 = 32 bytes.
			iRet = destBuf.writeUInt32(dwTime);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = destBuf.writeUInt8(bCount);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			// Counts from 17 to 255 fit in the byte but are rejected here, after the count byte
			// has already been written.
			if (16 < bCount)                                        /*该语句放在pack_count的赋值之后，可以让调用者知道计数了多少*/
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

			// Because the array field is public, it may have been replaced by a shorter one; this
			// check returns an error instead of letting the loop index past its end.
			if (astFriendHelpList.Length < bCount) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}
			for (int i = 0; i < bCount; ++i) {
				iRet = astFriendHelpList[i].pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}


			return iRet;
		}


		//cut_ver表示网络版本裁剪位置，pack 低于cut_ver的成员
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)  {

			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			// usedSize is set even when unpacking fails, unlike in pack, so the caller can see how
			// many bytes were consumed.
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

			iRet = srcBuf.readUInt32(ref dwTime);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref bCount);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			if (16 < bCount)                                       /*该语句放在unpack_count的赋值之后，可以让调用者知道计数了多少*/
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

			// The array is replaced only when it is too short, and a longer array is kept. Slots
			// past bCount keep values from earlier calls: after an unpack with bCount = 5 and then
			// one with bCount = 2, entries 2 to 4 still hold the older data.
			if (astFriendHelpList.Length < bCount) {
				astFriendHelpList = new FriendHelpData[bCount];
				for (int loop = 0; loop < bCount; loop++)
				{
					astFriendHelpList[loop] = new FriendHelpData();
				}
			}
			for (int i = 0; i < bCount; ++i) {
				iRet = astFriendHelpList[i].unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}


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

			// Each entry's load calls disableEndian on this same buffer again before reading its
			// own fields.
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

			iRet = srcBuf.readUInt32(ref dwTime);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			iRet = srcBuf.readUInt8(ref bCount);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;

			// Unlike unpack, this path ignores bCount when reading entries and always reads 16 of
			// them, so the input must hold 4 + 1 + 16 × 9 = 149 bytes. bCount is not range-checked
			// here.
			if (astFriendHelpList.Length < 16) {
				astFriendHelpList = new FriendHelpData[16];
				for (int loop = 0; loop < 16; loop++)
				{
					astFriendHelpList[loop] = new FriendHelpData();
				}
			}
			for (int i = 0; i < 16; ++i) {
				iRet = astFriendHelpList[i].load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}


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
			
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwTime]", "{0:d}",dwTime);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			
			// The count is printed as two hex digits, so 16 shows as 0x10.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCount]", "0x{0:x2}",bCount);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				return iRet;
			
			if (16 < bCount)                                                                            /*该语句放在visualize_count的打印之后可以让调用者了解计数了多少*/
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			
			for (int i = 0; i < bCount; ++i) {
			    // A null slot is skipped entirely, including its index header, so the printed
			    // entries can be fewer than bCount.
			    if (null == astFriendHelpList[i]) continue;
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astFriendHelpList]", i, true);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;					
				// A negative indent is passed to entries unchanged; otherwise each entry is
				// printed one level deeper than the record.
				if (0 > indent) {
					iRet = astFriendHelpList[i].visualize(ref destBuf, indent, separator);
				} else {
					iRet = astFriendHelpList[i].visualize(ref destBuf, indent + 1, separator);
				}
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
					return iRet;
			}

			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)  {

			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// No size-info field is defined for this type, so this overload always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO. The byte[] overload can only add a parameter error before
		/// reaching it.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)  {

			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}
}
