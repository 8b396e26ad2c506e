/*
 * Handles one role's saved data, made of seventeen sub-records, in four ways: binary write (pack),
 * binary read (unpack, and load, which first calls disableEndian on the read buffer), reset
 * (construct) and text dump (visualize). Each operation walks the members in the same fixed order
 * and stops at the first member that returns something other than TDR_NO_ERROR, passing that error
 * code up unchanged. pack, unpack and load take a version number, cutVer, that decides which
 * members are part of the byte stream. On reads, members newer than that version are filled by
 * their own construct() instead. The byte-array overloads only check the array, wrap it in a
 * buffer object and delegate to the buffer overloads.
 */
namespace cs
{
	/// <summary>
	/// Aggregate record whose binary layout is simply its members one after another. Reading relies
	/// on that order alone, so pack, unpack and load must keep listing members in the same sequence
	/// and under the same version gates.
	/// </summary>
	public class RoleDataDB : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{
		/// <summary>
		/// Lowest version accepted by pack, unpack and load. After the cutVer adjustment a value
		/// below this returns TDR_ERR_CUTVER_TOO_SMALL.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		/// <summary>
		/// Version used when the caller passes 0 or anything above this number. It equals the
		/// newest member gate, VERSION_stDBMemberData, so at this version every member is written
		/// and read.
		/// </summary>
		public static readonly uint CURRVERSION = 77;
		/// <summary>
		/// Each VERSION_ constant is the first version whose stream contains that member. A member
		/// is handled only when cutVer &gt;= its constant. For example, cutVer 2 includes
		/// stDBLootControl but not stDBShopRefresh, which starts at 3. Members with no constant
		/// (stDBDailyCounter through stDBBless) are present at every version.
		/// </summary>
		public static readonly uint VERSION_stDBLootControl = 2;
		public static readonly uint VERSION_stDBShopRefresh = 3;
		public static readonly uint VERSION_stDBRankData = 11;
		public static readonly uint VERSION_stDBPay = 21;
		public static readonly uint VERSION_stGameScore = 36;
		public static readonly uint VERSION_stDBAq = 37;
		public static readonly uint VERSION_stDBAct = 39;
		public static readonly uint VERSION_stDBLottery = 40;
		public static readonly uint VERSION_stDBRankAward = 50;
		public static readonly uint VERSION_stDBRoleShopEx = 65;
		/// <summary>
		/// The newest gate, equal to CURRVERSION. A member added later would need its own constant,
		/// a matching gate placed after this one in pack, unpack and load, and a raised
		/// CURRVERSION, so that older streams still read correctly.
		/// </summary>
		public static readonly uint VERSION_stDBMemberData = 77;
		/// <summary>
		/// Field order matches the order of the pack and unpack calls. That call order, not this
		/// declaration order, is what fixes the byte layout.
		/// </summary>
		public DBDailyCounter stDBDailyCounter;
		public DBTask stDBTask;
		public DBPass stDBPass;
		public DBDriverList stDBDriver;
		public DBRoleExtAttr stDBExtAttr;
		public DBBless stDBBless;
		public DBLootControl stDBLootControl;
		public DBShopRefresh stDBShopRefresh;
		public DBRankData stDBRankData;
		public DBPayData stDBPay;
		public GameScoreData stGameScore;
		public DBRoleAqData stDBAq;
		public DBRoleActData stDBAct;
		public DBLotteryData stDBLottery;
		public DBRankAwardData stDBRankAward;
		public DBRoleShopData stDBRoleShopEx;
		public DBMemberData stDBMemberData;
		/// <summary>
		/// Allocates every member up front, so later calls can use them without null checks. It
		/// does not call construct(); that step is separate and explicit.
		/// </summary>
		public RoleDataDB()
		{
			stDBDailyCounter = new DBDailyCounter();
			stDBTask = new DBTask();
			stDBPass = new DBPass();
			stDBDriver = new DBDriverList();
			stDBExtAttr = new DBRoleExtAttr();
			stDBBless = new DBBless();
			stDBLootControl = new DBLootControl();
			stDBShopRefresh = new DBShopRefresh();
			stDBRankData = new DBRankData();
			stDBPay = new DBPayData();
			stGameScore = new GameScoreData();
			stDBAq = new DBRoleAqData();
			stDBAct = new DBRoleActData();
			stDBLottery = new DBLotteryData();
			stDBRankAward = new DBRankAwardData();
			stDBRoleShopEx = new DBRoleShopData();
			stDBMemberData = new DBMemberData();
		}
		/// <summary>
		/// Calls construct() on all seventeen members in stream order and returns the first
		/// failure. On failure, members before the failing one have already been processed and the
		/// rest are untouched. The version gates play no part here, so the members added at later
		/// versions are included too.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			terrno = stDBDailyCounter.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBTask.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBPass.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBDriver.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBExtAttr.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBBless.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBLootControl.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBShopRefresh.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBRankData.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBPay.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stGameScore.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBAq.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBAct.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBLottery.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBRankAward.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBRoleShopEx.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBMemberData.construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			return terrno;
		}
		/// <summary>
		/// Byte-array entry point for writing. On success, the buffer and usedSize receive the
		/// writer's begin pointer and the number of bytes written. On any error, both ref arguments
		/// are left as the caller passed them.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Rejects a null array, an empty array, or a size larger than the array. A size
			// smaller than the array is allowed and limits how much the writer may use, e.g. a
			// 4096-byte array with size 1024 lets at most 1024 bytes be written.
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			// The writer is created over the first size bytes of the caller's array and is what
			// the buffer overload below advances as each member writes.
			tsf4g_tdr_csharp.TdrWriteBuf _pstHead = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref _pstHead, cutVer);
			// Results are copied back only when the whole record was written. A partial write
			// caused by a member error therefore never updates usedSize.
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				buffer = _pstHead.getBeginPtr();
				usedSize = _pstHead.getUsedSize();
			}
			return ret;
		}
		/// <summary>
		/// Writes the members to destBuf in stream order. The first six are always written, and
		/// each later member is written only when the adjusted cutVer reaches its version constant.
		/// The same cutVer is passed down so each member can apply its own gates.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// Maps 0 and any value above CURRVERSION to CURRVERSION. For example, cutVer 0 becomes
			// 77 and all members are written, while cutVer 90 is also clamped to 77.
			if ((0 == cutVer) || (cutVer > CURRVERSION))
			{
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// These six members have no version constant and are written at every version, before
			// any gated member.
			terrno = stDBDailyCounter.pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBTask.pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBPass.pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBDriver.pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBExtAttr.pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBBless.pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			// Gated members follow in ascending version order. For example, with cutVer 36 the
			// members up to stGameScore (gates 2, 3, 11, 21, 36) are written. stDBAq (37) and
			// everything after it are skipped, so the stream contains eleven members.
			if (cutVer >= VERSION_stDBLootControl)
			{
				terrno = stDBLootControl.pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBShopRefresh)
			{
				terrno = stDBShopRefresh.pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBRankData)
			{
				terrno = stDBRankData.pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBPay)
			{
				terrno = stDBPay.pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stGameScore)
			{
				terrno = stGameScore.pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBAq)
			{
				terrno = stDBAq.pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBAct)
			{
				terrno = stDBAct.pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBLottery)
			{
				terrno = stDBLottery.pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBRankAward)
			{
				terrno = stDBRankAward.pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBRoleShopEx)
			{
				terrno = stDBRoleShopEx.pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			// The last gate. Only at cutVer 77 is stDBMemberData written, making all seventeen
			// members present.
			if (cutVer >= VERSION_stDBMemberData)
			{
				terrno = stDBMemberData.pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			// Reached only when every attempted member returned TDR_NO_ERROR, so this returns
			// TDR_NO_ERROR.
			return terrno;
		}
		/// <summary>
		/// Byte-array entry point for reading. It applies the same null, empty and size checks as
		/// pack, then reads through a TdrReadBuf limited to the first size bytes.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf _pstHead = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref _pstHead, cutVer);
			// usedSize is assigned whether or not the read succeeded. After a failure it holds how
			// far the reader had advanced when the failing member stopped.
			usedSize = _pstHead.getUsedSize();
			return ret;
		}
		/// <summary>
		/// Reads the members from srcBuf in the same order and under the same version gates as
		/// pack. A stream written at version N must therefore be read with cutVer N, or the members
		/// after the first differing gate would be read from the wrong bytes.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// Same clamp as in pack: 0 or anything above 77 is read as 77.
			if ((0 == cutVer) || (cutVer > CURRVERSION))
			{
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// The six ungated members are read first at every version.
			terrno = stDBDailyCounter.unpack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBTask.unpack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBPass.unpack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBDriver.unpack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBExtAttr.unpack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBBless.unpack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			// A gated member absent from the stream is not left holding earlier contents. Its
			// construct() runs instead and consumes no bytes. For example, with cutVer 21,
			// stDBLootControl through stDBPay are read, and stGameScore through stDBMemberData are
			// constructed.
			if (cutVer >= VERSION_stDBLootControl)
			{
				terrno = stDBLootControl.unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				// A failure from construct() on a skipped member ends the read just as a read
				// failure would.
				terrno = stDBLootControl.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBShopRefresh)
			{
				terrno = stDBShopRefresh.unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBShopRefresh.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBRankData)
			{
				terrno = stDBRankData.unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBRankData.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBPay)
			{
				terrno = stDBPay.unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBPay.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stGameScore)
			{
				terrno = stGameScore.unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stGameScore.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBAq)
			{
				terrno = stDBAq.unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBAq.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBAct)
			{
				terrno = stDBAct.unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBAct.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBLottery)
			{
				terrno = stDBLottery.unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBLottery.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBRankAward)
			{
				terrno = stDBRankAward.unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBRankAward.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBRoleShopEx)
			{
				terrno = stDBRoleShopEx.unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBRoleShopEx.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			// At cutVer below 77, stDBMemberData is filled by construct(); only at 77 is it read
			// from the stream.
			if (cutVer >= VERSION_stDBMemberData)
			{
				terrno = stDBMemberData.unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBMemberData.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			// TDR_NO_ERROR here means every member was either read or constructed.
			return terrno;
		}
		/// <summary>
		/// Byte-array entry point for load. The argument checks and the usedSize handling are
		/// identical to unpack: usedSize is set even when the load fails.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf _pstHead = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref _pstHead, cutVer);
			usedSize = _pstHead.getUsedSize();
			return ret;
		}
		/// <summary>
		/// Member for member this matches unpack, with the same order, version gates and
		/// construct() fallback. The difference is that it calls each member's load() and first
		/// switches off endian handling on the reader.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			// Called before any member is read, so every load() below uses the reader with endian
			// handling disabled. The setting is made on the caller's srcBuf, so it remains after
			// this method returns.
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// Same clamp as pack and unpack: 0 or anything above 77 is treated as 77.
			if ((0 == cutVer) || (cutVer > CURRVERSION))
			{
				cutVer = CURRVERSION;
			}
			if (cutVer < BASEVERSION)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Ungated members are loaded first, matching the layout pack produces at every
			// version.
			terrno = stDBDailyCounter.load(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBTask.load(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBPass.load(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBDriver.load(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBExtAttr.load(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = stDBBless.load(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			// Gated members are either loaded or constructed, exactly as in unpack. For example,
			// cutVer 40 loads through stDBLottery and constructs stDBRankAward, stDBRoleShopEx and
			// stDBMemberData.
			if (cutVer >= VERSION_stDBLootControl)
			{
				terrno = stDBLootControl.load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBLootControl.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBShopRefresh)
			{
				terrno = stDBShopRefresh.load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBShopRefresh.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBRankData)
			{
				terrno = stDBRankData.load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBRankData.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBPay)
			{
				terrno = stDBPay.load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBPay.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stGameScore)
			{
				terrno = stGameScore.load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stGameScore.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBAq)
			{
				terrno = stDBAq.load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBAq.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBAct)
			{
				terrno = stDBAct.load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBAct.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBLottery)
			{
				terrno = stDBLottery.load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBLottery.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBRankAward)
			{
				terrno = stDBRankAward.load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBRankAward.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBRoleShopEx)
			{
				terrno = stDBRoleShopEx.load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				terrno = stDBRoleShopEx.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			if (cutVer >= VERSION_stDBMemberData)
			{
				terrno = stDBMemberData.load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			else
			{
				// At versions before 77 the member-data block is not in the stream and is filled
				// by construct().
				terrno = stDBMemberData.construct();
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			// TDR_NO_ERROR when every member was loaded or constructed without error.
			return terrno;
		}
		/// <summary>
		/// Builds the text dump in a fresh TdrVisualBuf and hands back its text. buffer is
		/// overwritten even when an error is returned, so after a failure it holds the text
		/// produced up to that point.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf _pstHead = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref _pstHead, indent, separator);
			buffer = _pstHead.getVisualBuf();
			return ret;
		}
		/// <summary>
		/// Writes each member as a bracketed name line followed by the member's own dump. All
		/// seventeen members are printed whatever version the data came from, because this method
		/// takes no cutVer.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// printVariable writes the header at the caller's indent. The member's fields are then
			// written one level deeper.
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBDailyCounter]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			// A negative indent is passed through unchanged instead of being increased. For
			// example, indent 0 gives member fields indent 1, while indent -1 stays -1 for every
			// nested level.
			if (0 > indent)
			{
				terrno = stDBDailyCounter.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBDailyCounter.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBTask]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stDBTask.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBTask.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBPass]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stDBPass.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBPass.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBDriver]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stDBDriver.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBDriver.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBExtAttr]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stDBExtAttr.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBExtAttr.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBBless]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stDBBless.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBBless.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBLootControl]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stDBLootControl.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBLootControl.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBShopRefresh]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stDBShopRefresh.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBShopRefresh.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBRankData]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stDBRankData.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBRankData.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBPay]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stDBPay.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBPay.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stGameScore]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stGameScore.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stGameScore.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBAq]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stDBAq.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBAq.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBAct]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stDBAct.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBAct.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBLottery]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stDBLottery.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBLottery.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBRankAward]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stDBRankAward.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBRankAward.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBRoleShopEx]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stDBRoleShopEx.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBRoleShopEx.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			// The last member dumped. Its error, if any, is returned like the others, and
			// otherwise the dump ends here.
			terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stDBMemberData]", true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			if (0 > indent)
			{
				terrno = stDBMemberData.visualize(ref destBuf, indent, separator);
			}
			else
			{
				terrno = stDBMemberData.visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			return terrno;
		}
		/// <summary>
		/// Checks the array as the other wrappers do, then wraps the first size bytes in a reader
		/// and delegates. An invalid array returns TDR_ERR_INVALID_BUFFER_PARAMETER before the
		/// delegate is reached.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf _pstHead = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			return getSizeInfo(_pstHead, ref sizeInfo);
		}
		/// <summary>
		/// Does not read srcBuf and leaves sizeInfo as passed. It returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input, so callers cannot get a size prefix for
		/// this type through this method.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
