/*
 * Serialises one fixed-capacity byte string, szGMStr, to and from TDR buffers and renders it as
 * text. Each byte-array entry point checks the caller's array, wraps it in a TdrWriteBuf or
 * TdrReadBuf, and delegates to the overload of the same name that takes that buffer. pack writes a
 * 4-byte length slot, then the string bytes and a zero terminator, and then fills in the slot.
 * unpack reads that prefix and checks it against the bytes that follow. load reads a fixed
 * 1024-byte field with no prefix. The public operations report their outcome as a
 * TdrError.ErrorType, and unpack and load may replace szGMStr with a new array.
 */
namespace cs
{

   
    public class CSGMC : tsf4g_csharp_interface

        ,tsf4g_tdr_csharp.IPackable 

        ,tsf4g_tdr_csharp.IUnpackable 

    {
        /// <summary>
        /// Holds the string as zero-terminated bytes. pack accepts at most 1023 bytes before the
        /// first zero, so the content plus its terminator fits the 1024-byte capacity.
        /// </summary>
        public byte[] szGMStr;

        /// <summary>
        /// This is the largest array unpack will allocate, and the size load reallocates to when
        /// the current array is shorter than 1024.
        /// </summary>
        public static readonly uint LENGTH_szGMStr = 1024;

        /// <summary>
        /// Both version bounds are 1, so pack, unpack and load treat a cutVer of 0, or any value
        /// above 1, as version 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
    
        /// <summary>
        /// The array starts zero-filled, so an untouched instance packs as an empty string: a
        /// length prefix of 1 followed by a single zero byte.
        /// </summary>
        public CSGMC()
        {
            szGMStr = new byte[1024]; 
            
        }


        //construct
        
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            // Leaves every field as it is and reports success.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
    
        //pack
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(
            ref byte[] buffer,
            int size,
            ref int usedSize,
            uint cutVer)
        {
            // Rejects a null or empty array, or a size larger than the array, before anything is
            // written. On success the caller's buffer and usedSize are replaced with what the
            // write buffer reports; on any error both are left as they were.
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
        /// Appends the record at the write buffer's current position, so it can sit inside a larger
        /// message. The 4-byte prefix counts the string bytes and the terminator, but not its own 4
        /// bytes.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(
            ref tsf4g_tdr_csharp.TdrWriteBuf destBuf,
            uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    
            //check version
            if (0 == cutVer || CURRVERSION < cutVer )
            {
                // Both 0 and any request newer than CURRVERSION become CURRVERSION.
                cutVer = CURRVERSION;
            }
    
            if( BASEVERSION > cutVer )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            
            {
                // reserve space for the size info
                int sizeInfoPos = destBuf.getUsedSize();
                // The length is known only after the string is written, so the slot is reserved
                // first and its offset kept in sizeInfoPos for the later writeUInt32.
                ret = destBuf.reserve(4);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
                int beginPos = destBuf.getUsedSize();

            // The string is written only when fewer than 1024 bytes come before the first zero.
            // Otherwise TDR_ERR_STR_LEN_TOO_BIG is returned.
            if (1024 > tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szGMStr))
            {
                ret = destBuf.writeCString(szGMStr,
                    tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szGMStr));
            }
            else
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }

            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            // writeCString receives only the count of bytes before the first zero, so the
            // terminator is appended here.
            ret = destBuf.writeUInt8((byte)'\0');
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                // fill in the size info
                int realSize = destBuf.getUsedSize() - beginPos;
                // Example: for "hi", the string takes 2 bytes and the terminator 1. realSize is
                // therefore 3, and 3 is written into the slot reserved before them.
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
            // Uses the same array checks as pack. usedSize is copied from the read buffer even
            // when unpack returns an error.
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
        /// Mirrors pack: it reads the 4-byte prefix, then exactly that many bytes, and requires the
        /// prefix to equal the string length plus one.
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
    
            
            uint sizeInfo = 0;
            ret = srcBuf.readUInt32(ref sizeInfo);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {   
                return ret;
            }

            // Fails before szGMStr is touched if the prefix claims more bytes than remain unread.
            if (sizeInfo > srcBuf.getLeftSize())
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            
            {
                // When the prefix exceeds the current array, the array is replaced by one of
                // exactly sizeInfo bytes, up to 1024. A prefix that fits keeps the existing array.
                if (sizeInfo > szGMStr.GetLength(0))
                {
                    if (sizeInfo <= LENGTH_szGMStr)
                    {
                        szGMStr = new byte[sizeInfo];
                    }
                    else
                    {
                        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                    }
                }
                // A prefix of 0 leaves no room even for the terminator, so it is rejected.
                if (1 > sizeInfo)
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
                }

                ret = srcBuf.readCString(ref szGMStr, (int)sizeInfo);
                if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }

                // The last byte covered by the prefix must be the terminator.
                if (szGMStr[sizeInfo -1]  != '\0')
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
                }

                // Adding 1 for the terminator makes this comparable with the prefix. Example: a
                // prefix of 4 over the bytes 'a',0,'b',0 passes the check above, but len is 2, so
                // it is rejected as a conflict.
                int len = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szGMStr) + 1;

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
            // Uses the same array checks and usedSize handling as the unpack wrapper.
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
            // Endian handling is switched off on the caller's read buffer before any field is
            // read.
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
    
            
            {
                    // There is no length prefix here: load always reads a 1024-byte field. It
                    // first reallocates to LENGTH_szGMStr if the current array is shorter.
                    int len = 1024;

                    if (szGMStr.GetLength(0) < len)
                    {
                        szGMStr = new byte[LENGTH_szGMStr];
                    }
                    ret = srcBuf.readCString(ref szGMStr,len);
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
            // Renders into a new TdrVisualBuf and returns its text even when printing reports an
            // error.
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
        
            ret = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf,indent,separator,"[szGMStr]",szGMStr);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
    
            return ret;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer,int size,ref uint sizeInfo)
        {
            // Builds a read buffer only to pass it on. The overload below returns
            // TDR_ERR_HAVE_NOT_SET_SIZEINFO, so sizeInfo is not written on any path.
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO whatever srcBuf holds, without reading from
            // it.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
