namespace cs
{
	/// <summary>Pay operations (CSPayC.chOp): the two of CS_PAY_OP_TYPE, then the finish and query of a recharge, which take the next free values.</summary>
	public enum PAY_CMD
	{
		PAY_PRE_RECHARGE = CS_PAY_OP_TYPE.CS_PAY_PRE_RECHARGE,
		PAY_RECHARGE = CS_PAY_OP_TYPE.CS_PAY_RECHARGE,
		PAY_REQ_FINISH = 3,
		PAY_OP_QUERY = 4,
	}
}
