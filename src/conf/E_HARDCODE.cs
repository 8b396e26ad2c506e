namespace conf
{
	/// <summary>Older names of hard-code table ids, with the values of ResHardCode.</summary>
	public enum E_HARDCODE
	{
		HARDCODE_ADD_TILI = ResHardCode.HARDCODE_ID_BUY_TILI,
		HARDCODE_BUY_GOLD = ResHardCode.HARDCODE_ID_BUY_GOLD,
	}
}
