/*
 * Serialises a short, nEno, together with a fixed-capacity byte string, szGMResult, to and from
 * TDR buffers, and renders both as text. The byte-array entry points validate the caller's array,
 * wrap it in a read or write buffer, and delegate to the buffer overloads. In pack and unpack the
 * wire layout is nEno in 2 bytes, then a 4-byte length, then the string bytes and a zero
 * terminator, with the length covering only the string and terminator. load reads nEno and then a
 * fixed 1024-byte string field with no length. unpack and load may replace szGMResult with a new
 * array.
 */
namespace cs
{

   
    public class CSGMS : tsf4g_csharp_interface

        ,tsf4g_tdr_csharp.IPackable 

        ,tsf4g_tdr_csharp.IUnpackable 

    {
        /// <summary>
        /// Written and read as a 16-bit signed value before the string, so it comes first on the
        /// wire in every encoding here.
        /// </summary>
        public short nEno;
        /// <summary>
        /// Holds the result as zero-terminated bytes. pack sends only the bytes before the first
        /// zero, and at most 1023 of them.
        /// </summary>
        public byte[] szGMResult;

        /// <summary>
        /// Caps what unpack will allocate for szGMResult, and sets the size load reallocates to
        /// when the array is shorter than 1024.
        /// </summary>
        public static readonly uint LENGTH_szGMResult = 1024;

        /// <summary>
        /// With both bounds at 1, pack, unpack and load treat a cutVer of 0, or any value above 1,
        /// as version 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
    
        /// <summary>
        /// nEno starts at 0 and the string array starts zero-filled, so a fresh instance packs as 0
        /// followed by an empty string: a length of 1 and one zero byte.
        /// </summary>
        public CSGMS()
        {
           
            szGMResult = new byte[1024]; 
            
        }


        //construct
        
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            // Reports success without changing nEno or szGMResult.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
    
        //pack
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(
            ref byte[] buffer,
            int size,
            ref int usedSize,
            uint cutVer)
        {
            // A null or empty array, or a size beyond the array's length, is rejected before
            // writing. The caller's buffer and usedSize are updated only when pack succeeds.
            if (buffer == null 
                || buffer.GetLength(0) == 0 
                || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf,cutVer); 
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == ret)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            	
            }
    
            return ret;
        }
    
        /// <summary>
        /// Appends nEno and then the length-prefixed string at the write buffer's current position.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(
            ref tsf4g_tdr_csharp.TdrWriteBuf destBuf,
            uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    
            //check version
            if (0 == cutVer || CURRVERSION < cutVer )
            {
                // A cutVer of 0, or one above CURRVERSION, is replaced by CURRVERSION.
                cutVer = CURRVERSION;
            }
    
            if( BASEVERSION > cutVer )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            // nEno is written before the length slot is reserved, so the later size covers only
            // the string and terminator, never these 2 bytes.
            ret = destBuf.writeInt16(nEno); 
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            
            {
                // reserve space for the size info
                int sizeInfoPos = destBuf.getUsedSize();
                // The slot's offset is kept because the string length is only known after writing.
                // writeUInt32 fills the slot in place at the end.
                ret = destBuf.reserve(4);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                int beginPos = destBuf.getUsedSize();

            // Only content of fewer than 1024 bytes before the first zero is written. Longer
            // content returns TDR_ERR_STR_LEN_TOO_BIG after nEno has already been written.
            if (1024 > tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szGMResult))
            {
                ret = destBuf.writeCString(szGMResult,
                    tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szGMResult));
            }
            else
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            // writeCString is given only the byte count before the zero, so the terminator is
            // added here and counted in realSize.
            ret = destBuf.writeUInt8((byte)'\0');
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                // fill in the size info
                int realSize = destBuf.getUsedSize() - beginPos;
                // Example: nEno 5 and result "ok" produce 2 bytes for nEno, a 4-byte slot, 2
                // string bytes and 1 terminator. realSize is 3, and 3 goes into the slot.
                ret = destBuf.writeUInt32((uint)realSize, sizeInfoPos);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
            }

            return ret;
        }
    
        //unpack
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(
            ref byte[] buffer,
            int size,
            ref int usedSize,
            uint cutVer)
        {
            // Uses the same array checks as pack. usedSize is taken from the read buffer whether
            // or not unpack succeeds.
            if (buffer == null
                || buffer.GetLength(0) == 0 
                || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf,cutVer);
            usedSize = srcBuf.getUsedSize();

            return ret;
        }
    
        /// <summary>
        /// Reads nEno, then the 4-byte length, then the string, and rejects a length that disagrees
        /// with the string's actual terminator.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(
            ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
            uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    
            //check version
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
    
            if( BASEVERSION > cutVer )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            // nEno is assigned before the string is checked, so a later failure leaves it already
            // overwritten.
            ret = srcBuf.readInt16(ref nEno);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
    
            
            uint sizeInfo = 0;
            ret = srcBuf.readUInt32(ref sizeInfo);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {   
                return ret;
            }

            // A length larger than the unread remainder fails before szGMResult is changed.
            if (sizeInfo > srcBuf.getLeftSize())
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            
            {
                // The array grows to exactly sizeInfo when it is too small and sizeInfo is at most
                // 1024. A smaller length reuses the current array.
                if (sizeInfo > szGMResult.GetLength(0))
                {
                    if (sizeInfo <= LENGTH_szGMResult)
                    {
                        szGMResult = new byte[sizeInfo];
                    }
                    else
                    {
                        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }
                }
                // Zero bytes cannot carry the required terminator, so a length of 0 is rejected.
                if (1 > sizeInfo)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }

                ret = srcBuf.readCString(ref szGMResult, (int)sizeInfo);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                // The byte at index sizeInfo - 1 must be zero, which also stops cstrlen from
                // running past the field.
                if (szGMResult[sizeInfo -1]  != '\0')
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

                // Example: a length of 3 over 'o','k',0 gives len 3 and passes. A length of 3 over
                // 'o',0,0 gives len 2 and returns TDR_ERR_STR_LEN_CONFLICT.
                int len = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szGMResult) + 1;

                if ((sizeInfo) != len)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }
            }
    
            return ret;
        }
        
        //load
        public tsf4g_tdr_csharp.TdrError.ErrorType load(
            ref byte[] buffer,
            int size,
            ref int usedSize,
            uint cutVer)
        {
            // Uses the same array checks as unpack, and sets usedSize from the read buffer on
            // success and failure alike.
            if (buffer == null
                || buffer.GetLength(0) == 0 
                || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf,cutVer);
            usedSize = srcBuf.getUsedSize();
            
            return ret;
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType load(
            ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
            uint cutVer)
        {
            // Switches off endian handling on the caller's read buffer before nEno or the string
            // is read.
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    
            //check version
            if(0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
    
            if( BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            // nEno is read first, matching the order pack uses.
            ret = srcBuf.readInt16(ref nEno); 
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

            {
                    // With no length on the wire, load always reads 1024 bytes for the string. It
                    // reallocates to LENGTH_szGMResult if the array is shorter.
                    int len = 1024;

                    if (szGMResult.GetLength(0) < len)
                    {
                        szGMResult = new byte[LENGTH_szGMResult];
                    }
                    ret = srcBuf.readCString(ref szGMResult,len);
                    if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                    {
                        return ret;
                    }
            }
    
            return ret;
        }
        
        //visualize
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(
            ref string buffer,
            int indent,
            char separator)
        {
            // Builds the text in a new TdrVisualBuf and returns it even if a print step fails.
            tsf4g_tdr_csharp.TdrVisualBuf visualBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref visualBuf,indent,separator); 
            buffer = visualBuf.getVisualBuf();
            return ret;
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(
            ref tsf4g_tdr_csharp.TdrVisualBuf destBuf,
            int indent,
            char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        
            // nEno is printed in decimal under its label, before the string, in the same order as
            // on the wire.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[nEno]","{0:d}",nEno);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            // Because of the early return above, the string is printed only after nEno has printed
            // successfully.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf,indent,separator,"[szGMResult]",szGMResult);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
    
            return ret;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer,int size,ref uint sizeInfo)
        {
            // The array checks guard the read buffer, which is created only to be passed to the
            // overload below.
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input and leaves sizeInfo unchanged.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
