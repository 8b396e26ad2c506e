namespace cs
{
	/// <summary>
	/// Which search key of CSObjSearchKey an object message carries. The key is selected by the object
	/// type, so each value is the GAMEOBJ_TYPE of the objects it finds.
	/// </summary>
	public enum obj_search_key
	{
		OBJ_SEARCH_KEY_PLAYERTANK = GAMEOBJ_TYPE.OBJTYPE_PLAYERTANK,
		OBJ_SEARCH_KEY_ENEMYTANK = GAMEOBJ_TYPE.OBJTYPE_ENEMYTANK,
		OBJ_SEARCH_KEY_MAPITEM = GAMEOBJ_TYPE.OBJTYPE_MAPITEM,
	}
}
