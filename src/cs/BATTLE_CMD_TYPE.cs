namespace cs
{
	/// <summary>Older name of the battle end operation, with the value of CS_BATTLE_CMD_TYPE.</summary>
	public enum BATTLE_CMD_TYPE
	{
		BATTLE_END = CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_END,
	}
}
