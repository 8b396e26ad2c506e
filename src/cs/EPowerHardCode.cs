namespace cs
{
	/// <summary>Values of the stamina row of the hard-code table, with the indexes of ResHardCodeBuyTili.</summary>
	public enum EPowerHardCode
	{
		Base = conf.ResHardCodeBuyTili.TILI_BASE,
		Max = conf.ResHardCodeBuyTili.TILI_UP_LIMIT,
	}
}
