/*
 * Tells whether an item change adds items or removes them.
 */
namespace cs
{
	public enum CS_ITEM_CHG_TYPE
	{
		CS_ITEM_TYPE_ADD = 1, //增加道具$item_add
		CS_ITEM_TYPE_DEL = 2, //减少道具$item_del
	}
}
