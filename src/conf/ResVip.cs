/*
 * Holds one flat record of fourteen integer fields and converts it to and from TDR byte buffers
 * and a text dump. The byte-array overloads check the caller's array, wrap it in a TdrWriteBuf or
 * TdrReadBuf, and hand off to the buffer overloads. pack writes the fields in declaration order:
 * two 32-bit values, eight 16-bit values, then four 32-bit values. unpack and load read them back
 * in that same order, so a field added or moved must change in pack, unpack, load and visualize
 * together. Each step returns the first error it meets, leaving later fields unwritten or unread.
 */
using System.Runtime.InteropServices;
using tsf4g_tdr_csharp;

namespace conf{
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
    public class ResVip : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Leaves every field at zero; construct does no further setup.
        /// </summary>
        public ResVip()
        {
        }                       // 构造函数
     
        /// <summary>
        /// With both at 1, every cutVer passed in is normalized to 1, so the BASEVERSION checks
        /// below do not fail with these values.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
	
        /// <summary>
        /// The first two fields are 32-bit and are written and read as Int32.
        /// </summary>
        public int			iID;
        public int			iAccuRecharge;
        /// <summary>
        /// The eight short fields from here through nPassGoldBonus are written and read as Int16,
        /// so each stored value lies in -32768 to 32767.
        /// </summary>
        public short			nCoupon;
        public short			nBuyTiliTime;
        public short			nMultiClearTime;
        public short			nExchgGoldTime;
        public short			nReviveTime;
        public short			nShopRefreshTime;
        public short			nEndlessScoreBonus;
        public short			nPassGoldBonus;
        /// <summary>
        /// From here the remaining four fields return to Int32. The layout is 2 ints, 8 shorts and
        /// 4 ints, which is 40 bytes if each value takes its type's width.
        /// </summary>
        public int			iGiftLootID;
        public int			iFortCanResetTime;
        public int			iOneVsNBonus;		/* 1vs5玩派奖金 */
        public int			iOneVsNForceInTime;		/* 1vs5强插时长(防止无穷插) */

		/// <summary>
		/// Always reports success and changes no field.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
        
		// 序列化函数
        public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
            // Rejects a null or empty array, or a size beyond the array's length, before building
            // a write buffer.
            if ( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

			// The write buffer is limited to the first size bytes of the caller's array.
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
            TdrError.ErrorType ret = pack(ref destBuf,cutVer);

			if (ret == TdrError.ErrorType.TDR_NO_ERROR)
			{
                // buffer and usedSize are assigned only when every field was written; on failure
                // the caller's values stay as they were.
                buffer = destBuf.getBeginPtr();	
				usedSize = destBuf.getUsedSize();
			}

			return ret;
		}

        /// <summary>
        /// Writes into the buffer at its current position, so several records can be packed one
        /// after another through the same TdrWriteBuf.
        /// </summary>
        public TdrError.ErrorType pack( ref TdrWriteBuf destBuf,uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;	
            // cutVer 0, or any value above CURRVERSION such as 5, is replaced with CURRVERSION.
            if ( cutVer == 0 || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            if ( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Writing starts with iID; the sequence of writes below is the byte layout and must
            // match unpack and load exactly.
            ret = destBuf.writeInt32(iID );

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(iAccuRecharge );

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Width switches to 16 bits here; writing one of these with writeInt32 would shift
            // every later field for the reader.
            ret = destBuf.writeInt16(nCoupon );

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt16(nBuyTiliTime );

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt16(nMultiClearTime );

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt16(nExchgGoldTime );

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt16(nReviveTime );

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt16(nShopRefreshTime );

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt16(nEndlessScoreBonus );

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt16(nPassGoldBonus );

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Back to 32-bit writes for the last four fields.
            ret = destBuf.writeInt32(iGiftLootID );

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(iFortCanResetTime );

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = destBuf.writeInt32(iOneVsNBonus );

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // This is the last write; if it fails, the buffer already holds the thirteen fields
            // before it.
            ret = destBuf.writeInt32(iOneVsNForceInTime );

            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
	

			return ret;
		}

		// 反序列化函数
        public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
            // Same buffer checks as pack; on rejection usedSize is not touched.
            if ( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
            TdrError.ErrorType ret = unpack(ref srcBuf,cutVer);
			// usedSize is set from the read buffer whether unpack succeeded or not.
			usedSize = srcBuf.getUsedSize();

			return ret;
		}

        /// <summary>
        /// Decodes into this object's fields from the read buffer's position; no field value is
        /// range-checked beyond what each read returns.
        /// </summary>
        public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf,uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;	
            if ( cutVer == 0 || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            if ( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // Reads follow the pack order field by field. Each read assigns straight into its
            // field, so fields read before a failure hold new values while later ones keep their
            // old ones.
            ret = srcBuf.readInt32( ref iID );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32( ref iAccuRecharge );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // Width drops to 16 bits for the eight short fields, matching pack.
            ret = srcBuf.readInt16( ref nCoupon );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16( ref nBuyTiliTime );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16( ref nMultiClearTime );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16( ref nExchgGoldTime );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16( ref nReviveTime );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16( ref nShopRefreshTime );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16( ref nEndlessScoreBonus );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16( ref nPassGoldBonus );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // The final four fields are read as 32-bit values.
            ret = srcBuf.readInt32( ref iGiftLootID );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32( ref iFortCanResetTime );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32( ref iOneVsNBonus );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32( ref iOneVsNForceInTime );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
	

			return ret;
		}

        public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
             // Same buffer checks as unpack; load differs only in the buffer overload it calls.
             if ( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType ret = load(ref srcBuf, cutVer);
			// usedSize is reported even when load fails.
			usedSize = srcBuf.getUsedSize();

			return ret;
		}

        public TdrError.ErrorType load( ref TdrReadBuf srcBuf,uint cutVer)
		{
			// Called before the first read, so every field here is read with the buffer's endian
			// handling turned off; this is the only step that sets load apart from unpack.
			srcBuf.disableEndian();
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;	
            if ( cutVer == 0 || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            if ( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            // After the endian change the field sequence is the same as unpack: two Int32, eight
            // Int16, four Int32.
            ret = srcBuf.readInt32( ref iID );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32( ref iAccuRecharge );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16( ref nCoupon );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16( ref nBuyTiliTime );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16( ref nMultiClearTime );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16( ref nExchgGoldTime );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16( ref nReviveTime );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16( ref nShopRefreshTime );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16( ref nEndlessScoreBonus );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt16( ref nPassGoldBonus );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32( ref iGiftLootID );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32( ref iFortCanResetTime );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            ret = srcBuf.readInt32( ref iOneVsNBonus );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // A failure here still leaves the first thirteen fields updated.
            ret = srcBuf.readInt32( ref iOneVsNForceInTime );
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
	

			return ret;
		}

		public TdrError.ErrorType visualize( ref string buffer, int indent, char separator)
		{
			// A new text buffer is used per call, and its contents are handed back even after a
			// failure, so the string may hold only the fields printed so far.
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();

			return ret;
		}

        // 可视化函数
        public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf ,int indent, char separator)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		  // Each field is printed as a bracketed label and a decimal value via the {0:d} format,
		  // in the same order as the byte layout.
		  ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,
                     "[iID]", "{0:d}", iID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

		  ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,
                     "[iAccuRecharge]", "{0:d}", iAccuRecharge);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

		  // Short fields use the same {0:d} format, so they print as plain decimal integers like
		  // the 32-bit ones.
		  ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,
                     "[nCoupon]", "{0:d}", nCoupon);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

		  ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,
                     "[nBuyTiliTime]", "{0:d}", nBuyTiliTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

		  ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,
                     "[nMultiClearTime]", "{0:d}", nMultiClearTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

		  ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,
                     "[nExchgGoldTime]", "{0:d}", nExchgGoldTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

		  ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,
                     "[nReviveTime]", "{0:d}", nReviveTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

		  ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,
                     "[nShopRefreshTime]", "{0:d}", nShopRefreshTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

		  ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,
                     "[nEndlessScoreBonus]", "{0:d}", nEndlessScoreBonus);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

		  ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,
                     "[nPassGoldBonus]", "{0:d}", nPassGoldBonus);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

		  ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,
                     "[iGiftLootID]", "{0:d}", iGiftLootID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

		  ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,
                     "[iFortCanResetTime]", "{0:d}", iFortCanResetTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

		  ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,
                     "[iOneVsNBonus]", "{0:d}", iOneVsNBonus);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

		  // Last field printed; output stops at the first field whose print fails.
		  ret = TdrBufUtil.printVariable(ref destBuf, indent, separator,
                     "[iOneVsNForceInTime]", "{0:d}", iOneVsNForceInTime);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
	

			return ret;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
            // Checks only the array's length against size before wrapping it.
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
		}

        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input and leaves sizeInfo unchanged.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}  
    }
}
