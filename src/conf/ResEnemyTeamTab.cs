namespace conf
{
	using tsf4g_tdr_csharp;

    /// <summary>
    /// 资源配表生成类文件-->ResEnemyTeamTab
    /// </summary>
    public class ResEnemyTeamTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable,tsf4g_tdr_csharp.IUnpackable
	{		
		/// <summary>
		/// Count of valid entries in astData. pack, unpack and visualize accept only values from 0
		/// to 256.
		/// </summary>
		public int iTotal;

		/// <summary>
		/// Fixed pool of 256 slots. pack and visualize use only the first iTotal entries, while
		/// load fills all 256.
		/// </summary>
		public ResEnemyTeam[] astData;

		public ResEnemyTeamTab () 
		{
			int i0;
			
			// Every slot is created up front so that pack and load can call each element without a
			// null check.
			astData = new ResEnemyTeam[256];
			for(i0=0; i0<256; ++i0)
			{
				this.astData[i0] = new ResEnemyTeam();
			}
		}

		/// <summary>
		/// Together with CURRVERSION this bounds the accepted cutVer. Both are 1, so version 1 is
		/// the only layout there is.
		/// </summary>
		public static readonly uint BASEVERSION = 1;

		public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// 方法: tsf4g_tdr_csharp.TdrError.ErrorType construct()<br>
        /// 功能: 清空结构体重置为默认值<br>
        /// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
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
			// Rejects a null or empty array, or a size larger than the array. A smaller size is
			// allowed and limits the region that may be written.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrWriteBuf hostWriteBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref hostWriteBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				// Outputs are taken only on success. On failure, buffer and usedSize keep the
				// caller's values.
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
			int i0;
			
	
			// A cutVer of 0 or one newer than this class means the full structure. With both
			// constants at 1, every accepted cutVer ends up as 1.
			if (0u == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
	
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			
			// Wire layout is a 32-bit count followed by iTotal packed entries. For iTotal = 3 that
			// is 4 bytes, then three ResEnemyTeam records.
			iRet = destBuf.writeInt32(this.iTotal);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			if (0 > this.iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (256 < this.iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			if (astData.Length < iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}		

			
            // Slots beyond iTotal are never written, so whatever they hold does not reach the
            // stream.
            for (i0=0; i0<this.iTotal; ++i0)
            {		
				iRet = astData[i0].pack(ref destBuf, cutVer);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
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
			// usedSize is set even when unpacking fails, so it reports how far the read got.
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
			int i0;

			
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
	
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			
			// iTotal is overwritten straight from the stream before it is range checked. A failing
			// check below leaves the out-of-range value stored.
			iRet = srcBuf.readInt32(ref iTotal);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			if (0 > this.iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (256 < this.iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}			
				
			
			// The array only grows, never shrinks. Slots past iTotal keep whatever they held
			// before.
			if (astData.Length < iTotal)
			{
				astData = new ResEnemyTeam[iTotal];

				for(i0=0; i0<iTotal; ++i0)
				{
					this.astData[i0] = new ResEnemyTeam();
				}

			}		

            // An error part-way through leaves the earlier entries already replaced with the new
            // data.
            for (i0=0; i0<this.iTotal; ++i0)
            {
				iRet = astData[i0].unpack(ref srcBuf, cutVer);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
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
			// Table data is read without byte-order conversion. The flag stays set on srcBuf after
			// this call.
			srcBuf.disableEndian(); // csv格式不需要字节序转换
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			int i0;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// Here the count is read but not range checked. All 256 rows below are read whatever
			// its value.
			iRet = srcBuf.readInt32(ref iTotal);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}

			// load always reads exactly 256 rows, so at least 256 slots must exist before the
			// loop.
			if (astData.Length < 256)
			{
				astData = new ResEnemyTeam[256];
				for(i0=0; i0<256; ++i0)
				{
					this.astData[i0] = new ResEnemyTeam();
				}
			}		

            // A failing row stops the load. Rows before it are already filled and usedSize still
            // reports the bytes consumed.
            for (i0=0; i0<256; ++i0)
            {
				iRet = astData[i0].load(ref srcBuf, cutVer);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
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
						
			int i0;
			
						
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", this.iTotal);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			// The count is printed before these checks, so an out-of-range value still appears in
			// the output ahead of the error.
			if (0 > this.iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (256 < this.iTotal)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}			
				
	
			for (i0=0; i0<this.iTotal; ++i0)
			{
				// Null slots are skipped, and their index is left out of the output.
				if (null == this.astData[i0])
				{
					continue;
				}

				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i0, true);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
				
				// A negative indent is passed down unchanged. Otherwise each nested record is
				// indented one level deeper than its index line.
				if (0 > indent)
				{
					iRet = this.astData[i0].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = this.astData[i0].visualize(ref destBuf, indent + 1, separator);
				}
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}	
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
			// This record defines no size field, so this always returns the same error and never
			// sets sizeInfo.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
	} // public class ResEnemyTeamTab
} // namespace conf
