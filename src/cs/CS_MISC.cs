namespace cs
{
	public enum CS_MISC_MACRO_TYPE
	{
		/// <summary>
		/// This is a maximum, not a command: 100 is the stamina cap for non-VIP players.
		/// </summary>
		CS_MISC_MAX_NONVIP_TILILIMIT = 100,		//非VIP最大恢复的体力值
		/// <summary>
		/// This is a time in seconds. At one point per 360 s, refilling from 0 to 100 takes 36000
		/// s, which is 10 hours.
		/// </summary>
		CS_MISC_REFRESH_TILI_TIME = 360,		//每360秒恢复一点体力
		
	};

	public enum CS_MISC_CMD_TYPE
	{
		CS_MISC_CMD_TYPE_BUY_TILI = 1, //体力购买 $buy_tili
		CS_MISC_CMD_TYPE_QUERY_BUY_TILI_TIMES =2, //查询购买体力次数 $query_buy_tili_times
		CS_MISC_CMD_TYPE_BUY_GOLD = 3, //补充金币购买 $buy_gold
		CS_MISC_CMD_TYPE_QUERY_BUY_GOLD_TIMES = 4, //查询购买金币次数 $query_buy_gold_times
		CS_MISC_CMD_TYPE_TOKEN_EXPIRE = 5, //Token超时 $token_expire
	}
}
