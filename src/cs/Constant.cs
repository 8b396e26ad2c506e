/*
 * Integer codes for item categories and for the shop's currencies, goods, malls, tabs, activities
 * and statuses; in most of these groups zero marks an invalid value.
 */
namespace cs
{
	//道具全局分配
	public enum ItemType {
		ITEM_TYPE_DRIVERMATERIAL      =  1,
		ITEM_TYPE_ORE  =  2,
		ITEM_TYPE_ARM  =  3,
		ITEM_TYPE_BUFFITEM  =  4,
		ITEM_TYPE_RAIDER  =  5,
		ITEM_TYPE_ARMFRAG = 6,
		ITEM_TYPE_TANKFRAG   = 7,
		ITEM_TYPE_FUNC   = 8,
		ITEM_TYPE_COMMON   = 9,
		ITEM_TYPE_RAIDERMATERIAL   = 10,
		ITEM_TYPE_TANK_CARD   = 12,
		ITEM_TYPE_OTHER  =  99,
        /// <summary>
        /// Declared after ITEM_TYPE_OTHER but numbered 11, so ItemType values run 1 through 12,
        /// plus 99; declaration order does not change values.
        /// </summary>
        ITEM_TYPE_CONSUME = 11,
	};
	
	//金币类型
	public enum GOODS_MONEY_TYPE
	{
		GOODS_MONEY_TYPE_NONE = 0,	//非法类型
		GOODS_MONEY_TYPE_GOLD = 1,	//金币
		GOODS_MONEY_TYPE_DIAMOND = 2,	//钻石
		GOODS_MONEY_TYPE_FORT	= 3,	//详见领地积分
		GOODS_MONEY_TYPE_PVP	= 4,	//详见pvp积分
	}
	
	//道具类型
	public enum GOODS_ITEM_TYPE
	{
		GOODS_ITEM_TYPE_NONE	= 0,	//非法类型
		GOODS_ITEM_TYPE_GOLD	= 1,	//金币
	}
	
	//商城类型
	public enum GOODS_MALL_TYPE
	{
		GOODS_MALL_TYPE_NONE = 0,	//非法类型	
		GOODS_MALL_TYPE_ARMS_SHOP	= 1,	//军需商城类型
		GOODS_MALL_TYPE_EXCHANGE_SHOP	= 2,	//兑换商城类型
	}
	
	//军需商城tab类型
	public enum GOODS_ARMS_SHOP_TAB_TYPE
	{
		/// <summary>
		/// Zero here is a real tab, so a default-initialised value means the normal tab, not an
		/// invalid one.
		/// </summary>
		GOODS_ARMS_SHOP_TAB_TYPE_NORMAL	= 0,	//普通tab
		GOODS_ARMS_SHOP_TAB_TYPE_CONSUMABLES	= 1,	//消耗品tab
		GOODS_ARMS_SHOP_TAB_TYPE_GIFTS	= 2,	//礼包tab
		GOODS_ARMS_SHOP_TAB_TYPE_MATERIAL	= 3,	//材料tab
	}
	
	//兑换商城tab类型
	public enum GOODS_EXCHANGE_SHOP_TAB_TYPE
	{
		/// <summary>
		/// Zero likewise names a real tab here, the PVP one.
		/// </summary>
		GOODS_EXCHANGE_SHOP_TAB_TYPE_PVP	= 0,	//pvp兑换tab
		GOODS_EXCHANGE_SHOP_TAB_TYPE_FORT	= 1,	//fort兑换tab
	}
	
	//活动类型
	public enum GOODS_ACTIVITY_TYPE
	{
		GOODS_ACTIVITY_TYPE_NONE = 0,	//非法类型
		GOODS_ACTIVITY_TYPE_ROLE	= 1,	//岗位活动
	}
	
	//状态类型
	public enum GOODS_STAUTS_TYPE
	{
		GOODS_STATUS_TYPE_NONE = 0,	//非法类型
		GOODS_STATUS_TYPE_TIME_LIMIT	= 1,	//时间限制
	}
}
