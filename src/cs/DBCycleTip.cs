/*
 * Packs, unpacks and loads a record of fixed-width numbers plus a text field. The text is held as
 * a zero-terminated byte array of up to 512 bytes. The byte[] overloads check the caller's array,
 * wrap it in a TdrWriteBuf or TdrReadBuf, and delegate to the buffer overloads. Those overloads
 * handle the fields in one fixed order and stop at the first error. pack and unpack put a
 * four-byte length before the text, while load reads the same numbers and then a fixed 512-byte
 * text block.
 */
using tsf4g_tdr_csharp;

namespace cs
{
	public class DBCycleTip : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Starts the text array at its full 512-byte capacity; unpack replaces it only when an
		/// incoming string is longer than the current array.
		/// </summary>
		public DBCycleTip()
		{
			szTipContent = new byte[512];
		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		/// <summary>
		/// Capacity of szTipContent in bytes, terminator included; unpack rejects longer encoded
		/// strings and load regrows the array to this size.
		/// </summary>
		public static readonly uint LENGTH_szTipContent = 512;
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// Returns INVALID_BUFFER_PARAMETER for a null or empty array or a size past its end;
		/// buffer and usedSize are written only when packing succeeds.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf dest_buf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType ret = pack(ref dest_buf, cutVer);
			if (ret == 0)
			{
				buffer = dest_buf.getBeginPtr();
				usedSize = dest_buf.getUsedSize();
			}
			return ret;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			// A cutVer of 0 or above CURRVERSION means the current version; with both version
			// constants at 1, every input ends as 1.
			if(cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// Fixed part is three uint32, two uint16, one byte and two uint16, 21 bytes in all;
			// unpack and load read this same order, so any change must be mirrored there.
			ret = destBuf.writeUInt32(dwID);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = destBuf.writeUInt32(dwBeginTime);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = destBuf.writeUInt32(dwEndTime);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = destBuf.writeUInt16(wInterval);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = destBuf.writeUInt16(wTimes);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = destBuf.writeUInt8(bPriority);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = destBuf.writeUInt16(wLevelDown);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = destBuf.writeUInt16(wLevelUp);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

            // The length is known only after the string is written, so its four-byte slot is
            // reserved now and its position kept for back-filling.
            int iCurMetaPos = destBuf.getUsedSize();
			ret = destBuf.reserve(4);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			int iCalcBeginUsedSize = destBuf.getUsedSize();
			int iStrLen = TdrTypeUtil.cstrlen(szTipContent);
			// A length of 512 or more would leave no room for the terminator in the 512-byte
			// field.
			if(iStrLen >= 512)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
			}
			ret = destBuf.writeCString(szTipContent, iStrLen);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			// The terminator is counted in the stored length: for "abc" iCalcLen is 3 + 1 = 4, and
			// the whole record is 21 + 4 + 4 = 29 bytes.
			ret = destBuf.writeUInt8((byte)(0));
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			int iCalcLen = destBuf.getUsedSize() - iCalcBeginUsedSize;
			ret = destBuf.writeUInt32((uint)(iCalcLen),iCurMetaPos);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			return ret;
		}

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf src_buf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = unpack(ref src_buf, cutVer);
			usedSize = src_buf.getUsedSize();
			return ret;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			if(cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			ret = srcBuf.readUInt32(ref dwID);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readUInt32(ref dwBeginTime);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readUInt32(ref dwEndTime);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readUInt16(ref wInterval);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readUInt16(ref wTimes);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readUInt8(ref bPriority);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readUInt16(ref wLevelDown);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readUInt16(ref wLevelUp);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

            // Text section: a four-byte length that counts the terminator, then that many bytes.
            uint szTipContent_size = 0;
			ret = srcBuf.readUInt32(ref szTipContent_size);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			// Rejects a length larger than what remains in the buffer before reading any of it.
			if((int)szTipContent_size > srcBuf.getLeftSize())
			{
				return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
			}
			// The array only grows, and only up to LENGTH_szTipContent; an existing array at least
			// as long is reused.
			if((int)szTipContent_size > szTipContent.GetLength(0))
			{
				if((int)szTipContent_size <= LENGTH_szTipContent)
				{
					szTipContent = new byte[szTipContent_size];
				}
				else
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
			}
			// A length of 0 is refused because the string must hold at least its terminator, and
			// the index check below needs size - 1 to be valid.
			if(1 > szTipContent_size)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
			}
			ret = srcBuf.readCString(ref szTipContent,(int)szTipContent_size);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			// The last byte must be zero and no earlier byte may be: for length 4, "ab\0\0" gives
			// cstrlen 2, so 3 differs from 4 and TDR_ERR_STR_LEN_CONFLICT is returned.
			if(szTipContent[szTipContent_size - 1] != (byte)(0))
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}
			int iCalcStrLen = TdrTypeUtil.cstrlen(szTipContent) + 1;
			if(szTipContent_size != iCalcStrLen)
			{
				return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
			}

			return ret;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf src_buf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = load(ref src_buf, cutVer);
			usedSize = src_buf.getUsedSize();
			return ret;
		}

		/// <summary>
		/// Calls disableEndian on the buffer, then reads the same fixed fields as unpack, but the
		/// text has no length prefix; it is read as one 512-byte block with no length or terminator
		/// checks afterwards.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf,uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			if(cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if(BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			ret = srcBuf.readUInt32(ref dwID);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readUInt32(ref dwBeginTime);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readUInt32(ref dwEndTime);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readUInt16(ref wInterval);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readUInt16(ref wTimes);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readUInt8(ref bPriority);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readUInt16(ref wLevelDown);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = srcBuf.readUInt16(ref wLevelUp);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// Regrows the array to 512 if it was left shorter, so the fixed-size read fits.
			int szTipContent_size = 512;
			if(szTipContent.GetLength(0) < szTipContent_size)
			{
				szTipContent = new byte[LENGTH_szTipContent];
			}
			ret = srcBuf.readCString(ref szTipContent,szTipContent_size);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			return ret;
		}

		/// <summary>
		/// The string is assigned even when printing stops at an error.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf dest_buf = new TdrVisualBuf();
			TdrError.ErrorType ret = visualize(ref dest_buf, indent, separator);
			buffer = dest_buf.getVisualBuf();
			return ret;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwID]", "{0:d}", dwID);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwBeginTime]", "{0:d}", dwBeginTime);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwEndTime]", "{0:d}", dwEndTime);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wInterval]", "{0:d}", wInterval);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wTimes]", "{0:d}", wTimes);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// bPriority is shown as two hex digits, e.g. 5 as 0x05; the other numbers print in
			// decimal.
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bPriority]", "0x{0:x2}", bPriority);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wLevelDown]", "{0:d}", wLevelDown);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wLevelUp]", "{0:d}", wLevelUp);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szTipContent]", szTipContent);
			if((int)ret != (int)TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			return ret;
		}

		/// <summary>
		/// Returns INVALID_BUFFER_PARAMETER for a bad size. Otherwise it delegates to the overload
		/// below, which returns HAVE_NOT_SET_SIZEINFO, so sizeInfo is never set.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf src_buf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(src_buf,ref sizeInfo);
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

		public uint dwID;
		public uint dwBeginTime;
		public uint dwEndTime;
		public ushort wInterval;
		public ushort wTimes;
		public byte bPriority;
		public ushort wLevelDown;
		public ushort wLevelUp;
		/// <summary>
		/// pack sends bytes only up to the first zero, so anything after it in the array is not
		/// written.
		/// </summary>
		public byte[] szTipContent;
	};
}
