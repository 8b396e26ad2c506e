/*
 * Holds a table of up to 200 rank description records plus a count, iTotal, of how many are in
 * use, and serializes it by delegating each record to ResRankDesc. pack and unpack write or read
 * the count followed by only iTotal records, whereas load reads the count and then always 200
 * records in the fixed layout. The byte[] overloads check the buffer, wrap it and call the buffer
 * overloads. These adjust cutVer as ResRaider does and pass it to each record. visualize prints
 * the count and the records in use, one indent level deeper.
 */
namespace conf
{
	public class ResRankDescTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{
		public int		iTotal;	//[IN]占几个
		public ResRankDesc[]		astData;	//[IN]
		
		/// <summary>
		/// Preallocates all 200 records, so a new table can be filled and packed without further
		/// allocation.
		/// </summary>
		public ResRankDescTab ()
		{
			this.astData = new ResRankDesc[200];
			for(int i = 0; i < 200; i++)
			{
				this.astData[i] = new ResRankDesc();
			}
		}
		
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		
		/// <summary>
		/// Only reports success; iTotal and the records are left as they are.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct ()
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}
		
		/// <summary>
		/// On success the caller's buffer reference and usedSize are replaced from the write
		/// buffer; on failure usedSize is unchanged.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
		    if(buffer==null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		    {
		        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }
		
		    tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		    tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf, cutVer);
		    if(ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		    {
		        buffer = destBuf.getBeginPtr();
		        usedSize = destBuf.getUsedSize();
		    }
		
		    return ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType pack (ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			// A cutVer of 0, or any value above CURRVERSION, becomes CURRVERSION. That value is
			// then passed to every record.
			if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
		
			if (BASEVERSION > cutVer) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
													
			// iTotal is written before it is checked, so when a check below fails the count is
			// already in destBuf.
			ret = destBuf.writeInt32( this.iTotal );
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }			
			// iTotal must lie in 0..200 and must not exceed astData.Length. For iTotal 3, only
			// astData[0..2] are packed.
			if (0 > iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (200 < iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			if ( this.astData.Length < iTotal ) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT; }
			for ( int i = 0 ; i < this.iTotal; ++i ) {
				ret = this.astData[i].pack(ref destBuf, cutVer);
				if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
					return ret;
				}
			}
										
						return ret;
		}
		
		/// <summary>
		/// usedSize is set from the read buffer whether or not unpacking succeeds.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer==null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
			      return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
		
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			
			tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
		
			usedSize = srcBuf.getUsedSize();
		
			return ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
		
			if (BASEVERSION > cutVer) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
							
			ret = srcBuf.readInt32( ref this.iTotal );
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
				return ret;
			}
			// A count outside 0..200 is refused. If astData is shorter than iTotal, it is replaced
			// by exactly iTotal fresh records. Otherwise existing records are reused, and those
			// past iTotal keep their previous contents.
			if (0 > this.iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (200 < iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			if ( this.astData.Length < iTotal ) {
				this.astData = new ResRankDesc[iTotal];
				for(int i = 0; i < iTotal; i++)
				{
					this.astData[i] = new ResRankDesc();
				}
			}
			// Reads the records in the same order pack writes them and stops at the first failing
			// record.
			for ( int i = 0 ; i < this.iTotal; ++i ) {
				ret = this.astData[i].unpack(ref srcBuf, cutVer);
				if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
					return ret;
				}
			}
										
						return ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
			    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			
			
			tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
			
			usedSize = srcBuf.getUsedSize();
			
			return ret;
		}
		
		/// <summary>
		/// Reads the fixed layout: the count, then 200 records through ResRankDesc.load, whatever
		/// iTotal holds. iTotal is not range-checked here, and disableEndian is called on the
		/// buffer before the first read.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			if (0 == cutVer || CURRVERSION < cutVer) { cutVer = CURRVERSION; }
		
			if (BASEVERSION > cutVer) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }
							
			ret = srcBuf.readInt32( ref this.iTotal );
			if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
				return ret;
			}
			// Ensures 200 slots exist, since this layout always carries the full array.
			if ( this.astData.Length < 200 ) {
				this.astData = new ResRankDesc[200];
				for(int i = 0; i < 200; i++)
				{
					this.astData[i] = new ResRankDesc();
				}
			}
			for ( int i = 0 ; i < 200; ++i ) {
				ret = this.astData[i].load(ref srcBuf, cutVer);
				if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
					return ret;
				}
			}
										
						return ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize ( ref string buffer, int indent, char separator ) {
		
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType ret = this.visualize( ref destBuf, indent, separator );
		
			buffer = destBuf.getVisualBuf();
		
			return ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize ( ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator ) {
							
						tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}",
																 		iTotal ); 
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }
			// The same 0..200 range as pack applies, and only the first iTotal entries are
			// printed.
			if (0 > iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
			if (200 < iTotal) { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
			for( int i = 0 ; i < this.iTotal; ++i ) {
				
				
				// Null entries are skipped without output.
				if(this.astData[i] == null)
				{
					continue;
				}
				ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true );
				if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret) { return ret; }
				// A negative indent is passed to the records unchanged; any other indent is
				// increased by one for nesting.
				if(0 > indent){
					ret = this.astData[i].visualize(ref destBuf, indent, separator);
				}else{
					ret = this.astData[i].visualize(ref destBuf, indent + 1, separator);
				}
				if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != ret ) {
					return ret;
				}
			}
										
						return ret;
		}
		
		//////////////////Optimize related functions//////////////////
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo (byte[] buffer, int size, ref uint sizeInfo)
		{
		    if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		    {
		        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		    }
		
		    tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		    return this.getSizeInfo(srcBuf, ref sizeInfo);
		}
		
		/// <summary>
		/// No size information is provided for this type: this overload always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo (tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
		    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
