namespace cs
{
	/// <summary>Ids of the month-card offers in the pay table (ResPayDesc.iID).</summary>
	public enum PAY_ID
	{
		PAY_MONTHCARD = 1,
		PAY_MCARD1 = 2,
		PAY_MCARD2 = 3,
		PAY_MCARD3 = 4,
	}
}
