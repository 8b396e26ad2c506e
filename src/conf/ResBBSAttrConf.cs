/*
 * Converts two configuration tables and their records between in-memory objects and the TDR binary
 * format, and renders them as indented text; the XML attributes also let XmlSerializer read and
 * write the same fields. Each table holds a count, iTotal, and an array that is filled in advance
 * with fixed-size records. pack writes the count and then the first iTotal records; unpack reads
 * the count, checks its range, grows the array if needed and reads that many records. load reads
 * the count but then reads every preallocated slot, with endian conversion turned off on the
 * shared read buffer. Every method returns a TdrError code, and the first failing step ends the
 * call.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using tsf4g_tdr_csharp;

namespace conf
{
    /// <summary>
    /// Table of ResRaiderRankAttrConf records, with room for 330 of them. iTotal says how many
    /// leading entries of astData are in use for pack, unpack and visualize.
    /// </summary>
    [Serializable()]
    [XmlRootAttribute("ResRaiderRankAttrConfTab", IsNullable=false)]
    public class ResRaiderRankAttrConfTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Number of used entries in astData. pack, unpack and visualize accept only values from 0
        /// to 330. load reads it but does not limit the record loop by it.
        /// </summary>
        [XmlElement("iTotal", DataType="int")]
        public int iTotal;
        /// <summary>
        /// Both version constants are 1. Any cutVer of 0 or above 1 is clamped to 1, so the
        /// TDR_ERR_CUTVER_TOO_SMALL branch is never reached with these values.
        /// </summary>
        [XmlIgnore ()]
        public static readonly uint BASEVERSION = 1;
        [XmlIgnore ()]
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Entries are never null after construction, and the read paths keep them that way. pack
        /// and unpack call members on each element without a null check.
        /// </summary>
        [XmlArray("astData"),XmlArrayItem("Entry",typeof(ResRaiderRankAttrConf),IsNullable = false)]
        public ResRaiderRankAttrConf[] astData;
        /// <summary>
        /// Allocates all 330 records up front, so load can fill them in place. unpack also reuses
        /// these slots whenever iTotal fits in the array.
        /// </summary>
        public ResRaiderRankAttrConfTab()
        {
            this.astData = new ResRaiderRankAttrConf[330];
            for (int i = 0; i < 330; i++)
            {
                this.astData[i] = new ResRaiderRankAttrConf();
            }
        }


        /// <summary>
        /// Does nothing here; the constructor already sets up the array.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        /// <summary>
        /// Byte-array entry point for packing. It rejects a null or empty buffer, and a size larger
        /// than the array, before wrapping the bytes in a TdrWriteBuf.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer,int size,ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0)==0 ||size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf hsb = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = this.pack(ref hsb, cutVer);
            if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                // buffer and usedSize change only on success. If the pack fails, the caller's
                // usedSize keeps whatever value it had before.
                buffer = hsb.getBeginPtr();
                usedSize = hsb.getUsedSize();
            }
            return ret;
        }
        /// <summary>
        /// Writes the count as one int32 and then each used record in index order. The record count
        /// must be read back first when the data is unpacked.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            // Version clamp: for example, cutVer 0 becomes 1, cutVer 7 becomes 1, and cutVer 1
            // stays 1. The clamped value is passed down to every record.
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The count goes into destBuf before its range is checked. A range error therefore
            // returns with those four bytes already written.
            ret = destBuf.writeInt32(iTotal);
    
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            // Range rule for the count: -1 gives TDR_ERR_MINUS_REFER_VALUE, 331 gives
            // TDR_ERR_REFER_SURPASS_COUNT, and 0 through 330 pass. With 0, only the count is
            // written.
            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            else
            {
                if (330 < iTotal)
                {
                    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
            }
    
            // Covers an astData that has been replaced by a shorter array, for example through XML
            // deserialization or after unpack shrank it. A count of 12 over a 5-element array
            // fails here instead of indexing past its end.
            if (astData.Length < this.iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }

            // Records beyond iTotal are not written, even though they exist in the array.
            for (int i = 0; i < iTotal; i++)
            {
                ret = astData[i].pack(ref destBuf, cutVer);
        
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
            return ret;
        }
        /// <summary>
        /// Byte-array entry point for unpacking. It applies the same buffer checks as pack and
        /// wraps the bytes in a TdrReadBuf limited to size.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0)==0 ||size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf hsb = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.unpack(ref hsb, cutVer);
            // Unlike pack, usedSize is reported even when unpack fails, so it shows how far the
            // read got.
            usedSize = hsb.getUsedSize();
            return ret;
        }
        /// <summary>
        /// Mirror of pack: reads the count, checks that it is between 0 and 330, and then reads
        /// exactly that many records. The stream must have been written with the same layout.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // iTotal is overwritten before validation, so a rejected count stays stored in the
            // object after the error return.
            ret = srcBuf.readInt32(ref iTotal);
    
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            else
            {
                if (330 < iTotal)
                {
                    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
            }
    
            // The array is replaced only when it is too short, and the new array has exactly
            // iTotal elements. For example, length 5 with a count of 12 gives a fresh 12-element
            // array and drops the old entries. A longer array is kept, and slots past iTotal keep
            // their old contents.
            if (astData.Length < this.iTotal)
            {
                this.astData = new ResRaiderRankAttrConf[iTotal];
                for (int i = 0; i < iTotal; i++)
                {
                    this.astData[i] = new ResRaiderRankAttrConf();
                }
            }

            // Each record reads from the same srcBuf in turn, so the records come from consecutive
            // positions in the stream.
            for (int i = 0; i < iTotal; i++)
            {
                ret = astData[i].unpack(ref srcBuf, cutVer);
        
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
          
            return ret;
        }
        /// <summary>
        /// Byte-array entry point for load, with the same buffer checks as unpack. usedSize is
        /// reported whatever the result.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer,int size,ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0)==0 ||size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf hsb = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.load(ref hsb, cutVer);
            usedSize = hsb.getUsedSize();
            return ret;
        }
        /// <summary>
        /// Reads the layout in which the count is followed by all 330 record slots, not just iTotal
        /// of them. The count is not range-checked on this path.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // Endian conversion is turned off on the buffer before the first read. Each nested
            // record load does the same on the same buffer.
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readInt32(ref iTotal);
    
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
    
            // Makes sure all 330 slots exist before the fixed loop. Without this, an array
            // shortened by unpack would be indexed out of range.
            if (astData.Length < 330)
            {
                this.astData = new ResRaiderRankAttrConf[330];
                for (int i = 0; i < 330; i++)
                {
                    this.astData[i] = new ResRaiderRankAttrConf();
                }
            }
            // The loop is fixed at 330, independent of iTotal. The input must therefore hold every
            // slot, and a short buffer fails partway with earlier slots already overwritten.
            for (int i = 0; i < 330; i++)
            {
                ret = astData[i].load(ref srcBuf, cutVer);
        
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
          
            return ret;  
        }
        /// <summary>
        /// Renders into a fresh TdrVisualBuf and hands its text back in buffer, even when rendering
        /// stops early with an error.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf hsb = new TdrVisualBuf();
            TdrError.ErrorType ret = this.visualize(ref hsb, indent, separator);
            buffer = hsb.getVisualBuf();
            return ret;
        }
        /// <summary>
        /// Prints the count and then each used entry under an indexed "[astData]" header. Nested
        /// records are indented one level deeper.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent, char separator)
        {
            TdrError.ErrorType ret= TdrError.ErrorType.TDR_NO_ERROR;
    
            // The count is printed before its range check, so an out-of-range count appears in the
            // text before the error code is returned.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
    
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
          
            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            else
            {
                if (330 < iTotal)
                {
                    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
            }

            for (int i = 0; i < iTotal; i++)
            {
                // Null slots are skipped silently, without a header or an error.
                if (null != astData[i])
                {
                    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]",i,true);
                    if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return ret;
                    }

                    // A negative indent is passed down unchanged, not incremented. Only
                    // non-negative indents grow per nesting level, for example indent 2 prints the
                    // records at level 3.
                    if (0 > indent)
                    {
                        ret = astData[i].visualize(ref destBuf, indent, separator);
                    }
                    else
                    {
                        ret = astData[i].visualize(ref destBuf, indent + 1, separator);
                    }
            
                    if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return ret;
                    }
                }
            }
    
            return ret;
            
        }
 
        /// <summary>
        /// Checks the buffer and then delegates. The result always comes from the overload below.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0)==0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf hsb = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(hsb, ref sizeInfo);
        }
        /// <summary>
        /// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged, so callers
        /// cannot learn a size prefix through this table.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }


    /// <summary>
    /// A single record of an ID and 15 int attributes. In binary form it is 16 consecutive int32
    /// values, which is 64 bytes if each int32 takes 4 bytes.
    /// </summary>
    [Serializable()]
    [XmlRootAttribute("ResRaiderSkillLevelAttrConf", IsNullable=false)]
    public class ResRaiderSkillLevelAttrConf : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        [XmlElement("iID", DataType="int")]
        public int iID;
        [XmlIgnore ()]
        public static readonly uint BASEVERSION = 1;
        [XmlIgnore ()]
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Fixed length 15: every read and write loop runs 15 times whatever length this array has.
        /// </summary>
        [XmlArray("Attr"),XmlArrayItem("int",IsNullable = false)]
        public int[] Attr;
        /// <summary>
        /// The attribute array starts with all 15 values at zero.
        /// </summary>
        public ResRaiderSkillLevelAttrConf()
        {
            this.Attr = new int[15];
        }


        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        public TdrError.ErrorType pack(ref byte[] buffer,int size,ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0)==0 ||size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf hsb = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = this.pack(ref hsb, cutVer);
            if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = hsb.getBeginPtr();
                usedSize = hsb.getUsedSize();
            }
            return ret;
        }
        /// <summary>
        /// Writes iID and then Attr[0] through Attr[14], with no count prefix, because the record
        /// length is fixed.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = destBuf.writeInt32(iID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // All 15 values are written, including zeros. Readers must consume exactly 15.
            for (int i = 0; i < 15; i++)
            {
                ret = destBuf.writeInt32(Attr[i]);
        
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
            return ret;
        }
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0)==0 ||size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf hsb = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.unpack(ref hsb, cutVer);
            usedSize = hsb.getUsedSize();
            return ret;
        }
        /// <summary>
        /// Reads back the fields that pack wrote, in the same order, overwriting iID and Attr in
        /// place. A failure partway leaves the earlier fields already updated.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = srcBuf.readInt32(ref iID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            for (int i = 0; i < 15; i++)
            {
                ret = srcBuf.readInt32(ref Attr[i]);
        
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
            return ret;
        }
        public TdrError.ErrorType load(ref byte[] buffer,int size,ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0)==0 ||size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf hsb = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.load(ref hsb, cutVer);
            usedSize = hsb.getUsedSize();
            return ret;
        }
        /// <summary>
        /// Same field order as unpack, but endian conversion is turned off on the buffer first. The
        /// owning table calls this for every one of its slots.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            ret = srcBuf.readInt32(ref iID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            for (int i = 0; i < 15; i++)
            {
                ret = srcBuf.readInt32(ref Attr[i]);
        
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
          
            return ret;  
        }
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf hsb = new TdrVisualBuf();
            TdrError.ErrorType ret = this.visualize(ref hsb, indent, separator);
            buffer = hsb.getVisualBuf();
            return ret;
        }
        /// <summary>
        /// Prints iID on its own line, then an "[Attr]" array header, the 15 values and a closing
        /// separator character.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent, char separator)
        {
            TdrError.ErrorType ret= TdrError.ErrorType.TDR_NO_ERROR;
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iID]", "{0:d}", iID);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }

            // printArray is given 15 as the count, matching the loop that follows.
            ret = TdrBufUtil.printArray(ref destBuf, indent, separator, "[Attr]",15);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            // Values are written with sprintf alone, so no separator is added between them here.
            // The single separator follows after the last value.
            for (int i = 0; i < 15; i++)
            {
                ret = destBuf.sprintf("{0:d}", Attr[i]);
        
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            // Ends the array output with the separator character, for example a newline when
            // separator is '\n'.
            ret = destBuf.sprintf("{0}", separator);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
    
            return ret;
            
        }
 
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0)==0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf hsb = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(hsb, ref sizeInfo);
        }
        /// <summary>
        /// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO, the same as the table types.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }


    /// <summary>
    /// Table of ResRaiderSkillLevelAttrConf records with room for 6000 entries. Its logic matches
    /// the rank table, with 6000 in place of 330 as the capacity and the count limit.
    /// </summary>
    [Serializable()]
    [XmlRootAttribute("ResRaiderSkillLevelAttrConfTab", IsNullable=false)]
    public class ResRaiderSkillLevelAttrConfTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        [XmlElement("iTotal", DataType="int")]
        public int iTotal;
        [XmlIgnore ()]
        public static readonly uint BASEVERSION = 1;
        [XmlIgnore ()]
        public static readonly uint CURRVERSION = 1;
        [XmlArray("astData"),XmlArrayItem("Entry",typeof(ResRaiderSkillLevelAttrConf),IsNullable = false)]
        public ResRaiderSkillLevelAttrConf[] astData;
        /// <summary>
        /// Preallocates 6000 records of 15 ints each at construction, which costs memory even when
        /// iTotal is small.
        /// </summary>
        public ResRaiderSkillLevelAttrConfTab()
        {
            this.astData = new ResRaiderSkillLevelAttrConf[6000];
            for (int i = 0; i < 6000; i++)
            {
                this.astData[i] = new ResRaiderSkillLevelAttrConf();
            }
        }


        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
        public TdrError.ErrorType pack(ref byte[] buffer,int size,ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0)==0 ||size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrWriteBuf hsb = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType ret = this.pack(ref hsb, cutVer);
            if (ret == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = hsb.getBeginPtr();
                usedSize = hsb.getUsedSize();
            }
            return ret;
        }
        /// <summary>
        /// Writes the count and then the first iTotal records. With 64-byte records, a full table
        /// of 6000 entries packs to 4 + 6000 × 64 = 384004 bytes.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = destBuf.writeInt32(iTotal);
    
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            else
            {
                // 6000 is accepted and 6001 is rejected with TDR_ERR_REFER_SURPASS_COUNT. Negative
                // counts are rejected just above.
                if (6000 < iTotal)
                {
                    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
            }
    
            // Guards against an array replaced by a shorter one, which unpack produces whenever it
            // has to grow the array.
            if (astData.Length < this.iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }

            for (int i = 0; i < iTotal; i++)
            {
                ret = astData[i].pack(ref destBuf, cutVer);
        
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
            
            return ret;
        }
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0)==0 ||size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf hsb = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.unpack(ref hsb, cutVer);
            usedSize = hsb.getUsedSize();
            return ret;
        }
        /// <summary>
        /// Reads the count, checks that it is from 0 to 6000, and then unpacks that many records
        /// into the array.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readInt32(ref iTotal);
    
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
        
            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            else
            {
                if (6000 < iTotal)
                {
                    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
            }
    
            // The array is grown only when needed, and then to exactly iTotal elements. After
            // unpacking 7000 would be rejected, but unpacking 6000 into a 4000-slot array gives a
            // new array of 6000.
            if (astData.Length < this.iTotal)
            {
                this.astData = new ResRaiderSkillLevelAttrConf[iTotal];
                for (int i = 0; i < iTotal; i++)
                {
                    this.astData[i] = new ResRaiderSkillLevelAttrConf();
                }
            }

            for (int i = 0; i < iTotal; i++)
            {
                ret = astData[i].unpack(ref srcBuf, cutVer);
        
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
          
            return ret;
        }
        public TdrError.ErrorType load(ref byte[] buffer,int size,ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0)==0 ||size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf hsb = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType ret = this.load(ref hsb, cutVer);
            usedSize = hsb.getUsedSize();
            return ret;
        }
        /// <summary>
        /// Reads the count and then exactly 6000 fixed-size records, which is 4 + 6000 × 64 =
        /// 384004 bytes of input at 4 bytes per int32. iTotal is stored but limits nothing here.
        /// </summary>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readInt32(ref iTotal);
    
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
    
            // Restores a full 6000-slot array if unpack or XML left a shorter one, so the fixed
            // loop below stays within bounds.
            if (astData.Length < 6000)
            {
                this.astData = new ResRaiderSkillLevelAttrConf[6000];
                for (int i = 0; i < 6000; i++)
                {
                    this.astData[i] = new ResRaiderSkillLevelAttrConf();
                }
            }
            // Every slot is loaded in order. A buffer that ends early stops the loop with an
            // error, and slots read before the failure keep their new values.
            for (int i = 0; i < 6000; i++)
            {
                ret = astData[i].load(ref srcBuf, cutVer);
        
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return ret;
                }
            }
          
            return ret;  
        }
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf hsb = new TdrVisualBuf();
            TdrError.ErrorType ret = this.visualize(ref hsb, indent, separator);
            buffer = hsb.getVisualBuf();
            return ret;
        }
        /// <summary>
        /// Text rendering in the same form as the rank table: the count, then each non-null used
        /// entry under an indexed header, one indent level deeper.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf,int indent, char separator)
        {
            TdrError.ErrorType ret= TdrError.ErrorType.TDR_NO_ERROR;
    
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", iTotal);
    
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
          
            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            else
            {
                if (6000 < iTotal)
                {
                    return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
            }

            for (int i = 0; i < iTotal; i++)
            {
                if (null != astData[i])
                {
                    ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]",i,true);
                    if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return ret;
                    }

                    // A negative indent is kept as is for the nested records. Otherwise the
                    // records are printed one level deeper than the table.
                    if (0 > indent)
                    {
                        ret = astData[i].visualize(ref destBuf, indent, separator);
                    }
                    else
                    {
                        ret = astData[i].visualize(ref destBuf, indent + 1, separator);
                    }
            
                    if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                    {
                        return ret;
                    }
                }
            }
    
            return ret;
            
        }
 
        /// <summary>
        /// Buffer checks followed by delegation. The overload below decides the result.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0)==0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf hsb = new TdrReadBuf(ref buffer, size);
            return this.getSizeInfo(hsb, ref sizeInfo);
        }
        /// <summary>
        /// Always reports TDR_ERR_HAVE_NOT_SET_SIZEINFO without touching sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
