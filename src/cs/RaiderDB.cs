/*
 * Serializes one raider record to and from a TDR byte buffer, and renders it as indented text.
 * Each pack, unpack and load entry point first clamps the requested cut version, turning 0 or
 * anything above 22 into 22. It then handles the eight scalar fields in a fixed order, then the
 * four SkillDB entries, and finally wBp only when the clamped version reaches 22. The byte[]
 * overloads check the buffer, wrap it in a read or write buffer and delegate to the buffer
 * overloads, which stop at the first error reported by a field or a nested SkillDB. Writer and
 * reader must use the same cut version, because the layout depends on it.
 */
using tsf4g_tdr_csharp;


namespace cs 
{
    /// <summary>
    /// Implements the TDR packing interfaces so that a containing record such as TankRoleDB can
    /// nest it by calling pack, unpack, load, construct and visualize with a shared buffer.
    /// </summary>
    public class RaiderDB : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public int iID; /* 数据库唯一id */
        public uint dwCreateTime;
        public sbyte chRaiderRole;
        public short nLevel;
        public sbyte chRank;
        public sbyte chStar;
        public int iXp;
        /// <summary>
        /// Stored and serialized as its own byte; pack, unpack and load still process all four
        /// astSkill entries whatever its value.
        /// </summary>
        public byte bSkillNum;
        /// <summary>
        /// Fixed at four entries by the constructor; the serializers index 0 to 3 and call into
        /// each slot directly, so a shorter array or a null slot makes them throw.
        /// </summary>
        public SkillDB[] astSkill;
        /// <summary>
        /// Written and read only when the clamped cut version is at least VERSION_wBp; unpack and
        /// load set it to 0 otherwise.
        /// </summary>
        public ushort wBp; /* 战斗力 */

        /// <summary>
        /// Allocates every skill slot up front so that unpack and load fill existing objects in
        /// place instead of creating them.
        /// </summary>
        public RaiderDB()
        {
            astSkill = new SkillDB[4];
            for (int i = 0; i < 4; i++)
                astSkill[i] = new SkillDB();
        }

        /* 基本版本和当前版本 */
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// Every serializer below treats a cut version of 0, or one above this value, as this
        /// value.
        /// </summary>
        public static readonly uint CURRVERSION = 22;

        /// <summary>
        /// First version whose layout contains wBp; because it equals CURRVERSION, only a caller
        /// asking for a cut version from 1 to 21 gets a record without it.
        /// </summary>
        public static readonly uint VERSION_wBp = 22;
        /// <summary>
        /// Resets no field and always reports success; TankRoleDB calls it on raider slots that it
        /// does not read from the stream.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Byte-array entry point: rejects a null or empty buffer, or a size larger than the array,
        /// then packs through a TdrWriteBuf over the first size bytes.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
            {
                 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);

            // buffer and usedSize change only on success; on any error the caller's values are
            // left as they were.
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet) {
                // buffer is reassigned to whatever array the write buffer reports as its start.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }

        /// <summary>
        /// Writes fields in declaration order; unpack and load consume exactly this order, so
        /// adding or moving a field here must be mirrored in both of them and in visualize.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // Example: a cutVer of 0 or 30 becomes 22 and wBp is written; a cutVer of 21 stays 21
            // and the record ends after the skills.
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

            iRet = destBuf.writeUInt32( dwCreateTime );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = destBuf.writeInt8( chRaiderRole );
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

            iRet = destBuf.writeInt32( iXp );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = destBuf.writeUInt8( bSkillNum );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            // All four skills are packed regardless of bSkillNum, each with the same cutVer, so
            // SkillDB applies its own version rules to it.
            for (int i =0; i < 4; ++i) {

                iRet = astSkill[i].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            if (VERSION_wBp <= cutVer) {
                iRet = destBuf.writeUInt16( wBp );
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Reads from the first size bytes of buffer; usedSize is updated from the read buffer
        /// whether or not unpacking succeeded.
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
        /// Mirror of pack: overwrites this object's fields in the same order and returns at the
        /// first failed read, which can leave earlier fields updated and later ones holding their
        /// old values.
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

            iRet = srcBuf.readUInt32( ref dwCreateTime );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = srcBuf.readInt8( ref chRaiderRole );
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

            iRet = srcBuf.readInt32( ref iXp );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = srcBuf.readUInt8( ref bSkillNum );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            // Fills the four existing SkillDB objects in place, independent of the bSkillNum just
            // read.
            for (int i =0; i < 4; ++i) {

                iRet = astSkill[i].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            }
            if (VERSION_wBp <= cutVer) {
                iRet = srcBuf.readUInt16( ref wBp );
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } else {
                // An older layout carries no wBp, so it is zeroed rather than left with a value
                // from an earlier use of this object.
                wBp = 0;
            }
            return iRet;
        }

        /// <summary>
        /// Same buffer checks as the unpack wrapper, but routes to load.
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
        /// Reads the same layout as unpack, but first calls disableEndian on the read buffer and
        /// calls load rather than unpack on each SkillDB; the nested loads read from this same
        /// buffer object.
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

            iRet = srcBuf.readUInt32( ref dwCreateTime );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = srcBuf.readInt8( ref chRaiderRole );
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

            iRet = srcBuf.readInt32( ref iXp );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            iRet = srcBuf.readUInt8( ref bSkillNum );
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
            }

            for (int i =0; i < 4; ++i) {

                iRet = astSkill[i].load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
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
        /// Prints each field with its bracketed name; single-byte fields use the two-digit hex
        /// format and wider fields use decimal.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwCreateTime]", "{0:d}", dwCreateTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chRaiderRole]", "0x{0:x2}", chRaiderRole);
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

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iXp]", "{0:d}", iXp);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bSkillNum]", "0x{0:x2}", bSkillNum);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                return iRet;
            }

            // Skips null slots, labels each skill with its index and nests it one indent level
            // deeper; a negative indent is passed on unchanged.
            for (int i=0; i < 4; ++i) {

                if (null == astSkill[i]) {
                    continue;
                }
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astSkill]", i, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
                if (0 > indent) {
                    iRet = astSkill[i].visualize(ref destBuf, indent, separator);
                } else {
                    iRet = astSkill[i].visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet) {
                    return iRet;
                }
            } 

            // wBp is printed whatever version produced the data, so a record unpacked at a cut
            // version below 22 shows 0.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wBp]", "{0:d}", wBp);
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
        /// No size information is defined for this record, so the call always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
