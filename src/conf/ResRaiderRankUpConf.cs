/*
 * Holds one record, a 32-bit iID followed by exactly 11 ResRaiderAttrUp entries, and moves it to
 * and from TDR buffers or prints it. The byte[] overloads of pack, unpack and load check the
 * array, wrap it in a TdrWriteBuf or TdrReadBuf and delegate to the buffer overloads. Those clamp
 * cutVer, handle iID, then pass the same buffer and cutVer to each of the 11 entries in index
 * order. There is no count field, so every call covers all 11 entries, and the first failing
 * step's error is returned at once.
 */
using System;
using tsf4g_tdr_csharp;

namespace conf
{
    // metallib version = 1 current version = 1	   

    public class ResRaiderRankUpConf : tsf4g_csharp_interface, IPackable, IUnpackable
    {

        /// <summary>
        /// Both versions are 1, so after clamping cutVer is always 1 and the too-small check below
        /// can never fire.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        public Int32 iID;
       
        /// <summary>
        /// Fixed at 11 entries; every serialization loop indexes 0 to 10 and calls straight into
        /// each entry, so all 11 must be non-null.
        /// </summary>
        public ResRaiderAttrUp[] astRankUpCost;
        
        public ResRaiderRankUpConf()
        {
            //元素、宏是数组时会进入

            astRankUpCost = new ResRaiderAttrUp[11];
            // Filling every slot here lets pack, unpack and load run on a fresh object without any
            // null checks.
            for(int i = 0; i < 11; i++)
            {
                astRankUpCost[i] = new ResRaiderAttrUp();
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
            // A null or empty array, or a size larger than the array, fails before any writing;
            // buffer and usedSize are left untouched in that case.
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            // buffer and usedSize are updated only on success, so after a failure the caller's
            // usedSize keeps its earlier value.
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
                // Worked example: a cutVer of 0 or 5 becomes 1 and a cutVer of 1 is kept, so every
                // caller value ends up as CURRVERSION.
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // iID goes first, then the 11 entries; unpack and load read in the same order, so the
            // three methods must change together.
            iRet = destBuf.writeInt32(iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }	
			
            for (int i = 0; i < 11; ++i)
            {
                iRet = astRankUpCost[i].pack(ref destBuf, cutVer);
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
            // usedSize is set even when unpacking fails, so it shows how far reading got before
            // the error.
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

            iRet = srcBuf.readInt32(ref iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
			   
            for (int i = 0; i < 11; ++i)
            {
                iRet = astRankUpCost[i].unpack(ref srcBuf, cutVer);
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
	        // load differs from unpack in two ways: it calls disableEndian on the source buffer
	        // first, and it calls load rather than unpack on each entry. It walks the same field
	        // order.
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

            iRet = srcBuf.readInt32(ref iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

			   
            for (int i = 0; i < 11; ++i)
            {
                iRet = astRankUpCost[i].load(ref srcBuf, cutVer);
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

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }	
			   
            for (int i = 0; i < 11; ++i)
            {
                // Null entries are skipped without printing their index.
                if(astRankUpCost[i] == null)
                {
                    continue;
                }
			    
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astRankUpCost]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }

                // A negative indent is passed to each entry unchanged; otherwise each entry prints
                // one level deeper, for example indent 2 gives entries at 3.
                if(0 > indent)
                {
                    iRet = astRankUpCost[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = astRankUpCost[i].visualize(ref destBuf, indent + 1, separator);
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
            // Only these array checks can give a different result, because the overload below
            // always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO.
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
