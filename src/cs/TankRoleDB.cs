/*
 * Serializes a tank record, with six TankArmDB entries and up to five nested RaiderDB records, to
 * and from a TDR byte buffer, and renders it as indented text. After mapping the cut version into
 * 1 to 67, each serializer handles six scalar fields and then version-gated parts: arms from 4,
 * raider count and list from 12, wBp from 22, bFortStatus from 44, wAIID from 67. pack and unpack
 * process only bRaiderNum raiders, while load always reads five. The cut version is passed
 * unchanged to nested arms and raiders, which clamp it against their own current versions.
 */
using tsf4g_tdr_csharp;


namespace cs 
{
    /// <summary>
    /// Owns its arm and raider arrays; the constructor fills both, so the serializers can call into
    /// every slot without creating objects first.
    /// </summary>
    public class TankRoleDB : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public int iID; /* 坦克id,数据库唯一id */
        /// <summary>
        /// Unlike RaiderDB's unsigned dwCreateTime, this creation time is written and read as a
        /// signed 32-bit value.
        /// </summary>
        public int iCreateTime;
        public int iXp; /* 坦克经验 */
        public short nLevel; /* 大师阶段, 范围[1,100]， 一阶1级，二阶20级，三阶40级，四阶60级，五阶80级 */
        public sbyte chRank; /* 大师阶级 */
        public sbyte chStar; /* 坦克星级，范围[1,5] */
        /// <summary>
        /// Always six entries; every serializer iterates indexes 0 to 5 without checking Length.
        /// </summary>
        public TankArmDB[] astArm; /* 装备列表 */
        /// <summary>
        /// Decides how many raiders pack, unpack and visualize process; values above 5 are rejected
        /// with TDR_ERR_REFER_SURPASS_COUNT.
        /// </summary>
        public byte bRaiderNum; /* 雇工信息[0,5] */
        /// <summary>
        /// Five slots by default; unpack replaces it only when it is shorter than bRaiderNum, and
        /// load only when it has fewer than five entries.
        /// </summary>
        public RaiderDB[] astRaiderList;
        public ushort wBp; /* 战斗力 */
        public byte bFortStatus; /* 要塞状态0-普通1-守卫堡垒2-远征要塞 */
        public ushort wAIID; /* 坦克管理AI ID */

        /// <summary>
        /// Creating every arm and raider here lets unpack and load fill existing objects in place.
        /// </summary>
        public TankRoleDB()
        {
            astArm = new TankArmDB[6];
            for (int i = 0; i < 6; i++)
                astArm[i] = new TankArmDB();
            astRaiderList = new RaiderDB[5];
            for (int i = 0; i < 5; i++)
                astRaiderList[i] = new RaiderDB();
        }

        /* 基本版本和当前版本 */
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 67;

        /// <summary>
        /// Each VERSION_ constant is the lowest cut version whose layout contains that field.
        /// Example: at cutVer 20 the arms and raiders are included, but wBp, bFortStatus and wAIID
        /// are omitted.
        /// </summary>
        public static readonly uint VERSION_astArm = 4;
        /// <summary>
        /// Count and list share version 12, so any data that lacks the count also lacks the list.
        /// </summary>
        public static readonly uint VERSION_bRaiderNum = 12;
        public static readonly uint VERSION_astRaiderList = 12;
        public static readonly uint VERSION_wBp = 22;
        public static readonly uint VERSION_bFortStatus = 44;
        public static readonly uint VERSION_wAIID = 67;
        /// <summary>
        /// Returns success without touching any field; unpack and load do not call it on this
        /// record itself.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Same contract as RaiderDB's byte-array pack: the size is checked against the array, and
        /// buffer and usedSize are updated only when packing succeeds.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);

            if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }

        /// <summary>
        /// Field order here defines the layout read back by unpack and load; bRaiderNum has to
        /// precede the raider list, because unpack uses it to know how many raider records follow.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // Example: a cutVer of 0 or 100 becomes 67, so every gated part below is written.
            if (0 == cutVer || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer){
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
			
            iRet = destBuf.writeInt32( iID );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = destBuf.writeInt32( iCreateTime );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = destBuf.writeInt32( iXp );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = destBuf.writeInt16( nLevel );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = destBuf.writeInt8( chRank );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = destBuf.writeInt8( chStar );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }
            if (VERSION_astArm <= cutVer) {

                // The six arms are written back to back, each with the same cutVer.
                for (int i =0; i < 6; ++i) {

                    iRet = astArm[i].pack(ref destBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                        return iRet;
                    }
                }
            }
            if (VERSION_bRaiderNum <= cutVer) {
                iRet = destBuf.writeUInt8( bRaiderNum );
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            if (VERSION_astRaiderList <= cutVer) {
                // Two guards run before any raider is written: a count above 5 fails, and a count
                // larger than the array fails with TDR_ERR_VAR_ARRAY_CONFLICT.
                if (5 < bRaiderNum){
                    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
                if (astRaiderList.Length < bRaiderNum){
                    return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
                }
                // Only the first bRaiderNum raiders are written; with a count of 2, slots 2 to 4
                // are left out entirely. Each RaiderDB clamps a cutVer of 67 to its own 22, so
                // each raider still ends with its wBp.
                for (int i =0; i < this.bRaiderNum; ++i) {

                    iRet = astRaiderList[i].pack(ref destBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                        return iRet;
                    }
                }
            }
            if (VERSION_wBp <= cutVer) {
                iRet = destBuf.writeUInt16( wBp );
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            if (VERSION_bFortStatus <= cutVer) {
                iRet = destBuf.writeUInt8( bFortStatus );
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            if (VERSION_wAIID <= cutVer) {
                iRet = destBuf.writeUInt16( wAIID );
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// usedSize is taken from the read buffer whether or not unpacking succeeded.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();	

            return iRet;
        }

        /// <summary>
        /// Reads the layout that pack writes at the same cut version, overwrites fields in place
        /// and returns at the first failure, which can leave the object partly updated.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer){
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt32( ref iID );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = srcBuf.readInt32( ref iCreateTime );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = srcBuf.readInt32( ref iXp );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = srcBuf.readInt16( ref nLevel );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = srcBuf.readInt8( ref chRank );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = srcBuf.readInt8( ref chStar );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }
            if (VERSION_astArm <= cutVer) {

                for (int i =0; i < 6; ++i) {

                    iRet = astArm[i].unpack(ref srcBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                        return iRet;
                    }
                }
            } else {
                // Data older than version 4 holds no arms, so construct is called on each existing
                // arm instead of reading it.
                for (int i = 0; i < 6; i++) {
                    iRet = astArm[i].construct();
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                        return iRet;
                    }
                }
            }
            if (VERSION_bRaiderNum <= cutVer) {
                iRet = srcBuf.readUInt8( ref bRaiderNum );
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } else {
                // Older data has no count, so the count becomes 0 and no raider is read.
                bRaiderNum = 0;
            }
            if (VERSION_astRaiderList <= cutVer) {
                // A count above 5 read from the data is rejected before anything is allocated or
                // read.
                if (5 < bRaiderNum){
                    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
                // Grows the array only when it cannot hold the count, and then to exactly
                // bRaiderNum entries; for example, a count of 3 with a length-2 array gives a new
                // array of three fresh RaiderDB objects.
                if (astRaiderList.Length < bRaiderNum) {
                    astRaiderList = new RaiderDB[this.bRaiderNum];
                    for (int i = 0; i < this.bRaiderNum; i++)
                        astRaiderList[i] = new RaiderDB();
                }
                // Slots at or beyond bRaiderNum are not touched and keep whatever they held
                // before.
                for (int i =0; i < this.bRaiderNum; ++i) {

                    iRet = astRaiderList[i].unpack(ref srcBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                        return iRet;
                    }
                }
            } else {
                if (5 < bRaiderNum){
                    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
                for (int i = 0; i < this.bRaiderNum; i++) {
                    iRet = astRaiderList[i].construct();
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                        return iRet;
                    }
                }
            }
            if (VERSION_wBp <= cutVer) {
                iRet = srcBuf.readUInt16( ref wBp );
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } else {
                // Each field missing from older data is zeroed, so no value from an earlier use of
                // this object survives.
                wBp = 0;
            }
            if (VERSION_bFortStatus <= cutVer) {
                iRet = srcBuf.readUInt8( ref bFortStatus );
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } else {
                bFortStatus = 0;
            }
            if (VERSION_wAIID <= cutVer) {
                iRet = srcBuf.readUInt16( ref wAIID );
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } else {
                wAIID = 0;
            }
            return iRet;
        }

        /// <summary>
        /// Same buffer checks as the unpack wrapper, but routes to load; usedSize is set even on
        /// failure.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();	

            return iRet;
        }

        /// <summary>
        /// Same field order as unpack, but it first calls disableEndian on the shared read buffer
        /// and reads nested arms and raiders with load.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();	

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer) {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer){
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt32( ref iID );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = srcBuf.readInt32( ref iCreateTime );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = srcBuf.readInt32( ref iXp );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = srcBuf.readInt16( ref nLevel );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = srcBuf.readInt8( ref chRank );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = srcBuf.readInt8( ref chStar );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }
            if (VERSION_astArm <= cutVer) {

                for (int i =0; i < 6; ++i) {

                    iRet = astArm[i].load(ref srcBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                        return iRet;
                    }
                }
            } else {
                for (int i = 0; i < 6; i++) {
                    iRet = astArm[i].construct();
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                        return iRet;
                    }
                }
            }
            if (VERSION_bRaiderNum <= cutVer) {
                iRet = srcBuf.readUInt8( ref bRaiderNum );
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } else {
                bRaiderNum = 0;
            }
            if (VERSION_astRaiderList <= cutVer) {
                // load treats the raider list as fixed length: it makes sure five slots exist and
                // reads all five regardless of bRaiderNum. Data read here must therefore hold five
                // raider records even when the count is smaller.
                if (astRaiderList.Length < 5) {
                    astRaiderList = new RaiderDB[5];
                    for (int i = 0; i < 5; i++)
                        astRaiderList[i] = new RaiderDB();
                }
                for (int i =0; i < 5; ++i) {

                    iRet = astRaiderList[i].load(ref srcBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                        return iRet;
                    }
                }
            } else {
                // Below version 12, construct is called on all five raider slots instead of
                // reading them.
                for (int i = 0; i < 5; ++i) {

                    iRet = astRaiderList[i].construct();
                    if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                        return iRet;
                    }
                }
            }
            if (VERSION_wBp <= cutVer) {
                iRet = srcBuf.readUInt16( ref wBp );
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } else {
                wBp = 0;
            }
            if (VERSION_bFortStatus <= cutVer) {
                iRet = srcBuf.readUInt8( ref bFortStatus );
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } else {
                bFortStatus = 0;
            }
            if (VERSION_wAIID <= cutVer) {
                iRet = srcBuf.readUInt16( ref wAIID );
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } else {
                wAIID = 0;
            }
            return iRet;
        }

        /// <summary>
        /// Builds a fresh TdrVisualBuf and returns its text through buffer, together with the
        /// status from the other overload.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            
            TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            
            return iRet;
        }

        /// <summary>
        /// Prints every field in layout order, including those that a lower cut version leaves out,
        /// so records from older data show their zeroed values.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCreateTime]", "{0:d}", iCreateTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iXp]", "{0:d}", iXp);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nLevel]", "{0:d}", nLevel);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chRank]", "0x{0:x2}", chRank);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chStar]", "0x{0:x2}", chStar);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            // Null arm slots are skipped; each printed arm is labeled with its index and indented
            // one level deeper unless indent is negative.
            for (int i=0; i < 6; ++i) {

                if (null == astArm[i]) {
                    continue;
                }
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astArm]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                if (0 > indent) {
                    iRet = astArm[i].visualize(ref destBuf, indent, separator);
                } else {
                    iRet = astArm[i].visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } 

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bRaiderNum]", "0x{0:x2}", bRaiderNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }
            // A count above 5 stops the output with an error after the count itself has been
            // printed and before any raider.
            if (5 < bRaiderNum) {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Only the first bRaiderNum raiders are shown, which matches what pack writes.
            for (int i=0; i < bRaiderNum; ++i) {

                if (null == astRaiderList[i]) {
                    continue;
                }
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astRaiderList]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                if (0 > indent) {
                    iRet = astRaiderList[i].visualize(ref destBuf, indent, separator);
                } else {
                    iRet = astRaiderList[i].visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } 

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wBp]", "{0:d}", wBp);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bFortStatus]", "0x{0:x2}", bFortStatus);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wAIID]", "{0:d}", wAIID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Checks the buffer length, then delegates to the overload below.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);	
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without setting sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
