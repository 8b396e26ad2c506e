/*
 * Serializes one pay-description record in three encodings: an id, a signed type byte, three
 * zero-terminated byte strings with capacities 64, 256 and 64, and four 32-bit counts. pack and
 * unpack share one wire layout in which each string is preceded by a 4-byte size that counts its
 * terminator. load reads a fixed-width layout with no size prefixes, and visualize renders
 * labelled text. The byte[] overloads check the buffer, wrap it in a TdrWriteBuf or TdrReadBuf and
 * delegate to the stream overloads. Those walk the fields in declaration order and stop at the
 * first non-success code.
 */
using System;
using tsf4g_tdr_csharp;

namespace conf
{
    /// <summary>
    /// All fields are public and are overwritten in place by unpack and load, so one instance can
    /// be reused across reads. A string array is replaced only when it is too small for the
    /// incoming data.
    /// </summary>
    public class ResPayDesc : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Allocates each string array at its full capacity, so a fresh instance can be loaded or
        /// unpacked without reallocation. Packed as is, it yields three empty strings, each a size
        /// prefix of 1 followed by one zero byte.
        /// </summary>
        public ResPayDesc ()
        {
            iID = 0;
            chType = 0;
            szName = new byte[64];
            szIcon = new byte[256];
            szProduct = new byte[64];
            iMoney = 0;
            iDiamond = 0;
            iPresent = 0;
            iFirstExtraPresent = 0;
        }

        public int iID; 

        /// <summary>
        /// Travels as a single signed byte in both encodings.
        /// </summary>
        public sbyte chType; 

        /// <summary>
        /// A zero-terminated byte string. pack sends only the bytes before the first zero, and
        /// unpack can replace the array with one of exactly the received size when the current
        /// array is shorter than that size.
        /// </summary>
        public byte[] szName; 

        public byte[] szIcon; 

        public byte[] szProduct; 

        public int iMoney; 

        public int iDiamond; 

        public int iPresent; 

        public int iFirstExtraPresent; 

        /// <summary>
        /// Together these bound the cutVer accepted by every stream method. With both set to 1,
        /// every cutVer value, including 0 and any larger number, normalizes to 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// unpack checks these capacities before it grows a string array, and load uses them as the
        /// size of any array it allocates. pack checks the same limits written as literals.
        /// </summary>
        public static readonly uint LENGTH_szName = 64;
        public static readonly uint LENGTH_szIcon = 256;
        public static readonly uint LENGTH_szProduct = 64;

        /*
         所有变长结构的根结点type 必须实现construct函数，结构类型不需要
        */
        public TdrError.ErrorType construct()
        {
            // Returns success without touching any field.
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /*
         本机数据结构 => 网络数据流，成功返回TDR_NO_ERROR，cutVer为0缺省为CURRVERSION
        */
        public TdrError.ErrorType pack(ref byte[] buffer,
                                       int size,  
                                       ref int usedSize, 
                                       uint cutVer)
        {
            // Rejects a null or empty array, and a size that claims more bytes than the array
            // holds, before any buffer object is built.
            if (null == buffer || 0==buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // buffer and usedSize are updated only on success; on failure the caller's
                // usedSize keeps its previous value.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }

        /*
         本机数据结构 => 网络数据流，成功返回TDR_NO_ERROR，cutVer为0缺省为CURRVERSION
        */
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, 
                                       uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer above CURRVERSION is lowered as well, so requesting a newer version never
            // fails here. Only a value still below BASEVERSION after this step is rejected.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The do/while(false) block lets each failing step break to the single return,
            // carrying its error code and skipping all later fields.
            do
            {
                iRet = destBuf.writeInt32(this.iID);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                iRet = destBuf.writeInt8(this.chType);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;


                // Records where szName's 4-byte size goes and reserves that slot, because the size
                // is known only after the string and its terminator have been written.
                int nSizeInfoPosuchSzNameSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                // The recorded size is measured from this position, so it excludes the 4-byte
                // prefix itself.
                int nSzNamePos1 = destBuf.getUsedSize();
                Int32 udtStrLenszName = TdrTypeUtil.cstrlen(this.szName);
                // Allows at most 63 content bytes, which leaves room for the terminator within the
                // 64-byte capacity.
                if (udtStrLenszName >= 64)
                {
                    iRet = TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    break;
                }

                iRet = destBuf.writeCString(this.szName, udtStrLenszName);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;


                // Appends the zero terminator that unpack requires as the last byte counted by the
                // prefix.
                iRet = destBuf.writeUInt8(0); 
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                        break;

                // Counts the bytes written since nSzNamePos1. For "abc" that is 3 + 1 = 4, which
                // is back-filled into the reserved slot, so the whole field takes 8 bytes on the
                // wire.
                uint udtSzNameSize = (uint)(destBuf.getUsedSize()- nSzNamePos1);

                // write SizeInfo
                iRet = destBuf.writeUInt32(udtSzNameSize, nSizeInfoPosuchSzNameSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;


                // szIcon follows the same reserve, write, terminate and back-fill sequence, with a
                // 255-byte content limit.
                int nSizeInfoPosuchSzIconSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                int nSzIconPos1 = destBuf.getUsedSize();
                Int32 udtStrLenszIcon = TdrTypeUtil.cstrlen(this.szIcon);
                if (udtStrLenszIcon >= 256)
                {
                    iRet = TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    break;
                }

                iRet = destBuf.writeCString(this.szIcon, udtStrLenszIcon);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;


                iRet = destBuf.writeUInt8(0); 
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                        break;

                uint udtSzIconSize = (uint)(destBuf.getUsedSize()- nSzIconPos1);

                // write SizeInfo
                iRet = destBuf.writeUInt32(udtSzIconSize, nSizeInfoPosuchSzIconSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;


                // szProduct repeats the sequence with a 63-byte content limit.
                int nSizeInfoPosuchSzProductSize = destBuf.getUsedSize();
                iRet = destBuf.reserve(4);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                int nSzProductPos1 = destBuf.getUsedSize();
                Int32 udtStrLenszProduct = TdrTypeUtil.cstrlen(this.szProduct);
                if (udtStrLenszProduct >= 64)
                {
                    iRet = TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    break;
                }

                iRet = destBuf.writeCString(this.szProduct, udtStrLenszProduct);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;


                iRet = destBuf.writeUInt8(0); 
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                        break;

                uint udtSzProductSize = (uint)(destBuf.getUsedSize()- nSzProductPos1);

                // write SizeInfo
                iRet = destBuf.writeUInt32(udtSzProductSize, nSizeInfoPosuchSzProductSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                // The four counts come after the variable-length strings, so a reader must consume
                // all three size-prefixed strings to reach them.
                iRet = destBuf.writeInt32(this.iMoney);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                iRet = destBuf.writeInt32(this.iDiamond);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                iRet = destBuf.writeInt32(this.iPresent);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                iRet = destBuf.writeInt32(this.iFirstExtraPresent);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;
            }while (false);

            return iRet;
        }

        /*
         网络数据流 =>　本机数据结构，成功返回TDR_NO_ERROR，cutVer为0缺省为CURRVERSION
        */
        public TdrError.ErrorType unpack(ref byte[] buffer, 
                                         int size, 
                                         ref int usedSize, 
                                         uint cutVer)
        {
            if (null == buffer || 0==buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            // usedSize is set even when unpacking fails, reporting how far srcBuf advanced. pack,
            // by contrast, leaves usedSize alone on failure.
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /*
         网络数据流 =>　本机数据结构，成功返回TDR_NO_ERROR，cutVer为0缺省为CURRVERSION
        */
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, 
                                         uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            do
            {
                // Fields are assigned as they are read. A failure part-way leaves the earlier
                // fields holding new values and the later ones holding their previous values.
                iRet = srcBuf.readInt32(ref iID);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                iRet = srcBuf.readInt8(ref chType);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;


                //read szName's SizeInfo
                uint uchSzNameSize = 0;
                // This prefix is the string's size including its terminator, as pack writes it.
                iRet = srcBuf.readUInt32(ref uchSzNameSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                // A size larger than the unread bytes fails before any string byte is consumed.
                if ((int)uchSzNameSize > srcBuf.getLeftSize())
                {
                    iRet = TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                    break;
                }

                // Grows szName to exactly the received size when it is too short, up to
                // LENGTH_szName; a larger size fails as too big. An array that is already long
                // enough is reused.
                if ((int)uchSzNameSize > szName.GetLength(0))
                {
                    if ((int)uchSzNameSize <= LENGTH_szName)
                        szName = new byte[uchSzNameSize];
                    else
                    {
                        iRet = TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                        break;
                    }
                }

                // A size of 0 is refused because even an empty string carries its terminator, so
                // the smallest valid size is 1.
                if (1 > uchSzNameSize)
                {
                    iRet = TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                    break;
                }

                iRet = srcBuf.readCString(ref szName, (int)uchSzNameSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                // The last byte counted by the prefix must be the terminator.
                if (szName[uchSzNameSize - 1] != 0x0 )
                {
                    iRet = TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                    break;
                }

                // The first zero must also be that last byte. A size of 4 carrying "a\0b\0" gives
                // cstrlen 1, and 1 + 1 = 2 differs from 4, so an embedded zero is rejected as a
                // conflict.
                Int32 udtuchSzNameStrLen = TdrTypeUtil.cstrlen(szName) + 1;
                if (uchSzNameSize != udtuchSzNameStrLen)
                {
                    iRet = TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                    break;
                }


                //read szIcon's SizeInfo
                uint uchSzIconSize = 0;
                // szIcon goes through the same size, growth, terminator and embedded-zero checks,
                // limited by LENGTH_szIcon.
                iRet = srcBuf.readUInt32(ref uchSzIconSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                if ((int)uchSzIconSize > srcBuf.getLeftSize())
                {
                    iRet = TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                    break;
                }

                if ((int)uchSzIconSize > szIcon.GetLength(0))
                {
                    if ((int)uchSzIconSize <= LENGTH_szIcon)
                        szIcon = new byte[uchSzIconSize];
                    else
                    {
                        iRet = TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                        break;
                    }
                }

                if (1 > uchSzIconSize)
                {
                    iRet = TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                    break;
                }

                iRet = srcBuf.readCString(ref szIcon, (int)uchSzIconSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                if (szIcon[uchSzIconSize - 1] != 0x0 )
                {
                    iRet = TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                    break;
                }

                Int32 udtuchSzIconStrLen = TdrTypeUtil.cstrlen(szIcon) + 1;
                if (uchSzIconSize != udtuchSzIconStrLen)
                {
                    iRet = TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                    break;
                }


                //read szProduct's SizeInfo
                uint uchSzProductSize = 0;
                // szProduct goes through the same checks, limited by LENGTH_szProduct.
                iRet = srcBuf.readUInt32(ref uchSzProductSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                if ((int)uchSzProductSize > srcBuf.getLeftSize())
                {
                    iRet = TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
                    break;
                }

                if ((int)uchSzProductSize > szProduct.GetLength(0))
                {
                    if ((int)uchSzProductSize <= LENGTH_szProduct)
                        szProduct = new byte[uchSzProductSize];
                    else
                    {
                        iRet = TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                        break;
                    }
                }

                if (1 > uchSzProductSize)
                {
                    iRet = TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                    break;
                }

                iRet = srcBuf.readCString(ref szProduct, (int)uchSzProductSize);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                if (szProduct[uchSzProductSize - 1] != 0x0 )
                {
                    iRet = TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                    break;
                }

                Int32 udtuchSzProductStrLen = TdrTypeUtil.cstrlen(szProduct) + 1;
                if (uchSzProductSize != udtuchSzProductStrLen)
                {
                    iRet = TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                    break;
                }

                // The counts are read only after all three strings have passed validation.
                iRet = srcBuf.readInt32(ref iMoney);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                iRet = srcBuf.readInt32(ref iDiamond);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                iRet = srcBuf.readInt32(ref iPresent);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                iRet = srcBuf.readInt32(ref iFirstExtraPresent);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;
            }while (false);

            return iRet;
        }

        /*
         从文件load信息到数据结构
        */
        public TdrError.ErrorType load(ref byte[] buffer, 
                                       int size, 
                                       ref int usedSize, 
                                       uint cutVer)
        {
            if (null == buffer || 0==buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /*
         从文件load信息到数据结构
        */
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, 
                                       uint cutVer)
        {
            // Called on srcBuf itself, so the setting covers every field read below and stays on
            // the buffer after load returns.
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            do
            {
                iRet = srcBuf.readInt32(ref iID);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                iRet = srcBuf.readInt8(ref chType);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                // In the file layout each string sits at its full fixed width with no size prefix.
                // The array is therefore made at least 64 bytes long and a full 64 bytes are
                // requested.
                Int32 uchszNameStrMaxlen = 64;
                if (szName.GetLength(0) < uchszNameStrMaxlen)
                {
                    szName = new byte[LENGTH_szName];
                }
                // Unlike unpack, load makes no terminator or embedded-zero check on the bytes it
                // reads.
                iRet = srcBuf.readCString(ref szName, uchszNameStrMaxlen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                // szIcon takes a fixed 256 bytes in the file, and szProduct below takes a fixed
                // 64.
                Int32 uchszIconStrMaxlen = 256;
                if (szIcon.GetLength(0) < uchszIconStrMaxlen)
                {
                    szIcon = new byte[LENGTH_szIcon];
                }
                iRet = srcBuf.readCString(ref szIcon, uchszIconStrMaxlen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                Int32 uchszProductStrMaxlen = 64;
                if (szProduct.GetLength(0) < uchszProductStrMaxlen)
                {
                    szProduct = new byte[LENGTH_szProduct];
                }
                iRet = srcBuf.readCString(ref szProduct, uchszProductStrMaxlen);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                // The counts follow the three fixed-width strings at fixed offsets.
                iRet = srcBuf.readInt32(ref iMoney);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                iRet = srcBuf.readInt32(ref iDiamond);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                iRet = srcBuf.readInt32(ref iPresent);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;

                iRet = srcBuf.readInt32(ref iFirstExtraPresent);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                    break;
            }while (false);

            return iRet;
        }

        /*
         将数据按一定格式打印到缓冲，indent并不是表示空格数量，而是表示打印格式
        */
        public TdrError.ErrorType visualize(ref string buffer, 
                                            int indent, 
                                            char separator)
        {
            // Builds the text in a fresh TdrVisualBuf. Its contents are handed back even when an
            // error stopped the output part-way.
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();

            return iRet;
        }

        /*
         将数据按一定格式打印到缓冲，indent并不是表示空格数量，而是表示打印格式
        */
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,
                                            int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // Each field prints under its bracketed name. The first failing print returns at once,
            // so later fields are left out of the text.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}",this.iID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            // The cast to byte prints the raw bit pattern as two hex digits, so -1 appears as
            // 0xff.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chType]", "0x{0:x2}",(byte)this.chType);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            // The strings are printed from their byte arrays in the same fixed order.
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szName]", szName);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szIcon]", szIcon);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szProduct]", szProduct);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMoney]", "{0:d}",this.iMoney);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDiamond]", "{0:d}",this.iDiamond);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPresent]", "{0:d}",this.iPresent);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iFirstExtraPresent]", "{0:d}",this.iFirstExtraPresent);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                return iRet;

            return iRet;
        }

        /*
         返回结构的最大尺寸
        */
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            // Checks the array length and size as the other byte[] overloads do before wrapping
            // the array for the stream overload.
            if (0==buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /*
         返回结构的最大尺寸
        */
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo unchanged.
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
