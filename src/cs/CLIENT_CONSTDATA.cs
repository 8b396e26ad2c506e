namespace cs
{
	/// <summary>Client constants of the hard-code ratios.</summary>
	public static class CLIENT_CONSTDATA
	{
		/// <summary>The ratios of the arena row are in thousandths; this is the ratio that changes nothing.</summary>
		public const int CLIENT_SCALE_FACTOR = 1000;
	}
}
