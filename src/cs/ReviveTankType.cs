namespace cs
{
	/// <summary>How a tank is revived, with the values of CS_BATTLE_REVIVE_TYPE.</summary>
	public enum ReviveTankType
	{
		TANK_NORMAL_TYPE = CS_BATTLE_REVIVE_TYPE.CS_BATTLE_REVIVE_TYPE_NORMAL,
		TANK_ENHANCED_TYPE = CS_BATTLE_REVIVE_TYPE.CS_BATTLE_REVIVE_TYPE_ENHANCED,
	}
}
