/// <summary>
/// A price: the currency (a GOODS_MONEY_TYPE value) and the amount.
/// </summary>
public class MoneyUnit
{
    public sbyte chMoneyType;
    public int iMoneyPrice;
}
