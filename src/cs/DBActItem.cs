/*
 * Converts an activity record to and from bytes in two layouts, and also to readable text. pack
 * and unpack use a compact layout: each string gets a 4-byte length that counts its terminating
 * zero, and only the first iActivityArgList_count argument entries are stored. load reads a fixed
 * layout instead: whole 64- or 512-byte string slots and all 10 argument slots. Each byte-array
 * overload checks the buffer, wraps it in a TdrWriteBuf or TdrReadBuf and calls the matching
 * buffer overload, and every form handles the fields in the same order. visualize prints the
 * fields as text, and getSizeInfo always reports that no size information is set.
 */
using System;
using tsf4g_tdr_csharp;

namespace cs
{
    public class DBActItem : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// BASEVERSION and CURRVERSION are both 1, so after clamping every pack, unpack and load
        /// runs at version 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Capacity of szName in bytes, including its terminating zero; pack rejects any name whose
        /// cstrlen is 64 or more, so at most 63 characters go out.
        /// </summary>
        public static readonly uint LENGTH_szName = 64;
        public static readonly uint LENGTH_szMailTitle = 64;
        public static readonly uint LENGTH_szMailContent = 512;

        public Int32 iID;
        /// <summary>
        /// Zero-terminated byte string; unpack grows this array only when the incoming length is
        /// larger than the array, and load replaces it only when it is shorter than 64 bytes.
        /// </summary>
        public byte[] szName=new byte[64];
        public Int16 nActType; /*活动标识*/
        public UInt32 dwBeginTime; /*活动开始时间*/
        public UInt32 dwEndTime; /*活动结束时间*/
        public Byte bCycleType; /*周期类型*/
        public UInt32 dwNodeValue; /*节点值*/
        public UInt32 dwNodeParam; /*节点附加参数*/
        /// <summary>
        /// Number of astActivityArgList entries that pack, unpack and visualize handle; they
        /// require it to be within 0 to 10, while load reads it but still loads all 10 slots.
        /// </summary>
        public int iActivityArgList_count;
        /// <summary>
        /// Ten slots, filled by the constructor; unpack replaces the array only when it holds fewer
        /// entries than the count it reads.
        /// </summary>
        public DBActivityArgInfo[] astActivityArgList = new DBActivityArgInfo[10];
        public byte[] szMailTitle=new byte[64]; /*邮件标题*/
        public byte[] szMailContent=new byte[512]; /*邮件内容*/


        public DBActItem()
        {
			// Pre-filling every slot lets pack, unpack and load call into entries without first
			// checking for null.
			for (int i = 0; i < 10; i++)
                astActivityArgList[i] = new DBActivityArgInfo();
        }

        /// <summary>
        /// Returns success without resetting any field.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array; buffer and usedSize are
        /// updated only when packing succeeds, so on failure both refs keep their old values.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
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

            // cutVer 0 or anything above CURRVERSION becomes CURRVERSION; for example, 0 or 5 both
            // become 1.
            if ((0 == cutVer) || (CURRVERSION < cutVer)) cutVer = CURRVERSION;
            if (BASEVERSION > cutVer) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


            iRet = destBuf.writeInt32(this.iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            // The position of a 4-byte length slot is remembered and reserved, the string and a
            // zero byte are written, and the slot is then filled in. For example, "abc" gives
            // cstrlen 3: 3 bytes plus the zero are written, so the slot receives 4.
            int szNameSizePos = destBuf.getUsedSize();
            iRet = destBuf.reserve(sizeof(UInt32));
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            int szNameBeginPos = destBuf.getUsedSize();
            int szNameCStrLen = TdrTypeUtil.cstrlen(this.szName);
            // The limit is compared against the length without its zero, so the largest accepted
            // name is 63 characters, which takes 64 bytes with the terminator.
            if (szNameCStrLen >= LENGTH_szName)
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            iRet = destBuf.writeCString(this.szName, szNameCStrLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            iRet = destBuf.writeUInt8((byte)0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            int szNameActualSize = destBuf.getUsedSize() - szNameBeginPos;
            iRet = destBuf.writeUInt32((UInt32)szNameActualSize, szNameSizePos);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

			iRet = destBuf.writeInt16(this.nActType);	// 活动标识
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = destBuf.writeUInt32(this.dwBeginTime);	// 活动开始时间
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = destBuf.writeUInt32(this.dwEndTime);	// 活动结束时间
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = destBuf.writeUInt8(this.bCycleType);	// 周期类型
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = destBuf.writeUInt32(this.dwNodeValue);	// 节点值
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = destBuf.writeUInt32(this.dwNodeParam);	// 节点附加参数
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = destBuf.writeInt32(this.iActivityArgList_count);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            // The count must lie between 0 and 10, and the array must hold at least that many
            // entries, before any entry is packed.
            if (0 > this.iActivityArgList_count)
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;

            if (10 < this.iActivityArgList_count)
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

            if (this.astActivityArgList.Length < iActivityArgList_count)
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            // Only the first iActivityArgList_count entries are written, each with the same
            // clamped cutVer; the remaining slots are left out of the stream.
            for (int vari = 0; vari < this.iActivityArgList_count; vari++)
            {
                iRet = this.astActivityArgList[vari].pack(ref destBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            // The mail title uses the same reserve, write and fill-in pattern as szName, with at
            // most 63 characters.
            int szMailTitleSizePos = destBuf.getUsedSize();
            iRet = destBuf.reserve(sizeof(UInt32));	// 邮件标题
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            int szMailTitleBeginPos = destBuf.getUsedSize();
            int szMailTitleCStrLen = TdrTypeUtil.cstrlen(this.szMailTitle);
            if (szMailTitleCStrLen >= LENGTH_szMailTitle)
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            iRet = destBuf.writeCString(this.szMailTitle, szMailTitleCStrLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            iRet = destBuf.writeUInt8((byte)0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            int szMailTitleActualSize = destBuf.getUsedSize() - szMailTitleBeginPos;
            iRet = destBuf.writeUInt32((UInt32)szMailTitleActualSize, szMailTitleSizePos);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            // The mail content follows the same pattern, with at most 511 characters plus the
            // terminating zero.
            int szMailContentSizePos = destBuf.getUsedSize();
            iRet = destBuf.reserve(sizeof(UInt32));	// 邮件内容
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            int szMailContentBeginPos = destBuf.getUsedSize();
            int szMailContentCStrLen = TdrTypeUtil.cstrlen(this.szMailContent);
            if (szMailContentCStrLen >= LENGTH_szMailContent)
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            iRet = destBuf.writeCString(this.szMailContent, szMailContentCStrLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            iRet = destBuf.writeUInt8((byte)0);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            int szMailContentActualSize = destBuf.getUsedSize() - szMailContentBeginPos;
            iRet = destBuf.writeUInt32((UInt32)szMailContentActualSize, szMailContentSizePos);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            return iRet;
        }

        /// <summary>
        /// usedSize is set whether or not unpacking succeeds, so on failure it shows how far
        /// reading got.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // The version is clamped exactly as in pack, so both sides agree on version 1.
            if (0 == cutVer || CURRVERSION < cutVer) cutVer = CURRVERSION;
            if (BASEVERSION > cutVer) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


            iRet = srcBuf.readInt32(ref this.iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            // The length prefix read here must pass five checks: it must fit in the bytes left, be
            // at most 64, be at least 1, end with a zero byte, and equal cstrlen plus 1. For
            // example, prefix 4 with bytes a b c 0 passes, but a 0 c 0 gives 1 + 1 = 2, which does
            // not equal 4, so the string is rejected.
            UInt32 szNameActualSize = (UInt32)0;
            iRet = srcBuf.readUInt32(ref szNameActualSize);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            if (szNameActualSize > srcBuf.getLeftSize())
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            // The array only grows, and only to the prefix size; an array that is already long
            // enough is reused as it is.
            if ((int)szNameActualSize > this.szName.GetLength(0))
            {
                if (szNameActualSize <= LENGTH_szName)
                    this.szName = new byte[szNameActualSize];
                else
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            // A prefix of 0 is rejected here; it is checked before the last-byte test below, which
            // would otherwise index position -1.
            if (1 > szNameActualSize)
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            iRet = srcBuf.readCString(ref this.szName,(Int32)szNameActualSize);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            if (this.szName[szNameActualSize - 1] != 0)
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            int szNameCStrLen = TdrTypeUtil.cstrlen(this.szName) + 1;
            if (szNameActualSize != szNameCStrLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }

			iRet = srcBuf.readInt16(ref this.nActType);	// 活动标识
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = srcBuf.readUInt32(ref this.dwBeginTime);	// 活动开始时间
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = srcBuf.readUInt32(ref this.dwEndTime);	// 活动结束时间
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = srcBuf.readUInt8(ref this.bCycleType);	// 周期类型
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = srcBuf.readUInt32(ref this.dwNodeValue);	// 节点值
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = srcBuf.readUInt32(ref this.dwNodeParam);	// 节点附加参数
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = srcBuf.readInt32(ref this.iActivityArgList_count);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            // The same 0 to 10 range checks as in pack apply, but here they run on the count just
            // read from the stream.
            if (0 > this.iActivityArgList_count)
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;

            if (10 < this.iActivityArgList_count)
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;

            // When the array is shorter than the count, it is replaced by exactly count fresh
            // entries; otherwise the existing entries are overwritten in place.
            if (this.astActivityArgList.Length < iActivityArgList_count)
            {
                this.astActivityArgList = new DBActivityArgInfo[this.iActivityArgList_count];
                for (int i = 0; i < this.iActivityArgList_count; i++)
                    this.astActivityArgList[i] = new DBActivityArgInfo();
            }
            // Only count entries are read, so entries beyond the count keep whatever values they
            // held before.
            for (int vari = 0; vari < this.iActivityArgList_count; vari++)
            {
                iRet = this.astActivityArgList[vari].unpack(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            // The mail title prefix goes through the same five checks as szName, with an upper
            // bound of 64.
            UInt32 szMailTitleActualSize = (UInt32)0;
            iRet = srcBuf.readUInt32(ref szMailTitleActualSize);	// 邮件标题
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            if (szMailTitleActualSize > srcBuf.getLeftSize())
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            if ((int)szMailTitleActualSize > this.szMailTitle.GetLength(0))
            {
                if (szMailTitleActualSize <= LENGTH_szMailTitle)
                    this.szMailTitle = new byte[szMailTitleActualSize];
                else
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            if (1 > szMailTitleActualSize)
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            iRet = srcBuf.readCString(ref this.szMailTitle,(Int32)szMailTitleActualSize);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            if (this.szMailTitle[szMailTitleActualSize - 1] != 0)
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            int szMailTitleCStrLen = TdrTypeUtil.cstrlen(this.szMailTitle) + 1;
            if (szMailTitleActualSize != szMailTitleCStrLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            // The mail content prefix goes through the same checks, with an upper bound of 512.
            UInt32 szMailContentActualSize = (UInt32)0;
            iRet = srcBuf.readUInt32(ref szMailContentActualSize);	// 邮件内容
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            if (szMailContentActualSize > srcBuf.getLeftSize())
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            if ((int)szMailContentActualSize > this.szMailContent.GetLength(0))
            {
                if (szMailContentActualSize <= LENGTH_szMailContent)
                    this.szMailContent = new byte[szMailContentActualSize];
                else
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            if (1 > szMailContentActualSize)
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            iRet = srcBuf.readCString(ref this.szMailContent,(Int32)szMailContentActualSize);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            if (this.szMailContent[szMailContentActualSize - 1] != 0)
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            int szMailContentCStrLen = TdrTypeUtil.cstrlen(this.szMailContent) + 1;
            if (szMailContentActualSize != szMailContentCStrLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            return iRet;
        }
        /// <summary>
        /// Checks the buffer the same way unpack does, and sets usedSize even when loading fails.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian is called on the caller's buffer and is not re-enabled in this method.
            srcBuf.disableEndian();
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if (0 == cutVer || CURRVERSION < cutVer) cutVer = CURRVERSION;
            if (BASEVERSION > cutVer) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


            iRet = srcBuf.readInt32(ref this.iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            // Reads a fixed 64-byte slot whatever the string holds; unlike unpack, there is no
            // length prefix and no check of the terminator.
            int szNameActualSize = 64;
            if ( this.szName.GetLength(0) < szNameActualSize)
                this.szName = new byte[LENGTH_szName];
            iRet = srcBuf.readCString(ref this.szName,szNameActualSize);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

			iRet = srcBuf.readInt16(ref this.nActType);	// 活动标识
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = srcBuf.readUInt32(ref this.dwBeginTime);	// 活动开始时间
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = srcBuf.readUInt32(ref this.dwEndTime);	// 活动结束时间
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = srcBuf.readUInt8(ref this.bCycleType);	// 周期类型
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = srcBuf.readUInt32(ref this.dwNodeValue);	// 节点值
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = srcBuf.readUInt32(ref this.dwNodeParam);	// 节点附加参数
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            // The count is read but not range-checked here, and it does not limit how many entries
            // are loaded below.
            iRet = srcBuf.readInt32(ref this.iActivityArgList_count);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            // Makes sure all 10 slots exist, because the fixed layout always holds 10 entries.
            if (this.astActivityArgList.Length < 10)
            {
                this.astActivityArgList = new DBActivityArgInfo[10];
                for (int i2 = 0; i2 < 10; i2++)
                    this.astActivityArgList[i2] = new DBActivityArgInfo();
            }
            // Each of the 10 slots is loaded in order, and the first failure stops the loop and is
            // returned.
            for (int vari = 0; vari < 10; vari++)
            {
                iRet = this.astActivityArgList[vari].load(ref srcBuf, cutVer);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            // The title always takes a full 64-byte slot in this layout.
            int szMailTitleActualSize = 64;
            if ( this.szMailTitle.GetLength(0) < szMailTitleActualSize)
                this.szMailTitle = new byte[LENGTH_szMailTitle];
            iRet = srcBuf.readCString(ref this.szMailTitle,szMailTitleActualSize);	// 邮件标题
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            // The content always takes a full 512-byte slot.
            int szMailContentActualSize = 512;
            if ( this.szMailContent.GetLength(0) < szMailContentActualSize)
                this.szMailContent = new byte[LENGTH_szMailContent];
            iRet = srcBuf.readCString(ref this.szMailContent,szMailContentActualSize);	// 邮件内容
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            return iRet;
        }

        /// <summary>
        /// The text is copied into buffer even when an error is returned, so a partial dump is
        /// still delivered.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }



        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}",this.iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szName]", this.szName);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nActType]", "{0:d}",this.nActType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwBeginTime]", "{0:d}",this.dwBeginTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwEndTime]", "{0:d}",this.dwEndTime);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            // bCycleType is shown as two hex digits; for example, 5 prints as 0x05.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bCycleType]", "0x{0:x2}",this.bCycleType);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwNodeValue]", "{0:d}",this.dwNodeValue);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwNodeParam]", "{0:d}",this.dwNodeParam);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iActivityArgList_count]", "{0:d}",this.iActivityArgList_count);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;

            // The count has already been printed, but the entries are printed only when it lies
            // between 0 and 10.
            if (0 > this.iActivityArgList_count)
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;

            if (10 < this.iActivityArgList_count)
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            for (int i1 = 0; i1 < this.iActivityArgList_count; i1++)
            {
                // Null slots are skipped without output, so printed indexes can have gaps.
                if (this.astActivityArgList[i1] == null)
                    continue;
                iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astActivityArgList]", i1, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
                // A negative indent is passed through unchanged; otherwise each nested entry is
                // indented one level deeper than its label.
                if (0 > indent)
                    iRet = this.astActivityArgList[i1].visualize(ref destBuf, indent, separator);
                else
                    iRet = this.astActivityArgList[i1].visualize(ref destBuf, indent + 1, separator);
                if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                {
                    return iRet;
                }
            }
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szMailTitle]", this.szMailTitle);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szMailContent]", this.szMailContent);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
                return iRet;
            return iRet;
        }



        /// <summary>
        /// Wraps the array in a TdrReadBuf after checking its length and size, then delegates to
        /// the overload below.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo);
        }



        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
