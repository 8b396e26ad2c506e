/*
 * Bundles four check records into one message and moves it between objects and byte buffers. pack
 * writes stSelfCheck, stAttrCheck, stBuffCheck and stTankDataCheck in that fixed order, and unpack
 * and load read them back in the same order, each stopping at the first member that reports an
 * error. The byte[] overloads check the array, wrap it in a TdrWriteBuf or TdrReadBuf and hand off
 * to the buffer overloads, which all apply the same version clamp. visualize prints each member
 * under a bracketed label, and getSizeInfo only reports that no size information is set.
 */
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;
using System.Text;using tsf4g_tdr_csharp;namespace cs {
public class CSFightKeyDataCheck : tsf4g_csharp_interface , IPackable,  IUnpackable 
{
/// <summary>
/// Both versions are 1, so the clamp in pack, unpack and load turns every cutVer into 1 before it
/// reaches the members, and the too-small check cannot trigger unless BASEVERSION is raised above
/// 1.
/// </summary>
public static readonly uint BASEVERSION = 1;
public static readonly uint CURRVERSION = 1;
public CSSelfTankData stSelfCheck;
public CSBaseAttrCheck stAttrCheck;
public CSPickedBuffList stBuffCheck;
public CSTankKeyDataCheck stTankDataCheck;

/// <summary>
/// Each member is created here, so pack, unpack and visualize can call into all four members
/// without a null check on a new object.
/// </summary>
public CSFightKeyDataCheck()
{
	stSelfCheck = new CSSelfTankData();
	stAttrCheck = new CSBaseAttrCheck();
	stBuffCheck = new CSPickedBuffList();
	stTankDataCheck = new CSTankKeyDataCheck();
}

/// <summary>
/// Returns success and leaves all four members as they are; it does not rebuild or reset them.
/// </summary>
public ErrorType construct() {
	ErrorType iRet = ErrorType.TDR_NO_ERROR;
	return iRet;
}

public ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
{
	// A null or empty array, or a size larger than the array, is rejected before any buffer is
	// built. For example, a 64-byte array with size 100 fails here.
	if (buffer == null || buffer.GetLength(0) == 0 ||  size > buffer.GetLength(0)) {
		return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}

	TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
	ErrorType iRet = pack(ref destBuf, cutVer );
	// buffer and usedSize are assigned only on success, so after a failure the caller's usedSize
	// keeps its earlier value.
	if (ErrorType.TDR_NO_ERROR == iRet) {
		buffer = destBuf.getBeginPtr();
		usedSize = destBuf.getUsedSize();
	}

	return iRet;
}

public ErrorType pack(ref TdrWriteBuf destBuf,uint cutVer)
{
	ErrorType iRet = ErrorType.TDR_NO_ERROR;
	// Both 0 and any value above CURRVERSION become CURRVERSION. For example, cutVer 0 becomes 1
	// and cutVer 5 becomes 1.
	if (0 == cutVer || CURRVERSION < cutVer) {		
		cutVer = CURRVERSION;
	}
	if (BASEVERSION > cutVer) {
		return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	}

	// The member order here is the wire order that unpack and load read back, so reordering these
	// calls on one side only breaks decoding.
	iRet = stSelfCheck.pack(ref destBuf, cutVer);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = stAttrCheck.pack(ref destBuf, cutVer);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = stBuffCheck.pack(ref destBuf, cutVer);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = stTankDataCheck.pack(ref destBuf, cutVer);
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
	// Unlike pack, usedSize is updated whether or not unpack succeeded, so it reflects whatever
	// the read buffer reports after a partial read.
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

	iRet = stSelfCheck.unpack(ref srcBuf, cutVer);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = stAttrCheck.unpack(ref srcBuf, cutVer);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = stBuffCheck.unpack(ref srcBuf, cutVer);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = stTankDataCheck.unpack(ref srcBuf, cutVer);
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
	// Calling disableEndian on the shared read buffer before reading is the one step load adds
	// over unpack. It then reads through each member's load rather than its unpack.
	srcBuf.disableEndian();
	
	ErrorType iRet = ErrorType.TDR_NO_ERROR;	
	if (0 == cutVer || CURRVERSION < cutVer) {	
		cutVer = CURRVERSION;
	}
	if (BASEVERSION > cutVer) {
		return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
	}

	iRet = stSelfCheck.load(ref srcBuf, cutVer);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = stAttrCheck.load(ref srcBuf, cutVer);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = stBuffCheck.load(ref srcBuf, cutVer);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	iRet = stTankDataCheck.load(ref srcBuf, cutVer);
	if (ErrorType.TDR_NO_ERROR != iRet) {
		return iRet;
	}

	return iRet;
}

public ErrorType visualize(ref string buffer ,int indent, char separator)
{	
	TdrVisualBuf destBuf = new TdrVisualBuf();

	ErrorType iRet = visualize(ref destBuf,indent,separator);

	// The text is returned even when a member fails part way, so the string can hold partial
	// output.
	buffer = destBuf.getVisualBuf();
	return iRet;
}

public ErrorType visualize(ref TdrVisualBuf destBuf, int indent,char separator)
{	
		ErrorType iRet  = ErrorType.TDR_NO_ERROR;

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stSelfCheck]", true);
		if (ErrorType.TDR_NO_ERROR != iRet) {
			return iRet;
		}
		// A negative indent is passed down unchanged, and otherwise the member is nested one level
		// deeper. For example, at indent 0 the label prints at 0 and stSelfCheck's fields print at
		// 1.
		if (0 > indent ) {
			iRet = stSelfCheck.visualize(ref destBuf, indent, separator);
		} else {	
			iRet = stSelfCheck.visualize(ref destBuf, indent + 1, separator);
		}
		if (ErrorType.TDR_NO_ERROR != iRet) {
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stAttrCheck]", true);
		if (ErrorType.TDR_NO_ERROR != iRet) {
			return iRet;
		}
		if (0 > indent ) {
			iRet = stAttrCheck.visualize(ref destBuf, indent, separator);
		} else {	
			iRet = stAttrCheck.visualize(ref destBuf, indent + 1, separator);
		}
		if (ErrorType.TDR_NO_ERROR != iRet) {
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stBuffCheck]", true);
		if (ErrorType.TDR_NO_ERROR != iRet) {
			return iRet;
		}
		if (0 > indent ) {
			iRet = stBuffCheck.visualize(ref destBuf, indent, separator);
		} else {	
			iRet = stBuffCheck.visualize(ref destBuf, indent + 1, separator);
		}
		if (ErrorType.TDR_NO_ERROR != iRet) {
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTankDataCheck]", true);
		if (ErrorType.TDR_NO_ERROR != iRet) {
			return iRet;
		}
		if (0 > indent ) {
			iRet = stTankDataCheck.visualize(ref destBuf, indent, separator);
		} else {	
			iRet = stTankDataCheck.visualize(ref destBuf, indent + 1, separator);
		}
		if (ErrorType.TDR_NO_ERROR != iRet) {
			return iRet;
		}
		
		return iRet;
}

public ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
{
	// There is no null check here. A null buffer fails on GetLength instead of returning an error
	// code.
	if ( buffer.GetLength(0) == 0 || size > buffer.GetLength(0)) {
		return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
	}

	TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
	return getSizeInfo(srcBuf, ref sizeInfo);	
}

public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
{
	// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf, so sizeInfo is never
	// written.
	return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;	
}

}
}
