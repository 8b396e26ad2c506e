namespace cs
{
	//排行种类
	public enum CS_TOP_RANK_TYPE
	{
        /// <summary>
        /// The general boards are 1 to 3. The division boards are 21 to 26.
        /// </summary>
        CS_TOP_RANK_BP = 1,	//BP排行
        CS_TOP_RANK_ENDLESS = 2, //无尽排行
        CS_TOP_RANK_PVP = 3, //PVP排行
		
        /// <summary>
        /// The name and the comment differ by one tier, for example SILVER is 黄金. Go by the number.
        /// </summary>
        CS_TOP_RANK_BRONZE = 21, //段位-青铜
        CS_TOP_RANK_SILVER = 22, //段位-黄金
        CS_TOP_RANK_GOLD = 23, //段位-白金 
		CS_TOP_RANK_PLATINUM = 24, //段位-钻石
        CS_TOP_RANK_DIAMOND = 25, //段位-红钻
		CS_TOP_RANK_KING = 26, //段位-王者
	}
	
	//排行操作种类
	public enum CS_TOP_RANK_OP_TYPE
	{
		CS_TOP_RANK_OP_GET_ALL = 1, //获取全部排行
		CS_TOP_RANK_OP_GET_WORLD = 2, //仅获取世界排行
		CS_TOP_RANK_OP_GET_FRIEND = 3, //仅获取好友排行
	}
	
	//排行选择
	public enum CS_TOP_RANK_CHOICE_TYPE
	{
		/// <summary>
		/// Zero means the player's own entry was not found in the result.
		/// </summary>
		CS_TOP_RANK_CHOICE_GET_NONE = 0, //啥都没获取到
		CS_TOP_RANK_CHOICE_GET_SELF = 1, //获取到自己 
	}
}
