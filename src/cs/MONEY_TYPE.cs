namespace cs
{
	/// <summary>Money types of prices (MoneyUnit.chMoneyType), with the values of GOODS_MONEY_TYPE; bound diamonds have no value there and take the next free one.</summary>
	public enum MONEY_TYPE
	{
		MONEY_TYPE_GOLD = GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_GOLD,
		MONEY_DIAMOND = GOODS_MONEY_TYPE.GOODS_MONEY_TYPE_DIAMOND,
		MONEY_BINDDIAMOND = 5,
	}
}
