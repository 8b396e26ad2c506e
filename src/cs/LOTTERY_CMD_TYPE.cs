namespace cs
{
	/// <summary>Older names of the lottery operations (CSLotteryC.chOperation), with the values of LotteryOpType.</summary>
	public enum LOTTERY_CMD_TYPE
	{
		SEND_LOTTERY = LotteryOpType.LOTTERY_OP_TYPE_LOTTERY,
		QUERY_LOTTERY = LotteryOpType.LOTTERY_OP_TYPE_QUERY,
	}
}
