/*
 * Defines three message types that each write their public fields, in declaration order, into a
 * TdrWriteBuf and read them back from a TdrReadBuf, with pack, unpack, load and visualize methods
 * that share one pattern. Each byte-array overload checks the array against size, wraps it in a
 * buffer object and calls the buffer overload. The buffer overload clamps cutVer to CURRVERSION
 * and returns at the first error code that is not TDR_NO_ERROR. CSTaskC writes an 8-bit operation
 * code and then passes that code to CSTaskDataC as a selector. CSAttrListS writes three 16-bit
 * counts followed by nTotal CSAttr entries, each a 16-bit and then a 32-bit integer. load reads
 * like unpack but first calls disableEndian on the read buffer, and getSizeInfo is not supported
 * by any of the three types.
 */
using tsf4g_tdr_csharp;
namespace cs{
	/// <summary>
	/// An operation code followed by data whose encoding is chosen by that code; stData is created
	/// in the constructor so pack, unpack and load can call into it straight away.
	/// </summary>
	public class CSTaskC :  tsf4g_csharp_interface,  IPackable, IUnpackable
	{
		/// <summary>
		/// Written as one signed byte, and also passed on as the selector for how stData is packed,
		/// read and printed.
		/// </summary>
		public sbyte chOperation;
		public CSTaskDataC stData;
		public CSTaskC()
		{
			stData = new CSTaskDataC();
		}
		/// <summary>
		/// BASEVERSION and CURRVERSION are both 1, so every cutVer ends up as 1 after clamping and
		/// the TDR_ERR_CUTVER_TOO_SMALL branch cannot be reached.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
		
		/// <summary>
		/// Rejects a null or empty array, or a size larger than the array. Only on success are
		/// buffer replaced by destBuf.getBeginPtr() and usedSize set; on failure both keep the
		/// caller's values.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( null == buffer || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if( TdrError.ErrorType.TDR_NO_ERROR == iRet )
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}    
		
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			// A cutVer of 0 means the current version, and anything above CURRVERSION is lowered
			// to it. For example, cutVer 0 becomes 1 and cutVer 5 becomes 1.
			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer) 
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// The operation byte goes first so that a reader has the selector before it reaches
			// stData.
			iRet = destBuf.writeInt8(chOperation);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			long selectorChOperation;		
			// The signed byte is widened to long to serve as the selector, so a byte of -1 becomes
			// selector -1, not 255.
			selectorChOperation = chOperation;
			iRet = stData.pack(selectorChOperation, ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}	
			
			return iRet;
		}

		

		/// <summary>
		/// Unlike pack, usedSize is assigned even when unpacking fails, which reports how far
		/// reading got before the error.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( null == buffer || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer) 
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// Fields are overwritten in place, so on a later failure chOperation may already hold
			// the new value while stData holds a partial one.
			iRet = srcBuf.readInt8(ref chOperation);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			long selectorChOperation;					
			selectorChOperation = chOperation;
			iRet = stData.unpack(selectorChOperation, ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( null == buffer || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		/// <summary>
		/// Same field order as unpack; the only extra step is the disableEndian call on srcBuf,
		/// which happens before any read.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer) 
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt8(ref chOperation);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			long selectorChOperation;					
			selectorChOperation = chOperation;
			iRet = stData.load(selectorChOperation, ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		/// <summary>
		/// Builds the text in a fresh TdrVisualBuf and copies it into buffer whether or not an
		/// error occurred, so a failure leaves partial output.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			// Printed as two hex digits with a 0x prefix; for example, chOperation 5 prints as
			// 0x05.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chOperation]", "0x{0:x2}", chOperation );	
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			// Prints a header line for stData. The nested fields are then printed one indent level
			// deeper, while a negative indent is passed on unchanged instead of being incremented.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stData]", true );	
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}

			long selectorChOperation;					
			selectorChOperation = chOperation;
			if (0 > indent)
			{
				iRet = stData.visualize(selectorChOperation, ref destBuf, indent, separator);
			}
			else
			{
				iRet = stData.visualize(selectorChOperation, ref destBuf, indent + 1, separator);
			}
			
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		
		/// <summary>
		/// Checks only the length and size here, then delegates to the buffer overload, which
		/// returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without writing sizeInfo.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if( (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}	
	};

	/// <summary>
	/// Two integers, nAttr as 16 bits and iValue as 32 bits, used as the element type of
	/// CSAttrListS.astAttr.
	/// </summary>
	public class CSAttr :  tsf4g_csharp_interface,  IPackable, IUnpackable
	{
		public short nAttr;
		public int iValue;
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
		
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( null == buffer || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if( TdrError.ErrorType.TDR_NO_ERROR == iRet )
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}    
		
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer) 
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			// The write order nAttr then iValue must match the read order in unpack and load, or
			// the two values are read back swapped in width.
			iRet = destBuf.writeInt16(nAttr);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			iRet = destBuf.writeInt32(iValue);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			return iRet;
		}

		

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( null == buffer || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer) 
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt16(ref nAttr);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			iRet = srcBuf.readInt32(ref iValue);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( null == buffer || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer) 
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt16(ref nAttr);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			iRet = srcBuf.readInt32(ref iValue);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			// Both fields are printed as plain decimal numbers.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nAttr]", "{0:d}", nAttr );	
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iValue]", "{0:d}", iValue );	
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			return iRet;
		}

		
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if( (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}	
	};

	/// <summary>
	/// Three 16-bit counts plus an array of CSAttr entries. nTotal says how many of those entries
	/// pack and unpack transfer, and it must lie between 0 and 20.
	/// </summary>
	public class CSAttrListS :  tsf4g_csharp_interface,  IPackable, IUnpackable
	{
		public short nEno;
		public short nSource;
		public short nTotal;
		public CSAttr[] astAttr;
		public CSAttrListS()
		{
			// All 20 slots are filled at construction, so pack and load can index any entry up to
			// 20 without allocating.
			astAttr = new CSAttr[20];
		
			for (int i=0; i<astAttr.Length; ++i )
			{
				astAttr[i] = new CSAttr();
			}
		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public TdrError.ErrorType construct()
		{
			return TdrError.ErrorType.TDR_NO_ERROR;
		}
		
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( null == buffer || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if( TdrError.ErrorType.TDR_NO_ERROR == iRet )
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return iRet;
		}    
		
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer) 
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = destBuf.writeInt16(nEno);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			iRet = destBuf.writeInt16(nSource);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			iRet = destBuf.writeInt16(nTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			// A negative nTotal, an nTotal above 20, or an nTotal above the current array length
			// (for example, after a caller assigns a shorter array) each return a distinct error.
			// These checks run after the three counts have been written.
			if (0 > nTotal)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			
			if (20 < nTotal)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			if (astAttr.Length < nTotal)
			{
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}	
			
			// Only the first nTotal entries are written. For example, with nTotal 3 the entries
			// astAttr[0] to astAttr[2] are packed and the other 17 are ignored.
			for (int i=0; i<nTotal; ++i)
			{
				iRet = astAttr[i].pack(ref destBuf,cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
			}
			}
			return iRet;
		}

		

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( null == buffer || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}

		
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer) 
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt16(ref nEno);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			iRet = srcBuf.readInt16(ref nSource);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			iRet = srcBuf.readInt16(ref nTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			// The same range checks as pack, applied to the count just read from the stream,
			// before any entry is read.
			if (0 > nTotal)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (20 < nTotal)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Grows the array only when it is too short; the new array has exactly nTotal fresh
			// entries. When the array is already long enough, entries beyond nTotal keep their
			// previous values.
			if (astAttr.Length < nTotal)
			{
				astAttr = new CSAttr[nTotal];
				for (int i=0; i<nTotal; ++i)
				{
					astAttr[i] = new CSAttr();
				}
			}
			
			for (int i=0; i<nTotal; ++i)
			{
				iRet = astAttr[i].unpack(ref srcBuf,cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			return iRet;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if( null == buffer || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return iRet;
		}
		
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

			if ((0 == cutVer) || (CURRVERSION < cutVer))
			{
				cutVer = CURRVERSION;
			}

			if( BASEVERSION > cutVer) 
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			iRet = srcBuf.readInt16(ref nEno);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			iRet = srcBuf.readInt16(ref nSource);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			iRet = srcBuf.readInt16(ref nTotal);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}			
			// load does not use nTotal to bound the entries. It makes sure there are at least 20
			// slots and then reads exactly 20 entries, so with nTotal 3 it still consumes 20
			// CSAttr records from srcBuf.
			if (astAttr.Length < 20)
			{
				astAttr = new CSAttr[20];
				for (int i=0; i<20; ++i)
				{
					astAttr[i] = new CSAttr();
				}
			}
			
			for (int i=0; i<20; ++i)
			{
				iRet = astAttr[i].load(ref srcBuf,cutVer);
				if( TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			return iRet;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return iRet;
		}
		
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nEno]", "{0:d}", nEno );	
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nSource]", "{0:d}", nSource );	
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTotal]", "{0:d}", nTotal );	
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// The range checks come after the three counts are printed, so an out-of-range nTotal
			// returns an error with those lines already in destBuf.
			if (0 > nTotal)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (20 < nTotal)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for (int i=0; i<nTotal; ++i)
			{
				// A slot is skipped only if a caller has stored null in it; the constructor,
				// unpack and load always fill their slots.
				if (null == astAttr[i])
				{
					continue;
				}

				// The index i is passed with the label so that each printed entry is marked with
				// its position before its nested fields.
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astAttr]", i, true );	
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
				if (0 > indent)
				{
					iRet =  astAttr[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet =  astAttr[i].visualize(ref destBuf, indent + 1, separator);
				}
				
				if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
				{
					return iRet;
				}
			}
			return iRet;
		}

		
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if( (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		
		/// <summary>
		/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never assigns sizeInfo, the same as in
		/// CSTaskC and CSAttr.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}	
	};
	}
