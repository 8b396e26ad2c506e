/*
 * Three message types each keep a fixed set of public fields and convert them to and from a byte
 * array through a TDR write or read buffer, and can also render them as text. Each byte-array
 * entry point (pack, unpack, load) checks the array and size, wraps them in a TdrWriteBuf or
 * TdrReadBuf, and calls an overload that walks the fields in declaration order. That overload
 * stops at the first call that does not return TDR_NO_ERROR and passes that code back. The stream
 * carries no field names, so the write order and both read orders of a type must match field for
 * field. The friend-list type nests FriendInfo objects and limits its count to 100, while the
 * other two types hold only scalar fields.
 */
namespace cs
{

    /// <summary>
    /// Holds a counted list of friend entries: iCount says how many leading slots of astFriendsInfo
    /// take part in pack, unpack and visualize, and the array is sized for the cap of 100.
    /// </summary>
    public class CSGetFriendInfoS : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Fills all 100 slots with fresh FriendInfo objects, so pack, unpack and load can call
        /// into any slot below 100 without allocating it first.
        /// </summary>
        public CSGetFriendInfoS ()
        {
            astFriendsInfo = new FriendInfo[100];

            for (int i = 0; i < 100; i++)
            {
                astFriendsInfo[i] = new FriendInfo();
            }
        }
        /// <summary>
        /// Pack, unpack and visualize accept only 0 to 100. Unpack and load overwrite this field
        /// with the value read from the stream before any check, so a rejected value stays here
        /// after the error.
        /// </summary>
        public int iCount ;
        /// <summary>
        /// Slots at or beyond iCount are kept but are not packed or unpacked. Load, by contrast,
        /// reads into all 100 slots.
        /// </summary>
        public FriendInfo[] astFriendsInfo ;
        /// <summary>
        /// BASEVERSION and CURRVERSION are both 1, so after the clamping in pack, unpack and load
        /// every cutVer resolves to 1. For example, 0 becomes 1, 1 stays 1 and 9 becomes 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// No fields are reset here. It reports success and leaves iCount and the array as they
        /// are.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Checks the array, wraps it with size in a TdrWriteBuf and delegates to the buffer
        /// overload. On success buffer is reassigned and usedSize receives the written size; on any
        /// error both keep the caller's values.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // Rejects a null array, an empty array, or a size larger than the array. For a 64-byte
            // array, size 128 fails here while size 32 goes on.
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);


            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                // After success the caller's variable holds whatever array getBeginPtr returns, so
                // later code should use this reference.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;

        }

        /// <summary>
        /// Writes iCount, then that many FriendInfo entries starting at slot 0, each with the same
        /// clamped cutVer.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 means the current version, and any value above CURRVERSION falls back
            // to it.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The count is written before it is range-checked, so a failing check below still
            // leaves its bytes in destBuf. The byte-array overload then returns the error without
            // setting usedSize.
            iRet = destBuf.writeInt32(iCount);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // The count must lie in 0 to 100: -1 gives TDR_ERR_MINUS_REFER_VALUE and 101 gives
            // TDR_ERR_REFER_SURPASS_COUNT.
            if (0 > iCount)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            else if (100 < iCount)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            else if (astFriendsInfo.Length < iCount)
            {
                // Reached only when the array has been replaced by one shorter than iCount, for
                // example 10 slots with iCount 20. Nothing after the count is written in that
                // case.
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }

            // An iCount of 0 writes only the count and returns success.
            for (int i = 0; i < iCount; i++)
            {

                // Each entry appends its own encoding to destBuf. The first failure returns that
                // code, and the entries after it are not written.
                iRet = astFriendsInfo[i].pack(ref destBuf, cutVer);

                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// usedSize is set from the read buffer whether or not unpacking succeeded, so on failure
        /// it reflects how far reading got.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Reads the count into iCount, checks its range, then unpacks that many entries into the
        /// existing objects in place.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // If the count is rejected below (for example -5 or 250), that value remains in iCount
            // after the error is returned.
            iRet = srcBuf.readInt32(ref iCount);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            if (0 > iCount)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            else if (100 < iCount)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            else if (astFriendsInfo.Length < iCount)
            {
                // The array only grows. It is replaced by exactly iCount fresh entries when it is
                // shorter, which needs an earlier swap, since the constructor gives 100 slots and
                // the cap is 100.
                astFriendsInfo = new FriendInfo[iCount];

                for (int i1 = 0; i1 < iCount; i1++)
                {
                    astFriendsInfo[i1] = new FriendInfo();
                }
            }

            // Slots from iCount upward keep what they held. Unpacking a count of 3 into an object
            // that had 5 entries leaves the old data in slots 3 and 4.
            for (int i = 0; i < iCount; i++)
            {

                // Every entry reads from the same srcBuf and continues where the previous one
                // stopped, so a short stream fails at the first entry that runs out of data.
                iRet = astFriendsInfo[i].unpack(ref srcBuf, cutVer);

                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Same checks and wrapping as the byte-array unpack, but routed to load. usedSize is again
        /// set regardless of the result.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Unlike unpack, this reads the count and then exactly 100 entries whatever the count is,
        /// so the stream must hold all 100 slots.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // This call comes before any read, so every read below, including those in the nested
            // FriendInfo loads that receive this srcBuf, happens after disableEndian.
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The count is stored as read and not range-checked here. Pack and visualize still
            // reject an out-of-range value later.
            iRet = srcBuf.readInt32(ref iCount);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Ensures 100 usable slots before the fixed-length loop. An array of 100 or more slots
            // is kept as it is.
            if (astFriendsInfo.Length < 100)
            {
                astFriendsInfo = new FriendInfo[100];

                for (int i = 0; i < 100; i++)
                {
                    astFriendsInfo[i] = new FriendInfo();
                }
            }
            // The bound is the constant 100, not iCount, so a count of 2 still loads all 100
            // entries from the stream.
            for (int i = 0; i < 100; i++)
            {

                iRet = astFriendsInfo[i].load(ref srcBuf, cutVer);

                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Renders into a fresh TdrVisualBuf and returns its text. buffer is assigned even when
        /// rendering stopped on an error, so it then holds the partial output.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {

            tsf4g_tdr_csharp.TdrVisualBuf srcBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref srcBuf, indent, separator);

            buffer = srcBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// Prints iCount, checks its range, then prints each used slot as an indexed header
        /// followed by that entry's own fields.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCount]", "{0:d}", iCount);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Uses the same 0 to 100 rule as pack. The check runs after the count is printed, so
            // an invalid count still appears in the output before the error is returned.
            if (0 > iCount)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
            else if (100 < iCount)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            for (int i = 0; i < iCount; i++)
            {
                // A null slot is skipped with no header, so the printed indices can have gaps.
                if (astFriendsInfo[i] == null)
                {
                    continue;
                }

                // Passing i makes the header show which slot the following fields belong to.
                iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astFriendsInfo]", i, true);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

                // A negative indent is passed on unchanged; otherwise nested entries go one level
                // deeper. Indent 2 gives entries at 3, and indent -1 stays -1.
                if (0 > indent)
                {
                    iRet = astFriendsInfo[i].visualize(ref destBuf, indent, separator);
                }
                else
                {
                    iRet = astFriendsInfo[i].visualize(ref destBuf, indent + 1, separator);
                }

                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }

            return iRet;
        }

        /// <summary>
        /// Checks array length against size, then wraps the array in a TdrReadBuf for the overload
        /// below. sizeInfo is not written.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Ignores its arguments and returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, so this type supplies
        /// no size information.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }


    /// <summary>
    /// Carries four scalar fields, two ulong values and two ints, with no count or nested objects,
    /// so no range checks apply.
    /// </summary>
    public class CSInviteFriendEnterDoubleC : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        /// <summary>
        /// Written first by pack and read first by unpack and load. Reordering these fields changes
        /// the byte layout, and streams written with the old order would no longer read back
        /// correctly.
        /// </summary>
        public ulong ullInviterGID ;
        public ulong ullInviteeGID ;
        public int iRoomID ;
        public int iPointID ;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// Same contract as the other byte-array pack: buffer and usedSize change only when the
        /// inner pack succeeds.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);


            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;

        }

        /// <summary>
        /// Writes ullInviterGID, ullInviteeGID, iRoomID and iPointID in that order and returns the
        /// code of the first failing write.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // Both 0 and any value above 1 clamp to 1 here.
            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // If this write fails, the three later fields are not written, and the byte-array
            // caller sees the error with usedSize unchanged.
            iRet = destBuf.writeUInt64(ullInviterGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt64(ullInviteeGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeInt32(iRoomID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeInt32(iPointID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }

        /// <summary>
        /// usedSize is taken from the read buffer even when a read failed.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Reads the four fields in pack's order. On a failed read, the fields read before it
        /// already hold new values while the later ones keep their old values.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt64(ref ullInviterGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt64(ref ullInviteeGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iRoomID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iPointID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }

        /// <summary>
        /// Same checks and wrapping as unpack, but the work is done by load.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Reads the same four fields in the same order as unpack. The one difference is the
        /// disableEndian call on srcBuf before the first read.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt64(ref ullInviterGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt64(ref ullInviteeGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iRoomID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iPointID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }

        /// <summary>
        /// Returns the rendered text in buffer even if a field failed to print.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {

            tsf4g_tdr_csharp.TdrVisualBuf srcBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref srcBuf, indent, separator);

            buffer = srcBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// Prints each field under its bracketed name with decimal formatting, in declaration
        /// order, stopping at the first failure.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullInviterGID]", "{0:d}", ullInviterGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullInviteeGID]", "{0:d}", ullInviteeGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRoomID]", "{0:d}", iRoomID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPointID]", "{0:d}", iPointID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// sizeInfo is not set here. The result is either the buffer-parameter error or the code
        /// from the overload below.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }


    /// <summary>
    /// Carries six scalar fields of mixed widths: one ulong, two uint, one ushort and two int.
    /// </summary>
    public class CSInviteFriendEnterDoubleS : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        public ulong ullInviterGID ;
        /// <summary>
        /// ulIP and wPort are written and read with 32-bit and 16-bit calls respectively. Each
        /// field needs the call that matches its type in all three conversions.
        /// </summary>
        public uint ulIP ;
        public ushort wPort ;
        public int iRoomID ;
        public int iPointID ;
        public uint ulZoneID ;
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// On error, the caller's buffer reference and usedSize keep their values.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);


            tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);

            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;

        }

        /// <summary>
        /// Writes all six fields in declaration order with width-matched calls: UInt64, UInt32,
        /// UInt16, Int32, Int32, UInt32.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeUInt64(ullInviterGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt32(ulIP);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // wPort sits between ulIP and iRoomID. A different width here would shift every later
            // field for a reader using the unpack order.
            iRet = destBuf.writeUInt16(wPort);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeInt32(iRoomID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeInt32(iPointID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = destBuf.writeUInt32(ulZoneID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Reads in the order pack writes. Any difference in order or width misaligns every field
        /// after it.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt64(ref ullInviterGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt32(ref ulIP);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // readUInt16 here pairs with writeUInt16 in pack and with the same call in load.
            iRet = srcBuf.readUInt16(ref wPort);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iRoomID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iPointID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt32(ref ulZoneID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }

        /// <summary>
        /// usedSize is set from the read buffer regardless of the result.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Performs the same six reads as unpack, after disableEndian is called on srcBuf.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if ((cutVer == 0) || (CURRVERSION < cutVer))
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readUInt64(ref ullInviterGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt32(ref ulIP);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt16(ref wPort);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iRoomID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readInt32(ref iPointID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = srcBuf.readUInt32(ref ulZoneID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }
            return iRet;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {

            tsf4g_tdr_csharp.TdrVisualBuf srcBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref srcBuf, indent, separator);

            buffer = srcBuf.getVisualBuf();

            return iRet;
        }

        /// <summary>
        /// Numeric fields go through printVariable with decimal formatting, while ulIP goes through
        /// printTdrIP.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[ullInviterGID]", "{0:d}", ullInviterGID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printTdrIP(ref destBuf, indent, separator, "[ulIP]", ulIP);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[wPort]", "{0:d}", wPort);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iRoomID]", "{0:d}", iRoomID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iPointID]", "{0:d}", iPointID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // ulZoneID is printed with the same printTdrIP call as ulIP, not with the decimal
            // format used for the other numbers.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printTdrIP(ref destBuf, indent, separator, "[ulZoneID]", ulZoneID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Checks array length against size and wraps the array. The overload below decides the
        /// result, and sizeInfo stays unset.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for any input, like the other two types.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }


}
