namespace cs
{
	/// <summary>The error number of a pay reply; 0 is success, as in ERROR_CODE.</summary>
	public enum PAY_ERRNO
	{
		SUCC = ERROR_CODE.CS_CODE_NO_ERR,
	}
}
