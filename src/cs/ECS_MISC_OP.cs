namespace cs
{
	/// <summary>Older names of the misc operations (CSMiscC.chOp), with the values of CS_MISC_CMD_TYPE: stamina buy and its count query, gold buy and its count query.</summary>
	public enum ECS_MISC_OP
	{
		CS_MISC_BUYCOIN1 = CS_MISC_CMD_TYPE.CS_MISC_CMD_TYPE_BUY_TILI,
		CS_MISC_BUYCOIN2 = CS_MISC_CMD_TYPE.CS_MISC_CMD_TYPE_QUERY_BUY_TILI_TIMES,
		CS_MISC_BUYGOLD = CS_MISC_CMD_TYPE.CS_MISC_CMD_TYPE_BUY_GOLD,
		CS_MISC_GOLDTIMES = CS_MISC_CMD_TYPE.CS_MISC_CMD_TYPE_QUERY_BUY_GOLD_TIMES,
	}
}
