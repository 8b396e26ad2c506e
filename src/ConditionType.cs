/// <summary>
/// Condition type of a boss_ai condition slot (ResBossAICondition.iType); 0 is an unused slot.
/// </summary>
public enum ConditionType
{
    HpScope = 1,
    OnEvent = 2,
    TankDieEvent = 3,
}
