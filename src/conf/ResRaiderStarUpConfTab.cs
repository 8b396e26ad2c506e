/*
 * Holds a table of ResRaiderStarUpConf records, a 32-bit count iTotal followed by up to 50 entries
 * in astData. pack and unpack process iTotal and then just the first iTotal entries, returning an
 * error for a count below 0 or above 50. load also reads iTotal but always goes on to read 50
 * entries, treating the table as fixed size. The byte[] overloads check the array, wrap it in a
 * TdrWriteBuf or TdrReadBuf and delegate, passing one shared buffer and the clamped cutVer to each
 * entry in order.
 */
using System;
using tsf4g_tdr_csharp;

namespace conf
{
    // metallib version = 1 current version = 1	   

    public class ResRaiderStarUpConfTab : tsf4g_csharp_interface, IPackable, IUnpackable
    {

        /// <summary>
        /// With both constants at 1, any cutVer clamps to 1, so the BASEVERSION check below never
        /// returns an error.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Count of leading astData entries used by pack, unpack and visualize, valid only from 0
        /// to 50; load reads it but does not use it to limit how many entries it reads.
        /// </summary>
        public Int32 iTotal;
       
        /// <summary>
        /// Begins as 50 ready entries. unpack swaps in an array sized to iTotal if the current one
        /// is too short, and load swaps in 50 new entries if it holds fewer than 50.
        /// </summary>
        public ResRaiderStarUpConf[] astData;
        
        public ResRaiderStarUpConfTab()
        {
            //元素、宏是数组时会进入

            astData = new ResRaiderStarUpConf[50];
            // Because all 50 entries exist from the start, unpack allocates nothing for counts up
            // to 50 unless astData is replaced with a shorter array.
            for(int i = 0; i < 50; i++)
            {
                astData[i] = new ResRaiderStarUpConf();
            }

        }
		
		#region 接口函数
		
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        //下列三种 pack unpack load 任选一种
		//......向缓冲区写入结构
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            // Bad arguments return before the write buffer is created, so the caller's buffer and
            // usedSize stay unchanged.
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            // The caller's buffer and usedSize change only when packing succeeds.
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }
			//将结构写回缓冲区
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
            // 版本剪裁
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                // For example, cutVer 0 and cutVer 7 both become 1, and cutVer 1 stays 1.
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeInt32(iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }	
			
			// Three range checks run in turn: below zero, over 50, then longer than astData. The
			// last check can only fail after astData has been swapped for an array shorter than
			// 50. Example: iTotal -1 gives TDR_ERR_MINUS_REFER_VALUE.
			if (0 > iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			} 

			if (50 < iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			if (astData.Length < iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}
 
            // Entries from index iTotal upward are not written, and unpack likewise leaves them
            // alone.
            for (int i = 0; i < iTotal; ++i)
            {
                iRet = astData[i].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }	
            }
			
            return iRet;
        }

        //......从缓冲区获取结构
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            // usedSize is filled in whether or not unpacking succeeded, so it reflects where
            // reading stopped.
            usedSize = srcBuf.getUsedSize();

            return iRet;

        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			

            // 版本剪裁
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt32(ref iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // 使用宏或变量作为count时要对增加判断
            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            // 使用宏或变量作为count时要对增加判断
            if (50 < iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Reallocates only when the array is shorter than the count just read. For example, an
            // array of 5 with iTotal 12 becomes 12 new entries and the old 5 are dropped.
            // Otherwise the array is kept, and entries beyond iTotal retain their earlier
            // contents.
            if (astData.Length < iTotal)
            {
                astData = new ResRaiderStarUpConf[iTotal];
                for(int i = 0; i < iTotal; i++)
                {
                    astData[i] = new ResRaiderStarUpConf();
                }
            }
			   
			   
            // All entries consume the same source buffer in sequence, so their order has to match
            // pack.
            for (int i = 0; i < iTotal; ++i)
            {
                iRet = astData[i].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }	
            }

            return iRet;
        }

        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
	        // Unlike unpack, load calls disableEndian on the source buffer before reading iTotal.
	        srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			

            // 版本剪裁
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt32(ref iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // Guarantees 50 slots, since the loop below always reads 50 entries regardless of
            // iTotal.
            if (astData.Length < 50)
            {
                // 兼容以前不是包含count时不会申请空间的问题
                astData = new ResRaiderStarUpConf[50];
                for(int i = 0; i < 50; i++)
                {
                    astData[i] = new ResRaiderStarUpConf();
                }
            }
			   
			   
            // iTotal neither bounds this loop nor is checked for range; for example, iTotal 0
            // still reads 50 records through each entry's load.
            for (int i = 0; i < 50; ++i)
            {
                iRet = astData[i].load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }	
            }

            return iRet;

        }

        //将结构转化为可打印字符串
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }

        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }	
			
			// If the count is outside 0 to 50, output stops right after iTotal has been printed.
			if (0 > iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			} 

			if (50 < iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			   
            for (int i = 0; i < iTotal; ++i)
            {
                // A null slot prints nothing, not even its index.
                if(astData[i] == null)
                {
                    continue;
                }
			    
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                // Children keep a negative indent as is; a non-negative indent is increased by
                // one, for example 1 becomes 2.
                if(0 > indent)
                {
                    iRet = astData[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = astData[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }	
            }

            return iRet;
        }

        // 获取可变结构大小信息
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
        {
            // Apart from an empty array or a size past its end, the result always comes from the
            // overload below, which returns TDR_ERR_HAVE_NOT_SET_SIZEINFO.
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }

		#endregion		
    }
}
