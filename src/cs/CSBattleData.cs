/*
 * Packs and unpacks a battle message whose first byte is an op code that chooses which payload
 * follows. CSBattleC writes or reads chOp, then passes it as the selector to CSBattleDataC.
 * CSBattleDataC is a union: it creates the payload object for that selector on first use and
 * forwards construct, pack, unpack, load and visualize to it. CSBattleDataS is a union with more
 * object arms and scalar fallbacks: selector 8 carries a 16-bit value, and any other unmatched
 * selector carries one signed byte. Before any work, every pack, unpack and load brings cutVer
 * into the range BASEVERSION..CURRVERSION.
 */
using System.Security.Cryptography;
using tsf4g_tdr_csharp;
 
namespace cs {
 	 	/// <summary>
 	 	/// Union of payloads keyed by selector. Each field stays null until select asks for it, so
 	 	/// after several calls with different selectors more than one field can be set. Only the
 	 	/// object for the selector passed in is serialized.
 	 	/// </summary>
 	 	public class CSBattleDataC{ 
			public CSBattleBeginC stBattleBegin  = null;
			public CSBattleEndC stBattleEnd  = null;
			public CSBattleReviveC stRevive  = null;
			public CSBattleTimeExtendC stTimeExtend  = null;
			public CSQuickBegin stQuickBeginConfirm  = null;
			public CSBattleSweepC stBattleSweep  = null;
			public CSBattleFriendHelpRecordC stFriendHelpRecord  = null;
			public CSBattleCallFriendHelpC stCallFriendHelp  = null;
			public CSBattleOneVsNC stOneVsN  = null;
			public CSBattleFortC stFort  = null;
			/// <summary>
			/// Range used to clamp cutVer in pack, unpack and load: 0 or anything above 79 becomes
			/// 79, and values 1..79 pass through.
			/// </summary>
			public static readonly uint BASEVERSION = 1;
			public static readonly uint CURRVERSION = 79;
			public static readonly uint VERSION_stFriendHelpRecord = 38;
			public static readonly uint VERSION_stCallFriendHelp = 38;
			public static readonly uint VERSION_stOneVsN = 41;
			public static readonly uint VERSION_stFort = 42;
			/// <summary>
			/// Looks up the payload for a selector and creates it only on the first request, so
			/// later calls return the same instance. For example, selector 14 allocates a
			/// CSBattleOneVsNC once and then keeps returning it. Selectors 5, 6, 8, 12 and 13 have
			/// no arm and return null. A negative selector becomes a very large ulong, matches no
			/// case and also returns null.
			/// </summary>
			public  tsf4g_csharp_interface select(long selector) {
							ulong unionPos = (ulong)selector;
				switch( unionPos )
				{ 					case 1 :
						if (stBattleBegin == null)
							stBattleBegin = new CSBattleBeginC();
						return (tsf4g_csharp_interface)stBattleBegin;
					case 2 :
						if (stBattleEnd == null)
							stBattleEnd = new CSBattleEndC();
						return (tsf4g_csharp_interface)stBattleEnd;
					case 3 :
						if (stRevive == null)
							stRevive = new CSBattleReviveC();
						return (tsf4g_csharp_interface)stRevive;
					case 4 :
						if (stTimeExtend == null)
							stTimeExtend = new CSBattleTimeExtendC();
						return (tsf4g_csharp_interface)stTimeExtend;
					case 7 :
						if (stQuickBeginConfirm == null)
							stQuickBeginConfirm = new CSQuickBegin();
						return (tsf4g_csharp_interface)stQuickBeginConfirm;
					case 9 :
						if (stBattleSweep == null)
							stBattleSweep = new CSBattleSweepC();
						return (tsf4g_csharp_interface)stBattleSweep;
					case 10 :
						if (stFriendHelpRecord == null)
							stFriendHelpRecord = new CSBattleFriendHelpRecordC();
						return (tsf4g_csharp_interface)stFriendHelpRecord;
					case 11 :
						if (stCallFriendHelp == null)
							stCallFriendHelp = new CSBattleCallFriendHelpC();
						return (tsf4g_csharp_interface)stCallFriendHelp;
					case 14 :
						if (stOneVsN == null)
							stOneVsN = new CSBattleOneVsNC();
						return (tsf4g_csharp_interface)stOneVsN;
					case 15 :
						if (stFort == null)
							stFort = new CSBattleFortC();
						return (tsf4g_csharp_interface)stFort;
				}
				return null;
			}
			/// <summary>
			/// Calls construct on the chosen payload. When select returns null, nothing is touched
			/// and the result is still TDR_NO_ERROR.
			/// </summary>
			public TdrError.ErrorType construct(long selector) {
				TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				tsf4g_csharp_interface obj = select(selector);
				if ((null != obj))
				return obj.construct();
				return ret;
			}
			  
			public TdrError.ErrorType pack(long selector,ref byte[] buffer, int size, 
					ref int usedSize, uint cutVer) {
				// Rejects an empty array or a size larger than the array before wrapping the array
				// in a write buffer.
				if (0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
				
				TdrWriteBuf destBuf = new TdrWriteBuf( ref buffer, size); 
				TdrError.ErrorType iRet = pack(selector, ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
				{
					// buffer and usedSize are updated only on success. On any error, the caller's
					// usedSize keeps its old value.
					buffer = destBuf.getBeginPtr();
					usedSize = destBuf.getUsedSize();
				}
				return iRet;
			}
			     			
			public TdrError.ErrorType pack(long selector,ref TdrWriteBuf destBuf, uint cutVer) {
				// Example: a cutVer of 0 or 100 becomes 79, while 50 is kept. The clamped value is
				// what the payload sees.
				if ((0 == cutVer) || CURRVERSION < cutVer) cutVer = CURRVERSION;
			        if (BASEVERSION > cutVer)
			            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;;
			        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				// A selector with no arm writes nothing and still reports success. The enclosing
				// message then holds only its op byte.
				tsf4g_csharp_interface o = select(selector);  
				if ((null != o))
					return o.pack(ref destBuf,cutVer);
				return ret;
			}
							
			public TdrError.ErrorType unpack(long selector,ref byte[] buffer, int size, 
					ref int usedSize, uint cutVer) {
					if (0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
						return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
					TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size); 
					TdrError.ErrorType iRet = unpack(selector, ref srcBuf, cutVer);
					// Unlike pack, usedSize is set even when unpack fails, so it reports how many
					// bytes were consumed before the error.
					usedSize = srcBuf.getUsedSize();
					return iRet;

			}
			    			
			public TdrError.ErrorType unpack(long selector,ref TdrReadBuf srcBuf, uint cutVer) {
				if ((0 == cutVer) || CURRVERSION < cutVer) cutVer = CURRVERSION;
			        if (BASEVERSION > cutVer)
			            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;;
			        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				tsf4g_csharp_interface o = select(selector);  
				if ((null != o))
					return o.unpack(ref srcBuf,cutVer);
				return ret;
			}
			
			public TdrError.ErrorType load(long selector,ref byte[] buffer, int size, 
					ref int usedSize, uint cutVer) {
				if (0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
				TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size); 
				TdrError.ErrorType iRet = load(selector, ref srcBuf, cutVer);
				usedSize = srcBuf.getUsedSize();
				return iRet;
			}
			 
			 			
			public TdrError.ErrorType load( long selector, ref TdrReadBuf srcBuf, uint cutVer) {
			    // This disableEndian call on the read buffer is the only difference between load
			    // and unpack. The rest, from clamping to dispatch, is identical.
			    srcBuf.disableEndian();
			      				if ((0 == cutVer) || CURRVERSION < cutVer) cutVer = CURRVERSION;
			        if (BASEVERSION > cutVer)
			            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;;
			        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				tsf4g_csharp_interface o = select(selector);  
				if ((null != o))
				return o.load(ref srcBuf, cutVer);
				return ret;
			}
			
			
			
			/// <summary>
			/// The string is replaced by whatever text was produced, including on failure.
			/// </summary>
			public TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator) {
				TdrVisualBuf destBuf = new TdrVisualBuf();
				TdrError.ErrorType iRet = visualize(selector , ref destBuf, indent, separator);
				buffer = destBuf.getVisualBuf();
				return iRet;
			}
			   			
			/// <summary>
			/// A selector with no arm prints nothing and returns TDR_NO_ERROR.
			/// </summary>
			public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator) {
			    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				tsf4g_csharp_interface o = select(selector);  
				if ((null != o))
					return o.visualize(ref destBuf, indent, separator);
				return ret;
			}
					 }
	
   		
	 	/// <summary>
	 	/// Top-level message: one op byte followed by the union payload that the op byte selects.
	 	/// chOp is both the op code and the union selector, so the two must stay in step.
	 	/// </summary>
	 	public class CSBattleC : tsf4g_csharp_interface, IPackable, IUnpackable
	 	{ 
			public sbyte chOp  = new sbyte();
			/// <summary>
			/// Created eagerly and reused across unpack calls. Payload objects filled for earlier
			/// op codes stay in their fields.
			/// </summary>
			public CSBattleDataC stBattleData  = new CSBattleDataC();
			public static readonly uint BASEVERSION = 1;
			public static readonly uint CURRVERSION = 79;
			/// <summary>
			/// Does nothing: chOp and stBattleData keep their current values.
			/// </summary>
			public TdrError.ErrorType construct() {
				return TdrError.ErrorType.TDR_NO_ERROR;
			}
			  
			public TdrError.ErrorType pack(ref byte[] buffer, int size, 
					ref int usedSize, uint cutVer) {
				// Here a null array is also rejected before GetLength is called.
				if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
				
				TdrWriteBuf destBuf = new TdrWriteBuf( ref buffer, size); 
				TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
				{
					buffer = destBuf.getBeginPtr();
					usedSize = destBuf.getUsedSize();
				}
				return iRet;
			}
			     			
			public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer) {
				TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				if ((0 == cutVer) || CURRVERSION < cutVer) cutVer = CURRVERSION;
			        if (BASEVERSION > cutVer)
			            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;;
 				
			    		// chOp must be written before the union. The reader takes this byte to
			    		// choose the arm, and without it the payload could not be decoded.
			    		ret = destBuf.writeInt8(chOp);
			    		if (ret != TdrError.ErrorType.TDR_NO_ERROR) return ret;
			 			{
				// sbyte widened to long keeps its sign. chOp 14 selects the CSBattleOneVsNC arm,
				// and a negative chOp selects no arm, so only the op byte is written.
				long stBattleDataSelector = (long)chOp;
			    		ret = stBattleData.pack(stBattleDataSelector, ref destBuf, cutVer);
			    		if (ret != TdrError.ErrorType.TDR_NO_ERROR) return ret;} 	
					return ret;
			}
							
			public TdrError.ErrorType unpack(ref byte[] buffer, int size, 
					ref int usedSize, uint cutVer) {
					if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
						return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
					TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size); 
					TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
					usedSize = srcBuf.getUsedSize();
					return iRet;

			}
			    			
			public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer) {
				TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				if ((0 == cutVer) || CURRVERSION < cutVer) cutVer = CURRVERSION;
			        if (BASEVERSION > cutVer)
			            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;;
 				
			    		// Reads chOp into the field first, so the field already holds the new op
			    		// code when it is used as the selector on the next line.
			    		ret = srcBuf.readInt8(ref chOp);
			    		if (ret != TdrError.ErrorType.TDR_NO_ERROR) return ret;
			 			{
				// The payload is decoded by the arm named by the byte just read. A failure in chOp
				// stops the read before the union is touched.
				long stBattleDataSelector = (long)chOp;
			    		ret = stBattleData.unpack(stBattleDataSelector, ref srcBuf, cutVer);
			    		if (ret != TdrError.ErrorType.TDR_NO_ERROR) return ret;} 	
					return ret;
			}
			
			public TdrError.ErrorType load(ref byte[] buffer, int size, 
					ref int usedSize, uint cutVer) {
				if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
				TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size); 
				TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
				usedSize = srcBuf.getUsedSize();
				return iRet;
			}
			 
			 			
			public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer) {
			    // Same sequence as unpack, with endian conversion switched off before the op byte
			    // is read.
			    srcBuf.disableEndian();
			      				TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				if ((0 == cutVer) || CURRVERSION < cutVer) cutVer = CURRVERSION;
			        if (BASEVERSION > cutVer)
			            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;;
 				
			    		ret = srcBuf.readInt8(ref chOp);
			    		if (ret != TdrError.ErrorType.TDR_NO_ERROR) return ret;
			 			{
				long stBattleDataSelector = (long)chOp;
			    		ret = stBattleData.load(stBattleDataSelector, ref srcBuf, cutVer);
			    		if (ret != TdrError.ErrorType.TDR_NO_ERROR) return ret;} 	
					return ret;
			}
			
			
			
			public TdrError.ErrorType visualize(ref string buffer, int indent, char separator) {
				TdrVisualBuf destBuf = new TdrVisualBuf();
				TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
				buffer = destBuf.getVisualBuf();
				return iRet;
			}
			   			
			public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator) {
			    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			    // The op code is printed as two hex digits, for example 14 as 0x0e.
			    ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chOp]","0x{0:x2}",chOp);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
 				// Prints the label line for the nested union before its fields.
 				ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stBattleData]",true);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
				long stBattleDataSelector = (long)chOp;
				// A negative indent is passed through unchanged; otherwise the payload is printed
				// one level deeper. For example, indent 0 prints the payload at indent 1.
				if (0 > indent)
					ret = stBattleData.visualize(
			    				stBattleDataSelector, ref destBuf, indent, separator);
				else
					ret = stBattleData.visualize(
			    				stBattleDataSelector, ref destBuf, indent+1, separator);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
					return ret;
				return ret;

			}  
			
					  
			/// <summary>
			/// Checks the array bounds the same way as unpack, then defers to the overload below.
			/// </summary>
			public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) {
				if (0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
				TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size); 
				return getSizeInfo(srcBuf, ref sizeInfo);
			}			
			    			
			/// <summary>
			/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading, so sizeInfo is left as
			/// the caller passed it.
			/// </summary>
			public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo) {
			    return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
			}					 }
	
   		
	 	/// <summary>
	 	/// Union like CSBattleDataC, with arms 5 and 6 added and scalar fallbacks for every
	 	/// selector without an object arm. Its CURRVERSION is 77, so it clamps cutVer to a lower
	 	/// ceiling than CSBattleC.
	 	/// </summary>
	 	public class CSBattleDataS{ 
			/// <summary>
			/// Fallback value for every selector that has no object arm and is not 8, for example
			/// 0, 12 or a negative selector.
			/// </summary>
			public sbyte chRes  = new sbyte();
			public CSBattleBeginS stBattleBegin  = null;
			public CSBattleEndS stBattleEnd  = null;
			public CSBattleReviveS stRevive  = null;
			public CSBattleTimeExtendS stTimeExtend  = null;
			public CSBeginDirectS stBeginDirect  = null;
			public CSQuickBegin stQuickBegin  = null;
			/// <summary>
			/// Selectors 6 and 7 both use CSQuickBegin but hold separate instances, so filling one
			/// leaves the other unchanged.
			/// </summary>
			public CSQuickBegin stQuickBeginConfirm  = null;
			/// <summary>
			/// Carried only when the selector is 8, written and read as an unsigned 16-bit value.
			/// </summary>
			public ushort wWeekResetNum  = new ushort();
			public CSBattleSweepS stBattleSweep  = null;
			public CSBattleFriendHelpRecordS stFriendHelpRecord  = null;
			public CSBattleCallFriendHelpS stCallFriendHelp  = null;
			public CSBattleOneVsNS stOneVsN  = null;
			public CSBattleFortS stFort  = null;
			public static readonly uint BASEVERSION = 1;
			public static readonly uint CURRVERSION = 77;
			public static readonly uint VERSION_stFriendHelpRecord = 38;
			public static readonly uint VERSION_stCallFriendHelp = 38;
			public static readonly uint VERSION_stOneVsN = 41;
			public static readonly uint VERSION_stFort = 42;
			public  tsf4g_csharp_interface select(long selector) {
							ulong unionPos = (ulong)selector;
				switch( unionPos )
				{ 					case 1 :
						if (stBattleBegin == null)
							stBattleBegin = new CSBattleBeginS();
						return (tsf4g_csharp_interface)stBattleBegin;
					case 2 :
						if (stBattleEnd == null)
							stBattleEnd = new CSBattleEndS();
						return (tsf4g_csharp_interface)stBattleEnd;
					case 3 :
						if (stRevive == null)
							stRevive = new CSBattleReviveS();
						return (tsf4g_csharp_interface)stRevive;
					case 4 :
						if (stTimeExtend == null)
							stTimeExtend = new CSBattleTimeExtendS();
						return (tsf4g_csharp_interface)stTimeExtend;
					case 5 :
						if (stBeginDirect == null)
							stBeginDirect = new CSBeginDirectS();
						return (tsf4g_csharp_interface)stBeginDirect;
					case 6 :
						if (stQuickBegin == null)
							stQuickBegin = new CSQuickBegin();
						return (tsf4g_csharp_interface)stQuickBegin;
					case 7 :
						if (stQuickBeginConfirm == null)
							stQuickBeginConfirm = new CSQuickBegin();
						return (tsf4g_csharp_interface)stQuickBeginConfirm;
					case 9 :
						if (stBattleSweep == null)
							stBattleSweep = new CSBattleSweepS();
						return (tsf4g_csharp_interface)stBattleSweep;
					case 10 :
						if (stFriendHelpRecord == null)
							stFriendHelpRecord = new CSBattleFriendHelpRecordS();
						return (tsf4g_csharp_interface)stFriendHelpRecord;
					case 11 :
						if (stCallFriendHelp == null)
							stCallFriendHelp = new CSBattleCallFriendHelpS();
						return (tsf4g_csharp_interface)stCallFriendHelp;
					case 14 :
						if (stOneVsN == null)
							stOneVsN = new CSBattleOneVsNS();
						return (tsf4g_csharp_interface)stOneVsN;
					case 15 :
						if (stFort == null)
							stFort = new CSBattleFortS();
						return (tsf4g_csharp_interface)stFort;
				}
				return null;
			}
			/// <summary>
			/// Object arms construct their payload. Otherwise the matching scalar is zeroed:
			/// selector 8 clears wWeekResetNum, and any other unmatched selector clears chRes.
			/// </summary>
			public TdrError.ErrorType construct(long selector) {
				TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				tsf4g_csharp_interface obj = select(selector);
				if ((null != obj))
				return obj.construct();
				ulong unionPos = (ulong)selector;
				switch( unionPos )
				{ 				case 8 :  		wWeekResetNum = (ushort)0;  			break;  	default :  		chRes = (sbyte)0;  			break;   				}
				return ret;
			}
			  
			public TdrError.ErrorType pack(long selector,ref byte[] buffer, int size, 
					ref int usedSize, uint cutVer) {
				if (0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
				
				TdrWriteBuf destBuf = new TdrWriteBuf( ref buffer, size); 
				TdrError.ErrorType iRet = pack(selector, ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
				{
					buffer = destBuf.getBeginPtr();
					usedSize = destBuf.getUsedSize();
				}
				return iRet;
			}
							
			public TdrError.ErrorType pack(long selector,ref TdrWriteBuf destBuf, uint cutVer) {
				// cutVer above 77 is reduced to 77 here, and 0 also becomes 77.
				if ((0 == cutVer) || CURRVERSION < cutVer) cutVer = CURRVERSION;
			        if (BASEVERSION > cutVer)
			            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;;
			        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				tsf4g_csharp_interface o = select(selector);  
				if ((null != o))
					return o.pack(ref destBuf,cutVer);
				// Unlike CSBattleDataC, an unmatched selector still produces output. Selector 8
				// writes two bytes, and every other unmatched selector writes chRes as one byte.
				ulong unionPos = (ulong)selector;
				switch( unionPos )
				{ 				case 8 :  		ret = destBuf.writeUInt16(wWeekResetNum);  			break;  	default :  		ret = destBuf.writeInt8(chRes);  			break;   				}
				return ret;
			}
							
			public TdrError.ErrorType unpack(long selector,ref byte[] buffer, int size, 
					ref int usedSize, uint cutVer) {
					if (0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
						return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
					TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size); 
					TdrError.ErrorType iRet = unpack(selector, ref srcBuf, cutVer);
					usedSize = srcBuf.getUsedSize();
					return iRet;

			}
			    			
			public TdrError.ErrorType unpack(long selector,ref TdrReadBuf srcBuf, uint cutVer) {
				if ((0 == cutVer) || CURRVERSION < cutVer) cutVer = CURRVERSION;
			        if (BASEVERSION > cutVer)
			            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;;
			        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				tsf4g_csharp_interface o = select(selector);  
				if ((null != o))
					return o.unpack(ref srcBuf,cutVer);
				// Must mirror the pack switch exactly. Selector 8 consumes two bytes, and any
				// other unmatched selector consumes one byte into chRes.
				ulong unionPos = (ulong)selector;
				switch( unionPos )
				{ 				case 8 :  		ret = srcBuf.readUInt16(ref wWeekResetNum);  			break;  	default :  		ret = srcBuf.readInt8(ref chRes);  			break;   				}
				return ret;
			}
			
			public TdrError.ErrorType load(long selector,ref byte[] buffer, int size, 
					ref int usedSize, uint cutVer) {
				if (0 == buffer.GetLength(0) || size > buffer.GetLength(0) )
					return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
				TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size); 
				TdrError.ErrorType iRet = load(selector, ref srcBuf, cutVer);
				usedSize = srcBuf.getUsedSize();
				return iRet;
			}
			 
			 			
			public TdrError.ErrorType load( long selector, ref TdrReadBuf srcBuf, uint cutVer) {
			    // Same as unpack after disableEndian is called on the read buffer, including the
			    // scalar fallback for unmatched selectors.
			    srcBuf.disableEndian();
			      				if ((0 == cutVer) || CURRVERSION < cutVer) cutVer = CURRVERSION;
			        if (BASEVERSION > cutVer)
			            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;;
			        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				tsf4g_csharp_interface o = select(selector);  
				if ((null != o))
				return o.load(ref srcBuf, cutVer);
				// Scalar fallback reached only when select returned null, with the same byte
				// counts as unpack.
				ulong unionPos = (ulong)selector;
				switch( unionPos )
				{ 				case 8 :  		ret = srcBuf.readUInt16(ref wWeekResetNum);  			break;  	default :  		ret = srcBuf.readInt8(ref chRes);  			break;   				}
				return ret;
			}
			
			
			
			public TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator) {
				TdrVisualBuf destBuf = new TdrVisualBuf();
				TdrError.ErrorType iRet = visualize(selector , ref destBuf, indent, separator);
				buffer = destBuf.getVisualBuf();
				return iRet;
			}
			   			
			public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator) {
			    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
				tsf4g_csharp_interface o = select(selector);  
				if ((null != o))
					return o.visualize(ref destBuf, indent, separator);
				// Prints the scalar fallback: wWeekResetNum in decimal, and chRes as two hex
				// digits, for example 0x05.
				ulong unionPos = (ulong)selector;
				switch( unionPos )
				{ 				case 8 :  		ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[wWeekResetNum]","{0:d}",wWeekResetNum);  			break;  	default :  		ret = TdrBufUtil.printVariable(ref destBuf,indent,separator,"[chRes]","0x{0:x2}",chRes);  			break;   				}
				return ret;
			} 					 }
}
