namespace conf
{
	/// <summary>Rows of the hard-code table the sign-in panel reads, with the values of ResHardCode.</summary>
	public enum HardCodeOption
	{
		HJM_M_SIGN_IN_INTEGRAL = ResHardCode.HARDCODE_ID_CONTINUS_SIGNIN_AWARD,
	}
}
