/*
 * Maps one record of three zero-terminated byte strings and three 32-bit integers to and from TDR
 * binary buffers, and renders it as text. The two pack overloads write each string as a 4-byte
 * length prefix followed by its bytes and a zero terminator. The two unpack overloads read that
 * same layout back. The load overloads instead read fixed 32-byte string slots with no prefixes.
 * The byte-array overloads only check the caller's buffer, wrap it in a TdrWriteBuf or TdrReadBuf,
 * and delegate to the buffer overloads.
 */
using System;
using System.Text;
using tsf4g_tdr_csharp;

namespace cs
{
	public class tb_tank_onlinecnt : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Holds a zero-terminated byte string; pack accepts at most 31 bytes before the
		/// terminator, so the whole string fits LENGTH_szGameappid.
		/// </summary>
		public	byte[]	szGameappid;
		public	Int32	iTimekey;
		public	byte[]	szGsid;
		public	byte[]	szZoneareaid;
		public	Int32	iOnlinecntios;
		public	Int32	iOnlinecntandroid;
		/// <summary>
		/// The three string buffers start at their full 32-byte capacity; the integers keep the
		/// default zero.
		/// </summary>
		public tb_tank_onlinecnt()
		{
			szGameappid = new byte[32];
			szGsid = new byte[32];
			szZoneareaid = new byte[32];
		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public static readonly uint LENGTH_szGameappid = 32;
		public static readonly uint LENGTH_szGsid = 32;
		public static readonly uint LENGTH_szZoneareaid = 32;

		/// <summary>
		/// Only szGameappid and the three integers are set here; szGsid and szZoneareaid keep
		/// whatever bytes they hold.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			do 
			{
				{
					string temp_0 = "0";
					byte[] temp_1 = Encoding.ASCII.GetBytes(temp_0);
					// The array is replaced only if it cannot hold the text plus a terminator; for
					// "0" that needs 2 bytes, so a 32-byte array is kept and only its first two
					// bytes change.
					if (temp_1.GetLength(0) + 1 > szGameappid.GetLength(0))
					{
						if (temp_1.GetLength(0) < LENGTH_szGameappid)
						{
							szGameappid = new byte[temp_1.GetLength(0) + 1];
						}
						else
						{
							return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
						}
					}
					for (int loopi_0 = 0; loopi_0 < temp_1.GetLength(0); loopi_0++)
					{
						szGameappid[loopi_0] = temp_1[loopi_0];
					}
					// Terminates the copied text so later cstrlen calls stop after it.
					szGameappid[temp_1.GetLength(0)] = 0;
				}
				iTimekey = 0;
				iOnlinecntios = 0;
				iOnlinecntandroid = 0;
			} 
			while(false);
			return ret;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// A size larger than the array is rejected, so the write buffer never covers more
			// bytes than exist.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType ret = pack(ref destBuf, cutVer);
			if (ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// buffer and usedSize are updated only on success; after an error the caller's
				// values are left as they were.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return ret;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			int tdr_array_size_pos_stack_0;
			int tdr_obj_size_stack_1;
			int tdr_obj_size_stack_2;
			// A cutVer of 0 or above CURRVERSION is clamped; with both versions at 1, every
			// accepted cutVer ends up as 1.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Remembers where the 4-byte length prefix goes, then reserves it so the string can be
			// written first and its size filled in afterwards.
			tdr_array_size_pos_stack_0 = destBuf.getUsedSize();
			ret = destBuf.reserve(4);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			tdr_obj_size_stack_1 = destBuf.getUsedSize();
			{
				int temp_2 = TdrTypeUtil.cstrlen(szGameappid);
				// Rejects 32 or more bytes before the terminator, so string plus terminator never
				// exceeds 32 bytes.
				if (temp_2 >= 32)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				ret = destBuf.writeCString(szGameappid, temp_2);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
				ret = destBuf.writeUInt8((byte) 0);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
			// The prefix counts the string bytes plus the terminator; for "0" this is 1 + 1 = 2,
			// giving 6 bytes for the field with its prefix.
			tdr_obj_size_stack_2 = destBuf.getUsedSize() - tdr_obj_size_stack_1;
			// Writes the size back at the reserved offset rather than at the current end.
			ret = destBuf.writeUInt32((uint) tdr_obj_size_stack_2, tdr_array_size_pos_stack_0);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			// Field order on the wire is gameappid, timekey, gsid, zoneareaid, ios count, android
			// count; unpack reads them in this same order.
			ret = destBuf.writeInt32(iTimekey);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			tdr_array_size_pos_stack_0 = destBuf.getUsedSize();
			ret = destBuf.reserve(4);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			tdr_obj_size_stack_1 = destBuf.getUsedSize();
			{
				int temp_4 = TdrTypeUtil.cstrlen(szGsid);
				if (temp_4 >= 32)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				ret = destBuf.writeCString(szGsid, temp_4);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
				ret = destBuf.writeUInt8((byte) 0);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
			tdr_obj_size_stack_2 = destBuf.getUsedSize() - tdr_obj_size_stack_1;
			ret = destBuf.writeUInt32((uint) tdr_obj_size_stack_2, tdr_array_size_pos_stack_0);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			tdr_array_size_pos_stack_0 = destBuf.getUsedSize();
			ret = destBuf.reserve(4);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			tdr_obj_size_stack_1 = destBuf.getUsedSize();
			{
				int temp_6 = TdrTypeUtil.cstrlen(szZoneareaid);
				if (temp_6 >= 32)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				ret = destBuf.writeCString(szZoneareaid, temp_6);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
				ret = destBuf.writeUInt8((byte) 0);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
			tdr_obj_size_stack_2 = destBuf.getUsedSize() - tdr_obj_size_stack_1;
			ret = destBuf.writeUInt32((uint) tdr_obj_size_stack_2, tdr_array_size_pos_stack_0);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = destBuf.writeInt32(iOnlinecntios);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = destBuf.writeInt32(iOnlinecntandroid);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			return ret;
		}

		/// <summary>
		/// usedSize is set even when unpacking fails, so the caller can see how far reading got.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			uint tdr_count_stack_0;
			uint tdr_count_stack_1;
			uint tdr_count_stack_2;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			{
				tdr_count_stack_0 = 0;
				ret = srcBuf.readUInt32(ref tdr_count_stack_0);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
				// Checks the declared length against the unread bytes before any allocation, so a
				// corrupt prefix fails without reading past the buffer.
				if (tdr_count_stack_0 > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				// The array is grown only when it is too small and the count is at most 32; a
				// larger array is reused as it is.
				if (tdr_count_stack_0 > szGameappid.GetLength(0))
				{
					if (tdr_count_stack_0 <= LENGTH_szGameappid)
					{
						szGameappid = new byte[tdr_count_stack_0];
					}
					else
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
					}
				}
				// A zero count is rejected because a valid string needs at least its terminator.
				if (1 > tdr_count_stack_0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				ret = srcBuf.readCString(ref szGameappid, (int) tdr_count_stack_0);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
				// The last byte counted must be the terminator.
				if(szGameappid[tdr_count_stack_0 - 1] != 0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				// This also rejects an embedded zero: for count 3 with bytes 'a',0,0, cstrlen
				// gives 1, and 1 + 1 differs from 3.
				if (tdr_count_stack_0 != TdrTypeUtil.cstrlen(szGameappid) + 1)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			}
			// Timekey sits between the first and second strings, with no prefix.
			ret = srcBuf.readInt32(ref iTimekey);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			{
				tdr_count_stack_1 = 0;
				ret = srcBuf.readUInt32(ref tdr_count_stack_1);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
				if (tdr_count_stack_1 > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				// Same checks as for szGameappid: the count must fit in the remaining bytes and be
				// at most 32.
				if (tdr_count_stack_1 > szGsid.GetLength(0))
				{
					if (tdr_count_stack_1 <= LENGTH_szGsid)
					{
						szGsid = new byte[tdr_count_stack_1];
					}
					else
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
					}
				}
				if (1 > tdr_count_stack_1)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				ret = srcBuf.readCString(ref szGsid, (int) tdr_count_stack_1);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
				if(szGsid[tdr_count_stack_1 - 1] != 0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				// Rejects a count that disagrees with where the first zero byte falls.
				if (tdr_count_stack_1 != TdrTypeUtil.cstrlen(szGsid) + 1)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			}
			{
				tdr_count_stack_2 = 0;
				ret = srcBuf.readUInt32(ref tdr_count_stack_2);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
				if (tdr_count_stack_2 > srcBuf.getLeftSize())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				// The same growth and size limits apply to szZoneareaid.
				if (tdr_count_stack_2 > szZoneareaid.GetLength(0))
				{
					if (tdr_count_stack_2 <= LENGTH_szZoneareaid)
					{
						szZoneareaid = new byte[tdr_count_stack_2];
					}
					else
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
					}
				}
				if (1 > tdr_count_stack_2)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				ret = srcBuf.readCString(ref szZoneareaid, (int) tdr_count_stack_2);
				if (ret != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
				if(szZoneareaid[tdr_count_stack_2 - 1] != 0)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				if (tdr_count_stack_2 != TdrTypeUtil.cstrlen(szZoneareaid) + 1)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			}
			ret = srcBuf.readInt32(ref iOnlinecntios);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			// Last field of the record; a truncated buffer fails here with the error from
			// readInt32.
			ret = srcBuf.readInt32(ref iOnlinecntandroid);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			return ret;
		}

		/// <summary>
		/// Mirrors the unpack wrapper, but uses the fixed-slot layout of load.
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();

			return ret;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// load calls disableEndian on the read buffer before reading anything.
			srcBuf.disableEndian();
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			int tdr_array_count_var_stack_0;
			int tdr_array_count_var_stack_1;
			int tdr_array_count_var_stack_2;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Each string occupies a fixed 32-byte slot; no length prefix is read, and the
			// terminator and embedded-zero checks of unpack are not applied.
			tdr_array_count_var_stack_0 = 32;
			if (szGameappid.GetLength(0) < tdr_array_count_var_stack_0)
			{
				szGameappid = new byte[LENGTH_szGameappid];
			}
			// The slots and integers together make a 32+4+32+4... record, that is 32 + 4 + 32 + 32
			// + 4 + 4 = 108 bytes in field order.
			ret = srcBuf.readCString(ref szGameappid, tdr_array_count_var_stack_0);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = srcBuf.readInt32(ref iTimekey);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			tdr_array_count_var_stack_1 = 32;
			if (szGsid.GetLength(0) < tdr_array_count_var_stack_1)
			{
				szGsid = new byte[LENGTH_szGsid];
			}
			ret = srcBuf.readCString(ref szGsid, tdr_array_count_var_stack_1);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			tdr_array_count_var_stack_2 = 32;
			if (szZoneareaid.GetLength(0) < tdr_array_count_var_stack_2)
			{
				szZoneareaid = new byte[LENGTH_szZoneareaid];
			}
			ret = srcBuf.readCString(ref szZoneareaid, tdr_array_count_var_stack_2);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = srcBuf.readInt32(ref iOnlinecntios);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = srcBuf.readInt32(ref iOnlinecntandroid);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			return ret;
		}

		/// <summary>
		/// Builds the text in a fresh TdrVisualBuf and hands the result to buffer whether or not an
		/// error occurred.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}

		/// <summary>
		/// Prints fields in wire order, each labelled by its bracketed name; the integers use the
		/// "{0:d}" decimal format.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// Stops at the first field that fails to print, leaving any earlier lines in destBuf.
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szGameappid]", szGameappid);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTimekey]", "{0:d}", iTimekey);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szGsid]", szGsid);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = TdrBufUtil.printString(ref destBuf, indent, separator, "[szZoneareaid]", szZoneareaid);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iOnlinecntios]", "{0:d}", iOnlinecntios);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iOnlinecntandroid]", "{0:d}", iOnlinecntandroid);
			if (ret != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			return ret;
		}

		/// <summary>
		/// Checks the buffer bounds, then delegates to the TdrReadBuf overload.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}

		/// <summary>
		/// This record has no size info set, so every call returns TDR_ERR_HAVE_NOT_SET_SIZEINFO
		/// and sizeInfo is left unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
