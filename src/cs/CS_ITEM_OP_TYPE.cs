namespace cs
{
	//道具操作类型
	public enum CS_ITEM_OP_TYPE
	{
		/// <summary>
		/// Selling and composing are the only item operations listed.
		/// </summary>
		CS_ITEM_OP_TYPE_SELL = 1, //出售道具 $item_sell
		CS_ITEM_OP_TYPE_COMPOSE = 2, //合并碎片 $item_compose
	}
}
