/*
 * Defines a message whose only content is one nested list object, stFriends, and forwards every
 * operation to it. pack and unpack first clamp the requested version, then let stFriends write or
 * read its own bytes. load does the same for text input after calling disableEndian on the source
 * buffer. Each byte[] overload checks the array, wraps it in a TdrWriteBuf or TdrReadBuf and calls
 * the buffer overload, which does the work. visualize prints a label and then the nested list one
 * indent level deeper.
 */
using System;

using tsf4g_tdr_csharp;

namespace cs
{
    public class CSGetFriendScoreC : tsf4g_csharp_interface, IPackable, IUnpackable
    {
        /// <summary>
        /// Sole payload. pack writes nothing besides it and unpack reads nothing besides it, so
        /// this message's wire layout is whatever OpenIdsList produces.
        /// </summary>
        public OpenIdsList stFriends;
        /// <summary>
        /// Together with CURRVERSION this bounds the cutVer that pack, unpack and load accept. A
        /// cutVer of 0 or above CURRVERSION is treated as CURRVERSION, and one below BASEVERSION is
        /// rejected.
        /// </summary>
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;
        
        public CSGetFriendScoreC()
        {
            // Allocated here so stFriends is non-null before any pack, unpack, load or visualize
            // call dereferences it.
            stFriends = new OpenIdsList();
        }

        /// <summary>
        /// Returns success without touching any state, because the constructor already allocated
        /// stFriends.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        /// <summary>
        /// 将数据按网络字节序序列化到缓冲区中.
        /// </summary>
        /// <param name="buffer">目标缓冲区的起始地址, 经过序列化后buffer将指向缓冲区中剩余空间的起始位置(即当前序列化 数据的末尾) </param>
        /// <param name="size">目标缓冲区的大小</param>
        /// <param name="usedSize">usedSize记录写入的字节数</param>
        /// <param name="cutVer">对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            // Rejects a null or empty array, or a size larger than the array. A smaller size is
            // allowed and limits the writable region: a 128-byte array with size 64 exposes only
            // its first 64 bytes.
            if (null == buffer || 0 == buffer.GetLength(0)
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // buffer and usedSize are written back only on success, so after a failed pack the
                // caller's values are unchanged.
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }

        /// <summary>
        /// 将数据按网络字节序序列化到缓冲区中.
        /// </summary>
        /// <param name="destBuf">目标缓冲区</param>
        /// <param name="cutVer">对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
        {
            // A cutVer of 0 means use the newest version. For example, cutVer 0 or 5 both become
            // 1, and 1 passes the BASEVERSION check below.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // The clamped cutVer is passed down so the nested list packs at the same version as
            // this message.
            iRet = stFriends.pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// 按网络字节序从缓存中反序列化
        /// </summary>
        /// <param name="buffer">要读取数据的缓冲区</param>
        /// <param name="size">缓冲区大小</param>
        /// <param name="usedSize">usedSize记录读取的字节数</param>
        /// <param name="cutVer">对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0)
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            // usedSize is assigned even when unpack fails, so the caller still learns how many
            // bytes the read buffer had consumed.
            usedSize = srcBuf.getUsedSize();

            return iRet;
        }

        /// <summary>
        /// 按网络字节序从缓冲区读取数据.
        /// </summary>
        /// <param name="srcBuf">要读取数据的缓冲区</param>
        /// <param name="cutVer">cutVer对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            iRet = stFriends.unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// 将xml配置加载到内存
        /// </summary>
        /// <param name="buffer">目标缓冲区</param>
        /// <param name="size">目标缓冲区的大小</param>
        /// <param name="usedSize">usedSize记录写入的字节数</param>
        /// <param name="cutVer">对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
        {
            if (null == buffer || 0 == buffer.GetLength(0)
                || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf destBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref destBuf, cutVer);

            usedSize = destBuf.getUsedSize();

            return iRet;
        }
        
        /// <summary>
        /// 将XML按网络字节序加载到缓存.
        /// </summary>
        /// <param name="srcBuf">源缓冲区</param>
        /// <param name="cutVer">对象实际的版本号(主要用于协议版本演进的场景)</param>
        /// <returns>错误代码..参见TdrError.ErrorType</returns>
        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            //// XML配置文件以文本方式进行存储..强制禁止.

            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

            // The version is clamped only after disableEndian has run, so srcBuf stays in that
            // mode even when the version is rejected.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The nested list loads from the same srcBuf, so it reads with endian handling already
            // disabled by this method.
            iRet = stFriends.load(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }
        //************************以下为debug接口**********************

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

            // Prints the field label with no value, and the nested list prints its own contents
            // underneath it.
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stFriends]", true);
            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            // A negative indent is passed through unchanged and a non-negative one grows by one
            // level. For example, indent 2 gives the list indent 3, while -1 stays -1.
            if (0 > indent)
            {
                iRet = stFriends.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = stFriends.visualize(ref destBuf, indent + 1, separator);
            }

            if (TdrError.ErrorType.TDR_NO_ERROR != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// After the length checks, this only wraps the array in a read buffer and delegates, so it
        /// returns an error in every case.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
        {
            if (0 == buffer.GetLength(0) || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            return getSizeInfo(srcBuf, ref sizeInfo);
        }

        /// <summary>
        /// Always reports that no size field is defined for this message, without reading srcBuf.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
