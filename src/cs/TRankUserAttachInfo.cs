/*
 * Holds a record made of unsigned integers, a nested TRankTankInfo and two zero-terminated byte
 * strings, and converts it to and from TDR buffers with versioning per field. pack and unpack
 * write and read the fields in one fixed order, skipping each field whose VERSION_ constant is
 * above the clamped cutVer, and pass the same buffer and cutVer to the nested record. pack and
 * unpack store each string with a 4-byte count in front, while load reads the strings as fixed 32-
 * and 256-byte blocks with no count. visualize prints every field whatever its version and indents
 * the nested record one level deeper.
 */
namespace cs
{
	using tsf4g_tdr_csharp;

	public class TRankUserAttachInfo : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// The nested record and both string arrays are created here because pack, unpack, load and
		/// visualize use them without null checks. The arrays start at their full LENGTH_ size and
		/// are zero-filled by the runtime, which makes both strings empty.
		/// </summary>
		public TRankUserAttachInfo ()
		{
			this.stSelFightTank = new TRankTankInfo();
			this.szNickName = new byte[32];
			this.szPicUrl = new byte[256];
		}
		public static readonly uint BASEVERSION = 1;
		/// <summary>
		/// CURRVERSION equals the highest VERSION_ value below, so a cutVer of 0, which is clamped
		/// to it, includes every field.
		/// </summary>
		public static readonly uint CURRVERSION = 77;
		/// <summary>
		/// Each VERSION_ constant is the lowest cutVer at which that field is on the wire. With
		/// cutVer 41, for example, every field up to dwUpdateTime is packed, but bIsMember and
		/// bIsSuperMember are not, because they need 77.
		/// </summary>
		public static readonly uint VERSION_bUsrType = 19;
		public static readonly uint VERSION_dwEndlessScore = 25;
		public static readonly uint VERSION_dwBp = 25;
		public static readonly uint VERSION_dwPassID = 28;
		public static readonly uint VERSION_szNickName = 41;
		public static readonly uint VERSION_bGender = 41;
		public static readonly uint VERSION_szPicUrl = 41;
		public static readonly uint VERSION_dwUpdateTime = 41;
		public static readonly uint VERSION_bIsMember = 77;
		public static readonly uint VERSION_bIsSuperMember = 77;
		/// <summary>
		/// These are the capacities of the string arrays including the terminating zero, so the
		/// longest text that fits is 31 and 255 bytes.
		/// </summary>
		public static readonly uint LENGTH_szNickName = 32;
		public static readonly uint LENGTH_szPicUrl = 256;
		public TdrError.ErrorType construct()
		{
			 return TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// Rejects a null or empty array, or a size beyond its length; buffer and usedSize are
		/// updated only when packing succeeds.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType ret = this.pack( ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR == ret)
			{
				 buffer = destBuf.getBeginPtr();
				 usedSize = destBuf.getUsedSize();
			}
			return ret;
		}
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0 or above 77 is treated as 77; values from 1 to 77 are kept and decide
			// which versioned fields are written.
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
			   return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// These first five items are always present, and their order (byte, ulong, byte, byte,
			// nested record) is the layout that unpack and load expect.
			ret = destBuf.writeUInt8(this.bWordID);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = destBuf.writeUInt64(this.ullGID);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = destBuf.writeUInt8(this.bLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = destBuf.writeUInt8(this.bRank);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			// The nested record is packed with the same cutVer, so its own versioned fields follow
			// the version chosen here.
			ret = this.stSelFightTank.pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			// From here on, a field is written only when cutVer reaches its VERSION_ constant, and
			// nothing fills its place otherwise, so writer and reader must use the same cutVer to
			// stay aligned.
			if (VERSION_bUsrType <= cutVer)
			{
				ret = destBuf.writeUInt8(this.bUsrType);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			if (VERSION_dwEndlessScore <= cutVer)
			{
				ret = destBuf.writeUInt32(this.dwEndlessScore);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			if (VERSION_dwBp <= cutVer)
			{
				ret = destBuf.writeUInt32(this.dwBp);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			if (VERSION_dwPassID <= cutVer)
			{
				ret = destBuf.writeUInt32(this.dwPassID);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			if (VERSION_szNickName <= cutVer)
			{
				// The string goes out as a 4-byte count slot, reserved first and filled in last,
				// then the text, then one zero byte. For the text abc, cstrlen gives 3, four bytes
				// follow the slot, and the slot is filled with 4, making 8 bytes in all.
				int szNickNameSizeInfoPos = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof( uint));
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
				int szNickNamePos = destBuf.getUsedSize();
				int szNickNameSize = TdrTypeUtil.cstrlen(this.szNickName);
				// A length of 32 or more would leave no room for the terminator within
				// LENGTH_szNickName, so it is refused; only the empty count slot has been written
				// at that point.
				if (szNickNameSize >=32)
				{
					 return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				ret = destBuf.writeCString(this.szNickName, szNickNameSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
				ret = destBuf.writeUInt8( 0);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
				// The count is measured from buffer positions, so it includes the terminating zero
				// written just above.
				int szNickNameCount = destBuf.getUsedSize()- szNickNamePos;
				// This writes into the slot saved earlier instead of appending, so the count ends
				// up in front of the text.
				ret = destBuf.writeUInt32( (uint)szNickNameCount, szNickNameSizeInfoPos);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			if (VERSION_bGender <= cutVer)
			{
				ret = destBuf.writeUInt8(this.bGender);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			if (VERSION_szPicUrl <= cutVer)
			{
				int szPicUrlSizeInfoPos = destBuf.getUsedSize();
				ret = destBuf.reserve(sizeof( uint));
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
				int szPicUrlPos = destBuf.getUsedSize();
				int szPicUrlSize = TdrTypeUtil.cstrlen(this.szPicUrl);
				// The same limit as for the nickname, with a 256-byte capacity: at most 255 text
				// bytes plus the terminator.
				if (szPicUrlSize >=256)
				{
					 return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
				}
				ret = destBuf.writeCString(this.szPicUrl, szPicUrlSize);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
				ret = destBuf.writeUInt8( 0);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
				int szPicUrlCount = destBuf.getUsedSize()- szPicUrlPos;
				ret = destBuf.writeUInt32( (uint)szPicUrlCount, szPicUrlSizeInfoPos);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			if (VERSION_dwUpdateTime <= cutVer)
			{
				ret = destBuf.writeUInt32(this.dwUpdateTime);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			if (VERSION_bIsMember <= cutVer)
			{
				ret = destBuf.writeUInt8(this.bIsMember);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			if (VERSION_bIsSuperMember <= cutVer)
			{
				ret = destBuf.writeUInt8(this.bIsSuperMember);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			return ret;
		}

		/// <summary>
		/// usedSize is set whatever the outcome, so it shows how many bytes were consumed before
		/// success or an error.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.unpack( ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		/// <summary>
		/// This reads back exactly what pack writes for the same cutVer, in the same order and with
		/// the same version checks.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
			   return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readUInt8(ref this.bWordID);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = srcBuf.readUInt64(ref this.ullGID);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = srcBuf.readUInt8(ref this.bLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = srcBuf.readUInt8(ref this.bRank);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = this.stSelFightTank.unpack(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			// A versioned field that is absent at this cutVer is reset to 0, so a reused object
			// does not keep a value from an earlier read. The two strings are the exception: when
			// absent, they keep their previous contents.
			if (VERSION_bUsrType <= cutVer)
			{
				ret = srcBuf.readUInt8(ref this.bUsrType);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.bUsrType = 0;
			}
			if (VERSION_dwEndlessScore <= cutVer)
			{
				ret = srcBuf.readUInt32(ref this.dwEndlessScore);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.dwEndlessScore = 0;
			}
			if (VERSION_dwBp <= cutVer)
			{
				ret = srcBuf.readUInt32(ref this.dwBp);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.dwBp = 0;
			}
			if (VERSION_dwPassID <= cutVer)
			{
				ret = srcBuf.readUInt32(ref this.dwPassID);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.dwPassID = 0;
			}
			if (VERSION_szNickName <= cutVer)
			{
				uint szNickNameCount = 0;
				// Reads the count written by pack, which includes the terminator, and checks it
				// before any text is copied.
				ret = srcBuf.readUInt32(ref szNickNameCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
				// A count larger than the unread bytes fails here rather than during the copy.
				if (szNickNameCount > srcBuf.getLeftSize ())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				// The array is replaced only when it is shorter than the count, and then it is
				// sized exactly to the count; counts above 32 are refused. With the 32-byte array
				// from the constructor, this reallocation happens only if the field was given a
				// shorter array.
				if (szNickNameCount > this.szNickName.GetLength(0))
				{
					if (szNickNameCount <= LENGTH_szNickName)
					{
						this.szNickName  = new byte[szNickNameCount];
					}
					else
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
					}
				}
				// A count of 0 leaves no room for the terminator and would give no valid last-byte
				// index for the check below.
				if (szNickNameCount < 1)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				ret = srcBuf.readCString(ref this.szNickName, (int)szNickNameCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
				// The last counted byte must be the terminator.
				if (0 != this.szNickName[szNickNameCount - 1])
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				// The count must equal the text length plus one, so a zero byte inside the text is
				// refused. For count 4 with bytes a, b, 0, 0, cstrlen gives 2, so 3 differs from 4
				// and the result is TDR_ERR_STR_LEN_CONFLICT.
				int szNickNameSize = TdrTypeUtil.cstrlen(this.szNickName) + 1;
				if (szNickNameCount != szNickNameSize)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			}
			else
			{
			}
			if (VERSION_bGender <= cutVer)
			{
				ret = srcBuf.readUInt8(ref this.bGender);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.bGender = 0;
			}
			if (VERSION_szPicUrl <= cutVer)
			{
				// Decodes the same count-prefixed form as szNickName, with 256 as the upper limit.
				uint szPicUrlCount = 0;
				ret = srcBuf.readUInt32(ref szPicUrlCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
				if (szPicUrlCount > srcBuf.getLeftSize ())
				{
					return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
				}
				if (szPicUrlCount > this.szPicUrl.GetLength(0))
				{
					if (szPicUrlCount <= LENGTH_szPicUrl)
					{
						this.szPicUrl  = new byte[szPicUrlCount];
					}
					else
					{
						return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
					}
				}
				if (szPicUrlCount < 1)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
				}
				ret = srcBuf.readCString(ref this.szPicUrl, (int)szPicUrlCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
				if (0 != this.szPicUrl[szPicUrlCount - 1])
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
				int szPicUrlSize = TdrTypeUtil.cstrlen(this.szPicUrl) + 1;
				if (szPicUrlCount != szPicUrlSize)
				{
					return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
				}
			}
			else
			{
			}
			if (VERSION_dwUpdateTime <= cutVer)
			{
				ret = srcBuf.readUInt32(ref this.dwUpdateTime);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.dwUpdateTime = 0;
			}
			if (VERSION_bIsMember <= cutVer)
			{
				ret = srcBuf.readUInt8(ref this.bIsMember);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.bIsMember = 0;
			}
			if (VERSION_bIsSuperMember <= cutVer)
			{
				ret = srcBuf.readUInt8(ref this.bIsSuperMember);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.bIsSuperMember = 0;
			}
			return ret;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.load( ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		/// <summary>
		/// Reads the same fields in the same order as unpack, but first calls disableEndian on
		/// srcBuf. The same srcBuf is then passed to the nested load.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
			   return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readUInt8(ref this.bWordID);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = srcBuf.readUInt64(ref this.ullGID);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = srcBuf.readUInt8(ref this.bLevel);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			ret = srcBuf.readUInt8(ref this.bRank);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			// The nested record is read with its own load rather than unpack, so it follows the
			// same format as this method.
			ret = this.stSelFightTank.load(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != ret)
			{
				 return ret;
			}
			if (VERSION_bUsrType <= cutVer)
			{
				ret = srcBuf.readUInt8(ref this.bUsrType);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.bUsrType = 0;
			}
			if (VERSION_dwEndlessScore <= cutVer)
			{
				ret = srcBuf.readUInt32(ref this.dwEndlessScore);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.dwEndlessScore = 0;
			}
			if (VERSION_dwBp <= cutVer)
			{
				ret = srcBuf.readUInt32(ref this.dwBp);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.dwBp = 0;
			}
			if (VERSION_dwPassID <= cutVer)
			{
				ret = srcBuf.readUInt32(ref this.dwPassID);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.dwPassID = 0;
			}
			if (VERSION_szNickName <= cutVer)
			{
				// Here the nickname is read as a fixed 32-byte block with no count in front,
				// unlike in unpack, and no terminator or length check follows. The array is first
				// grown to 32 if it is shorter.
				int szNickNameCount = 32;
				if (this.szNickName.GetLength(0) < szNickNameCount )
				{
					this.szNickName = new byte[LENGTH_szNickName];
				}
				ret = srcBuf.readCString(ref this.szNickName, szNickNameCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
			}
			if (VERSION_bGender <= cutVer)
			{
				ret = srcBuf.readUInt8(ref this.bGender);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.bGender = 0;
			}
			if (VERSION_szPicUrl <= cutVer)
			{
				// The picture URL is likewise read as a fixed 256-byte block.
				int szPicUrlCount = 256;
				if (this.szPicUrl.GetLength(0) < szPicUrlCount )
				{
					this.szPicUrl = new byte[LENGTH_szPicUrl];
				}
				ret = srcBuf.readCString(ref this.szPicUrl, szPicUrlCount);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
			}
			if (VERSION_dwUpdateTime <= cutVer)
			{
				ret = srcBuf.readUInt32(ref this.dwUpdateTime);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.dwUpdateTime = 0;
			}
			if (VERSION_bIsMember <= cutVer)
			{
				ret = srcBuf.readUInt8(ref this.bIsMember);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.bIsMember = 0;
			}
			if (VERSION_bIsSuperMember <= cutVer)
			{
				ret = srcBuf.readUInt8(ref this.bIsSuperMember);
				if (TdrError.ErrorType.TDR_NO_ERROR != ret)
				{
					 return ret;
				}
			}
			else
			{
				this.bIsSuperMember = 0;
			}
			return ret;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret  =  this.visualize( ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();		
			return ret;
		}
		/// <summary>
		/// Every field is printed whatever its version, with byte fields in two-digit hex and wider
		/// integers in decimal.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[bWordID]","0x{0:x2}" , this.bWordID );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[ullGID]","{0:d}" , this.ullGID );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[bLevel]","0x{0:x2}" , this.bLevel );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[bRank]","0x{0:x2}" , this.bRank );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			// The nested record's name is printed first, then the record itself one indent level
			// deeper; a negative indent is passed on unchanged.
			ret = TdrBufUtil.printVariable(ref destBuf, indent,  separator,"[stSelFightTank]",true);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			if ( indent < 0 )
			{
				ret = this.stSelFightTank.visualize( ref destBuf, indent, separator);
			}
			else
			{
				ret = this.stSelFightTank.visualize( ref destBuf,indent+1, separator);
			}
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[bUsrType]","0x{0:x2}" , this.bUsrType );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[dwEndlessScore]","{0:d}" , this.dwEndlessScore );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[dwBp]","{0:d}" , this.dwBp );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[dwPassID]","{0:d}" , this.dwPassID );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printString( ref destBuf, indent, separator, "[szNickName]", this.szNickName);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[bGender]","0x{0:x2}" , this.bGender );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printString( ref destBuf, indent, separator, "[szPicUrl]", this.szPicUrl);
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[dwUpdateTime]","{0:d}" , this.dwUpdateTime );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[bIsMember]","0x{0:x2}" , this.bIsMember );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[bIsSuperMember]","0x{0:x2}" , this.bIsSuperMember );
			if ( TdrError.ErrorType.TDR_NO_ERROR != ret )
			{
				 return ret;
			}
			return ret;
		}	
		/// <summary>
		/// Checks the array length, wraps the array in a read buffer and returns the result of the
		/// overload below.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				 return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			return this.getSizeInfo( srcBuf, ref sizeInfo);
		}
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never writes sizeInfo.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		public byte bWordID;
		public  ulong ullGID;
		public byte bLevel;
		public byte bRank;
		public cs.TRankTankInfo stSelFightTank;
		public byte bUsrType;
		public  uint dwEndlessScore;
		public  uint dwBp;
		public  uint dwPassID;
		/// <summary>
		/// Holds a zero-terminated string; unpack may replace this array with one sized exactly to
		/// the received count.
		/// </summary>
		public byte[] szNickName;/* [0..LENGTH_szNickName-1] */
		public byte bGender;
		/// <summary>
		/// Same form as szNickName, but with a 256-byte capacity.
		/// </summary>
		public byte[] szPicUrl;/* [0..LENGTH_szPicUrl-1] */
		public uint dwUpdateTime;
		public byte bIsMember;
		public byte bIsSuperMember;
	};
}
