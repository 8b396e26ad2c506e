/*
 * Defines a fixed-layout record (an ID, an interval ID and six shop pool IDs) and a table of up to
 * 512 such records, each able to write itself to a TdrWriteBuf, read itself back from a TdrReadBuf
 * and print itself as text. The table drives its records: its pack, unpack, load and visualize
 * methods handle the iTotal count first and then call the same method on each record in order. All
 * records share one buffer, so each continues where the previous one stopped. The byte[] overloads
 * wrap the array in a buffer, delegate to the buffer overload and report how many bytes were used.
 * pack and unpack carry only iTotal records, while load always reads 512 records after the count.
 */
using System;
using tsf4g_tdr_csharp;

namespace conf
{
    /// <summary>
    /// One record with eight Int32 values in total. The same field order (iID, iIntervalID, then
    /// ShopPoolID[0..5]) is used by pack, unpack, load and visualize, so a change to one method's
    /// order must be made in all of them.
    /// </summary>
    public class ResRefreshShop : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        public int iID;
        public int iIntervalID;
        /// <summary>
        /// Allocated with six entries by the constructor. Every method indexes 0 through 5 without
        /// checking Length, so a replacement array must hold at least six values.
        /// </summary>
        public int[]  ShopPoolID;

        public ResRefreshShop()
        {
            ShopPoolID = new int[6];
        }
        /// <summary>
        /// Together these bound cutVer. After normalisation, a cutVer of 0 or above CURRVERSION
        /// becomes CURRVERSION, and a value below BASEVERSION is rejected. With both at 1, inputs
        /// 0, 1 and 7 all end as 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Does no work and always reports success. Field defaults come from the constructor
        /// instead.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        public  TdrError.ErrorType pack(ref byte[] buffer , int size , ref int usedSize , uint cutVer )
        {
            // Rejects a null or empty array, or a size larger than the array, before any buffer
            // object is created. In that case usedSize is left as the caller passed it.
            if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType _error = pack( ref destBuf , cutVer );

            // buffer and usedSize are written back only on success. After a failed pack, the
            // caller's usedSize keeps its old value.
            if( TdrError.ErrorType.TDR_NO_ERROR == _error )
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return _error;
        }

        public  TdrError.ErrorType pack(ref TdrWriteBuf destBuf , uint cutVer )
        {
            TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;
            // Normalises the requested version before checking it against BASEVERSION. The same
            // steps appear in unpack and load.
            if( 0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            if( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            // Eight Int32 writes of 4 bytes each give 32 bytes per record. The first failing write
            // stops the method and returns its error, leaving the later fields unwritten.
            _error = destBuf.writeInt32(iID);
            if(TdrError.ErrorType.TDR_NO_ERROR != _error)
            {
                return _error;
            }


            _error = destBuf.writeInt32(iIntervalID);
            if(TdrError.ErrorType.TDR_NO_ERROR != _error)
            {
                return _error;
            }


            for (int i = 0; i < 6; ++i)
            {

                _error = destBuf.writeInt32(ShopPoolID[i]);
                if(TdrError.ErrorType.TDR_NO_ERROR != _error)
                {
                    return _error;
                }
            }


            return _error;
        }

        /// <summary>
        /// Unlike pack, this sets usedSize even when decoding fails, so the caller can see how far
        /// reading got before the error.
        /// </summary>
        public  TdrError.ErrorType unpack(ref byte[] buffer , int size , ref int usedSize , uint cutVer )
        {
            if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            
            TdrError.ErrorType _error = unpack( ref srcBuf , cutVer );
            usedSize = srcBuf.getUsedSize();
            return _error;
        }

        public  TdrError.ErrorType unpack(ref TdrReadBuf srcBuf , uint cutVer )
        {
            TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;
            if( 0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            if( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            // Fields are assigned as they are read. On a mid-record error, the earlier fields
            // already hold the new values and the later ones keep their old values.
            _error = srcBuf.readInt32(ref iID);
            if(TdrError.ErrorType.TDR_NO_ERROR != _error)
            {
                return _error;
            }

            _error = srcBuf.readInt32(ref iIntervalID);
            if(TdrError.ErrorType.TDR_NO_ERROR != _error)
            {
                return _error;
            }

            for (int i = 0; i < 6; ++i)
            {

                _error = srcBuf.readInt32(ref ShopPoolID[i]);
                if(TdrError.ErrorType.TDR_NO_ERROR != _error)
                {
                    return _error;
                }
            }

            return _error;
        }

        public  TdrError.ErrorType load(ref byte[] buffer , int size , ref int usedSize , uint cutVer )
        {
            if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer , size);
            
            TdrError.ErrorType _error = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return _error;
        }

        /// <summary>
        /// Reads the same eight Int32 values in the same order as unpack. It differs only in
        /// calling disableEndian on the source buffer first.
        /// </summary>
        public  TdrError.ErrorType load(ref TdrReadBuf srcBuf , uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;
            if( 0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            if( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            _error = srcBuf.readInt32(ref iID);
            if(TdrError.ErrorType.TDR_NO_ERROR != _error)
            {
                return _error;
            }


            _error = srcBuf.readInt32(ref iIntervalID);
            if(TdrError.ErrorType.TDR_NO_ERROR != _error)
            {
                return _error;
            }


            for (int i = 0; i < 6; ++i)
            {

                _error = srcBuf.readInt32(ref ShopPoolID[i]);
                if(TdrError.ErrorType.TDR_NO_ERROR != _error)
                {
                    return _error;
                }

            }

            return _error;
        }

        /// <summary>
        /// Builds the text in a fresh TdrVisualBuf. buffer receives whatever text was produced,
        /// even when an error cut the output short.
        /// </summary>
        public  TdrError.ErrorType visualize(ref string buffer ,  int indent , char separator )
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType _error = visualize( ref destBuf , indent , separator );
            buffer = destBuf.getVisualBuf();
            return _error;
        }

        public  TdrError.ErrorType visualize(ref TdrVisualBuf destBuf ,  int indent , char separator )
        {
            TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;
            _error = TdrBufUtil.printVariable(ref destBuf , indent , separator , "[iID]" , "{0:d}" , iID  );
            if( TdrError.ErrorType.TDR_NO_ERROR != _error )
            {
                return _error;
            }

            _error = TdrBufUtil.printVariable(ref destBuf , indent , separator , "[iIntervalID]" , "{0:d}" , iIntervalID  );
            if( TdrError.ErrorType.TDR_NO_ERROR != _error )
            {
                return _error;
            }

            // Prints the array label with a count of 6, then each element with sprintf, then one
            // separator after the last element.
            _error = TdrBufUtil.printArray(ref destBuf , indent , separator , "[ShopPoolID]" , 6 );
            if( TdrError.ErrorType.TDR_NO_ERROR != _error )
            {
                return _error;
            }
            for( int i=0; i < 6 ; ++i)
            {

                _error = destBuf.sprintf( "{0:d}" , ShopPoolID[i]  );
                if( TdrError.ErrorType.TDR_NO_ERROR != _error )
                {
                    return _error;
                }
            }
            _error = destBuf.sprintf( "{0}" , separator );
            if( TdrError.ErrorType.TDR_NO_ERROR != _error )
            {
                return _error;
            }

            return _error;
        }

        public  TdrError.ErrorType getSizeInfo(byte[] buffer , int size , ref UInt32 sizeInfo )
        {
            if( buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer , size);
            
            return getSizeInfo( srcBuf , ref sizeInfo );
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never changes sizeInfo, so this type
        /// gives callers no size prefix to read.
        /// </summary>
        public  TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf , ref UInt32 sizeInfo )
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
           
        }
   }


    /// <summary>
    /// A counted table: iTotal says how many leading entries of astData are meaningful for pack,
    /// unpack and visualize.
    /// </summary>
    public class ResRefreshShopTab : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// Valid range is 0 to 512. pack, unpack and visualize check it, but load reads it without
        /// any check.
        /// </summary>
        public int iTotal;
        public  ResRefreshShop[] astData;

        public ResRefreshShopTab()
        {
            // Preallocates all 512 records, so pack and unpack normally find enough entries
            // without allocating.
            astData = new ResRefreshShop[512];
            for( int i=0;i < 512; ++i)
            {
                astData[i] = new ResRefreshShop();
            }
        }
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        public  TdrError.ErrorType pack(ref byte[] buffer , int size , ref int usedSize , uint cutVer )
        {
            if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType _error = pack( ref destBuf , cutVer );

            if( TdrError.ErrorType.TDR_NO_ERROR == _error )
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return _error;
        }

        public  TdrError.ErrorType pack(ref TdrWriteBuf destBuf , uint cutVer )
        {
            TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;
            if( 0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            if( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            // The count is written before it is validated. When a check below fails, the 4 count
            // bytes are already in destBuf and the method returns an error.
            _error = destBuf.writeInt32(iTotal);
            if(TdrError.ErrorType.TDR_NO_ERROR != _error)
            {
                return _error;
            }
            
            if( 0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if( 512 < iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Catches a caller-replaced astData that is shorter than iTotal, which would otherwise
            // fail when indexing in the loop.
            if( astData.Length < iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            // Only the first iTotal records are written. For example, iTotal 3 produces 4 + 3 × 32
            // = 100 bytes, and entries from index 3 onward are ignored.
            for (int i = 0; i < iTotal; ++i)
            {

                _error = astData[i].pack(ref destBuf , cutVer );
                if(TdrError.ErrorType.TDR_NO_ERROR != _error)
                {
                    return _error;
                }
            }


            return _error;
        }

        public  TdrError.ErrorType unpack(ref byte[] buffer , int size , ref int usedSize , uint cutVer )
        {
            if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            
            TdrError.ErrorType _error = unpack( ref srcBuf , cutVer );
            usedSize = srcBuf.getUsedSize();
            return _error;
        }

        public  TdrError.ErrorType unpack(ref TdrReadBuf srcBuf , uint cutVer )
        {
            TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;
            if( 0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            if( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            _error = srcBuf.readInt32(ref iTotal);
            if(TdrError.ErrorType.TDR_NO_ERROR != _error)
            {
                return _error;
            }

            
            // Same range checks as pack. A negative count or one above 512 returns before astData
            // is touched.
            if( 0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if( 512 < iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            // Grows the array to exactly iTotal fresh records only when it is too short, which
            // happens only if astData was replaced after construction. Otherwise the existing
            // objects are reused, and entries past iTotal keep their old contents.
            if( astData.Length < iTotal)
            {
                astData = new ResRefreshShop[iTotal];
                for( int i=0;i < iTotal ;++i)
                {
                    astData[i] = new ResRefreshShop();
                }
            }
            for (int i = 0; i < iTotal; ++i)
            {

                _error = astData[i].unpack(ref srcBuf , cutVer );
                if(TdrError.ErrorType.TDR_NO_ERROR != _error)
                {
                    return _error;
                }
            }

            return _error;
        }

        public  TdrError.ErrorType load(ref byte[] buffer , int size , ref int usedSize , uint cutVer )
        {
            if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer , size);
            
            TdrError.ErrorType _error = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return _error;
        }

        public  TdrError.ErrorType load(ref TdrReadBuf srcBuf , uint cutVer)
        {
            // Switches the source buffer with disableEndian before the count is read. Each
            // record's load then calls it again on the same buffer.
            srcBuf.disableEndian();
            TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;
            if( 0 == cutVer || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            if( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }


            // Unlike unpack, iTotal is stored here without range checks and does not limit how
            // many records follow.
            _error = srcBuf.readInt32(ref iTotal);
            if(TdrError.ErrorType.TDR_NO_ERROR != _error)
            {
                return _error;
            }


             // Ensures 512 records exist, because the loop below reads exactly 512 whatever iTotal
             // says.
             if( astData.Length < 512)
             {
                 astData = new ResRefreshShop[512];
                for( int i=0;i < 512 ;++i)
                {
                    astData[i] = new ResRefreshShop();
                }
             }
            // The input must hold a full table of 4 + 512 × 32 = 16388 bytes. A shorter buffer
            // makes some record's read fail, and that error is returned with earlier records
            // already filled.
            for (int i = 0; i < 512; ++i)
            {

                _error = astData[i].load(ref srcBuf , cutVer );
                if(TdrError.ErrorType.TDR_NO_ERROR != _error)
                {
                    return _error;
                }
            }

            return _error;
        }

        public  TdrError.ErrorType visualize(ref string buffer ,  int indent , char separator )
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType _error = visualize( ref destBuf , indent , separator );
            buffer = destBuf.getVisualBuf();
            return _error;
        }

        public  TdrError.ErrorType visualize(ref TdrVisualBuf destBuf ,  int indent , char separator )
        {
            TdrError.ErrorType _error = TdrError.ErrorType.TDR_NO_ERROR;
            _error = TdrBufUtil.printVariable(ref destBuf , indent , separator , "[iTotal]" , "{0:d}" , iTotal  );
            if( TdrError.ErrorType.TDR_NO_ERROR != _error )
            {
                return _error;
            }

            // Checks the count after printing it, so an out-of-range iTotal still appears in the
            // output before the error is returned.
            if( 0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            if( 512 < iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            for (int i = 0; i < iTotal; ++i)
            {
                // Null entries are skipped silently, printing neither the index line nor any
                // fields.
                if( astData[i] == null )
                {
                    continue;
                }

                // Prints the "[astData]" label together with the entry's index, before that
                // entry's fields.
                _error = TdrBufUtil.printVariable(ref destBuf , indent , separator , "[astData]" , i , true );
                if( TdrError.ErrorType.TDR_NO_ERROR != _error )
                {
                    return _error;
                }

                // A negative indent is passed through unchanged to the records, while a
                // non-negative one is increased by 1 so each record's fields print one level
                // deeper.
                if( 0 > indent )
                {
                    _error = astData[i].visualize(ref destBuf , indent , separator );
                }
                else
                {
                    _error = astData[i].visualize(ref destBuf , indent +1 , separator );
                }

                if( TdrError.ErrorType.TDR_NO_ERROR != _error )
                {
                    return _error;
                }

            }

            return _error;
        }

        public  TdrError.ErrorType getSizeInfo(byte[] buffer , int size , ref UInt32 sizeInfo )
        {
            if( buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer , size);
            
            return getSizeInfo( srcBuf , ref sizeInfo );
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or changing
        /// sizeInfo, matching the record type.
        /// </summary>
        public  TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf , ref UInt32 sizeInfo )
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
           
        }
   }
}
