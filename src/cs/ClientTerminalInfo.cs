/*
 * Holds a client terminal description, made of nine zero-terminated byte-string fields and five
 * numeric fields, and converts it to and from TDR byte buffers. construct resets every string to
 * "NULL" and every number to zero. pack writes each string as a four-byte length followed by its
 * bytes and a terminator, with the numbers placed between the strings in declaration order; unpack
 * reads that layout back and checks each length against the string's terminator. load reads a
 * different layout of fixed 64-byte string slots, visualize renders the fields as labelled text,
 * and getSizeInfo reports that no size field exists. The byte-array overloads of pack, unpack,
 * load and getSizeInfo check the buffer and wrap it in a TdrWriteBuf or TdrReadBuf before calling
 * the overload that does the work.
 */
using tsf4g_tdr_csharp;


namespace cs
{
    //*************************************************************************
    // CS结构 ClientTerminalInfo 

    // 客户端终端信息

    public class ClientTerminalInfo : tsf4g_csharp_interface, IPackable, IUnpackable
    {

        /// <summary>
        /// Each sz field starts as a 64-byte array holding a zero-terminated byte string. construct
        /// can shrink it to fit "NULL", unpack can grow it up to its LENGTH_ limit, and load can
        /// replace it with a full 64-byte array. pack goes by the first zero byte, not by the array
        /// length, so bytes after the terminator are ignored when packing.
        /// </summary>
        public byte[] szClientVersion = new byte[LENGTH_szClientVersion];
        public byte[] szSystemSoftware = new byte[LENGTH_szSystemSoftware];
        public byte[] szSystemHardware = new byte[LENGTH_szSystemHardware];
        public byte[] szTelecomOper = new byte[LENGTH_szTelecomOper];
        public byte[] szNetwork = new byte[LENGTH_szNetwork];
        /// <summary>
        /// iScreenWidth, iScreenHight, iRegChannel and iMemory go on the wire as bare 32-bit
        /// integers and fDensity as a float. None has a prefix, and their place in the field list
        /// is also their place in every layout.
        /// </summary>
        public int iScreenWidth;
        public int iScreenHight;
        public float fDensity;
        public int iRegChannel;
        public byte[] szCpuHardware = new byte[LENGTH_szCpuHardware];
        public int iMemory;
        public byte[] szGLRender = new byte[LENGTH_szGLRender];
        public byte[] szGLVersion = new byte[LENGTH_szGLVersion];
        public byte[] szDeviceId = new byte[LENGTH_szDeviceId];

        /// <summary>
        /// Defines the accepted cutVer range for pack, unpack and load. A cutVer of 0, or one above
        /// CURRVERSION, is replaced by CURRVERSION, and one below BASEVERSION is refused. Both are
        /// 1, so after that replacement every cutVer becomes 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Each limit counts the terminator. pack refuses a string with 64 or more bytes before the
        /// first zero, so at most 63 bytes plus the zero go out. unpack refuses a length prefix
        /// above 64. For example, a 63-byte string packs with prefix 64 and unpacks, while a
        /// 64-byte string is stopped by pack with TDR_ERR_STR_LEN_TOO_BIG.
        /// </summary>
        public static readonly uint LENGTH_szClientVersion = 64;
        public static readonly uint LENGTH_szSystemSoftware = 64;
        public static readonly uint LENGTH_szSystemHardware = 64;
        public static readonly uint LENGTH_szTelecomOper = 64;
        public static readonly uint LENGTH_szNetwork = 64;
        public static readonly uint LENGTH_szCpuHardware = 64;
        public static readonly uint LENGTH_szGLRender = 64;
        public static readonly uint LENGTH_szGLVersion = 64;
        public static readonly uint LENGTH_szDeviceId = 64;

        //-------------------------------------------------------------------------
        public TdrError.ErrorType construct()
        {
            // Resets every field to a default, in declaration order: each string to the four ASCII
            // bytes of "NULL" plus a zero byte, and each number to zero. errnum is only returned
            // at the end; a failure returns early and leaves later fields as they were.
            TdrError.ErrorType errnum = TdrError.ErrorType.TDR_NO_ERROR;

            string strBuf000 = "NULL";
            byte[] byBuf000 = System.Text.Encoding.ASCII.GetBytes(strBuf000);
            // The array is replaced only when it cannot hold the text plus its terminator. "NULL"
            // needs 4 + 1 = 5 bytes, so a default 64-byte array is reused and its bytes from index
            // 5 on keep their old contents. An array shorter than 5 is replaced by one of exactly
            // 5 bytes.
            if (byBuf000.GetLength(0) + 1 > szClientVersion.GetLength(0))
            {
                // Text of LENGTH_szClientVersion bytes or more cannot fit with its terminator, so
                // it is refused. "NULL" is 4 bytes, so with the literal used here this branch is
                // not taken.
                if (byBuf000.GetLength(0) < LENGTH_szClientVersion)
                {
                    szClientVersion = new byte[byBuf000.GetLength(0) + 1];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

            }

            for (int index = 0; index < byBuf000.GetLength(0); ++index)
            {
                szClientVersion[index] = byBuf000[index];
            }

            // Writes the terminator right after the text, at index 4 for "NULL". cstrlen in pack
            // then stops there even if later bytes left in a reused array are non-zero.
            szClientVersion[byBuf000.GetLength(0)] = 0;

            // The same copy-and-terminate sequence repeats for each remaining string field. Each
            // block checks and resizes only its own array.
            string strBuf001 = "NULL";
            byte[] byBuf001 = System.Text.Encoding.ASCII.GetBytes(strBuf001);
            if (byBuf001.GetLength(0) + 1 > szSystemSoftware.GetLength(0))
            {
                if (byBuf001.GetLength(0) < LENGTH_szSystemSoftware)
                {
                    szSystemSoftware = new byte[byBuf001.GetLength(0) + 1];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

            }

            for (int index = 0; index < byBuf001.GetLength(0); ++index)
            {
                szSystemSoftware[index] = byBuf001[index];
            }

            szSystemSoftware[byBuf001.GetLength(0)] = 0;

            string strBuf002 = "NULL";
            byte[] byBuf002 = System.Text.Encoding.ASCII.GetBytes(strBuf002);
            if (byBuf002.GetLength(0) + 1 > szSystemHardware.GetLength(0))
            {
                if (byBuf002.GetLength(0) < LENGTH_szSystemHardware)
                {
                    szSystemHardware = new byte[byBuf002.GetLength(0) + 1];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

            }

            for (int index = 0; index < byBuf002.GetLength(0); ++index)
            {
                szSystemHardware[index] = byBuf002[index];
            }

            szSystemHardware[byBuf002.GetLength(0)] = 0;

            string strBuf003 = "NULL";
            byte[] byBuf003 = System.Text.Encoding.ASCII.GetBytes(strBuf003);
            if (byBuf003.GetLength(0) + 1 > szTelecomOper.GetLength(0))
            {
                if (byBuf003.GetLength(0) < LENGTH_szTelecomOper)
                {
                    szTelecomOper = new byte[byBuf003.GetLength(0) + 1];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

            }

            for (int index = 0; index < byBuf003.GetLength(0); ++index)
            {
                szTelecomOper[index] = byBuf003[index];
            }

            szTelecomOper[byBuf003.GetLength(0)] = 0;

            string strBuf004 = "NULL";
            byte[] byBuf004 = System.Text.Encoding.ASCII.GetBytes(strBuf004);
            if (byBuf004.GetLength(0) + 1 > szNetwork.GetLength(0))
            {
                if (byBuf004.GetLength(0) < LENGTH_szNetwork)
                {
                    szNetwork = new byte[byBuf004.GetLength(0) + 1];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

            }

            for (int index = 0; index < byBuf004.GetLength(0); ++index)
            {
                szNetwork[index] = byBuf004[index];
            }

            szNetwork[byBuf004.GetLength(0)] = 0;



            // The numeric fields are zeroed between the string blocks, following declaration
            // order; fDensity becomes 0.0f.
            iScreenWidth = 0;

            iScreenHight = 0;

            fDensity = 0;

            iRegChannel = 0;

            string strBuf010 = "NULL";
            byte[] byBuf010 = System.Text.Encoding.ASCII.GetBytes(strBuf010);
            if (byBuf010.GetLength(0) + 1 > szCpuHardware.GetLength(0))
            {
                if (byBuf010.GetLength(0) < LENGTH_szCpuHardware)
                {
                    szCpuHardware = new byte[byBuf010.GetLength(0) + 1];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

            }

            for (int index = 0; index < byBuf010.GetLength(0); ++index)
            {
                szCpuHardware[index] = byBuf010[index];
            }

            szCpuHardware[byBuf010.GetLength(0)] = 0;

            // iMemory sits between szCpuHardware and szGLRender in the declaration, and construct
            // keeps that order.
            iMemory = 0;

            string strBuf012 = "NULL";
            byte[] byBuf012 = System.Text.Encoding.ASCII.GetBytes(strBuf012);
            if (byBuf012.GetLength(0) + 1 > szGLRender.GetLength(0))
            {
                if (byBuf012.GetLength(0) < LENGTH_szGLRender)
                {
                    szGLRender = new byte[byBuf012.GetLength(0) + 1];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

            }

            for (int index = 0; index < byBuf012.GetLength(0); ++index)
            {
                szGLRender[index] = byBuf012[index];
            }

            szGLRender[byBuf012.GetLength(0)] = 0;

            string strBuf013 = "NULL";
            byte[] byBuf013 = System.Text.Encoding.ASCII.GetBytes(strBuf013);
            if (byBuf013.GetLength(0) + 1 > szGLVersion.GetLength(0))
            {
                if (byBuf013.GetLength(0) < LENGTH_szGLVersion)
                {
                    szGLVersion = new byte[byBuf013.GetLength(0) + 1];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

            }

            for (int index = 0; index < byBuf013.GetLength(0); ++index)
            {
                szGLVersion[index] = byBuf013[index];
            }

            szGLVersion[byBuf013.GetLength(0)] = 0;

            string strBuf014 = "NULL";
            byte[] byBuf014 = System.Text.Encoding.ASCII.GetBytes(strBuf014);
            if (byBuf014.GetLength(0) + 1 > szDeviceId.GetLength(0))
            {
                if (byBuf014.GetLength(0) < LENGTH_szDeviceId)
                {
                    szDeviceId = new byte[byBuf014.GetLength(0) + 1];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }

            }

            for (int index = 0; index < byBuf014.GetLength(0); ++index)
            {
                szDeviceId[index] = byBuf014[index];
            }

            szDeviceId[byBuf014.GetLength(0)] = 0;

            // Reaching here means every string block succeeded, so errnum still holds
            // TDR_NO_ERROR.
            return errnum;
        }


        /**@brief pack
         *@param[in] buffer
         *@param[in] size
         *@param[in,out] usedSize
         *@param[in,out] cutVer
         *@return success return TDR_NO_ERROR
        */
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects a null or empty array, and a size larger than the array. size is passed to
            // TdrWriteBuf as the number of bytes the writer may use, not as the array's length.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }


            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            // Delegates to the TdrWriteBuf overload. buffer and usedSize are updated only on
            // success, so after a failure usedSize keeps whatever the caller passed in.
            TdrError.ErrorType errnum = pack(ref destBuf, cutVer);

            if ((int)TdrError.ErrorType.TDR_NO_ERROR == (int)errnum)
            {
                // Takes the array back from the writer so the caller's reference points at the
                // packed bytes. usedSize becomes the number of bytes written, for example 9 for
                // each string field holding "NULL".
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return errnum;
        }


        /**@brief pack
         *@param[in] cutVer
         *@return success return TDR_NO_ERROR
        */
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            // Writes every field in declaration order whatever cutVer is: strings as a uint length
            // prefix, the string bytes and a zero, and numbers as fixed-width values. The first
            // failing write returns its error, leaving destBuf partly filled.
            TdrError.ErrorType errnum = TdrError.ErrorType.TDR_NO_ERROR;


            // A cutVer of 0, or one newer than this type knows, is treated as CURRVERSION. For
            // example, cutVer 7 becomes 1.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }


            // Because BASEVERSION and CURRVERSION are both 1 and 0 has already been mapped to 1,
            // cutVer is 1 here and this return is not reached.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }



            // The length prefix is not known until the string is written. So a four-byte slot is
            // reserved first, its offset kept in hostSzClientVersion000Len, and filled in
            // afterwards.
            int hostSzClientVersion000Len = destBuf.getUsedSize();
            errnum = destBuf.reserve(sizeof(uint));
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            // Marks where the string payload starts; the used size after the terminator, minus
            // this mark, becomes the prefix value.
            int hostPackInfo000Len = destBuf.getUsedSize();
            // cstrlen gives the number of bytes before the first zero. A result of 64 or more
            // means there is no terminator within the limit, so packing stops with
            // TDR_ERR_STR_LEN_TOO_BIG.
            int cstrLen000 = TdrTypeUtil.cstrlen(szClientVersion);
            if (cstrLen000 >= LENGTH_szClientVersion)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            // Only the counted bytes are passed to the writer. The terminator is written
            // separately below, so bytes after the first zero never reach the wire.
            errnum = destBuf.writeCString(szClientVersion, cstrLen000);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = destBuf.writeUInt8((byte)0);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            // The prefix value is the string length plus one. For "NULL" that is 4 + 1 = 5, so the
            // field takes 4 + 5 = 9 bytes in all.
            int packInfo000Count = destBuf.getUsedSize() - hostPackInfo000Len;

            // Back-fills the slot reserved above at its saved offset, rather than appending at the
            // current end.
            errnum = destBuf.writeUInt32((uint)packInfo000Count, hostSzClientVersion000Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            // szSystemSoftware uses the same reserve, write, terminate, back-fill sequence,
            // starting where the previous field ended; so do all the string fields below.
            int hostSzSystemSoftware000Len = destBuf.getUsedSize();
            errnum = destBuf.reserve(sizeof(uint));
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int hostPackInfo001Len = destBuf.getUsedSize();
            int cstrLen001 = TdrTypeUtil.cstrlen(szSystemSoftware);
            if (cstrLen001 >= LENGTH_szSystemSoftware)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            errnum = destBuf.writeCString(szSystemSoftware, cstrLen001);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = destBuf.writeUInt8((byte)0);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int packInfo001Count = destBuf.getUsedSize() - hostPackInfo001Len;

            errnum = destBuf.writeUInt32((uint)packInfo001Count, hostSzSystemSoftware000Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            int hostSzSystemHardware000Len = destBuf.getUsedSize();
            errnum = destBuf.reserve(sizeof(uint));
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int hostPackInfo002Len = destBuf.getUsedSize();
            int cstrLen002 = TdrTypeUtil.cstrlen(szSystemHardware);
            if (cstrLen002 >= LENGTH_szSystemHardware)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            errnum = destBuf.writeCString(szSystemHardware, cstrLen002);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = destBuf.writeUInt8((byte)0);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int packInfo002Count = destBuf.getUsedSize() - hostPackInfo002Len;

            errnum = destBuf.writeUInt32((uint)packInfo002Count, hostSzSystemHardware000Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            int hostSzTelecomOper000Len = destBuf.getUsedSize();
            errnum = destBuf.reserve(sizeof(uint));
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int hostPackInfo003Len = destBuf.getUsedSize();
            int cstrLen003 = TdrTypeUtil.cstrlen(szTelecomOper);
            if (cstrLen003 >= LENGTH_szTelecomOper)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            errnum = destBuf.writeCString(szTelecomOper, cstrLen003);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = destBuf.writeUInt8((byte)0);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int packInfo003Count = destBuf.getUsedSize() - hostPackInfo003Len;

            errnum = destBuf.writeUInt32((uint)packInfo003Count, hostSzTelecomOper000Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            int hostSzNetwork000Len = destBuf.getUsedSize();
            errnum = destBuf.reserve(sizeof(uint));
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int hostPackInfo004Len = destBuf.getUsedSize();
            int cstrLen004 = TdrTypeUtil.cstrlen(szNetwork);
            if (cstrLen004 >= LENGTH_szNetwork)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            errnum = destBuf.writeCString(szNetwork, cstrLen004);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = destBuf.writeUInt8((byte)0);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int packInfo004Count = destBuf.getUsedSize() - hostPackInfo004Len;

            errnum = destBuf.writeUInt32((uint)packInfo004Count, hostSzNetwork000Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            // The numbers follow the fifth string with no prefix or padding, in the order
            // iScreenWidth, iScreenHight, fDensity, iRegChannel. unpack and load read them in this
            // same order, so a change here needs the same change there.
            errnum = destBuf.writeInt32(iScreenWidth);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = destBuf.writeInt32(iScreenHight);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = destBuf.writeFloat(fDensity);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = destBuf.writeInt32(iRegChannel);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            // szCpuHardware comes between iRegChannel and iMemory, matching the declaration order
            // that unpack and load also follow.
            int hostSzCpuHardware000Len = destBuf.getUsedSize();
            errnum = destBuf.reserve(sizeof(uint));
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int hostPackInfo010Len = destBuf.getUsedSize();
            int cstrLen010 = TdrTypeUtil.cstrlen(szCpuHardware);
            if (cstrLen010 >= LENGTH_szCpuHardware)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            errnum = destBuf.writeCString(szCpuHardware, cstrLen010);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = destBuf.writeUInt8((byte)0);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int packInfo010Count = destBuf.getUsedSize() - hostPackInfo010Len;

            errnum = destBuf.writeUInt32((uint)packInfo010Count, hostSzCpuHardware000Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            // iMemory is written between two prefixed strings, so its offset depends on the length
            // of szCpuHardware.
            errnum = destBuf.writeInt32(iMemory);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            // szGLRender and szGLVersion follow iMemory, each with its own reserved prefix.
            int hostSzGLRender000Len = destBuf.getUsedSize();
            errnum = destBuf.reserve(sizeof(uint));
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int hostPackInfo012Len = destBuf.getUsedSize();
            int cstrLen012 = TdrTypeUtil.cstrlen(szGLRender);
            if (cstrLen012 >= LENGTH_szGLRender)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            errnum = destBuf.writeCString(szGLRender, cstrLen012);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = destBuf.writeUInt8((byte)0);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int packInfo012Count = destBuf.getUsedSize() - hostPackInfo012Len;

            errnum = destBuf.writeUInt32((uint)packInfo012Count, hostSzGLRender000Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            int hostSzGLVersion000Len = destBuf.getUsedSize();
            errnum = destBuf.reserve(sizeof(uint));
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int hostPackInfo013Len = destBuf.getUsedSize();
            int cstrLen013 = TdrTypeUtil.cstrlen(szGLVersion);
            if (cstrLen013 >= LENGTH_szGLVersion)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            errnum = destBuf.writeCString(szGLVersion, cstrLen013);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = destBuf.writeUInt8((byte)0);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int packInfo013Count = destBuf.getUsedSize() - hostPackInfo013Len;

            errnum = destBuf.writeUInt32((uint)packInfo013Count, hostSzGLVersion000Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            // szDeviceId is the last field; once its prefix is back-filled, the used size covers
            // the whole record.
            int hostSzDeviceId000Len = destBuf.getUsedSize();
            errnum = destBuf.reserve(sizeof(uint));
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int hostPackInfo014Len = destBuf.getUsedSize();
            int cstrLen014 = TdrTypeUtil.cstrlen(szDeviceId);
            if (cstrLen014 >= LENGTH_szDeviceId)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            errnum = destBuf.writeCString(szDeviceId, cstrLen014);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = destBuf.writeUInt8((byte)0);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }


            int packInfo014Count = destBuf.getUsedSize() - hostPackInfo014Len;

            errnum = destBuf.writeUInt32((uint)packInfo014Count, hostSzDeviceId000Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            // Only reached when every write succeeded, so errnum is TDR_NO_ERROR.
            return errnum;
        }


        /**@brief 恢复ClientTerminalInfo网络字节序数据

        @param[in,out] buffer      输入打包好的CS结构内存区，输出主机字节序的CS结构对象\n
        @param[in] size         CS结构内存区大小\n
        @param[in,out] usedSize    出参输出已处理内存区大小\n
        @param[in,out] cutVer      输入=0 或 输入>最新版本号，则使用最新版本号解析\n

        @return 成功返回TDR_NO_ERROR，否则返回TDR_ERROR_TYPE

        @note  \n
             解析CS网络打包数据时如果空间不足, 返回TDR_ERR_SHORT_BUF_FOR_READ错误码
        */
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Uses the same buffer checks as pack. size bounds how much the reader may consume, so
            // a record longer than size fails inside the read rather than here.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            // Wraps the caller's array in a reader limited to size bytes.
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType errnum = unpack(ref srcBuf, cutVer);
            // usedSize is set even when unpacking fails, so it then shows how far reading got
            // before the error.
            usedSize = srcBuf.getUsedSize();
            return errnum;
        }


        /**@brief 恢复ClientTerminalInfo网络字节序数据

        @param[in,out] srcBuf      输入TDRBUF结构指针，解析句柄\n
        @param[in,out] cutVer      输入=0 或 输入>最新版本号，则使用最新版本号解析\n


        @return 成功返回TDR_NO_ERROR，否则返回TDR_ERROR_TYPE。
        */
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Reads the pack layout back into the fields in declaration order. Each string is
            // checked against its prefix, and the first problem returns an error, leaving the
            // fields already read updated.
            TdrError.ErrorType errnum = TdrError.ErrorType.TDR_NO_ERROR;

            // cutVer is normalised the same way as in pack; with both versions at 1 it ends up as
            // 1.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }


            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            // Reads the four-byte prefix written by pack: the string length including its
            // terminator.
            uint hostUnpackInfo000Len = 0;
            errnum = srcBuf.readUInt32(ref hostUnpackInfo000Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            // A prefix larger than the unread bytes is refused before any array is touched. For
            // example, a prefix of 5 with 3 bytes left gives TDR_ERR_SHORT_BUF_FOR_READ.
            if ((int)hostUnpackInfo000Len > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            {

                // An array shorter than the prefix is replaced by one of exactly the prefix
                // length, as long as that is at most 64. A prefix of 65 or more ends with
                // TDR_ERR_STR_LEN_TOO_BIG. An array that is already long enough is reused and not
                // cleared.
                if ((int)hostUnpackInfo000Len > szClientVersion.GetLength(0))
                {
                    if ((int)hostUnpackInfo000Len <= LENGTH_szClientVersion)
                    {
                        szClientVersion = new byte[(int)hostUnpackInfo000Len];
                    }
                    else
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }

                }

                // A prefix of 0 leaves no room for a terminator and is refused. This check runs
                // after the size checks, which a prefix of 0 always passes.
                if ((uint)sizeof(byte) > hostUnpackInfo000Len)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;

                }

                // Reads exactly prefix bytes into the start of the array; for prefix 5 that fills
                // indices 0 to 4.
                errnum = srcBuf.readCString(ref szClientVersion, (int)hostUnpackInfo000Len);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

                // The last byte read must be the terminator; a string sent without one ends with
                // TDR_ERR_STR_LEN_CONFLICT.
                if (0 != szClientVersion[(int)hostUnpackInfo000Len - 1])
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

                // The terminator must also be the first zero. With prefix 5 and bytes
                // 'N','U',0,'L',0, cstrlen is 2 and 2 + 1 = 3 does not equal 5, so the field is
                // refused.
                int cStrLen000 = TdrTypeUtil.cstrlen(szClientVersion) + 1;
                if (hostUnpackInfo000Len != cStrLen000)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

            }

            // szSystemSoftware is read with the same prefix, bounds, resize, terminator and length
            // checks, continuing from where the previous string ended. The other string fields
            // below repeat this sequence.
            uint hostUnpackInfo001Len = 0;
            errnum = srcBuf.readUInt32(ref hostUnpackInfo001Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            if ((int)hostUnpackInfo001Len > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            {

                if ((int)hostUnpackInfo001Len > szSystemSoftware.GetLength(0))
                {
                    if ((int)hostUnpackInfo001Len <= LENGTH_szSystemSoftware)
                    {
                        szSystemSoftware = new byte[(int)hostUnpackInfo001Len];
                    }
                    else
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }

                }

                if ((uint)sizeof(byte) > hostUnpackInfo001Len)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;

                }

                errnum = srcBuf.readCString(ref szSystemSoftware, (int)hostUnpackInfo001Len);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

                if (0 != szSystemSoftware[(int)hostUnpackInfo001Len - 1])
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

                int cStrLen001 = TdrTypeUtil.cstrlen(szSystemSoftware) + 1;
                if (hostUnpackInfo001Len != cStrLen001)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

            }

            uint hostUnpackInfo002Len = 0;
            errnum = srcBuf.readUInt32(ref hostUnpackInfo002Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            if ((int)hostUnpackInfo002Len > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            {

                if ((int)hostUnpackInfo002Len > szSystemHardware.GetLength(0))
                {
                    if ((int)hostUnpackInfo002Len <= LENGTH_szSystemHardware)
                    {
                        szSystemHardware = new byte[(int)hostUnpackInfo002Len];
                    }
                    else
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }

                }

                if ((uint)sizeof(byte) > hostUnpackInfo002Len)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;

                }

                errnum = srcBuf.readCString(ref szSystemHardware, (int)hostUnpackInfo002Len);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

                if (0 != szSystemHardware[(int)hostUnpackInfo002Len - 1])
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

                int cStrLen002 = TdrTypeUtil.cstrlen(szSystemHardware) + 1;
                if (hostUnpackInfo002Len != cStrLen002)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

            }

            uint hostUnpackInfo003Len = 0;
            errnum = srcBuf.readUInt32(ref hostUnpackInfo003Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            if ((int)hostUnpackInfo003Len > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            {

                if ((int)hostUnpackInfo003Len > szTelecomOper.GetLength(0))
                {
                    if ((int)hostUnpackInfo003Len <= LENGTH_szTelecomOper)
                    {
                        szTelecomOper = new byte[(int)hostUnpackInfo003Len];
                    }
                    else
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }

                }

                if ((uint)sizeof(byte) > hostUnpackInfo003Len)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;

                }

                errnum = srcBuf.readCString(ref szTelecomOper, (int)hostUnpackInfo003Len);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

                if (0 != szTelecomOper[(int)hostUnpackInfo003Len - 1])
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

                int cStrLen003 = TdrTypeUtil.cstrlen(szTelecomOper) + 1;
                if (hostUnpackInfo003Len != cStrLen003)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

            }

            uint hostUnpackInfo004Len = 0;
            errnum = srcBuf.readUInt32(ref hostUnpackInfo004Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            if ((int)hostUnpackInfo004Len > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            {

                if ((int)hostUnpackInfo004Len > szNetwork.GetLength(0))
                {
                    if ((int)hostUnpackInfo004Len <= LENGTH_szNetwork)
                    {
                        szNetwork = new byte[(int)hostUnpackInfo004Len];
                    }
                    else
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }

                }

                if ((uint)sizeof(byte) > hostUnpackInfo004Len)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;

                }

                errnum = srcBuf.readCString(ref szNetwork, (int)hostUnpackInfo004Len);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

                if (0 != szNetwork[(int)hostUnpackInfo004Len - 1])
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

                int cStrLen004 = TdrTypeUtil.cstrlen(szNetwork) + 1;
                if (hostUnpackInfo004Len != cStrLen004)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

            }

            // Reads the four numbers that pack placed after szNetwork, in the same order. A short
            // buffer makes the read return an error, which is passed straight back.
            errnum = srcBuf.readInt32(ref iScreenWidth);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = srcBuf.readInt32(ref iScreenHight);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = srcBuf.readFloat(ref fDensity);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = srcBuf.readInt32(ref iRegChannel);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            // szCpuHardware comes after iRegChannel, as in pack.
            uint hostUnpackInfo010Len = 0;
            errnum = srcBuf.readUInt32(ref hostUnpackInfo010Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            if ((int)hostUnpackInfo010Len > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            {

                if ((int)hostUnpackInfo010Len > szCpuHardware.GetLength(0))
                {
                    if ((int)hostUnpackInfo010Len <= LENGTH_szCpuHardware)
                    {
                        szCpuHardware = new byte[(int)hostUnpackInfo010Len];
                    }
                    else
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }

                }

                if ((uint)sizeof(byte) > hostUnpackInfo010Len)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;

                }

                errnum = srcBuf.readCString(ref szCpuHardware, (int)hostUnpackInfo010Len);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

                if (0 != szCpuHardware[(int)hostUnpackInfo010Len - 1])
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

                int cStrLen010 = TdrTypeUtil.cstrlen(szCpuHardware) + 1;
                if (hostUnpackInfo010Len != cStrLen010)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

            }

            // iMemory is read between szCpuHardware and szGLRender, as in pack.
            errnum = srcBuf.readInt32(ref iMemory);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            // szGLRender's prefix follows iMemory directly.
            uint hostUnpackInfo012Len = 0;
            errnum = srcBuf.readUInt32(ref hostUnpackInfo012Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            if ((int)hostUnpackInfo012Len > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            {

                if ((int)hostUnpackInfo012Len > szGLRender.GetLength(0))
                {
                    if ((int)hostUnpackInfo012Len <= LENGTH_szGLRender)
                    {
                        szGLRender = new byte[(int)hostUnpackInfo012Len];
                    }
                    else
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }

                }

                if ((uint)sizeof(byte) > hostUnpackInfo012Len)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;

                }

                errnum = srcBuf.readCString(ref szGLRender, (int)hostUnpackInfo012Len);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

                if (0 != szGLRender[(int)hostUnpackInfo012Len - 1])
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

                int cStrLen012 = TdrTypeUtil.cstrlen(szGLRender) + 1;
                if (hostUnpackInfo012Len != cStrLen012)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

            }

            // szGLVersion uses the same checks.
            uint hostUnpackInfo013Len = 0;
            errnum = srcBuf.readUInt32(ref hostUnpackInfo013Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            if ((int)hostUnpackInfo013Len > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            {

                if ((int)hostUnpackInfo013Len > szGLVersion.GetLength(0))
                {
                    if ((int)hostUnpackInfo013Len <= LENGTH_szGLVersion)
                    {
                        szGLVersion = new byte[(int)hostUnpackInfo013Len];
                    }
                    else
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }

                }

                if ((uint)sizeof(byte) > hostUnpackInfo013Len)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;

                }

                errnum = srcBuf.readCString(ref szGLVersion, (int)hostUnpackInfo013Len);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

                if (0 != szGLVersion[(int)hostUnpackInfo013Len - 1])
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

                int cStrLen013 = TdrTypeUtil.cstrlen(szGLVersion) + 1;
                if (hostUnpackInfo013Len != cStrLen013)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

            }

            // szDeviceId is the last field; after it the reader's used size covers the whole
            // record.
            uint hostUnpackInfo014Len = 0;
            errnum = srcBuf.readUInt32(ref hostUnpackInfo014Len);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            if ((int)hostUnpackInfo014Len > srcBuf.getLeftSize())
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            {

                if ((int)hostUnpackInfo014Len > szDeviceId.GetLength(0))
                {
                    if ((int)hostUnpackInfo014Len <= LENGTH_szDeviceId)
                    {
                        szDeviceId = new byte[(int)hostUnpackInfo014Len];
                    }
                    else
                    {
                        return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }

                }

                if ((uint)sizeof(byte) > hostUnpackInfo014Len)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;

                }

                errnum = srcBuf.readCString(ref szDeviceId, (int)hostUnpackInfo014Len);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

                if (0 != szDeviceId[(int)hostUnpackInfo014Len - 1])
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

                int cStrLen014 = TdrTypeUtil.cstrlen(szDeviceId) + 1;
                if (hostUnpackInfo014Len != cStrLen014)
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

            }

            // Only reached when every field was read and checked, so errnum is TDR_NO_ERROR.
            return errnum;
        }


        /**@brief 从文件中加载
         *@param[in] buffer
         *@param[in] size
         *@param[in,out] usedSize
         *@param[in,out] cutVer
         *@return success return TDR_NO_ERROR
        */
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Uses the same buffer checks and wrapping as unpack, but calls the load overload,
            // which reads a different layout.
            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType errnum = load(ref srcBuf, cutVer);
            // As in unpack, usedSize is set whether or not load succeeded.
            usedSize = srcBuf.getUsedSize();
            return errnum;
        }


        /**@brief 从文件中加载
         *@param[in] cutVer
         *@return success return TDR_NO_ERROR
        */
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Unlike unpack, load calls disableEndian on the reader before any read. The layout it
            // reads has no length prefixes: each string is a fixed 64-byte slot, and the numbers
            // sit between the slots in declaration order.
            srcBuf.disableEndian();
            TdrError.ErrorType errnum = TdrError.ErrorType.TDR_NO_ERROR;

            // cutVer is normalised as in pack and unpack and does not change which fields are
            // read.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }


            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            {
                // Each slot is 64 bytes, equal to LENGTH_szClientVersion. An array shorter than
                // that, such as the 5-byte one construct can leave, is replaced by a full-length
                // array so it can take the whole slot.
                int cStrLen000 = 64;
                if (szClientVersion.GetLength(0) < cStrLen000)
                {
                    szClientVersion = new byte[LENGTH_szClientVersion];
                }


                // Reads all 64 bytes of the slot whatever they contain. Unlike unpack, nothing
                // checks for a terminator, so a slot with no zero byte is stored as it is.
                errnum = srcBuf.readCString(ref szClientVersion, cStrLen000);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

            }

            {
                // szSystemSoftware follows in the next 64-byte slot, and each string field below
                // uses the same fixed-slot read.
                int cStrLen001 = 64;
                if (szSystemSoftware.GetLength(0) < cStrLen001)
                {
                    szSystemSoftware = new byte[LENGTH_szSystemSoftware];
                }


                errnum = srcBuf.readCString(ref szSystemSoftware, cStrLen001);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

            }

            {
                int cStrLen002 = 64;
                if (szSystemHardware.GetLength(0) < cStrLen002)
                {
                    szSystemHardware = new byte[LENGTH_szSystemHardware];
                }


                errnum = srcBuf.readCString(ref szSystemHardware, cStrLen002);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

            }

            {
                int cStrLen003 = 64;
                if (szTelecomOper.GetLength(0) < cStrLen003)
                {
                    szTelecomOper = new byte[LENGTH_szTelecomOper];
                }


                errnum = srcBuf.readCString(ref szTelecomOper, cStrLen003);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

            }

            {
                int cStrLen004 = 64;
                if (szNetwork.GetLength(0) < cStrLen004)
                {
                    szNetwork = new byte[LENGTH_szNetwork];
                }


                errnum = srcBuf.readCString(ref szNetwork, cStrLen004);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

            }

            // The numbers are read straight after the fifth slot, in the same order as in unpack.
            // With nine 64-byte slots, the strings account for 576 bytes of the record.
            errnum = srcBuf.readInt32(ref iScreenWidth);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = srcBuf.readInt32(ref iScreenHight);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = srcBuf.readFloat(ref fDensity);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = srcBuf.readInt32(ref iRegChannel);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            {
                // szCpuHardware takes the slot between iRegChannel and iMemory.
                int cStrLen010 = 64;
                if (szCpuHardware.GetLength(0) < cStrLen010)
                {
                    szCpuHardware = new byte[LENGTH_szCpuHardware];
                }


                errnum = srcBuf.readCString(ref szCpuHardware, cStrLen010);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

            }

            // iMemory is read between the szCpuHardware and szGLRender slots.
            errnum = srcBuf.readInt32(ref iMemory);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            {
                // szGLRender, szGLVersion and szDeviceId take the last three slots.
                int cStrLen012 = 64;
                if (szGLRender.GetLength(0) < cStrLen012)
                {
                    szGLRender = new byte[LENGTH_szGLRender];
                }


                errnum = srcBuf.readCString(ref szGLRender, cStrLen012);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

            }

            {
                int cStrLen013 = 64;
                if (szGLVersion.GetLength(0) < cStrLen013)
                {
                    szGLVersion = new byte[LENGTH_szGLVersion];
                }


                errnum = srcBuf.readCString(ref szGLVersion, cStrLen013);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

            }

            {
                int cStrLen014 = 64;
                if (szDeviceId.GetLength(0) < cStrLen014)
                {
                    szDeviceId = new byte[LENGTH_szDeviceId];
                }


                errnum = srcBuf.readCString(ref szDeviceId, cStrLen014);
                if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
                {
                    return errnum;
                }

            }

            // Only reached when every read succeeded.
            return errnum;
        }

        /**@brief 打印
        *@return success return TDR_NO_ERROR
        */
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            // Builds the text in a fresh TdrVisualBuf, so repeated calls do not add to earlier
            // output.
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType errnum = visualize(ref destBuf, indent, separator);

            // buffer receives whatever text was produced, even when an error stopped printing part
            // way.
            buffer = destBuf.getVisualBuf();
            return errnum;
        }


        /**@brief 打印
        *@return success return TDR_NO_ERROR
        */
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            // Prints each field in declaration order, labelled with its name in brackets and using
            // indent and separator, and stops at the first error TdrBufUtil reports.
            TdrError.ErrorType errnum = TdrError.ErrorType.TDR_NO_ERROR;
            // String fields are passed as byte arrays; printString is given the whole array, not a
            // length.
            errnum = TdrBufUtil.printString(ref destBuf, indent, separator, "[szClientVersion]", szClientVersion);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = TdrBufUtil.printString(ref destBuf, indent, separator, "[szSystemSoftware]", szSystemSoftware);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = TdrBufUtil.printString(ref destBuf, indent, separator, "[szSystemHardware]", szSystemHardware);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = TdrBufUtil.printString(ref destBuf, indent, separator, "[szTelecomOper]", szTelecomOper);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = TdrBufUtil.printString(ref destBuf, indent, separator, "[szNetwork]", szNetwork);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            // Integer fields use the {0:d} format, which prints them as decimal numbers.
            errnum = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iScreenWidth]", "{0:d}", iScreenWidth);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iScreenHight]", "{0:d}", iScreenHight);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            // fDensity uses {0:g}, the general numeric format.
            errnum = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[fDensity]", "{0:g}", fDensity);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRegChannel]", "{0:d}", iRegChannel);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            // szCpuHardware is printed between iRegChannel and iMemory, keeping declaration order.
            errnum = TdrBufUtil.printString(ref destBuf, indent, separator, "[szCpuHardware]", szCpuHardware);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMemory]", "{0:d}", iMemory);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = TdrBufUtil.printString(ref destBuf, indent, separator, "[szGLRender]", szGLRender);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = TdrBufUtil.printString(ref destBuf, indent, separator, "[szGLVersion]", szGLVersion);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            errnum = TdrBufUtil.printString(ref destBuf, indent, separator, "[szDeviceId]", szDeviceId);
            if (TdrError.ErrorType.TDR_NO_ERROR != errnum)
            {
                return errnum;
            }

            // Only reached when every field printed without error.
            return errnum;
        }


        /**@brief 获取size信息*/
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {

            // Rejects an empty array or a size larger than it, then wraps the array in a reader.
            // Past these checks the result comes from the reader overload.
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            // The result is the reader overload's, so sizeInfo is left as the caller passed it.
            return this.getSizeInfo(srcBuf, ref sizeInfo);
        }


        /**@brief 获取size信息*/
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {

            // This type defines no size field, so this overload always returns
            // TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading from srcBuf or setting sizeInfo.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;

        }


    };

}
