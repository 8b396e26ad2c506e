/*
 * Codes how an item was obtained: loot drop, lottery, or none.
 */
namespace cs
{
	/*获取道具消息中指定的origin值*/
	public enum ITEM_GET_REASON
	{
		ITEM_GET_REASON_NONE = 0,
		
		ITEM_GET_REASON_LOOT = 1, /*以掉落的方式*/
		ITEM_GET_REASON_LOTTERY = 2, /*以抽奖的方式*/
	}
}
