/*
 * Holds seven signed integer totals for one tank and converts them to and from byte buffers one
 * field at a time. pack writes nTotalFightCount and nTotalHurtEnemyCount as 16-bit values, then
 * iMaxDamage, iTotalOutputDamage, iTotalGetHurt, iTotalDieCount and iCurHp as 32-bit values, and
 * unpack and load read them back in exactly that order. The byte[] overloads check and wrap the
 * array before handing off to the buffer overloads, which clamp cutVer the same way as the other
 * records. visualize prints each field as a decimal value, and getSizeInfo reports that no size
 * information is set.
 */
using System; 
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;
using tsf4g_tdr_csharp;namespace cs {
public class CSSelfTankData : tsf4g_csharp_interface , IPackable,  IUnpackable 
{
public static readonly uint BASEVERSION = 1;
public static readonly uint CURRVERSION = 1;
/// <summary>
/// No constructor assigns these fields, so a new object holds the C# default of 0 in each of them
/// until unpack or load fills them in.
/// </summary>
public Int16 nTotalFightCount;
public Int16 nTotalHurtEnemyCount;
public Int32 iMaxDamage;
public Int32 iTotalOutputDamage;
public Int32 iTotalGetHurt;
public Int32 iTotalDieCount;
public Int32 iCurHp;


/// <summary>
/// Returns success without touching any field, so it does not zero values left over from an earlier
/// unpack.
/// </summary>
public ErrorType construct() {
	ErrorType iRet = ErrorType.TDR_NO_ERROR;
	return iRet;
}

public ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
	// Rejects a null or empty array, or a size beyond the array length, before any field is
	// written.
	if (buffer == null || buffer.GetLength(0) == 0 ||  size > buffer.GetLength(0)) {
		return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}

	TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
	ErrorType iRet = pack(ref destBuf, cutVer );
	// The caller's buffer and usedSize change only when all seven writes succeed.
	if (ErrorType.TDR_NO_ERROR == iRet) {
		buffer = destBuf.getBeginPtr();
		usedSize = destBuf.getUsedSize();
	}

	return iRet;
}

public ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer)
{
	ErrorType iRet = ErrorType.TDR_NO_ERROR;
	// Any cutVer of 0 or above CURRVERSION is clamped to 1. Since every field is written for
	// version 1, cutVer does not change the layout.
	if (0 == cutVer || CURRVERSION < cutVer) {		
		cutVer = CURRVERSION;
	}
	if (BASEVERSION > cutVer) {
		return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	}

	// Write order and widths define the layout: two Int16 values followed by five Int32 values, or
	// 24 bytes if each is stored at its natural width. unpack and load must read in the same
	// order.
	iRet = destBuf.writeInt16(nTotalFightCount);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = destBuf.writeInt16(nTotalHurtEnemyCount);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}
	
	iRet = destBuf.writeInt32(iMaxDamage);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = destBuf.writeInt32(iTotalOutputDamage);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = destBuf.writeInt32(iTotalGetHurt);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = destBuf.writeInt32(iTotalDieCount);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = destBuf.writeInt32(iCurHp);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	return iRet;
}

public ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{	
	if (buffer == null || buffer.GetLength(0) == 0 ||  size > buffer.GetLength(0)) {
		return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}

	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	ErrorType iRet = unpack(ref srcBuf, cutVer);
	// usedSize is set even when a read fails, so it shows how far decoding got.
	usedSize = srcBuf.getUsedSize();

	return iRet;
}

public ErrorType unpack(ref TdrReadBuf srcBuf,uint cutVer)
{
	ErrorType iRet = ErrorType.TDR_NO_ERROR;	
	if (0 == cutVer || CURRVERSION < cutVer) {	
		cutVer = CURRVERSION;
	}
	if (BASEVERSION > cutVer) {
		return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	}

	// Reads come back in write order. If the buffer runs short, the failing field and every field
	// after it keep their previous values.
	iRet = srcBuf.readInt16(ref nTotalFightCount);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = srcBuf.readInt16(ref nTotalHurtEnemyCount);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = srcBuf.readInt32(ref iMaxDamage);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = srcBuf.readInt32(ref iTotalOutputDamage);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = srcBuf.readInt32(ref iTotalGetHurt);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = srcBuf.readInt32(ref iTotalDieCount);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = srcBuf.readInt32(ref iCurHp);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	return iRet;
}

public ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
	if (buffer == null || buffer.GetLength(0) == 0 ||  size > buffer.GetLength(0)) {
		return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}

	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	ErrorType iRet =load(ref srcBuf, cutVer);
	usedSize = srcBuf.getUsedSize();
	return iRet;
}

public ErrorType load(ref TdrReadBuf srcBuf,uint cutVer)
{
	// Unlike unpack, load calls disableEndian on the read buffer first. The read sequence and
	// widths that follow are otherwise identical to unpack's.
	srcBuf.disableEndian();
	
	ErrorType iRet = ErrorType.TDR_NO_ERROR;	
	if (0 == cutVer || CURRVERSION < cutVer) {	
		cutVer = CURRVERSION;
	}
	if (BASEVERSION > cutVer) {
		return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	}

	iRet = srcBuf.readInt16(ref nTotalFightCount);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = srcBuf.readInt16(ref nTotalHurtEnemyCount);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = srcBuf.readInt32(ref iMaxDamage);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = srcBuf.readInt32(ref iTotalOutputDamage);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = srcBuf.readInt32(ref iTotalGetHurt);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = srcBuf.readInt32(ref iTotalDieCount);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = srcBuf.readInt32(ref iCurHp);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	return iRet;
}

public ErrorType visualize(ref string buffer ,int indent, char separator)
{	
	TdrVisualBuf destBuf = new TdrVisualBuf();

	ErrorType iRet = visualize(ref destBuf,indent,separator);

	buffer = destBuf.getVisualBuf();
	return iRet;
}

public ErrorType visualize(ref TdrVisualBuf destBuf, int indent,char separator)
{	
		ErrorType iRet  = ErrorType.TDR_NO_ERROR;

		// Every field prints at the same indent with the "{0:d}" decimal integer format. Because
		// none of the fields are nested records, the indent is never increased here.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTotalFightCount]", "{0:d}",nTotalFightCount);
		if (ErrorType.TDR_NO_ERROR != iRet) {
			return iRet;
			}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nTotalHurtEnemyCount]", "{0:d}",nTotalHurtEnemyCount);
		if (ErrorType.TDR_NO_ERROR != iRet) {
			return iRet;
			}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iMaxDamage]", "{0:d}",iMaxDamage);
		if (ErrorType.TDR_NO_ERROR != iRet) {
			return iRet;
			}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotalOutputDamage]", "{0:d}",iTotalOutputDamage);
		if (ErrorType.TDR_NO_ERROR != iRet) {
			return iRet;
			}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotalGetHurt]", "{0:d}",iTotalGetHurt);
		if (ErrorType.TDR_NO_ERROR != iRet) {
			return iRet;
			}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iTotalDieCount]", "{0:d}",iTotalDieCount);
		if (ErrorType.TDR_NO_ERROR != iRet) {
			return iRet;
			}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iCurHp]", "{0:d}",iCurHp);
		if (ErrorType.TDR_NO_ERROR != iRet) {
			return iRet;
			}
		
		return iRet;
}

public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
{
	// There is no null check before GetLength, so a null array throws here instead of returning an
	// error code.
	if ( buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
		return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}

	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	return getSizeInfo(srcBuf, ref sizeInfo);	
}

public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
{
	// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo unchanged.
	return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;	
}

}
}
