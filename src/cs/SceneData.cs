/*
 * Two record types are converted to and from TDR binary buffers: a role's shop state, made of two
 * counted arrays, and three membership flag bytes. Each type has four paths: pack writes fields in
 * order, unpack reads them back in the same order, load reads a fixed-size layout after calling
 * disableEndian on the buffer, and visualize prints fields as text. A cutVer argument picks the
 * layout version. Zero or anything above CURRVERSION is treated as CURRVERSION, and fields tagged
 * with a later version are left out. Each byte-array overload checks the array, wraps it in a
 * TdrWriteBuf or TdrReadBuf and hands off to the buffer overload.
 */
using UnityEngine;

namespace cs
{
    /// <summary>
    /// Holds up to 128 shop items and up to 10 refresh records. wNum and wShopRefreshNum say how
    /// many leading slots of each array are in use; pack, unpack and visualize only touch those
    /// slots.
    /// </summary>
    public class DBRoleShopData : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public DBRoleShopData()
        {
            // Fills all 128 item slots so that load, which walks every slot, and the counted loops
            // never meet a null entry.
            astRoleShopInfo = new DBRoleShopItem[128];
            for (int i = 0; i < 128; i++)
            {
                astRoleShopInfo[i] = new DBRoleShopItem();
            }

            // Fills all 10 refresh slots for the same reason. Later code also indexes slots 0 to 9
            // directly without a length check.
            astShopRefreshData = new DBShopRefresh[10];
            for (int i = 0; i < 10; i++)
            {
                astShopRefreshData[i] = new DBShopRefresh();
            }
        }

        /// <summary>
        /// Bounds for cutVer. For example, cutVer 0 or 100 is clamped to 69 and uses the full
        /// layout, while cutVer 67 uses the layout without the refresh fields.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 69;

        /// <summary>
        /// Both refresh fields first appear in version 68. With cutVer from 1 to 67, the record is
        /// only wNum followed by the items.
        /// </summary>
        public static readonly uint VERSION_wShopRefreshNum = 68;
        public static readonly uint VERSION_astShopRefreshData = 68;

        /// <summary>
        /// Number of leading astRoleShopInfo entries in use. pack rejects values above 128 or above
        /// the array length.
        /// </summary>
        public ushort wNum;
        public DBRoleShopItem[] astRoleShopInfo;
        /// <summary>
        /// Number of leading astShopRefreshData entries in use, capped at 10. unpack and load reset
        /// it to 0 when reading a layout older than version 68.
        /// </summary>
        public ushort wShopRefreshNum;
        public DBShopRefresh[] astShopRefreshData;

        /// <summary>
        /// Leaves every field as it is and reports success.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array. Only on success are
        /// buffer replaced with destBuf.getBeginPtr() and usedSize set to the bytes written; on
        /// failure usedSize keeps the caller's value.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size,
        ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType terr = pack(ref destBuf, cutVer);

            if (terr == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return terr;
        }
        /// <summary>
        /// Writes wNum, then wNum items, then, for version 68 and later, wShopRefreshNum and that
        /// many refresh records. unpack reads in exactly this order, so the two must change
        /// together.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(
        ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // Clamps cutVer so that callers can pass 0 to mean the current version.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The count is written before it is checked. If a check below fails, destBuf already
            // holds these two bytes and the wrapper reports no usedSize.
            terr = destBuf.writeUInt16(wNum);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }

            // Only the first wNum items are packed. For example, wNum 5 writes items 0 to 4, and
            // slots 5 to 127 are ignored whatever they hold.
            if (128 < wNum)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Catches a caller-supplied array shorter than the count before any indexing could go
            // out of range.
            if (astRoleShopInfo.Length < wNum)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }

            for (int i = 0; i < wNum; i++)
            {

                terr = astRoleShopInfo[i].pack(ref destBuf, cutVer);
                if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return terr;
                }

            }
            // Writes the refresh count only when the target version includes it, so that older
            // readers see the shorter layout.
            if (VERSION_wShopRefreshNum <= cutVer)
            {
                terr = destBuf.writeUInt16(wShopRefreshNum);
                if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return terr;
                }

            }
            if (VERSION_astShopRefreshData <= cutVer)
            {

                // Checks the refresh count against its cap of 10 and then against the array
                // length, mirroring the item checks above.
                if (10 < wShopRefreshNum)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
                if (astShopRefreshData.Length < wShopRefreshNum)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
                }

                for (int i = 0; i < wShopRefreshNum; i++)
                {

                    terr = astShopRefreshData[i].pack(ref destBuf, cutVer);
                    if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return terr;
                    }

                }
            }


            return terr;

        }
        /// <summary>
        /// Sets usedSize from the read buffer even when unpacking fails, so the caller can see how
        /// far reading got.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size,
              ref int usedSize, uint cutVer)
        {

            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType terr = unpack(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
            return terr;
        }
        /// <summary>
        /// Mirror of pack. It reads the count, then exactly that many items into the leading slots.
        /// Slots beyond the count keep whatever they held before.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
            uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The count is read straight into the field, so a failure after this line leaves wNum
            // changed but the items only partly updated.
            terr = srcBuf.readUInt16(ref wNum);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }

            // Rejects a count over 128 before anything is allocated, so a bad input cannot force a
            // large array.
            if (128 < wNum)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Grows the array only when it is shorter than the count, which happens only if a
            // caller replaced it. The new array is exactly wNum long, and earlier entries are
            // dropped.
            if (astRoleShopInfo.Length < wNum)
            {
                astRoleShopInfo = new DBRoleShopItem[wNum];
                for (int i = 0; i < wNum; i++)
                {
                    astRoleShopInfo[i] = new DBRoleShopItem();
                }
            }

            for (int i = 0; i < wNum; i++)
            {

                terr = astRoleShopInfo[i].unpack(ref srcBuf, cutVer);
                if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return terr;
                }

            }
            // When the input predates version 68, the refresh count is forced to 0 so that a value
            // left from an earlier read does not survive.
            if (VERSION_wShopRefreshNum <= cutVer)
            {
                terr = srcBuf.readUInt16(ref wShopRefreshNum);
                if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return terr;
                }

            }
            else
            {
                wShopRefreshNum = 0;
            }
            if (VERSION_astShopRefreshData <= cutVer)
            {

                // Rejects a refresh count over 10 before the array is grown to fit it.
                if (10 < wShopRefreshNum)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
                // As with items, a shorter array is replaced by one of exactly wShopRefreshNum
                // freshly built entries.
                if (astShopRefreshData.Length < wShopRefreshNum)
                {
                    astShopRefreshData = new DBShopRefresh[wShopRefreshNum];
                    for (int i = 0; i < wShopRefreshNum; i++)
                    {
                        astShopRefreshData[i] = new DBShopRefresh();
                    }
                }

                for (int i = 0; i < wShopRefreshNum; i++)
                {

                    terr = astShopRefreshData[i].unpack(ref srcBuf, cutVer);
                    if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return terr;
                    }

                }
            }
            else
            {
                if (10 < wShopRefreshNum)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
                // Older layouts carry no refresh records, so construct is called on the counted
                // slots instead of reading them.
                for (int i = 0; i < wShopRefreshNum; i++)
                {
                    terr = astShopRefreshData[i].construct();
                    if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return terr;
                    }

                }
            }

            return terr;
        }

        /// <summary>
        /// Same checks and usedSize handling as the unpack wrapper, but hands off to the
        /// fixed-layout load.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size,
           ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType terr = load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
            return terr;
        }

        /// <summary>
        /// Unlike unpack, the input must contain every slot: all 128 items and, for version 68 and
        /// later, all 10 refresh records, whatever the counts say. wNum is read but does not limit
        /// how many items are loaded.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
            uint cutVer)
        {
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            terr = srcBuf.readUInt16(ref wNum);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }

            // Makes sure all 128 slots exist before the unconditional loop below indexes them.
            if (astRoleShopInfo.Length < 128)
            {
                astRoleShopInfo = new DBRoleShopItem[128];
                for (int i = 0; i < 128; i++)
                {
                    astRoleShopInfo[i] = new DBRoleShopItem();
                }
            }

            // Always loads 128 items. For example, with wNum 3, slots 3 to 127 are still read from
            // the buffer.
            for (int i = 0; i < 128; i++)
            {

                terr = astRoleShopInfo[i].load(ref srcBuf, cutVer);
                if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return terr;
                }

            }
            // As in unpack, a pre-68 layout has no refresh count, and it is reset to 0.
            if (VERSION_wShopRefreshNum <= cutVer)
            {
                terr = srcBuf.readUInt16(ref wShopRefreshNum);
                if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return terr;
                }

            }
            else
            {
                wShopRefreshNum = 0;
            }
            if (VERSION_astShopRefreshData <= cutVer)
            {

                // Makes sure all 10 refresh slots exist before the fixed loop reads each one.
                if (astShopRefreshData.Length < 10)
                {
                    astShopRefreshData = new DBShopRefresh[10];
                    for (int i = 0; i < 10; i++)
                    {
                        astShopRefreshData[i] = new DBShopRefresh();
                    }
                }

                for (int i = 0; i < 10; i++)
                {

                    terr = astShopRefreshData[i].load(ref srcBuf, cutVer);
                    if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return terr;
                    }

                }
            }
            else
            {
                // For pre-68 layouts, construct is called on slots 0 to 9 with no length check.
                // This relies on the array still having at least 10 entries, as the constructor
                // provides.
                for (int i = 0; i < 10; i++)
                {
                    terr = astShopRefreshData[i].construct();
                    if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return terr;
                    }

                }
            }

            return terr;
        }

        /// <summary>
        /// Builds a fresh TdrVisualBuf and copies its text to buffer even when an error is
        /// returned, so the caller may get partial output.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType terr = visualize(ref destBuf, indent, separator);

            buffer = destBuf.getVisualBuf();
            return terr;
        }

        /// <summary>
        /// Prints wNum, then each used item under an indexed header, then wShopRefreshNum and each
        /// used refresh record. cutVer plays no part here, so both sections are always printed.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(
        ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent,
                                                           separator, "[wNum]", "{0:d}", wNum);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }
            // Stops with an error once the count is printed but is over the cap. The text then
            // ends after the count line.
            if (128 < wNum)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < wNum; i++)
            {

                // Null slots are skipped without a header, so their index never appears in the
                // output.
                if (null == astRoleShopInfo[i])
                {
                    continue;
                }
                terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,
                                                    "[astRoleShopInfo]", i, true);
                if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return terr;
                }

                // A negative indent is passed down unchanged; otherwise nested fields go one level
                // deeper. For example, indent 2 prints the item's fields at 3, while indent -1
                // stays -1.
                if (0 > indent)
                {
                    terr = astRoleShopInfo[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    terr = astRoleShopInfo[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return terr;
                }
            }
            terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wShopRefreshNum]", "{0:d}", wShopRefreshNum);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }
            // Same cap of 10 as pack, checked after the count has been printed.
            if (10 < wShopRefreshNum)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            for (int i = 0; i < wShopRefreshNum; i++)
            {

                if (null == astShopRefreshData[i])
                {
                    continue;
                }
                terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,
                                                    "[astShopRefreshData]", i, true);
                if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return terr;
                }

                if (0 > indent)
                {
                    terr = astShopRefreshData[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    terr = astShopRefreshData[i].visualize(ref destBuf, indent + 1, separator);
                }
                if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return terr;
                }
            }
            return terr;
        }

        /// <summary>
        /// Checks the array length and size, wraps the array and hands off to the overload below.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never assigns sizeInfo, so callers
        /// cannot get a size from this type.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }


    }
    /// <summary>
    /// Fixed three-byte record of membership flags with a single layout version, so cutVer only
    /// passes the clamp and never changes which fields are written or read.
    /// </summary>
    public class DBMemberData : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public DBMemberData()
        {
        }

        /// <summary>
        /// With both bounds at 1, any cutVer, including 0 or 69, is clamped to 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Written and read as single unsigned bytes, in this order: bIsMember, bIsSuperMember,
        /// bMemberGiftFlag.
        /// </summary>
        public byte bIsMember;
        public byte bIsSuperMember;
        public byte bMemberGiftFlag;

        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Same validation and success-only output as DBRoleShopData's pack wrapper.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size,
        ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType terr = pack(ref destBuf, cutVer);

            if (terr == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return terr;
        }
        /// <summary>
        /// Writes the three bytes in field order. Any write error returns at once, leaving the
        /// earlier bytes in destBuf.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(
        ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The order of these writes must match the read order in unpack and load.
            terr = destBuf.writeUInt8(bIsMember);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }

            terr = destBuf.writeUInt8(bIsSuperMember);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }

            terr = destBuf.writeUInt8(bMemberGiftFlag);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }


            return terr;

        }
        /// <summary>
        /// usedSize is set from the read buffer whether or not unpacking succeeded.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size,
              ref int usedSize, uint cutVer)
        {

            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType terr = unpack(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
            return terr;
        }
        /// <summary>
        /// Reads the three bytes in the order pack wrote them. On error, the fields already read
        /// keep their new values.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
            uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            terr = srcBuf.readUInt8(ref bIsMember);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }

            terr = srcBuf.readUInt8(ref bIsSuperMember);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }

            terr = srcBuf.readUInt8(ref bMemberGiftFlag);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }


            return terr;
        }

        /// <summary>
        /// Same wrapper pattern as unpack, handing off to load.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size,
           ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType terr = load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
            return terr;
        }

        /// <summary>
        /// Reads the same three bytes as unpack, but first calls disableEndian on the buffer,
        /// matching load in DBRoleShopData.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
            uint cutVer)
        {
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            terr = srcBuf.readUInt8(ref bIsMember);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }

            terr = srcBuf.readUInt8(ref bIsSuperMember);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }

            terr = srcBuf.readUInt8(ref bMemberGiftFlag);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }


            return terr;
        }

        /// <summary>
        /// Copies the visual text to buffer even when an error is returned.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType terr = visualize(ref destBuf, indent, separator);

            buffer = destBuf.getVisualBuf();
            return terr;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(
        ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // Each flag prints as two hexadecimal digits. For example, a value of 1 shows as 0x01
            // and 255 as 0xff.
            terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent,
                                                           separator, "[bIsMember]", "0x{0:x2}", bIsMember);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }
            terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent,
                                                           separator, "[bIsSuperMember]", "0x{0:x2}", bIsSuperMember);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }
            terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent,
                                                           separator, "[bMemberGiftFlag]", "0x{0:x2}", bMemberGiftFlag);
            if (terr != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return terr;
            }
            return terr;
        }

        /// <summary>
        /// Checks the array length and size and then hands off. The overload below always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unassigned.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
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


    }
}
