/*
 * Holds one notice record, made of an int id, a signed byte type and up to 2000 bytes of
 * zero-terminated text, and converts it between objects, bytes and text. pack and unpack use a
 * compact form in which the text follows a 4-byte length that counts the text bytes plus the
 * terminator. load instead reads the id, the type and a fixed 2000-byte text field with no length
 * in front. The byte-array overloads wrap the array in a buffer object and forward to the buffer
 * overloads, which ResSysNoticeDescTab calls directly so that records are placed one after
 * another.
 */
namespace conf
{
    public class ResSysNoticeDesc : tsf4g_csharp_interface , tsf4g_tdr_csharp.IPackable , tsf4g_tdr_csharp.IUnpackable
    {
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Capacity of szContent in bytes, including the terminating zero, so pack accepts at most
        /// 1999 text bytes.
        /// </summary>
        public static readonly uint LENGTH_szContent = 2000;
        public int iID;
        public sbyte chType;
        public byte[] szContent;
        /// <summary>
        /// New byte arrays are zero-filled, so a fresh record's text is empty at full 2000-byte
        /// capacity.
        /// </summary>
        public ResSysNoticeDesc()
        {
            szContent = new byte[2000];
        }
        
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
        

        /// <summary>
        /// buffer and usedSize change only when packing succeeds; on failure usedSize keeps the
        /// caller's value.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
        
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf, cutVer);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == ret)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            
            return ret;
        }


        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if(0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = destBuf.writeInt32(iID);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            ret = destBuf.writeInt8(chType);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            // pos0 marks the 4-byte length slot reserved next, and pos1 marks where the text
            // begins. The length is known only after the text is written, so it is computed then
            // and patched back into the slot.
            int szContent_LSEQ_pos0 = destBuf.getUsedSize();
            ret = destBuf.reserve(4);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            int szContent_LSEQ_pos1 = destBuf.getUsedSize();
            int szContent_LSEQ_entryUsedCount = 0;
            
            // The text length must stay below LENGTH_szContent so that the text plus its
            // terminator fits in 2000 bytes; otherwise packing stops with TDR_ERR_STR_LEN_TOO_BIG.
            int szContent_temp = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szContent);
            if (szContent_temp >= LENGTH_szContent)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
            }
    
            // Only the counted text bytes are written here, and the terminating zero is written
            // separately after them.
            ret = destBuf.writeCString(szContent, szContent_temp);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
                
            ret = destBuf.writeUInt8((byte)0);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            // The patched length covers the text plus the terminator. For example, "hello" gives 5
            // + 1 = 6, so the whole record takes 4 + 1 + 4 + 6 = 15 bytes.
            szContent_LSEQ_entryUsedCount = destBuf.getUsedSize() - szContent_LSEQ_pos1;
            // Writes at pos0 rather than at the end, filling the slot reserved before the text.
            ret = destBuf.writeUInt32((uint)szContent_LSEQ_entryUsedCount, szContent_LSEQ_pos0);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            return ret;
        }

        /// <summary>
        /// usedSize is set even when unpacking fails, showing how far reading got.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
        
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            
            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if(0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = srcBuf.readInt32(ref iID);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref chType);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            // The length prefix must fit within the bytes left in the buffer before any text is
            // read, so a length larger than the rest of the buffer fails with
            // TDR_ERR_SHORT_BUF_FOR_READ.
            uint szContent_LSEQ_size = 0;
            ret = srcBuf.readUInt32(ref szContent_LSEQ_size);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            if( szContent_LSEQ_size > srcBuf.getLeftSize()){
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            
            // szContent is enlarged to exactly the incoming length only when it is too small and
            // the length is at most 2000. It is never shrunk, so a longer array keeps old bytes
            // after the new terminator.
            if ( szContent.Length < szContent_LSEQ_size )
            {
                if (szContent_LSEQ_size <= LENGTH_szContent)
                {
                    szContent = new byte[szContent_LSEQ_size];
                }
                else
                {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_BIG;
                }
            }
            // A length of 0 is rejected because even an empty string carries its terminator byte.
            if (1 > szContent_LSEQ_size)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_TOO_SMALL;
            }
            
            ret = srcBuf.readCString(ref szContent, (int)szContent_LSEQ_size);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            // The last byte read must be zero, and the first zero must be that byte. With length
            // 6, "hello\0" passes, while "he\0lo\0" gives 2 + 1 = 3 and fails with
            // TDR_ERR_STR_LEN_CONFLICT.
            if(0 != szContent[szContent_LSEQ_size - 1])
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            int szContent_LCSTR_len = tsf4g_tdr_csharp.TdrTypeUtil.cstrlen(szContent) + 1;
            if(szContent_LSEQ_size != szContent_LCSTR_len)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_STR_LEN_CONFLICT;
            }
            
            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
        
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            
            return ret;
        }


        /// <summary>
        /// Reads a fixed-width layout with no length prefix and no terminator check: 4 bytes of id,
        /// 1 byte of type and exactly 2000 text bytes, so each record spans 2005 bytes.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian is called on srcBuf before any field is read, a call that unpack does
            // not make.
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if(0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = srcBuf.readInt32(ref iID);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref chType);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            int szContent_LCSTR_len = 2000;
            // szContent is a public field, so an array shorter than 2000 bytes is replaced to give
            // the fixed-length read room.
            if (szContent.Length < szContent_LCSTR_len)
            {
                szContent = new byte[LENGTH_szContent];

            }
            ret = srcBuf.readCString(ref szContent, szContent_LCSTR_len);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            return ret;
        }

        /// <summary>
        /// Returns whatever text was rendered, even when a later field fails.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            
            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]","{0:d}", iID);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            // chType is printed as two hex digits, e.g. 5 prints 0x05 and -1 prints 0xff.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chType]","0x{0:x2}", chType);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            ret = tsf4g_tdr_csharp.TdrBufUtil.printString(ref destBuf, indent, separator, "[szContent]", szContent);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            return ret;
        }

        /// <summary>
        /// Checks only the array length and size before forwarding to the reader overload.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if(0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
        
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Size info is not supported for this type: this always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and never sets sizeInfo.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
