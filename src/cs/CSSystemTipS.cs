/*
 * Serialises a one-byte type tag, chType, followed by a union, stData, whose encoding is chosen by
 * that tag. pack, unpack and load each handle the tag themselves, then pass it to stData as a long
 * selector together with the same buffer and cutVer. The byte-array overloads validate the
 * caller's array and wrap it in a TdrWriteBuf or TdrReadBuf before delegating. visualize prints
 * the tag in hex and then the union one indent level deeper.
 */
namespace cs
{

   
    public class CSSystemTipS : tsf4g_csharp_interface

        ,tsf4g_tdr_csharp.IPackable 

        ,tsf4g_tdr_csharp.IUnpackable 

    {
        /// <summary>
        /// Written and read as one signed byte. Its value also picks which union member stData
        /// encodes, so it must be set to match stData's content before packing.
        /// </summary>
        public sbyte chType;
        
        //union start
        public CSSystemTipContentS stData;
        //union end

        public static readonly uint BASEVERSION = 1;
        /// <summary>
        /// BASEVERSION is 1 and CURRVERSION is 73, so a cutVer from 1 to 73 reaches stData
        /// unchanged, and 0 or anything above 73 becomes 73.
        /// </summary>
        public static readonly uint CURRVERSION = 73;
    
        /// <summary>
        /// stData is created up front so pack, unpack and load can call into it without a null
        /// check. chType starts at 0.
        /// </summary>
        public CSSystemTipS()
        {
           
            
            //union start
            stData = new CSSystemTipContentS();
            //union end
		
        }


        //construct
        
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            // Reports success without touching chType or stData.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
    
        //pack
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(
            ref byte[] buffer,
            int size,
            ref int usedSize,
            uint cutVer)
        {
            // Rejects a null or empty array, or a size beyond its length. buffer and usedSize are
            // replaced only when pack succeeds.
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
        /// Writes the tag and then the selected union member at the write buffer's current
        /// position, with no length prefix of its own.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(
            ref tsf4g_tdr_csharp.TdrWriteBuf destBuf,
            uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    
            //check version
            if (0 == cutVer || CURRVERSION < cutVer )
            {
                // Clamping happens before stData is called, so the union always receives a cutVer
                // between 1 and 73.
                cutVer = CURRVERSION;
            }
    
            if( BASEVERSION > cutVer )
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
    
            // The tag must precede the union, because unpack and load need it to know how to read
            // what follows.
            ret = destBuf.writeInt8(chType); 
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
    
            
            
            //union start
            {
                // sbyte widens to long with sign extension, so a chType of -1 gives selector -1,
                // not 255.
                long selector = chType;
            	ret = stData.pack(selector,ref destBuf, cutVer);
            }
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            //union end
    
            return ret;
        }
    
        //unpack
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(
            ref byte[] buffer,
            int size,
            ref int usedSize,
            uint cutVer)
        {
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
        /// Reads the tag, then lets stData read the member that the tag selects, using the clamped
        /// cutVer.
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
    
            // chType is stored before the union is read, so it stays updated even if stData then
            // fails.
            ret = srcBuf.readInt8(ref chType);
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
    
            
            
            //union start
            {
                // The selector comes from the tag just read, so the union is decoded in the same
                // form pack chose.
                long selector = chType;
            	ret = stData.unpack(selector,ref srcBuf,cutVer);
            }
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            //union end
    
            return ret;
        }
        
        //load
        public tsf4g_tdr_csharp.TdrError.ErrorType load(
            ref byte[] buffer,
            int size,
            ref int usedSize,
            uint cutVer)
        {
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
            // Endian handling is switched off on the caller's read buffer before the tag is read.
            // stData then reads from that same buffer.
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
    
            // The tag is read first, because the union read below depends on its value.
            ret = srcBuf.readInt8(ref chType); 
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
    
            
            
            //union start
            {
                // Uses the same widened chType selector as pack and unpack.
                long selector = chType;
            	ret = stData.load(selector,ref srcBuf,cutVer);
            }
            if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            //union end
    
            return ret;
        }
        
        //visualize
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(
            ref string buffer,
            int indent,
            char separator)
        {
            // Returns the text of a new TdrVisualBuf even when printing reports an error.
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
        
            // Prints the tag in hex with the format 0x{0:x2}.
            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator,"[chType]","0x{0:x2}",chType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            
            
            //union start
              ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent,separator,"[stData]",true);
              if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
              {
                  return ret;
              }
              {
                  long selector = chType;
                  // A negative indent is passed to stData unchanged. Any other indent is raised by
                  // one, so the union's fields print one level below the [stData] label.
                  if (0 > indent)
                  {
                  	ret = stData.visualize(selector,ref destBuf, indent, separator);
                  }
                  else
                  {
                  	ret = stData.visualize(selector,ref destBuf, indent+1, separator);
                  }
              }
              if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret)
              {
                  return ret;
              }
            //union end
    
            return ret;
        }
        /// <summary>
        /// The array checks apply only to building the read buffer. The overload below gives the
        /// result.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer,int size,ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            // Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or setting sizeInfo.
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
