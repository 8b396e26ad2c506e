/*
 * Holds one payload chosen by a numeric selector, for the operation codes carried by CSRaiderOpC.
 * select maps the selectors 1, 3, 4, 5, 6, 7 and 9 to their members, creating each member on first
 * use, and returns null for anything else. construct, pack, unpack, load and visualize all route
 * through select and forward to the chosen member through the tsf4g_csharp_interface it returns.
 * Members picked by earlier calls keep their objects, so several can be non-null at once, but each
 * call serializes only the selected one. An unknown selector makes every method succeed without
 * touching the buffer.
 */
namespace cs {
	/// <summary>
	/// Every method takes the selector as its first argument, since this type keeps no record of
	/// which member is current.
	/// </summary>
	public class CSRaiderOpDataC {
		public static readonly uint BASEVERSION = (uint)1;
		public static readonly uint CURRVERSION = (uint)1;
		public CSRaiderComposeC stCompose;
		public CSRaiderLevelUpC stLevelUp;
		/// <summary>
		/// stStarUp and stRankUp share the type CSRaiderUpC; only the selector, 4 or 5, tells which
		/// field is used.
		/// </summary>
		public CSRaiderUpC stStarUp;
		public CSRaiderUpC stRankUp;
		public CSRaiderSkillActiveC stSkillActive;
		public CSRaiderSkillLevelUpC stSkillLevelUp;
		public CSRaiderMoveC stMove;
		/// <summary>
		/// Creates the member on demand so that an unpack with a new selector has an object to
		/// fill; selector 9 on a fresh instance creates stMove, and a second call returns that same
		/// object.
		/// </summary>
		public tsf4g_csharp_interface select (long selector) {
			switch(selector) {
				case 1:
				{
					if (this.stCompose == null) {
						this.stCompose = new CSRaiderComposeC();
					}
					return this.stCompose;
				}
				case 3:
				{
					if (this.stLevelUp == null) {
						this.stLevelUp = new CSRaiderLevelUpC();
					}
					return this.stLevelUp;
				}
				case 4:
				{
					if (this.stStarUp == null) {
						this.stStarUp = new CSRaiderUpC();
					}
					return this.stStarUp;
				}
				case 5:
				{
					if (this.stRankUp == null) {
						this.stRankUp = new CSRaiderUpC();
					}
					return this.stRankUp;
				}
				case 6:
				{
					if (this.stSkillActive == null) {
						this.stSkillActive = new CSRaiderSkillActiveC();
					}
					return this.stSkillActive;
				}
				case 7:
				{
					if (this.stSkillLevelUp == null) {
						this.stSkillLevelUp = new CSRaiderSkillLevelUpC();
					}
					return this.stSkillLevelUp;
				}
				case 9:
				{
					if (this.stMove == null) {
						this.stMove = new CSRaiderMoveC();
					}
					return this.stMove;
				}
				// Selectors 2, 8, 0, negative values and anything above 9 land here, and each
				// caller treats the null as nothing to do and returns TDR_NO_ERROR.
				default:
					return null;
			}
		}
		/// <summary>
		/// Forwards to the selected member's own construct; an unknown selector yields
		/// TDR_NO_ERROR.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct (long selector) {
			tsf4g_tdr_csharp.TdrError.ErrorType rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_csharp_interface obj = this.select(selector);
			if (obj != null) {
				return obj.construct();
			}
			return rtn;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer){
			if (((buffer.GetLength(0)) == 0) || (size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf hostBuffer = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType ret  = pack(selector, ref hostBuffer,cutVer);
			// Copies back the buffer and usedSize only when the selected member packed without
			// error.
			if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR) {
				buffer = hostBuffer.getBeginPtr();
				usedSize = hostBuffer.getUsedSize();
			}
			return ret;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) {
			// CURRVERSION is 1, so any cutVer above 1 is cut to 1 before it reaches the member,
			// even when CSRaiderOpC's caller asked for a higher version.
			if ((cutVer == 0) || (CSRaiderOpDataC.CURRVERSION < cutVer)) {
				cutVer = CSRaiderOpDataC.CURRVERSION;
			}
			if (CSRaiderOpDataC.BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			tsf4g_tdr_csharp.TdrError.ErrorType  rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_csharp_interface obj = this.select(selector);
			// Because select runs before packing, a member that was never set is created empty and
			// then written with its default values.
			if (obj != null) {
				return obj.pack(ref destBuf,cutVer);
			}
			return rtn;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (((buffer.GetLength(0)) == 0) || (size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf hostBuffer = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret  = unpack(selector, ref hostBuffer,cutVer);
			// usedSize is reported even when the selected member's unpack fails.
			usedSize = hostBuffer.getUsedSize();
			return ret;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			if ((cutVer == 0) || (CSRaiderOpDataC.CURRVERSION < cutVer)) {
				cutVer = CSRaiderOpDataC.CURRVERSION;
			}
			if (CSRaiderOpDataC.BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			tsf4g_tdr_csharp.TdrError.ErrorType  rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// select supplies the object that srcBuf is decoded into; members for other selectors
			// keep whatever they held before.
			tsf4g_csharp_interface obj = this.select(selector);
			if (obj != null) {
				return obj.unpack(ref srcBuf,cutVer);
			}
			return rtn;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
			if (((buffer.GetLength(0)) == 0) || (size > buffer.GetLength(0))) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf hostBuffer = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret  = load(selector, ref hostBuffer,cutVer);
			usedSize = hostBuffer.getUsedSize();
			return ret;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) {
			// disableEndian runs before the version check and before the selector is looked at, so
			// the reader's mode changes even for an unknown selector.
			srcBuf.disableEndian();
			if ((cutVer == 0) || (CSRaiderOpDataC.CURRVERSION < cutVer)) {
				cutVer = CSRaiderOpDataC.CURRVERSION;
			}
			if (CSRaiderOpDataC.BASEVERSION > cutVer) {
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			tsf4g_tdr_csharp.TdrError.ErrorType  rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_csharp_interface obj = this.select(selector);
			if (obj != null) {
				return obj.load(ref srcBuf,cutVer);
			}
			return rtn;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize (long selector, ref string buffer, int indent, char separator) {
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType rtn = visualize(selector, ref destBuf,indent,separator);
			buffer = destBuf.getVisualBuf();
			return rtn;
		}
		/// <summary>
		/// No label is printed here; the caller, such as CSRaiderOpC.visualize, prints the field
		/// header and decides the indent.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(long selector, ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator) {
			tsf4g_tdr_csharp.TdrError.ErrorType  rtn = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_csharp_interface obj = this.select(selector);
			if (obj != null) {
				return obj.visualize(ref destBuf,indent,separator);
			}
			return rtn;
		}
	}
}
