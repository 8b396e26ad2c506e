/*
 * Serializes an equipment list, a single skill record and a skill list between objects and byte
 * buffers through the tsf4g TDR library. Each class follows one pattern: a byte[] overload checks
 * the array, wraps it in a TdrReadBuf or TdrWriteBuf and calls the buffer overload. That overload
 * normalizes cutVer, then handles fields in declaration order and stops at the first error code.
 * The list classes hand each element to that element's own pack, unpack, load or visualize. pack
 * and unpack carry only the counted elements, while load always reads the full fixed-length array.
 */
namespace cs {
	
	/// 队伍装备信息
	public class DBEquipList : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
		
		/// <summary>
		/// Lowest cutVer the serializers accept; a normalized cutVer below it makes pack, unpack
		/// and load return TDR_ERR_CUTVER_TOO_SMALL before touching the buffer.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		
		/// <summary>
		/// Used when a caller passes cutVer 0 or one above it; with both constants at 1, a cutVer
		/// of 0, 1 or 7 always ends up as 1.
		/// </summary>
		public static readonly uint CURRVERSION = 1;
		
		/// 所有穿着的装备
		public DBEquip stWearWeapon;
		
		/// 所有穿着的装备
		public DBEquip stWearArmor;
		
		/// 所有穿着的装备
		public DBEquip stWearTrack;
		
		/// 身上所有装备
		public short nEquipNum;
		
		/// <summary>
		/// Holds up to 150 entries; only the first nEquipNum are packed, unpacked or visualized,
		/// while load reads all 150.
		/// </summary>
		public DBEquip[] astEquipList;
		
		/// <summary>
		/// Allocates the three worn records and all 150 slots up front, so pack and load can index
		/// the array without meeting null entries.
		/// </summary>
		public DBEquipList() {
			this.stWearWeapon = new DBEquip();
			this.stWearArmor = new DBEquip();
			this.stWearTrack = new DBEquip();
			this.astEquipList = new DBEquip[150];
			for (int i=0; i<150; ++i) {
				this.astEquipList[i] = new DBEquip();
			}
		}
		
		/// <summary>
		/// Returns success without resetting any field; the constructor has already done the
		/// allocation.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}
		
		/// <summary>
		/// A null or empty array, or a size larger than the array, gives
		/// TDR_ERR_INVALID_BUFFER_PARAMETER. buffer and usedSize are assigned only on success, so
		/// after a failure usedSize keeps whatever value the caller had in it.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrWriteBuf hostWriteBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = pack(ref hostWriteBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == t_ret) {
				buffer = hostWriteBuf.getBeginPtr();
				usedSize = hostWriteBuf.getUsedSize();
			}
			return t_ret;
		}
		
		/// <summary>
		/// Writes the three worn records, then the two-byte count, then the first nEquipNum list
		/// entries, starting at destBuf's current position. Each nested record is written through
		/// its own pack.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			// Check if cut version or not
			if (0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}
			
			// cutVer is at least 1 after the step above, so with BASEVERSION at 1 this check
			// passes for every input.
			if (BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			t_ret = this.stWearWeapon.pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = this.stWearArmor.pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = this.stWearTrack.pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			// The count is written before its range checks. A count of -1 or 151 therefore returns
			// an error after its two bytes have already gone into destBuf.
			t_ret = destBuf.writeInt16(this.nEquipNum);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			if (0 > nEquipNum) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (150 < this.nEquipNum) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			// Covers a caller who replaced astEquipList with a shorter array. For example, length
			// 10 with nEquipNum 12 gives TDR_ERR_VAR_ARRAY_CONFLICT.
			if (this.astEquipList.Length < this.nEquipNum) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
	        }
			
			// Entries from index nEquipNum up to 149 are not written, so the reading side must
			// take the same count from the stream to stay aligned.
			for (int i=0; i<this.nEquipNum; ++i) {
				t_ret = this.astEquipList[i].pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
					return t_ret;
				}
			}
			
			return t_ret;
		}
		
		/// <summary>
		/// Unlike pack, this sets usedSize even when unpack fails, reporting how many bytes were
		/// consumed before the error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = unpack(ref hostReadBuf, cutVer);
			usedSize = hostReadBuf.getUsedSize();
			return t_ret;
		}
		
		/// <summary>
		/// Reads fields in the same order pack writes them. On an error, the fields already read
		/// keep their new values and the later ones keep their old ones.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			// Check if cut version or not
			if (0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			t_ret = this.stWearWeapon.unpack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = this.stWearArmor.unpack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = this.stWearTrack.unpack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			// The count comes straight from the buffer, so it is checked against 0..150 before it
			// sizes or indexes the array.
			t_ret = srcBuf.readInt16(ref this.nEquipNum);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			if (0 > nEquipNum) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (150 < this.nEquipNum) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			// The array only grows, and then to exactly nEquipNum fresh entries. A longer array is
			// kept, and its entries past the count keep their earlier contents. With the
			// constructor's 150 slots intact, no count that passed the checks above reaches this
			// branch.
			if (this.astEquipList.Length < this.nEquipNum) {
				this.astEquipList = new DBEquip[this.nEquipNum];
				for (int i=0; i<this.nEquipNum; ++i) {
					this.astEquipList[i] = new DBEquip();
				}
	        }
			
			for (int i=0; i<this.nEquipNum; ++i) {
				t_ret = this.astEquipList[i].unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
					return t_ret;
				}
			}
			
			return t_ret;
		}
		
		/// <summary>
		/// Applies the same buffer checks and usedSize handling as the byte[] unpack, but calls
		/// load, which reads the fixed-length layout.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = load(ref hostReadBuf, cutVer);
			usedSize = hostReadBuf.getUsedSize();
			return t_ret;
		}

		/// <summary>
		/// Calls disableEndian on the reader before any field is read. Each nested DBEquip load
		/// receives the same reader and makes the same call.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			// Check if cut version or not
			if (0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			t_ret = this.stWearWeapon.load(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = this.stWearArmor.load(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = this.stWearTrack.load(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			// Unlike unpack, load does not range-check this count, and the count does not limit
			// the loop below. All 150 entries are read whatever it holds; a count of 3 still loads
			// entries 0 through 149.
			t_ret = srcBuf.readInt16(ref this.nEquipNum);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			// Restores the full 150 slots if a caller shortened the array, since the loop below
			// indexes every one of them.
			if (this.astEquipList.Length < 150) {
				this.astEquipList = new DBEquip[150];
				for (int i=0; i<150; ++i) {
					this.astEquipList[i] = new DBEquip();
				}
	        }
			
			for (int i=0; i<150; ++i) {
				t_ret = this.astEquipList[i].load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
					return t_ret;
				}
			}
			
			return t_ret;
		}
		
		/// <summary>
		/// Renders into a fresh TdrVisualBuf and copies its text into buffer even when an error
		/// stopped rendering partway, so buffer may hold partial output.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
			tsf4g_tdr_csharp.TdrVisualBuf hostVisualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = visualize(ref hostVisualBuf, indent, separator);
			buffer = hostVisualBuf.getVisualBuf();
			return t_ret;
		}
		
		/// <summary>
		/// Prints each worn record's label at indent and that record's fields one level deeper,
		/// then prints the count and each counted entry the same way.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			t_ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stWearWeapon]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			// A negative indent is passed down unchanged, so every nesting level keeps it.
			// Otherwise each level adds one: labels at 0 give nested fields at 1.
			if (0 > indent) {
				t_ret = this.stWearWeapon.visualize(ref destBuf, indent, separator);
			} else {
				t_ret = this.stWearWeapon.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stWearArmor]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			if (0 > indent) {
				t_ret = this.stWearArmor.visualize(ref destBuf, indent, separator);
			} else {
				t_ret = this.stWearArmor.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stWearTrack]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			if (0 > indent) {
				t_ret = this.stWearTrack.visualize(ref destBuf, indent, separator);
			} else {
				t_ret = this.stWearTrack.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nEquipNum]", "{0:d}", this.nEquipNum);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			// The count line is printed before these checks, so an out-of-range count leaves text
			// ending at the count and returns an error code.
			if (0 > nEquipNum) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (150 < this.nEquipNum) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			for (int i=0; i<this.nEquipNum; ++i)
			{
				// Null slots are skipped without output, so the printed indices can have gaps.
				if (null == this.astEquipList[i]) {
					continue;
				}
				
				t_ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astEquipList]", i, true);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
					return t_ret;
				}
				
				if (0 > indent) {
					t_ret = this.astEquipList[i].visualize(ref destBuf, indent, separator);
				} else {					
					t_ret = this.astEquipList[i].visualize(ref destBuf, indent + 1, separator);
				}
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
					return t_ret;
				}
			}
			
			return t_ret;
		}
		
		/// <summary>
		/// buffer is not null-checked here, so a null array throws NullReferenceException from
		/// GetLength instead of returning an error code.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

			return getSizeInfo(hostReadBuf, ref sizeInfo);
		}
		
		/// <summary>
		/// Reads nothing and leaves sizeInfo unchanged. Because it always reports
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO, the byte[] overload can return only that or the
		/// invalid-buffer error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
	
	/// 技能
	public class DBTech : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
		
		public static readonly uint BASEVERSION = 1;
		
		public static readonly uint CURRVERSION = 1;
		
		/// 技能id
		public int iID;
		
		/// 技能等级
		public byte bLevel;
		
		/// 技能进度
		public ushort wLvlProgress;

		/// <summary>
		/// Returns success and leaves iID, bLevel and wLvlProgress as they are.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}
		
		/// <summary>
		/// Uses the same array checks as the other byte[] pack overloads; buffer and usedSize
		/// change only when packing succeeds.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrWriteBuf hostWriteBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = pack(ref hostWriteBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == t_ret) {
				buffer = hostWriteBuf.getBeginPtr();
				usedSize = hostWriteBuf.getUsedSize();
			}
			return t_ret;
		}
		
		/// <summary>
		/// Writes 7 bytes per record: iID as 4 bytes, bLevel as 1 and wLvlProgress as 2, in that
		/// order. unpack and load must read them in the same order.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			// Check if cut version or not
			if (0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			t_ret = destBuf.writeInt32(this.iID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = destBuf.writeUInt8(this.bLevel);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = destBuf.writeUInt16(this.wLvlProgress);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			return t_ret;
		}
		
		/// <summary>
		/// usedSize is set even on failure; after one whole record has been read from a fresh
		/// reader it is 7.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = unpack(ref hostReadBuf, cutVer);
			usedSize = hostReadBuf.getUsedSize();
			return t_ret;
		}
		
		/// <summary>
		/// Reads the three fields in pack's order. On an error, the fields read so far keep their
		/// new values and the remaining ones keep their old ones.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			// Check if cut version or not
			if (0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			t_ret = srcBuf.readInt32(ref this.iID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = srcBuf.readUInt8(ref this.bLevel);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = srcBuf.readUInt16(ref this.wLvlProgress);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			return t_ret;
		}
		
		/// <summary>
		/// Does the same as the byte[] unpack but calls load.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = load(ref hostReadBuf, cutVer);
			usedSize = hostReadBuf.getUsedSize();
			return t_ret;
		}

		/// <summary>
		/// Makes the same reads as unpack, with disableEndian called on the reader first.
		/// DBTechList.load calls this for up to five slots in turn.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			// Check if cut version or not
			if (0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			t_ret = srcBuf.readInt32(ref this.iID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = srcBuf.readUInt8(ref this.bLevel);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = srcBuf.readUInt16(ref this.wLvlProgress);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			return t_ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
			tsf4g_tdr_csharp.TdrVisualBuf hostVisualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = visualize(ref hostVisualBuf, indent, separator);
			buffer = hostVisualBuf.getVisualBuf();
			return t_ret;
		}
		
		/// <summary>
		/// Prints the three fields at the given indent. There are no nested records here, so indent
		/// is passed through unchanged.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			t_ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", this.iID);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			// bLevel is printed as two hex digits, so level 10 shows as 0x0a; the other two fields
			// print in decimal.
			t_ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bLevel]", "0x{0:x2}", this.bLevel);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			t_ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wLvlProgress]", "{0:d}", this.wLvlProgress);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			
			return t_ret;
		}
		
		/// <summary>
		/// A null array throws NullReferenceException from GetLength rather than returning an error
		/// code.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

			return getSizeInfo(hostReadBuf, ref sizeInfo);
		}
		
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or setting sizeInfo.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
	
	/// 技能列表
	public class DBTechList : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable {
		
		public static readonly uint BASEVERSION = 1;
		
		public static readonly uint CURRVERSION = 1;
		
		/// 技能数量
		public byte bTechNum;
		
		/// <summary>
		/// Sized for 5 skills. Only the first bTechNum take part in pack, unpack and visualize,
		/// while load reads all 5.
		/// </summary>
		public DBTech[] astTechList;
		
		/// <summary>
		/// Fills all 5 slots so that the fixed-length load and the counted pack find no null
		/// entries.
		/// </summary>
		public DBTechList() {
			this.astTechList = new DBTech[5];
			for (int i=0; i<5; ++i) {
				this.astTechList[i] = new DBTech();
			}
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType construct() {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrWriteBuf hostWriteBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = pack(ref hostWriteBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == t_ret) {
				buffer = hostWriteBuf.getBeginPtr();
				usedSize = hostWriteBuf.getUsedSize();
			}
			return t_ret;
		}
		
		/// <summary>
		/// Writes the one-byte count, then each counted DBTech at 7 bytes. A list of 3 skills
		/// therefore takes 1 + 3 × 7 = 22 bytes.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			// Check if cut version or not
			if (0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			t_ret = destBuf.writeUInt8(this.bTechNum);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			// bTechNum is a byte, so it cannot be negative and only counts above 5 are rejected.
			// The count byte has already been written when this check fails.
			if (5 < this.bTechNum) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			// Covers a replacement array shorter than the count, for example length 2 with
			// bTechNum 4.
			if (this.astTechList.Length < this.bTechNum) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
	        }
			
			for (int i=0; i<this.bTechNum; ++i) {
				t_ret = this.astTechList[i].pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
					return t_ret;
				}
			}
			
			return t_ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = unpack(ref hostReadBuf, cutVer);
			usedSize = hostReadBuf.getUsedSize();
			return t_ret;
		}
		
		/// <summary>
		/// Mirrors pack: reads one count byte, then that many DBTech records in order.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			// Check if cut version or not
			if (0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			t_ret = srcBuf.readUInt8(ref this.bTechNum);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			if (5 < this.bTechNum) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			// Grows the array to exactly bTechNum fresh records only when it is too short. A
			// longer array keeps its extra entries untouched.
			if (this.astTechList.Length < this.bTechNum) {
				this.astTechList = new DBTech[this.bTechNum];
				for (int i=0; i<this.bTechNum; ++i) {
					this.astTechList[i] = new DBTech();
				}
	        }
			
			for (int i=0; i<this.bTechNum; ++i) {
				t_ret = this.astTechList[i].unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
					return t_ret;
				}
			}
			
			return t_ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = load(ref hostReadBuf, cutVer);
			usedSize = hostReadBuf.getUsedSize();
			return t_ret;
		}

		/// <summary>
		/// Reads the count without checking it and then loads all 5 slots. The layout read is
		/// therefore always 1 + 5 × 7 = 36 bytes, whatever the count says.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			// Check if cut version or not
			if (0 == cutVer || CURRVERSION < cutVer) {
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			t_ret = srcBuf.readUInt8(ref this.bTechNum);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			// Restores 5 slots if a caller shortened the array, since the loop below indexes all
			// of them.
			if (this.astTechList.Length < 5) {
				this.astTechList = new DBTech[5];
				for (int i=0; i<5; ++i) {
					this.astTechList[i] = new DBTech();
				}
	        }
			
			for (int i=0; i<5; ++i) {
				t_ret = this.astTechList[i].load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
					return t_ret;
				}
			}
			
			return t_ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
			tsf4g_tdr_csharp.TdrVisualBuf hostVisualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = visualize(ref hostVisualBuf, indent, separator);
			buffer = hostVisualBuf.getVisualBuf();
			return t_ret;
		}
		
		/// <summary>
		/// Prints the count in hex, so 3 shows as 0x03. Then each counted skill is printed with its
		/// fields one indent deeper, unless indent is negative.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
			tsf4g_tdr_csharp.TdrError.ErrorType t_ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			t_ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bTechNum]", "0x{0:x2}", this.bTechNum);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
				return t_ret;
			}
			// A count above 5 stops rendering here, and whatever was printed so far stays in
			// destBuf.
			if (5 < this.bTechNum) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			for (int i=0; i<this.bTechNum; ++i)
			{
				// Null slots produce no output, leaving a gap in the printed indices.
				if (null == this.astTechList[i]) {
					continue;
				}
				
				t_ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astTechList]", i, true);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
					return t_ret;
				}
				
				if (0 > indent) {
					t_ret = this.astTechList[i].visualize(ref destBuf, indent, separator);
				} else {					
					t_ret = this.astTechList[i].visualize(ref destBuf, indent + 1, separator);
				}
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != t_ret) {
					return t_ret;
				}
			}
			
			return t_ret;
		}
		
		/// <summary>
		/// A null array throws NullReferenceException from GetLength rather than returning an error
		/// code.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			tsf4g_tdr_csharp.TdrReadBuf hostReadBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

			return getSizeInfo(hostReadBuf, ref sizeInfo);
		}
		
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or setting sizeInfo.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) {
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
