/*
 * Holds one fixed-layout record and converts it to and from a flat byte stream through the tsf4g
 * TDR buffers. pack writes the scalar fields and the embedded ResCreateTankInfo and
 * ResCreateTankPreCondition records in one fixed order. unpack and load read them back in that
 * same order, and every step stops at the first non-success code and returns it. The byte-array
 * overloads check the caller's array, wrap it in a TdrWriteBuf or TdrReadBuf, and hand off to the
 * buffer overloads; nested records use those same overloads, so one buffer position runs through
 * the whole tree. visualize renders the same fields as indented text, and the constructor
 * preallocates every array element these methods index.
 */
namespace conf
{
	/// <summary>
	/// ResCreateTankOrder
	/// </summary>
	public class ResCreateTankOrder : tsf4g_csharp_interface,tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
	{
		/// <summary>
		/// Written first, as a 32-bit value. The scalars after it are 16-bit (short) or 8-bit
		/// (sbyte) and follow the declaration order.
		/// </summary>
		public int	iOrderID;
		public short	nWave;
		public sbyte	chByProb;
		public short	nTotal;
		/// <summary>
		/// Serialized as exactly four nested records whatever any field holds. pack, unpack and
		/// load call each element without a null check; only visualize skips null entries.
		/// </summary>
		public ResCreateTankInfo[]	astTankInfo;
		public short	nCreateNumber;
		public short	nCreateInterval;
		public sbyte	chCreateCondition;
		public short	nStartDelay;
		/// <summary>
		/// A fixed four-byte array written one byte at a time, with no length prefix. An array
		/// shorter than 4 makes pack throw an index exception rather than return an error code.
		/// </summary>
		public sbyte[]	szPosition;
		public sbyte	chPositionSelect;
		public sbyte	chZUpLimit;
		public sbyte	chZDownLimit;
		/// <summary>
		/// Serialized as exactly two nested records. The same null and length rules as astTankInfo
		/// apply.
		/// </summary>
		public ResCreateTankPreCondition[]	astPreCondition;

		/// <summary>
		/// Allocates the fixed-length arrays and fills both record arrays with new instances. This
		/// is needed because unpack and load read into these existing objects and would throw on a
		/// null element.
		/// </summary>
		public ResCreateTankOrder()
		{
			astTankInfo = new ResCreateTankInfo[4];
			for (int i=0; i < 4; ++i)
			{			astTankInfo[i] = new ResCreateTankInfo();
}
			szPosition = new sbyte[4];
			astPreCondition = new ResCreateTankPreCondition[2];
			for (int i=0; i < 2; ++i)
			{			astPreCondition[i] = new ResCreateTankPreCondition();
}
		}

		/// <summary>
		/// Lowest cutVer accepted. Each method compares it only after clamping cutVer.
		/// </summary>
		public static readonly uint BASEVERSION = 1;

		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Changes no field and always reports success.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}

		/// <summary>
		/// Byte-array entry point. It checks the caller's array, packs into it through a
		/// TdrWriteBuf limited to size bytes, and reports how many bytes were written.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			// Rejects a null array, an empty array, or a size larger than the array. A size
			// smaller than the array is accepted and limits the write.
			if (buffer==null || buffer.GetLength(0) ==0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf destBuf= new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		  	tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		  	if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
		  	{
		  		// buffer and usedSize are overwritten only on success. After a failed write the
		  		// caller's values stay as they were.
		  		buffer= destBuf.getBeginPtr();
		  		usedSize = destBuf.getUsedSize();
		  	}
		  	return iRet;
		}

		/// <summary>
		/// Writes the fields in exactly the order unpack and load read them. Reordering or adding a
		/// write here without changing both readers shifts every later field.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			// A cutVer of 0 means the current version, and anything above CURRVERSION is clamped
			// to it. With both constants at 1, inputs 0, 1 and 7 all become 1.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
		
			iRet = destBuf.writeInt32(iOrderID );
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = destBuf.writeInt16(nWave );
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = destBuf.writeInt8(chByProb );
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = destBuf.writeInt16(nTotal );
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			// Each nested record writes into the same destBuf from its current position and
			// receives the clamped cutVer.
			for (int i = 0; i < 4; ++i)
			{
				iRet = astTankInfo[i].pack(ref destBuf, cutVer);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
		
			iRet = destBuf.writeInt16(nCreateNumber );
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = destBuf.writeInt16(nCreateInterval );
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = destBuf.writeInt8(chCreateCondition );
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = destBuf.writeInt16(nStartDelay );
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			// The four position bytes go out one by one.
			for (int i = 0; i < 4; ++i)
			{
				iRet = destBuf.writeInt8(szPosition[i] );
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
		
			iRet = destBuf.writeInt8(chPositionSelect );
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = destBuf.writeInt8(chZUpLimit );
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = destBuf.writeInt8(chZDownLimit );
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			for (int i = 0; i < 2; ++i)
			{
				iRet = astPreCondition[i].pack(ref destBuf, cutVer);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
									
			return iRet;
		}
		
		/// <summary>
		/// usedSize is set even when unpacking fails, so it shows how far the reader got before the
		/// error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer==null || buffer.GetLength(0) ==0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf= new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		  	tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		  	usedSize = srcBuf.getUsedSize();
		  	return iRet;
		}

		/// <summary>
		/// Reads into this object's existing fields and nested records in place. A failure midway
		/// leaves fields read so far with new values and the rest with old ones.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
		
			iRet = srcBuf.readInt32(ref iOrderID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt16(ref nWave);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt8(ref chByProb);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt16(ref nTotal);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			// Reuses the instances made by the constructor. A null element here throws instead of
			// returning an error code.
			for (int i = 0; i < 4; ++i)
			{
				iRet = astTankInfo[i].unpack(ref srcBuf, cutVer);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
		
			iRet = srcBuf.readInt16(ref nCreateNumber);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt16(ref nCreateInterval);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt8(ref chCreateCondition);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt16(ref nStartDelay);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			for (int i = 0; i < 4; ++i)
			{
				iRet = srcBuf.readInt8(ref szPosition[i]);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
		
			iRet = srcBuf.readInt8(ref chPositionSelect);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt8(ref chZUpLimit);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt8(ref chZDownLimit);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			for (int i = 0; i < 2; ++i)
			{
				iRet = astPreCondition[i].unpack(ref srcBuf, cutVer);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
									
			return iRet;
		}
		
		/// <summary>
		/// Same wrapper as unpack: it checks the array, reads up to size bytes through a TdrReadBuf
		/// and sets usedSize whether or not load succeeds.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if (buffer==null || buffer.GetLength(0) ==0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf= new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		  	tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
		  	return iRet;
		}

		/// <summary>
		/// Reads the same field sequence as unpack. The only difference in this method is the
		/// disableEndian call on srcBuf, and nested records are read with load so they make that
		/// call too.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
		    // Called before any field is read, so every read below and in the nested load calls
		    // goes through the buffer after this call.
		    srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
		
			iRet = srcBuf.readInt32(ref iOrderID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt16(ref nWave);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt8(ref chByProb);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt16(ref nTotal);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			for (int i = 0; i < 4; ++i)
			{
				iRet = astTankInfo[i].load(ref srcBuf, cutVer);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
		
			iRet = srcBuf.readInt16(ref nCreateNumber);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt16(ref nCreateInterval);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt8(ref chCreateCondition);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt16(ref nStartDelay);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			for (int i = 0; i < 4; ++i)
			{
				iRet = srcBuf.readInt8(ref szPosition[i]);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
		
			iRet = srcBuf.readInt8(ref chPositionSelect);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt8(ref chZUpLimit);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = srcBuf.readInt8(ref chZDownLimit);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			for (int i = 0; i < 2; ++i)
			{
				iRet = astPreCondition[i].load(ref srcBuf, cutVer);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
									
			return iRet;
		}

		/// <summary>
		/// Builds a fresh TdrVisualBuf, fills it, and returns its text through buffer even when an
		/// error stops the output partway.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();			
			return iRet;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
					
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iOrderID]", "{0:d}", iOrderID);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nWave]", "{0:d}", nWave);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			// 8-bit fields print as two hex digits with a 0x prefix: chByProb 10 gives 0x0a and -1
			// gives 0xff. The 16-bit and 32-bit fields print as decimal.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chByProb]", "0x{0:x2}", chByProb);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTotal]", "{0:d}", nTotal);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			for(int i = 0; i < 4; ++i)
			{
				// Unlike pack, unpack and load, this loop skips null entries instead of throwing.
				if( null == astTankInfo[i])
				{
					continue;
				}		
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astTankInfo]", i, true);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
				
				// A negative indent passes through unchanged; a non-negative one grows by one per
				// nesting level. Indent 0 prints the tank entries at 1, while indent -1 keeps them
				// at -1.
				if (0 > indent)
				{
					iRet = astTankInfo[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astTankInfo[i].visualize(ref destBuf, indent + 1, separator);
				}
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}					
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nCreateNumber]", "{0:d}", nCreateNumber);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nCreateInterval]", "{0:d}", nCreateInterval);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chCreateCondition]", "0x{0:x2}", chCreateCondition);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nStartDelay]", "{0:d}", nStartDelay);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			// Prints the array header with its length of 4, then the four bytes as hex with
			// nothing between them, then one separator to close the line.
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szPosition]", 4);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			for(int i = 0; i < 4; ++i)
			{
				iRet = destBuf.sprintf("0x{0:x2}", szPosition[i]);
			    if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			    {
			        return iRet;
			    }
			}
			iRet = destBuf.sprintf("{0}", separator);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPositionSelect]", "0x{0:x2}", chPositionSelect);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chZUpLimit]", "0x{0:x2}", chZUpLimit);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
		
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chZDownLimit]", "0x{0:x2}", chZDownLimit);
			if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			for(int i = 0; i < 2; ++i)
			{
				if( null == astPreCondition[i])
				{
					continue;
				}		
				iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPreCondition]", i, true);
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
				
				if (0 > indent)
				{
					iRet = astPreCondition[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = astPreCondition[i].visualize(ref destBuf, indent + 1, separator);
				}
				if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}					
			return iRet;
		}

		/// <summary>
		/// Checks the buffer like the other wrappers and then returns whatever the overload below
		/// returns. sizeInfo is never written.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if (buffer==null || buffer.GetLength(0) ==0 || size > buffer.GetLength(0))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf= new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
			return getSizeInfo(srcBuf, ref sizeInfo);
		}
		/// <summary>
		/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO ;
		}
	}// end of class ResCreateTankOrder
}
