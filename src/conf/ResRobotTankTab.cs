/*
 * Holds a table of up to 1024 ResRobotTank entries plus a count, iTotal, and moves it to and from
 * the TDR binary form and a text dump. The byte-array overloads validate the buffer and pass it to
 * the buffer overloads. Those handle iTotal first, then call each entry's matching pack, unpack,
 * load or visualize with the same cutVer. pack, unpack and visualize cover only the first iTotal
 * entries and bound the count to 0 through 1024. load ignores the count when reading and reads all
 * 1024 entries, so data meant for unpack and data meant for load differ in length.
 */
using System;
using tsf4g_tdr_csharp;
namespace conf
{
    public class ResRobotTankTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Count of entries in use; pack, unpack and visualize reject it when it is negative or
        /// above 1024.
        /// </summary>
        public Int32 iTotal;
        public ResRobotTank[] astData;
        
        /// <summary>
        /// Pre-allocates all 1024 entries, so the fixed-size load loop and the index-based pack and
        /// visualize find an object in every slot.
        /// </summary>
        public ResRobotTankTab()
        {
            astData = new ResRobotTank[1024];
            for (int i=0; i<1024; ++i)
            {
                astData[i] = new ResRobotTank();
            }
        }
        
        /// <summary>
        /// Does nothing and always reports success.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        
        /// <summary>
        /// A null or empty buffer, or a size beyond the array, fails before any write. buffer and
        /// usedSize are written back only when packing succeeds.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
            
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            
            return iRet;
        
        }
        
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            if(0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if(BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // iTotal goes out before its checks, so on a failed check the count is already in
            // destBuf.
            iRet = destBuf.writeInt32(this.iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            
            if (0 > this.iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            
            // Example: iTotal 1025 passes the sign check and fails here with
            // TDR_ERR_REFER_SURPASS_COUNT. iTotal 1024 passes, and then astData must hold at least
            // 1024 entries.
            if (1024 < this.iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            if (this.astData.Length < this.iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            
            { //array dim astData, struct ResRobotTank
            
                // Entries are written back to back in index order with no per-entry length, so a
                // reader must take iTotal first to know how many follow.
                for (int i = 0; i < this.iTotal; ++i)
                {
                    iRet = this.astData[i].pack(ref destBuf, cutVer);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
                
            }
            return iRet;        
        }
        
        /// <summary>
        /// usedSize reflects the read position even after a failure.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize ,uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.unpack( ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            
            return iRet;
        
        }
        
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            if(0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if(BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // iTotal is stored in the field before the range checks, so after a failed check the
            // field holds the rejected value.
            iRet = srcBuf.readInt32(ref this.iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            
            if (0 > this.iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            
            if (1024 < this.iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            { //array with refer : astData, struct ResRobotTank
                // The array grows to exactly iTotal only when it is too short; otherwise the
                // existing array is reused and entries past iTotal are left untouched.
                if (this.astData.Length < this.iTotal)
                {
                    this.astData = new ResRobotTank[this.iTotal];
                    for (int i=0; i<this.iTotal; ++i)
                    {
                        this.astData[i] = new ResRobotTank();
                    }
                }
            }
            { //array dim astData, struct ResRobotTank
            
                // Each entry is unpacked in place in order; an error returns with earlier entries
                // already overwritten and later ones unchanged.
                for (int i = 0; i < this.iTotal; ++i)
                {
                    iRet = this.astData[i].unpack(ref srcBuf, cutVer);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
                
            }
            return iRet;        
        }
        
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize ,uint cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.load( ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            
            return iRet;
        
        }
        
        /// <summary>
        /// Reads iTotal but, unlike unpack, neither checks it nor uses it to limit reading: exactly
        /// 1024 entries follow, each read through its own load. disableEndian is called on the
        /// source buffer before any read.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            if(0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if(BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            iRet = srcBuf.readInt32(ref this.iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            
            
            { //array dim astData, struct ResRobotTank
                // Ensures 1024 slots exist, because the loop below reads that many whatever iTotal
                // is.
                if (this.astData.Length < 1024)
                {
                    this.astData = new ResRobotTank[1024];
                    for (int i=0; i<1024; ++i)
                    {
                        this.astData[i] = new ResRobotTank();
                    }
                }
            
                for (int i = 0; i < 1024; ++i)
                {
                    iRet = this.astData[i].load(ref srcBuf, cutVer);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
                
            }
            return iRet;        
        }

        public TdrError.ErrorType visualize(ref string buffer, 
                                            int indent, 
                                            char separator)
        {
            TdrVisualBuf visualBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref visualBuf, indent, separator);
            buffer = visualBuf.getVisualBuf();
            
            return iRet;
        }
        
        /// <summary>
        /// Dumps iTotal and checks it against the same bounds as pack, then dumps each of the first
        /// iTotal entries under an indexed [astData] header, skipping null slots.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, 
                                            int indent, 
                                            char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                                                "[iTotal]", 
                                                "{0:d}", 
                                                this.iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            
            if (0 > this.iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            
            if (1024 < this.iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            for (int i=0; i<this.iTotal; ++i)
            {
                if (null == this.astData[i])
                {
                    continue;
                }
            
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                                                    "[astData]", i, true);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
                // A negative indent passes through unchanged; otherwise each entry nests one level
                // deeper, so indent 1 prints entry fields at 2.
                if(0 > indent)
                {
                    iRet = this.astData[i].visualize(ref destBuf,indent, separator);
                }
                else
                {
                    iRet = this.astData[i].visualize(ref destBuf,indent+1, separator);
                }
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            
            
            return iRet;
        }
        
        /// <summary>
        /// Rejects an empty array or a size beyond its length. The buffer overload reads nothing,
        /// leaves sizeInfo unchanged and always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }
        
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
    
}
