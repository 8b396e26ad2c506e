/*
 * Classes here serialize two nested messages to and from byte buffers: CSFriendC wraps
 * CSFriendReq, and CSFriendS wraps CSFriendRes. Each outer class writes or reads its fixed fields
 * in order, then turns chOperation into an Int64 selector. The inner class uses that selector to
 * choose what follows. For CSFriendRes a selector of 2 hands the work to a lazily created
 * FriendHeartData; every other selector falls back to the single chData byte. Both sides must
 * process the fields in the same order, and chOperation must already be known before the inner
 * payload is handled. Each operation has an array wrapper that builds a read or write buffer and
 * calls a stream overload; visualize renders the same fields as text.
 */
using System;

namespace cs
{
/// <summary>
/// Inner payload of CSFriendC, whose content is chosen by a selector the caller supplies rather
/// than by anything stored here. Every method takes that selector, asks select for a delegate
/// object, and falls back to the chData byte when there is none.
/// </summary>
public class CSFriendReq
    {
        /// <summary>
        /// The only field serialized for this payload; construct resets it to 0 when no delegate is
        /// selected.
        /// </summary>
        public sbyte chData;

        public CSFriendReq()
        { 
        } 

        /// <summary>
        /// With both versions at 1, the version logic in the methods below accepts only version 1
        /// and turns any other requested cutVer into 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Has no cases, so it returns null for any selector, and every method here ends up on the
        /// chData path.
        /// </summary>
        public tsf4g_csharp_interface select(Int64 selector)
        { 
            
            return null;
        }

        /// <summary>
        /// Delegates to the selected object when there is one, so it only resets chData when select
        /// returns null.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct (Int64 selector) 
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface ptr = select(selector);
            if (ptr != null)
            {
                return ptr.construct ();
            }
 
            chData = (sbyte)0;
            return iRet;
        } 
        
        /// <summary>
        /// Array entry point: wraps the first size bytes in a write buffer and packs into it. Note
        /// that this check does not first test buffer for null.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack (Int64 selector, 
                ref byte[] buffer, 
                Int32 size, 
                ref Int32 usedSize, 
                UInt32 cutVer) 
        {
            // Rejects an empty array or a size larger than the array, e.g. a length of 8 with a
            // size of 16 fails here before anything is written.
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack (selector, ref destBuf, cutVer);
            // buffer and usedSize change only on success, so after a failed write the caller's
            // array reference and count stay as they were.
            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        } 
        
        /// <summary>
        /// Stream form, used directly by CSFriendC.pack so that the payload lands in the same
        /// buffer right after the outer fields.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack (Int64 selector, 
                ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, 
                UInt32 cutVer) 
        {
            // Normalizes the requested version: 0 means "current", and anything above CURRVERSION
            // is lowered to it, so 0 becomes 1 and 7 becomes 1, while 1 stays 1.
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            // A cutVer below BASEVERSION is refused; with both constants at 1 the normalized value
            // here is always 1, so this branch is not taken.
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;


            // A non-null delegate serializes itself and its result is returned at once, so chData
            // is not written in that case.
            tsf4g_csharp_interface ptr = select(selector);
            if (ptr != null)
            {
                return ptr.pack (ref destBuf, cutVer);
            }

            // Writes chData as one signed 8-bit value; the unpack and load paths below read it
            // back with readInt8 in the same position.
            iRet = destBuf.writeInt8(chData);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            return iRet;
        } 
        
 
        
        /// <summary>
        /// Array entry point for reading: wraps the first size bytes, unpacks, and reports how many
        /// bytes the read buffer consumed.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack (Int64 selector, 
                ref byte[] buffer, 
                Int32 size, 
                ref Int32 usedSize, 
                UInt32 cutVer) 
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
           
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack (selector, ref srcBuf, cutVer);
            // usedSize is set whether or not unpacking succeeded, so after a failure it shows how
            // far the read buffer got.
            usedSize = srcBuf.getUsedSize();

            return iRet; 
        }
        
        /// <summary>
        /// Stream form used by CSFriendC.unpack. The selector must be the one used when packing, or
        /// the bytes are read as the wrong layout.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack (Int64 selector,
                ref tsf4g_tdr_csharp.TdrReadBuf srcBuf,
                UInt32 cutVer) 
        {
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface ptr = select(selector);
            if (ptr != null)
            {
                return ptr.unpack (ref srcBuf, cutVer);
            }

            // On the fallback path the whole payload is the single chData byte.
            iRet = srcBuf.readInt8(ref chData);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            return iRet; 
        } 
 
        
        /// <summary>
        /// Same shape as the unpack wrapper, but calls load, which differs only in how it prepares
        /// the read buffer.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load (Int64 selector, 
                ref byte[] buffer, 
                Int32 size, 
                ref Int32 usedSize, 
                UInt32 cutVer) 
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load (selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
 
            return iRet;
        } 
        
        /// <summary>
        /// Mirrors unpack apart from the disableEndian call; the fields are read in the same order
        /// and with the same widths.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load (Int64 selector, 
                ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
                UInt32 cutVer) 
        {
            // Called before the version check, so the read buffer's state is changed even when the
            // call then returns TDR_ERR_CUTVER_TOO_SMALL.
            srcBuf.disableEndian();

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface ptr = select(selector);
            if (ptr != null)
            {
                return ptr.load (ref srcBuf, cutVer);
            }
            
            iRet = srcBuf.readInt8(ref chData);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            return iRet; 
        } 
 
        
        /// <summary>
        /// Renders into a fresh TdrVisualBuf and copies its text into buffer; buffer receives the
        /// text even if rendering failed partway.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize (Int64 selector, 
                ref string buffer,
                Int32 indent,
                char separator) 
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize (selector, ref destBuf, indent, separator);

            buffer = destBuf.getVisualBuf();

            return iRet;  
        } 
        
        /// <summary>
        /// Stream form that CSFriendC.visualize calls after printing its own header line for
        /// stData, passing the indent it has already adjusted.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize (Int64 selector, 
                ref tsf4g_tdr_csharp.TdrVisualBuf destBuf,
                Int32 indent,
                char separator) 
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            tsf4g_csharp_interface ptr = select(selector);
            if (ptr != null)
            {
                return ptr.visualize (ref destBuf, indent, separator);
            }

            // The 0x{0:x2} format prints chData as two hex digits, e.g. 5 as 0x05; a negative
            // sbyte such as -1 prints its two's-complement form, 0xff.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                       "[chData]", "0x{0:x2}", chData);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            return iRet;  
        } 

    } 
    
/// <summary>
/// Outer message for the request direction: chOperation, ullGID, then the CSFriendReq payload
/// selected by chOperation. It implements the pack and unpack interfaces, so callers can handle it
/// through those interface types.
/// </summary>
public class CSFriendC : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Serialized first and also reused as the selector for stData, so its value decides how
        /// the payload after ullGID is laid out.
        /// </summary>
        public sbyte chOperation;
        public UInt64 ullGID;
        /// <summary>
        /// Created in the constructor and never replaced by these methods, so pack, unpack, load
        /// and visualize can call into it without a null check.
        /// </summary>
        public CSFriendReq stData;
        
        public CSFriendC()  
        { 
            stData = new CSFriendReq();
        
        } 

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        
        /// <summary>
        /// Returns success without touching any field; unlike CSFriendReq.construct it does not
        /// reset values and does not pass a selector down to stData.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct () 
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        } 
        
        /// <summary>
        /// Unlike the CSFriendReq wrapper, this one also rejects a null array before it checks the
        /// length.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack (ref byte[] buffer,
                Int32 size,
                ref Int32 usedSize,
                UInt32 cutVer) 
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack (ref destBuf, cutVer);
            // The new array reference and used count are copied back only when packing succeeded.
            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        } 

        
        /// <summary>
        /// Writes chOperation, then ullGID, then the payload. The first error stops the sequence
        /// and is returned, which can leave a partly written buffer.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack (ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, UInt32 cutVer) 
        {
            tsf4g_tdr_csharp.TdrError.ErrorType	iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeInt8(chOperation);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            iRet =  destBuf.writeUInt64(ullGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            // The sbyte is widened to Int64 keeping its sign, so -3 gives selector -3 and 2 gives
            // selector 2.
            Int64 selector = chOperation;
            iRet = stData.pack (selector, ref destBuf, cutVer);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
 
            return iRet;
        } 
        
 
        
        /// <summary>
        /// Reading counterpart of pack; usedSize is set from the read buffer even when unpacking
        /// fails.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref byte[] buffer,
                Int32 size,
                ref Int32 usedSize,
                UInt32 cutVer) 
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack (ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize(); 
            return iRet;
        } 
 
        
        /// <summary>
        /// Reads the fields in exactly the order pack wrote them; swapping any two would shift
        /// every later field.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer) 
        {
            tsf4g_tdr_csharp.TdrError.ErrorType	iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // chOperation has to be read before stData, because the payload's layout is chosen
            // from it.
            iRet = srcBuf.readInt8(ref chOperation);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            iRet = srcBuf.readUInt64(ref ullGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            // Uses the value just read from the buffer, so what was sent, not any earlier value of
            // chOperation, decides how stData is read.
            Int64 selector = chOperation;
            iRet = stData.unpack (selector, ref srcBuf, cutVer);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
 
            return iRet;
        } 
 

        /// <summary>
        /// Same contract as the unpack wrapper, with the load path in place of unpack.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load (ref byte[] buffer,
                Int32 size,
                ref Int32 usedSize,
                UInt32 cutVer) 
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load (ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize(); 
            return iRet;
        } 
        
        
        
        public tsf4g_tdr_csharp.TdrError.ErrorType load (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer) 
        {
            // Applied to the shared read buffer before any field is read; stData.load calls it
            // again on the same buffer before reading the payload.
            srcBuf.disableEndian();
            
            tsf4g_tdr_csharp.TdrError.ErrorType	iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
 
            iRet = srcBuf.readInt8(ref chOperation);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            iRet = srcBuf.readUInt64(ref ullGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            // As in unpack, the selector comes from the chOperation value this method has just
            // read.
            Int64 selector = chOperation;
            iRet = stData.load (selector, ref srcBuf, cutVer);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
 
            return iRet;
        } 

        
        /// <summary>
        /// Gives back the text even on error, so a partial rendering can still be inspected.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref string buffer,
                Int32 indent,
                char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize (ref destBuf, indent, separator);

            buffer = destBuf.getVisualBuf();
                
            return iRet;  
        }
        
         
        
        /// <summary>
        /// Prints the scalar fields at the caller's indent, then a header line for stData, then the
        /// payload one level deeper.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref tsf4g_tdr_csharp.TdrVisualBuf destBuf,
                Int32 indent,
                char separator) 
        {
            tsf4g_tdr_csharp.TdrError.ErrorType	iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // Hex formatting with two digits, so chOperation 2 shows as 0x02.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                       "[chOperation]", "0x{0:x2}", chOperation);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            // ullGID is printed in decimal by the {0:d} format.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                       "[ullGID]", "{0:d}", ullGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            // Prints only the [stData] label; the true argument distinguishes this call from the
            // formatted value lines above, and the payload's own fields follow it.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                       "[stData]", true);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            Int64 selector = chOperation;
            // A negative indent is passed on unchanged, while a non-negative one grows by one, so
            // -1 stays -1 and 0 becomes 1 for the payload lines.
            if (0 > indent)
            {
                iRet = stData.visualize (selector, ref destBuf, indent, separator);
            }
            else
            {
                iRet = stData.visualize (selector, ref destBuf, indent + 1, separator);
            }
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
 
            return iRet;  
        } 
        
        

        /// <summary>
        /// Checks the array the same way the other wrappers do, then forwards to the stream
        /// overload, which decides the result.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer,
                                  Int32 size,
                                  ref UInt32 sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf, and leaves sizeInfo as the
        /// caller passed it.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(
                                  tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
                                  ref UInt32 sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        } 
    }
    
    
    
/// <summary>
/// Inner payload of CSFriendS. A selector of 2 switches it to the stHeartState object, and any
/// other value uses the chData byte.
/// </summary>
public class CSFriendRes
    {
        public sbyte chData;
        /// <summary>
        /// Stays null until select is asked for selector 2; only then is a FriendHeartData created
        /// and kept here.
        /// </summary>
        public FriendHeartData stHeartState;

        public CSFriendRes()
        { 
            
        } 

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Maps a selector to the object that handles the payload, creating it on first use, so
        /// repeat calls with 2 return the same instance.
        /// </summary>
        public tsf4g_csharp_interface select(Int64 selector)
        { 
            switch(selector)
            {
                case 2:
                    // Because creation happens here, even pack or visualize with selector 2
                    // creates a default FriendHeartData when none was set, and then works on that
                    // instance.
                    if (stHeartState == null)
                    {
                        stHeartState = new FriendHeartData();
                    }
                    return stHeartState;
                default:
                    break;
            }
            
            return null;
        } 
        
        
        /// <summary>
        /// With selector 2 it calls construct on the (possibly new) FriendHeartData and leaves
        /// chData alone; any other selector sets chData to 0.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct (Int64 selector)  
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface ptr = select(selector);
            if (ptr != null)
            {
                return ptr.construct ();
            }
 
            chData = (sbyte)0;
            return iRet;  
        } 
        
        /// <summary>
        /// Array entry point; buffer and usedSize are copied back only when packing succeeded.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack (Int64 selector, 
                ref byte[] buffer,
                Int32 size, 
                ref Int32 usedSize, 
                UInt32 cutVer)  
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack (selector, ref destBuf, cutVer);
            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        } 
        
        /// <summary>
        /// Stream form called by CSFriendS.pack right after ullGID, so the payload follows the
        /// outer fields in one buffer.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack (Int64 selector, 
                ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, 
                UInt32 cutVer)  
        {
            // Same normalization as elsewhere: 0 or anything above CURRVERSION becomes
            // CURRVERSION, which is 1 here.
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            // For selector 2 the FriendHeartData writes itself and chData is not written; for
            // example, selector 0 or -1 writes only chData.
            tsf4g_csharp_interface ptr = select(selector);
            if (ptr != null)
            {
                return ptr.pack (ref destBuf, cutVer);
            }

            iRet = destBuf.writeInt8(chData);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            return iRet;  
        } 
        
 
        /// <summary>
        /// Array entry point for reading; usedSize reflects the read buffer's consumption even
        /// after an error.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack (Int64 selector,
                ref byte[] buffer,
                Int32 size,
                ref Int32 usedSize,
                UInt32 cutVer) 
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
           
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack (selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return iRet; 
        }
        
        /// <summary>
        /// The selector passed here has to match the one used when packing, since 2 and non-2
        /// selectors read different layouts.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack (Int64 selector, 
                ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
                UInt32 cutVer) 
        
        {
            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
       
            // Selector 2 fills stHeartState from the buffer; select creates it first if it was
            // null, so the object always exists after that call.
            tsf4g_csharp_interface ptr = select(selector);
            if (ptr != null)
            {
                return ptr.unpack (ref srcBuf, cutVer);
            }

            iRet = srcBuf.readInt8(ref chData);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            return iRet; 
        } 
 
        
        /// <summary>
        /// Same contract as the unpack wrapper, calling load instead of unpack.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load (Int64 selector, 
                ref byte[] buffer, 
                Int32 size, 
                ref Int32 usedSize, 
                UInt32 cutVer) 
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load (selector, ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
 
            return iRet;
        } 
        
        /// <summary>
        /// Mirrors unpack, but first prepares the read buffer with disableEndian; for selector 2
        /// FriendHeartData.load receives that same buffer.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load (Int64 selector, 
                ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
                UInt32 cutVer) 
        {
            // Runs before the version check, so the buffer is changed even if the call is then
            // rejected.
            srcBuf.disableEndian();

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            tsf4g_csharp_interface ptr = select(selector);
            if (ptr != null)
            {
                return ptr.load (ref srcBuf, cutVer);
            }

            iRet = srcBuf.readInt8(ref chData);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            return iRet; 
        } 
 
        
        /// <summary>
        /// Wraps the stream overload and copies the rendered text into buffer whatever the result
        /// code.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize (Int64 selector, 
                ref string buffer,
                Int32 indent,
                char separator) 
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize (selector, ref destBuf, indent, separator);

            buffer = destBuf.getVisualBuf();

            return iRet;  
        } 
        
        /// <summary>
        /// Called by CSFriendS.visualize after it prints its [stData] header, with the indent
        /// already raised for non-negative values.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize (Int64 selector, 
                ref tsf4g_tdr_csharp.TdrVisualBuf destBuf,
                Int32 indent,
                char separator) 
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            
            // For selector 2 the output is whatever FriendHeartData renders; otherwise it is one
            // [chData] line in two-digit hex.
            tsf4g_csharp_interface ptr = select(selector);
            if (ptr != null)
            {
                return ptr.visualize (ref destBuf, indent, separator);
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                       "[chData]", "0x{0:x2}", chData);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            
            return iRet;  
        } 

    } 
    
/// <summary>
/// Outer message for the response direction: it has the same layout as CSFriendC with an Int16 nEno
/// placed first, and its payload is CSFriendRes, selected by chOperation.
/// </summary>
public class CSFriendS : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// First field on the wire, so the read paths fill it before chOperation and ullGID.
        /// </summary>
        public Int16 nEno;
        public sbyte chOperation;
        public UInt64 ullGID;
        /// <summary>
        /// Created by the constructor and not replaced by these methods; stHeartState inside it is
        /// created only on demand.
        /// </summary>
        public CSFriendRes stData;
        
        public CSFriendS()  
        { 
            stData = new CSFriendRes();
        } 

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        
        /// <summary>
        /// Returns success without resetting any field, including stData.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct () 
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        } 
        
        /// <summary>
        /// Rejects a null or empty array or a size beyond its length; the caller's array and count
        /// change only on success.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack (ref byte[] buffer,
                Int32 size,
                ref Int32 usedSize,
                UInt32 cutVer) 
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack (ref destBuf, cutVer);
            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        } 

        
        /// <summary>
        /// Write order is nEno, chOperation, ullGID, then the payload; the read paths below consume
        /// the fields in the same order.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack (ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, UInt32 cutVer) 
        {
            tsf4g_tdr_csharp.TdrError.ErrorType	iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Any failed write returns at once, so the later fields are not written.
            iRet = destBuf.writeInt16(nEno);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            iRet = destBuf.writeInt8(chOperation);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            iRet =  destBuf.writeUInt64(ullGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            // Widening keeps the sign of chOperation, so only a value of exactly 2 selects
            // stHeartState in CSFriendRes.
            Int64 selector = chOperation;
            iRet = stData.pack (selector, ref destBuf, cutVer);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
 
            return iRet;
        } 
        
 
        
        /// <summary>
        /// usedSize is taken from the read buffer whether or not reading succeeded.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref byte[] buffer,
                Int32 size,
                ref Int32 usedSize,
                UInt32 cutVer) 
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack (ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize(); 
            return iRet;
        } 
 
        
        /// <summary>
        /// Reads in the order pack writes them; chOperation must already be read before stData,
        /// because the payload layout depends on it.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer) 
        {
            tsf4g_tdr_csharp.TdrError.ErrorType	iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // On an error the fields read so far keep their new values and the rest keep their old
            // ones, because each read goes straight into its field.
            iRet = srcBuf.readInt16(ref nEno);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            iRet = srcBuf.readInt8(ref chOperation);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            iRet = srcBuf.readUInt64(ref ullGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            // Selector 2 makes stData read into its FriendHeartData, which is created first if it
            // did not exist.
            Int64 selector = chOperation;
            iRet = stData.unpack (selector, ref srcBuf, cutVer);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
 
            return iRet;
        } 
 

        /// <summary>
        /// Same checks and usedSize behaviour as the unpack wrapper, using the load path.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load (ref byte[] buffer,
                Int32 size,
                ref Int32 usedSize,
                UInt32 cutVer) 
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load (ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize(); 
            return iRet;
        } 
        
        
        
        /// <summary>
        /// Identical field order to unpack; only the disableEndian step sets it apart.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, UInt32 cutVer) 
        {
            // Happens before the version check, and stData.load calls it again before reading the
            // payload.
            srcBuf.disableEndian();
            
            tsf4g_tdr_csharp.TdrError.ErrorType	iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
 
            iRet = srcBuf.readInt16(ref nEno);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            iRet = srcBuf.readInt8(ref chOperation);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            iRet = srcBuf.readUInt64(ref ullGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            Int64 selector = chOperation;
            iRet = stData.load (selector, ref srcBuf, cutVer);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
 
            return iRet;
        } 

        
        /// <summary>
        /// Returns the rendered text through buffer even when an error stopped rendering partway.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref string buffer,
                Int32 indent,
                char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize (ref destBuf, indent, separator);

            buffer = destBuf.getVisualBuf();
                
            return iRet;  
        }
        
         
        
        /// <summary>
        /// Prints nEno in decimal, chOperation in hex and ullGID in decimal, then the stData header
        /// and the payload one indent level deeper.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref tsf4g_tdr_csharp.TdrVisualBuf destBuf,
                Int32 indent,
                char separator) 
        {
            tsf4g_tdr_csharp.TdrError.ErrorType	iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                       "[nEno]", "{0:d}", nEno);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                       "[chOperation]", "0x{0:x2}", chOperation);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                       "[ullGID]", "{0:d}", ullGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            
            
            // This line carries only the label; the payload's fields are printed by the
            // stData.visualize call below.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, 
                       "[stData]", true);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
            Int64 selector = chOperation;
            // Keeps a negative indent unchanged and adds one to any other, e.g. 2 becomes 3 for
            // the payload lines.
            if (0 > indent)
            {
                iRet = stData.visualize (selector, ref destBuf, indent, separator);
            }
            else
            {
                iRet = stData.visualize (selector, ref destBuf, indent + 1, separator);
            }
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            } 
 
            return iRet;  
        } 
        
        

        /// <summary>
        /// Validates the array, then defers to the stream overload below for the result.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer,
                                  Int32 size,
                                  ref UInt32 sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or setting sizeInfo.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(
                                  tsf4g_tdr_csharp.TdrReadBuf srcBuf, 
                                  ref UInt32 sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        } 
    }
}
