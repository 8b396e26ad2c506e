/*
 * Serializes and parses a fixed six-field packet header through the TDR read and write buffers,
 * and can render it as text. The byte-array overloads of pack, unpack and load check the array,
 * wrap it in a TdrWriteBuf or TdrReadBuf, and hand off to the buffer overloads. Those overloads do
 * the field work in one fixed order: nHeadLen, nTotalPkgLen, dwVersion, nCmd, lCltTimeSec,
 * lCltTimeUSec. Once all fields are written, pack writes a 16-bit length back into the header's
 * first slot. unpack, load and getSizeInfo all read that leading 16-bit value at the current
 * offset before going further. The public instance fields are the only state, and unpack and load
 * overwrite them in place as they read.
 */
using tsf4g_tdr_csharp;

namespace cs
{
    /// <summary>
    /// Fields are public and are written and read directly, and construct does nothing. A new
    /// instance therefore packs as all zeros except the length slot, which pack fills with the
    /// written size.
    /// </summary>
    public class CSPkgHead : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// Both version bounds are 1. After the normalization in pack, unpack and load, every
        /// caller-supplied cutVer ends up as 1, and no field here depends on it.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Packed as a signed 16-bit value, but pack then overwrites these two bytes in the output
        /// with the header's written length. The field itself is not changed.
        /// </summary>
        public short nHeadLen;
        public short nTotalPkgLen;
        /// <summary>
        /// The only unsigned field. It sits as four bytes between the two leading 16-bit fields and
        /// nCmd.
        /// </summary>
        public uint dwVersion;
        public short nCmd;
        /// <summary>
        /// Seconds and microseconds are two separate signed 32-bit fields, packed seconds first.
        /// </summary>
        public int lCltTimeSec;
        public int lCltTimeUSec;

        /// <summary>
        /// Nothing to initialize, so this always reports TDR_NO_ERROR.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
	        return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array, before wrapping it.
        /// buffer and usedSize are replaced only when packing succeeds, so on failure the caller
        /// keeps its own values.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        	
	        ret = this.pack(ref destBuf, cutVer);
	        if(ret == TdrError.ErrorType.TDR_NO_ERROR )
	        {
		        buffer = destBuf.getBeginPtr();
		        usedSize = destBuf.getUsedSize();
	        }
	        
	        return ret;
        }

        /// <summary>
        /// Writes the six fields in declaration order. It returns at the first non-zero write
        /// result, leaving any bytes already written in destBuf.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
	        tsf4g_tdr_csharp.TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
        	
	        // A cutVer of 0 means latest, and anything above CURRVERSION is clamped to it. With
	        // CURRVERSION at 1, inputs 0, 1 and 5 all become 1.
	        if(0 == cutVer || CURRVERSION < cutVer)
	        {
                cutVer = CSPkgHead.CURRVERSION;
	        }
        	
	        if(BASEVERSION > cutVer )
	        {
		        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
        	
	        // Both values capture where this header starts. preWritePos is where the length is
	        // later written, and srcBufUsedSize is the base for measuring how much was written.
	        int preWritePos = destBuf.getUsedSize();
	        int srcBufUsedSize = destBuf.getUsedSize();
        	
	        result = destBuf.writeInt16(this.nHeadLen);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = destBuf.writeInt16(this.nTotalPkgLen);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = destBuf.writeUInt32(this.dwVersion);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = destBuf.writeInt16(this.nCmd);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = destBuf.writeInt32(this.lCltTimeSec);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = destBuf.writeInt32(this.lCltTimeUSec);
	        if (result!=0)
	        {
		        return result;
	        }

	        // With field widths 2+2+4+2+4+4, usedLen comes to 18 for a header packed on its own.
	        // It is written as unsigned 16 bits at preWritePos, replacing the nHeadLen bytes
	        // written first.
	        int usedLen = destBuf.getUsedSize() - srcBufUsedSize;
	        result = destBuf.writeUInt16((ushort)usedLen, preWritePos);
	        if(result!=0)
	        {
		        return result;
	        }
        	
	        return result;
        }

        /// <summary>
        /// Same parameter checks as pack. usedSize is set from the read buffer whether or not
        /// unpacking succeeded, so on error it reports the read position where reading stopped.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
	        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) 
	        {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }
        	
	        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	        tsf4g_tdr_csharp.TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        	
	        ret = this.unpack(ref srcBuf, cutVer);
	        usedSize = srcBuf.getUsedSize();
	        
	        return ret;
        }

        public  tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;

            // Reads the 16-bit length at the current offset, the slot pack fills in, and refuses
            // to parse when fewer bytes are left than it claims. For example, a stored 18 with 10
            // bytes left fails with TDR_ERR_SHORT_BUF_FOR_READ.
            ushort cutSize = 0;
	        result = srcBuf.readUInt16(ref cutSize, srcBuf.getUsedSize());
	        if (result!=0)
	        {
		        return result;
	        }
        	
        	if(srcBuf.getLeftSize() < cutSize)
        	{
		        return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        	}
        	
	        // Here the length check comes before version normalization, while load does the two in
	        // the opposite order. With both bounds at 1 the outcome does not change.
	        if(0 == cutVer || CURRVERSION < cutVer)
	        {
                cutVer = CSPkgHead.CURRVERSION;
	        }
        	
	        if(BASEVERSION > cutVer )
	        {
		        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
        	
	        // Each read stores straight into the instance field. A failure part-way leaves earlier
	        // fields updated and later ones as they were.
	        result = srcBuf.readInt16(ref this.nHeadLen);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = srcBuf.readInt16(ref this.nTotalPkgLen);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = srcBuf.readUInt32(ref this.dwVersion);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = srcBuf.readInt16(ref this.nCmd);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = srcBuf.readInt32(ref this.lCltTimeSec);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = srcBuf.readInt32(ref this.lCltTimeUSec);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        return result;
        }

        /// <summary>
        /// Same wrapper shape as unpack, routed to the load path. usedSize is likewise set even
        /// when loading fails.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int  usedSize, uint cutVer)
        {
	        if(buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) 
	        {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }
        	
	        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	        tsf4g_tdr_csharp.TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        	
	        ret = this.load(ref srcBuf, cutVer);
	        usedSize = srcBuf.getUsedSize();
	        
	        return ret;
        }

        public  tsf4g_tdr_csharp.TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
	        // Calls disableEndian on srcBuf before anything is read, so the length read and every
	        // field read below run under that setting. unpack never makes this call, which is the
	        // only difference in how the two paths read the fields.
	        srcBuf.disableEndian();
	        tsf4g_tdr_csharp.TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
        	
	        if(0 == cutVer || CURRVERSION < cutVer)
	        {
                cutVer = CSPkgHead.CURRVERSION;
	        }
        	
	        if(BASEVERSION > cutVer )
	        {
		        return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	        }
        	
            ushort cutSize = 0;
	        result = srcBuf.readUInt16(ref cutSize, srcBuf.getUsedSize());
	        if (result!=0)
	        {
		        return result;
	        }
        	
        	if(srcBuf.getLeftSize() < cutSize)
        	{
		        return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
        	}
        	
	        result = srcBuf.readInt16(ref this.nHeadLen);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = srcBuf.readInt16(ref this.nTotalPkgLen);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = srcBuf.readUInt32(ref this.dwVersion);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = srcBuf.readInt16(ref this.nCmd);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = srcBuf.readInt32(ref this.lCltTimeSec);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = srcBuf.readInt32(ref this.lCltTimeUSec);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        return result;
        }

        /// <summary>
        /// Builds a fresh TdrVisualBuf and fills it through the overload below. It hands back the
        /// text even when printing failed, so buffer may hold a partial dump.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {	
	        TdrVisualBuf destBuf = new TdrVisualBuf(); 
	        tsf4g_tdr_csharp.TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
	        buffer = destBuf.getVisualBuf();
	        
	        return ret;
        }

        public  tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
	        tsf4g_tdr_csharp.TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
        	
	        // Each field is printed with its bracketed name and the {0:d} format, in the same
	        // order as pack, stopping at the first failing print.
	        result = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nHeadLen]", "{0:d}", this.nHeadLen);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTotalPkgLen]", "{0:d}", this.nTotalPkgLen);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[dwVersion]", "{0:d}", this.dwVersion);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nCmd]", "{0:d}", this.nCmd);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[lCltTimeSec]", "{0:d}", this.lCltTimeSec);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        result = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[lCltTimeUSec]", "{0:d}", this.lCltTimeUSec);
	        if (result!=0)
	        {
		        return result;
	        }
        	
	        return result;
        }

        /// <summary>
        /// Reports the 16-bit length stored at the start of the buffer without parsing the header.
        /// After packing a lone header it yields 18.
        /// </summary>
        public  tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {   
	        if(buffer.GetLength(0) == 0 || size > buffer.GetLength(0) ) 
	        {
		        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	        }
        	
	        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	        return this.getSizeInfo(srcBuf, ref sizeInfo);
        }

        public  tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
	        tsf4g_tdr_csharp.TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;

            ushort cutSize = 0;
	        // Only the length slot is read, at the current offset. The instance fields are left
	        // untouched.
	        result = srcBuf.readUInt16(ref cutSize, srcBuf.getUsedSize());
	        if (result!= 0)
	        {
		        return result;
	        }
        	
            sizeInfo = (uint)cutSize;
        	
	        return result;
        }
    }
}
