namespace cs
{
	//掉落 消息通知客户端显示的reason
	public enum LOOT_ITEM_TYPE
	{
		
		/// <summary>
		/// Zero is reserved as an invalid value.
		/// </summary>
		LOOT_ITEM_TYPE_NONE = 0,					//非法值
		LOOT_ITEM_TYPE_GAMESCORE = 1, //闯关积分转化为金币
		LOOT_ITEM_TYPE_DECOMPOSE = 2, //道具分解 转化为金币
	};
	//通知客户端的掉落原因
	public enum LOOT_NOTIFY_REASON
	{
		/// <summary>
		/// The comment on command 30 says the client must show gained items whatever the reason
		/// value is.
		/// </summary>
		LOOT_NOTIFY_REASON_PASS = 1, //战斗通过
		LOOT_NOTIFY_REASON_SHOP = 2, //商店
		/// <summary>
		/// 3 and 4 are separate lottery tiers with different names. Note their comments overlap,
		/// since both mention 黄金抽.
		/// </summary>
		LOOT_NOTIFY_REASON_BRONZE_LOTTERY = 3, //黄金抽 好运抽
		LOOT_NOTIFY_REASON_GOLD_LOTTERY = 4, //黄金抽 白金抽
		LOOT_NOTIFY_REASON_BLESS = 5, //商店祝福抽
		LOOT_NOTIFY_REASON_TASK = 6, //完成任务得到的道具
		LOOT_NOTIFY_REASON_SIGNIN = 7, //签到奖励
		LOOT_NOTIFY_REASON_ITEM = 8, //道具引起的奖励
		LOOT_NOTIFY_REASON_MAIL_ACC = 9, //邮箱中的奖励
		LOOT_NOTIFY_REASON_PASS_SWEEP = 10, //扫荡处理
		LOOT_NOTIFY_REASON_VIP_LEVELUP = 11, //VIP等级升级
		LOOT_NOTIFY_REASON_SOUL_LOTTERY = 12, //神抽
		LOOT_NOTIFY_REASON_FORT_BOX = 13, // 领地宝箱
		LOOT_NOTIFY_REASON_ENDLESS_BOX = 14, //无尽宝箱
	}
}
