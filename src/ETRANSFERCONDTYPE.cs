/// <summary>
/// Condition of a transfer point (iTriggerCondType): none, or a number of kills of one conveyor type.
/// </summary>
public enum ETRANSFERCONDTYPE
{
    NOLIMIT = 0,
    KILLENEMY = 1,
}
