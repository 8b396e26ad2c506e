/*
 * Holds one boss AI behaviour record and moves it between object form, a binary buffer and
 * readable text through the tsf4g TDR interfaces. Each byte-array method checks the buffer, wraps
 * it in a TdrWriteBuf or TdrReadBuf and hands off to the overload of the same name. That overload
 * normalises the cut version, then handles the eight int fields in declaration order, followed by
 * the two condition records and the five action records. Every step stops at the first non-success
 * TdrError code and returns it. pack, unpack and load must keep the same field order, or records
 * written by one will be misread by another.
 */
using System.Xml.Serialization;

namespace conf 
{
	public class ResBossAI: tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
		{
		/// <summary>
		/// Both version bounds are 1. The value each method passes down to the nested condition and
		/// action records is the normalised cutVer, not the caller's raw value.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

			/// <summary>
		/// 行为ID
		/// </summary>
		public int	iId;
			/// <summary>
		/// 优先级
		/// </summary>
		public int	iPriority;
			/// <summary>
		/// 概率，只有当Probability为100或为aiConditionCityOver时，不为0
		/// </summary>
		public int	iProbability;
			/// <summary>
		/// AI行为检测时间间隔，单位：毫秒
		/// </summary>
		public int	iInterval;
			/// <summary>
		/// 加锁单位，单位：毫秒，0表示无限制
		/// </summary>
		public int	iLocktime;
			/// <summary>
		/// 引用aibase.xml中，std::map<unsigned int, unsigned int, greater<unsigned int>>
		/// </summary>
		public int	iFollowAI;
			/// <summary>
		/// 引用aibase.xml中，AIFollowActionType
		/// </summary>
		public int	iFollowAIType;
			/// <summary>
		/// 条件执行类型，0--ANDer 1--ORer
		/// </summary>
		public int	iConditionObj;
		/// <summary>
		/// 触发条件
		/// </summary>
		public ResBossAICondition[] astConditions;
		/// <summary>
		/// 底层执行参数  底层接口，一次通知可以同时触发多个 aiAction
		/// </summary>
		public ResBossAIAction[] astActions;
	
		/// <summary>
		/// Fills both arrays with fresh instances because pack, unpack and load call into every
		/// slot without a null check. The slot counts 2 and 5 are repeated as literals in every
		/// loop below, so a shorter array would throw IndexOutOfRangeException and a longer one
		/// would have its extra slots ignored.
		/// </summary>
		public ResBossAI()
		{
			astConditions = new ResBossAICondition[2];
			for (int i=0; i<2; ++i)
			{
				astConditions[i] = new ResBossAICondition();
			}
			astActions = new ResBossAIAction[5];
			for (int i=0; i<5; ++i)
			{
				astActions[i] = new ResBossAIAction();
			}
		}
	

		/// <summary>
		/// Does no work and always reports success; all setup happens in the constructor.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// Rejects a null or empty buffer and a size larger than the array. On success, buffer is
		/// replaced by destBuf.getBeginPtr() and usedSize gets the bytes written; on failure
		/// neither ref argument is reassigned.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			// Normalises the requested version: 0 means current, and anything above CURRVERSION is
			// clamped down, so a cutVer of 0 or of 7 both become 1 here.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
		
			// Versions older than BASEVERSION cannot be written and produce
			// TDR_ERR_CUTVER_TOO_SMALL before anything touches the buffer.
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
		
			// The eight scalar fields go out as 32-bit integers in declaration order, 32 bytes in
			// all, ahead of the nested records.
			iRet = destBuf.writeInt32(iId);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt32(iPriority);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt32(iProbability);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt32(iInterval);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt32(iLocktime);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt32(iFollowAI);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt32(iFollowAIType);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = destBuf.writeInt32(iConditionObj);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Both condition slots are packed whatever they hold, then all five action slots, so
			// the record length does not depend on how many slots are in use.
			for (int i1=0; i1<2; ++i1)
			{
				iRet = astConditions[i1].pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			for (int i2=0; i2<5; ++i2)
			{
				iRet = astActions[i2].pack(ref destBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			
			return iRet;
		}

		/// <summary>
		/// Same buffer checks as pack, but usedSize is assigned even when unpacking fails, so on
		/// failure it reports the read buffer's used size at the point of the error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}
		
		/// <summary>
		/// Reads fields straight into this instance, so a failure part-way leaves the earlier
		/// fields overwritten and the later ones holding their previous values.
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
		
			iRet = srcBuf.readInt32(ref iId);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
            }
			iRet = srcBuf.readInt32(ref iPriority);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
            }
			iRet = srcBuf.readInt32(ref iProbability);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
            }
			iRet = srcBuf.readInt32(ref iInterval);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
            }
			iRet = srcBuf.readInt32(ref iLocktime);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
            }
			iRet = srcBuf.readInt32(ref iFollowAI);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
            }
			iRet = srcBuf.readInt32(ref iFollowAIType);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
            }
			iRet = srcBuf.readInt32(ref iConditionObj);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
            }
			// Nested records are unpacked into the existing slot objects rather than new ones, so
			// the constructor's instances are reused on every call.
			for (int i1=0; i1<2; ++i1)
			{
				iRet = astConditions[i1].unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			for (int i2=0; i2<5; ++i2)
			{
				iRet = astActions[i2].unpack(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			
			return iRet;
		}

		/// <summary>
		/// Byte-array entry for load; its checks and usedSize handling match unpack.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}
		
		/// <summary>
		/// Reads the same layout as unpack. The only difference is disableEndian, which is called
		/// before anything else, so it applies to every field read here and in the nested load
		/// calls that share srcBuf.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();

			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
		
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
		
			iRet = srcBuf.readInt32(ref iId);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iPriority);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iProbability);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iInterval);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iLocktime);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iFollowAI);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iFollowAIType);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = srcBuf.readInt32(ref iConditionObj);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			for (int i1=0; i1<2; ++i1)
			{
				iRet = astConditions[i1].load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			for (int i2=0; i2<5; ++i2)
			{
				iRet = astActions[i2].load(ref srcBuf, cutVer);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			
			return iRet;
		}
		
		/// <summary>
		/// Builds a fresh TdrVisualBuf on each call and copies its text into buffer even when an
		/// error is returned. A failed call therefore yields the text produced up to that point.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
			
		/// <summary>
		/// Writes one labelled line per scalar field through printVariable, then each non-null
		/// nested record under an indexed header.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iId]", "{0:d}",
				new object[]{
				iId});
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPriority]", "{0:d}",
				new object[]{
				iPriority});
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iProbability]", "{0:d}",
				new object[]{
				iProbability});
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iInterval]", "{0:d}",
				new object[]{
				iInterval});
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLocktime]", "{0:d}",
				new object[]{
				iLocktime});
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFollowAI]", "{0:d}",
				new object[]{
				iFollowAI});
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFollowAIType]", "{0:d}",
				new object[]{
				iFollowAIType});
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iConditionObj]", "{0:d}",
				new object[]{
				iConditionObj});
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Unlike pack and unpack, this loop tolerates null slots and simply omits them from
			// the text.
			for (int i0=0; i0<2; ++i0)
			{
				if (null == astConditions[i0])
				{
					continue;
				}
			
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astConditions]", i0, true);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			
				// A negative indent is passed to nested records unchanged; otherwise nesting adds
				// one level, so at indent 0 the conditions print at indent 1.
				if (0 > indent)
				{
					iRet = astConditions[i0].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astConditions[i0].visualize(ref destBuf, indent + 1, separator);
				}
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			for (int i0=0; i0<5; ++i0)
			{
				if (null == astActions[i0])
				{
					continue;
				}
			
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astActions]", i0, true);
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			
				if (0 > indent)
				{
					iRet = astActions[i0].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astActions[i0].visualize(ref destBuf, indent + 1, separator);
				}
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			return iRet;
		}
		
		/// <summary>
		/// Checks the buffer and defers to the overload below. That overload returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO in every case, so sizeInfo is never set for this type.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	};
}
