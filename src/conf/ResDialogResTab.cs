namespace conf {
using tsf4g_tdr_csharp;

/// <summary>
/// Table of up to 100 dialogue records. The wire form (pack/unpack) stores only iTotal entries,
/// while the data-file form (load) always reads all 100 slots.
/// </summary>
public class ResDialogResTab : tsf4g_csharp_interface, IPackable, IUnpackable {
	public ResDialogResTab() {
				astData = new ResDialogRes[100];
		for(int i = 0; i < 100; ++i){
			astData[i] = new ResDialogRes();
		}
			}

	public static readonly uint BASEVERSION = (uint)1;
	public static readonly uint CURRVERSION = (uint)1;

        public int iTotal;
    public ResDialogRes[] astData;

	public TdrError.ErrorType construct() {
		return TdrError.ErrorType.TDR_NO_ERROR;
	}

	/////////// pack ////////////
	public TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)){
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		// alloc the new memory
		TdrWriteBuf wb = new TdrWriteBuf(ref buffer, size);

		// pack data
		TdrError.ErrorType ret = pack(ref wb, cutVer);

		// refresh used size
		if(TdrError.ErrorType.TDR_NO_ERROR == ret){
			buffer = wb.getBeginPtr();
			usedSize = wb.getUsedSize();
		}

		return ret;
	}

	public TdrError.ErrorType pack (ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		else if(BASEVERSION > cutVer)
		{
			// struct version smaller than current version supported
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

        // pack field iTotal of type 'int'
            ret = destBuf.writeInt32 (iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return  ret;
            }

        // check minor limit of the var-array reference value 'iTotal'
        if (0 > iTotal) {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }
        // check max limit of the var-array reference value 'iTotal'
        if (100 < iTotal) {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
        // check the corrent of actual size of '/root'
        if (astData.Length < iTotal) {
            return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
        }
        // pack field astData of type 'ResDialogRes'
        for (int i_astData = 0; i_astData < iTotal; ++i_astData) {
            ret = astData[i_astData].pack(ref destBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
        }
		return ret;
	}

	/////////// unpack ////////////
	public TdrError.ErrorType unpack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)){
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		// create read handler
		TdrReadBuf rb = new TdrReadBuf(ref buffer, size);

		// unpack data
		TdrError.ErrorType ret = unpack(ref rb, cutVer);

		// set used size
		usedSize = rb.getUsedSize();

		return ret;
	}

	public TdrError.ErrorType unpack (ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		else if(BASEVERSION > cutVer)
		{
		        // struct version smaller than base version supported
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

        // unpack field iTotal of type 'int'
            ret = srcBuf.readInt32(ref iTotal);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return  ret;
            }

        // check minor limit of the var-array reference value 'iTotal'
        if (0 > iTotal) {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }

        // check max limit of the var-array reference value 'iTotal'
        if (100 < iTotal) {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }

        // update actual size of '/root'
        if (astData.Length < iTotal) {
                astData = new ResDialogRes[iTotal];
                for(int i = 0; i < iTotal; ++i){
                    astData[i] = new ResDialogRes();
                }
        }

        // unpack field astData of type 'ResDialogRes'
        for (int i_astData = 0; i_astData < iTotal; ++i_astData) {
            ret = astData[i_astData].unpack(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
        }
		return ret;
	}

	/////////// load ////////////
	public TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0)){
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		// create read handler
		TdrReadBuf rb = new TdrReadBuf(ref buffer, size);

		// load data
		TdrError.ErrorType ret = load(ref rb, cutVer);

		// set used size
		usedSize = rb.getUsedSize();

		return ret;
	}

	public TdrError.ErrorType load (ref TdrReadBuf srcBuf, uint cutVer)
	{
srcBuf.disableEndian();
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
		if ((0 == cutVer) || (CURRVERSION < cutVer))
		{
			cutVer = CURRVERSION;
		}
		else if(BASEVERSION > cutVer)
		{
		        // struct version smaller than base version supported
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

        // unpack field iTotal of type 'int'
            ret = srcBuf.readInt32(ref iTotal);
            // iTotal is read but not range-checked here. The loop below does not depend on it.
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return  ret;
            }

        // update actual size of '/root'
    if (astData.Length < 100)
    {
        astData = new ResDialogRes[100];
        for (int i = 0; i < 100; ++i)
        {
          astData[i] = new ResDialogRes();
        }
    }

        // unpack field astData of type 'minus_array<ResDialogRes, 100> '
        for (int i_astData = 0; i_astData < 100; ++i_astData) {
            ret = astData[i_astData].load(ref srcBuf, cutVer);
            if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                return ret;
            }
        }
		return ret;
	}

	public TdrError.ErrorType visualize (ref string buffer, int indent, char separator)
	{
		TdrVisualBuf visualBuf = new TdrVisualBuf();

		// generate visual buff
		TdrError.ErrorType ret = visualize(ref visualBuf, indent, separator);

		// get visual string
		buffer = visualBuf.getVisualBuf();

		return ret;
	}

	public TdrError.ErrorType visualize (ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

		// visualize field 'iTotal' of type 'int'
        ret = TdrBufUtil.printVariable (ref destBuf, indent, separator,
            "[iTotal]", "{0:d}", iTotal);
        if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
            return ret;
        }
        // check minor limit of the var-array reference value 'iTotal'
        if (0 > iTotal) {
            return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
        }
        // check max limit of the var-array reference value 'iTotal'
        if (100 < iTotal) {
            return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
        }
		// visulaize field 'astData' of type 'ResDialogRes'
	        for (int i_astData = 0; i_astData < iTotal; ++i_astData) {
		        // Null slots are skipped rather than treated as errors, because astData is public
		        // and can be set from outside.
		        if(null == astData[i_astData]) {
                   continue;
		        }

                ret = TdrBufUtil.printVariable (ref destBuf, indent, separator,
                    "[astData]", i_astData, true);
                if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
                    return ret;
                }

                // A negative indent is passed through unchanged to nested records instead of being
                // increased.
                if (0 > indent) {
                    ret = astData[i_astData].visualize(ref destBuf, indent, separator);
                }
                else {
	                ret = astData[i_astData].visualize(ref destBuf, indent+1, separator);
                }
                if (TdrError.ErrorType.TDR_NO_ERROR != ret) {
			        return ret;
                }
            }
		return ret;
	}

    public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if(0 == buffer.GetLength(0) || size > buffer.GetLength(0)){
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		// create read handler
		TdrReadBuf rb = new TdrReadBuf(ref buffer, size);
		return getSizeInfo(rb, ref sizeInfo);
	}

	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		// No size field is defined for the table, so this always reports that size info is
		// unavailable.
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
};
}
