namespace cs
{
	//raider的操作类型
	public enum CS_RAIDER_OP_TYPE
	{
		/// <summary>
		/// Unlike the tank role enum, star-up (4) comes before rank-up (5) here.
		/// </summary>
		CS_RAIDER_COMPOSE = 1, //打造精灵$compose
		CS_RAIDER_ACTIVE = 2, //激活精灵$active
		CS_RAIDER_LEVEL_UP = 3, //升级精灵$levelup
		CS_RAIDER_STAR_UP = 4, //升星精灵$starup
		CS_RAIDER_RANK_UP = 5, //升阶精灵$rankup
		CS_RAIDER_SKILL_ACTIVE = 6, //激活技能$skill_active
		CS_RAIDER_SKILL_LEVEL_UP = 7, //升级技能$skill_levelup
		CS_RAIDER_DECOMPOSE = 8, // 分解精灵$decompose
        /// <summary>
        /// This is the last member and has no trailing comma, so a new member needs one added
        /// first.
        /// </summary>
        CS_RAIDER_MOVE = 9 // 精灵移动
	}
}
