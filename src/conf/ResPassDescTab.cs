/*
 * Holds a table of ResPassDesc records with a count and converts it to and from byte buffers
 * through the TDR library. The byte-array overloads of pack, unpack and load check the buffer and
 * wrap it in a TdrWriteBuf or TdrReadBuf. They then hand off to the buffer overloads, which clamp
 * the cut version, handle the count iTotal and loop over the records. pack and unpack touch only
 * the first iTotal records, while load calls disableEndian on the source and reads all 300 records
 * whatever the count. visualize prints the count and then each used record, one indent level
 * deeper.
 */
namespace conf
{
	using System;

	using tsf4g_tdr_csharp;

	
	public class ResPassDescTab : tsf4g_csharp_interface, IPackable, IUnpackable
	{
		/// <summary>
		/// Filling all 300 slots lets construct, pack and load call each element directly.
		/// </summary>
		public ResPassDescTab()
		{	
			astData = new ResPassDesc[300];		
			for (int i = 0; i < 300; i++)
			{
				astData[i] = new ResPassDesc();
			}
		}
		
		/// <summary>
		/// Clears the count and constructs all 300 records in order, returning the first error.
		/// Records after the failing one are left untouched.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
			iTotal = 0;
			for (int i = 0; i < 300; i++)
			{
				terrno = astData[i].construct();
				if (terrno != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return terrno;
				}
			}
			
			return terrno;
		}
		
		/// <summary>
		/// On success, buffer is replaced by the write buffer's begin pointer and usedSize is set.
		/// On failure, neither is changed.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType terrno = pack(ref destBuf, cutVer);
			
			if (TdrError.ErrorType.TDR_NO_ERROR == terrno)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return terrno;
		}
		
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
			
			// A cut version of 0 or one above CURRVERSION means the current version, so cutVer 5
			// becomes 1.
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// The count is written before it is checked, so a failing check still leaves it in the
			// buffer.
			terrno = destBuf.writeInt32(iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			if (iTotal < 0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (iTotal > 300)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			if (astData.Length < iTotal)
			{
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}
			for (int i = 0; i < iTotal; i++)
			{	
				terrno = astData[i].pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			
			
			return terrno;
		}
		
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType terrno = unpack(ref srcBuf, cutVer);
			
			// usedSize is set even when unpacking fails, reporting how far the read got.
			usedSize = srcBuf.getUsedSize();
			
			return terrno;
		}
		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
			
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			terrno = srcBuf.readInt32(ref iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			if (iTotal < 0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (iTotal > 300)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			// The array only grows, never shrinks. Because iTotal is at most 300 and the
			// constructor makes 300 slots, this runs only if astData was assigned a shorter array.
			if (astData.Length < iTotal)
			{
				// The new array holds exactly iTotal fresh records, and the old ones are dropped.
				astData = new ResPassDesc[iTotal];
				for (int i = 0; i < iTotal; i++)
				{
					astData[i] = new ResPassDesc();
				}	
			}
			for (int i = 0; i < iTotal; i++)
			{
				terrno = astData[i].unpack(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			
			return terrno;
		}
		
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType terrno = load(ref srcBuf, cutVer);
			
			usedSize = srcBuf.getUsedSize();
			
			return terrno;
		}
		
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
			
			if (cutVer == 0 || cutVer > CURRVERSION)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// The count is kept as read, with no range check. The source must hold a full table of
			// 300 records.
			terrno = srcBuf.readInt32(ref iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}
			
			// Ensures the fixed 300-record loop below has a slot for every index.
			if (astData.Length < 300)
			{
				astData = new ResPassDesc[300];
				for (int i = 0; i < 300; i++)
				{
					astData[i] = new ResPassDesc();
				}				
			}
			
			for (int i = 0; i < 300; i++)
			{	
				terrno = astData[i].load(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
	
			return terrno;
		}
		
		
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType terrno = visualize(ref destBuf, indent, separator);
			
			buffer = destBuf.getVisualBuf();
			
			return terrno;
		}
		
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType terrno = TdrError.ErrorType.TDR_NO_ERROR;
		
			// The count is printed before it is validated, so an out-of-range count still appears
			// in the output.
			terrno =  TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
			{
				return terrno;
			}

			if (iTotal < 0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (iTotal > 300)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			for (int i = 0; i < iTotal; i++)
			{
				// astData is public, so a slot may be null, and such a slot prints nothing.
				if (null == astData[i])
				{
					continue;
				}

				terrno = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true);
				if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}

				// A negative indent is passed on unchanged. Otherwise each record is nested one
				// level deeper, for example indent 2 prints records at 3.
				if (indent < 0)
				{
					terrno = astData[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					terrno = astData[i].visualize(ref destBuf, indent + 1, separator);
				}

				if (TdrError.ErrorType.TDR_NO_ERROR != terrno)
				{
					return terrno;
				}
			}
			
			return terrno;
		}
		
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
		{
			// Unlike the other byte-array entry points, this one does not check buffer for null.
			if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		
		/// <summary>
		/// Both versions are 1, so after clamping, every accepted cut version is 1.
		/// </summary>
		public static readonly UInt32 BASEVERSION = 1;
    	public static readonly UInt32 CURRVERSION = 1;
		public Int32 iTotal;
		public ResPassDesc[] astData;
	}
}
