namespace tsf4g_tdr_csharp
{
	/// <summary>
	/// Result codes of every TDR pack, unpack, load and visualize call. TDR_NO_ERROR is 0, so callers may
	/// test a result with "!= 0".
	/// </summary>
	public class TdrError
	{
		public enum ErrorType
		{
			TDR_NO_ERROR = 0,
			TDR_ERR_INVALID_BUFFER_PARAMETER = 1,
			TDR_ERR_CUTVER_TOO_SMALL = 2,
			TDR_ERR_REFER_SURPASS_COUNT = 3,
			TDR_ERR_MINUS_REFER_VALUE = 4,
			TDR_ERR_VAR_ARRAY_CONFLICT = 5,
			TDR_ERR_STR_LEN_TOO_BIG = 6,
			TDR_ERR_STR_LEN_TOO_SMALL = 7,
			TDR_ERR_STR_LEN_CONFLICT = 8,
			TDR_ERR_SHORT_BUF_FOR_READ = 9,
			/// <summary>A write or reserve that would pass the end of the buffer.</summary>
			TDR_ERR_SHORT_BUF_FOR_WRITE = 10,
			TDR_ERR_HAVE_NOT_SET_SIZEINFO = 11,
		}
	}
}
