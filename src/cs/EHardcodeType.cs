namespace cs
{
	/// <summary>Rows of the hard-code table (SvrHardCodeOption.nID) the menu bar reads, with the values of ResHardCode.</summary>
	public enum EHardcodeType
	{
		Power = conf.ResHardCode.HARDCODE_ID_BUY_TILI,
	}
}
