/*
 * Four message records convert between their public fields and a byte array through the
 * tsf4g_tdr_csharp read and write buffers, and can print themselves as text. Each byte-array pack,
 * unpack or load checks the array, wraps it in a TdrWriteBuf or TdrReadBuf and hands off to the
 * overload of the same name. That overload clamps cutVer and then writes or reads the fields one
 * by one, stopping at the first error code. The write order in pack and the read order in unpack
 * and load must match for a record to round-trip. visualize walks the same fields into a
 * TdrVisualBuf, and getSizeInfo never yields a size.
 */
using UnityEngine;
using System;


namespace cs
{
    /// <summary>
    /// Carries ullInviterGID, ulZoneID and chIfAgree. pack writes them and unpack and load read
    /// them in that order, so the byte layout follows the order of the calls in those methods, not
    /// the order of these declarations.
    /// </summary>
    public class CSReplyFriendEnterC : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// BASEVERSION and CURRVERSION bound the cutVer that pack, unpack and load accept. With
        /// both at 1, every cutVer ends up as 1 after clamping.
        /// </summary>
        public static readonly UInt32 BASEVERSION = 1; 
        public static readonly UInt32 CURRVERSION = 1; 
        public UInt64 ullInviterGID; 
        public UInt32 ulZoneID; 
        public SByte chIfAgree; 

        /// <summary>
        /// Changes no field and always returns TDR_NO_ERROR, so a reused instance keeps its old
        /// values until unpack or load overwrite them.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects a null or empty array and a size larger than the array. For a 16-byte array,
            // size 16 passes and size 17 returns TDR_ERR_INVALID_BUFFER_PARAMETER. Only the upper
            // bound is tested; a negative size is not rejected here.
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            // The write buffer wraps the caller's array limited to size bytes, and the overload
            // below does the actual field writes.
            tsf4g_tdr_csharp.TdrWriteBuf hostBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref hostBuf, cutVer);
            // Only on success are buffer and usedSize replaced with the write buffer's start array
            // and used count; on any error both ref arguments keep the caller's values.
            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = hostBuf.getBeginPtr();
                usedSize = hostBuf.getUsedSize();
            }
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            // A cutVer of 0 or above CURRVERSION is clamped to CURRVERSION. With CURRVERSION 1,
            // cutVer 0 becomes 1, cutVer 7 becomes 1, and 1 stays 1.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
        
            // This return needs a clamped cutVer below BASEVERSION. While BASEVERSION and
            // CURRVERSION are both 1, the clamped value is always 1, so this branch is not taken.
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
        
            // Each write returns its own error code at once, so when a later field fails, the
            // earlier fields have already gone into destBuf.
            iRet = destBuf.writeUInt64(ullInviterGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = destBuf.writeUInt32(ulZoneID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = destBuf.writeInt8(chIfAgree);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            // Reaching this line means every write returned TDR_NO_ERROR, so iRet is TDR_NO_ERROR.
            return iRet;
        }



        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Same checks as pack: null, empty, or size above the array length returns
            // TDR_ERR_INVALID_BUFFER_PARAMETER before any read.
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

            // Unlike pack, usedSize is set whether or not the read succeeded, so after an error it
            // reflects the read buffer's state at the point where reading stopped.
            usedSize = srcBuf.getUsedSize();
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            // Same clamping as pack: cutVer 0 or above CURRVERSION becomes CURRVERSION, here 1.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
        
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
        
            // readUInt64 fills the field through ref. If a later read fails, ullInviterGID already
            // holds the new value while ulZoneID or chIfAgree keep their previous contents.
            iRet = srcBuf.readUInt64(ref ullInviterGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            // ulZoneID must be read second and chIfAgree third because pack writes them in that
            // order; swapping any read misaligns every field after it.
            iRet = srcBuf.readUInt32(ref ulZoneID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = srcBuf.readInt8(ref chIfAgree);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            return iRet;
        }


        /// <summary>
        /// Same argument checks and usedSize handling as the byte-array unpack; the difference lies
        /// only in the overload it calls.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian is called on the read buffer before anything else, which is the only
            // step that sets load apart from unpack. Because it comes first, it takes effect even
            // when the version check below returns early.
            srcBuf.disableEndian();

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
        
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
        
            // Same fields, same order and same stop-on-first-error rule as unpack.
            iRet = srcBuf.readUInt64(ref ullInviterGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = srcBuf.readUInt32(ref ulZoneID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = srcBuf.readInt8(ref chIfAgree);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            return iRet;
        }

        /// <summary>
        /// Builds a fresh TdrVisualBuf, fills it, and assigns its text to buffer even when a field
        /// print failed, so buffer may hold only the fields printed before the error.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf visualHostBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref visualHostBuf, indent, separator);

            buffer = visualHostBuf.getVisualBuf();
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        
            // Each field becomes one labeled entry in destBuf. The GID uses the "{0:d}" decimal
            // format.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullInviterGID]", "{0:d}", ullInviterGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            // ulZoneID goes through printTdrIP instead of printVariable, so its text comes from
            // that helper rather than from a format string given here.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printTdrIP(ref destBuf, indent, separator, "[ulZoneID]", ulZoneID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            // chIfAgree uses "0x{0:x2}". If the format is applied as String.Format does, a value
            // of 1 prints as 0x01 and 10 as 0x0a.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIfAgree]", "0x{0:x2}", chIfAgree);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            return iRet;
        }

        /// <summary>
        /// Unlike pack, unpack and load, this check has no null test, so a null array throws
        /// NullReferenceException at GetLength instead of returning an error code. An array that
        /// passes gets TDR_ERR_HAVE_NOT_SET_SIZEINFO from the overload below.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        
        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and never assigns sizeInfo, so the caller's
        /// value is left as it was.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    
    }


}

namespace cs
{
    /// <summary>
    /// Carries ullInviteeGID and chIfAgree, packed and read in that order. It follows the same
    /// steps as CSReplyFriendEnterC without a zone field, so its layout is a UInt64 write followed
    /// by an Int8 write.
    /// </summary>
    public class CSReplyFriendEnterS : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public static readonly UInt32 BASEVERSION = 1; 
        public static readonly UInt32 CURRVERSION = 1; 
        public UInt64 ullInviteeGID; 
        public SByte chIfAgree; 

        /// <summary>
        /// Leaves both fields untouched and reports TDR_NO_ERROR.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Null, empty, or size above the array length is rejected before any write is
            // attempted.
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf hostBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref hostBuf, cutVer);
            // buffer and usedSize change only when every write succeeded.
            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = hostBuf.getBeginPtr();
                usedSize = hostBuf.getUsedSize();
            }
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            // Clamps cutVer to CURRVERSION when it is 0 or too high; the too-small branch below
            // cannot fire while both constants are 1.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
        
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
        
            // The GID is written first and chIfAgree second; unpack and load must read them back
            // in this same order.
            iRet = destBuf.writeUInt64(ullInviteeGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            // A failed chIfAgree write returns its code after the GID has already been written to
            // destBuf.
            iRet = destBuf.writeInt8(chIfAgree);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            return iRet;
        }



        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            

            // The read buffer is limited to size bytes of the caller's array; usedSize is taken
            // from it below even if the read failed.
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
        
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
        
            // Filled through ref, so a failure on chIfAgree leaves the new GID in place and the
            // old chIfAgree.
            iRet = srcBuf.readUInt64(ref ullInviteeGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = srcBuf.readInt8(ref chIfAgree);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            return iRet;
        }


        /// <summary>
        /// Same checks as unpack, then hands off to the load overload.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // As in the other records, disableEndian runs before the version check and the reads.
            srcBuf.disableEndian();

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
        
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
        
            // Reads in the same order as unpack: GID first, then chIfAgree.
            iRet = srcBuf.readUInt64(ref ullInviteeGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = srcBuf.readInt8(ref chIfAgree);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            return iRet;
        }

        /// <summary>
        /// buffer receives the visual text even after a failed print, possibly with only the GID
        /// line.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf visualHostBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref visualHostBuf, indent, separator);

            buffer = visualHostBuf.getVisualBuf();
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        
            // Prints the GID in decimal, then chIfAgree as 0x followed by two hex digits.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullInviteeGID]", "{0:d}", ullInviteeGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIfAgree]", "0x{0:x2}", chIfAgree);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            return iRet;
        }

        /// <summary>
        /// No null test here, so a null array throws NullReferenceException. Any array that passes
        /// the check still gets TDR_ERR_HAVE_NOT_SET_SIZEINFO.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        
        /// <summary>
        /// Always TDR_ERR_HAVE_NOT_SET_SIZEINFO; sizeInfo is never written.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    
    }

 
}


namespace cs
{
    /// <summary>
    /// Carries only ullSourceGID. Its pack and unpack steps are the same as CSResumeGame's, a
    /// single UInt64 under the same version rule, so the bytes alone do not tell the two records
    /// apart.
    /// </summary>
    public class CSPauseGame : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public static readonly UInt32 BASEVERSION = 1; 
        public static readonly UInt32 CURRVERSION = 1; 
        public UInt64 ullSourceGID; 

        /// <summary>
        /// No field is reset; the result is always TDR_NO_ERROR.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects a null or empty array and a size past its end before wrapping it.
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf hostBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref hostBuf, cutVer);
            // On an error the caller's buffer and usedSize stay as they were.
            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = hostBuf.getBeginPtr();
                usedSize = hostBuf.getUsedSize();
            }
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            // cutVer 0 or above 1 becomes 1; with BASEVERSION also 1, the check below always
            // passes.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
        
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
        
            // The single field write decides the result: its error code is returned as is, and
            // TDR_NO_ERROR otherwise.
            iRet = destBuf.writeUInt64(ullSourceGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            return iRet;
        }



        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Same array checks as pack before any read.
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

            // usedSize is assigned even when the read failed.
            usedSize = srcBuf.getUsedSize();
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
        
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
        
            // On failure ullSourceGID may or may not have changed, depending on what readUInt64
            // did before reporting the error; the code here does not restore it.
            iRet = srcBuf.readUInt64(ref ullSourceGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            return iRet;
        }


        /// <summary>
        /// Same checks and usedSize handling as unpack.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian runs before the version check, as in the other records' load.
            srcBuf.disableEndian();

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
        
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
        
            // Reads the same single field as unpack.
            iRet = srcBuf.readUInt64(ref ullSourceGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            return iRet;
        }

        /// <summary>
        /// Assigns the visual text to buffer whatever print returned.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf visualHostBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref visualHostBuf, indent, separator);

            buffer = visualHostBuf.getVisualBuf();
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        
            // One decimal entry for the GID is the whole visual output of this record.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullSourceGID]", "{0:d}", ullSourceGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            return iRet;
        }

        /// <summary>
        /// No null test, so a null array throws NullReferenceException; otherwise the result is an
        /// error code from the checks or from the overload below.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        
        /// <summary>
        /// Always TDR_ERR_HAVE_NOT_SET_SIZEINFO, leaving sizeInfo unchanged.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    
    }

}



namespace cs
{
    /// <summary>
    /// Same single-field layout and steps as CSPauseGame, so a buffer packed by either one unpacks
    /// into the other with the same ullSourceGID value.
    /// </summary>
    public class CSResumeGame : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public static readonly UInt32 BASEVERSION = 1; 
        public static readonly UInt32 CURRVERSION = 1; 
        public UInt64 ullSourceGID; 

        /// <summary>
        /// Returns TDR_NO_ERROR without touching ullSourceGID.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Null, empty, or oversized size returns TDR_ERR_INVALID_BUFFER_PARAMETER.
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf hostBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref hostBuf, cutVer);
            // Ref arguments are replaced only on success.
            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = hostBuf.getBeginPtr();
                usedSize = hostBuf.getUsedSize();
            }
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            // Clamping makes cutVer 1 for any input, so TDR_ERR_CUTVER_TOO_SMALL is not returned
            // while both constants stay 1.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
        
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
        
            // The only write; its code becomes the method's result.
            iRet = destBuf.writeUInt64(ullSourceGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            return iRet;
        }



        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Same array checks as pack.
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
            

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

            // usedSize is set on both success and failure.
            usedSize = srcBuf.getUsedSize();
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
        
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
        
            // Reads the one UInt64 field through ref into ullSourceGID.
            iRet = srcBuf.readUInt64(ref ullSourceGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            return iRet;
        }


        /// <summary>
        /// Delegates to the load overload after the same checks as unpack.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // disableEndian runs first, before the version check and the read, as in every load
            // here.
            srcBuf.disableEndian();

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
        
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
        
            // The same read as unpack, after disableEndian.
            iRet = srcBuf.readUInt64(ref ullSourceGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            return iRet;
        }

        /// <summary>
        /// buffer gets the visual text even if the print failed.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf visualHostBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref visualHostBuf, indent, separator);

            buffer = visualHostBuf.getVisualBuf();
    
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        
            // Prints ullSourceGID in decimal as the only entry.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullSourceGID]", "{0:d}", ullSourceGID);
        
            if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }
            
    
            return iRet;
        }

        /// <summary>
        /// Without a null test, a null array throws NullReferenceException at GetLength.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(Byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }
        
        /// <summary>
        /// Always TDR_ERR_HAVE_NOT_SET_SIZEINFO; sizeInfo stays as the caller passed it.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    
    }

}
