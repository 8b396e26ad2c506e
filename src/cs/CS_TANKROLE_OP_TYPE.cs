namespace cs
{
	//战车角色操作类型
	public enum CS_TANKROLE_OP_TYPE
	{
		/// <summary>
		/// Values follow the order of the upgrade chain: active, select, level, rank, star.
		/// </summary>
		CS_TANKROLE_ACTIVE	=	1,	//激活战车角色 $active
		CS_TANKROLE_SEL_FIGHT	=	2,	//选择出战角色 $sel_fight
		CS_TANKROLE_LEVEL_UP	=	3,	//升级出战角色 $levelup
		CS_TANKROLE_RANK_UP	=	4,	//升阶出战角色 $rankup
		CS_TANKROLE_STAR_UP	=	5,	//升星出战角色 $starup
	}
}
