/*
 * Carries one unsigned 32-bit rank identifier for a battle mode. It is encoded alone or as the
 * payload that BattleBeginData picks for selector 7. pack writes dwRankID, while unpack and load
 * read it back into the same field, load first calling disableEndian on the buffer. visualize
 * prints the value as a decimal line. The byte-array overloads validate and wrap the array, then
 * hand off to the buffer overloads, which clamp the cut version before any field is processed.
 */
using System;
namespace cs
{

   public class OneVsNModeBeginData:tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
   {
       /// <summary>
       /// With both bounds at 1, every accepted cutVer is processed as version 1.
       /// </summary>
       public static readonly uint BASEVERSION = 1;

       public static readonly uint CURRVERSION = 1;

       /// <summary>
       /// The only field, so it makes up the entire encoded body.
       /// </summary>
       public UInt32 dwRankID = new UInt32();

       /// <summary>
       /// There is nothing to set up beyond defaults, so this only returns success.
       /// </summary>
       public tsf4g_tdr_csharp.TdrError.ErrorType construct()
       {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
       }

       /// <summary>
       /// Returns TDR_ERR_INVALID_BUFFER_PARAMETER for a null or empty array, or a size over its
       /// length. The caller's buffer and usedSize are replaced only on success.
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
           // A cutVer of 0 means "use the current version", and larger values are capped; for
           // example, cutVer 4 becomes 1.
           if (0 == cutVer || CURRVERSION < cutVer)
           {
               cutVer = CURRVERSION;
           }
           if (BASEVERSION > cutVer)
           {
               return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; 
           }
   
           // The write buffer's error code is passed back to the caller unchanged.
           terr_ = destBuf.writeUInt32(dwRankID);
           if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr_)
           {
               return terr_;
           }


           return terr_;
       }

       /// <summary>
       /// usedSize comes from the read buffer whether or not the read succeeded.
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
   
        
           // Overwrites dwRankID in place from the stream.
           terr_ = srcBuf.readUInt32(ref dwRankID);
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
        /// Matches unpack except that disableEndian is applied to the buffer first, ahead of the
        /// version check.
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
   
        
            terr_ = srcBuf.readUInt32(ref dwRankID);
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr_)
            {
                return terr_;
            }


            return terr_;
       }




       /// <summary>
       /// Builds a new visual buffer and copies its text out even if rendering failed.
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
            //print dwRankID([0ul,4ul]UInt32:UNKNOWN_ENCODING)
            tsf4g_tdr_csharp.TdrError.ErrorType  terr = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            // Prints the bracketed name with dwRankID formatted as a decimal.
            terr = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf,indent ,separator, "[dwRankID]", "{0:d}", new System.Object[]{dwRankID});
            if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terr )
            {
                return terr;
            }


            return terr;

        }


        /// <summary>
        /// Checks the array in the same way as the other overloads before deferring to the buffer
        /// overload.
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
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without consulting the buffer, so sizeInfo keeps
        /// its incoming value.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo( tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo) 
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
