namespace cs
{
	/// <summary>Older names of battle operations (CSBattleC.chOp), with the values of CS_BATTLE_CMD_TYPE.</summary>
	public enum BATTLE_OP_TYPE
	{
		BATTLE_OP_ENTER_STAGE = CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_BEGIN,
		BATTLE_OP_FORT = CS_BATTLE_CMD_TYPE.CS_BATTLE_CMD_TYPE_FORT,
	}
}
