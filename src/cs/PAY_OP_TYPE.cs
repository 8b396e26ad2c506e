namespace cs
{
	/// <summary>Selectors of the pay data (CSPayC.stPayOpData), the same numbers as PAY_CMD.</summary>
	public enum PAY_OP_TYPE
	{
		PAY_OP_RECHARGE = PAY_CMD.PAY_RECHARGE,
		PAY_OP_FINISH = PAY_CMD.PAY_REQ_FINISH,
	}
}
