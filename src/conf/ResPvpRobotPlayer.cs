/*
 * Holds one robot-player record and moves it to and from the TDR binary form and a text dump. The
 * record is an ID, two Int32 power values, a nested RobotPlayerInfo and a fixed six-slot Int32
 * list. The byte-array pack, unpack and load overloads check the buffer, wrap it in a TdrWriteBuf
 * or TdrReadBuf and pass it to the buffer overloads. Those overloads write or read the fields in
 * one fixed order: ID, iBp, iFightTankBp, stPlayerInfo, then the six list entries. No field
 * carries a tag, so reading must follow the same order as writing, and stPlayerInfo gets the same
 * cutVer. The table classes call these buffer overloads once per record.
 */
using System;
using tsf4g_tdr_csharp;
namespace conf
{
    public class ResPvpRobotPlayer : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// BASEVERSION and CURRVERSION are both 1, so every cutVer passed to pack, unpack or load
        /// ends up clamped to 1 before any field is touched.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        	/// <summary>
        	/// 机器人角色id
        	/// </summary>
        public Int32 iRobotPlayerID;
        	/// <summary>
        	/// 阵容战力
        	/// </summary>
        public Int32 iBp;
        	/// <summary>
        	/// 战斗战力
        	/// </summary>
        public Int32 iFightTankBp;
        	/// <summary>
        	/// playerbase基本信息
        	/// </summary>
        public RobotPlayerInfo stPlayerInfo;
        	/// <summary>
        	/// 机器人装备配置列表
        	/// </summary>
        public Int32[] RobotList;
        
        /// <summary>
        /// Allocates the nested record and the six-entry list up front. pack, unpack and load use
        /// stPlayerInfo and RobotList[0] to RobotList[5] directly with no null or length checks, so
        /// both must stay in place with at least six slots.
        /// </summary>
        public ResPvpRobotPlayer()
        {
            this.stPlayerInfo = new RobotPlayerInfo();
            this.RobotList = new Int32[6];
        }
        
        /// <summary>
        /// Does no work and always reports success; field defaults come from the constructor.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        
        /// <summary>
        /// Rejects a null or empty buffer, or a size larger than the array, before wrapping it.
        /// buffer and usedSize are written back only when the whole record packs without error, so
        /// on failure the caller's usedSize keeps its old value.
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
                // buffer takes whatever array the write buffer reports as its start, so callers
                // should use the array returned here.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            
            return iRet;
        
        }
        
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            // A cutVer of 0, or one newer than CURRVERSION, is treated as CURRVERSION; for
            // example, cutVer 0 and cutVer 7 both become 1 here.
            if(0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if(BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // Fields go out in declaration order, and the method stops at the first failing write,
            // leaving the earlier fields already in destBuf.
            iRet = destBuf.writeInt32(this.iRobotPlayerID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            
            iRet = destBuf.writeInt32(this.iBp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            
            iRet = destBuf.writeInt32(this.iFightTankBp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            // The nested record is packed with the already clamped cutVer, between the three
            // scalar fields and the list.
            iRet = this.stPlayerInfo.pack(ref destBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            { //array dim RobotList, Int32
            
                Int32 loopi0;
                // Exactly six entries are written whatever values RobotList holds, so the list
                // part of the record always has the same length.
                for (loopi0 = 0; loopi0 < 6; ++loopi0)
                {
                    iRet = destBuf.writeInt32(this.RobotList[loopi0]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                    
                }
                
            }
            return iRet;        
        }
        
        /// <summary>
        /// Uses the same buffer checks as pack, but usedSize is set from the read buffer even when
        /// unpacking fails, so it shows how far reading got before the error.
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
        
        /// <summary>
        /// Mirror of pack: reads the fields back in the same order and overwrites this object in
        /// place. On an error, the fields read so far keep their new values and the rest keep their
        /// old ones.
        /// </summary>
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
            
            iRet = srcBuf.readInt32(ref this.iRobotPlayerID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt32(ref this.iBp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt32(ref this.iFightTankBp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            iRet = this.stPlayerInfo.unpack(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            { //array dim RobotList, Int32
            
                Int32 loopi0;
                for (loopi0 = 0; loopi0 < 6; ++loopi0)
                {
                    // Reads straight into the existing array element, which depends on RobotList
                    // having at least six slots.
                    iRet = srcBuf.readInt32(ref this.RobotList[loopi0]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                    
                }
                
            }
            return iRet;        
        }
        
        /// <summary>
        /// Wraps the buffer load overload, with the same buffer checks and usedSize behaviour as
        /// unpack.
        /// </summary>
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
        /// Reads the same fields in the same order as unpack. It differs in two ways: it calls
        /// disableEndian on the source buffer before reading, and it uses load rather than unpack
        /// for stPlayerInfo.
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
            
            iRet = srcBuf.readInt32(ref this.iRobotPlayerID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt32(ref this.iBp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            
            iRet = srcBuf.readInt32(ref this.iFightTankBp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            iRet = this.stPlayerInfo.load(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            { //array dim RobotList, Int32
            
                Int32 loopi0;
                for (loopi0 = 0; loopi0 < 6; ++loopi0)
                {
                    iRet = srcBuf.readInt32(ref this.RobotList[loopi0]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                    
                }
                
            }
            return iRet;        
        }

        /// <summary>
        /// Builds the text in a fresh TdrVisualBuf and copies it into buffer even when visualizing
        /// fails partway, so buffer can hold a partial dump.
        /// </summary>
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
        /// Writes one labelled line for each scalar, then a header for stPlayerInfo followed by its
        /// own dump, then the list values, and finally a separator.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, 
                                            int indent, 
                                            char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                                                "[iRobotPlayerID]", 
                                                "{0:d}", 
                                                this.iRobotPlayerID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                                                "[iBp]", 
                                                "{0:d}", 
                                                this.iBp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                                                "[iFightTankBp]", 
                                                "{0:d}", 
                                                this.iFightTankBp);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                                                "[stPlayerInfo]", true);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // A negative indent is passed on unchanged; otherwise the nested record is indented
            // one level deeper, so indent 2 here gives 3 for stPlayerInfo's fields.
            if(0 > indent)
            {
                iRet = this.stPlayerInfo.visualize(ref destBuf,indent, separator);
            }
            else
            {
                iRet = this.stPlayerInfo.visualize(ref destBuf,indent+1, separator);
            }
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            
            // Prints the RobotList label with a count of 6; the loop below then appends the values
            // to the same output.
            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, 
                                                 "[RobotList]", 6);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            { //array dim RobotList, Int32
            
                Int32 loopi0;
                for (loopi0 = 0; loopi0 < 6; ++loopi0)
                {
                    // Each value is preceded by a space, so six slots such as
                    // 1,2,3,4,5,6 come out as " 1 2 3 4 5 6".
                    iRet = destBuf.sprintf(" {0:d}", this.RobotList[loopi0]);
                    if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return iRet;
                    }
                }
                
            }
            // The trailing separator ends the list output begun by printArray.
            iRet = destBuf.sprintf("{0}", separator);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            return iRet;
        }
        
        /// <summary>
        /// Rejects an empty array or a size beyond its length, then passes to the buffer overload.
        /// That overload reads nothing, leaves sizeInfo unchanged and always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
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
