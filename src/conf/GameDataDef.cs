namespace conf
{
	/// <summary>Item groups as the item panels name them.</summary>
	public static class GameDataDef
	{
		/// <summary>Item types (ResItem.chItemType), with the values of ResItemType.</summary>
		public enum ITEM_TYPE
		{
			ARM = ResItemType.RES_ITEM_TYPE_ARM,
			TANK_FRAG = ResItemType.RES_ITEM_TYPE_TANKFRAG,
		}
	}
}
