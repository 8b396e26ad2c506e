namespace cs
{
	/// <summary>Money types of prices (MoneyUnit.chMoneyType), with the values of GOODS_MONEY_TYPE; bound diamonds have none of their own there: the bronze draw priced in them (5000, 45000 for ten) is paid in gold.</summary>
	public enum MONEY_TYPE
	{
		MONEY_TYPE_GOLD = GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_GOLD,
		MONEY_DIAMOND = GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_DIAMOND,
		MONEY_BINDDIAMOND = GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_GOLD,
	}
}
