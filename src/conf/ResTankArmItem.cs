/*
 * Holds one record of five fields (an int ID, two zero-terminated byte strings, two more ints) and
 * moves it between memory and TDR buffers. pack writes the fields in declaration order to a
 * TdrWriteBuf, giving each string a 4-byte length slot that is reserved first and filled in after
 * the string and its terminating zero are written. unpack reads the same layout back and checks
 * each length prefix against the bytes left, the 64-byte capacity and the position of the
 * terminator. load reads a csv-sourced buffer instead, taking each string as a fixed 64-byte slot
 * with no prefix. The byte-array and string overloads wrap the caller's data in a buffer object
 * and delegate to the buffer-based overloads.
 */
namespace conf
{
	using tsf4g_tdr_csharp;

    /// <summary>
    /// 资源配表生成类文件-->ResTankArmItem
    /// </summary>
    public class ResTankArmItem : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable,tsf4g_tdr_csharp.IUnpackable
	{		
		public int iID;

		/// <summary>
		/// Raw bytes of a zero-terminated string. unpack and load replace the array only when it is
		/// shorter than what they need, so after construction it stays at 64 bytes.
		/// </summary>
		public byte[] szIconAtlas;

		public byte[] szIcon;

		public int iPostionID;

		public int iTankRoleID;

		/// <summary>
		/// Both string arrays are allocated at full capacity up front, because pack, unpack and
		/// load read or write into them without checking for null.
		/// </summary>
		public ResTankArmItem () 
		{
			szIconAtlas = new byte[LENGTH_szIconAtlas];
			szIcon = new byte[LENGTH_szIcon];
		}

		/// <summary>
		/// BASEVERSION and CURRVERSION are both 1, so every cutVer is normalised to 1 and the
		/// too-small check never fires.
		/// </summary>
		public static readonly uint BASEVERSION = 1;

		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Capacity includes the terminator: pack accepts at most 63 characters, and unpack accepts
		/// a prefix of at most 64.
		/// </summary>
		public static readonly uint LENGTH_szIconAtlas = 64;

		public static readonly uint LENGTH_szIcon = 64;

        /// <summary>
        /// 方法: tsf4g_tdr_csharp.TdrError.ErrorType construct()<br>
        /// 功能: 清空结构体重置为默认值<br>
        /// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			// Does nothing and returns success; fields keep whatever values they already hold.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}
		
        /// <summary>
        /// 方法: tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)<br>
        /// 功能: 将本地结构序列化成网络数据流<br>
        /// 参数: buffer -- 输出参数，用于存储序列化后的结果<br>
        /// 参数: size -- 输入参数，给出存储区的大小<br>
        /// 参数: usedSize -- 输出参数.<br>
        /// 参数: cutver -- 输入参数,用于结构的截取，兼容老版本。填入CURRVERSION则是完整的结构<br>
        /// 返回: 成功或者失败代码<br>
        /// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Rejects a null or empty array and a size larger than the array. A smaller size is
			// allowed and limits how many bytes may be written.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrWriteBuf hostWriteBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref hostWriteBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// buffer and usedSize are updated only on success; after a failure the caller's
				// usedSize keeps its old value.
				buffer = hostWriteBuf.getBeginPtr();
				usedSize = hostWriteBuf.getUsedSize();
			}

			return iRet;
		}

        /// <summary>
        /// 方法: pack(ref TdrWriteBuf destBuf, uint cutVer)<br>
        /// 功能: 序列化某结构到一个HOSTBUF中<br>
        /// 输入参数: destBuf -- 输出参数，存储目标<br>
        /// 输入参数: cutVer-- 输入参数,用于结构的截取，兼容老版本。填入CURRVERSION则是完整的结构<br>
        /// 返回: 成功或者失败代码<br>
        /// 备注: 如果希望对单个的类进行序列化,在前面调用hostbuf.clear()<br>
        /// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
	
			// A cutVer of 0, or any value above CURRVERSION, means the full structure. With both
			// versions at 1, every input ends up as 1.
			if (0u == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
	
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			
			// Field order here is the wire layout: iID, szIconAtlas, szIcon, iPostionID,
			// iTankRoleID. unpack must read in exactly this order.
			iRet = destBuf.writeInt32(this.iID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
	

			// The offset is remembered before 4 bytes are reserved, so the string's length can be
			// written into that slot once it is known.
			int iCurPosForszIconAtlas = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(uint));
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}	
	
			int iBeginPosForszIconAtlas = destBuf.getUsedSize();

			int len = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szIconAtlas);
			// Must stay below 64 so that the string plus its zero still fits the 64-byte field on
			// the reading side. For example, 63 characters give a prefix of 64, which unpack
			// accepts.
			if (len >= 64)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			iRet = destBuf.writeCString(szIconAtlas, len);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			// The terminator is written explicitly, and unpack checks for it.
			iRet = destBuf.writeUInt8(0);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

	
			// The prefix counts only the bytes after the reserved slot, meaning the string plus
			// its zero. A 3-character string gives 4, which matches unpack's rule that the prefix
			// equals the string length plus 1.
			int iLeftLenIn8BitsForszIconAtlas = destBuf.getUsedSize() - iBeginPosForszIconAtlas;

			// Writes at the remembered offset, back-filling the reserved slot rather than
			// appending.
			iRet = destBuf.writeUInt32((uint)(iLeftLenIn8BitsForszIconAtlas), iCurPosForszIconAtlas);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}					
			

			// Same reserve, write and back-fill sequence as szIconAtlas, here for szIcon.
			int iCurPosForszIcon = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(uint));
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}	
	
			int iBeginPosForszIcon = destBuf.getUsedSize();

			len = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szIcon);
			if (len >= 64)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			iRet = destBuf.writeCString(szIcon, len);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = destBuf.writeUInt8(0);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

	
			int iLeftLenIn8BitsForszIcon = destBuf.getUsedSize() - iBeginPosForszIcon;

			iRet = destBuf.writeUInt32((uint)(iLeftLenIn8BitsForszIcon), iCurPosForszIcon);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}					
			
			// The two trailing ints carry no prefix and are written as plain 32-bit values.
			iRet = destBuf.writeInt32(this.iPostionID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}		
			
			iRet = destBuf.writeInt32(this.iTankRoleID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}		
			
			return iRet;
		}

        /// <summary>
        /// 方法: tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)<br>
        /// 功能: 将数据流反序列化为本地结构<br>
        /// 参数: buffer -- 输入参数，传入数据包所在的微缓冲区<br>
        /// 参数: size -- 输入参数，微缓冲区的大小<br>
		/// 参数: usedSize -- 输出参数，使用的大小<br>
        /// 参数: cutVer -- 输入参数,用于结构的截取，兼容老版本。填入CURRVERSION则是完整的结构<br>
        /// 返回: 成功或者失败代码<br>
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref hostReadBuf, cutVer);
			// Unlike pack, usedSize is set even on failure, so it shows how far reading got.
			usedSize = hostReadBuf.getUsedSize();

			return iRet;
        }	

        /// <summary>
        /// 方法: unpack(ref TdrReadBuf srcBuf, uint cutVer)<br>
        /// 功能: 从一个 HOSTBUF中反序列化结构
        /// 参数: srcBuf -- 输入参数，数据来源<br>
        /// 参数: cutVer-- 输入参数,用于结构的截取，兼容老版本。填入CURRVERSION则是完整的结构<br>
        /// 返回: 错误代码<br>
        /// 备注: 如果希望对单个的类进行反序列化,在前面调用hostbuf.clear()<br>
        /// </summary>			
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
	
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			
			iRet = srcBuf.readInt32(ref iID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}					
	
			// Reads the length slot that pack back-filled.
			uint stLenFor_szIconAtlas = 0;
			iRet = srcBuf.readUInt32(ref stLenFor_szIconAtlas);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			// The declared length must not exceed the bytes still unread in the buffer.
			if ((int)stLenFor_szIconAtlas > srcBuf.getLeftSize())
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
				
			// The array is only grown, and only up to LENGTH_szIconAtlas; a prefix above 64 fails
			// with TDR_ERR_STR_LEN_TOO_BIG.
			if((int)stLenFor_szIconAtlas > szIconAtlas.GetLength(0))
			{
				if((int)stLenFor_szIconAtlas <= LENGTH_szIconAtlas)
				{
					szIconAtlas = new byte[stLenFor_szIconAtlas];
				}
				else
				{  
				    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}
			
			// Even an empty string carries its zero, so a valid prefix is at least 1. This check
			// also keeps the index below from going negative.
			if(1 > stLenFor_szIconAtlas)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			iRet = srcBuf.readCString(ref szIconAtlas, (int)stLenFor_szIconAtlas);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			// The last byte read must be the terminator pack wrote.
			if (szIconAtlas[(int)stLenFor_szIconAtlas - 1] != 0)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			// The first zero must sit at the last position. For example, prefix 4 with bytes 'a',
			// 0, 'b', 0 gives 1 + 1 = 2, so the read fails with TDR_ERR_STR_LEN_CONFLICT.
			int stActLenFor_szIconAtlas = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szIconAtlas) + 1;
			if (stLenFor_szIconAtlas != stActLenFor_szIconAtlas)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}		
	
			// Same prefix, capacity and terminator checks as szIconAtlas, here for szIcon.
			uint stLenFor_szIcon = 0;
			iRet = srcBuf.readUInt32(ref stLenFor_szIcon);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			if ((int)stLenFor_szIcon > srcBuf.getLeftSize())
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
				
			if((int)stLenFor_szIcon > szIcon.GetLength(0))
			{
				if((int)stLenFor_szIcon <= LENGTH_szIcon)
				{
					szIcon = new byte[stLenFor_szIcon];
				}
				else
				{  
				    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}
			
			if(1 > stLenFor_szIcon)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}

			iRet = srcBuf.readCString(ref szIcon, (int)stLenFor_szIcon);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
	
			if (szIcon[(int)stLenFor_szIcon - 1] != 0)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			
			int stActLenFor_szIcon = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szIcon) + 1;
			if (stLenFor_szIcon != stActLenFor_szIcon)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}		
			
			// The trailing ints are read with no extra validation.
			iRet = srcBuf.readInt32(ref iPostionID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}					
			
			iRet = srcBuf.readInt32(ref iTankRoleID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}					
			
			return iRet;
        }

        /// <summary>
        /// 方法: tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)<br>
        /// 功能: 将csv格式中的数据加载到本地结构中<br>
        /// 参数: buffer -- 输入参数，传入数据区的微缓冲区<br>
        /// 参数: size -- 输入参数，微缓冲区的大小<br>
		/// 参数: usedSize -- 输出参数，使用的大小<br>
        /// 参数: cutVer -- 输入参数,用于结构的截取，兼容老版本。填入CURRVERSION则是完整的结构<br>
        /// 返回: 成功或者失败代码<br>
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref hostReadBuf, cutVer);
			// usedSize is reported whether or not load succeeded.
			usedSize = hostReadBuf.getUsedSize();

			return iRet;
        }

        /// <summary>
        /// 方法: tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)<br>
        /// 功能: 从微缓冲区中加载整个结构<br>
        /// 参数: srcBuf -- 输入参数，传入数据区的微缓冲区<br>
        /// 参数: cutVer -- 输入参数,用于结构的截取，兼容老版本。填入CURRVERSION则是完整的结构<br>
        /// 返回: 成功或者失败代码<br>
        /// </summary>         
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
			// srcBuf is passed by ref, so the caller's buffer keeps byte-order conversion off
			// after this method returns.
			srcBuf.disableEndian(); // csv格式不需要字节序转换
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt32(ref iID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			

			// Unlike unpack, load reads a fixed 64-byte slot with no length prefix, and does no
			// terminator or length-conflict checks.
			int stLenFor_szIconAtlas = 64;
			if (szIconAtlas.GetLength(0) < stLenFor_szIconAtlas)
			{
				// Reallocated only if something replaced the array with one shorter than 64;
				// readCString needs room for the whole slot.
				this.szIconAtlas = new byte[LENGTH_szIconAtlas];
			}	
			
			iRet = srcBuf.readCString(ref szIconAtlas, stLenFor_szIconAtlas);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			

			// Same fixed 64-byte slot read, here for szIcon.
			int stLenFor_szIcon = 64;
			if (szIcon.GetLength(0) < stLenFor_szIcon)
			{
				this.szIcon = new byte[LENGTH_szIcon];
			}	
			
			iRet = srcBuf.readCString(ref szIcon, stLenFor_szIcon);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			iRet = srcBuf.readInt32(ref iPostionID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}					
			
			iRet = srcBuf.readInt32(ref iTankRoleID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}					
			
			return iRet;
		}
		
        /// <summary>
        /// 方法: tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)<br>
        /// 功能: 将本地结构可视化输出为字符串<br>
        /// 参数: buffer -- 输出参数，用于保存可视化后的字符串<br>
        /// 参数: indent --缩进级别，0附近无临时变量的空格，-1表示附近没有临时变量和空格，1表示对齐
        /// 参数: separator -- 结构间的分隔符，自定义结构和数组前的分隔符<br>
        /// 返回: 成功或者失败代码<br>
        /// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			// A fresh visual buffer is used on each call. Its text is copied to buffer even when
			// printing failed, so partial output is returned.
			tsf4g_tdr_csharp.TdrVisualBuf hostVisualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref hostVisualBuf, indent, separator);
			buffer = hostVisualBuf.getVisualBuf();

			return iRet;
		}
        /// <summary>
		/// 方法: visualize(ref TdrVisualBuf destBuf, int indent, char separator)<br>
        /// 功能: 将结构可视化成字符流<br>
        /// 参数: destBuf -- 输出参数，将变量可视化到特定的可视化缓冲区<br>
        /// 参数: indent --缩进级别，0附近无临时变量的空格，-1表示附近没有临时变量和空格，1表示对齐
        /// 参数: separator -- 结构间的分隔符，自定义结构和数组前的分隔符<br>
        /// 返回: 错误代码<br>
        /// 备注: 如果不希望打印本结构可以先调用 destBuf.Clear()<br>
        /// </summary>		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	
			
			// Prints the fields in the same order as pack and stops at the first failing print.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", this.iID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// The whole 64-byte array is handed to printString, not a length-trimmed copy.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szIconAtlas]", this.szIconAtlas);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			iRet = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szIcon]", this.szIcon);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPostionID]", "{0:d}", this.iPostionID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTankRoleID]", "{0:d}", this.iTankRoleID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			return iRet;
		}

        /// <summary>
        /// 方法: tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)<br>
        /// 功能: 获取记录大小的域的值<br>
        /// 参数: buffer -- 输入参数，当前缓冲区的起始地址<br>
        /// 参数: size -- 输入参数，微缓冲区的大小<br>
        /// 参数: sizeInfo -- 输出参数，记录大小值<br>
        /// 返回: 成功或者失败代码<br>
        /// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
			// Builds a read buffer over the caller's bytes and delegates to the overload below, so
			// for any accepted input the result is TDR_ERR_HAVE_NOT_SET_SIZEINFO.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			return this.getSizeInfo(hostReadBuf, ref sizeInfo);
        }

        /// <summary>
        /// 方法: getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)<br>
        /// 功能: 获取记录大小的域的起始地址及大小信息<br>
        /// 参数: srcBuf -- 输入参数，微缓冲区<br>
        /// 参数: sizeInfo -- 输出参数，记录大小值<br>
        /// 返回: 出错信息<br>
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
			// This record defines no size field, so sizeInfo is left unchanged and the same error
			// is returned for any input.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
	} // public class ResTankArmItem
} // namespace conf
