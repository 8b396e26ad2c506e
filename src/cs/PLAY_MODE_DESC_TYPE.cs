namespace cs
{
	/// <summary>The mode selector of a battle's end data (BattleEndDataC), with the values of BATTLE_MODE_NATURE_TYPE.</summary>
	public enum PLAY_MODE_DESC_TYPE
	{
		ENDLESS_MODE_DESC_TYPE = BATTLE_MODE_NATURE_TYPE.BATTLE_MODE_NATURE_ENDLESS,
	}
}
