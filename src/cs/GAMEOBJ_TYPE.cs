namespace cs
{
	//游戏中的物件类型 物件在battlemap上面存的里面
	
	public enum GAMEOBJ_TYPE
	{
		/// <summary>
		/// This value goes with the object commands 200 to 215, where one number decides how an
		/// object is read.
		/// </summary>
		OBJTYPE_PLAYERTANK	=	1,	//玩家战车
		OBJTYPE_ENEMYTANK	=	2,	//野怪战车
		OBJTYPE_BUFF	=	3,	//buff
		OBJTYPE_RANDEXPLODE	=	4,	//随机爆炸物
		OBJTYPE_MAPITEM	=	5,	//地图机关
		OBJTYPE_LASERTOWER	=	6,	//激光塔
		OBJTYPE_BOX		=	7, //箱子
		OBJTYPE_DOOR  = 8, // 门
        OBJTYPE_BRIDGE = 9, // 桥
		// Older name of the same value.
		OBJTYPE_MAP_ITEM = OBJTYPE_MAPITEM,
	};
}
