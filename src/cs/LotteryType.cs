namespace cs
{
	//抽奖的种类
	public enum LotteryType
	{
		/// <summary>
		/// The name BRONZE is paired with the 黄金抽 comment. Go by the number, not the metal in the
		/// name.
		/// </summary>
		LOTTERY_TYPE_BRONZE	=	1, //黄金抽$bronze_lottery
		LOTTERY_TYPE_GOLD	=	2, //白金抽$gold_lottery
		LOTTERY_TYPE_SOUL	=	3, //神抽//$soul_lottery
		/// <summary>The gift draw paid in points (CActivitySystem); the value follows the others.</summary>
		LOTTERY_TYPE_POINT = 4,
	}
}
