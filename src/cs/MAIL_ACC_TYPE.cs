namespace cs
{
	//邮件附件类型
	public enum MAIL_ACC_TYPE
	{
		/// <summary>
		/// Zero marks an invalid attachment and is also the default value of a field of this enum.
		/// </summary>
		MAIL_ACC_TYPE_NONE = 0,	//非法值
		
		MAIL_ACC_TYPE_AP = 1,	//体力
		MAIL_ACC_TYPE_GOLD = 2,	//填注金币
		MAIL_ACC_TYPE_DIAMOND = 3,	//填注钻石
		MAIL_ACC_TYPE_XP = 4,	//填注战力
		MAIL_ACC_TYPE_ITEM = 5, //道具
		MAIL_ACC_TYPE_GAMESCORE = 6, //闯关积分转金币
	};
}
