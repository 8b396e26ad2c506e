/*
 * Holds a table of up to 256 robot-player records with a count, iTotal, and moves it to and from
 * the TDR binary form and a text dump. The byte-array overloads validate the buffer and pass it to
 * the buffer overloads. Those write or read iTotal first, then hand each record to the matching
 * ResPvpRobotPlayer method with the same cutVer. pack, unpack and visualize handle only the first
 * iTotal records and check the count's range. load reads all 256 slots whatever iTotal says, so
 * unpack and load expect byte streams of different lengths.
 */
using System;
using tsf4g_tdr_csharp;
namespace conf
{
    public class ResPvpRobotPlayerTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Number of astData records that pack, unpack and visualize use; each of them rejects a
        /// value below 0 or above 256.
        /// </summary>
        public Int32 iTotal;
        	/// <summary>
        	/// 竞技场机器人id
        	/// </summary>
        public ResPvpRobotPlayer[] astData;
        
        /// <summary>
        /// Fills all 256 slots with fresh records, so pack and visualize can index any slot below a
        /// valid iTotal and load can read every slot without allocating.
        /// </summary>
        public ResPvpRobotPlayerTab()
        {
            astData = new ResPvpRobotPlayer[256];
            for (int i=0; i<256; ++i)
            {
                astData[i] = new ResPvpRobotPlayer();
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
        /// Same contract as the record's pack: buffer and usedSize change only on success.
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
            
            // The count is written before its range is checked, so a bad iTotal is already in
            // destBuf when the error is returned.
            iRet = destBuf.writeInt32(this.iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            
            // A negative count gives TDR_ERR_MINUS_REFER_VALUE, a count above 256 gives
            // TDR_ERR_REFER_SURPASS_COUNT, and a count larger than astData gives
            // TDR_ERR_VAR_ARRAY_CONFLICT. For example, iTotal 300 fails at the second check.
            if (0 > this.iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            
            if (256 < this.iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            if (this.astData.Length < this.iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            
            { //array dim astData, struct ResPvpRobotPlayer
            
                // Only the first iTotal records are written, so iTotal 3 writes the count followed
                // by astData[0], [1] and [2] and nothing for the other slots.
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
        /// usedSize is updated from the read buffer whether or not unpacking succeeds.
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
            
            // The count read from the data decides how many records follow, so it is range-checked
            // before anything is allocated or read. If a check fails, the field keeps the
            // out-of-range value.
            iRet = srcBuf.readInt32(ref this.iTotal);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            
            if (0 > this.iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            
            if (256 < this.iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            { //array with refer : astData, struct ResPvpRobotPlayer
                // The array is replaced only when it is too short, and the new one has exactly
                // iTotal slots. While the constructor's 256 slots are in place, a valid count
                // never triggers this, and slots beyond iTotal keep whatever they held before.
                if (this.astData.Length < this.iTotal)
                {
                    this.astData = new ResPvpRobotPlayer[this.iTotal];
                    for (int i=0; i<this.iTotal; ++i)
                    {
                        this.astData[i] = new ResPvpRobotPlayer();
                    }
                }
            }
            { //array dim astData, struct ResPvpRobotPlayer
            
                // Each record is unpacked in place in index order; an error stops the loop with
                // the earlier records already overwritten.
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
        /// Unlike unpack, load does not range-check iTotal and always reads 256 records after it.
        /// disableEndian is called on the source buffer first, and each record's own load calls it
        /// again.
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
            
            
            
            { //array dim astData, struct ResPvpRobotPlayer
                // Ensures 256 slots exist, because the loop below reads that many whatever iTotal
                // is.
                if (this.astData.Length < 256)
                {
                    this.astData = new ResPvpRobotPlayer[256];
                    for (int i=0; i<256; ++i)
                    {
                        this.astData[i] = new ResPvpRobotPlayer();
                    }
                }
            
                for (int i = 0; i < 256; ++i)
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
        /// iTotal records under an indexed [astData] header.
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
            
            if (256 < this.iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            
            for (int i=0; i<this.iTotal; ++i)
            {
                // Null slots are skipped without error, so a slot set to null leaves a gap in the
                // printed indices.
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
                // A negative indent passes through unchanged; otherwise each record nests one
                // level deeper, so indent 0 prints each record's fields at 1.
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
