/*
 * Serialises mail attachment data to and from the tsf4g TDR binary buffers, and also renders it as
 * readable text. MailAccData holds a count and up to eight MailAccItem entries, and each entry is
 * a tagged union. MailAccItem writes its sbyte tag, chType, and then passes that tag as the
 * selector to MailAccItemDataUnion. The selector picks one arm: one of four int fields, or one of
 * two nested structures created on demand. Each class first maps a cutVer of 0 or above 50 to 50,
 * and fields gated by a version constant are skipped when cutVer is below it.
 */
namespace cs
{
/// <summary>
/// Holds every arm of the union at once. Only the field matching the caller's selector is read,
/// written or printed: 1 is iAp, 2 is iGold, 3 is iDiamond, 4 is iXp, 5 is stItem and 6 is stScore.
/// The selector is not stored here; MailAccItem supplies it from chType on every call.
/// </summary>
public class MailAccItemDataUnion
{
public static readonly uint BASEVERSION = 1;
public static readonly uint CURRVERSION = 50;
/// <summary>
/// Minimum cut version for the iGold arm. With cutVer 10, pack writes nothing for selector 2, and
/// unpack and load set iGold to 0 without consuming bytes.
/// </summary>
public static readonly uint VERSION_iGold = 18;
public static readonly uint VERSION_stItem = 14;
public static readonly uint VERSION_stScore = 50;
public int iAp;
public int iGold;
public int iDiamond;
public int iXp;
/// <summary>
/// stItem and stScore start null and are created the first time select is asked for selector 5 or
/// 6.
/// </summary>
public MailItemInfo stItem;
public MailScoreInfo stScore;
public MailAccItemDataUnion()
{
}

/// <summary>
/// Returns the nested structure for selectors 5 and 6, creating it if it is still null, and returns
/// null for any other selector. construct, pack, unpack, load and visualize call this first: a
/// non-null result means they delegate to the nested object, and null means they fall through to
/// the scalar switch.
/// </summary>
public tsf4g_csharp_interface select(long selector)
{
switch (selector)
{
case 5:
{
if (null == this.stItem)
{
this.stItem = new MailItemInfo();
}
return this.stItem;
}
case 6:
{
if (null == this.stScore)
{
this.stScore = new MailScoreInfo();
}
return this.stScore;
}
default:
break;
}
return null;
}

/// <summary>
/// For selectors 5 and 6 this forwards to the nested object's construct. For selectors 1 to 4 it
/// zeroes the matching int. Any other selector changes nothing and returns TDR_NO_ERROR.
/// </summary>
public tsf4g_tdr_csharp.TdrError.ErrorType construct(long selector)
{
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
tsf4g_csharp_interface tmp = this.select(selector);
if (null != tmp)
{
return tmp.construct();
}
switch (selector)
{
                case 1: this.iAp = 0; break;
                case 2: this.iGold = 0; break;
                case 3: this.iDiamond = 0; break;
                case 4: this.iXp = 0; break;
default :
break;
}
return iRet;
}
/// <summary>
/// Wraps the raw array in a TdrWriteBuf limited to size bytes and packs into it. buffer and
/// usedSize are reassigned only when packing returns 0, so on failure the caller's usedSize is left
/// as it was.
/// </summary>
public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
}
tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(selector, ref destBuf, cutVer);
if (iRet == 0)
{
buffer = destBuf.getBeginPtr();
usedSize = destBuf.getUsedSize();
}
return iRet;
}
public tsf4g_tdr_csharp.TdrError.ErrorType pack(long selector, ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
{
// Maps cutVer 0 (and anything above CURRVERSION) to 50, so that callers can pass 0 to mean the
// newest layout. For example, cutVer 0 becomes 50, and 60 also becomes 50.
if((cutVer == 0) || (CURRVERSION  < cutVer))
	{
		cutVer = CURRVERSION;
	}

	if(BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
// Selectors 5 and 6 return here with the nested object's own result, so the scalar switch below
// only ever sees selectors 1 to 4 or unknown values.
tsf4g_csharp_interface tmp = this.select(selector);
if (null != tmp)
		{
			return tmp.pack(ref destBuf, cutVer);
		}
switch (selector)
{
case 1:
{
iRet = destBuf.writeInt32(this.iAp);
if (iRet != 0)
{
return iRet;
}
}
break;
case 2:
{
// iGold is written as 4 bytes only when cutVer is at least 18. Below that, the arm adds no bytes
// and still returns TDR_NO_ERROR.
if (VERSION_iGold <= cutVer)
{
iRet = destBuf.writeInt32(this.iGold);
if (iRet != 0)
{
return iRet;
}
}
}
break;
case 3:
{
iRet = destBuf.writeInt32(this.iDiamond);
if (iRet != 0)
{
return iRet;
}
}
break;
case 4:
{
iRet = destBuf.writeInt32(this.iXp);
if (iRet != 0)
{
return iRet;
}
}
break;
// An unknown selector, including a negative one from a negative chType, writes nothing and reports
// success.
default:
break;
}
return iRet;

}
/// <summary>
/// Unlike pack, this sets usedSize whether or not unpacking succeeded, so after a failure it shows
/// how far the reader had consumed.
/// </summary>
public tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(selector, ref srcBuf, cutVer);
usedSize = srcBuf.getUsedSize();
return iRet;

}
/// <summary>
/// Reads back exactly what pack wrote for the same selector and cutVer. The stream carries no tag
/// of its own, so a selector that differs from the one used when packing misreads the bytes.
/// </summary>
public tsf4g_tdr_csharp.TdrError.ErrorType unpack(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
{
    if((cutVer == 0) || (CURRVERSION  < cutVer))
		{
			cutVer = CURRVERSION;
		}
	if(BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
tsf4g_csharp_interface tmp = this.select(selector);
if (null != tmp)
		{
			return tmp.unpack(ref srcBuf, cutVer);
		}
switch (selector)
{
case 1:
{
   iRet = srcBuf.readInt32(ref this.iAp);
   if (iRet != 0)
{
return iRet;
}
}
break;
case 2:
{
// Same version gate as pack. If the writer skipped iGold, the reader must skip it too, otherwise
// every later field would shift by 4 bytes.
if (VERSION_iGold <= cutVer)
{
   iRet = srcBuf.readInt32(ref this.iGold);
   if (iRet != 0)
{
return iRet;
}
}
else
{
// Resets iGold when its bytes are absent, so that a value left from earlier use of this object
// does not survive a read of an older layout.
this.iGold = 0;
}
}
break;
case 3:
{
   iRet = srcBuf.readInt32(ref this.iDiamond);
   if (iRet != 0)
{
return iRet;
}
}
break;
case 4:
{
   iRet = srcBuf.readInt32(ref this.iXp);
   if (iRet != 0)
{
return iRet;
}
}
break;
default:
break;
}
return iRet;
}
/// <summary>
/// Same argument checks and usedSize reporting as unpack, but it routes through load instead.
/// </summary>
public tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
 if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(selector, ref srcBuf, cutVer);
usedSize = srcBuf.getUsedSize();
return iRet;

}
/// <summary>
/// Calls disableEndian on the source buffer before anything else, then follows the same selector
/// and version rules as unpack.
/// </summary>
public tsf4g_tdr_csharp.TdrError.ErrorType load(long selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
{
 srcBuf.disableEndian();

        if((cutVer == 0) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
	if(BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
tsf4g_csharp_interface tmp = this.select(selector);
if (null != tmp)
		{
			return tmp.load(ref srcBuf, cutVer);
		}
switch (selector)
{
case 1:
{
   iRet = srcBuf.readInt32(ref this.iAp);
   if (iRet != 0)
{
return iRet;
}
}
break;
case 2:
{
if (VERSION_iGold <= cutVer)
       {
          iRet = srcBuf.readInt32(ref this.iGold);
              if (iRet != 0)
           {
            return iRet;
                }
           }
else
               {
               this.iGold = 0;
	}
}
break;
case 3:
{
   iRet = srcBuf.readInt32(ref this.iDiamond);
   if (iRet != 0)
{
return iRet;
}
}
break;
case 4:
{
   iRet = srcBuf.readInt32(ref this.iXp);
   if (iRet != 0)
{
return iRet;
}
}
break;
default:
break;
}
return iRet;

}
/// <summary>
/// Renders into a fresh TdrVisualBuf and returns its text through buffer even when printing fails
/// partway.
/// </summary>
public tsf4g_tdr_csharp.TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
{
tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(selector, ref destBuf, indent, separator);
buffer = destBuf.getVisualBuf();
return iRet;
}

/// <summary>
/// Prints only the selected arm. Unlike pack and unpack, the iGold case is not gated by
/// VERSION_iGold.
/// </summary>
public tsf4g_tdr_csharp.TdrError.ErrorType visualize(long selector, ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
{
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            tsf4g_csharp_interface tmp = this.select(selector);
            if (null != tmp)
            {
                return tmp.visualize(ref destBuf, indent, separator);
            }
switch (selector)
{
case 1:
{
   iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iAp]", "{0:d}", this.iAp);
if (iRet != 0)
{
return iRet;
}
}
break;
case 2:
{
   iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iGold]", "{0:d}", this.iGold);
if (iRet != 0)
{
return iRet;
}
}
break;
case 3:
{
   iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iDiamond]", "{0:d}", this.iDiamond);
if (iRet != 0)
{
return iRet;
}
}
break;
case 4:
{
   iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iXp]", "{0:d}", this.iXp);
if (iRet != 0)
{
return iRet;
}
}
break;
default:
break;
}
return iRet;
}
}
/// <summary>
/// One attachment entry: an sbyte tag followed by the union arm that the tag selects.
/// </summary>
public class MailAccItem : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
	public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 50;
		/// <summary>
		/// The tag that is written first and is widened to a long selector for
		/// MailAccItemDataUnion. Values 1 to 6 select an arm, and anything else carries no payload.
		/// </summary>
		public sbyte chType;
        public MailAccItemDataUnion stData=null;
		public MailAccItem()
			{

// stData is created here, which is why pack, unpack, load and visualize dereference it without a
// null check.
stData=new MailAccItemDataUnion();
				}

		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}

public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
// This wrapper also rejects a null buffer before calling GetLength.
if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
}
tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
if (iRet == 0)
{
buffer = destBuf.getBeginPtr();
usedSize = destBuf.getUsedSize();
}
return iRet;

}
public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
{
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	
     if((cutVer == 0) || (CURRVERSION  < cutVer))
		{
			cutVer = CURRVERSION;
		}
	if(BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

	// The tag goes out before the payload so that a reader knows which arm follows. For example,
	// chType 2 with cutVer 50 writes 1 + 4 = 5 bytes, while with cutVer 10 it writes only the 1
	// tag byte.
	iRet = destBuf.writeInt8(this.chType);

	if (iRet != 0)
	{
		return iRet;
	}
    {
        // The sbyte is sign-extended, so a negative tag becomes a negative selector. That matches
        // no case in the union, and the entry ends after its tag byte.
        long selector = (long)this.chType;
		iRet = this.stData.pack(selector, ref destBuf, cutVer);
        if (iRet != 0)
        {
            return iRet;
        }
    }
	return iRet;
}
public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
}
tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
usedSize = srcBuf.getUsedSize();
return iRet;

}
public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
{
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    
	if((cutVer == 0) || (CURRVERSION  < cutVer))
		{
			cutVer = CURRVERSION;
		}
	if(BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

	// Reads the tag first, so that the union call below uses the freshly read chType as its
	// selector and not the previous one.
	iRet = srcBuf.readInt8(ref this.chType);

	if (iRet != 0)
	{
		return iRet;
	}
    {
        long selector = (long)this.chType;
        iRet = this.stData.unpack(selector, ref srcBuf, cutVer);
        if (iRet != 0)
        {
            return iRet;
        }
    }
	return iRet;
}

public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
}
tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
usedSize = srcBuf.getUsedSize();
return iRet;

}
public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
{
	// disableEndian is called here and again inside the union's load, before the tag byte is read.
	srcBuf.disableEndian();

    
    tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	if((cutVer == 0) || (CURRVERSION  < cutVer))
		{
			cutVer = CURRVERSION;
		}
	if(BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

	iRet = srcBuf.readInt8(ref this.chType);

	if (iRet != 0)
	{
		return iRet;
	}
    {
        long selector = (long)this.chType;
        iRet = this.stData.load(selector, ref srcBuf, cutVer);
        if (iRet != 0)
        {
            return iRet;
        }
    }
	return iRet;
}
public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
{
tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
buffer = destBuf.getVisualBuf();
return iRet;
}

public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
{
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    // Prints the tag in two-digit hex, so chType 2 appears as 0x02.
    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chType]", "0x{0:x2}", this.chType);
	if (iRet != 0)
	{
		return iRet;
	}
    
    
	// Emits the [stData] label before the arm, which is printed below it.
	iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stData]",true); 
	if (iRet != 0)
	{
		return iRet;

	}
    {
        long selector = (long)this.chType;
    // A negative indent is passed through unchanged. Otherwise the arm is indented one level
    // deeper than the tag.
    if (0 > indent)
       
{
  iRet = this.stData.visualize(selector, ref destBuf, indent, separator);
}
     else
     {
     iRet = this.stData.visualize(selector, ref destBuf, indent + 1, separator);

     }
        if (iRet != 0)
        {
            return iRet;
        }
    }
	return iRet;

}
 /// <summary>
 /// Builds a read buffer over the array and defers to the overload below.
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
/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO on every call and leaves sizeInfo unchanged.
/// </summary>
public  tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf,ref uint sizeInfo)
{
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
}
    }
/// <summary>
/// A counted array of attachment entries: chNum says how many of the slots in astData are in use,
/// with the fixed limit set at 8.
/// </summary>
public class MailAccData : tsf4g_csharp_interface, tsf4g_tdr_csharp.IPackable, tsf4g_tdr_csharp.IUnpackable
    {
	public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 50;
		/// <summary>
		/// Number of meaningful entries. pack, unpack and visualize require it to be between 0 and
		/// 8.
		/// </summary>
		public sbyte chNum;
        public MailAccItem[] astData;
		public MailAccData()
			{
// Fills all 8 slots up front, so an unpack with any valid count finds objects ready to fill.
astData=new MailAccItem[8];
for( int i = 0; i < 8; i++ )
			{
astData[i] = new MailAccItem();
			}
				}

		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		}

public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
}
tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.pack(ref destBuf, cutVer);
if (iRet == 0)
{
buffer = destBuf.getBeginPtr();
usedSize = destBuf.getUsedSize();
}
return iRet;

}
public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
{
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	
     if((cutVer == 0) || (CURRVERSION  < cutVer))
		{
			cutVer = CURRVERSION;
		}
	if(BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

	// The count byte is written before the range checks below run.
	iRet = destBuf.writeInt8(this.chNum);

	if (iRet != 0)
	{
		return iRet;
	}
// Rejects a negative count first, then a count above the fixed limit of 8, and finally a count
// larger than the array currently held in astData.
if (0 > chNum)
{
   
    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
}
if (8 < chNum)
{
    
    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
}
if (astData.Length < chNum)
{
    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
}
// Only the first chNum entries are written. For example, chNum 3 produces 1 count byte followed by
// three entries, and slots 3 to 7 are not serialised.
for (int i=0; i < this.chNum; ++i)
{
iRet = this.astData[i].pack(ref destBuf, cutVer);
if (iRet != 0)
{
return iRet;
}
}
	return iRet;
}
public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
}
tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.unpack(ref srcBuf, cutVer);
usedSize = srcBuf.getUsedSize();
return iRet;

}
public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
{
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    
	if((cutVer == 0) || (CURRVERSION  < cutVer))
		{
			cutVer = CURRVERSION;
		}
	if(BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

	iRet = srcBuf.readInt8(ref this.chNum);

	if (iRet != 0)
	{
		return iRet;
	}
// Same limits as pack, checked on the count just read, before any entry is read.
if (0 > chNum)
{
    
    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
}
if (8 < chNum)
{
   
    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
}
// If astData holds fewer than chNum slots, for example because it was replaced with a shorter
// array, it is rebuilt with exactly chNum fresh entries.
if (astData.Length < chNum)
        {
            astData = new MailAccItem[chNum];
for( int i = 0; i < chNum; i++ )
			{
astData[i] = new MailAccItem();
			}
        }
// Reads exactly chNum entries. Slots past chNum keep whatever they held before.
for (int i=0; i < this.chNum; ++i)
{
iRet = this.astData[i].unpack(ref srcBuf, cutVer);
if (iRet != 0)
{
return iRet;
}
}
	return iRet;
}

public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
if (null == buffer || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
{
return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
}
tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.load(ref srcBuf, cutVer);
usedSize = srcBuf.getUsedSize();
return iRet;

}
/// <summary>
/// Unlike unpack, this reads the count but does not bound it, and it then loads all 8 slots.
/// </summary>
public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
{
	srcBuf.disableEndian();

    
    tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
	if((cutVer == 0) || (CURRVERSION  < cutVer))
		{
			cutVer = CURRVERSION;
		}
	if(BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

	iRet = srcBuf.readInt8(ref this.chNum);

	if (iRet != 0)
	{
		return iRet;
	}
// Makes sure 8 slots exist before the fixed-length loop below indexes them.
if (astData.Length < 8)
        {
            astData = new MailAccItem[8];
for( int i = 0; i < 8; i++ )
			{
astData[i] = new MailAccItem();
			}
        }
// Loads all 8 entries whatever chNum says, so the input must hold 8 entries after the count byte.
for (int i=0; i < 8; ++i)
{
iRet = this.astData[i].load(ref srcBuf, cutVer);
if (iRet != 0)
{
return iRet;
}
}
	return iRet;
}
public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
{
tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
tsf4g_tdr_csharp.TdrError.ErrorType iRet = this.visualize(ref destBuf, indent, separator);
buffer = destBuf.getVisualBuf();
return iRet;
}

/// <summary>
/// Prints the count in hex, checks it is between 0 and 8, and then prints each of the first chNum
/// entries with its index.
/// </summary>
public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
{
tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chNum]", "0x{0:x2}", this.chNum);
	if (iRet != 0)
	{
		return iRet;
	}
    
    
if (0 > chNum)
{
    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
}
if (8 < chNum)
{
    
    return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT; 
}
for (int i=0; i < this.chNum; ++i)
{
		// A slot set to null is skipped without printing anything, so the output can hold fewer
		// entries than chNum.
		if (null == this.astData[i])
		{
			continue;
		}
		// Prints an [astData] header tagged with the index i, and then the entry's own fields,
		// nested one level deeper unless indent is negative.
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astData]", i, true); 
		if (iRet != 0)
		{

			return iRet;
		}
if (0 > indent)
       
{
  iRet = this.astData[i].visualize(ref destBuf, indent, separator);
}
     else
     {
     iRet = this.astData[i].visualize(ref destBuf, indent + 1, separator);

     }
		if (iRet != 0)
		{
			return iRet;
		}
}
	return iRet;

}
 /// <summary>
 /// Builds a read buffer over the array and defers to the overload below.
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
/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO on every call and leaves sizeInfo unchanged.
/// </summary>
public  tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf,ref uint sizeInfo)
{
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
}
    }

}
