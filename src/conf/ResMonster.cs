/*
 * Serializes one monster record to and from TDR buffers in three ways. Pack and unpack use a
 * length-prefixed, zero-terminated name. Load reads a fixed 64-byte name field after calling
 * disableEndian, and visualize prints each field as text. Each byte[] overload checks the buffer
 * arguments, wraps them in a TdrWriteBuf, TdrReadBuf or TdrVisualBuf, and delegates to the
 * overload that takes that wrapper. Every step returns the first error code it meets, so a failed
 * read can leave earlier fields updated and later ones untouched; pack, unpack and load all visit
 * the fields in the same order.
 */
using tsf4g_tdr_csharp;
namespace conf {
///<summary>Metalib:ResMonster</summary>
	public class ResMonster : tsf4g_csharp_interface, IPackable, IUnpackable {
		public ResMonster() {
			// The name buffer starts at the full LENGTH_szName capacity; unpack and load
			// reallocate it only when the current array is shorter than what they need to read.
			szName = new byte[LENGTH_szName];
		}

		/// <summary>
		/// Both versions are 1, and pack, unpack and load clamp a cutVer of 0 or above CURRVERSION
		/// to CURRVERSION, so for example a cutVer of 0 or 7 is treated as 1.
		/// </summary>
		public static readonly uint BASEVERSION = (uint)1;
		public static readonly uint CURRVERSION = (uint)1;

		public int iID;
		/// <summary>
		/// Capacity of szName including the zero terminator: pack rejects names measuring 64 or
		/// more bytes, and unpack rejects a length prefix above 64.
		/// </summary>
		public static readonly uint LENGTH_szName = (uint)64;
///<summary>ref "ResMonster::LENGTH_szName"</summary>
		public byte[] szName;
		public int iAccordingHeroID;
		public sbyte chMonsterType;
		public sbyte chLevel;
		public sbyte chStarLevel;
		public sbyte chClass;
		public int iInitPower;
		public int iMoneyDrop;
		public int iItemDrop;
///<summary>Create a new instance and initalize it.</summary>
		public TdrError.ErrorType construct() {
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// Returns TDR_ERR_INVALID_BUFFER_PARAMETER for a null or empty buffer or a size beyond its
		/// length; buffer and usedSize are written back only when packing succeeds, so on error the
		/// caller's usedSize is left as it was.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			var destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.pack(ref destBuf,  cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR){
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer){
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer){
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Wire order: int32 iID, uint32 name length, name bytes plus one zero byte, int32
			// iAccordingHeroID, four int8 fields, then three int32 fields; unpack reads the same
			// order.
			iRet = destBuf.writeInt32(iID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			// The length prefix is reserved here and patched at pos_header_szName once the name
			// has been written, because its value is the number of bytes that follow it.
			int pos_header_szName = destBuf.getUsedSize();
			iRet = destBuf.reserve(sizeof(uint));
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			int begin_pos_szName = destBuf.getUsedSize();
			int len_szName = TdrTypeUtil.cstrlen(szName);
			// The name must leave room for the zero byte within 64 bytes, so a measured length of
			// 64 or more fails before any of the name is written.
			if(len_szName >= LENGTH_szName){
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			iRet = destBuf.writeCString (szName, len_szName);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = destBuf.writeUInt8(0);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			// Counts the name bytes plus the trailing zero written above; for a 3-byte name the
			// prefix patched in is 4.
			int byteCounter_szName = destBuf.getUsedSize() - begin_pos_szName;
			iRet = destBuf.writeUInt32((uint)byteCounter_szName, pos_header_szName);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = destBuf.writeInt32(iAccordingHeroID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = destBuf.writeInt8(chMonsterType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = destBuf.writeInt8(chLevel);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = destBuf.writeInt8(chStarLevel);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = destBuf.writeInt8(chClass);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = destBuf.writeInt32(iInitPower);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = destBuf.writeInt32(iMoneyDrop);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = destBuf.writeInt32(iItemDrop);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			return iRet;
		}

		/// <summary>
		/// Unlike pack, usedSize is set even when unpacking fails, reporting the read position
		/// reached.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			var srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.unpack(ref srcBuf,  cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer){
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer){
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt32(ref this.iID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			uint val_szName = (uint)0;
			iRet = srcBuf.readUInt32(ref val_szName);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			// Rejects a prefix larger than the bytes left before anything is read, so a bad length
			// cannot read past size.
			if (val_szName > srcBuf.getLeftSize()){
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			// The array is only ever enlarged, and only up to 64 bytes; a prefix above 64 fails
			// with TDR_ERR_STR_LEN_TOO_BIG, and a prefix of 0 fails next because even an empty
			// name carries its zero byte.
			if ((int)val_szName > this.szName.GetLength(0)){
				if (val_szName <= LENGTH_szName){
					this.szName = new byte[val_szName];
				}else {
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}
			if (1 > val_szName) {
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			iRet = srcBuf.readCString (ref this.szName, (int)val_szName);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			// The last byte covered by the prefix must be the zero terminator; with a prefix of 4,
			// bytes "abc\0" pass this check.
			if (this.szName[val_szName -1] != 0){
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			// No earlier zero may cut the string short: "a\0c\0" passes the terminator check but
			// measures 1, giving 2, which differs from the prefix 4 and fails.
			int tmplen_szName = TdrTypeUtil.cstrlen(this.szName) + 1;
			if (val_szName != tmplen_szName){
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			iRet = srcBuf.readInt32(ref this.iAccordingHeroID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = srcBuf.readInt8(ref this.chMonsterType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = srcBuf.readInt8(ref this.chLevel);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = srcBuf.readInt8(ref this.chStarLevel);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = srcBuf.readInt8(ref this.chClass);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = srcBuf.readInt32(ref this.iInitPower);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = srcBuf.readInt32(ref this.iMoneyDrop);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = srcBuf.readInt32(ref this.iItemDrop);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			var srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType iRet = this.load(ref srcBuf,  cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer) {
			// Load differs from unpack: it calls disableEndian on srcBuf first and reads the name
			// as a fixed 64-byte field with no length prefix and no terminator checks.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer){
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer){
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			iRet = srcBuf.readInt32(ref this.iID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			// The fixed width equals LENGTH_szName; a shorter name array is replaced by a 64-byte
			// one before the read.
			int val_szName = 64;
			if (this.szName.GetLength(0) < val_szName){
				this.szName = new byte[LENGTH_szName];
			}
			iRet = srcBuf.readCString (ref this.szName, val_szName);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = srcBuf.readInt32(ref this.iAccordingHeroID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = srcBuf.readInt8(ref this.chMonsterType);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = srcBuf.readInt8(ref this.chLevel);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = srcBuf.readInt8(ref this.chStarLevel);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = srcBuf.readInt8(ref this.chClass);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = srcBuf.readInt32(ref this.iInitPower);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = srcBuf.readInt32(ref this.iMoneyDrop);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			iRet = srcBuf.readInt32(ref this.iItemDrop);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR) { return iRet; }
			return iRet;
		}

		/// <summary>
		/// Builds a fresh TdrVisualBuf and copies its text into buffer even when a field fails to
		/// print, so buffer may hold partial output.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
			var destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szName]", szName);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
					return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAccordingHeroID]", "{0:d}", iAccordingHeroID);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			// The four sbyte fields are printed as two-digit hexadecimal, the int fields as
			// decimal.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chMonsterType]", "0x{0:x2}", chMonsterType);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chLevel]", "0x{0:x2}", chLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chStarLevel]", "0x{0:x2}", chStarLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chClass]", "0x{0:x2}", chClass);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iInitPower]", "{0:d}", iInitPower);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMoneyDrop]", "{0:d}", iMoneyDrop);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemDrop]", "{0:d}", iItemDrop);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) { return iRet; }
			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0)){
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			var srcBuf = new TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
			// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf, so neither overload
			// fills sizeInfo.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
