/*
 * Holds a table of up to 300 ResPassStar records plus a count, and converts it to and from byte
 * buffers through the tsf4g TDR library. The byte-array overloads of pack, unpack and load check
 * the buffer, wrap it in a TdrWriteBuf or TdrReadBuf, and hand off to the buffer overloads. Those
 * overloads clamp cutVer, handle iTotal, then call the matching method on each element in order.
 * pack and unpack touch only the first iTotal entries, while load turns off endian handling and
 * reads all 300 slots. visualize renders the count and each used entry as indented text.
 */
namespace conf
{
    public class ResPassStarTab:tsf4g_csharp_interface,tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
        
        /// <summary>
        /// Number of leading astData entries that pack, unpack and visualize treat as used; those
        /// methods return an error unless it lies in 0..300.
        /// </summary>
        public int iTotal;
        
        /// <summary>
        /// Starts with 300 non-null elements, so unpack and load can fill existing entries in
        /// place.
        /// </summary>
        public ResPassStar[] astData;
       
        /// <summary>
        /// Both versions are 1, so a cutVer of 0 or above 1 becomes 1, and the too-small check
        /// further down can never fire for this type.
        /// </summary>
        public static readonly uint BASEVERSION = (uint)1;
        public static readonly uint CURRVERSION = (uint)1;

           public ResPassStarTab()
        {
            this.astData = new ResPassStar[300];
            for (int i = 0; i < 300;++i )
            {
                this.astData[i] = new ResPassStar();
            }
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
           
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        }
        
        /// <summary>
        /// Returns an error for a null or empty array, or for a size larger than the array. buffer
        /// and usedSize change only on success, so after a failure usedSize keeps the caller's
        /// value.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer,int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
            tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);

            tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf,cutVer);
            if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            // A cutVer of 0 means the current version, and a newer request is clamped down to it.
            if (cutVer == 0 || CURRVERSION < cutVer)
            { cutVer = CURRVERSION; }
            if (BASEVERSION > cutVer)
            { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }

            // The count is written before it is range-checked, so a failing check returns after
            // the count is already in destBuf.
            ret = destBuf.writeInt32(this.iTotal );
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            { return ret; }
 
            if (0 > this.iTotal )
            { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
            if (300 < this.iTotal )
            { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }
            // Catches an astData array shorter than iTotal, for example one a caller replaced with
            // a smaller array.
            if (this.astData.Length < this.iTotal )
            { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT; }


            // Only the first iTotal entries are written, one after another, so slots past the
            // count are not encoded.
            for (int i = 0;i < this.iTotal ;++ i  )
            {
                ret = this.astData[i].pack(ref destBuf, cutVer);
                if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                { return ret; }
            }
 
            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
            tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer);
            // Set even when unpacking fails, so it reports how far reading got.
            usedSize = srcBuf.getUsedSize();

            return ret;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            { cutVer = CURRVERSION; }
            if (BASEVERSION > cutVer)
            { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }


            ret = srcBuf.readInt32(ref this.iTotal );
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            { return ret; }


            // The count read from input is checked before it is used to size or index astData.
            if (0 > this.iTotal )
            { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
            if (300 < this.iTotal )
            { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }

    
            // The array is reallocated only when it is too small, and a larger one is kept. With
            // the default 300 slots and iTotal 5, only slots 0 to 4 are overwritten, and the later
            // slots keep their old contents.
            if (this.astData.Length < this.iTotal){
                this.astData = new ResPassStar[this.iTotal];
            	for (int __pos = 0; __pos < this.iTotal; ++__pos) { this.astData[__pos] = new ResPassStar(); }
            }
            for (int i = 0;i < this.iTotal ; ++ i )
            {
                ret = this.astData[i].unpack(ref srcBuf, cutVer);
                if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                { return ret; }
            }

            return ret;
        }
       
        
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer,  int size, ref int usedSize,uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer ,size);

            tsf4g_tdr_csharp.TdrError.ErrorType ret = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();

            return ret;
        }
       
        public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            // Switches off the read buffer's endian handling before any field is read, which sets
            // load's reads apart from unpack's.
            srcBuf.disableEndian();

            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            { cutVer = CURRVERSION; }
            if (BASEVERSION > cutVer)
            { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL; }


            ret = srcBuf.readInt32(ref this.iTotal );
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            { return ret; }

   
            // Here iTotal is read but not used to bound the loop: all 300 slots are loaded in
            // sequence. An iTotal of 3 still leads to 300 element loads, so the input has to hold
            // 300 records.
            if (this.astData.Length < 300){
                this.astData = new ResPassStar[300];
            	for (int __pos = 0; __pos < 300; ++__pos) { this.astData[__pos] = new ResPassStar(); }
            }
            for (int i = 0;i < 300 ; ++ i )
            {
                ret = this.astData[i].load(ref srcBuf, cutVer);
                if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                { return ret; }
            }

            return ret;
        }
        /// <summary>
        /// Builds a fresh TdrVisualBuf and returns its text even when an error stopped rendering
        /// partway.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();

            tsf4g_tdr_csharp.TdrError.ErrorType ret = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            
            return ret;
        }

        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotal]", "{0:d}", this.iTotal );
            if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            { return ret; }
            // These checks run after the count is printed, so an out-of-range count appears in the
            // output before the error is returned.
            if (0 > this.iTotal )
            { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE; }
            if (300 < this.iTotal )
            { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; }


            for (int i = 0;i < this.iTotal ; ++ i )
            {
                 // Null entries are skipped and produce no output.
                 if (this.astData[i]==null)
                { continue; }
                ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]",i, true);
                if( ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                { return ret; }
                // Children get one more level of indent unless the indent is negative, which is
                // passed through unchanged. An indent of 2 gives children 3, while -1 stays -1.
                if (0 > indent)
                { ret = this.astData[i].visualize(ref destBuf, indent, separator); }
                else { ret = this.astData[i].visualize(ref destBuf, indent + 1, separator); }
                if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                { return ret; }

            }

            return ret;
        }
        /// <summary>
        /// Returns an error for an empty array or a size beyond its length, and otherwise delegates
        /// to the reader overload.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            { return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER; }
            tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            return getSizeInfo(srcBuf, ref sizeInfo );
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf, so sizeInfo is
        /// never set for this type.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo( tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
        {

            return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
