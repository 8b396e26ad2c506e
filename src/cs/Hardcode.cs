namespace cs
{
	/// <summary>Rows of the hard-code table the arena reads, with the values of ResHardCode.</summary>
	public enum Hardcode
	{
		HARDCODE_ARENA_1VSN_DATA = conf.ResHardCode.HARDCODE_ID_ONE_VS_N_CONF,
	}
}
