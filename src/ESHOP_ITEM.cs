/// <summary>
/// Limits of a shop record: MAX_SHOPITEM is the number of item slots of ResShopDesc.astItems.
/// </summary>
public enum ESHOP_ITEM
{
    MAX_SHOPITEM = conf.confMacros.MAX_SHOP_ITEM_NUM,
}
