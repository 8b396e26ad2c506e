namespace cs
{
	/// <summary>
	/// The battle mode that selects the layout of a battle's begin and end data. The values are those of
	/// CSBattleMode and of the selectors of BattleBeginData (1 normal, 6 endless, 7 one-versus-many, 8 fort).
	/// </summary>
	public enum BATTLE_MODE_NATURE_TYPE
	{
		BATTLE_MODE_NATURE_CLASSIC = 1,
		BATTLE_MODE_NATURE_ENDLESS = 6,
		BATTLE_MODE_NATURE_1VSN = 7,
		BATTLE_MODE_NATURE_FORT = 8,
	}
}
