namespace cs
{
	/// <summary>Older name of an item type (ItemDB.chItemType), with the value of ItemType.</summary>
	public enum ITEM_CTEGORY
	{
		ITEM_RAIDER = ItemType.ITEM_TYPE_RAIDER,
	}
}
