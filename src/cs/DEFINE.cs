/*
 * Serializes two message records to and from byte buffers and renders them as text. CSTankRoleOpS
 * writes a 16-bit wEno and an 8-bit chOp, then passes chOp as the selector to CSTankRoleOpDataS,
 * which encodes at most one of its members: a lazily created sub-record for selectors 1, 3, 4 and
 * 5, a 32-bit integer for selector 2, and nothing for any other value. TankArmLevelUpC is a flat
 * record of four 16-bit integers. Each byte-array entry point wraps the array in a TdrWriteBuf,
 * TdrReadBuf or TdrVisualBuf and forwards to a buffer overload. Every step stops at the first
 * error code that is not TDR_NO_ERROR and returns it.
 */
using System;

namespace cs
{
    /// <summary>
    /// Union-style holder: only the member chosen by the caller's selector is read, written or
    /// printed, and the selector itself is never stored here. The enclosing record must supply the
    /// same selector on write and on read, or the bytes are decoded as the wrong member.
    /// </summary>
    public class CSTankRoleOpDataS
    {
        /// <summary>
        /// Version bounds used to clamp cutVer in pack, unpack and load; visualize and construct
        /// ignore them.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 67;

        public CSTankActiveS stActive; /*坦克激活信息 1*/
        public int iSelFightTankID; /*@{@"desc":"选择出战坦克ID"} 2*/
        public CSLevelUpS stLevelUp; /*@{@"desc":"等级提升信息"} 3*/
        public CSPowerUpS stRankUp; /*@{@"desc":"坦克阶数提升信息"} 4*/
        public CSPowerUpS stStarUp; /*@{@"desc":"坦克星级提升信息"} 5*/

        /// <summary>
        /// Maps a selector to its sub-record, creating it on first use so that unpack or load can
        /// fill a member that was never set. For example, select(4) on a fresh object creates
        /// stRankUp and returns it, and a later select(4) returns that same object.
        /// </summary>
        public tsf4g_csharp_interface select(Int64 selector)
        {
            switch (selector)
            {
                case 1: /*stActive*/
                    {
                        if (null == stActive)
                        {
                            stActive = new CSTankActiveS();
                        }
                        return stActive;
                    }
                case 3: /*stLevelUp*/
                    {
                        if (null == stLevelUp)
                        {
                            stLevelUp = new CSLevelUpS();
                        }
                        return stLevelUp;
                    }
                case 4: /*stRankUp*/
                    {
                        if (null == stRankUp)
                        {
                            stRankUp = new CSPowerUpS();
                        }
                        return stRankUp;
                    }
                case 5: /*stStarUp*/
                    {
                        if (null == stStarUp)
                        {
                            stStarUp = new CSPowerUpS();
                        }
                        return stStarUp;
                    }
                // Selector 2 lands here as well, because iSelFightTankID is a value field with no
                // sub-record; each caller checks for 2 itself after getting null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Resets only the selected member, either through the sub-record's own construct or by
        /// zeroing iSelFightTankID for selector 2. Any other selector changes nothing and reports
        /// success. Calling it for selectors 1, 3, 4 or 5 creates that member if it is missing.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct(Int64 selector)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface tempUnion = select(selector);
            if (null != tempUnion)
            {
                return tempUnion.construct();
            }
            if (2==selector)
            {
                iSelFightTankID = 0;
            }

            return ret;
        }



        /// <summary>
        /// Byte-array entry for writing one member. size must be positive and no larger than
        /// buffer.Length, or the method returns TDR_ERR_INVALID_BUFFER_PARAMETER before it writes
        /// anything.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(
            Int64 selector, 
            ref byte[] buffer, int size, 
            ref int usedSize, uint cutVer)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(selector, ref destBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // buffer and usedSize are replaced only on success, so after a failed write the
                // caller still holds its original array and its old usedSize.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }

        /// <summary>
        /// Writes only the selected member, with no tag or length before it, so the reader must
        /// know the selector from elsewhere.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(
            Int64 selector,
            ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, 
            uint cutVer)
        {
            // A cutVer of 0 or above 67 becomes 67, so 0 means "current version". A cutVer of 30
            // passes through unchanged to the sub-record's pack.
            if (CURRVERSION < cutVer || 0 == cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            {
                // Sub-record selectors return here with the sub-record's own result, so the
                // selector 2 branch below is reached only when select gave null.
                tsf4g_csharp_interface tempUnion = select(selector);
                if (null != tempUnion)
                {
                    return tempUnion.pack(ref destBuf, cutVer);
                }
                // Selector 2 adds four bytes, from the 32-bit write.
                if (2==selector)
                {			
                    ret = destBuf.writeInt32(iSelFightTankID);
                    if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                    {
                        return ret;
                    }
                }

            }

            // An unknown selector, such as 0 or 6, writes zero bytes and still reports success.
            return ret;
        }

        /// <summary>
        /// Byte-array entry for reading one member. Unlike pack, usedSize is set from the read
        /// buffer even when decoding fails, so it shows how far the read got.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(
            Int64 selector,
            ref byte[] buffer, int size, 
            ref int usedSize, uint cutVer)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Reads back what pack wrote for the same selector, applying the same cutVer clamp. For
        /// sub-record selectors the read is fully delegated, and the member is created first by
        /// select if it was null.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(
            Int64 selector,
            ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
            uint cutVer)
        {
            if (CURRVERSION < cutVer || 0 == cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            {
                tsf4g_csharp_interface tempUnion = select(selector);
                if (null != tempUnion)
                {
                    return tempUnion.unpack(ref srcBuf, cutVer);
                }
                if (2==selector)
                {			
                    // Stores straight into iSelFightTankID. An unknown selector consumes no bytes
                    // and leaves every field as it was.
                    ret = srcBuf.readInt32(ref iSelFightTankID);
                    if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                    {
                        return ret;
                    }
                }

            }

            return ret;
        }

        /// <summary>
        /// Same buffer checks and usedSize reporting as the unpack wrapper, but it forwards to
        /// load.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(
            Int64 selector,
            ref byte[] buffer, int size, 
            ref int usedSize, uint cutVer)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }


        /// <summary>
        /// Reads the same layout as unpack. The only difference is that it first calls
        /// disableEndian on srcBuf, before any value is read, and sub-records are read through
        /// their own load.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(
            Int64 selector,
            ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
            uint cutVer)
        {
            srcBuf.disableEndian();
            if (CURRVERSION < cutVer || 0 == cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            {
                tsf4g_csharp_interface tempUnion = select(selector);
                if (null != tempUnion)
                {
                    return tempUnion.load(ref srcBuf, cutVer);
                }
                if (2==selector)
                {			
                    ret = srcBuf.readInt32(ref iSelFightTankID);
                    if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                    {
                        return ret;
                    }
                }

            }

            return ret;
        }


        /// <summary>
        /// Builds a fresh text buffer and always copies its contents into buffer, even when
        /// printing failed partway.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(
            Int64 selector,
            ref string buffer, 
            int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(selector, ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// Prints only the selected member at the indent it receives. An unknown selector prints
        /// nothing and returns success.
        /// </summary>
        public
		tsf4g_tdr_csharp.TdrError.ErrorType visualize(
            Int64 selector,
            ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, 
            int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            {
                    {
                        tsf4g_csharp_interface tempUnion = select(selector);
                        if (null != tempUnion)
                        {
                            return tempUnion.visualize(ref destBuf, indent, separator);
                        }
                        if (2==selector)
                        {			
                            // Selector 2 is printed as a single labelled decimal line.
                            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iSelFightTankID]", "{0:d}", iSelFightTankID);
                            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                            {
                                return ret;
                            }
                        }

                }

            }

            return ret;
        }

    }

    /// <summary>
    /// Message record with the layout wEno (2 bytes), chOp (1 byte), then the member of
    /// stItemOpData that chOp selects. For example, chOp = 2 gives 2 + 1 + 4 = 7 bytes, while chOp
    /// = 0 gives only 3 bytes.
    /// </summary>
    public class CSTankRoleOpS : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Clamp bounds for cutVer; the clamped value is also passed down to stItemOpData.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 67;

        /// <summary>
        /// Written first and read first; no other code in this record depends on its value.
        /// </summary>
        public UInt16 wEno;
        /// <summary>
        /// Also serves as the union selector. As a signed byte it ranges from -128 to 127, and any
        /// value other than 1 to 5 selects nothing.
        /// </summary>
        public SByte chOp;
        /// <summary>
        /// Created in the constructor, so pack, unpack and visualize can call it without a null
        /// check, unless a caller later assigns null.
        /// </summary>
        public CSTankRoleOpDataS stItemOpData;

        /// <summary>
        /// Only stItemOpData is allocated; its own members stay null until selected.
        /// </summary>
        public CSTankRoleOpS()
        {
            stItemOpData = new CSTankRoleOpDataS();

        }

        /// <summary>
        /// Reports success without touching wEno, chOp or stItemOpData.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array, before any write
        /// happens. buffer and usedSize change only when the write succeeds.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(
            ref byte[] buffer, int size, 
            ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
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

		/// <summary>
		/// Field order is fixed by the wire layout: wEno, then chOp, then the selected member.
		/// Reordering these writes would break unpack and load, which read in the same order.
		/// </summary>
		public
		tsf4g_tdr_csharp.TdrError.ErrorType pack(
            ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
            // For example, cutVer 0 and cutVer 100 are both treated as 67.
            if (CURRVERSION < cutVer || 0 == cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = destBuf.writeUInt16(wEno);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt8(chOp);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            {
                // The selector is widened from the signed byte, so chOp = -1 becomes -1, matches
                // no case in the union, and the record ends after its three header bytes.
                Int64 selector = chOp;
                ret = stItemOpData.pack(selector, ref destBuf, cutVer);
                if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }

            return ret;
        }

		/// <summary>
		/// Same input checks as the pack wrapper, but usedSize is updated whether or not decoding
		/// succeeds.
		/// </summary>
		public
		tsf4g_tdr_csharp.TdrError.ErrorType unpack(
            ref byte[] buffer, int size, 
            ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Fills the fields in wire order. Each read overwrites the field in place, so a failure
        /// partway leaves earlier fields updated and later ones unchanged.
        /// </summary>
        public
		tsf4g_tdr_csharp.TdrError.ErrorType unpack(
            ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
            uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	
            if (CURRVERSION < cutVer || 0 == cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readUInt16(ref wEno);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            // chOp must be decoded before the union, because its freshly read value decides which
            // member is parsed next.
            ret = srcBuf.readInt8(ref chOp);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            {
                Int64 selector = chOp;
                ret = stItemOpData.unpack(selector, ref srcBuf, cutVer);
                if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }

            return ret;
        }

        /// <summary>
        /// Forwards to load after the same null, empty and size checks used by pack and unpack.
        /// </summary>
        public
		tsf4g_tdr_csharp.TdrError.ErrorType load(
            ref byte[] buffer, int size, 
            ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

		/// <summary>
		/// Same sequence as unpack, but disableEndian is called on srcBuf before the first read,
		/// and the union is read through its load.
		/// </summary>
		public
		tsf4g_tdr_csharp.TdrError.ErrorType load(
            ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
            uint cutVer)
        {
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
            if (CURRVERSION < cutVer || 0 == cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readUInt16(ref wEno);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt8(ref chOp);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            {
                Int64 selector = chOp;
                ret = stItemOpData.load(selector, ref srcBuf, cutVer);
                if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }

            return ret;
        }

        /// <summary>
        /// The text is copied out to buffer even when an error stops printing early.
        /// </summary>
        public
		tsf4g_tdr_csharp.TdrError.ErrorType visualize(
            ref string buffer, 
            int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// Prints the two header fields, a label line for stItemOpData, and then the selected
        /// member one level deeper.
        /// </summary>
        public
		tsf4g_tdr_csharp.TdrError.ErrorType visualize(
            ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, 
            int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wEno]", "{0:d}", wEno);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            // chOp is shown as two hex digits, for example 5 prints as 0x05. A negative value
            // prints in two's complement, so -1 prints as 0xff.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOp]", "0x{0:x2}", chOp);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stItemOpData]", true);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            {
                Int64 selector = chOp;
                // A negative indent is passed on unchanged, because adding one would turn -1 into
                // 0, a non-negative indent.
                if (0 > indent)
                {
                    ret = stItemOpData.visualize(selector, ref destBuf, indent, separator);
                }
                else
                {
                    ret = stItemOpData.visualize(selector, ref destBuf, indent + 1, separator);
                }
                if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }
            return ret;
        }
        /// <summary>
        /// Validates the array, then defers to the overload below, which never computes a size.
        /// </summary>
        public
        tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(
            byte[] buffer, int size, 
            ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched.
        /// </summary>
        public
        tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(
            tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
            ref uint sizeInfo )
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
    /// <summary>
    /// Flat record of four signed 16-bit fields, 8 bytes in total, with no selector or optional
    /// parts.
    /// </summary>
    public class TankArmLevelUpC : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// With both bounds at 1, every cutVer, including 0 and any larger value, is clamped to 1.
        /// </summary>
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// The four fields are written and read in declaration order: nTankID, nArmID,
        /// nBeforeLevel, nAfterLevel.
        /// </summary>
        public Int16 nTankID;
        public Int16 nArmID;
        public Int16 nBeforeLevel;
        public Int16 nAfterLevel;


        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Needs a non-empty array whose length is at least size. On success buffer and usedSize
        /// are updated; on failure neither changes.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(
            ref byte[] buffer, int size, 
            ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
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

		/// <summary>
		/// Writes the four 16-bit fields back to back; a failure partway returns at once and leaves
		/// a partial write in destBuf.
		/// </summary>
		public
		tsf4g_tdr_csharp.TdrError.ErrorType pack(
            ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
            if (CURRVERSION < cutVer || 0 == cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = destBuf.writeInt16(nTankID);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt16(nArmID);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt16(nBeforeLevel);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = destBuf.writeInt16(nAfterLevel);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            return ret;
        }

		/// <summary>
		/// Decodes the same four fields, and usedSize reports the bytes consumed even when the read
		/// fails.
		/// </summary>
		public
		tsf4g_tdr_csharp.TdrError.ErrorType unpack(
            ref byte[] buffer, int size, 
            ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Reads must follow pack's order, since the fields carry no names or tags and are placed
        /// by position alone.
        /// </summary>
        public
		tsf4g_tdr_csharp.TdrError.ErrorType unpack(
            ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
            uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	
            if (CURRVERSION < cutVer || 0 == cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readInt16(ref nTankID);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nArmID);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nBeforeLevel);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nAfterLevel);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// Entry point for load, with the same array and size checks as unpack.
        /// </summary>
        public
		tsf4g_tdr_csharp.TdrError.ErrorType load(
            ref byte[] buffer, int size, 
            ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

		/// <summary>
		/// Same reads as unpack, preceded by a call to disableEndian on srcBuf.
		/// </summary>
		public
		tsf4g_tdr_csharp.TdrError.ErrorType load(
            ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
            uint cutVer)
        {
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
            if (CURRVERSION < cutVer || 0 == cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readInt16(ref nTankID);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nArmID);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nBeforeLevel);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = srcBuf.readInt16(ref nAfterLevel);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// Always copies the text built so far into buffer, whatever the result.
        /// </summary>
        public
		tsf4g_tdr_csharp.TdrError.ErrorType visualize(
            ref string buffer, 
            int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }
        /// <summary>
        /// Prints each field as a labelled decimal line at the same indent, stopping at the first
        /// print error.
        /// </summary>
        public
		tsf4g_tdr_csharp.TdrError.ErrorType visualize(
            ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, 
            int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTankID]", "{0:d}", nTankID);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nArmID]", "{0:d}", nArmID);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nBeforeLevel]", "{0:d}", nBeforeLevel);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nAfterLevel]", "{0:d}", nAfterLevel);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// Size lookup is not supported here: after the buffer check, the result always comes from
        /// the overload below.
        /// </summary>
        public
        tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(
            byte[] buffer, int size, 
            ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without setting sizeInfo.
        /// </summary>
        public
        tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(
            tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
            ref uint sizeInfo )
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
