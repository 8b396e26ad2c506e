/*
 * Three table records that convert themselves to and from bytes through the tsf4g_tdr_csharp
 * buffers and can print themselves as text. ResFortConfTab holds up to 12 ResFortConf entries plus
 * an iTotal count. ResFortAwardConf holds two IDs and exactly six ResFortAwardItemConf rows, and
 * each item row is six scalar fields. Each byte[] entry point checks the array, wraps it in a
 * TdrWriteBuf, TdrReadBuf or TdrVisualBuf, and hands it to the buffer overload, which moves fields
 * in declaration order and calls the same method on each nested record with the same buffer, so
 * one cursor advances through a single stream. pack and unpack must agree on field order and
 * counts, while load reads a fixed number of entries whatever iTotal holds.
 */
using tsf4g_tdr_csharp;
namespace conf
{
    public class ResFortConfTab : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Fills all 12 slots up front so pack, unpack and load can call into astData[i] without
        /// creating entries first; 12 is also the upper limit that pack and unpack enforce on
        /// iTotal.
        /// </summary>
        public ResFortConfTab()
        {
            astData = new ResFortConf[12];
            for (int i = 0; i < 12; ++i)
            {
                astData[i] = new ResFortConf();
            }
        }

        /// <summary>
        /// BASEVERSION and CURRVERSION bound the cutVer accepted by every pack, unpack and load in
        /// this class; with both at 1, any requested version ends up as 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1U;
        public static readonly uint CURRVERSION = 1U;

        /// <summary>
        /// Does no work and always reports success; the constructor has already built the entries.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array, before any write. buffer
        /// and usedSize are replaced only when packing succeeds; after a failure both keep the
        /// caller's values.
        /// </summary>
        public TdrError.ErrorType pack(
            ref byte[] buffer, 
            int size, 
            ref int usedSize, 
            uint  cutVer
            )
        {
            if (null ==  buffer || 0 == buffer.GetLength(0) 
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType _ret = pack(ref destBuf,  cutVer );
            if (TdrError.ErrorType.TDR_NO_ERROR == _ret)
            {
                // buffer is passed by ref, so the caller receives whatever array destBuf ends
                // with, along with the number of bytes written.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return _ret;
        }


        public TdrError.ErrorType pack(
            ref TdrWriteBuf destBuf, 
            uint  cutVer
            ) 
        {
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;


            // A cutVer of 0 means the current version, and any version newer than CURRVERSION is
            // lowered to it: 0 becomes 1, 7 becomes 1, and 1 stays 1.
            if( cutVer == 0 ||
                CURRVERSION < cutVer)
                cutVer = CURRVERSION;

            // With both constants at 1, clamping leaves cutVer at 1 or more, so this check passes
            // for every input under the present values.
            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The count is written before it is validated, so a negative or too-large iTotal fails
            // below after it has already gone into destBuf.
            _ret = destBuf.writeInt32( iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }


            // iTotal must lie in 0..12 and must not exceed astData.Length. Each bound has its own
            // error code so the caller can tell which one failed; for example, iTotal 13 gives
            // TDR_ERR_REFER_SURPASS_COUNT.
            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }


            if (12 < iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // astData is a public field and may have been replaced with a shorter array; pack
            // returns an error rather than resizing it.
            if (astData.Length < iTotal)
            { 
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }

            // Only the first iTotal entries are written, one after another into the same destBuf;
            // entries past iTotal are not packed, and with iTotal 0 the output is just the count.
            for (int i = 0; i < iTotal; ++i)
            {
                
                _ret = astData[i].pack(ref destBuf,  cutVer );
                if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
                {
                    return _ret;
                }
            }

        
            return _ret;
        } 


        /// <summary>
        /// Unlike pack, this sets usedSize on every path after the array check, so after a failure
        /// it reports how far reading got.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, 
            int size, 
            ref int usedSize, 
            uint cutVer
            )
        {
            if (null ==  buffer || 0 == buffer.GetLength(0) 
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType _ret = unpack(ref srcBuf,  cutVer );
            usedSize = srcBuf.getUsedSize();

            return _ret;
        }


        public TdrError.ErrorType unpack(ref  TdrReadBuf srcBuf, 
            uint cutVer
            ) 
        {
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;


            if( cutVer == 0 ||
                CURRVERSION < cutVer)
                 cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // iTotal is overwritten with the value read before it is checked, so a failed check
            // leaves the object holding the out-of-range count.
            _ret = srcBuf.readInt32( ref iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }


            // Uses the same bounds as pack: a count outside 0..12 stops decoding before any entry
            // is touched.
            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }


            if (12 < iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // If astData was swapped for a shorter array, it is replaced with exactly iTotal fresh
            // entries. An array that is long enough is kept and reused, so entries beyond iTotal
            // keep their old contents.
            if (astData.Length < iTotal)
            {
                astData = new ResFortConf[iTotal];
                for (int i = 0; i < iTotal; ++i)
                {
                    astData[i] = new ResFortConf();
                }
            }

            // Reads exactly iTotal entries from the shared srcBuf; an error in entry i leaves the
            // entries before it decoded and the rest unchanged.
            for (int i = 0; i < iTotal; ++i)
            {
                
                _ret = astData[i].unpack(ref srcBuf,  cutVer );
                if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
                {
                    return _ret;
                }
            }
        
            return _ret;
        } 


        /// <summary>
        /// Has the same array check and usedSize reporting as unpack, but decodes through load
        /// instead.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, 
            int size, 
            ref int usedSize, 
            uint cutVer
            )
        {
            if (null ==  buffer || 0 == buffer.GetLength(0) 
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType _ret = load(ref srcBuf,  cutVer );
            usedSize = srcBuf.getUsedSize();

            return _ret;
        }


        public TdrError.ErrorType load(
            ref TdrReadBuf srcBuf, 
            uint cutVer
            ) 
        {

            // disableEndian is called on the shared srcBuf before any read, and each nested load
            // calls it again on the same buffer.
            srcBuf.disableEndian();

            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;


            if( cutVer == 0 ||
                CURRVERSION < cutVer)
                 cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // iTotal is read here but, unlike in unpack, it is not range-checked and not used to
            // size the loop below.
            _ret = srcBuf.readInt32( ref iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }

            // Guarantees 12 slots before the fixed-count loop; an array of 12 or more is reused as
            // it is.
            if (astData.Length < 12)
            {
                astData = new ResFortConf[12];
                for (int i = 0; i < 12; ++i)
                {
                    astData[i] = new ResFortConf();
                }
            }

            // Always loads 12 entries whatever iTotal says, so the stream must hold all 12. For
            // example, iTotal 3 still consumes the count plus 12 entries.
            for (int i = 0; i < 12; ++i)
            {
                
                _ret = astData[i].load(ref srcBuf,  cutVer );
                if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
                {
                    return _ret;
                }
            }
        
            return _ret;
        } 

    
        /// <summary>
        /// Renders into a fresh TdrVisualBuf and copies its text out even when rendering failed
        /// partway, so buffer may hold partial output.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, 
            int indent,
            char separator )
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType _ret = visualize(ref destBuf, indent, separator );

            buffer = destBuf.getVisualBuf();
            return _ret;
        }


        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, 
            int indent, 
            char separator
            ) 
        {
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;

        
            // The count is printed in decimal first, before it is checked.
            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(
                ref destBuf, 
                indent, 
                separator, 
                "[iTotal]", 
                "{0:d}",
                new object[] { iTotal } );
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }


            // Applies the same 0..12 limits as pack; a bad count ends output right after the
            // [iTotal] line.
            if (0 > iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }


            if (12 < iTotal)
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Null entries below iTotal are skipped without output, so the printed indices can
            // have gaps.
            for (int i = 0; i < iTotal; ++i)
            {
                if (null == astData[i])
                    continue;

                // Writes a header for the element, labelled with its index, before the entry's own
                // fields.
                _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(
                    ref destBuf, 
                    indent, 
                    separator, 
                    "[astData]", 
                    i, 
                    true);
                if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
                {
                    return _ret;
                }

                // A negative indent is passed down unchanged; otherwise nested fields go one level
                // deeper, so indent 2 renders each entry's fields at 3.
                if (0 > indent)
                {
                    _ret = astData[i].visualize( ref destBuf, indent, separator );
                }
                else
                {
                    _ret = astData[i].visualize( ref destBuf, indent+1, separator );
                }

                if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
                {
                    return _ret;
                }
            }

            return _ret;
        } 


        /// <summary>
        /// Checks the array lengths, wraps the array, and defers to the TdrReadBuf overload.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) 
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo );
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never assigns sizeInfo.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        /// <summary>
        /// Number of meaningful leading entries in astData; pack, unpack and visualize require it
        /// to be in 0..12.
        /// </summary>
        public int iTotal;
        /// <summary>
        /// Starts with 12 entries from the constructor; unpack and load replace it only when it is
        /// shorter than they need.
        /// </summary>
        public ResFortConf[] astData;
    }
    /// <summary>
    /// One award row of six scalars with no nested records and no count. pack, unpack and load all
    /// move the fields in declaration order: iBegin, iEnd, iGold, iLootID, bGameScoreType,
    /// iGameScore.
    /// </summary>
    public class ResFortAwardItemConf : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public static readonly uint BASEVERSION = 1U;
        public static readonly uint CURRVERSION = 1U;

        /// <summary>
        /// Nothing to set up; the value fields start at zero.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Uses the same array checks as ResFortConfTab.pack, and copies buffer and usedSize back
        /// only on success.
        /// </summary>
        public TdrError.ErrorType pack(
            ref byte[] buffer, 
            int size, 
            ref int usedSize, 
            uint  cutVer
            )
        {
            if (null ==  buffer || 0 == buffer.GetLength(0) 
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType _ret = pack(ref destBuf,  cutVer );
            if (TdrError.ErrorType.TDR_NO_ERROR == _ret)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return _ret;
        }


        public TdrError.ErrorType pack(
            ref TdrWriteBuf destBuf, 
            uint  cutVer
            ) 
        {
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;


            // Clamped as in the other records: 0, or anything above CURRVERSION, becomes 1.
            if( cutVer == 0 ||
                CURRVERSION < cutVer)
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Fields go out in declaration order with no tags, so the reader must use the same
            // order; the sequence stops at the first write that fails.
            _ret = destBuf.writeInt32( iBegin);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = destBuf.writeInt32( iEnd);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = destBuf.writeInt32( iGold);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = destBuf.writeInt32( iLootID);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            // bGameScoreType is the only one-byte field among the 32-bit integers, so at those
            // widths a row takes 4+4+4+4+1+4 = 21 bytes.
            _ret = destBuf.writeUInt8( bGameScoreType);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = destBuf.writeInt32( iGameScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



        
            return _ret;
        } 


        public TdrError.ErrorType unpack(ref byte[] buffer, 
            int size, 
            ref int usedSize, 
            uint cutVer
            )
        {
            if (null ==  buffer || 0 == buffer.GetLength(0) 
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType _ret = unpack(ref srcBuf,  cutVer );
            usedSize = srcBuf.getUsedSize();

            return _ret;
        }


        public TdrError.ErrorType unpack(ref  TdrReadBuf srcBuf, 
            uint cutVer
            ) 
        {
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;


            if( cutVer == 0 ||
                CURRVERSION < cutVer)
                 cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Reads back in the same order that pack writes. On error, the fields read so far are
            // already updated and the rest keep their old values.
            _ret = srcBuf.readInt32( ref iBegin);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = srcBuf.readInt32( ref iEnd);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = srcBuf.readInt32( ref iGold);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = srcBuf.readInt32( ref iLootID);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = srcBuf.readUInt8( ref bGameScoreType);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = srcBuf.readInt32( ref iGameScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



        
            return _ret;
        } 


        public TdrError.ErrorType load(ref byte[] buffer, 
            int size, 
            ref int usedSize, 
            uint cutVer
            )
        {
            if (null ==  buffer || 0 == buffer.GetLength(0) 
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType _ret = load(ref srcBuf,  cutVer );
            usedSize = srcBuf.getUsedSize();

            return _ret;
        }


        public TdrError.ErrorType load(
            ref TdrReadBuf srcBuf, 
            uint cutVer
            ) 
        {

            // Calls disableEndian on srcBuf before reading, like the other load methods; after
            // that it reads the same six fields in the same order as unpack.
            srcBuf.disableEndian();

            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;


            if( cutVer == 0 ||
                CURRVERSION < cutVer)
                 cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            _ret = srcBuf.readInt32( ref iBegin);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = srcBuf.readInt32( ref iEnd);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = srcBuf.readInt32( ref iGold);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = srcBuf.readInt32( ref iLootID);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = srcBuf.readUInt8( ref bGameScoreType);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = srcBuf.readInt32( ref iGameScore);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



        
            return _ret;
        } 

    
        public TdrError.ErrorType visualize(ref string buffer, 
            int indent,
            char separator )
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType _ret = visualize(ref destBuf, indent, separator );

            // The text is copied out whatever _ret is, so a failed render still returns what was
            // produced.
            buffer = destBuf.getVisualBuf();
            return _ret;
        }


        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, 
            int indent, 
            char separator
            ) 
        {
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;

        
            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(
                ref destBuf, 
                indent, 
                separator, 
                "[iBegin]", 
                "{0:d}",
                new object[] { iBegin } );
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }

            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(
                ref destBuf, 
                indent, 
                separator, 
                "[iEnd]", 
                "{0:d}",
                new object[] { iEnd } );
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }

            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(
                ref destBuf, 
                indent, 
                separator, 
                "[iGold]", 
                "{0:d}",
                new object[] { iGold } );
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }

            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(
                ref destBuf, 
                indent, 
                separator, 
                "[iLootID]", 
                "{0:d}",
                new object[] { iLootID } );
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }

            // bGameScoreType prints as two hex digits with a 0x prefix (10 shows as 0x0a), while
            // the integers print in decimal.
            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(
                ref destBuf, 
                indent, 
                separator, 
                "[bGameScoreType]", 
                "0x{0:x2}",
                new object[] { bGameScoreType } );
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }

            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(
                ref destBuf, 
                indent, 
                separator, 
                "[iGameScore]", 
                "{0:d}",
                new object[] { iGameScore } );
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }

            return _ret;
        } 


        /// <summary>
        /// Once the array passes the length checks, the result is always
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) 
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo );
        }

        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        public int iBegin;
        public int iEnd;
        public int iGold;
        public int iLootID;
        public byte bGameScoreType;
        public int iGameScore;
    }
    /// <summary>
    /// A record with two IDs and exactly six award rows. Unlike ResFortConfTab it has no count
    /// field, so all six rows are always written, read and printed.
    /// </summary>
    public class ResFortAwardConf : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Fills all six slots so the fixed-count loops can call into every astAward entry.
        /// </summary>
        public ResFortAwardConf()
        {
            astAward = new ResFortAwardItemConf[6];
            for (int i = 0; i < 6; ++i)
            {
                astAward[i] = new ResFortAwardItemConf();
            }
        }

        public static readonly uint BASEVERSION = 1U;
        public static readonly uint CURRVERSION = 1U;

        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        public TdrError.ErrorType pack(
            ref byte[] buffer, 
            int size, 
            ref int usedSize, 
            uint  cutVer
            )
        {
            if (null ==  buffer || 0 == buffer.GetLength(0) 
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);

            TdrError.ErrorType _ret = pack(ref destBuf,  cutVer );
            if (TdrError.ErrorType.TDR_NO_ERROR == _ret)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return _ret;
        }


        public TdrError.ErrorType pack(
            ref TdrWriteBuf destBuf, 
            uint  cutVer
            ) 
        {
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;


            if( cutVer == 0 ||
                CURRVERSION < cutVer)
                cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Two 32-bit IDs precede the six rows, so at natural widths a record is 8 + 6 × 21 =
            // 134 bytes.
            _ret = destBuf.writeInt32( iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = destBuf.writeInt32( iTreasureBoxID);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }


            // Always writes six rows, even ones left at zero. The count is not stored in the
            // stream, so pack and unpack must both use 6.
            for (int i = 0; i < 6; ++i)
            {
                
                _ret = astAward[i].pack(ref destBuf,  cutVer );
                if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
                {
                    return _ret;
                }
            }

        
            return _ret;
        } 


        public TdrError.ErrorType unpack(ref byte[] buffer, 
            int size, 
            ref int usedSize, 
            uint cutVer
            )
        {
            if (null ==  buffer || 0 == buffer.GetLength(0) 
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType _ret = unpack(ref srcBuf,  cutVer );
            usedSize = srcBuf.getUsedSize();

            return _ret;
        }


        public TdrError.ErrorType unpack(ref  TdrReadBuf srcBuf, 
            uint cutVer
            ) 
        {
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;


            if( cutVer == 0 ||
                CURRVERSION < cutVer)
                 cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            _ret = srcBuf.readInt32( ref iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = srcBuf.readInt32( ref iTreasureBoxID);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }


            // Decodes into the existing six row objects; a failure in row i leaves the rows before
            // it already updated.
            for (int i = 0; i < 6; ++i)
            {
                
                _ret = astAward[i].unpack(ref srcBuf,  cutVer );
                if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
                {
                    return _ret;
                }
            }
        
            return _ret;
        } 


        public TdrError.ErrorType load(ref byte[] buffer, 
            int size, 
            ref int usedSize, 
            uint cutVer
            )
        {
            if (null ==  buffer || 0 == buffer.GetLength(0) 
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType _ret = load(ref srcBuf,  cutVer );
            usedSize = srcBuf.getUsedSize();

            return _ret;
        }


        public TdrError.ErrorType load(
            ref TdrReadBuf srcBuf, 
            uint cutVer
            ) 
        {

            // disableEndian is applied before the IDs are read, and each nested row load calls it
            // again on the same srcBuf.
            srcBuf.disableEndian();

            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;


            if( cutVer == 0 ||
                CURRVERSION < cutVer)
                 cutVer = CURRVERSION;

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            _ret = srcBuf.readInt32( ref iID);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }



            _ret = srcBuf.readInt32( ref iTreasureBoxID);
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }


            // There is no resizing step here; the loop relies on astAward still holding the six
            // entries the constructor created.
            for (int i = 0; i < 6; ++i)
            {
                
                _ret = astAward[i].load(ref srcBuf,  cutVer );
                if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
                {
                    return _ret;
                }
            }
        
            return _ret;
        } 

    
        public TdrError.ErrorType visualize(ref string buffer, 
            int indent,
            char separator )
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();

            TdrError.ErrorType _ret = visualize(ref destBuf, indent, separator );

            buffer = destBuf.getVisualBuf();
            return _ret;
        }


        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, 
            int indent, 
            char separator
            ) 
        {
            TdrError.ErrorType _ret = TdrError.ErrorType.TDR_NO_ERROR;

        
            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(
                ref destBuf, 
                indent, 
                separator, 
                "[iID]", 
                "{0:d}",
                new object[] { iID } );
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }

            _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(
                ref destBuf, 
                indent, 
                separator, 
                "[iTreasureBoxID]", 
                "{0:d}",
                new object[] { iTreasureBoxID } );
            if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
            {
                return _ret;
            }

            // Null rows are skipped, so the output can list fewer than six [astAward] headers.
            for (int i = 0; i < 6; ++i)
            {
                if (null == astAward[i])
                    continue;

                _ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(
                    ref destBuf, 
                    indent, 
                    separator, 
                    "[astAward]", 
                    i, 
                    true);
                if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
                {
                    return _ret;
                }

                // Nested rows get indent+1 unless indent is negative, in which case it passes
                // through unchanged.
                if (0 > indent)
                {
                    _ret = astAward[i].visualize( ref destBuf, indent, separator );
                }
                else
                {
                    _ret = astAward[i].visualize( ref destBuf, indent+1, separator );
                }

                if (TdrError.ErrorType.TDR_NO_ERROR != _ret)
                {
                    return _ret;
                }
            }

            return _ret;
        } 


        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (0 == buffer.GetLength(0) 
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo );
        }

        /// <summary>
        /// Never reports a size; the result is always TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        public int iID;
        public int iTreasureBoxID;
        /// <summary>
        /// Set to six rows by the constructor; every pack, unpack, load and visualize loop indexes
        /// 0..5 directly.
        /// </summary>
        public ResFortAwardItemConf[] astAward;
    }
}
