namespace conf
{
	/// <summary>Table sizes shared by the resource records.</summary>
	public static class ResDefine
	{
		/// <summary>Slots of the boss AI configuration table (the size its image is laid out with).</summary>
		public const int MAX_BOSS_AI = 4096;
	}
}
