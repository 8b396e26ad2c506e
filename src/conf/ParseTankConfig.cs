/*
 * Defines three serializable configuration records and moves them between objects, binary buffers
 * and readable text. ResTankRoleTab holds a count and a 10-slot array of ResTankRole entries; the
 * two smaller classes each hold a few Int32 fields. Every class pairs a byte[] wrapper with a core
 * method for pack, unpack, load and visualize: the wrapper checks the buffer, builds a
 * TdrWriteBuf, TdrReadBuf or TdrVisualBuf, and delegates. Each core method first clamps the
 * requested cut version, then handles fields in declaration order and stops at the first
 * non-success code. Load differs from unpack because it calls disableEndian first, and in the
 * table it always reads ten entries.
 */
using tsf4g_tdr_csharp;

namespace conf 
{
	// TankConfig单项
	public class ResTankRoleTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{
		/// <summary>
		/// Number of astData entries in use. Pack, unpack and visualize accept 0 to 10 and reject
		/// anything else. Load stores whatever count it reads and does not range-check it.
		/// </summary>
		public int iTotal;
		/// <summary>
		/// Has 10 slots from the constructor. Unpack and load replace the array only when it is
		/// shorter than they need, so it keeps whatever data was already in unused slots.
		/// </summary>
		public ResTankRole[] astData;

		/// <summary>
		/// Fills all ten slots with instances so construct, pack and load can call members on each
		/// slot without null checks.
		/// </summary>
		public   ResTankRoleTab() 
		{
			astData	 = new ResTankRole[10];
			for (int i = 0; i < 10; ++i)
			{
				astData[i] = new ResTankRole();
			} 
		}
		
		/// <summary>
		/// Both constants are 1, so every normalized cut version is 1 and the too-small check below
		/// it never trips with these values.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Resets the count to zero and then resets all ten entries, not just the first iTotal. It
		/// returns the first failing entry's code and leaves later entries untouched.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			iTotal = 0;
			for (int i = 0; i < 10; ++i)
			{
				ret = astData[i].construct();
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Rejects a null or empty buffer, or a size larger than the array. Buffer and usedSize are
		/// updated only when packing succeeds; on failure both keep their input values.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            // Only the first size bytes of the array are given to the writer.
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            ret = pack(ref destBuf, cutVer);
            if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // Hands the writer's start pointer back through the ref parameter, so the caller
                // sees the array the writer ended with.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }

        /// <summary>
        /// Writes the count, then iTotal entry records.
        /// </summary>
        public TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            // Example: cutVer 0 becomes 1, and cutVer 5 becomes 1, because CURRVERSION is 1. An
            // in-range value such as 1 is kept.
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The count is written before it is validated, so on the two range errors below, the
            // count's bytes are already in the destination.
            ret = destBuf.writeInt32(iTotal);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // Negative counts and counts above the fixed capacity 10 get distinct error codes. For
            // example, iTotal 11 returns the surpass-count error.
            if (iTotal < 0)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            else if (iTotal > 10)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            else if (0 < 10 && astData.Length < iTotal)
            {
                // Reached only if astData was replaced by a shorter array. For example, a length-3
                // array with iTotal 5 stops here instead of indexing past the end.
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }

            // Only the first iTotal slots are serialized. With iTotal 3 the output is the count
            // followed by three entry records, and slots 3 to 9 are ignored.
            for (int i = 0; i < iTotal; ++i)
            {
                ret = astData[i].pack(ref destBuf, cutVer);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }

            return ret;
            
        }
        
        /// <summary>
        /// Unlike pack, usedSize is set even when unpacking fails, so it reports how far the reader
        /// advanced before the error.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            ret = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return ret;
        }

        /// <summary>
        /// Reads the count, validates it, makes sure the array is long enough, and then reads that
        /// many entries.
        /// </summary>
        public TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The count is stored straight into the field. If a range check below fails, iTotal
            // keeps the out-of-range value that was read.
            ret = srcBuf.readInt32(ref iTotal);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            if (iTotal < 0)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            else if (iTotal > 10)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            else if (0 < 10 && astData.Length < iTotal)
            {
                // Grows the array to exactly iTotal fresh entries. For example, a length-4 array
                // with a stored count of 7 is replaced by seven new instances, dropping the old
                // four.
                astData = new ResTankRole[iTotal];
                for (int loop = 0; loop < iTotal; ++loop)
                {
                    astData[loop] = new ResTankRole();
                }
            }

            // Fills slots 0 to iTotal-1 in order, and later slots keep their previous contents. A
            // failure partway leaves the earlier slots overwritten.
            for (int i = 0; i < iTotal; ++i)
            {
                ret = astData[i].unpack(ref srcBuf, cutVer);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }

            return ret;
        }
        
        /// <summary>
        /// Same contract as the unpack wrapper: usedSize is written whether or not loading
        /// succeeds.
        /// </summary>
        public TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return ret;
        }

        /// <summary>
        /// Shares the unpack layout for the count but differs in byte handling and in how many
        /// entries it reads.
        /// </summary>
        public TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // Called on the reader before any field is read, and each entry's load calls it again
            // on the same reader.
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // No range check follows this read, so a negative or large count is stored as is and
            // does not limit the loop below.
            ret = srcBuf.readInt32(ref iTotal);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // Guarantees ten slots, because the loop below always indexes 0 to 9 regardless of
            // iTotal.
            if (0 < 10 && astData.Length < 10)
            {
                astData = new ResTankRole[10];
                for (int loop = 0; loop < 10; ++loop)
                {
                    astData[loop] = new ResTankRole();
                }
            }

            // Always consumes ten entry records. With iTotal 2, the stream must still contain ten
            // records after the count, or a read error is returned.
            for (int i = 0; i < 10; ++i)
            {
                ret = astData[i].load(ref srcBuf, cutVer);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }

            return ret;
        }
        
        /// <summary>
        /// Renders into a fresh visual buffer and assigns the text to the caller even when an error
        /// code is returned, so partial output is visible.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            ret = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }

        public TdrError.ErrorType visualize (ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            // The count is printed before it is checked, so an invalid count appears in the text
            // just ahead of the error return.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            if (iTotal < 0)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            else if (iTotal > 10)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Visualize does not compare iTotal with astData.Length the way pack does.
            for (int i = 0; i < iTotal; ++i)
            {
                // Null slots are skipped without output. This can only happen if astData was
                // filled with nulls by outside code.
                if (astData[i] == null)
                {
                	continue;
                }

                // Prints a header line carrying the element index i before the element's own
                // fields.
                ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
                // A negative indent is passed to children unchanged, while a non-negative indent
                // nests each element one level deeper. For example, indent 0 prints entries at
                // indent 1.
                if (indent < 0)
                {
                    ret = astData[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    ret = astData[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            return ret;

        }

        /// <summary>
        /// Validates the array length against size and wraps the buffer in a reader, then defers to
        /// the reader overload.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Always reports that no size info is set, whatever the reader holds, and leaves sizeInfo
        /// unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
	}
	
	// 升级所需物品
	public class PowerUpCostUnit : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable 
	{
		// 上升类型
		public int iType;
		// 上升值
		public int iValue;

		/// <summary>
		/// The body is empty, so both fields start at 0.
		/// </summary>
		public   PowerUpCostUnit() 
		{ 
		}
		
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Resets nothing: both fields keep their current values.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
		
		/// <summary>
		/// Same buffer checks and success-only update of buffer and usedSize as the table's pack
		/// wrapper.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            ret = pack(ref destBuf, cutVer);
            if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }

        /// <summary>
        /// Writes iType then iValue as two Int32 values. Unpack and load read them back in the same
        /// order, so reordering either side breaks round-trips.
        /// </summary>
        public TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // 上升类型  
            ret = destBuf.writeInt32(iType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // 上升值
            ret = destBuf.writeInt32(iValue);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
            
        }
        
        /// <summary>
        /// usedSize is assigned after the core call regardless of its result.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            ret = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return ret;
        }

        /// <summary>
        /// Reads directly into the fields. If the second read fails, iType already holds the new
        /// value while iValue keeps its old one.
        /// </summary>
        public TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // 上升类型
            ret = srcBuf.readInt32(ref iType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // 上升值
            ret = srcBuf.readInt32(ref iValue);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }
        
        /// <summary>
        /// Buffer validation and usedSize reporting match the unpack wrapper.
        /// </summary>
        public TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return ret;
        }

        /// <summary>
        /// Same field order as unpack, with disableEndian applied to the reader before reading.
        /// </summary>
        public TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // 上升类型
            ret = srcBuf.readInt32(ref iType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // 上升值
            ret = srcBuf.readInt32(ref iValue);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }
        
        /// <summary>
        /// The text is returned through buffer even if rendering stopped with an error.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            ret = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }

        /// <summary>
        /// Prints both fields at the same indent in declaration order, as decimal integers.
        /// </summary>
        public TdrError.ErrorType visualize (ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            // 上升类型
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iType]", "{0:d}", iType);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // 上升值
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iValue]", "{0:d}", iValue);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;

        }

        /// <summary>
        /// Only checks lengths, then builds a reader for the overload below.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Always returns the not-set code, and sizeInfo is not written.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
	}
	
	// 英雄属性升级
	public class ResTankRoleAttrUp : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable 
	{
		/// <summary>
		/// First of three Int32 fields, serialized in the order iObjID, iObjCost, iGoldenCost.
		/// </summary>
		public int iObjID;
		// 升级条件
		public int iObjCost;
		// Need Gold
		public int iGoldenCost;

		/// <summary>
		/// All three fields start at 0 since the body is empty.
		/// </summary>
		public   ResTankRoleAttrUp() 
		{ 
		}
		
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// A no-op that always succeeds and leaves field values as they are.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
		
		/// <summary>
		/// Buffer and usedSize are replaced only when the core pack returns success.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            ret = pack(ref destBuf, cutVer);
            if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }

        /// <summary>
        /// Writes the three fields as Int32 values after cut-version clamping, which always yields
        /// 1 here.
        /// </summary>
        public TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // An early return on failure leaves later fields unwritten, so partial output holds
            // only the fields written before it.
            ret = destBuf.writeInt32(iObjID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // 升级条件  
            ret = destBuf.writeInt32(iObjCost);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // Need Gold  
            ret = destBuf.writeInt32(iGoldenCost);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
            
        }
        
        /// <summary>
        /// usedSize reflects the reader's position even after a failed unpack.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            ret = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return ret;
        }

        /// <summary>
        /// Reads the three fields in the same order pack writes them.
        /// </summary>
        public TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Fields are overwritten one by one, so a failure after this read leaves a mix of new
            // and old values.
            ret = srcBuf.readInt32(ref iObjID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // 升级条件
            ret = srcBuf.readInt32(ref iObjCost);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // Need Gold
            ret = srcBuf.readInt32(ref iGoldenCost);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }
        
        /// <summary>
        /// Mirrors the unpack wrapper but routes to load.
        /// </summary>
        public TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return ret;
        }

        /// <summary>
        /// Identical to unpack apart from the disableEndian call made on the reader first.
        /// </summary>
        public TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readInt32(ref iObjID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // 升级条件
            ret = srcBuf.readInt32(ref iObjCost);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // Need Gold
            ret = srcBuf.readInt32(ref iGoldenCost);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;
        }
        
        /// <summary>
        /// Builds a fresh visual buffer per call, so the returned string holds only this record's
        /// text.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            ret = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return ret;
        }

        /// <summary>
        /// Prints the three fields at one indent level, in the order they are serialized.
        /// </summary>
        public TdrError.ErrorType visualize (ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iObjID]", "{0:d}", iObjID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // 升级条件
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iObjCost]", "{0:d}", iObjCost);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // Need Gold
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGoldenCost]", "{0:d}", iGoldenCost);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            return ret;

        }

        /// <summary>
        /// Checks array length against size before wrapping, then delegates.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Fixed result: size info is never provided for this record, and sizeInfo is not written.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
	}
}
