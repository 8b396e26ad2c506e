/*
 * Defines three serializable records that convert between their public fields and TDR byte
 * buffers. Each class has byte-array wrappers for pack, unpack and load. These check the array,
 * wrap it in a TdrWriteBuf or TdrReadBuf, and hand off to a buffer-level overload that holds the
 * field order. Fields are written and read in declaration order, so pack, unpack, load and
 * visualize must keep the same sequence to stay compatible with each other. The first class
 * carries a counted array of up to 10 CSItemID entries, and every serializer delegates each entry
 * to CSItemID's matching method.
 */
#region Using directives

using tsf4g_tdr_csharp;

#endregion

namespace cs
{
	/// <summary>
	/// 切磋结算C->G
	/// </summary>
	public class CSRaiderLevelUpC : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Version gate shared by pack, unpack and load. A requested cutVer of 0, or one above
		/// CURRVERSION, is lowered to CURRVERSION, and anything still below BASEVERSION is
		/// rejected. With both at 1, every request ends as version 1, e.g. cutVer 5 becomes 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// 材料id
		/// </summary>
		public int iID;
		/// <summary>
		/// Count of valid leading entries in astItemList. Pack, unpack and visualize accept only 0
		/// to 10 and return an error for anything outside that range.
		/// </summary>
		public short nItemNum;
		/// <summary>
		/// Capacity of 10 from the constructor. Pack and unpack process only the first nItemNum
		/// entries, while load always reads all 10.
		/// </summary>
		public CSItemID[] astItemList;

		public CSRaiderLevelUpC()
		{
			// Every slot is filled so pack, unpack and load can call into each entry without
			// checking for null.
			astItemList = new CSItemID[10];
			for( int i=0; i<10; i++ )
			{
				astItemList[i] = new CSItemID();
			}
		}

		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType pack( ref byte[]  buffer, int size, ref int usedSize, uint cutVer)
		{
			// Rejects a null or empty array, or a size claiming more bytes than the array holds,
			// before any writer is created.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) 
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
				// buffer and usedSize change only on success, so on error the caller keeps its
				// prior values. With nItemNum 0, usedSize is 6: four bytes for iID plus two for
				// the count.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			
			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// The normalized cutVer is passed on to each CSItemID, so nested entries are packed at
			// the same version as this record.
			if( cutVer==0 || CSRaiderLevelUpC.CURRVERSION < cutVer)
				cutVer = CSRaiderLevelUpC.CURRVERSION;
			if( CSRaiderLevelUpC.BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			iRet = destBuf.writeInt32(this.iID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			iRet = destBuf.writeInt16(this.nItemNum);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			// The count is written before it is range-checked, so on this failing return destBuf
			// already holds iID and the count.
			if (0 > this.nItemNum) {
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (10 < this.nItemNum) {
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Guards against astItemList having been replaced with a shorter array, so the loop
			// below never indexes past its end.
			if (this.astItemList.Length < this.nItemNum)
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;


			// Entries beyond nItemNum are not written, so the encoded length grows with the count
			// rather than being fixed.
			for (int i=0; i<this.nItemNum; i++ )
			{
				iRet = this.astItemList[i].pack(ref destBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
					return iRet;

			}
			return iRet;
		}

		public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) 
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			// usedSize is set whether or not unpacking succeeded, unlike the pack wrapper.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if( cutVer==0 || CSRaiderLevelUpC.CURRVERSION < cutVer)
				cutVer = CSRaiderLevelUpC.CURRVERSION;
			if( CSRaiderLevelUpC.BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			iRet = srcBuf.readInt32(ref this.iID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			iRet = srcBuf.readInt16(ref this.nItemNum);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			// Same 0 to 10 range as pack. A count outside it stops reading before any entry is
			// touched, but iID and nItemNum have already been overwritten.
			if (0 > this.nItemNum) {
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (10 < this.nItemNum) {
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Reallocates only when the current array is too short, sizing it exactly to the
			// count. Otherwise existing CSItemID objects are reused, and slots past the count keep
			// whatever values they held.
			if( this.astItemList.Length < this.nItemNum )
			{
				this.astItemList = new CSItemID[(int)this.nItemNum];
				for( int i=0; i<(int)this.nItemNum; i++ )
				{
					this.astItemList[i] = new CSItemID();
				}
			}

			for (int i=0; i<this.nItemNum; i++ )
			{
				iRet = this.astItemList[i].unpack(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
					return iRet;

			}
			return iRet;
		}

		public TdrError.ErrorType load( ref byte[]  buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) 
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Turns off endian handling on the reader before any field is read. Since srcBuf is
			// passed by reference, the caller's reader keeps that setting afterwards.
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if( cutVer==0 || CSRaiderLevelUpC.CURRVERSION < cutVer)
				cutVer = CSRaiderLevelUpC.CURRVERSION;
			if( CSRaiderLevelUpC.BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			iRet = srcBuf.readInt32(ref this.iID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			iRet = srcBuf.readInt16(ref this.nItemNum);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			// Unlike unpack, load ignores nItemNum for layout. It makes sure 10 slots exist and
			// reads 10 entries, so the input must hold the full fixed-size array whatever the
			// count says.
			if( this.astItemList.Length < 10 )
			{
				this.astItemList = new CSItemID[10];
				for( int i=0; i<10; i++ )
				{
					this.astItemList[i] = new CSItemID();
				}
			}

			for(int i=0; i<10; i++ )
			{
				iRet = this.astItemList[i].load(ref srcBuf, cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
					return iRet;
			}

			return iRet;
		}

		/// <summary>
		/// Renders into a fresh TdrVisualBuf and returns its text through buffer even when
		/// rendering fails partway, so the caller may get partial output.
		/// </summary>
		public TdrError.ErrorType visualize( ref string buffer, int indent, char separator)
		{
		    TdrVisualBuf destBuf = new TdrVisualBuf();
		    TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
		    buffer = destBuf.getVisualBuf();
		
		    return iRet;
		}

		public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator)
		{
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", this.iID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nItemNum]", "{0:d}", this.nItemNum);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			// nItemNum has already been printed above, so an out-of-range count still shows in the
			// output ahead of the returned error.
			if (0 > this.nItemNum) {
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (10 < this.nItemNum) {
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for( int i = 0; i<this.nItemNum; i++ )
			{
				// Null slots are skipped without output, so fewer than nItemNum entries may be
				// printed.
				if (null == this.astItemList[i])
					continue;
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astItemList]", i, true);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
					return iRet;

				// A negative indent is passed unchanged to nested entries; otherwise each nesting
				// level adds one, e.g. indent 2 renders entries at 3.
				if (0 > indent) {
					iRet = this.astItemList[i].visualize(ref destBuf, indent, separator);
				} else {
					iRet = this.astItemList[i].visualize(ref destBuf, indent + 1, separator);
				}
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
					return iRet;

			}
			return iRet;
		}

		/// <summary>
		/// Checks bounds and wraps the array, but the overload it calls reports size info as not
		/// set for this type.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if ( buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo untouched.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}
	/// <summary>
	/// 解锁技能C->G
	/// </summary>
	public class CSRaiderSkillActiveC : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Same version gate as the first class: cutVer 0 or above 1 becomes 1, so with both
		/// constants at 1 the too-small branch cannot be taken.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// 材料id
		/// </summary>
		public int iID;
		public int iSkillId;

		public CSRaiderSkillActiveC()
		{
		}

		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType pack( ref byte[]  buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) 
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
				buffer = destBuf.getBeginPtr();
				// On success usedSize is 8, for two 32-bit integers written in the order iID then
				// iSkillId.
				usedSize = destBuf.getUsedSize();
			}
			
			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if( cutVer==0 || CSRaiderSkillActiveC.CURRVERSION < cutVer)
				cutVer = CSRaiderSkillActiveC.CURRVERSION;
			if( CSRaiderSkillActiveC.BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			// Write order must match the read order in unpack and load, or the two fields would
			// swap on decode.
			iRet = destBuf.writeInt32(this.iID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			iRet = destBuf.writeInt32(this.iSkillId);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			return iRet;
		}

		public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) 
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			// usedSize is reported even on failure, e.g. 4 if only iID could be read.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if( cutVer==0 || CSRaiderSkillActiveC.CURRVERSION < cutVer)
				cutVer = CSRaiderSkillActiveC.CURRVERSION;
			if( CSRaiderSkillActiveC.BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			iRet = srcBuf.readInt32(ref this.iID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			iRet = srcBuf.readInt32(ref this.iSkillId);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			return iRet;
		}

		public TdrError.ErrorType load( ref byte[]  buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) 
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Reads the same two fields as unpack, but first disables endian handling on the
			// caller's reader.
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if( cutVer==0 || CSRaiderSkillActiveC.CURRVERSION < cutVer)
				cutVer = CSRaiderSkillActiveC.CURRVERSION;
			if( CSRaiderSkillActiveC.BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			iRet = srcBuf.readInt32(ref this.iID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			iRet = srcBuf.readInt32(ref this.iSkillId);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			return iRet;
		}

		public TdrError.ErrorType visualize( ref string buffer, int indent, char separator)
		{
		    TdrVisualBuf destBuf = new TdrVisualBuf();
		    TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
		    buffer = destBuf.getVisualBuf();
		
		    return iRet;
		}

		public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator)
		{
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", this.iID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			// Both fields print as decimal integers, so a negative skill id shows with its sign.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSkillId]", "{0:d}", this.iSkillId);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if ( buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}
	/// <summary>
	/// 移动队员
	/// </summary>
	public class CSRaiderMoveItem : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Same version gate as the other records: every requested cutVer ends as 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// 遗迹ID
		/// </summary>
		public int iRaiderID;
		/// <summary>
		/// 要替换的坦克personId
		/// </summary>
		public int iTankRoleID;
		/// <summary>
		/// 遗迹成员角色: 队长--0 队员--1
		/// </summary>
		public byte bRaiderRole;

		public CSRaiderMoveItem()
		{
		}

		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType pack( ref byte[]  buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) 
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			
			TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
				buffer = destBuf.getBeginPtr();
				// On success usedSize is 9: two 32-bit IDs plus one byte for the role.
				usedSize = destBuf.getUsedSize();
			}
			
			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if( cutVer==0 || CSRaiderMoveItem.CURRVERSION < cutVer)
				cutVer = CSRaiderMoveItem.CURRVERSION;
			if( CSRaiderMoveItem.BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			iRet = destBuf.writeInt32(this.iRaiderID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			iRet = destBuf.writeInt32(this.iTankRoleID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			// The role goes out as a single unsigned byte, after both 32-bit IDs.
			iRet = destBuf.writeUInt8(this.bRaiderRole);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			return iRet;
		}

		public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) 
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if( cutVer==0 || CSRaiderMoveItem.CURRVERSION < cutVer)
				cutVer = CSRaiderMoveItem.CURRVERSION;
			if( CSRaiderMoveItem.BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			iRet = srcBuf.readInt32(ref this.iRaiderID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			iRet = srcBuf.readInt32(ref this.iTankRoleID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			// The role byte is stored as read, with no range check against the roles listed on the
			// field.
			iRet = srcBuf.readUInt8(ref this.bRaiderRole);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			return iRet;
		}

		public TdrError.ErrorType load( ref byte[]  buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) 
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Disables endian handling on the shared reader before reading the same three fields
			// as unpack.
			srcBuf.disableEndian();

			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if( cutVer==0 || CSRaiderMoveItem.CURRVERSION < cutVer)
				cutVer = CSRaiderMoveItem.CURRVERSION;
			if( CSRaiderMoveItem.BASEVERSION > cutVer)
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;

			iRet = srcBuf.readInt32(ref this.iRaiderID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			iRet = srcBuf.readInt32(ref this.iTankRoleID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			iRet = srcBuf.readUInt8(ref this.bRaiderRole);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			return iRet;
		}

		public TdrError.ErrorType visualize( ref string buffer, int indent, char separator)
		{
		    TdrVisualBuf destBuf = new TdrVisualBuf();
		    TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
		    buffer = destBuf.getVisualBuf();
		
		    return iRet;
		}

		public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator)
		{
		    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRaiderID]", "{0:d}", this.iRaiderID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTankRoleID]", "{0:d}", this.iTankRoleID);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			// Shown as two hex digits, e.g. role 1 prints as 0x01, unlike the decimal IDs above.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bRaiderRole]", "0x{0:x2}", this.bRaiderRole);
			if( TdrError.ErrorType.TDR_NO_ERROR != iRet )
				return iRet;

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if ( buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) {
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

			return this.getSizeInfo(srcBuf, ref sizeInfo);
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo unchanged.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	}

}
