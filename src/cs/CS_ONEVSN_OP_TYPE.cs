namespace cs
{
	//onevsn操作类型
	public enum CS_ONEVSN_OP_TYPE
	{
		/// <summary>
		/// This enum is used with the 1onN error codes in the 12xx group.
		/// </summary>
		GET_UI_DATA = 1, //获取UI信息 $get_ui_data
		BUY_TICKET = 2, //购买挑战次数 $buy_ticket
		GET_FIGHTDATA	=	3,	//获取对手信息
		REFRESH_FIGHTDATA	=	4,	//通知后台对对手进行刷新
		FORCE_ENTER = 5, // 强制加载
		GET_RANK_SCORE = 6, // 段位积分
	}
}
