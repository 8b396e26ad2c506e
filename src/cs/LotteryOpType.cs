/*
 * Selects the lottery action: perform a draw, or query draw times.
 */
namespace cs
{
	public enum LotteryOpType
	{
		LOTTERY_OP_TYPE_LOTTERY = 1, //抽奖$lottery
		LOTTERY_OP_TYPE_QUERY = 2, //查询抽奖时间$query
	}
}
