/*
 * Two fixed-layout battle-end records, CSBattleEndC and CSBattleEndS, copy their fields to and
 * from a tsf4g_tdr_csharp binary buffer in one set order. pack, unpack and load all use that same
 * order, so bytes written by one side read back field for field. Each entry point first clamps the
 * caller's cutVer into the class's version range, then handles each scalar field in turn and
 * passes the same buffer and cutVer on to the nested records. Fields added in later versions are
 * skipped below their version number, and on reading they are reset instead. visualize renders the
 * same fields as indented text, and getSizeInfo is not supported.
 */
using System;
using System.Xml.XPath;
using System.Xml.Serialization;


namespace cs
{
using wchar_t = System.Char;
using short_ = System.Int16;
using int_ = System.Int32;
using long_ = System.Int64;
using longlong_ = System.Int64;
using ushort_ = System.UInt16;
using uint_ = System.UInt32;
using ulong_ = System.UInt64;
using ulonglong_ = System.UInt64;
using size_t = System.UInt32;
using double_ = System.Double;

using TdrError = tsf4g_tdr_csharp.TdrError;
using TdrBufUtil = tsf4g_tdr_csharp.TdrBufUtil;

using LIST_COUNT_UINT8 = System.Byte;
using LIST_COUNT_UINT16 = System.UInt16;
using LIST_COUNT_UINT32 = System.UInt32;

/// <summary>
/// Battle-end record with pass, factor, result, trade, score and time scalars, followed by three
/// nested records, a pass type and the current trade; its newest layout is version 79.
/// </summary>
public class CSBattleEndC: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
	/// <summary>
	/// Allocates all three nested records up front, because pack, unpack, load and visualize call
	/// into them with no null check; setting one to null later makes those calls throw.
	/// </summary>
	public CSBattleEndC()
	{
		stKeyDataCheck = new CSFightKeyDataCheck();
		stFunnyData = new SecRoundEndFlow();
		stEndData = new BattleEndDataC();
	}


	/// <summary>
	/// Lowest cutVer that pack, unpack and load accept; smaller values give
	/// TDR_ERR_CUTVER_TOO_SMALL.
	/// </summary>
	public static readonly uint BASEVERSION = 1;

	/// <summary>
	/// Newest layout: a cutVer of 0 or above this value is treated as this value, so every
	/// version-gated field is included.
	/// </summary>
	public static readonly uint CURRVERSION = 79;

	/// <summary>
	/// stFunnyData is on the wire only when the effective cutVer is at least 42.
	/// </summary>
	public static readonly uint VERSION_stFunnyData = 42;

	/// <summary>
	/// chCurTrade is on the wire only when the effective cutVer is at least 70, and it is the last
	/// field of the layout.
	/// </summary>
	public static readonly uint VERSION_chCurTrade = 70;


	public uint_ dwPassID; /*战斗ID,对应PassImage表里的ID*/
	public short_ nFactorValue;  /*当前战斗系数 */
	public sbyte chResult;  /*战斗结果 0-失败, 1-成功, 2-平局*/
	public sbyte chTrade;  /*战斗交易 0-未交易, 1-交易*/
	public int_ iScore;  /*关卡评分 */
	public int_ iPlayTime;  /*关卡时间*/

	public CSFightKeyDataCheck stKeyDataCheck;	/*用于服务器 进行数据合法性校验*/
	public SecRoundEndFlow stFunnyData;	/*战斗结束信息*/
	public int_ iPassType;	/*战斗类型	 0-战役 1-十万玉火急任务 2-天梯*/
	public BattleEndDataC stEndData;	/*战斗类型结构体*/
	public sbyte chCurTrade;	/*当前战斗使用的招牌菜*/

	/// <summary>
	/// Reports success and leaves every field as it is; the nested records come from the
	/// constructor, not from here.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	#region pack unpack function
	 /// <summary>
	 /// Wraps the caller's array in a write buffer limited to size bytes and runs the buffer-based
	 /// pack. A null or empty array, or a size larger than the array, is refused before anything is
	 /// written. buffer and usedSize are updated only on success, so after a failure usedSize keeps
	 /// the caller's old value.
	 /// </summary>
	 public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	 {
		 if (buffer == null)
		 {    
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }
		 
		 if (buffer.GetLength(0) == 0)
		 {
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }

		 if (size > buffer.GetLength(0))
		 {
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }

		 tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

		 TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		 
		 if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
		 {
			 // Hands the write buffer's begin array back through ref and reports how many bytes
			 // were written.
			 buffer = destBuf.getBeginPtr();
			 usedSize = destBuf.getUsedSize();
		 }
											
		 return iRet;
	 }
		 
	 /// <summary>
	 /// Writes fields in layout order and returns the first non-success code from the buffer or
	 /// from a nested record; nothing after the failing field is written. On success the result is
	 /// the TDR_NO_ERROR of the last step.
	 /// </summary>
	 public TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	 {
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		// Normalises cutVer: 0 means newest and anything above CURRVERSION is clamped, so 0 or 100
		// both become 79 while 50 stays 50. The adjusted value is what the nested records receive.
		if (cutVer == 0 || cutVer > CURRVERSION)
		{
			cutVer = CURRVERSION;
		}
		
		if (cutVer < BASEVERSION)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		// Six scalars come first, taking 4+2+1+1+4+4 = 16 bytes before stKeyDataCheck, given that
		// each writeIntN writes N bits.
		iRet = destBuf.writeUInt32(dwPassID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = destBuf.writeInt16(nFactorValue);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = destBuf.writeInt8(chResult);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = destBuf.writeInt8(chTrade);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = destBuf.writeInt32(iScore);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = destBuf.writeInt32(iPlayTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		// The nested record writes itself into the same buffer with the same cutVer, so its own
		// version gates apply as well.
		iRet = (stKeyDataCheck.pack(ref destBuf, cutVer));
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return (iRet);
        }
		
		// With cutVer 41 this block is skipped and iPassType follows stKeyDataCheck directly; a
		// reader must use the same cutVer to stay aligned.
		if (VERSION_stFunnyData <= cutVer)
		{
			iRet = (stFunnyData.pack(ref destBuf, cutVer));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
	            return (iRet);
	        }
		}
		
		
		// iPassType must be written before stEndData, because its value is handed to
		// stEndData.pack as the first argument, and the reader reads it first to do the same.
		iRet = destBuf.writeInt32(iPassType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// Widened to long only to match the first parameter of stEndData's pack; the value is
		// unchanged.
		long iPassType_array_1 = iPassType;
		iRet = (stEndData.pack(iPassType_array_1, ref destBuf, cutVer));
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return (iRet);
        }
		
		// With cutVer 60 nothing is written here, so the message ends right after stEndData.
		if (VERSION_chCurTrade <= cutVer)
		{
			iRet = destBuf.writeInt8(chCurTrade);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		
		return iRet;
	 }

	 /// <summary>
	 /// Applies the same argument checks as the array pack, then reads through a buffer limited to
	 /// size bytes. Unlike pack, it sets usedSize from the read buffer whether or not unpack
	 /// succeeded.
	 /// </summary>
	 public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	 {
		 if (buffer == null)
		 {    
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }
		 
		 if (buffer.GetLength(0) == 0)
		 {
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }

		 if (size > buffer.GetLength(0))
		 {
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }

		 tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		 TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		 
		 usedSize = srcBuf.getUsedSize();
		 
		 return iRet;
	 }

	 /// <summary>
	 /// Reads fields in exactly the order pack writes them and returns the first failure. Fields
	 /// already read keep their new values, and later ones keep whatever they held before.
	 /// </summary>
	 public TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	 {
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		// Uses the same cutVer clamping as pack. Reading with a different cutVer than the writer
		// used misaligns every field after the first gated one.
		if (cutVer == 0 || cutVer > CURRVERSION)
		{
			cutVer = CURRVERSION;
		}
		
		if (cutVer < BASEVERSION)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		iRet = srcBuf.readUInt32(ref dwPassID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt16(ref nFactorValue);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt8(ref chResult);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt8(ref chTrade);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt32(ref iScore);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt32(ref iPlayTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = (stKeyDataCheck.unpack(ref srcBuf, cutVer));
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return (iRet);
        }
		
		// Data older than version 42 carries no stFunnyData, so construct() is called on it
		// instead of reading.
		if (VERSION_stFunnyData <= cutVer)
		{
			iRet = (stFunnyData.unpack(ref srcBuf, cutVer));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
	            return (iRet);
	        }
		}
		
		else
		{
			iRet = (stFunnyData.construct());

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
	            return (iRet);
	        }
		}
		
		// Read before stEndData because stEndData.unpack takes this pass type value as its first
		// argument.
		iRet = srcBuf.readInt32(ref iPassType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		long iPassType_array_1 = iPassType;
		iRet = (stEndData.unpack(iPassType_array_1, ref srcBuf, cutVer));
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return (iRet);
        }
		
		if (VERSION_chCurTrade <= cutVer)
		{
			iRet = srcBuf.readInt8(ref chCurTrade);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		
		else
		{
			// Older layouts have no chCurTrade, so it is set to 0 rather than keeping a value from
			// an earlier message.
			chCurTrade = 0;
		}
		
		return iRet;
	 }

	 /// <summary>
	 /// Uses the same argument checks and the same usedSize handling as the array unpack, but runs
	 /// load instead.
	 /// </summary>
	 public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	 {
		 if (buffer == null)
		 {    
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }
		 
		 if (buffer.GetLength(0) == 0)
		 {
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }
	 
		 if (size > buffer.GetLength(0))
		 {
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }

		 tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		 TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		 
		 usedSize = srcBuf.getUsedSize();
		 
		 return iRet;
	 }

		
	 /// <summary>
	 /// Follows unpack field for field, but first calls disableEndian on the source buffer and uses
	 /// load for the nested records. The disableEndian call is not undone before return.
	 /// </summary>
	 public TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	 {
		// Called before any read, so every field below, the nested records included, is read with
		// it in effect.
		srcBuf.disableEndian();
		
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		if (cutVer == 0 || cutVer > CURRVERSION)
		{
			cutVer = CURRVERSION;
		}
		
		if (cutVer < BASEVERSION)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		iRet = srcBuf.readUInt32(ref dwPassID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt16(ref nFactorValue);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt8(ref chResult);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt8(ref chTrade);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt32(ref iScore);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt32(ref iPlayTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = (stKeyDataCheck.load(ref srcBuf, cutVer));
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return (iRet);
        }
		
		// Gated by the same version check as in unpack; below 42, construct() stands in for the
		// read.
		if (VERSION_stFunnyData <= cutVer)
		{
			iRet = (stFunnyData.load(ref srcBuf, cutVer));
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
	            return (iRet);
	        }
		}
		
		else
		{
			iRet = (stFunnyData.construct());

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
	        {
	            return (iRet);
	        }
		}
		
		iRet = srcBuf.readInt32(ref iPassType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		long iPassType_array_1 = iPassType;
		iRet = (stEndData.load(iPassType_array_1, ref srcBuf, cutVer));
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return (iRet);
        }
		
		if (VERSION_chCurTrade <= cutVer)
		{
			iRet = srcBuf.readInt8(ref chCurTrade);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		
		else
		{
			// Zeroed for pre-70 data, as in unpack.
			chCurTrade = 0;
		}
		
		return iRet;
	 }

	#endregion

	#region visualize function

	 /// <summary>
	 /// Builds a fresh visual buffer, renders into it and returns the text through buffer even when
	 /// rendering failed part way, so buffer may hold a partial dump.
	 /// </summary>
	 public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	 {
		 
		 tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

		 TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

		 buffer = destBuf.getVisualBuf();

		 return iRet;
	 }


	 /// <summary>
	 /// Prints each field in layout order under its bracketed name and stops at the first failure.
	 /// stFunnyData and chCurTrade are printed whatever version the data came from.
	 /// </summary>
	 public TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	 {
	    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwPassID]", "{0:d}", dwPassID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nFactorValue]", "{0:d}", nFactorValue);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		// sbyte fields use a two-digit hex format, so chResult 1 prints as 0x01 and -1 as 0xff.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chResult]", "0x{0:x2}", chResult);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTrade]", "0x{0:x2}", chTrade);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iScore]", "{0:d}", iScore);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPlayTime]", "{0:d}", iPlayTime);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stKeyDataCheck]", true);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// A negative indent is passed on unchanged; otherwise the nested fields go one level
		// deeper, so indent 2 gives them 3.
		if (0 > indent)
		{
			iRet = stKeyDataCheck.visualize(ref destBuf, indent, separator);
		}
		else
		{
			iRet = stKeyDataCheck.visualize(ref destBuf, indent + 1, separator);
		}
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stFunnyData]", true);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		if (0 > indent)
		{
			iRet = stFunnyData.visualize(ref destBuf, indent, separator);
		}
		else
		{
			iRet = stFunnyData.visualize(ref destBuf, indent + 1, separator);
		}
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPassType]", "{0:d}", iPassType);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stEndData]", true);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// stEndData needs the pass type here too, just as in pack.
		long iPassType_array_1 = iPassType;
		if (0 > indent)
		{
			iRet = stEndData.visualize(iPassType_array_1, ref destBuf, indent, separator);
		}
		else
		{
			iRet = stEndData.visualize(iPassType_array_1, ref destBuf, indent + 1, separator);
		}
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chCurTrade]", "0x{0:x2}", chCurTrade);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

	    return iRet;
	}

	#endregion

	#region getSizeInfo function
	/// <summary>
	/// Checks that the array is not empty and that size fits it, wraps the array in a read buffer
	/// and defers to the buffer overload.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0)
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		if (size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo unchanged, so no
    /// message length can be obtained from this class.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
	#endregion
}

/// <summary>
/// Battle-end record with the pass ID, result, trade, score and layer, then the updated role and
/// tank records, a check result, extra rewards, a counter and a best score; its newest layout is
/// version 76.
/// </summary>
public class CSBattleEndS: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
{
	/// <summary>
	/// Creates both nested records so the pack, unpack, load and visualize paths can call into them
	/// without null checks.
	/// </summary>
	public CSBattleEndS()
	{
		stRoleData = new RoleData();
		stTankRole = new TankRoleDB();
	}


	public static readonly uint BASEVERSION = 1;

	/// <summary>
	/// Equal to VERSION_iBeforeBestScore, so only the newest layout carries iBeforeBestScore.
	/// </summary>
	public static readonly uint CURRVERSION = 76;

	/// <summary>
	/// iBeforeBestScore is written and read only when the effective cutVer is at least 76.
	/// </summary>
	public static readonly uint VERSION_iBeforeBestScore = 76;


	public uint_ dwPassID; /*战斗ID,对应PassImage表里的ID*/
	public sbyte chResult;  /*战斗结果 0-失败, 1-成功, 2-平局*/
	public sbyte chTrade;  /*战斗交易 0-未交易, 1-交易*/
	public int_ iScore;  /*关卡评分 */
	public int_ iLayer;  /*服务器进行数据校验层数，通关成功60层后，该变量将一直为60*/

	public RoleData stRoleData;	/*玩家数据更新信息*/
	public TankRoleDB stTankRole;	/*玩家坦克数据更新信息*/
	public short_ nCheckRet;	/*服务端校验结果0-成功，小于0-失败*/
	public int_ iExtraScore;	/*额外积分奖励trade类型为2时才有该项数据*/
	public int_ iExtraGold;	/*额外金币奖励trade类型为2时才有该项数据*/
	public int_ iExtraXp;	/*额外经验奖励trade类型为2时才有该项数据*/
	public short_ nTotalSucCount;	/*三国类型：表示交易的计数值(直接显示此值)；十万火急是成功通过计数值(使用时-1)*/
	public int_ iBeforeBestScore;	/*玩法进入之前的历史最高分数*/

	/// <summary>
	/// Reports success and changes no field.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	#region pack unpack function
	 /// <summary>
	 /// Validates its arguments as CSBattleEndC's array pack does, and passes back buffer and
	 /// usedSize only on success.
	 /// </summary>
	 public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	 {
		 if (buffer == null)
		 {    
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }
		 
		 if (buffer.GetLength(0) == 0)
		 {
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }

		 if (size > buffer.GetLength(0))
		 {
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }

		 tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

		 TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		 
		 if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
		 {
			 buffer = destBuf.getBeginPtr();
			 usedSize = destBuf.getUsedSize();
		 }
											
		 return iRet;
	 }
		 
	 /// <summary>
	 /// Uses the same scheme as CSBattleEndC.pack: clamp cutVer, write fields in order and stop at
	 /// the first failure.
	 /// </summary>
	 public TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	 {
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		// cutVer 0 or anything above 76 becomes 76.
		if (cutVer == 0 || cutVer > CURRVERSION)
		{
			cutVer = CURRVERSION;
		}
		
		if (cutVer < BASEVERSION)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		// Scalars of 4+1+1+4+4 = 14 bytes precede stRoleData, given that each writeIntN writes N
		// bits.
		iRet = destBuf.writeUInt32(dwPassID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = destBuf.writeInt8(chResult);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = destBuf.writeInt8(chTrade);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = destBuf.writeInt32(iScore);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = destBuf.writeInt32(iLayer);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		// The two nested records follow directly, in this order, each with the same cutVer.
		iRet = (stRoleData.pack(ref destBuf, cutVer));
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return (iRet);
        }
		
		iRet = (stTankRole.pack(ref destBuf, cutVer));
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return (iRet);
        }
		
		// After stTankRole come 2+4+4+4+2 = 16 bytes of scalars, plus 4 more for iBeforeBestScore
		// at version 76.
		iRet = destBuf.writeInt16(nCheckRet);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = destBuf.writeInt32(iExtraScore);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = destBuf.writeInt32(iExtraGold);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = destBuf.writeInt32(iExtraXp);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = destBuf.writeInt16(nTotalSucCount);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		// cutVer 75 ends the message after nTotalSucCount, while 0 or 76 and up add the best
		// score.
		if (VERSION_iBeforeBestScore <= cutVer)
		{
			iRet = destBuf.writeInt32(iBeforeBestScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		
		return iRet;
	 }

	 /// <summary>
	 /// Sets usedSize from the read buffer even when unpack fails.
	 /// </summary>
	 public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	 {
		 if (buffer == null)
		 {    
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }
		 
		 if (buffer.GetLength(0) == 0)
		 {
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }

		 if (size > buffer.GetLength(0))
		 {
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }

		 tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		 TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		 
		 usedSize = srcBuf.getUsedSize();
		 
		 return iRet;
	 }

	 /// <summary>
	 /// Mirrors pack's field order and version gate exactly, returning the first read failure.
	 /// </summary>
	 public TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	 {
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		if (cutVer == 0 || cutVer > CURRVERSION)
		{
			cutVer = CURRVERSION;
		}
		
		if (cutVer < BASEVERSION)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		iRet = srcBuf.readUInt32(ref dwPassID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt8(ref chResult);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt8(ref chTrade);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt32(ref iScore);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt32(ref iLayer);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = (stRoleData.unpack(ref srcBuf, cutVer));
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return (iRet);
        }
		
		iRet = (stTankRole.unpack(ref srcBuf, cutVer));
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return (iRet);
        }
		
		iRet = srcBuf.readInt16(ref nCheckRet);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt32(ref iExtraScore);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt32(ref iExtraGold);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt32(ref iExtraXp);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt16(ref nTotalSucCount);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		if (VERSION_iBeforeBestScore <= cutVer)
		{
			iRet = srcBuf.readInt32(ref iBeforeBestScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		
		else
		{
			// Older data has no best score, so it is zeroed instead of keeping a stale value.
			iBeforeBestScore = 0;
		}
		
		return iRet;
	 }

	 /// <summary>
	 /// Uses the same checks and the same usedSize handling as the array unpack, but goes through
	 /// load.
	 /// </summary>
	 public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	 {
		 if (buffer == null)
		 {    
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }
		 
		 if (buffer.GetLength(0) == 0)
		 {
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }
	 
		 if (size > buffer.GetLength(0))
		 {
			 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		 }

		 tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

		 TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		 
		 usedSize = srcBuf.getUsedSize();
		 
		 return iRet;
	 }

		
	 /// <summary>
	 /// Same as unpack, but calls disableEndian on the buffer before reading and uses load for both
	 /// nested records.
	 /// </summary>
	 public TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	 {
		srcBuf.disableEndian();
		
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
		
		if (cutVer == 0 || cutVer > CURRVERSION)
		{
			cutVer = CURRVERSION;
		}
		
		if (cutVer < BASEVERSION)
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		
		iRet = srcBuf.readUInt32(ref dwPassID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt8(ref chResult);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt8(ref chTrade);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt32(ref iScore);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt32(ref iLayer);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = (stRoleData.load(ref srcBuf, cutVer));
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return (iRet);
        }
		
		iRet = (stTankRole.load(ref srcBuf, cutVer));
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
        {
            return (iRet);
        }
		
		iRet = srcBuf.readInt16(ref nCheckRet);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt32(ref iExtraScore);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt32(ref iExtraGold);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt32(ref iExtraXp);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt16(ref nTotalSucCount);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		if (VERSION_iBeforeBestScore <= cutVer)
		{
			iRet = srcBuf.readInt32(ref iBeforeBestScore);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		
		else
		{
			// Zeroed for pre-76 data, as in unpack.
			iBeforeBestScore = 0;
		}
		
		return iRet;
	 }

	#endregion

	#region visualize function

	 /// <summary>
	 /// Returns the rendered text through buffer even after a failure, so it may be partial.
	 /// </summary>
	 public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	 {
		 
		 tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

		 TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

		 buffer = destBuf.getVisualBuf();

		 return iRet;
	 }


	 /// <summary>
	 /// Prints iBeforeBestScore even for data from a layout older than 76; after unpack or load
	 /// such data shows 0.
	 /// </summary>
	 public TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	 {
	    TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
        
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwPassID]", "{0:d}", dwPassID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chResult]", "0x{0:x2}", chResult);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTrade]", "0x{0:x2}", chTrade);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iScore]", "{0:d}", iScore);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLayer]", "{0:d}", iLayer);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stRoleData]", true);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// A negative indent stays unchanged for the nested record; otherwise the nested record is
		// indented one level more.
		if (0 > indent)
		{
			iRet = stRoleData.visualize(ref destBuf, indent, separator);
		}
		else
		{
			iRet = stRoleData.visualize(ref destBuf, indent + 1, separator);
		}
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTankRole]", true);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		if (0 > indent)
		{
			iRet = stTankRole.visualize(ref destBuf, indent, separator);
		}
		else
		{
			iRet = stTankRole.visualize(ref destBuf, indent + 1, separator);
		}
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nCheckRet]", "{0:d}", nCheckRet);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iExtraScore]", "{0:d}", iExtraScore);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iExtraGold]", "{0:d}", iExtraGold);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iExtraXp]", "{0:d}", iExtraXp);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTotalSucCount]", "{0:d}", nTotalSucCount);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iBeforeBestScore]", "{0:d}", iBeforeBestScore);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}

	    return iRet;
	}

	#endregion

	#region getSizeInfo function
	/// <summary>
	/// Rejects an empty array or a size beyond its length, then defers to the buffer overload.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0)
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		if (size > buffer.GetLength(0))
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
        
        return getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input without touching sizeInfo.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
	#endregion
}

}
