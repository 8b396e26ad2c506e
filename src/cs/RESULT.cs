namespace cs
{
	/// <summary>A battle result, with the values of CS_BATTLE_RESULT_TYPE.</summary>
	public enum RESULT
	{
		WIN = CS_BATTLE_RESULT_TYPE.CS_BATTLE_RESULT_TYPE_WIN,
		FAIL = CS_BATTLE_RESULT_TYPE.CS_BATTLE_RESULT_TYPE_LOSE,
	}
}
