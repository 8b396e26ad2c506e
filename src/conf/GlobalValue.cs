namespace conf
{
	/// <summary>Plain constants the record fields are laid out with.</summary>
	public static class GlobalValue
	{
		/// <summary>Bits per byte of the task finish bit records (szCommonTaskFinishRecord).</summary>
		public const int NUM_BITS_PER_BYTE = 8;
	}
}
