namespace tsf4g_tdr_csharp
{
	public static class TdrTypeUtil
	{
		/// <summary>
		/// Length of a NUL-terminated byte string: the count of bytes before the first 0, or the whole
		/// array when it holds no 0.
		/// </summary>
		public static int cstrlen(byte[] s)
		{
			if (s == null)
			{
				return 0;
			}
			int i = 0;
			while (i < s.Length && s[i] != 0)
			{
				i++;
			}
			return i;
		}
	}
}
