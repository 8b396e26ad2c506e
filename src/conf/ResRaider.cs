/*
 * Holds one mercenary configuration record and moves it between its fields and byte buffers in two
 * layouts. pack and unpack use a compact layout in which the model name is a 4-byte length prefix
 * followed by the name and its zero terminator. load reads a fixed layout with a full 64-byte name
 * slot and no prefix. Each byte[] entry point checks the buffer, wraps it in a TdrWriteBuf or
 * TdrReadBuf and hands it to the buffer overload, which adjusts cutVer and then handles the fields
 * in one fixed order. visualize renders the same fields as text.
 */
namespace conf
{
	/// <summary>
	/// Fields are public and are read and written directly by every serialization method, in
	/// declaration order.
	/// </summary>
	public class ResRaider : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{
		public int		iID;	//[IN] 佣兵ID
		public int		iActiveNeedItemID;	//[IN] 碎片ID
		public int		iActiveNeedItemNum;	//[IN] 激活所需碎片数量
		/// <summary>
		/// Zero-terminated name bytes. pack accepts at most 63 bytes before the first zero, so the
		/// name and its terminator fit the 64-byte limit.
		/// </summary>
		public byte[]		szModelName;	//[IN] 模型名字
		public int		iWeaponID;	//[IN] 武器ID
		/// <summary>
		/// pack, unpack, load and visualize always handle exactly four entries, so the array must
		/// hold at least four values.
		/// </summary>
		public int[]		SkillID;	//[IN] 技能ID
		public int		iActiveStarLevel;	//[IN] 激活时星级
		
		public ResRaider ()
		{
			// The default capacity equals LENGTH_szModelName. unpack replaces the array only when
			// an incoming name is longer than it, and load only when the array is shorter than 64.
			this.szModelName = new byte[64];
			this.SkillID = new int[4];
		}
		
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public static readonly uint LENGTH_szModelName = 64;
		
		/// <summary>
		/// Resets the scalar fields, with iActiveStarLevel starting at 1 rather than 0. szModelName
		/// and SkillID keep their current contents.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct ()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
										this.iID = 0;
				this.iActiveNeedItemID = 0;
				this.iActiveNeedItemNum = 0;
				this.iWeaponID = 0;
				this.iActiveStarLevel = 1;
						return ret;
		}
		
		/// <summary>
		/// size must not exceed the array length. On success the caller's buffer reference and
		/// usedSize are replaced from the write buffer; on failure usedSize is left unchanged.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
		    if(buffer==null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		    {
		        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }
		
		    tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		    tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf, cutVer);
		    if(ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		    {
		        buffer = destBuf.getBeginPtr();
		        usedSize = destBuf.getUsedSize();
		    }
		
		    return ret;
		}
		
		/// <summary>
		/// Returns on the first write error, so a failed call can leave a partly written record in
		/// destBuf.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack (ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			// A cutVer of 0, or any value above CURRVERSION, is treated as CURRVERSION, so with
			// both versions at 1 every call proceeds at version 1.
			if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
		
			if (BASEVERSION > cutVer) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
													
			ret = destBuf.writeInt32( this.iID );
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }			
			ret = destBuf.writeInt32( this.iActiveNeedItemID );
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }			
			ret = destBuf.writeInt32( this.iActiveNeedItemNum );
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }			
			// Remembers where the name's length prefix goes and reserves 4 bytes for it, because
			// the length is only known after the name has been written.
			int iCountPos = destBuf.getUsedSize();			
			
			ret = destBuf.reserve (4);
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }
			int iBeginPos = destBuf.getUsedSize();			
			
			// Example: the name abc gives iStrLen 3, and three bytes plus the zero terminator are
			// written, so iCountLen becomes 4. A length of 64 or more is rejected so that the
			// terminator still fits.
			int iStrLen = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szModelName);
			if (64 <= iStrLen) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG; }
			ret = destBuf.writeCString(this.szModelName, iStrLen);
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }
			ret = destBuf.writeUInt8( 0 );
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }
		
			int iCountLen = destBuf.getUsedSize() - iBeginPos;			
			
			// Back-fills the reserved slot at iCountPos with the byte count of the name plus its
			// terminator.
			ret = destBuf.writeUInt32((uint)iCountLen, iCountPos);
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }
		
			ret = destBuf.writeInt32( this.iWeaponID );
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }			
			for ( int i = 0 ; i < 4; ++i ) {
				ret = destBuf.writeInt32( this.SkillID[i] );
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }
			}
									
			ret = destBuf.writeInt32( this.iActiveStarLevel );
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }			
										
						return ret;
		}
		
		/// <summary>
		/// usedSize is set from the read buffer even when unpacking fails.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer==null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
			      return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
		
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
		
			usedSize = srcBuf.getUsedSize();
		
			return ret;
		}
		
		/// <summary>
		/// Reads fields in the order pack writes them. A failing read returns at once, and fields
		/// read before it have already been overwritten.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
		
			if (BASEVERSION > cutVer) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
							
			ret = srcBuf.readInt32( ref this.iID );
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
				return ret;
			}
					
			ret = srcBuf.readInt32( ref this.iActiveNeedItemID );
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
				return ret;
			}
					
			ret = srcBuf.readInt32( ref this.iActiveNeedItemNum );
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
				return ret;
			}
					
			// The length prefix written by pack counts the name plus its zero terminator.
			uint iCountLen = 0;
			ret = srcBuf.readUInt32( ref iCountLen );
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
				return ret;
			}
			// The prefix must fit in the unread bytes and must not exceed LENGTH_szModelName (64).
			// A value larger than the current array but within 64 replaces the array with one of
			// exactly that size.
			if ((int) iCountLen > srcBuf.getLeftSize()) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ; }			
			if (iCountLen > this.szModelName.GetLength(0)) {
				if (iCountLen <= LENGTH_szModelName) {
				    this.szModelName = new byte[iCountLen];
}
				else {
				    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
}
			}		
			// A zero length is refused because even an empty name carries its terminator.
			if (1 > iCountLen) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL; }			
			ret = srcBuf.readCString(ref this.szModelName, (int)iCountLen);
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
				return ret;
			}
		
			// The last byte read must be zero, and it must also be the first zero. With a prefix
			// of 4, abc followed by a zero passes. ab followed by two zeros gives cstrlen 2 + 1 =
			// 3 and fails with TDR_ERR_STR_LEN_CONFLICT.
			if (0 != this.szModelName[(int)iCountLen - 1]) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
			int iCountLenTmp = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szModelName) + 1;
			if (iCountLen != iCountLenTmp) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT; }
		
			ret = srcBuf.readInt32( ref this.iWeaponID );
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
				return ret;
			}
					
			for ( int i = 0 ; i < 4; ++i ) {
				ret = srcBuf.readInt32( ref this.SkillID[i] );
				if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
					return ret;
				}
			}
		
			ret = srcBuf.readInt32( ref this.iActiveStarLevel );
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
				return ret;
			}
					
						return ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
			    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			
			
			tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
			
			usedSize = srcBuf.getUsedSize();
			
			return ret;
		}
		
		/// <summary>
		/// Reads the fixed-width layout, which has no length prefix. The model name always occupies
		/// 64 bytes, taken as they are without the terminator checks that unpack makes.
		/// disableEndian is called on the buffer before the first read.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
		
			if (BASEVERSION > cutVer) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
							
			ret = srcBuf.readInt32( ref this.iID );
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
				return ret;
			}
					
			ret = srcBuf.readInt32( ref this.iActiveNeedItemID );
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
				return ret;
			}
					
			ret = srcBuf.readInt32( ref this.iActiveNeedItemNum );
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
				return ret;
			}
					
			// A szModelName shorter than 64 bytes is replaced by a 64-byte array so the whole slot
			// can be read into it.
			int iCountLen = 64;
			if (this.szModelName.GetLength(0) < iCountLen) {
			    this.szModelName = new byte[LENGTH_szModelName];
			}			
			ret = srcBuf.readCString(ref this.szModelName, iCountLen);
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
				return ret;
			}
		
			ret = srcBuf.readInt32( ref this.iWeaponID );
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
				return ret;
			}
					
			for ( int i = 0 ; i < 4; ++i ) {
				ret = srcBuf.readInt32( ref this.SkillID[i] );
				if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
					return ret;
				}
			}
		
			ret = srcBuf.readInt32( ref this.iActiveStarLevel );
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
				return ret;
			}
					
						return ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize ( ref string buffer, int indent, char separator ) {
		
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.visualize( ref destBuf, indent, separator );
		
			buffer = destBuf.getVisualBuf();
		
			return ret;
		}
		
		/// <summary>
		/// Prints each field under its bracketed name through the TdrBufUtil helpers and stops at
		/// the first error. SkillID is printed as an array header, then its four values, then one
		/// separator.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize ( ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator ) {
							
						tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}",
																 		iID ); 
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }
										
						ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iActiveNeedItemID]", "{0:d}",
																 		iActiveNeedItemID ); 
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }
										
						ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iActiveNeedItemNum]", "{0:d}",
																 		iActiveNeedItemNum ); 
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }
										
						ret = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szModelName]", szModelName );
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }
										
						ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iWeaponID]", "{0:d}",
																 		iWeaponID ); 
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }
												
			ret = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[SkillID]", 4);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }
			for( int i = 0 ; i < 4; ++i ) {
				ret = destBuf.sprintf("{0:d}", SkillID[i]);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }			}
			ret = destBuf.sprintf("{0}", separator);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }
										
						ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iActiveStarLevel]", "{0:d}",
																 		iActiveStarLevel ); 
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }
										
						return ret;
		}
		
		//////////////////Optimize related functions//////////////////
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo (byte[] buffer, int size, ref uint sizeInfo)
		{
		    if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		    {
		        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }
		
		    tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		    return this.getSizeInfo(srcBuf, ref sizeInfo);
		}
		
		/// <summary>
		/// No size information is provided for this type. This overload always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO, and the byte[] overload returns the same once its buffer
		/// checks pass.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo (tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
		    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
