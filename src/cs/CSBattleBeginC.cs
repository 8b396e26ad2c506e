/*
 * Encodes a message made of a pass ID, a pass type and a mode-dependent payload, processed field
 * by field in a fixed order: dwPassID as an unsigned 32-bit value, iPassType as a signed 32-bit
 * value, then stBeginData. iPassType also serves as the selector for stBeginData, so it must be
 * handled before the payload. When reading, iPassType is set from the stream first and then
 * decides which mode object gets filled. Each operation stops at the first error and returns it,
 * leaving later fields untouched. The byte-array overloads check and wrap the array, then defer to
 * the buffer overloads.
 */
using System;
namespace cs
{

   public class CSBattleBeginC:tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
   {
       /// <summary>
       /// Both version bounds are 1, so any cutVer is clamped to 1 before fields are processed.
       /// </summary>
       public static readonly uint BASEVERSION = 1;

       public static readonly uint CURRVERSION = 1;

       /// <summary>
       /// Written and read first, ahead of every other field.
       /// </summary>
       public UInt32 dwPassID = new UInt32();
       /// <summary>
       /// Serves as the selector: 1, 6, 7 and 8 pick the normal, endless, one-vs-N and fort
       /// payloads in BattleBeginData. Any other value leaves the payload empty on the wire.
       /// </summary>
       public Int32 iPassType = new Int32();
       /// <summary>
       /// Allocated in the constructor, so pack, unpack, load and visualize can dispatch into it
       /// straight away.
       /// </summary>
       public BattleBeginData stBeginData = null;

       public CSBattleBeginC()
       {
           stBeginData = new BattleBeginData(); 
       }

       /// <summary>
       /// Returns success without touching any field; the payload holder already exists from the
       /// constructor.
       /// </summary>
       public tsf4g_tdr_csharp.TdrError.ErrorType construct()
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
       }

       /// <summary>
       /// Returns TDR_ERR_INVALID_BUFFER_PARAMETER for a null or empty array, or for a size beyond
       /// the array length, such as size 16 on a 12-byte array. On success, buffer is replaced by
       /// the write buffer's start array and usedSize gets the number of bytes written. On failure
       /// both are left as passed.
       /// </summary>
       public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer , int size, ref int usedSize, uint cutVer) 
       {

           if (null == buffer || 0== buffer.GetLength(0) || size > buffer.GetLength(0))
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


       public tsf4g_tdr_csharp.TdrError.ErrorType pack( ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer) 
       {

           tsf4g_tdr_csharp.TdrError.ErrorType terr_ = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
           // Same clamp as the payload uses: a cutVer of 0, or anything above 1, becomes 1.
           if (0 == cutVer || CURRVERSION < cutVer)
           {
               cutVer = CURRVERSION;
           }
           if (BASEVERSION > cutVer)
           {
               return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
           }
   
           terr_ = destBuf.writeUInt32(dwPassID);
           if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr_)
           {
               return terr_;
           }


           terr_ = destBuf.writeInt32(iPassType);
           if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr_)
           {
               return terr_;
           }

           // Widening Int32 to Int64 keeps the sign. A negative pass type therefore becomes a
           // negative selector that matches no mode, and nothing more is written.
           Int64 stBeginDataSelector = iPassType;
           // Must come after the iPassType write, so that a reader gets the selector before the
           // payload bytes.
           terr_ = stBeginData.pack(stBeginDataSelector,ref destBuf, cutVer);
           if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr_)
           {
               return terr_;
           }


           return terr_;
       }

       /// <summary>
       /// usedSize is set from the read buffer even when unpacking fails.
       /// </summary>
       public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer) 
       {

           if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
           {
               return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
           }

           tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
           tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
           usedSize = srcBuf.getUsedSize();
           return ret;
       }

       public tsf4g_tdr_csharp.TdrError.ErrorType unpack( ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,uint cutVer) 
       {

           tsf4g_tdr_csharp.TdrError.ErrorType terr_ = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
           if (0 == cutVer || CURRVERSION < cutVer)
           {
               cutVer = CURRVERSION;
           }
           if (BASEVERSION > cutVer)
           {
               return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
           }
   
        
           // Fields are read in the same order pack writes them, so a change to one method must be
           // mirrored in the other.
           terr_ = srcBuf.readUInt32(ref dwPassID);
           if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr_)
           {
               return terr_;
           }


           terr_ = srcBuf.readInt32(ref iPassType);
           if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr_)
           {
               return terr_;
           }

           // Uses the iPassType value just read from the buffer, so the stream itself decides
           // which mode object gets filled.
           Int64 stBeginDataSelector = iPassType;
           terr_ = stBeginData.unpack(stBeginDataSelector, ref srcBuf, cutVer);
           if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr_)
           {
               return terr_;
           }


           return terr_;
       }

        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer) 
        {

            if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; 
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return ret;
       
        }

        /// <summary>
        /// Same steps as unpack, except that the buffer gets disableEndian first. The nested
        /// payload load calls disableEndian again on the same buffer.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load( ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer) 
        {
            srcBuf.disableEndian();

            tsf4g_tdr_csharp.TdrError.ErrorType terr_ = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
            }
   
        
            terr_ = srcBuf.readUInt32(ref dwPassID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr_)
            {
                return terr_;
            }


            terr_ = srcBuf.readInt32(ref iPassType);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr_)
            {
                return terr_;
            }

            Int64 stBeginDataSelector = iPassType;
            terr_ = stBeginData.load(stBeginDataSelector, ref srcBuf, cutVer);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr_)
            {
                return terr_;
            }


            return terr_;
       }




       /// <summary>
       /// Renders into a new visual buffer and copies its text out, whether or not rendering
       /// succeeded.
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
            //print dwPassID([0ul,4ul]UInt32:UNKNOWN_ENCODING)
            tsf4g_tdr_csharp.TdrError.ErrorType  terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // Prints the bracketed field name, with the value formatted as a decimal through
            // "{0:d}".
            terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent ,separator, "[dwPassID]", "{0:d}", new System.Object[]{dwPassID});
            if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr )
            {
                return terr;
            }

            //print iPassType([4ul,4ul]Int32:UNKNOWN_ENCODING)
            terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent ,separator, "[iPassType]", "{0:d}", new System.Object[]{iPassType});
            if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr )
            {
                return terr;
            }

            // Prints a header line for the nested payload before any of its fields.
            terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stBeginData]", true); 
            if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr )
            {
                return terr;
            }

            // A negative indent is passed down unchanged. A non-negative indent is raised by one
            // so the payload's fields print one level deeper; for example, indent 2 prints them at
            // 3.
            if( 0 > indent )
            {        
                Int64 stBeginDataSelector = iPassType;
                terr = stBeginData.visualize(stBeginDataSelector, ref destBuf, indent, separator);
                if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr )
                {
                    return terr;
                }
            }
            else
            {
                Int64 stBeginDataSelector = iPassType;
                terr = stBeginData.visualize(stBeginDataSelector, ref destBuf, indent+1, separator);
                if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr )
                {
                    return terr;
                }
            }


            return terr;

        }


        /// <summary>
        /// Rejects an empty array, or a size beyond its length, then defers to the buffer overload.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo( byte[] buffer ,int size,ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading the buffer, and leaves sizeInfo as
        /// passed.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo( tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) 
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
