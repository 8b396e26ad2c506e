namespace cs
{
	/// <summary>Older names of the battle result operations, with the values of CS_BATTLE_CMD_TYPE.</summary>
	public enum BATTLE_RESULT_TYPE
	{
		BATTLE_RESULT_END = CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_END,
		BATTLE_RESULT_TIMEEXTEND = CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_TIME_EXTEND,
	}
}
