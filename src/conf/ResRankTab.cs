/*
 * Holds up to 200 ResRank entries with a count, and serializes them through each entry's own pack,
 * unpack and load. pack and unpack write or read iTotal and then exactly iTotal entries. load
 * reads a count and then always 200 entries in fixed-width form. visualize prints the count and
 * then the first iTotal non-null entries one level deeper.
 */
namespace conf
{
using System;

using tsf4g_tdr_csharp;

public class ResRankTab: tsf4g_csharp_interface , IPackable , IUnpackable
{
    /// <summary>
    /// The 200 slots are filled with instances up front, so pack and load can call into any index
    /// without a null check.
    /// </summary>
    public ResRankTab()
    {
        astData = new ResRank[200];
        for( int i = 0; i < 200; i++ )
        {
            astData[i] = new ResRank();
        }
    }
    /// <summary>
    /// Both constants are 1, so every accepted cutVer becomes 1 before it is passed to the entries.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 1;
    public TdrError.ErrorType construct()
    {
        return TdrError.ErrorType.TDR_NO_ERROR;
    }
    /// <summary>
    /// Same contract as the entries' pack: the ref arguments are updated only on success.
    /// </summary>
    public TdrError.ErrorType pack(
             ref byte[] buffer,
             int size,
             ref int usedSize,
             uint cutVer)
    {
        if( null == buffer || 0 == buffer.GetLength( 0 ) || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);

        TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);

        if( TdrError.ErrorType.TDR_NO_ERROR == iRet )
        {
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }

        return iRet;
    }
    /// <summary>
    /// Writes the int32 count, then the first iTotal entries back to back. With iTotal = 3, that is
    /// 4 bytes followed by three packed entries.
    /// </summary>
    public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

        if( 0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

            ret = destBuf.writeInt32( this.iTotal);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

        // The count must lie in 0..200; these checks run after it has been written to destBuf.
        if (0 > this.iTotal)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if (200 < this.iTotal)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // The array must hold at least iTotal entries for the loop below to stay in bounds.
        if( this.astData.Length < this.iTotal)
        {
            return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }

        for (int i0 = 0; i0 < this.iTotal; i0++)
        {
            ret = this.astData[i0].pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }

        return ret;
    }
    /// <summary>
    /// usedSize is set even on failure, reporting the bytes consumed before the error.
    /// </summary>
    public TdrError.ErrorType unpack(
             ref byte[] buffer,
             int size,
             ref int usedSize,
             uint cutVer)
    {
        if( null == buffer || 0 == buffer.GetLength( 0 ) || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();

        return iRet;
    }
    public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

        if( 0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

                ret = srcBuf.readInt32( ref this.iTotal);
                if( TdrError.ErrorType.TDR_NO_ERROR != ret)
                {
                    return ret;
                }
		// A count outside 0..200 stops unpacking before any entry is read.
		if (0 > this.iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if (200 < this.iTotal)
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

                // A fresh array of exactly iTotal entries replaces a shorter one, discarding its
                // old entries. Otherwise the existing entries are reused, and those past iTotal
                // keep earlier content; with the constructor's 200 slots and iTotal = 150, slots
                // 150 to 199 are untouched.
                if (this.astData.Length < this.iTotal)
                {
                    this.astData = new ResRank[this.iTotal];
                    for (int i0 = 0; i0 < this.iTotal ;i0++)
                    {
                        this.astData[i0] = new ResRank();
                    }
                }

                // Entries are read in order and reading stops at the first failing one, leaving
                // the earlier entries already overwritten.
                for (int i0 = 0; i0 < this.iTotal ;i0++)
                {
                    ret = this.astData[i0].unpack(ref srcBuf, cutVer);
                    if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                    {
                        return ret;
                    }
                }

        return ret;
    }
    /// <summary>
    /// Same argument checks as unpack; usedSize reports the bytes consumed.
    /// </summary>
    public TdrError.ErrorType load(
             ref byte[] buffer,
             int size,
             ref int usedSize,
             uint cutVer)
    {
        if( null == buffer || 0 == buffer.GetLength( 0 ) || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

        TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);

        usedSize = srcBuf.getUsedSize();

        return iRet;
    }
    /// <summary>
    /// The count is read without a range check, and all 200 slots are then loaded whatever its
    /// value, so the input is 4 bytes followed by 200 fixed-width entries.
    /// </summary>
    public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
    {
        srcBuf.disableEndian();
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

        if( 0 == cutVer || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }

        if( BASEVERSION > cutVer)
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }

            ret = srcBuf.readInt32( ref this.iTotal);
            if( TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }


            // An array with fewer than 200 slots is replaced by 200 new instances so that every
            // slot can be loaded.
            if (this.astData.Length < 200)
            {
                this.astData = new ResRank[200];
                for( int i = 0; i < 200; i++ )
                {
                    this.astData[i] = new ResRank();
                }
            }

                    for (int i0 = 0; i0 < 200 ;i0++)
                    {
                        ret = this.astData[i0].load(ref srcBuf, cutVer);
                        if (TdrError.ErrorType.TDR_NO_ERROR != ret)
                        {
                            return ret;
                        }
                    }

        return ret;
    }
    public TdrError.ErrorType visualize(
              ref string buffer,
              int indent,
              Char separator)
    {
        TdrVisualBuf destBuf = new TdrVisualBuf();

        TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);

        buffer = destBuf.getVisualBuf();

        return ret;
    }
    /// <summary>
    /// Prints iTotal and then each of the first iTotal entries, with an index header before each
    /// one.
    /// </summary>
    public TdrError.ErrorType visualize(
             ref TdrVisualBuf destBuf,
             int indent,
              Char separator)
    {
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        
            ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[iTotal]", "{0:d}", this.iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }

        // The count is range-checked after it has been printed, so an invalid count still appears
        // in the output before the error is returned.
        if (0 > this.iTotal)
        {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        if( 200 < this.iTotal)
        {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for( int i0 = 0; i0 < this.iTotal; i0++ )
        {
            // Null slots are skipped without printing their index header.
            if( null == this.astData[i0])
            {
                continue;
            }

            ret = TdrBufUtil.printVariable( ref destBuf, indent, separator, "[astData]", i0, true);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
            // A negative indent is passed to the entries unchanged; otherwise each entry is
            // indented one level deeper than the table.
            if( 0 > indent)
            {
                ret = this.astData[i0].visualize( ref destBuf, indent, separator);
            }
            else
            {
                ret = this.astData[i0].visualize( ref destBuf, indent+1, separator);
            }
            if (TdrError.ErrorType.TDR_NO_ERROR != ret)
            {
                return ret;
            }
        }

        return ret;
    }

    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo) 
    {
        if( 0 == buffer.GetLength( 0 ) || size > buffer.GetLength(0))
        {
            return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }

        TdrReadBuf srcBuf = new TdrReadBuf(ref buffer,size);

        return this.getSizeInfo(srcBuf, ref sizeInfo);
    }

    /// <summary>
    /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
    /// </summary>
    public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }

    /// <summary>
    /// iTotal counts the valid entries at the front of astData; pack and unpack accept only 0..200.
    /// </summary>
    public int iTotal;
    public ResRank[] astData;
}
}
