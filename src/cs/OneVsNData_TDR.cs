/*
 * OneVsNData converts a fixed-capacity record (a valid time, up to 16 enemy entries, a pass id, up
 * to 6 scores, a current rank id and up to 6 rank score lists) to and from TDR byte buffers, and
 * prints it as text. pack and unpack handle the field order on the wire, writing or reading only
 * the first count elements of each array. load reads a fixed layout that holds every slot whatever
 * the counts say. Each of these three paths first clamps cutVer to CURRVERSION and then skips any
 * field whose VERSION_ constant is above it. The byte[] overloads wrap the array in a TdrWriteBuf
 * or TdrReadBuf and pass it to the buffer overloads, and nested elements take the same buffer and
 * cutVer, so the bytes of one message form one continuous stream.
 */
namespace cs
{
/// <summary>
/// Each array has a paired byte count field that says how many leading elements are meaningful. The
/// array length is only capacity, so pack, unpack and visualize go by the counts and never by
/// Length.
/// </summary>
public class OneVsNData : tsf4g_csharp_interface , tsf4g_tdr_csharp.IPackable , tsf4g_tdr_csharp.IUnpackable
{
    public uint dwValidTime;
    /// <summary>
    /// Holds the number of valid astEnemyList entries. pack, unpack and visualize reject any value
    /// above 16 with TDR_ERR_REFER_SURPASS_COUNT.
    /// </summary>
    public byte  bCount;
    public OneVsNEnemyKeyData[]  astEnemyList;
    public int iPassID;
    /// <summary>
    /// Holds the number of valid astScoreList entries. It is capped at 6 and is only on the wire
    /// when cutVer is 51 or more.
    /// </summary>
    public byte  bScoreCount;
    public OneVsNScore[]  astScoreList;
    public byte  bCurRankID;
    /// <summary>
    /// Holds the number of valid astRankScoreList entries. It is capped at 6 and is only on the
    /// wire when cutVer is 55 or more.
    /// </summary>
    public byte  bRankScoreCount;
    public OneVsNRankScoreList[]  astRankScoreList;
    
    /// <summary>
    /// Fills every array to full capacity with non-null elements. pack never allocates, so it
    /// depends on this, and load's construct branches index all 6 slots without growing the arrays.
    /// </summary>
    public OneVsNData()
    {
        astEnemyList = new OneVsNEnemyKeyData[16];
        for (int i = 0; i < 16; ++i) {
            astEnemyList[i] = new OneVsNEnemyKeyData();
        }
        astScoreList = new OneVsNScore[6];
        for (int i = 0; i < 6; ++i) {
            astScoreList[i] = new OneVsNScore();
        }
        astRankScoreList = new OneVsNRankScoreList[6];
        for (int i = 0; i < 6; ++i) {
            astRankScoreList[i] = new OneVsNRankScoreList();
        }
    }
    
    /// <summary>
    /// A field is written or read only when the clamped cutVer is at least its VERSION_ value. For
    /// example, with cutVer 50, iPassID (46) is included, but bScoreCount and astScoreList (51),
    /// bCurRankID (52) and the rank score fields (55) are all left out of the stream.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    public static readonly uint CURRVERSION = 66;
    public static readonly uint VERSION_iPassID = 46;
    public static readonly uint VERSION_bScoreCount = 51;
    public static readonly uint VERSION_astScoreList = 51;
    public static readonly uint VERSION_bCurRankID = 52;
    public static readonly uint VERSION_bRankScoreCount = 55;
    public static readonly uint VERSION_astRankScoreList = 55;
    
    /// <summary>
    /// Changes no fields and only reports success. unpack and load call it on array elements whose
    /// fields fall below cutVer.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType construct()
    {
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    }
    
    /// <summary>
    /// The packed bytes go into the first size bytes of buffer. buffer and usedSize are assigned
    /// only when packing succeeds, so on an error the caller's usedSize keeps its old value.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        // The null test comes first so that GetLength is never called on a null array, and a size
        // larger than the array is refused before any writer is built.
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer,size);
        tsf4g_tdr_csharp.TdrError.ErrorType terrno = pack( ref destBuf, cutVer ) ;
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == terrno) {
            // Hands back the array held by the writer along with the byte count it reports, so the
            // caller sees what was actually written.
            buffer = destBuf.getBeginPtr();
            usedSize = destBuf.getUsedSize();
        }
        return terrno;
  
    }
    
    public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer )
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        
        // Treats a cutVer of 0 or one above 66 as the current version. For example, 0 becomes 66
        // and 70 becomes 66, while 52 stays 52.
        if(cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer) {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
 
        terrno = destBuf.writeUInt32( dwValidTime );
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }
        
        // The count byte is written before its range check, so when the check below fails that
        // byte is already in destBuf.
        terrno = destBuf.writeUInt8( (bCount) ); 
        if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
            return terrno;

        if (16 < bCount) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        // Catches an array that was replaced with a shorter one, since the loop below would
        // otherwise index past its end.
        if (astEnemyList.Length < bCount) {
            return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }
        // Packs only the first bCount elements, in order and with the same cutVer, and stops at
        // the first element that fails.
        for (int i = 0; i < bCount; ++i)
        {
            terrno = astEnemyList[i].pack( ref destBuf, cutVer );
            if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
            {
                return terrno;
            }
        }
        
        
        // iPassID goes on the wire as a signed 32-bit value, and only for cutVer 46 or more.
        if (VERSION_iPassID <= cutVer) {
            terrno = destBuf.writeInt32( iPassID ) ;
            if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
            {
                return terrno;
            }
        
        }
        
        
        if (VERSION_bScoreCount <= cutVer) {
            terrno = destBuf.writeUInt8( (bScoreCount) ); 
            if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                return terrno;
        }

        // The list has its own version check even though both it and its count are at 51. The same
        // cap of 6 and the same length conflict check as the enemy list apply here.
        if (VERSION_astScoreList <= cutVer) {
            if (6 < bScoreCount) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            if (astScoreList.Length < bScoreCount) {
                return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            for (int i = 0; i < bScoreCount; ++i)
            {
                terrno = astScoreList[i].pack( ref destBuf, cutVer );
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
            }
        }
        
        
        // bCurRankID is a single unsigned byte and has no count or array tied to it.
        if (VERSION_bCurRankID <= cutVer) {
            terrno = destBuf.writeUInt8( (bCurRankID) ); 
            if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                return terrno;
        }

        
        
        if (VERSION_bRankScoreCount <= cutVer) {
            terrno = destBuf.writeUInt8( (bRankScoreCount) ); 
            if( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                return terrno;
        }

        // Same pattern as the score list: the count is capped at 6, must not exceed the array
        // length, and only the first bRankScoreCount elements are packed.
        if (VERSION_astRankScoreList <= cutVer) {
            if (6 < bRankScoreCount) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            if (astRankScoreList.Length < bRankScoreCount) {
                return  tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
            for (int i = 0; i < bRankScoreCount; ++i)
            {
                terrno = astRankScoreList[i].pack( ref destBuf, cutVer );
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
            }
        }
        
        // Reaching this line means every step succeeded, so this returns TDR_NO_ERROR.
        return terrno;
    }
    
    
    /// <summary>
    /// Reads from the first size bytes of buffer into this object's fields.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer) {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size );
        tsf4g_tdr_csharp.TdrError.ErrorType terrno =  unpack( ref srcBuf, cutVer ) ;
        // usedSize is assigned even when unpacking failed, using whatever the read buffer reports
        // at the point it stopped.
        usedSize = srcBuf.getUsedSize();
        return terrno;
    }
    
    /// <summary>
    /// Must read fields in the same order and under the same version checks as pack(ref
    /// TdrWriteBuf, uint), or the two will disagree on the layout. Fields that are below cutVer are
    /// reset instead of read.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        
        if(cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        if (BASEVERSION > cutVer) {
           return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
 
        terrno = srcBuf.readUInt32( ref dwValidTime);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }
        
        
        terrno = srcBuf.readUInt8( ref bCount ) ;
        if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
            return terrno;
        // A count above 16 is refused before any element is read, so a bad byte can't force a
        // larger array.
        if (16 < bCount) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        // Grows the array only when it is shorter than bCount. Existing elements are reused
        // otherwise, and slots past bCount keep whatever values they held before.
        if (astEnemyList.Length < bCount) {
            astEnemyList = new OneVsNEnemyKeyData[ (bCount) ];
            for (int i=0; i<(bCount); ++i) {
                astEnemyList[i] = new OneVsNEnemyKeyData();
            }
        }
        // Each element reads its own fields from the same srcBuf, so the stream position moves
        // forward through all the nested records.
        for (int i = 0; i < bCount; ++i)
        {
            terrno = astEnemyList[i].unpack(ref srcBuf, cutVer);
            if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
            {
                return terrno;
            }
        }
        
        
        
        if (VERSION_iPassID <= cutVer) {
            terrno = srcBuf.readInt32( ref iPassID ) ;
            if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                return terrno;
        }
        else{
            // Clears the field when the data is too old to carry it, so a value from an earlier
            // unpack into the same object does not stay behind.
            iPassID = 0 ;
        }
        
        
        
        if (VERSION_bScoreCount <= cutVer) {
            terrno = srcBuf.readUInt8( ref bScoreCount ) ;
            if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                return terrno;
        }
        else{
            // Because VERSION_bScoreCount and VERSION_astScoreList are both 51, this zero is the
            // value the else branch of the list below sees, so its construct loop runs no times.
            bScoreCount = 0 ;
        }
        // Uses the same cap, grow-only reallocation and element-by-element read as the enemy list
        // above.
        if (VERSION_astScoreList <= cutVer) {
            if (6 < bScoreCount) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            if (astScoreList.Length < bScoreCount) {
                astScoreList = new OneVsNScore[ (bScoreCount) ];
                for (int i=0; i<(bScoreCount); ++i) {
                    astScoreList[i] = new OneVsNScore();
                }
            }
            for (int i = 0; i < bScoreCount; ++i)
            {
                terrno = astScoreList[i].unpack(ref srcBuf, cutVer);
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
            }
        }else{
                if (6 < bScoreCount) {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
            for (int i = 0; i < bScoreCount; ++i)
            {
                terrno = astScoreList[i].construct();
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
            }
        }
        
        
        // bCurRankID is read as one byte at version 52 or later, and zeroed otherwise.
        if (VERSION_bCurRankID <= cutVer) {
            terrno = srcBuf.readUInt8( ref bCurRankID ) ;
            if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                return terrno;
        }
        else{
            bCurRankID = 0 ;
        }
        
        
        // The rank score count and its list share version 55, so an older cutVer leaves
        // bRankScoreCount at 0 and skips its element loop as well.
        if (VERSION_bRankScoreCount <= cutVer) {
            terrno = srcBuf.readUInt8( ref bRankScoreCount ) ;
            if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                return terrno;
        }
        else{
            bRankScoreCount = 0 ;
        }
        if (VERSION_astRankScoreList <= cutVer) {
            if (6 < bRankScoreCount) {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
            if (astRankScoreList.Length < bRankScoreCount) {
                astRankScoreList = new OneVsNRankScoreList[ (bRankScoreCount) ];
                for (int i=0; i<(bRankScoreCount); ++i) {
                    astRankScoreList[i] = new OneVsNRankScoreList();
                }
            }
            for (int i = 0; i < bRankScoreCount; ++i)
            {
                terrno = astRankScoreList[i].unpack(ref srcBuf, cutVer);
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
            }
        }else{
                if (6 < bRankScoreCount) {
                    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
                }
            for (int i = 0; i < bRankScoreCount; ++i)
            {
                terrno = astRankScoreList[i].construct();
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
            }
        }
        
        return terrno;
    }
    
    /// <summary>
    /// Same checks and usedSize handling as the byte[] unpack, but passes the reader to the
    /// fixed-layout load.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer)
    {
        if (null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
        
        tsf4g_tdr_csharp.TdrError.ErrorType terrno = load(ref srcBuf, cutVer);
        usedSize = srcBuf.getUsedSize();
        return terrno;
    }
    
    /// <summary>
    /// Reads a layout in which every array takes its full capacity. All 16 enemy slots, and where
    /// the version allows all 6 score and 6 rank slots, are loaded whatever the counts say. The
    /// counts are stored as read and are not range-checked here.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
    {
        // Called on the shared reader before any field is read. The element load calls below
        // receive this same reader.
        srcBuf.disableEndian();
        tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        
        if (cutVer == 0 || CURRVERSION < cutVer)
        {
            cutVer = CURRVERSION;
        }
        
        if (BASEVERSION > cutVer)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
 
        terrno = srcBuf.readUInt32( ref dwValidTime);
        if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }
        
        terrno = srcBuf.readUInt8( ref bCount ) ;
        if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
            return terrno;
        // Grows the array to the full 16 slots, rather than to bCount, because the loop below
        // always visits all 16.
        if (astEnemyList.Length < 16) {
            astEnemyList = new OneVsNEnemyKeyData[ (16) ];
            for (int i=0; i<(16); ++i) {
                astEnemyList[i] = new OneVsNEnemyKeyData();
            }
        }
        for (int i = 0; i < 16; ++i)
        {
            terrno = astEnemyList[i].load(ref srcBuf, cutVer);
            if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
            {
                return terrno;
            }
        }
        
        
        
        if (VERSION_iPassID <= cutVer) {
            terrno = srcBuf.readInt32( ref iPassID ) ;
            if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                return terrno;
        }
        else{
            iPassID = 0 ;
        }
        
        
        
        if (VERSION_bScoreCount <= cutVer) {
            terrno = srcBuf.readUInt8( ref bScoreCount ) ;
            if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                return terrno;
        }
        else{
            bScoreCount = 0 ;
        }
        if (VERSION_astScoreList <= cutVer) {
            // Makes sure all 6 score slots exist before the fixed loop reads each one.
            if (astScoreList.Length < 6) {
                astScoreList = new OneVsNScore[ (6) ];
                for (int i=0; i<(6); ++i) {
                    astScoreList[i] = new OneVsNScore();
                }
            }
            for (int i = 0; i < 6; ++i)
            {
                terrno = astScoreList[i].load(ref srcBuf, cutVer);
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
            }
        }else{
            // This branch does not grow the array, so it relies on astScoreList already holding 6
            // non-null elements, as the constructor leaves it.
            for (int i = 0; i < 6; ++i)
            {
                terrno = astScoreList[i].construct();
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
            }
        }
        
        
        if (VERSION_bCurRankID <= cutVer) {
            terrno = srcBuf.readUInt8( ref bCurRankID ) ;
            if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                return terrno;
        }
        else{
            bCurRankID = 0 ;
        }
        
        
        if (VERSION_bRankScoreCount <= cutVer) {
            terrno = srcBuf.readUInt8( ref bRankScoreCount ) ;
            if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                return terrno;
        }
        else{
            bRankScoreCount = 0 ;
        }
        if (VERSION_astRankScoreList <= cutVer) {
            // Same as the score list: all 6 rank slots are made sure to exist and then loaded
            // whatever bRankScoreCount holds.
            if (astRankScoreList.Length < 6) {
                astRankScoreList = new OneVsNRankScoreList[ (6) ];
                for (int i=0; i<(6); ++i) {
                    astRankScoreList[i] = new OneVsNRankScoreList();
                }
            }
            for (int i = 0; i < 6; ++i)
            {
                terrno = astRankScoreList[i].load(ref srcBuf, cutVer);
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
            }
        }else{
            // Like the score branch above, this needs astRankScoreList to already hold 6 non-null
            // elements.
            for (int i = 0; i < 6; ++i)
            {
                terrno = astRankScoreList[i].construct();
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
            }
        }
        
        return terrno;
    }
    
    /// <summary>
    /// Builds a fresh text buffer and copies its contents to the caller's string even when printing
    /// stopped early with an error.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
            
        tsf4g_tdr_csharp.TdrError.ErrorType terrno = visualize(ref destBuf, indent, separator);
        
        buffer = destBuf.getVisualBuf();
        
        return terrno;
    }
    
    /// <summary>
    /// Prints the fields in wire order, with no version checks. dwValidTime and iPassID are printed
    /// as decimals, and the byte fields as two-digit hex, so a bCount of 10 appears as 0x0a.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
    {
        tsf4g_tdr_csharp.TdrError.ErrorType terrno = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
        terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf,indent,separator, "[dwValidTime]", "{0:d}", dwValidTime );
        if(tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }

        terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf,indent,separator, "[bCount]", "0x{0:x2}", bCount);
        if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }
        // The count is printed first and checked afterwards, so output for an over-limit count
        // ends right after that line.
        if (16 < bCount) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for (int i = 0; i < bCount; ++i)
        {
            // Null slots are skipped without any output. Each non-null element is printed after an
            // indexed header line.
            if (null != astEnemyList[i])
            {
                terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf,indent,separator, "[astEnemyList]", i , true);
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
                // A negative indent is passed to nested elements unchanged, while any other indent
                // goes one level deeper for each nested record.
                if (0 > indent)
                {
                    terrno = astEnemyList[i].visualize(ref destBuf,indent,separator);            
                }
                else
                {
                    terrno = astEnemyList[i].visualize(ref destBuf,indent + 1,separator);            
                }
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
            }
        }
        
        
        terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf,indent,separator, "[iPassID]", "{0:d}", iPassID);
        if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }

        
        terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf,indent,separator, "[bScoreCount]", "0x{0:x2}", bScoreCount);
        if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }
        // Capped at 6 like the other paths. Text printed up to this point stays in destBuf.
        if (6 < bScoreCount) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for (int i = 0; i < bScoreCount; ++i)
        {
            if (null != astScoreList[i])
            {
                terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf,indent,separator, "[astScoreList]", i , true);
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
                if (0 > indent)
                {
                    terrno = astScoreList[i].visualize(ref destBuf,indent,separator);            
                }
                else
                {
                    terrno = astScoreList[i].visualize(ref destBuf,indent + 1,separator);            
                }
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
            }
        }
        
        
        
        terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf,indent,separator, "[bCurRankID]", "0x{0:x2}", bCurRankID);
        if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }

        
        terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf,indent,separator, "[bRankScoreCount]", "0x{0:x2}", bRankScoreCount);
        if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
        {
            return terrno;
        }
        // Same cap of 6 and the same element printing rules as the score list above.
        if (6 < bRankScoreCount) {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        for (int i = 0; i < bRankScoreCount; ++i)
        {
            if (null != astRankScoreList[i])
            {
                terrno = tsf4g_tdr_csharp.TdrBufUtil.printVariable( ref destBuf,indent,separator, "[astRankScoreList]", i , true);
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
                if (0 > indent)
                {
                    terrno = astRankScoreList[i].visualize(ref destBuf,indent,separator);            
                }
                else
                {
                    terrno = astRankScoreList[i].visualize(ref destBuf,indent + 1,separator);            
                }
                if ( tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != terrno)
                {
                    return terrno;
                }
            }
        }
        
        
        return terrno;
    }
    
    /// <summary>
    /// Builds a reader over the first size bytes and passes it on to the reader overload.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
    {
        
        if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
        }
        
        tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer,size);
        
        return getSizeInfo(srcBuf,ref sizeInfo);
        
    }
    
    /// <summary>
    /// Reads nothing and leaves sizeInfo unchanged. It always reports
    /// TDR_ERR_HAVE_NOT_SET_SIZEINFO.
    /// </summary>
    public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
    {
        
        return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
    }
}    
}
