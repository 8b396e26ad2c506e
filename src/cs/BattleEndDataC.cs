/*
 * Serializes the end-of-battle result for one battle mode, picked by a selector taken from
 * BATTLE_MODE_NATURE_TYPE. select maps the selector to one of four mode-specific objects, creating
 * it on first use. Every construct, pack, unpack, load and visualize call goes through select and
 * then hands the buffer to that object. An unrecognised selector makes select return null, and
 * then each operation returns TDR_NO_ERROR without touching the buffer. The pack, unpack and load
 * paths first clamp the cut version to this class's CURRVERSION, and the chosen object then
 * applies its own version limits.
 */
using tsf4g_tdr_csharp;
namespace cs
{
public class BattleEndDataC 
{
	/// <summary>
	/// A slot is created the first time its mode is selected and is kept afterwards. Selecting a
	/// different mode later does not clear earlier slots, so several of these fields can be
	/// non-null at once.
	/// </summary>
	public NormalModeEndDataC stNormalMode;
	public EndlessModeEndDataC stEndlessMode;
	public OneVsNModeEndDataC stOneVsNMode;
	public FortModeEndDataC stFortMode;

	public static readonly uint BASEVERSION = 1;
	/// <summary>
	/// Any requested cut version of 0, or above 79, is replaced by 79 before it is passed on. The
	/// member object may clamp it again to its own, lower CURRVERSION.
	/// </summary>
	public static readonly uint CURRVERSION = 79;

    /// <summary>
    /// Lazily creates and returns the payload for the given mode, reusing an existing instance so
    /// earlier field values survive. Returns null for any selector outside the four handled cases,
    /// and callers treat null as nothing to do.
    /// </summary>
    public tsf4g_csharp_interface select(long selector)
    {
        switch(selector)
        {
             case (long)BATTLE_MODE_NATURE_TYPE.BATTLE_MODE_NATURE_CLASSIC: 
			 {
			   
			   if (stNormalMode == null)
			   {
			       stNormalMode = new NormalModeEndDataC();
			   }
			   
			   return stNormalMode;
			 }
             case (long)BATTLE_MODE_NATURE_TYPE.BATTLE_MODE_NATURE_ENDLESS: 
			 {
			   
			   if (stEndlessMode == null)
			   {
			       stEndlessMode = new EndlessModeEndDataC();
			   }
			   
			   return stEndlessMode;
			 }
             case (long)BATTLE_MODE_NATURE_TYPE.BATTLE_MODE_NATURE_1VSN: 
			 {
			   
			   if (stOneVsNMode == null)
			   {
			       stOneVsNMode = new OneVsNModeEndDataC();
			   }
			   
			   return stOneVsNMode;
			 }
             case (long)BATTLE_MODE_NATURE_TYPE.BATTLE_MODE_NATURE_FORT: 
			 {		   
			   if (stFortMode == null)
			   {
			       stFortMode = new FortModeEndDataC();
			   }
			   
			   return stFortMode;
			 }

         }
         return null;
    }

	/// <summary>
	/// Delegates construct to the selected member, which may create that member as a side effect.
	/// An unknown selector yields TDR_NO_ERROR.
	/// </summary>
	public TdrError.ErrorType construct(long selector)
	{
	    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
	    tsf4g_csharp_interface t  = select(selector);
	    if (t != null)
	    {
	        return t.construct();
	    }
	    
	    return ret;
	}
	
	/// <summary>
	/// Rejects an empty buffer or a size larger than the array. It wraps the first size bytes for
	/// writing and updates buffer and usedSize only when packing succeeds, so on failure the
	/// caller's usedSize is left unchanged.
	/// </summary>
	public TdrError.ErrorType pack(long selector, ref  byte[] buffer, int size, ref int usedSize, uint cutVer)     
	{
	    if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	    {
	        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	    }
	    
	    TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer,size);
	    TdrError.ErrorType ret = pack(selector, ref destBuf, cutVer);
	    if (ret == TdrError.ErrorType.TDR_NO_ERROR)
	    {
	        buffer = destBuf.getBeginPtr();
	        usedSize = destBuf.getUsedSize();
	    }    
	    return ret;
	}

    public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)      
    {   
        // Example: cutVer 0 becomes 79, and cutVer 100 also becomes 79. Because 0 is always
        // replaced, the result is at least 1 by the time it is compared with BASEVERSION.
        if( cutVer == 0 || CURRVERSION < cutVer )
        {
            cutVer = CURRVERSION;
        }
        
        if (BASEVERSION > cutVer) 
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

	    tsf4g_csharp_interface t  = select(selector);
        if (t != null)
        {
            return t.pack(ref destBuf, cutVer);
        }

        
        return ret;
    }

	/// <summary>
	/// Unlike pack, this sets usedSize even when unpacking fails, reporting how far the reader
	/// advanced before the error.
	/// </summary>
	public TdrError.ErrorType unpack(long selector,ref  byte[] buffer, int size, ref int usedSize, uint cutVer)     
	{
	    if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	    {
	        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	    }
	    
	    TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	    TdrError.ErrorType ret = unpack(selector, ref srcBuf, cutVer);
	    usedSize = srcBuf.getUsedSize();
	    return ret;
	}
	
    public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
    {
        if( cutVer == 0 || CURRVERSION < cutVer )
        {
            cutVer = CURRVERSION;
        }
        
        if (BASEVERSION > cutVer) 
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        
        TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

	    tsf4g_csharp_interface t  = select(selector);
        if (t != null)
        {
            return t.unpack(ref srcBuf, cutVer);
        }


        return ret;
	}

	public TdrError.ErrorType load(long selector,ref  byte[] buffer, int size, ref int usedSize, uint cutVer)    
	{   
	    if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
	    {
	        return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	    }   
	    TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	    TdrError.ErrorType ret = load(selector, ref srcBuf, cutVer);
	    usedSize = srcBuf.getUsedSize();
	    return ret;
	}
	
    public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)    
    {
    	// The endian setting is changed on the caller's reader before the version checks. It
    	// therefore stays in effect on that reader after this call returns, whatever the outcome.
    	srcBuf.disableEndian();
    	        
        if( cutVer == 0 || CURRVERSION < cutVer )
        {
            cutVer = CURRVERSION;
        }
        
        if (BASEVERSION > cutVer) 
        {
            return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
        }
        
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
        tsf4g_csharp_interface t  = select(selector);
        
        if (t != null)
        {
            return t.load(ref srcBuf, cutVer);
        }

        return ret;
    }

    /// <summary>
    /// Builds the text in a fresh TdrVisualBuf and copies it into buffer even when an error stops
    /// it partway, so the caller can receive partial output.
    /// </summary>
    public TdrError.ErrorType visualize(long selector,ref string buffer, int indent, char separator)      
    {   
        TdrVisualBuf rbuf = new TdrVisualBuf();

        TdrError.ErrorType ret = visualize(selector, ref rbuf, indent, separator);

        buffer = rbuf.getVisualBuf();
        
        return ret;
    }

    public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
    {
	    TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

	    tsf4g_csharp_interface t  = select(selector);
        if (t != null)
        {
            return t.visualize(ref destBuf, indent, separator);
        }


        return ret;
    }


}
}
