namespace cs
{
	//特殊道具编号
	public enum ITEM_POOL_SPECIAL_ID
	{
		/// <summary>
		/// IDs 1 to 5 stand for currencies and counters, not bag items. 6 marks the end of the
		/// special range.
		/// </summary>
		ITEM_POOL_GOLD_ID		=	1,		//金币
		ITEM_POOL_DIAMOND_ID	=	2,		//钻石
		ITEM_POOL_TILI_ID		=	3,		//体力
		ITEM_POOL_HEART_ID		=	4,		//心
		ITEM_POOL_TEAM_XP_ID		=	5,		//团队持有经验
		ITEM_POOL_MAX_SPEC_ID	=	6,		//特殊类型的道具标号
		
	}
}
