/*
 * Holds a count iTotal and an array of ResTaskDesc records, and serializes the table by writing or
 * reading the count and then delegating to each record. construct resets the count to 0 and calls
 * construct on every one of the 6300 slots. pack and unpack handle only the first iTotal entries,
 * after checking 0 <= iTotal <= 6300. load reads the count, then loads all 6300 slots regardless
 * of it. Every loop returns at the first record whose call does not return NO_ERROR, leaving the
 * entries before it already changed.
 */
using System;
using System.IO.MemoryMappedFiles;

using tsf4g_tdr_csharp;


namespace conf
{
	public class ResTaskDescTab: tsf4g_csharp_interface, IPackable, IUnpackable
	{
		public Int32 iTotal;
		/// <summary>
		/// Capacity 6300, the bound that construct, pack, unpack, load and visualize use.
		/// </summary>
		public ResTaskDesc[] astTask;

		public ResTaskDescTab()
		{
			// All 6300 records are created up front, so later calls can index any slot without a
			// null check, except visualize, which checks anyway.
			astTask = new ResTaskDesc[ 6300 ];
			for( int i = 0; i < 6300; i++ )
			{
				astTask[i] = new ResTaskDesc();
			}
		}
		
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		


		#region Load/Save Methods implementation
		/// <summary>
		/// construct resets iTotal and every slot; it stops at the first record whose construct
		/// fails, so later slots stay as they were.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			iTotal = 0;
			for( int i = 0; i < 6300; ++i )
			{
				iRet = astTask[i].construct();
				if( iRet != TdrError.ErrorType.TDR_NO_ERROR ) return iRet;
			}

			return iRet;
		}


		public TdrError.ErrorType pack(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size );
			TdrError.ErrorType iRet = pack( ref destBuf, cutVer );
			if( iRet == TdrError.ErrorType.TDR_NO_ERROR )
			{
				// buffer and usedSize are written back only when every record packed without
				// error.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}


		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
		
			if( cutVer == 0 || CURRVERSION < cutVer ) cutVer = CURRVERSION;
			if( BASEVERSION > cutVer ) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			iRet = destBuf.writeInt32(iTotal );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			
			// The count is written before these checks, so on a range error destBuf already holds
			// the 4 count bytes.
			if( iTotal < 0) return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			if( iTotal > 6300) return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			
			// The array may have been shortened by unpack, so its length is checked before
			// indexing up to iTotal.
			if( astTask.Length < iTotal ) return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			for( int i = 0; i < iTotal; i++ )
			{
				iRet = astTask[i].pack( ref destBuf, cutVer );
				if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			}
		

			return iRet;
		}
		
		
		public TdrError.ErrorType unpack(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size );
			TdrError.ErrorType iRet = unpack( ref srcBuf, cutVer );
			// usedSize is set whether or not unpacking succeeded.
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
		
			if( cutVer == 0 || CURRVERSION < cutVer ) cutVer = CURRVERSION;
			if( BASEVERSION > cutVer ) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			iRet = srcBuf.readInt32(ref iTotal );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			
			// The count is validated before it drives allocation or iteration, so a negative or
			// oversized value never sizes an array.
			if( iTotal < 0) return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			if( iTotal > 6300) return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			
			// Only a shorter array is replaced, sized exactly to iTotal; a 6300-length array is
			// reused and slots past iTotal keep their old data.
			if( astTask.Length < iTotal )
			{
				astTask = new ResTaskDesc[iTotal];
				for( int i = 0; i < iTotal; i++)
				{
					astTask[i] = new ResTaskDesc();
				}
			}
			for( int i = 0; i < iTotal; i++ )
			{
				iRet = astTask[i].unpack( ref srcBuf, cutVer );
				if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			}
		

			return iRet;
		}
		
		
		public TdrError.ErrorType load(ref byte[] buffer, Int32 size, ref Int32 usedSize, UInt32 cutVer)
		{
			if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size );
			TdrError.ErrorType iRet = load( ref srcBuf, cutVer );
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		public TdrError.ErrorType load( ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			// Endian handling is turned off on srcBuf before the count and all records are read
			// through it.
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			if( cutVer == 0 || CURRVERSION < cutVer ) cutVer = CURRVERSION;
			if( BASEVERSION > cutVer ) return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;


			iRet = srcBuf.readInt32(ref iTotal );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			
			// load needs all 6300 slots, so an array shortened by unpack is rebuilt at full size.
			if( astTask.Length < 6300 )  
			{
				astTask = new ResTaskDesc[6300];
				for( int i = 0; i < 6300; i++ )
				{
					astTask[i] = new ResTaskDesc();
				}
			}
			// Every slot is loaded in order whatever iTotal says, so the input must contain 6300
			// record images after the count.
			for( int i = 0; i < 6300; i++ )
			{
				iRet = astTask[i].load( ref srcBuf, cutVer);
				if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			}
		
			return iRet;
		}

		public TdrError.ErrorType visualize(ref String buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize( ref destBuf, indent, separator );
			buffer = destBuf.getVisualBuf();
			return iRet;
		}

		public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			

			iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal );
			if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			
			// Checked after the count is printed, so an out-of-range count shows in the output
			// before the error code returns.
			if( iTotal < 0) return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			if( iTotal > 6300) return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			
			for( int i = 0; i < iTotal; i++ )
			{
				// A null slot is skipped without an index header.
				if( astTask[i] == null ) continue;
				iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[astTask]", i, true );
				if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
				// A negative indent stays as is; otherwise nested records are printed one level
				// deeper.
				if( indent < 0)
					iRet = astTask[i].visualize( ref destBuf, indent, separator );
				else
					iRet = astTask[i].visualize( ref destBuf, indent + 1, separator );
				if( iRet != TdrError.ErrorType.TDR_NO_ERROR) return iRet;
			}
		

			return iRet;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, Int32 size, ref UInt32 sizeInfo)
		{
			if( buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		
			
			TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size );
			return getSizeInfo( srcBuf, ref sizeInfo );
		}

		public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref UInt32 sizeInfo )
		{
			// This always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never reads srcBuf or sets
			// sizeInfo.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
			
		}


		#endregion
	}
}
