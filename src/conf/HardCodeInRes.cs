namespace conf
{
	/// <summary>Rows of the hard-code table the arena panel reads, with the values of ResHardCode.</summary>
	public enum HardCodeInRes
	{
		PVE_PER_PLAY_SPEND_COST = ResHardCode.HARDCODE_ID_ONE_VS_N_CONF,
	}
}
