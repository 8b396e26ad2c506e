/*
 * Arm operation codes; only level-up and advance exist, numbered 5 and 6.
 */
namespace cs
{
	//武装的操作
	public enum CS_TANKARM_OP_TYPE
	{
		CS_TANKARM_LEVELUP = 5,
		CS_TANKARM_ADVANCE = 6,
	}
}
