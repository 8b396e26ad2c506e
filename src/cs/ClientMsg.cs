/*
 * Three message records, each holding an operation byte, an int value, a tip string and, in two of
 * them, a type byte, are converted to and from bytes through the tsf4g_tdr_csharp buffers. Each
 * class pairs array-based pack, unpack and load entry points with buffer-based versions. The array
 * versions wrap the array in a TdrWriteBuf or TdrReadBuf, delegate, and then report how many bytes
 * were used. pack and unpack share one layout in which the tip is preceded by a 32-bit length that
 * counts its terminating zero. load instead reads the tip as a fixed 180-byte field, with the
 * reader's endian handling turned off first. visualize renders the fields as text, and failures
 * are returned as TdrError.ErrorType codes.
 */
using tsf4g_tdr_csharp;
namespace cs
{
    /// <summary>
    /// Record of bOp, bType, iValue and szTip. On the wire it is 1 + 1 + 4 bytes of fixed fields,
    /// then a 4-byte length, then the tip bytes and a zero.
    /// </summary>
    public  class  OffMsgBanPlay : tsf4g_csharp_interface ,IPackable,IUnpackable
    {
        /// <summary>
        /// BASEVERSION and CURRVERSION are both 1, so every cutVer passed in is normalised to 1 by
        /// the version checks below.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Capacity of szTip including its terminator. pack accepts at most 179 content bytes, and
        /// unpack accepts a length of at most 180.
        /// </summary>
        public static readonly uint LENGTH_szTip = 180;
        public byte bOp;
        public byte bType;
        public int iValue;
        /// <summary>
        /// Holds a zero-terminated byte string. Bytes past the first zero are neither packed nor
        /// checked.
        /// </summary>
        public byte[] szTip;
        public OffMsgBanPlay ()
        {	
            // Allocates the full 180 bytes, so unpack never needs to grow this array for any
            // length it accepts.
            szTip = new byte[180]; 
        }

        /// <summary>
        /// Has no fields to set up. It only reports success.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;

        }


        /// <summary>
        /// Array entry point. On success, buffer and usedSize are replaced with the writer's start
        /// array and byte count. On failure, both are left as the caller passed them.
        /// </summary>
        public TdrError.ErrorType pack(
            ref byte[] buffer, 
            int size, 
            ref int usedSize, 
            uint cutVer)
        {
            // Rejects a null or empty array, or a size larger than the array, before any writer is
            // built.
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // buffer is reassigned from the writer rather than assumed unchanged, which is why
                // it is passed by ref.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }


        /// <summary>
        /// Writes the fields in declaration order, stopping at the first failed write. Bytes
        /// already written stay in destBuf.
        /// </summary>
        public TdrError.ErrorType pack(
            ref TdrWriteBuf destBuf,   
            uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 or above CURRVERSION means "current". With both constants at 1, inputs
            // 0, 1 and 7 all end as 1.
            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            // Only a cutVer below BASEVERSION fails here, and after the clamp above none is below
            // 1.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            /*pack host_order entries in the struct token by token*/

            iRet = destBuf.writeUInt8(this.bOp);

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }


            iRet = destBuf.writeUInt8(this.bType);

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }


            iRet = destBuf.writeInt32(this.iValue);

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }

            int destBufLenPos = destBuf.getUsedSize();
            iRet = destBuf.reserve(sizeof(uint));

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }

            // Start of the tip bytes. The length written later is measured from here, so it
            // excludes the prefix itself.
            int varBeginPos = destBuf.getUsedSize();

            int  iLen = 0;
            iLen = TdrTypeUtil.cstrlen(this.szTip);
            // A count of 180 or more leaves no room for the terminator within LENGTH_szTip, so the
            // write is refused before any tip bytes are emitted.
            if(iLen >= LENGTH_szTip)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            // Writes only iLen content bytes. The terminator is added separately on the next step.
            iRet = destBuf.writeCString(this.szTip, iLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }	
            // The explicit zero is counted in varDataLen, and unpack requires it as the last byte.
            iRet = destBuf.writeUInt8(0); 
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }


            // Example: for a tip counted as 3 bytes ("abc"), 3 bytes plus the zero give varDataLen
            // = 4. The whole record is then 1+1+4+4+4 = 14 bytes.
            int varDataLen = destBuf.getUsedSize() - varBeginPos;

            // Overwrites the reserved slot at destBufLenPos without moving the write position.
            iRet = destBuf.writeUInt32((uint)varDataLen, destBufLenPos); //variable struct total size

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }


            return iRet;

        }

        /// <summary>
        /// Unlike pack, usedSize is set even when unpack fails. The caller can then see how far
        /// reading got.
        /// </summary>
        public TdrError.ErrorType unpack(
            ref byte[] buffer, 
            int size, 
            ref int usedSize,
            uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);


            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize(); //record the used size, if the buffer passed in for unpack has extra data, this can help

            return iRet;
        }


        /// <summary>
        /// Reads the same layout that pack writes. Fields read before a failure keep their new
        /// values, so this object can be left partly updated.
        /// </summary>
        public TdrError.ErrorType unpack(
            ref   TdrReadBuf srcBuf, 
            uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if(cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            /*unpack host_order entries in the struct token by token*/
            iRet = srcBuf.readUInt8(ref this.bOp);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = srcBuf.readUInt8(ref this.bType);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = srcBuf.readInt32(ref this.iValue);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // The length prefix written by pack. It counts the tip bytes plus the terminator.
            uint varDataLen = 0;
            iRet = srcBuf.readUInt32(ref varDataLen);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            // The declared length must fit in what remains of the source. Otherwise nothing of the
            // tip is read.
            if((int)varDataLen > srcBuf.getLeftSize()) // the left size is enough or not
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
	
            // The array grows only when it is shorter than the declared length, and then to
            // exactly that length. Any length above LENGTH_szTip is refused. With the
            // constructor's 180-byte array, 180 passes and 181 fails.
            if((int)varDataLen > this.szTip.GetLength(0))
            {
                if ((int)varDataLen <= LENGTH_szTip)
                {
                    this.szTip = new byte[varDataLen];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }
		
            // A valid tip holds at least its terminator, so a length of 0 is refused.
            if(varDataLen < 1)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            // Copies exactly varDataLen bytes into the start of szTip. Any later bytes from a
            // previous value stay in the array, beyond the terminator.
            iRet = srcBuf.readCString(ref this.szTip,(int)varDataLen);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // The last declared byte must be the terminator. The array is at least varDataLen
            // long, so this index is in range.
            if(0 != szTip[varDataLen -1])
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            // Rejects an earlier zero inside the tip. Example: declared 4 with bytes "ab\0\0"
            // gives a counted length of 2, 2+1 = 3, and 3 does not equal 4, so a conflict is
            // reported. "abc\0" gives 3+1 = 4 and passes.
            int iVarStrLen = TdrTypeUtil.cstrlen(this.szTip) + 1; //utf8 string
            if(varDataLen != iVarStrLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            return iRet;
        }


        /// <summary>
        /// Array form of load, with the same argument checks and the same unconditional usedSize
        /// report as unpack.
        /// </summary>
        public TdrError.ErrorType load(
            ref byte[] buffer,
            int size,
            ref int usedSize,
            uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize(); //record the used size, if the buffer passed in for unpack has extra data, this can help

            return iRet;
        }


        /// <summary>
        /// Reads a different layout from unpack: the three fixed fields, then the tip as a fixed
        /// 180-byte block with no length prefix and no terminator check.
        /// </summary>
        public TdrError.ErrorType load(
            ref   TdrReadBuf srcBuf,
            uint cutVer)
        {
            // Done before any read, so every field is read without the endian conversion that
            // unpack uses.
            srcBuf.disableEndian(); //load file func use file endian
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            if((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;


            }


            if(cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            /*unpack host_order entries in the struct token by token*/
            iRet = srcBuf.readUInt8(ref this.bOp);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = srcBuf.readUInt8(ref this.bType);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = srcBuf.readInt32(ref this.iValue);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Always 180 bytes, the full field width, whatever the tip's content.
            int iVarStrLen = sizeof(byte)*180;
            // An array that unpack grew to fewer than 180 bytes, or one the caller assigned, is
            // replaced before the fixed-width read.
            if (this.szTip.GetLength(0) < iVarStrLen)
            {
                this.szTip = new byte[OffMsgBanPlay.LENGTH_szTip];
            }
	        // Reads all 180 bytes, so the source must hold the whole field even when the tip is
	        // short.
	        iRet = srcBuf.readCString(ref this.szTip,iVarStrLen);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Builds the text in a fresh TdrVisualBuf and returns it through buffer together with the
        /// status of the render.
        /// </summary>
        public  TdrError.ErrorType visualize(
            ref string buffer, 
            int indent, 
            char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

            buffer = destBuf.getVisualBuf();
            return iRet;
        }


        /// <summary>
        /// Appends one entry per field in declaration order and stops at the first failed append.
        /// </summary>
        public TdrError.ErrorType visualize(
            ref TdrVisualBuf destBuf, //in order to support dynamic resizing
            int indent,
            char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            // Renders a byte as two lowercase hex digits, so 5 prints as 0x05 and 200 as 0xc8.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bOp]","0x{0:x2}", this.bOp); //using string.format, therefor string/char need to be a array 


            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bType]","0x{0:x2}", this.bType); //using string.format, therefor string/char need to be a array 


            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            // iValue is printed in decimal, sign included.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iValue]","{0:d}", this.iValue); //using string.format, therefor string/char need to be a array 


            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            // The tip goes through printString rather than a format string, so it is passed as the
            // byte array.
            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szTip]", this.szTip);


            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Checks the array and wraps it in a reader, but the result comes only from the buffer
        /// form below.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(
            byte[] buffer, 
            int size, 
            ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Reports TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo as passed in.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(
            TdrReadBuf srcBuf, 
            ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }


    }
    /// <summary>
    /// Same scheme as OffMsgBanPlay without bType, so the fixed part is 1 + 4 bytes. A tip counted
    /// as 3 bytes makes a 13-byte packed record.
    /// </summary>
    public  class  OffMsgBanUsr : tsf4g_csharp_interface ,IPackable,IUnpackable
    {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public static readonly uint LENGTH_szTip = 180;
        public byte bOp;
        public int iValue;
        public byte[] szTip;
        /// <summary>
        /// Allocated at full capacity, as in OffMsgBanPlay.
        /// </summary>
        public OffMsgBanUsr ()
        {	
            szTip = new byte[180]; 
        }

        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;

        }


        /// <summary>
        /// Array entry point. buffer and usedSize change only when packing succeeds.
        /// </summary>
        public TdrError.ErrorType pack(
            ref byte[] buffer, 
            int size, 
            ref int usedSize, 
            uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }


        /// <summary>
        /// Writes bOp, then iValue, then the length-prefixed tip. There is no type byte between
        /// them.
        /// </summary>
        public TdrError.ErrorType pack(
            ref TdrWriteBuf destBuf,   
            uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            /*pack host_order entries in the struct token by token*/

            iRet = destBuf.writeUInt8(this.bOp);

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }


            iRet = destBuf.writeInt32(this.iValue);

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }

            // Back-patched length slot. It sits at offset 5 here because only one byte precedes
            // iValue.
            int destBufLenPos = destBuf.getUsedSize();
            iRet = destBuf.reserve(sizeof(uint));

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }

            int varBeginPos = destBuf.getUsedSize();

            int  iLen = 0;
            iLen = TdrTypeUtil.cstrlen(this.szTip);
            if(iLen >= LENGTH_szTip)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            iRet = destBuf.writeCString(this.szTip, iLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }	
            iRet = destBuf.writeUInt8(0); 
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }


            int varDataLen = destBuf.getUsedSize() - varBeginPos;

            // Stores the tip byte count plus terminator into the slot reserved at destBufLenPos.
            iRet = destBuf.writeUInt32((uint)varDataLen, destBufLenPos); //variable struct total size

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }


            return iRet;

        }

        public TdrError.ErrorType unpack(
            ref byte[] buffer, 
            int size, 
            ref int usedSize,
            uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);


            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize(); //record the used size, if the buffer passed in for unpack has extra data, this can help

            return iRet;
        }


        /// <summary>
        /// Mirrors the pack layout of this class. Reading a record packed by OffMsgBanPlay would
        /// misalign every field after bOp.
        /// </summary>
        public TdrError.ErrorType unpack(
            ref   TdrReadBuf srcBuf, 
            uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if(cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            /*unpack host_order entries in the struct token by token*/
            iRet = srcBuf.readUInt8(ref this.bOp);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = srcBuf.readInt32(ref this.iValue);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            uint varDataLen = 0;
            iRet = srcBuf.readUInt32(ref varDataLen);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if((int)varDataLen > srcBuf.getLeftSize()) // the left size is enough or not
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
	
            // Grows the tip only up to 180 bytes, as in the other classes.
            if((int)varDataLen > this.szTip.GetLength(0))
            {
                if ((int)varDataLen <= LENGTH_szTip)
                {
                    this.szTip = new byte[varDataLen];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }
		
            if(varDataLen < 1)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            iRet = srcBuf.readCString(ref this.szTip,(int)varDataLen);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // The declared length must end on the zero terminator.
            if(0 != szTip[varDataLen -1])
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            // The declared length must also match the counted string length plus one, so embedded
            // zeros are rejected.
            int iVarStrLen = TdrTypeUtil.cstrlen(this.szTip) + 1; //utf8 string
            if(varDataLen != iVarStrLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            return iRet;
        }


        /// <summary>
        /// Array form of load. usedSize is set whether or not loading succeeds.
        /// </summary>
        public TdrError.ErrorType load(
            ref byte[] buffer,
            int size,
            ref int usedSize,
            uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize(); //record the used size, if the buffer passed in for unpack has extra data, this can help

            return iRet;
        }


        /// <summary>
        /// Fixed-width load without endian conversion: bOp, iValue, then a 180-byte tip.
        /// </summary>
        public TdrError.ErrorType load(
            ref   TdrReadBuf srcBuf,
            uint cutVer)
        {
            srcBuf.disableEndian(); //load file func use file endian
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            if((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;


            }


            if(cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            /*unpack host_order entries in the struct token by token*/
            iRet = srcBuf.readUInt8(ref this.bOp);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = srcBuf.readInt32(ref this.iValue);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // The full 180-byte field width, read regardless of where the tip's zero falls.
            int iVarStrLen = sizeof(byte)*180;
            if (this.szTip.GetLength(0) < iVarStrLen)
            {
                this.szTip = new byte[OffMsgBanUsr.LENGTH_szTip];
            }
	        iRet = srcBuf.readCString(ref this.szTip,iVarStrLen);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        public  TdrError.ErrorType visualize(
            ref string buffer, 
            int indent, 
            char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

            buffer = destBuf.getVisualBuf();
            return iRet;
        }


        /// <summary>
        /// Prints bOp in hex and iValue in decimal, then the tip.
        /// </summary>
        public TdrError.ErrorType visualize(
            ref TdrVisualBuf destBuf, //in order to support dynamic resizing
            int indent,
            char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bOp]","0x{0:x2}", this.bOp); //using string.format, therefor string/char need to be a array 


            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iValue]","{0:d}", this.iValue); //using string.format, therefor string/char need to be a array 


            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szTip]", this.szTip);


            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Wraps the array in a reader and defers to the buffer form, which does not compute a
        /// size.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(
            byte[] buffer, 
            int size, 
            ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(
            TdrReadBuf srcBuf, 
            ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }


    }
    /// <summary>
    /// Same field set and byte layout as OffMsgBanPlay. A buffer packed by either class therefore
    /// unpacks field for field into the other.
    /// </summary>
    public  class  OffMsgBanRank : tsf4g_csharp_interface ,IPackable,IUnpackable
    {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        public static readonly uint LENGTH_szTip = 180;
        public byte bOp;
        public byte bType;
        public int iValue;
        public byte[] szTip;
        /// <summary>
        /// Starts at full capacity, so unpack's growth branch is reached only after the array is
        /// replaced.
        /// </summary>
        public OffMsgBanRank ()
        {	
            szTip = new byte[180]; 
        }

        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;

        }


        /// <summary>
        /// Array entry point. It publishes the writer's array and byte count only on success.
        /// </summary>
        public TdrError.ErrorType pack(
            ref byte[] buffer, 
            int size, 
            ref int usedSize, 
            uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }


        /// <summary>
        /// Packs bOp, bType, iValue, then the length-prefixed, zero-terminated tip, with the same
        /// version clamp as the other classes.
        /// </summary>
        public TdrError.ErrorType pack(
            ref TdrWriteBuf destBuf,   
            uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if ((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            /*pack host_order entries in the struct token by token*/

            iRet = destBuf.writeUInt8(this.bOp);

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }


            iRet = destBuf.writeUInt8(this.bType);

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }


            iRet = destBuf.writeInt32(this.iValue);

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }

            // The length slot at offset 6, after two bytes and one int, is filled once the tip has
            // been written.
            int destBufLenPos = destBuf.getUsedSize();
            iRet = destBuf.reserve(sizeof(uint));

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }

            int varBeginPos = destBuf.getUsedSize();

            int  iLen = 0;
            iLen = TdrTypeUtil.cstrlen(this.szTip);
            // Tips counted at 180 bytes or more are refused, leaving room for the terminator.
            if(iLen >= LENGTH_szTip)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
            iRet = destBuf.writeCString(this.szTip, iLen);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }	
            iRet = destBuf.writeUInt8(0); 
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }


            int varDataLen = destBuf.getUsedSize() - varBeginPos;

            iRet = destBuf.writeUInt32((uint)varDataLen, destBufLenPos); //variable struct total size

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;	
            }


            return iRet;

        }

        public TdrError.ErrorType unpack(
            ref byte[] buffer, 
            int size, 
            ref int usedSize,
            uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);


            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize(); //record the used size, if the buffer passed in for unpack has extra data, this can help

            return iRet;
        }


        /// <summary>
        /// Reads the fields in packing order. A failure partway leaves the earlier fields already
        /// overwritten.
        /// </summary>
        public TdrError.ErrorType unpack(
            ref   TdrReadBuf srcBuf, 
            uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            if((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if(cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            /*unpack host_order entries in the struct token by token*/
            iRet = srcBuf.readUInt8(ref this.bOp);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = srcBuf.readUInt8(ref this.bType);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = srcBuf.readInt32(ref this.iValue);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            uint varDataLen = 0;
            iRet = srcBuf.readUInt32(ref varDataLen);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            if((int)varDataLen > srcBuf.getLeftSize()) // the left size is enough or not
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
	
            // Accepts declared lengths from 1 to 180, growing the array to exactly that size when
            // it is shorter.
            if((int)varDataLen > this.szTip.GetLength(0))
            {
                if ((int)varDataLen <= LENGTH_szTip)
                {
                    this.szTip = new byte[varDataLen];
                }
                else
                {
                    return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }
		
            if(varDataLen < 1)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            iRet = srcBuf.readCString(ref this.szTip,(int)varDataLen);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // A packed tip "hi" arrives as 3 bytes ending in zero and passes both this check and
            // the next.
            if(0 != szTip[varDataLen -1])
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int iVarStrLen = TdrTypeUtil.cstrlen(this.szTip) + 1; //utf8 string
            if(varDataLen != iVarStrLen)
            {
                return TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            return iRet;
        }


        public TdrError.ErrorType load(
            ref byte[] buffer,
            int size,
            ref int usedSize,
            uint cutVer)
        {
            if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize(); //record the used size, if the buffer passed in for unpack has extra data, this can help

            return iRet;
        }


        /// <summary>
        /// Fixed-width load with endian conversion disabled, reading the tip as a 180-byte block.
        /// </summary>
        public TdrError.ErrorType load(
            ref   TdrReadBuf srcBuf,
            uint cutVer)
        {
            srcBuf.disableEndian(); //load file func use file endian
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            if((0 == cutVer) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;


            }


            if(cutVer < BASEVERSION)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            /*unpack host_order entries in the struct token by token*/
            iRet = srcBuf.readUInt8(ref this.bOp);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = srcBuf.readUInt8(ref this.bType);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = srcBuf.readInt32(ref this.iValue);

            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Always 180, the field width, replacing any smaller array before the read.
            int iVarStrLen = sizeof(byte)*180;
            if (this.szTip.GetLength(0) < iVarStrLen)
            {
                this.szTip = new byte[OffMsgBanRank.LENGTH_szTip];
            }
	        iRet = srcBuf.readCString(ref this.szTip,iVarStrLen);
            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        public  TdrError.ErrorType visualize(
            ref string buffer, 
            int indent, 
            char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);

            buffer = destBuf.getVisualBuf();
            return iRet;
        }


        /// <summary>
        /// Renders bOp and bType as 0x-prefixed two-digit hex, iValue in decimal, then the tip.
        /// </summary>
        public TdrError.ErrorType visualize(
            ref TdrVisualBuf destBuf, //in order to support dynamic resizing
            int indent,
            char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;


            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bOp]","0x{0:x2}", this.bOp); //using string.format, therefor string/char need to be a array 


            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[bType]","0x{0:x2}", this.bType); //using string.format, therefor string/char need to be a array 


            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iValue]","{0:d}", this.iValue); //using string.format, therefor string/char need to be a array 


            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = TdrBufUtil.printString(ref destBuf, indent, separator, "[szTip]", this.szTip);


            if(iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Checks the array and size, then defers to the buffer form.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(
            byte[] buffer, 
            int size, 
            ref uint sizeInfo)
        {
            if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0)))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Never computes a size, and always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(
            TdrReadBuf srcBuf, 
            ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }


    }
}
